/*
 * Serves dashboard and report pages. It turns comma-separated branch or camera ids into display
 * names, and it fills and renames dashboards and dashboard details from JSON string arrays.
 * PivotTable loads hourly camera counts in a half-open day range, either for one of the user's
 * branches or for all company branches. It then shapes them into per-branch hourly rows, combined
 * rows per timestamp, or raw rows, depending on a negative sentinel id. Two POST actions set
 * release status on a server found by GUID and report success or failure as JSON.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Pairs each id with the flag at the same position: true looks up a branch name, false a
        /// camera name. isBranch needs at least as many entries as branchId, and every entry must
        /// parse as a long or a boolean, or a format or index exception is thrown.
        /// </summary>
        public string GetBranchCameraName(string branchId, string isBranch)
        {
            List<string> ids = branchId.Split(',').ToList();
            List<string> branchFlags = isBranch.Split(',').ToList();
            string names = "";
            for (int i = 0; i < ids.Count; i++)
            {
                string name = (Convert.ToBoolean(branchFlags[i])) ? ffBranchService.GetBranchByBranchId(Convert.ToInt64(ids[i])).BranchName : ffCameraService.GetCameraById(Convert.ToInt64(ids[i])).CameraName;

                names += "," + name;
            }

            // Every name is appended with a leading comma, so the first character is dropped to
            // leave a plain list; for ids "3,7" with flags "true,false" the string goes from
            // ",A,B" to "A,B", where A is branch 3's name and B is camera 7's.
            names = names.Remove(0, 1);




            return names;
        }


        /// <summary>
        /// Echoes the query values back through ViewBag so the view can restore its selections; the
        /// names and ids of the current user's branches are read into two separate arrays.
        /// </summary>
        public ActionResult PivotTesting(string xaxis = "", string yaxis = "", long selectedBranch = 0, string startDate = "", string endDate = "", string vals = "", string attr = "", string type = "")
        {
            User user = userService.GetUser(MyHelper.UserName);
            string[] Branches = ffCompositeService.GetUserBranches(user.UserName).Select(s => s.BranchName).ToArray();
            long[] BranchId = ffCompositeService.GetUserBranches(user.UserName).Select(s => s.ID).ToArray();

            
            ViewBag.xaxis = xaxis;
            ViewBag.yaxis = yaxis;
            ViewBag.selectedBranch = selectedBranch;
            ViewBag.startDate = startDate;
            ViewBag.endDate = endDate;
            ViewBag.vals = vals;
            ViewBag.attr = attr;
            ViewBag.type = type;
            ViewBag.Branches = Branches;
            ViewBag.BranchId = BranchId;
            return View();
        }

        /// <summary>
        /// Returns the dashboard detail for the id as JSON, allowed on GET requests.
        /// </summary>
        public JsonResult FillEdit(long id)
        {
            FFDashboardDetail data = ffDashboardDetailService.GetFFDashboardDetail(id);
            return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        public void editDashboard(string data)
        {
            // data is a JSON array of strings: element 0 holds a four-character prefix before the
            // numeric id, element 1 the new title. For example "abcd42" gives id 42, and a
            // non-numeric remainder makes Convert.ToInt64 throw.
            string[] values = JsonConvert.DeserializeObject<string[]>(data);
            string verid = values[0].Substring(4);
            FFDashboardDetail user1 = ffDashboardDetailService.GetFFDashboardDetail(Convert.ToInt64(verid));
            // The title is stored as sent; unlike editDashTitle, no characters are filtered here.
            user1.DashboardTitle = values[1];
            ffDashboardDetailService.SaveFFDashboardDetail();
        }

        /// <summary>
        /// Same as FillEdit but for the dashboard itself rather than one of its details.
        /// </summary>
        public JsonResult FillEdit2(long id)
        {
            FFDashboard data = ffDashboardService.GetFFDashboard(id);
            return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        public void editDashTitle(string data)
        {
            string[] values = JsonConvert.DeserializeObject<string[]>(data);

            // Keeps only ASCII letters, digits, dot and underscore; "My Dash-1!" becomes
            // "MyDash1", and a title made only of other characters becomes an empty string.
            var builder = new System.Text.StringBuilder();
            foreach (char ch in values[1])
            {
                if ((ch >= '0' && ch <= '9') || (ch >= 'A' && ch <= 'Z') || (ch >= 'a' && ch <= 'z') || ch == '.' || ch == '_')
                {
                    builder.Append(ch);
                }
            }
            values[1] = builder.ToString();

            // The id is parsed as in editDashboard, from what follows the four-character prefix.
            string verid = values[0].Substring(4);
            FFDashboard user1 = ffDashboardService.GetFFDashboard(Convert.ToInt64(verid));
            user1.DashboardName = values[1];
            ffDashboardService.SaveFFDashboard();
        }

        public JsonResult PivotTable(long branchId, string startDate, string endDate)
        {
            // Both dates must be in dd/MM/yyyy form or ParseExact throws; rebuilding the value
            // keeps only the date part.
            DateTime SD = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            SD = new DateTime(SD.Year, SD.Month, SD.Day);
            // With no endDate the range covers only the start day.
            DateTime ED = SD;

            if (endDate != null)
            {
                DateTime ED1 = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                ED = new DateTime(ED1.Year, ED1.Month, ED1.Day);
            }

            // Moving the end forward one day makes the filter below half-open, so values up to the
            // last moment of the end day are included; with start and end on the same day the
            // window is exactly 24 hours.
            ED = ED.AddDays(1);

            List<FFBranch> allBranches = new List<FFBranch>();
            List<FFCamera> allCameras = new List<FFCamera>();

            // -1 and -2 select every branch of the company and all their cameras. Any other id is
            // used only if it is among the current user's branches; otherwise the camera list
            // stays empty and an empty result is returned.
            if (branchId == -1 || branchId == -2)
            {
                allBranches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false);
                IEnumerable<long> temp = allBranches.Select(s => s.ID);
                allCameras = ffCameraService.GetCameras(w => temp.Contains(w.BranchId)).ToList();
            }
            else {
                if (ffCompositeService.GetUserBranches(MyHelper.UserName).Any(b => b.ID == branchId))
                {
                    allCameras = ffCameraService.GetCameras(w => w.BranchId == branchId).ToList();
                }
            }

            IEnumerable<long> temp1 = allCameras.Select(s => s.ID);
            // One query loads all hourly values for the chosen cameras with SD <= time < ED.
            List<FFCameraHourlyValue> fFCameraHourlyValues = ffCameraHourlyValueService.GetCameraHourlyValues(w => temp1.Contains(w.CameraId) && w.ValueDateTime >= SD && w.ValueDateTime < ED).ToList();

            List<PivotTableViewModel> model = new List<PivotTableViewModel>();
            List<PivotTableViewModel> model1 = new List<PivotTableViewModel>();

            // -1 makes one row per value, labelled with its camera's branch and truncated to the
            // hour. The rows are then merged so that each branch, date, hour and week appears once
            // with summed counts; two cameras of one branch at 10:00 become one row with their in,
            // out and outside-traffic totals.
            if (branchId == -1)
            {
                foreach (FFCameraHourlyValue temp2 in fFCameraHourlyValues)
                {
                    DateTime date = temp2.ValueDateTime;
                    DateTime thour = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    // Each value costs one camera lookup for its branch name. Week uses the
                    // class's calendar with the first-full-week rule starting on Sunday, so days
                    // before a year's first full week count in the previous year's last week.
                    PivotTableViewModel swap = new PivotTableViewModel()
                    {
                        Branch = ffCameraService.GetCameraById(temp2.CameraId).BranchName,
                        month = thour.ToString("MMM"),
                        year = thour.ToString("yyyy"),
                        dayOfWeek = thour.ToString("ddd"),
                        hour = thour.ToString("HH:mm:ss"),
                        date = thour.ToString("dd/MM/yyyy"),
                        OutsideTraffic = temp2.OutsideTraffic,
                        ValueIn = temp2.ValueIn,
                        ValueOut = temp2.ValueOut,
                        Week = calendar.GetWeekOfYear(thour, CalendarWeekRule.FirstFullWeek, DayOfWeek.Sunday)
                    };

                    model.Add(swap);
                }

                var groupedModel = model.GroupBy(g => new { g.Branch, g.date, g.hour, g.Week });


                foreach (var g in groupedModel)
                {
                    // Labels come from the group's first row; date and hour are grouping keys, and
                    // month, year and day of week follow from the date.
                    PivotTableViewModel swap = new PivotTableViewModel()
                    {
                        Branch = g.FirstOrDefault().Branch,
                        month = g.FirstOrDefault().month,
                        year = g.FirstOrDefault().year,
                        dayOfWeek = g.FirstOrDefault().dayOfWeek,
                        hour = g.FirstOrDefault().hour,
                        date = g.FirstOrDefault().date,
                        OutsideTraffic = g.Sum(s => s.OutsideTraffic),
                        ValueIn = g.Sum(s => s.ValueIn),
                        ValueOut = g.Sum(s => s.ValueOut),
                        Week = g.FirstOrDefault().Week,

                    };
                    model1.Add(swap);
                }
            }
            else if (branchId == -2)
            {
                // -2 does not split rows by branch: values across all cameras that share the exact
                // same timestamp are summed. Grouping uses the full ValueDateTime, the hour label
                // is derived afterwards by truncating it, and Branch and Week are left unset.
                IEnumerable<IGrouping<DateTime, FFCameraHourlyValue>> groupedModel = fFCameraHourlyValues.GroupBy(g => g.ValueDateTime);
                foreach (IGrouping<DateTime, FFCameraHourlyValue> g in groupedModel)
                {
                    DateTime date = g.FirstOrDefault().ValueDateTime;
                    DateTime thour = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    PivotTableViewModel swap = new PivotTableViewModel()
                    {
                        month = thour.ToString("MMM"),
                        year = thour.ToString("yyyy"),
                        dayOfWeek = thour.ToString("ddd"),
                        hour = thour.ToString("HH:mm:ss"),
                        date = thour.ToString("dd/MM/yyyy"),
                        OutsideTraffic = g.Sum(s => s.OutsideTraffic),
                        ValueIn = g.Sum(s => s.ValueIn),
                        ValueOut = g.Sum(s => s.ValueOut),

                    };
                    model1.Add(swap);
                }
            }
            else
            {
                // Any other branch gets one row per hourly value, with no aggregation and no Week,
                // so several cameras of that branch give several rows for the same hour.
                foreach (FFCameraHourlyValue temp2 in fFCameraHourlyValues)
                {

                    DateTime date = temp2.ValueDateTime;
                    DateTime thour = new DateTime(date.Year, date.Month, date.Day, date.Hour, 0, 0);
                    PivotTableViewModel swap = new PivotTableViewModel()
                    {
                        Branch = ffCameraService.GetCameraById(temp2.CameraId).BranchName,
                        month = thour.ToString("MMM"),
                        year = thour.ToString("yyyy"),
                        dayOfWeek = thour.ToString("ddd"),
                        hour = thour.ToString("HH:mm:ss"),
                        date = thour.ToString("dd/MM/yyyy"),
                        OutsideTraffic = temp2.OutsideTraffic,
                        ValueIn = temp2.ValueIn,
                        ValueOut = temp2.ValueOut
                    };
                    model1.Add(swap);

                }
            }

            // The rows are returned as JSON and may be fetched with GET.
            JsonResult data = new JsonResult { Data = model1, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return data;
        }

        /// <summary>
        /// Renders the default view with no model or ViewBag data.
        /// </summary>
        public ActionResult RemoteServerCounterFirmwareUpdateControl()
        {
            return View();
        }

        /// <summary>
        /// Renders the default view with no model or ViewBag data.
        /// </summary>
        public ActionResult RemoteReport()
        {
            return View();
        }

        [HttpPost]
        public JsonResult UpdateCounterFirmwareDistribution(ServerFirmwareUpdateObj data)
        {
            try
            {
                // Finds the server by GUID and overwrites its firmware release status with the
                // posted value. Any exception, including the one raised when the lookup yields
                // null, becomes result false with a generic message rather than an error response.
                FFServer ffserver = ffServerService.GetFFServer(w => w.ServerGUID == data.ServerGUID);
                ffserver.FirmwareReleaseStatus = data.UpdateFirmwareData;
                ffServerService.UpdateFFServer(ffserver);
                return new JsonResult { Data = new { result = true }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception)
            {
                return new JsonResult { Data = new { result = false, message = "The update could not be completed." }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }



        [HttpPost]
        public JsonResult UpdateCounterSoftPatchDistribution(ServerFirmwareUpdateObj data)
        {
            try
            {
                // Mirrors the firmware action but writes the soft-patch release status from
                // UpdateSoftPatchData.
                FFServer ffserver = ffServerService.GetFFServer(w => w.ServerGUID == data.ServerGUID);
                ffserver.CounterSoftPatchReleaseStatus = data.UpdateSoftPatchData;
                ffServerService.UpdateFFServer(ffserver);
                return new JsonResult { Data = new { result = true }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception)
            {
                return new JsonResult { Data = new { result = false, message = "The update could not be completed." }, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
        }

    }


}
