/*
 * Prepares the company effectiveness report page and turns browser-rendered charts into PDF
 * output. CompanyEffectivenessReport fills ViewBag with cameras, branch locations, stores,
 * regional tags and an optional financial week number. It works either as the interactive page,
 * which logs a visit, or as a PDF render for a given company code. ImageToPdf is the follow-up
 * step: it sends each chart's SVG to the Highcharts export server and saves the PNGs in a
 * per-company folder. Only after all images are written does it call GeneratePdfTest.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// The pdf flag picks whose data is shown: a superadmin gets every camera, other roles get
        /// either pdfCompanyCode's data or their own company's data.
        /// </summary>
        [HttpGet]
        [AllowAnonymous]
        public ActionResult CompanyEffectivenessReport(string startDate = null, string endDate = null, string cStartDate = null, string cEndDate = null, bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            // Interactive views record a UserCPI page hit, while PDF renders skip logging and only
            // set print mode.
            if (pdf == false)
            {
                UserCPI cpi = new UserCPI();
                cpi.PageName = "CompanyEffectivenessReport";
                userCPIService.Create(cpi);
            }
            else
            {
                ViewBag.IsPrintPDF = true;
            }

            ViewBag.selectedStart = startDate;
            ViewBag.selectedEnd = endDate;

            ViewBag.cStartDate = cStartDate;
            ViewBag.cEndDate = cEndDate;
            IEnumerable<FFCamera> Cameras = null;
            string CountryCode;
            Company tmpCompany = new Company();
            List<BranchMapDataViewModel> branches = new List<BranchMapDataViewModel>();
            // Ampersands in the company code arrive as the "[amp]" token and are restored here,
            // before the access check compares codes.
            pdfCompanyCode = pdfCompanyCode.Replace("[amp]", "&");
            // A PDF request for another company is refused with 403 unless the role is superadmin,
            // e.g. role "admin" with own code "ABC" asking for "XYZ".
            if (pdf && MyHelper.Role != "superadmin" && pdfCompanyCode != MyHelper.CompanyCode)
                return new HttpStatusCodeResult(403);

            ViewBag.countryAbbr = "";

            // For superadmin, branch info comes from the empty tmpCompany and the country is fixed
            // to "gb".
            if (MyHelper.Role == "superadmin")
            {
                Cameras = ffCameraService.GetAllCameras();
                branches = ffCompositeService.GetBranchLocationInfo(out CountryCode, tmpCompany);
                ViewBag.CountryAbbr = "gb";
            }
            else
            {
                if (pdf == true)
                {
                    Cameras = ffCameraService.GetAllCameras(pdfCompanyCode, null);
                    List<long> selectedBranchIds = new List<long>();
                    tmpCompany = companyService.GetCompany(pdfCompanyCode);

                    // A non-empty region limits the branches to that regional tag's site IDs;
                    // otherwise every branch of the company is used.
                    if (selectedRegionID != "")
                    {
                        selectedBranchIds = ffCompositeService.GetRegionalTagSiteIDList(tmpCompany.ID, selectedRegionID).SiteIDList;
                    }
                    else
                    {
                        selectedBranchIds = ffBranchService.GetBranches(w => w.CompanyId == tmpCompany.ID).Select(s => s.ID).ToList();
                    }
                    branches = ffCompositeService.GetBranchLocationInfo(selectedBranchIds, out CountryCode);
                }
                else
                {
                    Cameras = ffCameraService.GetAllCameras(MyHelper.CompanyCode, null);
                    tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
                    branches = ffCompositeService.GetBranchLocationInfo(out CountryCode, tmpCompany);
                }

                ViewBag.CountryAbbr = CountryCode;
            }

            ViewBag.BranchLocationDetails = branches;
            // Each camera is reduced to its branch id and name before Distinct, so the view gets
            // store entries rather than camera entries.
            var stores = Cameras.Select(c => new StoreFrontConversionStoreViewModel { id = c.BranchId.ToString(), Name = c.BranchName }).Distinct().ToList();
            ViewBag.Stores = stores;

            ViewBag.DatePicker = true;

            // The week number is computed only when a start date is given; for superadmin the
            // setting lookup uses tmpCompany's default ID.
            if (startDate != null)
            {
                CompanySetting compSet = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);
                DayOfWeek firstdayofweek = DayOfWeek.Sunday;
                string[] financialStrtDateMonth = new string[]{"1","1"};
                if (compSet != null)
                {
                    if (compSet.FinancialWeekDate != null)
                        financialStrtDateMonth = new string[] { compSet.FinancialWeekDate };
                    // "Sunday" maps to 0 and "Saturday" to 6, and any other value maps to 1
                    // (Monday).
                    firstdayofweek = (DayOfWeek)(compSet.FirstDayOfWeek == "Sunday" ? 0 : (compSet.FirstDayOfWeek == "Saturday" ? 6 : 1));
                }
                else {
                    firstdayofweek = DayOfWeek.Monday;
                }
                // startDate must match dd/MM/yyyy exactly, or ParseExact throws.
                DateTime picker = DateTime.ParseExact(startDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                FinancialYearVM fy = GetFinancialWeekList(picker, compSet);
                // The week count runs from the financial year start month and day that
                // GetFinancialWeekList returns for the picked date.
                ViewBag.week = Utility.GetWeekCount(picker, fy.ThisYear.FinancialStartDate.Month, fy.ThisYear.FinancialStartDate.Day, firstdayofweek);
            }

            //Checking if the PDF is flagged
            ViewBag.pdf = pdf;
            
            // The region ID is escaped so the view can put it back into a URL.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            
           
            if (pdf == true)
            {
                //Get the list of regional tags for the company
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            }
            else
            {
                //Get the list of regional tags for the company
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            }

            
            return View();
        }

        /// <summary>
        /// Returns the default view with no ViewBag data.
        /// </summary>
        [HttpGet]
        public ActionResult ValraroMapView()
        {

            return View();
        }

        /// <summary>
        /// svgParam and imageName are ":::"-separated lists paired by index, so imageName needs at
        /// least as many entries as svgParam. ValidateInput(false) lets raw SVG markup pass request
        /// validation.
        /// </summary>
        [HttpPost]
        [ValidateInput(false)]
        public bool ImageToPdf(string svgParam, string imageName, string pageTitle)
        {
            string[] svgArray = svgParam.Split(new string[]{":::"}, StringSplitOptions.None);
            string[] imageNameArray = imageName.Split(new string[] { ":::" }, StringSplitOptions.None);

            Utility.CreateMultipleDirectoryIfNotExists(FensaTix + Helper.MyHelper.CompanyName);

            // The full path with a trailing separator acts as the prefix for the containment check
            // below.
            string imageDirectory = Path.GetFullPath(FensaTix + "\\" + MyHelper.CompanyName + "\\");

            for (int i = 0; i < svgArray.Length; i++)
            {
                string imagePath = Path.GetFullPath(imageDirectory + imageNameArray[i] + ".png");
                // Names that resolve outside the company folder, such as ones with "..\\"
                // segments, are skipped, so nothing is written elsewhere.
                if (!imagePath.StartsWith(imageDirectory, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }

                // The form body asks the export server for a PNG 1270 pixels wide, with the SVG
                // URL-encoded.
                string parameters = string.Format("filename={0}&type={1}&width={2}&svg={3}", "chart", "image/png", 1270, Server.UrlEncode(svgArray[i]));
                byte[] requestData = System.Text.Encoding.UTF8.GetBytes(parameters);
                string url = "http://export.highcharts.com/";
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded; multipart/form-data";
                request.ContentLength = requestData.Length;
                var requestStream = request.GetRequestStream();
                requestStream.Write(requestData, 0, requestData.Length);
                try
                {
                    // On success the returned image bytes are copied into the PNG file for this
                    // chart.
                    var response = (HttpWebResponse)request.GetResponse();
                    using (Stream fileStream = System.IO.File.OpenWrite(imagePath))
                    {
                        using (Stream responseStream = response.GetResponseStream())
                        {
                            responseStream.CopyTo(fileStream);
                        }
                    }
                }
                catch (WebException webEx)
                {
                    // eat the exception
                    webEx.Message.ToString();
                }

                requestStream.Close();
            }
            // The PDF is built only after every chart has been processed, and its result is the
            // method's return value.
            bool result = GeneratePdfTest(pageTitle);
            return result;
        }

    }
}
