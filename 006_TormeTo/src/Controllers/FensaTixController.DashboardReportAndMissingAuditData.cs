/*
 * Serves the dashboard pages and a missing-data audit for the signed-in user, using the user
 * record from userService as the owner key for dashboards. GetMissingAuditData asks the
 * daily-summary service which counters lack data, then builds four aligned per-camera series plus
 * two date labels for a chart. The dashboard actions list, create, delete and reorder dashboards
 * and their detail tiles. dashboardDetails turns stored date keywords such as "today" or
 * "lastMonth" into concrete dd/MM/yyyy ranges when tiles are read. delDashboard, dashboardDetails
 * and addDashboard first check that the dashboard belongs to the current user.
 */
using TormeTo.Helper;
using TormeTo.Services;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System;
using System.Linq;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using System.Net.Http;
using System.ServiceProcess;
using System.Timers;
using System.Globalization;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Each counter in needUpdateCounter.AllData adds exactly one entry to every list of all
        /// four series. Index i therefore names the same camera in footfall, outside traffic,
        /// returning customer and visit duration. This holds whether or not that camera has a
        /// record for the category.
        /// </summary>
        [HttpGet]
        public JsonResult GetMissingAuditData()
        {

            // The window runs from 30 days before today through yesterday, which is 30 whole days
            // with today left out. The timestamps are only turned back into dates to build the two
            // axis labels.
            long fromTs = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-30));
            long toTs = Utility.ConvertToTimestamp(DateTime.Today.AddDays(-1));
            List<ChartViewModel> chartViewModel = new List<ChartViewModel>();

            // Every list is created empty up front because the loop below calls Add on them. The
            // data and date lists are never filled here, so they go out as empty arrays.
            SeriesVM<int> ffSeries = new SeriesVM<int>();
            ffSeries.data = new List<int>();
            ffSeries.cameraName = new List<string>();
            ffSeries.cameraId = new List<long>();
            ffSeries.date = new List<DateTime>();
            ffSeries.missingDataCount = new List<string>();
            ffSeries.branchName = new List<string>();
            ffSeries.branchId = new List<long>();

            SeriesVM<int> outsideTrafficSeries = new SeriesVM<int>();
            outsideTrafficSeries.data = new List<int>();
            outsideTrafficSeries.cameraName = new List<string>();
            outsideTrafficSeries.cameraId = new List<long>();
            outsideTrafficSeries.date = new List<DateTime>();
            outsideTrafficSeries.missingDataCount = new List<string>();
            outsideTrafficSeries.branchName = new List<string>();
            outsideTrafficSeries.branchId = new List<long>();

            SeriesVM<int> returningCustomerSeries = new SeriesVM<int>();
            returningCustomerSeries.data = new List<int>();
            returningCustomerSeries.cameraName = new List<string>();
            returningCustomerSeries.cameraId = new List<long>();
            returningCustomerSeries.date = new List<DateTime>();
            returningCustomerSeries.missingDataCount = new List<string>();
            returningCustomerSeries.branchName = new List<string>();
            returningCustomerSeries.branchId = new List<long>();

            SeriesVM<int> visitDurationSeries = new SeriesVM<int>();
            visitDurationSeries.data = new List<int>();
            visitDurationSeries.cameraName = new List<string>();
            visitDurationSeries.cameraId = new List<long>();
            visitDurationSeries.date = new List<DateTime>();
            visitDurationSeries.missingDataCount = new List<string>();
            visitDurationSeries.branchName = new List<string>();
            visitDurationSeries.missingDataCount = new List<string>();
            visitDurationSeries.branchId = new List<long>();

            string[] xaxis = { Utility.ConvertToDateTime(fromTs).ToString("dd/MM/yyyy"), Utility.ConvertToDateTime(toTs).ToString("dd/MM/yyyy") };

            var cameraIDs = ffCameraService.GetAllCameras()
                .OrderBy(o => o.ID)
                .ToList();

            List<SummaryDailyVM> tempCounterData = new List<SummaryDailyVM>();

            // The day counts from GetMissingDataDayCount are the input to CountCounterWithoutData.
            // Its result gives AllData, the counters to report, and one list per category that is
            // matched to them by CameraId.
            List<SummaryDailyVM> sumdaily = ffReportSummaryDailyService.GetMissingDataDayCount();

            var needUpdateCounter = ffReportSummaryDailyService.CountCounterWithoutData(sumdaily);

            foreach (DailyData counter in needUpdateCounter.AllData)
            {
                // Find returns the first record with this CameraId, or null when the category has
                // no record for the camera. The null case is handled by the else branch.
                var footfallDataFind = needUpdateCounter.FootfallData.Find(f => f.CameraId == counter.CameraId);

                if (footfallDataFind != null)
                {
                    ffSeries.missingDataCount.Add(footfallDataFind.Count.ToString());
                    ffSeries.cameraId.Add(counter.CameraId);
                    ffSeries.cameraName.Add(counter.CameraName);
                    ffSeries.branchName.Add(counter.BranchName);
                    ffSeries.branchId.Add(counter.BranchId);
                }
                else
                {
                    // A camera with no record in this category still gets an entry, so the lists
                    // stay aligned. The count shows as the text " - " and branchId is 0 while the
                    // branch name is still filled, which lets a reader tell missing rows by
                    // branchId alone.
                    ffSeries.missingDataCount.Add(" - ");
                    ffSeries.cameraId.Add(counter.CameraId);
                    ffSeries.cameraName.Add(counter.CameraName);
                    ffSeries.branchName.Add(counter.BranchName);
                    ffSeries.branchId.Add(0);
                }
                // The same found/absent pattern repeats for outside traffic, with an identical
                // fallback.
                var outsideTrafficDataFind = needUpdateCounter.OutsideTrafficData.Find(f => f.CameraId == counter.CameraId);

                if (outsideTrafficDataFind != null)
                {
                    outsideTrafficSeries.missingDataCount.Add(outsideTrafficDataFind.Count.ToString());
                    outsideTrafficSeries.cameraId.Add(counter.CameraId);
                    outsideTrafficSeries.cameraName.Add(counter.CameraName);
                    outsideTrafficSeries.branchName.Add(counter.BranchName);
                    outsideTrafficSeries.branchId.Add(counter.BranchId);
                }
                else
                {
                    outsideTrafficSeries.missingDataCount.Add(" - ");
                    outsideTrafficSeries.cameraId.Add(counter.CameraId);
                    outsideTrafficSeries.cameraName.Add(counter.CameraName);
                    outsideTrafficSeries.branchName.Add(counter.BranchName);
                    outsideTrafficSeries.branchId.Add(0);
                }

                // Returning-customer records are matched the same way.
                var returningCustomerDataFind = needUpdateCounter.ReturningCustomerData.Find(f => f.CameraId == counter.CameraId);

                if (returningCustomerDataFind != null)
                {
                    returningCustomerSeries.missingDataCount.Add(returningCustomerDataFind.Count.ToString());
                    returningCustomerSeries.cameraId.Add(counter.CameraId);
                    returningCustomerSeries.cameraName.Add(counter.CameraName);
                    returningCustomerSeries.branchName.Add(counter.BranchName);
                    returningCustomerSeries.branchId.Add(counter.BranchId);
                }
                else
                {
                    returningCustomerSeries.missingDataCount.Add(" - ");
                    returningCustomerSeries.cameraId.Add(counter.CameraId);
                    returningCustomerSeries.cameraName.Add(counter.CameraName);
                    returningCustomerSeries.branchName.Add(counter.BranchName);
                    returningCustomerSeries.branchId.Add(0);
                }

                // Visit-duration records are matched the same way.
                var visitDurationDataFind = needUpdateCounter.VisitDurationData.Find(f => f.CameraId == counter.CameraId);

                if (visitDurationDataFind != null)
                {
                    visitDurationSeries.missingDataCount.Add(visitDurationDataFind.Count.ToString());
                    visitDurationSeries.cameraId.Add(counter.CameraId);
                    visitDurationSeries.cameraName.Add(counter.CameraName);
                    visitDurationSeries.branchName.Add(counter.BranchName);
                    visitDurationSeries.branchId.Add(counter.BranchId);
                }

                else
                {
                    visitDurationSeries.missingDataCount.Add(" - ");
                    visitDurationSeries.cameraId.Add(counter.CameraId);
                    visitDurationSeries.cameraName.Add(counter.CameraName);
                    visitDurationSeries.branchName.Add(counter.BranchName);
                    visitDurationSeries.branchId.Add(0);
                }
            }

            // The series list order is fixed as footfall, outside traffic, returning customer,
            // then visit duration. The serialized JSON keeps this order.
            var getData = new ChartViewModel()
            {
                series = new List<SeriesVM>() { ffSeries, outsideTrafficSeries, returningCustomerSeries, visitDurationSeries }
            };

            chartViewModel.Add(getData);
            // The response holds a one-element chart list and the two axis labels, the first and
            // last day of the window.
            var totalData = new
            {
                chart = chartViewModel,
                xaxisData = xaxis
            };

            // AllowGet is needed because MVC's Json refuses to answer a GET request without it.
            return Json(totalData, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// The view model for the dashboard page is built from the current user's dashboards, as
        /// returned by GetMany with no ordering applied here. ViewBag.dashboard carries the full
        /// entities for the view.
        /// </summary>
        public ActionResult DashboardReport()
        {
            var userId = userService.GetUser(MyHelper.UserName).ID;
            ViewBag.UserId = userId;
            List<FFDashboard> dashboard = ffDashboardService.GetMany(w => w.UserId == userId).ToList();            
            ViewBag.dashboard = dashboard;
            // ViewBag.info holds the branch codes of the first dashboard's tiles. When the user
            // has no dashboards it gets the empty dashboard list instead, so it is never null.
            if (dashboard.Count > 0)
            {
                var dashId = dashboard[0].ID;
                ViewBag.info = ffDashboardDetailService.GetMany(w => w.DashboardId == dashId).Select(s => s.BranchCode).ToList();
            }
            else
            {
                ViewBag.info = dashboard;
            }            
            List<DashboardVM> list = new List<DashboardVM>();
            foreach (FFDashboard dash in dashboard)
            {
                // Unlike refreshDashList, these items carry no dashboard ID.
                DashboardVM obj = new DashboardVM
                {
                    userId = userId,
                    sortOrder = dash.SortOrder,
                    DashboardName = dash.DashboardName
                };
                list.Add(obj);
            }
            return View(list);            
        }

        /// <summary>
        /// Nothing happens, with no error, when the id is not one of the current user's dashboards.
        /// Otherwise the detail tiles go first and the dashboard last, so no tile is left pointing
        /// at a removed dashboard.
        /// </summary>
        public void delDashboard(long id)
        {
            var userId = userService.GetUser(MyHelper.UserName).ID;
            if (!ffDashboardService.GetMany(w => w.ID == id && w.UserId == userId).Any())
                return;
            IEnumerable<FFDashboardDetail> details = ffDashboardDetailService.GetMany(w => w.DashboardId == id);
            foreach (FFDashboardDetail d in details)
            {
                ffDashboardDetailService.DeleteFFDashboardDetail(d);
            }
            ffDashboardService.DeleteFFDashboard(id);            
        }

        /// <summary>
        /// Returns the same per-user list as DashboardReport, but as JSON and with each dashboard's
        /// ID included.
        /// </summary>
        public JsonResult refreshDashList()
        {
            var userId = userService.GetUser(MyHelper.UserName).ID;
            ViewBag.UserId = userId;
            List<FFDashboard> dashboard = ffDashboardService.GetMany(w => w.UserId == userId).ToList();                  
            List<DashboardVM> list = new List<DashboardVM>();
            foreach (FFDashboard dash in dashboard)
            {
                DashboardVM obj = new DashboardVM
                {
                    ID = dash.ID,
                    userId = userId,
                    sortOrder = dash.SortOrder,
                    DashboardName = dash.DashboardName
                };
                list.Add(obj);
            }
            JsonResult result = new JsonResult();
            result.Data = list;
            result.JsonRequestBehavior = JsonRequestBehavior.AllowGet;
            return result;
        }
        public void delDashboardDetails(long id)
        {
            ffDashboardDetailService.DeleteFFDashboardDetail(id);
        }

        /// <summary>
        /// branchId is read as a branch ID when isBranch is true, otherwise as a camera ID. The
        /// name of the matching branch or camera is returned as plain text.
        /// </summary>
        [HttpGet]
        public string getBranchNamebyID(long branchId, bool isBranch)
        {
            string branchName = "";
            if(isBranch)
            {
                branchName = ffBranchService.GetBranchByBranchId(branchId).BranchName.ToString();
            }
            else
            {
                branchName = ffCameraService.GetCameraById(branchId).CameraName.ToString();
            }            
            return branchName;
        }

        /// <summary>
        /// dashboardPage is a dashboard ID. For a dashboard the user does not own, an empty list
        /// comes back.
        /// </summary>
        [HttpGet]
        public JsonResult dashboardDetails(int dashboardPage)
        {
            var userId = userService.GetUser(MyHelper.UserName).ID;
            if (!ffDashboardService.GetMany(w => w.ID == dashboardPage && w.UserId == userId).Any())
                return Json(new List<FFDashboardDetail>(), JsonRequestBehavior.AllowGet);
            // Tiles come back ordered by SortOrder, as SaveSort and addDashboard set it.
            IEnumerable<FFDashboardDetail> details = ffDashboardDetailService.GetMany(w => w.DashboardId == dashboardPage).OrderBy(s => s.SortOrder);
            // The rewritten dates are set on the fetched tile objects and then serialized. No save
            // call is made here.
            foreach (var d in details) {
                string fromDate = "";
                string toDate = "";
                // A tile with no FromDate is skipped, so it is returned with its stored values
                // unchanged.
                if (d.FromDate == null)
                    continue;
                // FromDate and ToDate are parallel comma lists, and element i of each forms one
                // range. Keywords are looked up only in FromDate. The matching ToDate element is
                // read only for literal dates.
                string[] fromDateArr = d.FromDate.Split(',');
                string[] toDateArr = d.ToDate.Split(',');
                // Each element appends ",from" and ",to". For example, "today,last7Days" produces
                // two pairs, which are later joined without the leading comma.
                for (int i = 0; i < fromDateArr.Length; i++)
                {
                    if (fromDateArr[i] == "today")
                    {
                        fromDate += "," + DateTime.Now.ToString("dd/MM/yyyy");
                        toDate += "," + DateTime.Now.ToString("dd/MM/yyyy");

                    }
                    else if (fromDateArr[i] == "yesterday")
                    {
                        fromDate += "," + DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy");
                        toDate += "," + DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy");

                    }
                    else if (fromDateArr[i] == "thisWeek")
                    {
                        // Weeks start on Monday. The end, Sunday, is capped at now so the range
                        // never runs past today; on a Wednesday it covers Monday through
                        // Wednesday.
                        var weekStart = Utility.GetFirstDayOfWeekDate(DateTime.Now, DayOfWeek.Monday);
                        var EndOfWeek = weekStart.AddDays(6);

                        if (EndOfWeek > DateTime.Now)
                        {
                            EndOfWeek = DateTime.Now;
                        }

                        fromDate += "," + weekStart.ToString("dd/MM/yyyy");
                        toDate += "," + EndOfWeek.ToString("dd/MM/yyyy");

                    }
                    else if (fromDateArr[i] == "last7Days")
                    {
                        // The 7 days before today, ending yesterday.
                        fromDate += "," + DateTime.Now.AddDays(-7).ToString("dd/MM/yyyy");
                        toDate += "," + DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy");

                    }
                    else if (fromDateArr[i] == "lastWeek")
                    {
                        // Steps back one week, then takes Monday through Sunday of that earlier
                        // week.
                        var date = calendar.AddWeeks(DateTime.Now, -1);
                        var dtFirst = Utility.GetFirstDayOfWeekDate(date, DayOfWeek.Monday);
                        var dtLast = dtFirst.AddDays(6);

                        fromDate += "," + dtFirst.ToString("dd/MM/yyyy");
                        toDate += "," + dtLast.ToString("dd/MM/yyyy");
                    }
                    else if (fromDateArr[i] == "thisMonth")
                    {
                        // Adding (days in month − day of month) lands on the last day. In a 30-day
                        // month on day 12 that adds 18 to reach day 30, and the cap below then
                        // brings the end back to today.
                        var EndOfMonth = DateTime.Now.AddDays(calendar.GetDaysInMonth(DateTime.Now.Year, DateTime.Now.Month) - DateTime.Now.Day);

                        if (EndOfMonth > DateTime.Now)
                        {
                            EndOfMonth = DateTime.Now;
                        }

                        // Subtracting (day − 1) lands on the first of the month; on day 12 it
                        // subtracts 11.
                        fromDate += "," + DateTime.Now.AddDays(-calendar.GetDayOfMonth(DateTime.Now) + 1).ToString("dd/MM/yyyy");
                        toDate += "," + EndOfMonth.ToString("dd/MM/yyyy");
                    }
                    else if (fromDateArr[i] == "last30Days")
                    {
                        // The 30 days before today, ending yesterday.
                        fromDate += "," + DateTime.Now.AddDays(-30).ToString("dd/MM/yyyy");
                        toDate += "," + DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy");
                    }
                    else if (fromDateArr[i] == "lastMonth")
                    {
                        // The same first-day and last-day arithmetic, applied to the date one
                        // month back. AddMonths clamps the day when the earlier month is shorter.
                        fromDate += "," + DateTime.Now.AddMonths(-1).AddDays(-calendar.GetDayOfMonth(DateTime.Now.AddMonths(-1)) + 1).ToString("dd/MM/yyyy");
                        toDate += "," + DateTime.Now.AddMonths(-1).AddDays(calendar.GetDaysInMonth(DateTime.Now.AddMonths(-1).Year, DateTime.Now.AddMonths(-1).Month) - DateTime.Now.AddMonths(-1).Day).ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        // Any other element is taken as a literal date, paired with the ToDate
                        // element at the same index.
                        fromDate += "," + fromDateArr[i];
                        toDate += "," + toDateArr[i];                        
                    }
                }
                // Split always yields at least one element, so both strings start with a comma
                // here. Dropping it leaves "" for an empty stored value.
                fromDate = fromDate.Substring(1);
                toDate = toDate.Substring(1);
                d.FromDate = fromDate;
                d.ToDate = toDate;
            }
            JsonResult result = Json(details, JsonRequestBehavior.AllowGet);
            return result;
        }

        /// <summary>
        /// Creates an empty dashboard for the current user with SortOrder 0. Its ID is read only
        /// after the save call and returned.
        /// </summary>
        public long AddNewDashboard(string dashboardName)
        {
            var userId = userService.GetUser(MyHelper.UserName).ID;
            DateTime dateTimeNow = DateTime.Now;
            var addFFDash = new FFDashboard
            {
                UserId = userId,
                DateTimeCreated = dateTimeNow,
                DateTimeLastUpdated = dateTimeNow,
                SortOrder = 0,
                DashboardName = dashboardName,
            };
            
            ffDashboardService.CreateFFDashboard(addFFDash);
            ffDashboardService.SaveFFDashboard();

            long id = addFFDash.ID;

            return id;
        }

        [HttpPost]
        public string addDashboard(string data)
        {
            // The posted text is JSON for one tile. DashboardID 0 means the tile goes on the
            // user's most recently created dashboard. Any other ID must belong to the user, or the
            // request fails with 403.
            DashboardDetailsVM testing = Newtonsoft.Json.JsonConvert.DeserializeObject<DashboardDetailsVM>(data);
            var userId = userService.GetUser(MyHelper.UserName).ID;
            var addFFDashDetail = new FFDashboardDetail();
            if (testing.DashboardID != 0 && !ffDashboardService.GetMany(w => w.ID == testing.DashboardID && w.UserId == userId).Any())
                throw new HttpException(403, "Forbidden");
            if (testing.DashboardID == 0)
                addFFDashDetail.DashboardId = ffDashboardService.GetFFDashboardbyUserId(userId).OrderByDescending(o => o.DateTimeCreated).FirstOrDefault().ID;
                else
                addFFDashDetail.DashboardId = testing.DashboardID;
            addFFDashDetail.BranchCode = testing.BranchCode;
            addFFDashDetail.DashboardTitle = testing.DashboardTitle;
            // Dates are copied only when they are supplied, and may hold keywords that
            // dashboardDetails expands later.
            if (testing.FromDate != null)
                addFFDashDetail.FromDate = testing.FromDate;            
            if (testing.ToDate != null)
                addFFDashDetail.ToDate = testing.ToDate;
            addFFDashDetail.Parameter1 = Convert.ToString(testing.Param1);
            addFFDashDetail.Parameter2 = Convert.ToString(testing.Param2);
            addFFDashDetail.Parameter3 = Convert.ToString(testing.Param3);
            // Tiles already stored under the posted DashboardID are counted so the new tile goes
            // after them. With 3 existing tiles it gets SortOrder 4.
            IEnumerable<FFDashboardDetail> dash = ffDashboardDetailService.GetMany(w => w.DashboardId == testing.DashboardID);
            addFFDashDetail.SortOrder = dash.Count() + 1;
            addFFDashDetail.DateTimeCreated = DateTime.Now;
            addFFDashDetail.DateTimeLastUpdated = DateTime.Now;
            ffDashboardDetailService.CreateFFDashboardDetail(addFFDashDetail);            
            ffDashboardDetailService.SaveFFDashboardDetail();
            // The resolved dashboard ID is returned, so a caller that sent 0 learns which
            // dashboard received the tile.
            return addFFDashDetail.DashboardId.ToString();
        }

        /// <summary>
        /// The dashboard is found by its name together with the current user. reportType is stored
        /// in BranchCode, and the tile gets SortOrder 0 with no dates or parameters.
        /// </summary>
        public void addDashboardbyCam(int camId, string reportType, string dashboard, string duration)
        {
            var userId = userService.GetUser(MyHelper.UserName).ID;
            var fFDashboard = ffDashboardService.GetFFDashboard(dashboard, userId);
            var addFFDashDetail = new FFDashboardDetail();
            addFFDashDetail.DashboardId = fFDashboard.ID;
            addFFDashDetail.BranchCode = reportType;            
            addFFDashDetail.SortOrder = 0;
            addFFDashDetail.DateTimeCreated = DateTime.Now;
            addFFDashDetail.DateTimeLastUpdated = DateTime.Now;
            ffDashboardDetailService.CreateFFDashboardDetail(addFFDashDetail);
            ffDashboardDetailService.SaveFFDashboardDetail();
        }
        /// <summary>
        /// order lists tile element IDs in their new display order. Each entry carries a
        /// 4-character prefix before the numeric ID.
        /// </summary>
        public void SaveSort(string order, long id)
        {
            string[] neworder = order.Split(',');
            List<FFDashboardDetail> neworderData = ffDashboardDetailService.GetMany(w => w.DashboardId == id).ToList();

            for (int i = 0; i<neworder.Length; i++)
            {
                // A string such as "xxxx15" becomes "15". An entry shorter than 4 characters
                // throws here, and a non-numeric rest throws in Convert.ToInt64 below.
                neworder[i] = neworder[i].Substring(4);
            }

            // A tile's SortOrder becomes its position in order, counting from 0. Tiles of this
            // dashboard missing from order keep their old SortOrder, and IDs that match no tile
            // are ignored.
            for (int i = 0; i < neworder.Length; i++)
            {
                for (int j = 0; j < neworderData.Count(); j++)
                {
                    if (Convert.ToInt64(neworder[i]) == neworderData[j].ID)
                        neworderData[j].SortOrder = i;
                }
            }
            // A single save is made after all SortOrder values have been changed.
            ffDashboardDetailService.SaveFFDashboardDetail();
        }

    }
}
