/*
 * Builds the heatmap analytics details page. It picks the cameras the caller's role may see and
 * flattens them into one list in which each branch row is followed by its camera rows. It then
 * loads the floor plans of the branches involved and turns a month, week or day code in type into
 * start and end date strings. The lists go to the view through ViewBag, and the resolved query
 * values go to it as the model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using log4net;
using System.Globalization;
using Newtonsoft.Json;
using TormeTo.Services.CompositeService;
using PushSharp;
using System.Transactions;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Only bi, pdf, selectedRegionID and pdfCompanyCode change what is loaded into ViewBag;
        /// start through compare reach the model, rewritten only when type is a period code.
        /// </summary>
        public ActionResult HeatmapAnalyticDetails(string start = "-1", string end = "-1", long bi = 0, long ci = 0, string range = "-1", string parameter = "-1", string branchId = "0", string type = "-1", string compare = "0", string cameraId = "0", bool pdf = false, string selectedRegionID = "", string pdfCompanyCode = "")
        {
            // Dashboard is not a parameter; it is read from the raw query string, is null when
            // absent and is passed back in the model.
            var dashboard = Request.QueryString["Dashboard"];
            // The branch check runs only when a branch is given, so with bi of 0 it is skipped.
            if (bi != 0)
                DemandBranchAccess(bi);

            // "superadmin" is compared case-sensitively while "demo" is lowercased first; demo
            // sees a fixed set of camera IDs, and any other role sees only cameras of branch bi.
            var cams = (MyHelper.Role == "superadmin") ?
                ffCompositeService.GetAllCameras().ToList() :
                (MyHelper.Role.ToLower() == "demo")
                    ? ffCameraService.GetCameras(c => (new List<long> { 609, 662, 663, 664 }.Contains(c.ID)))
                        .OrderBy(c => c.BranchName).ThenByDescending(c => c.CameraName).ToList()
                    : ffCameraService.GetCameras(w => w.BranchId == bi).OrderBy(c => c.CameraName).ThenByDescending(c => c.CameraName).ToList();

            // branches collects the distinct branch IDs in first-seen order; the floor-plan loop
            // below reuses it.
            var stores = new List<object>();
            var branches = new List<long>();
            for (int i = 0; i < cams.Count; i++)
            {
                // The grouping follows camera order: cameras A(b1), B(b2), C(b1) give rows b1, A,
                // b2, B, C, so C sits after b2 but still carries branchId b1.
                if (branches.Contains(cams[i].BranchId))
                {
                    stores.Add(new StoreFrontConversionStoreViewModel
                    {
                        id = cams[i].ID.ToString(),
                        Name = cams[i].CameraName,
                        branchId = cams[i].BranchId.ToString(),
                        branchCode = cams[i].BranchCode
                    });
                }
                else
                {
                    // A header row uses the branch ID as id and a null branchId, which sets it
                    // apart from camera rows.
                    stores.Add(new StoreFrontConversionStoreViewModel
                    {
                        id = cams[i].BranchId.ToString(),
                        Name = cams[i].BranchName,
                        branchId = null,
                        branchCode = cams[i].BranchCode
                    });
                    // The branch is recorded before its first camera is added, so later cameras of
                    // this branch take the first path.
                    branches.Add(cams[i].BranchId);
                    stores.Add(new StoreFrontConversionStoreViewModel
                    {
                        id = cams[i].ID.ToString(),
                        Name = cams[i].CameraName,
                        branchId = cams[i].BranchId.ToString()
                    });
                }
            }

            var branchFloors = new List<FFBranchFloor>();
            foreach (var id in branches)
            {
                // Replace rewrites every "./" in LayoutURL, so "./plan.png" becomes "/plan.png".
                var floors = ffBranchFloorService.GetMany(w => w.BranchId == id)
                    .Select(s => new FFBranchFloor
                    {
                        SiteFloorPlanName = s.SiteFloorPlanName,
                        Name = s.Name,
                        LayoutURL = s.LayoutURL.Replace("./", "/"),
                        Order = s.Order,
                        BranchId = s.BranchId,
                        ID = s.ID,
                        Ratio = s.Ratio
                    }).ToList();
                branchFloors.AddRange(floors);
            }
            // Floors with a higher Order come first; equal orders are sorted by plan name.
            branchFloors = branchFloors.OrderByDescending(o => o.Order).ThenBy(o => o.SiteFloorPlanName).ToList();

            ViewBag.Stores = stores;
            // This counts branch rows as well as camera rows: three cameras in one branch give 4.
            ViewBag.CounterCount = stores.Count();
            // Select has no ToList, so the projection is deferred and runs each time the view
            // enumerates Counters.
            ViewBag.Counters = cams.Select(s => new FFCamera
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
            ViewBag.SiteFloorplans = branchFloors;

            ViewBag.DatePicker = true;

            // Month codes replace the incoming start and end with dd/MM/yyyy strings for the
            // current year; the default "-1" matches no code, so the passed values stay unchanged.
            if (type == "Jan")//January
            {
                start = "01/01/" + DateTime.Now.Year.ToString();
                end = "31/01/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Feb")//February
            {
                start = "01/02/" + DateTime.Now.Year.ToString();
                // February's last day comes from calendar rather than a fixed 28.
                end = calendar.GetDaysInMonth(DateTime.Now.Year, 2).ToString() + "/02/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Mar")//March
            {
                start = "01/03/" + DateTime.Now.Year.ToString();
                end = "31/03/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Apr")//April
            {
                start = "01/04/" + DateTime.Now.Year.ToString();
                end = "30/04/" + DateTime.Now.Year.ToString();
            }
            else if (type == "May")//May
            {
                start = "01/05/" + DateTime.Now.Year.ToString();
                end = "31/05/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Jun")//June
            {
                start = "01/06/" + DateTime.Now.Year.ToString();
                end = "30/06/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Jul")//July
            {
                start = "01/07/" + DateTime.Now.Year.ToString();
                end = "31/07/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Aug")//August
            {
                start = "01/08/" + DateTime.Now.Year.ToString();
                end = "31/08/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Sep")//September 
            {
                start = "01/09/" + DateTime.Now.Year.ToString();
                end = "30/09/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Oct")//October 
            {
                start = "01/10/" + DateTime.Now.Year.ToString();
                end = "31/10/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Nov")//November 
            {
                start = "01/11/" + DateTime.Now.Year.ToString();
                end = "30/11/" + DateTime.Now.Year.ToString();
            }
            else if (type == "Dec")//December 
            {
                start = "01/12/" + DateTime.Now.Year.ToString();
                end = "31/12/" + DateTime.Now.Year.ToString();
            }
            else if (type.Substring(0, 1) == "w")//week
            {
                string temp = type.Substring(1);
                DateTime jan1 = new DateTime(DateTime.Now.Year, 1, 1);
                // DayOfWeek numbers Sunday 0 to Saturday 6, so with Thursday at 4 the offset is
                // negative when January 1 is a Friday or Saturday, and firstThursday then falls in
                // the previous year.
                int daysOffset = DayOfWeek.Thursday - jan1.DayOfWeek;
                DateTime firstThursday = jan1.AddDays(daysOffset);
                var cal = CultureInfo.CurrentCulture.Calendar;
                var firstWeek = cal.GetWeekOfYear(firstThursday, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
                var weekNum = Convert.ToInt16(temp);
                // If firstThursday is already in week 1, week N lies N-1 weeks after it; if it
                // sits in the prior year's week 52 or 53, no decrement is made.
                if (firstWeek <= 1)
                {
                    weekNum -= 1;
                }
                // The -3 steps back from Thursday to Monday. If January 1 is a Wednesday,
                // firstThursday is day 2 and in week 1, so w5 becomes 4 and the start lands 28-3 =
                // 25 days later; end is that Monday plus 6.
                var result = firstThursday.AddDays(weekNum * 7).AddDays(-3);
                start = result.ToString("dd/MM/yyyy");
                end = result.AddDays(6).ToString("dd/MM/yyyy");
            }
            else if (type.Substring(0, 1) == "d")//day
            {
                string temp = type.Substring(1);
                // The pattern has no year, so ParseExact supplies the current year; only start is
                // replaced and end keeps the value passed in.
                start = DateTime.ParseExact(temp, "ddd dd/MM", CultureInfo.InvariantCulture).ToString("dd/MM/yyyy");
            }

            // The resolved dates and the raw filter values return to the view as its model.
            AnalyticsQueryString aqs = new AnalyticsQueryString
            {
                start = start,
                end = end,
                range = range,
                parameter = parameter,
                type = type,
                cameraId = cameraId,
                branchId = branchId,
                compare = compare,
                Dashboard = dashboard
            };

            var Company = new Company();
            // The region ID is percent-encoded so that it can be placed in a URL.
            ViewBag.regionID = Uri.EscapeDataString(selectedRegionID);
            // For PDF output the tag list follows the company code passed in; otherwise it follows
            // the signed-in user's company code.
            if (pdf)
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(pdfCompanyCode);
            }
            else
            {
                ViewBag.RegionalTagList = ffCompositeService.GetRegionalTagList(MyHelper.CompanyCode);
            }

            return View(aqs);
        }
    }
}
