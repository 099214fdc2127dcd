/*
 * Builds the data for two report pages of a partial MVC controller. The weekly product sales
 * conversion action picks cameras according to the user's role, flattens them into a
 * branch-then-camera list, and gathers floor plans for those branches. It puts all of these in
 * ViewBag, turns a period token in `type` into dd/MM/yyyy start and end strings, and returns the
 * query values as the view model. The counter health check action optionally loads tuner and
 * reviewer lists, then sets a page count from the number of stored health checks.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Linq;
using System.Globalization;
using System.Web;
using System.Web.Mvc;
using System.IO.Compression;
using Telerik.Reporting;
using Z.EntityFramework.Extensions;
using TormeTo.Services.CompositeService;
using NReco.VideoInfo;
using System.IO.Pipes;
using System.Web.UI;
using log4net;
using AutoMapper;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [ActionName("ProductSalesConversionWeeklyReport")]
        public ActionResult ProductSalesConversionWeeklyReport(String start = "-1", String end = "-1", String range = "-1", String parameter = "-1", String branchId = "0", String type = "-1", String compare = "0", String cameraId = "0", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            // Null when the query string has no Dashboard key; it is only passed back to the view
            // inside the model.
            var dashboard = this.Request.QueryString["Dashboard"];

            // Superadmin is matched case-sensitively and gets every camera unsorted, while demo is
            // matched case-insensitively.
            List<FFCamera> ffCameras = null;
            if (MyHelper.Role == "superadmin")
                ffCameras = ffCompositeService.GetAllCameras().ToList();
            else if (MyHelper.Role.ToLower() == "demo")
            {
                // Demo users see only this fixed set of four camera IDs.
                List<long> demoCameras = new List<long>();
                demoCameras.Add(609);
                demoCameras.Add(662);
                demoCameras.Add(663);
                demoCameras.Add(664);
                ffCameras = ffCameraService.GetCameras(c => demoCameras.Contains(c.ID)).OrderBy(c=>c.BranchName).ThenByDescending(c => c.CameraName).ToList();
            }
            else
                ffCameras = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).OrderBy(c=>c.BranchName).ThenByDescending(c => c.CameraName).ToList();

            // Flattens cameras into one list where the first camera of each branch is preceded by
            // a branch entry (id is the branch ID, branchId null), e.g. cameras A and B in branch
            // 5 and C in branch 7 give [branch 5, A, B, branch 7, C]. This relies on cameras of
            // one branch being adjacent, which the BranchName ordering provides.
            List<object> stores = new List<object>();
            List<long> branchUsed = new List<long>();
            for (int i = 0; i < ffCameras.Count; i++)
            {
                if (branchUsed.Contains(ffCameras[i].BranchId))
                {
                    stores.Add(new StoreFrontConversionStoreViewModel { id = ffCameras[i].ID.ToString(), Name = ffCameras[i].CameraName, branchId = ffCameras[i].BranchId.ToString(), branchCode = ffCameras[i].BranchCode });
                }
                else
                {
                    stores.Add(new StoreFrontConversionStoreViewModel { id = ffCameras[i].BranchId.ToString(), Name = ffCameras[i].BranchName, branchId = null, branchCode = ffCameras[i].BranchCode });
                    branchUsed.Add(ffCameras[i].BranchId);
                    stores.Add(new StoreFrontConversionStoreViewModel { id = ffCameras[i].ID.ToString(), Name = ffCameras[i].CameraName, branchId = ffCameras[i].BranchId.ToString() });
                }
            }

            // Loads floor plans branch by branch, once per distinct branch collected above.
            List<FFBranchFloor> siteFloorplans = new List<FFBranchFloor>();
            foreach (long id in branchUsed)
            {
                var ffBranchFloors = ffBranchFloorService.GetMany(w => w.BranchId == id).Select(s => new FFBranchFloor
                {
                    SiteFloorPlanName = s.SiteFloorPlanName,
                    Name = s.Name,
                    LayoutURL = s.LayoutURL.Replace("./", "/"),
                    Order = s.Order,
                    BranchId = s.BranchId,
                    ID = s.ID,
                    Ratio = s.Ratio,
                }).ToList();

                siteFloorplans.AddRange(ffBranchFloors);
            }

            // Higher Order values come first, and ties are ordered by plan name.
            siteFloorplans = siteFloorplans.OrderByDescending(o => o.Order).ThenBy(o => o.SiteFloorPlanName).ToList();

            ViewBag.Stores = stores;
            // Counts branch entries as well as camera entries.
            ViewBag.CounterCount = stores.Count();
            // Select without ToList is deferred, so the projection runs when the view enumerates
            // it.
            ViewBag.Counters = ffCameras.Select(s => new FFCamera
            {
                CameraName = s.CameraName,
                ID = s.ID,
                BranchId = s.BranchId,
                FloorX = s.FloorX,
                FloorY = s.FloorY,
                SiteFloorOrder = s.SiteFloorOrder,
                SiteFloorPlanName = s.SiteFloorPlanName,
                ZoneId = s.ZoneId,
                ZoomPercentage = s.ZoomPercentage,
                RotateValue = s.RotateValue,
                CounterEditedX = s.CounterEditedX,
                CounterEditedY = s.CounterEditedY,
                EditingToolX = s.EditingToolX,
                EditingToolY = s.EditingToolY
            });
            ViewBag.SiteFloorplans = siteFloorplans;
            ViewBag.DatePicker = true;

            // Month tokens cover the whole month of the current year as dd/MM/yyyy strings. When
            // no token matches, start and end keep the values passed in.
            if (type == "Jan")
            {
                start = "01/01/" + DateTime.Now.Year.ToString();
                end = "31/01/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Feb")
            {
                start = "01/02/" + DateTime.Now.Year.ToString();
                // The last day of February comes from GetDaysInMonth, so it follows leap years.
                end = calendar.GetDaysInMonth(DateTime.Now.Year, 2).ToString() + "/02/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Mar")
            {
                start = "01/03/" + DateTime.Now.Year.ToString();
                end = "31/03/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Apr")
            {
                start = "01/04/" + DateTime.Now.Year.ToString();
                end = "30/04/" + DateTime.Now.Year.ToString();
            }
            else if (type == "May")
            {
                start = "01/05/" + DateTime.Now.Year.ToString();
                end = "31/05/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Jun")
            {
                start = "01/06/" + DateTime.Now.Year.ToString();
                end = "30/06/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Jul")
            {
                start = "01/07/" + DateTime.Now.Year.ToString();
                end = "31/07/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Aug")
            {
                start = "01/08/" + DateTime.Now.Year.ToString();
                end = "31/08/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Sep")
            {
                start = "01/09/" + DateTime.Now.Year.ToString();
                end = "30/09/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Oct")
            {
                start = "01/10/" + DateTime.Now.Year.ToString();
                end = "31/10/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Nov")
            {
                start = "01/11/" + DateTime.Now.Year.ToString();
                end = "30/11/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Dec")
            {
                start = "01/12/" + DateTime.Now.Year.ToString();
                end = "31/12/" + DateTime.Now.Year.ToString();
            }
            else if (type.Substring(0, 1) == "w")
            {
                string weekNo = type.Substring(1);
                DateTime jan1 = new DateTime(DateTime.Now.Year, 1, 1);
                // DayOfWeek runs from Sunday = 0 to Thursday = 4, so this is the Thursday of the
                // week holding 1 January, possibly in the previous December.
                int daysOffset = System.DayOfWeek.Thursday - jan1.DayOfWeek;
                DateTime firstThursday = jan1.AddDays(daysOffset);
                var cal = CultureInfo.CurrentCulture.Calendar;
                int firstWeek = cal.GetWeekOfYear(firstThursday, CalendarWeekRule.FirstFourDayWeek, System.DayOfWeek.Monday);
                // A non-numeric week number makes Convert.ToInt16 throw.
                var weekSelected = Convert.ToInt16(weekNo);
                // If that Thursday is already week 1, n is reduced by one so that week 1 maps to
                // zero added weeks. For example, if 1 January is a Wednesday, the Thursday is 2
                // January, "w3" becomes 2, and the start is day 2 + 14 − 3 = 13 January, ending 19
                // January.
                if (firstWeek <= 1)
                {
                    weekSelected -= 1;
                }

                // Stepping back three days from a Thursday gives that week's Monday.
                DateTime result = firstThursday.AddDays(weekSelected * 7).AddDays(-3);
                start = result.ToString("dd/MM/yyyy");
                end = result.AddDays(6).ToString("dd/MM/yyyy");
            }
            else if (type.Substring(0, 1) == "d")
            {
                // A token "d<ddd dd/MM>", such as "dMon 03/02", sets only start. The year is
                // missing from the pattern, so parsing fills in the current year, and a weekday
                // that does not fit the date fails to parse.
                string dayDate = type.Substring(1);
                string formattedDate = DateTime.ParseExact(dayDate, "ddd dd/MM", CultureInfo.InvariantCulture).ToString("dd/MM/yyyy");
                start = formattedDate;
            }

            // Carries the possibly rewritten start and end, together with the other query values,
            // back to the view.
            var returnmodel = new AnalyticsQueryString() { start = start, end = end, range = range, parameter = parameter,type=type, cameraId = cameraId, branchId = branchId, compare = compare, Dashboard = dashboard };

            var company = new Company();

            // Escaped so the region ID can be placed safely in a URL.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            
            // Only a superadmin rendering a PDF gets the regional tags of the requested company;
            // everyone else gets tags for their own company.
            if (pdf && MyHelper.Role == "superadmin")
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            else
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);

            return View(returnmodel);
        }

        public ActionResult CounterHealthCheckAnalytic()
        {
            // The tuner and reviewer lists are loaded only when this module flag is on.
            ViewBag.isVerificationTrackerIntegrated = ffCompositeService.IsModuleIntegrated("IntegrateVerificationTrackerIntoCounterHealthCheck");
            if (ViewBag.isVerificationTrackerIntegrated)
            {
                ViewBag.verificationTunerList = verificationTunerService.GetAllVerificationTuners().OrderBy(o => o.TunerName);
                ViewBag.verificationReviewerList = verificationReviewerService.GetAllVerificationReviewers().OrderBy(o => o.ReviewerName);
            }

            // Health checks whose CompanyCode is "New" are excluded, and all the others are loaded
            // before counting.
            var total = counterHealthCheckService.GetCounterHealthChecks(w=>w.CompanyCode!="New").ToList().Count;
            // Integer division drops the remainder, so 45 checks at 20 per page give 2.
            int page = total / NumberOfCounterPerCounterHealthCheckAnalyticPage;
            ViewBag.Page = page;
            return View();
        }
    }
}
