/*
 * Builds the company-wide sales conversion report page, filling ViewBag with stores, branch map
 * data, country code, regional tags and, when a start date is given, a financial week number. The
 * caller's role decides the data scope: superadmin sees every camera, demo sees fixed ID lists,
 * and other users see their own company. PDF requests name the company explicitly through
 * pdfCompanyCode. After scoping, the stores list is derived from the chosen cameras, so both come
 * from the same role branch.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Dynamic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using log4net;
using Newtonsoft.Json;
using System.Data.Entity;
using System.Net.Sockets;
using System.Security.Cryptography;
using Telerik.Reporting.Services.WebApi;
using System.Transactions;
using LinqKit;
using Newtonsoft.Json.Linq;
using IsolationLevel = System.Data.IsolationLevel;
using MyHelper = TormeTo.Helper.MyHelper;
using System.Data.SqlClient;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        [AllowAnonymous]
        public ActionResult CompanyWideSalesConversionReport(string start = "-1", string end = "-1", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            IEnumerable<FFCamera> cameras = null;
            Company tmpCompany = new Company();
            string countryAbbr;
            List<BranchMapDataViewModel> branchLocationInfo = new List<BranchMapDataViewModel>();
            ViewBag.countryAbbr = "";
            // A PDF request for a company code other than the caller's is refused with 403 unless
            // the caller is superadmin, so a PDF can only be rendered for the caller's own
            // company.
            if (pdf && MyHelper.Role != "superadmin" && pdfCompanyCode != MyHelper.CompanyCode)
                return new HttpStatusCodeResult(403);
            // In PDF mode the company comes from the request parameter; otherwise it comes from
            // the caller's own company code.
            tmpCompany = companyService.GetCompany(pdf ? pdfCompanyCode : MyHelper.CompanyCode);
            if (MyHelper.Role == "superadmin")
            {
                // Superadmin gets all cameras, but branch locations still come from tmpCompany,
                // and the country code is fixed to "gb" rather than taken from the out value.
                cameras = ffCameraService.GetAllCameras();
                branchLocationInfo = ffCompositeService.GetBranchLocationInfo(out countryAbbr, tmpCompany);
                ViewBag.CountryAbbr = "gb";
            }
            else
            if (MyHelper.Role == "demo")
            {
                // The demo role is limited to hard-coded camera and branch ID lists, independent
                // of tmpCompany.
                List<long> companyIds = new List<long> { 2, 11, 12, 16, 18, 23, 26, 27, 30 };
                cameras = ffCameraService.GetCameras(c => companyIds.Contains(c.ID)).ToList();
                List<long> branchIds = new List<long> { 8 , 12, 20, 5 };
                branchLocationInfo = ffCompositeService.GetBranchLocationInfo(branchIds, out countryAbbr);
                ViewBag.CountryAbbr = countryAbbr;
            }
            else
            {
                // For ordinary users in PDF mode, branches are narrowed to the selected regional
                // tag's sites when one is given; otherwise all branches of the company are used.
                if (pdf)
                {
                    cameras = ffCameraService.GetAllCameras(pdfCompanyCode,null);
                    List<long> branchIds = new List<long>();
                    if (selectedRegionID != "")
                    {
                        branchIds = ffCompositeService.GetRegionalTagSiteIDList(tmpCompany.ID, selectedRegionID).SiteIDList;
                    }
                    else
                    {
                        branchIds = ffBranchService.GetBranches(w => w.CompanyId == tmpCompany.ID).Select(s => s.ID).ToList();
                    }
                    branchLocationInfo = ffCompositeService.GetBranchLocationInfo(branchIds, out countryAbbr);
                }
                else
                {
                    cameras = ffCameraService.GetAllCameras(MyHelper.CompanyCode,null);
                    branchLocationInfo = ffCompositeService.GetBranchLocationInfo(out countryAbbr, tmpCompany);
                }
                ViewBag.CountryAbbr = countryAbbr;
            }
            ViewBag.BranchLocationDetails = branchLocationInfo;

            // Each camera is projected to a branch id/name pair for the store selector.
            var stores = cameras.Select(c => new StoreFrontConversionStoreViewModel() { id = c.BranchId.ToString(), Name = c.BranchName }).Distinct().ToList();

            ViewBag.Stores = stores;

            // "-1" is the sentinel for no start date; in that case ViewBag.week is never set.
            if (start != "-1")
            {
                var financialPatternOfThisCompany = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);
                DayOfWeek dayOfWeek = DayOfWeek.Sunday;
                var financialStartDate = new string[] { "1", "1" };
                if (financialPatternOfThisCompany != null)
                {
                    if (financialPatternOfThisCompany.FinancialWeekDate != null)
                    {
                        financialStartDate = new string[] { financialPatternOfThisCompany.FinancialWeekDate };
                    }
                    // Only "Sunday" maps to 0 and "Saturday" to 6; any other value, including
                    // null, becomes 1 (Monday).
                    dayOfWeek = (DayOfWeek)(financialPatternOfThisCompany.FirstDayOfWeek == "Sunday" ? 0 : (financialPatternOfThisCompany.FirstDayOfWeek == "Saturday" ? 6 : 1));
                }
                else
                {
                    dayOfWeek = DayOfWeek.Monday;
                }
                // start must be exactly dd/MM/yyyy; any other shape makes ParseExact throw.
                var start1 = DateTime.ParseExact(start, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                var tmpFR = GetFinancialWeekList(start1, financialPatternOfThisCompany);
                // The week number is counted from the financial year start (month and day)
                // returned for start1, using dayOfWeek as the first day of each week.
                ViewBag.week = Utility.GetWeekCount(start1, tmpFR.ThisYear.FinancialStartDate.Month, tmpFR.ThisYear.FinancialStartDate.Day, dayOfWeek);
            }

            ViewBag.sdate = start;
            ViewBag.edate = end;
            ViewBag.pdf = pdf;
            // The region ID is percent-encoded with Uri.EscapeDataString so characters such as
            // spaces or & stay intact inside a URL.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            if (pdf)
            {
                // PDF mode looks up regional tags by the requested company code; otherwise they
                // are looked up from the loaded company object.
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            }
            else
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagListWithCompany(tmpCompany);
            }

            return View();
        }
    }
}
