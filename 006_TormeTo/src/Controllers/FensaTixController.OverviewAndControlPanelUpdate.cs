/*
 * Serves an overview dashboard and a set of control panel update actions. Overview picks cameras
 * and branch map data by MyHelper.Role, and when a start date is given it works out a financial
 * week number from the company's settings before rendering. ControlPanelUpdate lists the archives
 * on an FTP update server, sorted by a numeric part of their names. DownloadUpdateArchive copies
 * one named archive into the ControlPanelDir archive folder, and RunUpdateUtil launches
 * extract_update_zip.bat from the Tools folder. UpdateCentralServer runs a restart batch script
 * and reports the launch result as JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data;
using System.Globalization;
using System.Net;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Models;
using System.Collections;
using System.Diagnostics;
using System.Net.Http.Headers;
using System.ServiceProcess;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.Script.Serialization;
using System.Net.Http;
using Microsoft.Web.Administration;
using TormeTo.Services.SingularService;
using System.Transactions;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// start and end are dd/MM/yyyy strings, or the "-1" sentinel when absent; end is only
        /// passed on to the view. pdf switches data selection to pdfCompanyCode and
        /// selectedRegionID.
        /// </summary>
        public ActionResult Overview(string start = "-1", string end = "-1", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            IEnumerable<FFCamera> ffCameras = null;
            // For the superadmin and demo roles this stays a new Company that is never loaded, so
            // the settings lookup below filters by its default ID.
            Company tmpCompany = new Company();
            string countryAbbr;
            List<BranchMapDataViewModel> branchLocationDetails = new List<BranchMapDataViewModel>();

            ViewBag.countryAbbr = "";
            if (MyHelper.Role == "superadmin")
            {
                ffCameras = ffCameraService.GetAllCameras();
                branchLocationDetails = ffCompositeService.GetBranchLocationInfo(out countryAbbr, tmpCompany);
                ViewBag.CountryAbbr = "gb";
            }
            else if (MyHelper.Role == "demo")
            {
                // The demo role sees a fixed list of camera IDs and, below, a fixed list of branch
                // IDs instead of any company's data.
                List<long> ids = new List<long>();
                ids.Add(2);
                ids.Add(11);
                ids.Add(12);
                ids.Add(16);
                ids.Add(18);
                ids.Add(23);
                ids.Add(26);
                ids.Add(27);
                ids.Add(30);
                ffCameras = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();

                List<long> branches = new List<long>();
                branches.Add(8);
                branches.Add(12);
                branches.Add(20);
                branches.Add(5);
                branchLocationDetails = ffCompositeService.GetBranchLocationInfo(branches, out countryAbbr);
                ViewBag.CountryAbbr = countryAbbr;
            }
            else
            {
                // A pdf request for a company code other than the caller's gets 403 before any
                // data is loaded.
                if (pdf && pdfCompanyCode != MyHelper.CompanyCode)
                    return new HttpStatusCodeResult(HttpStatusCode.Forbidden);
                if (pdf)
                {
                    ffCameras = ffCameraService.GetAllCameras(pdfCompanyCode, null);
                    List<long> branches = new List<long>();
                    tmpCompany = companyService.GetCompany(pdfCompanyCode);

                    // The company's own branch IDs bound the tag lookup below, so a tag name that
                    // other branches share adds none of them.
                    List<long> companyBranchIds = ffBranchService.GetBranches(w => w.CompanyId == tmpCompany.ID).Select(s => s.ID).ToList();
                    if (selectedRegionID != "")
                    {
                        // Site tags are matched when tagName equals selectedRegionID exactly; an
                        // empty selectedRegionID takes every branch of the company instead.
                        branches = siteTagService.GetSiteTags(w => w.tagName == selectedRegionID).Select(s => s.branchID).Where(b => companyBranchIds.Contains(b)).ToList();
                    }
                    else
                    {
                        branches = companyBranchIds;
                    }
                    branchLocationDetails = ffCompositeService.GetBranchLocationInfo(branches, out countryAbbr);
                }
                else
                {
                    ffCameras = ffCameraService.GetAllCameras(MyHelper.CompanyCode, null);
                    tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
                    branchLocationDetails = ffCompositeService.GetBranchLocationInfo(out countryAbbr, tmpCompany);
                }
                ViewBag.CountryAbbr = countryAbbr;
            }

            ViewBag.BranchLocationDetails = branchLocationDetails;
            // One store entry is built per camera from its BranchId and BranchName, and the list
            // is then passed through Distinct.
            List<StoreFrontConversionStoreViewModel> stores = ffCameras.Select(c => new StoreFrontConversionStoreViewModel() { id = c.BranchId.ToString(), Name = c.BranchName }).Distinct().ToList();
            ViewBag.Stores = stores;
            CompanySetting companySetting = null;

            // The week number is only computed when a start date was supplied.
            if (start != "-1")
            {
                companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);
                DayOfWeek weekDay = DayOfWeek.Sunday;
                string[] datePart = new string[] { "1", "1" };
                if (companySetting != null)
                {
                    if (companySetting.FinancialWeekDate != null)
                        datePart = new string[] { companySetting.FinancialWeekDate };

                    // "Sunday" and "Saturday" map to those days; any other text, including null,
                    // gives Monday, as when no settings row exists.
                    weekDay = (companySetting.FirstDayOfWeek == "Sunday") ? DayOfWeek.Sunday : (companySetting.FirstDayOfWeek == "Saturday") ? DayOfWeek.Saturday : DayOfWeek.Monday;
                }
                else
                {
                    weekDay = DayOfWeek.Monday;
                }

                // ParseExact throws FormatException unless start is exactly two-digit day,
                // two-digit month and four-digit year separated by slashes.
                var date = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                FinancialYearVM financialYear = GetFinancialWeekList(date, companySetting);
                // The financial year's start month and day, together with the chosen first
                // weekday, decide which week the start date falls in.
                ViewBag.week = Utility.GetWeekCount(date, financialYear.ThisYear.FinancialStartDate.Month, financialYear.ThisYear.FinancialStartDate.Day, weekDay);
            }

            ViewBag.sdate = start;
            ViewBag.edate = end;
            ViewBag.pdf = pdf;
            // EscapeDataString percent-encodes reserved characters, for example a space becomes
            // %20.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);

            // The tag list comes from the same company code whose data was loaded for a pdf;
            // otherwise it comes from the caller's company.
            if (pdf)
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            }
            else
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            }
                

            return View();
        }

        public ActionResult ControlPanelUpdate()
        {
            FtpWebRequest ftpRequest = (FtpWebRequest)WebRequest.Create("ftp://update.host.example:8999/");
            ftpRequest.Credentials = new NetworkCredential("<ftp-user>", "<ftp-password>");
            // ListDirectory returns bare entry names, one per line.
            ftpRequest.Method = WebRequestMethods.Ftp.ListDirectory;

            FtpWebResponse response = (FtpWebResponse)ftpRequest.GetResponse();
            StreamReader streamReader = new StreamReader(response.GetResponseStream());

            List<string> filePath = new List<string>();

            string line = streamReader.ReadLine();
            // Reading stops at the first empty line or at end of stream, where ReadLine returns
            // null.
            while (!string.IsNullOrEmpty(line))
            {
                filePath.Add(line);
                line = streamReader.ReadLine();
            }
            string[] Separator = new String[] { "_" };
            // Names sort by their fourth underscore-separated part as an integer, e.g. a_b_c_12_d
            // sorts by 12; a name with fewer parts throws IndexOutOfRangeException and a
            // non-numeric part throws FormatException.
            filePath = filePath.OrderBy(s => int.Parse(s.Split(Separator, StringSplitOptions.None)[3])).ToList();
            ViewBag.UpdateArchives = filePath;
            // Clean Up Section.
            streamReader.Close();
            return View();
        }

        /// <summary>
        /// Returns 1 when the archive was saved and 0 when the path is rejected or any step throws.
        /// version is used as a file name both on the FTP server and in the local folder.
        /// </summary>
        public int DownloadUpdateArchive(string version)
        {
            string archiveDir = ConfigurationManager.AppSettings["ControlPanelDir"] + "\\RccpBackup\\Update_Archive\\";
            string downloadPath = archiveDir + version;
            string ftpLink = "ftp://update.host.example:8999/";
            string ftpVersion = version;
            string ftpFolderPath = ftpLink + ftpVersion;
            try
            {
                // GetFullPath resolves ".." segments, so a version that leads outside the archive
                // folder, or an empty version that resolves to the folder itself, returns 0 before
                // anything is fetched.
                string archiveRoot = Path.GetFullPath(archiveDir);
                string fullDownloadPath = Path.GetFullPath(downloadPath);
                if (!fullDownloadPath.StartsWith(archiveRoot, StringComparison.OrdinalIgnoreCase)
                    || fullDownloadPath.Length == archiveRoot.Length)
                {
                    return 0;
                }

                using (WebClient request = new WebClient())
                {
                    request.Credentials = new NetworkCredential("<ftp-user>", "<ftp-password>");
                    // The whole archive is held in memory before it is written.
                    byte[] fileData = request.DownloadData(ftpFolderPath);

                    // File.Create replaces any existing file with the same name.
                    using (FileStream file = System.IO.File.Create(fullDownloadPath))
                    {
                        file.Write(fileData, 0, fileData.Length);
                        file.Close();
                    }
                }


                return 1;
            }
            catch (Exception)
            {

                return 0;
            }
        }

        /// <summary>
        /// Starts the batch file without waiting for it to finish, so the return value of 0 says
        /// nothing about the outcome.
        /// </summary>
        public int RunUpdateUtil()
        {
            string batFilePath = ConfigurationManager.AppSettings["ControlPanelDir"] + "\\RccpBackup\\Tools\\extract_update_zip.bat";

            ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo();
            procStartInfo.WorkingDirectory = ConfigurationManager.AppSettings["ControlPanelDir"] + "\\RccpBackup\\Tools\\";
            procStartInfo.FileName = "extract_update_zip.bat";
            procStartInfo.CreateNoWindow = true;
            Process proc = System.Diagnostics.Process.Start(procStartInfo);

            string logPath = ConfigurationManager.AppSettings["ControlPanelDir"] + "\\RccpBackup\\Tools\\Log\\update_time_log.txt";
            // Starting a .txt path opens it with whatever program the shell associates with that
            // file type.
            Process.Start(logPath);
            return 0;
        }

        [Authorize]
        public ContentResult UpdateCentralServer()
        {
            JavaScriptSerializer serializer = new JavaScriptSerializer();

            try
            {
                ProcessStartInfo procStartInfo = new System.Diagnostics.ProcessStartInfo();
                procStartInfo.WorkingDirectory = ConfigurationManager.AppSettings["ControlPanelDir"] + "\\Scripts\\BatchScript\\";
                procStartInfo.FileName = "RestartSBService.bat";
                procStartInfo.CreateNoWindow = true;
                Process proc = System.Diagnostics.Process.Start(procStartInfo);

                var _temp = new { success = true, error = "-" };
                // The serialized body is {"success":true,"error":"-"}.
                ContentResult cResult = new ContentResult { Content = serializer.Serialize(_temp), ContentType = "application/json" };

                return cResult;
            }
            catch (Exception ex)
            {
                var _temp = new { success = false, error = "Update failed." };
                ContentResult cResult = new ContentResult { Content = serializer.Serialize(_temp), ContentType = "application/json" };

                return cResult;
            }
        }
    }
}
