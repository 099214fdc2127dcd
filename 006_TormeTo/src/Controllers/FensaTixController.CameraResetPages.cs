/*
 * Two GET actions that fill ViewBag with a camera drop-down list and with camera traffic records
 * for one camera, then return the default view. Both pick the visible cameras by the caller's role
 * and drop a camera whose name equals the one just before it. FFCameraReset picks its data by
 * which date parameters are given: yesterday's hourly values, daily summaries annotated with a
 * count of zero-in hours inside branch opening hours, or hourly values for a range. In that last
 * case it can also write zero-valued hourly rows for missing hours. FFCameraReset1 returns raw
 * hourly values, filtered on the long Timestamp field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.Helper;
using TormeTo.Models;
using static TormeTo.Helper.Utility;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        public ActionResult FFCameraReset(int branchId = -1, int cameraId = -1,
            string startdate = "", string enddate = "",
            int page = 1, bool daily = false)
        {
            List<FFCamera> allCams = null;
            // A superadmin sees every camera sorted by name; other roles get their company's
            // cameras in the order the service returns them.
            if (MyHelper.Role == "superadmin")
                allCams = ffCompositeService.GetAllCameras().OrderBy(c => c.CameraName).ToList();
            else
                allCams = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();

            List<object> dorpListCamItem = new List<object>();

            string camName = "";

            // Only adjacent equal names are collapsed: names A, A, B give entries A (first
            // camera's id) and B, while A, B, A give three entries.
            for (int i = 0; i < allCams.Count; i++)
            {
                string storeTempName = "";

                storeTempName = allCams[i].CameraName;

                if (camName != storeTempName)
                {
                    camName = allCams[i].CameraName;

                    dorpListCamItem.Add(new StoreFrontConversionStoreViewModel { id = allCams[i].ID.ToString(), Name = camName });
                }
            }

            ViewBag.Stores = dorpListCamItem;
            ViewBag.DatePicker = true;

            // Set to -1 whatever branchId is passed.
            ViewBag.SelectedBranch = -1;

            // If exactly one of the dates is given, none of the branches runs and ViewBag.result
            // is left unset.
            if (startdate == "" && enddate == "")
            {
                var tmpDate = DateTime.Now.AddDays(-1);
                var yesterday = new DateTime(tmpDate.Year, tmpDate.Month, tmpDate.Day);
                // Covers yesterday from midnight up to, but not including, today's midnight; with
                // the default cameraId of -1 the filter looks for CameraId == -1.
                var temp = ffCameraHourlyValueService.GetMany(w => w.CameraId == cameraId && w.ValueDateTime >= yesterday && w.ValueDateTime < DateTime.Today).ToList();

                ViewBag.result = temp;
            }
            else if (startdate != "" && enddate != "" && daily)
            {
                // ParseExact throws FormatException unless the string is exactly day/month/year,
                // for example 05/11/2023.
                DateTime start = DateTime.ParseExact(startdate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime end = DateTime.ParseExact(enddate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);

                // The end bound is midnight of the day after the end date, so the half-open range
                // includes the whole end day.
                long startStamp = Utility.ConvertToTimestamp(new DateTime(start.Year, start.Month, start.Day));
                long endStamp = Utility.ConvertToTimestamp(new DateTime(end.Year, end.Month, end.Day).AddDays(1));

                DateTime startStampHour = new DateTime(start.Year, start.Month, start.Day);
                DateTime endStampHour = new DateTime(end.Year, end.Month, end.Day).AddDays(1);

                var result = ffReportSummaryDailyService.GetMany(w => w.CameraId == cameraId && w.Date >= startStamp && w.Date < endStamp).ToList();

                var hourlyResult = ffCameraHourlyValueService.GetMany(w => w.CameraId == cameraId && w.ValueDateTime >= startStampHour && w.ValueDateTime < endStampHour).ToList();

                // The camera's branch decides which opening hours apply; the camera lookup result
                // is dereferenced directly.
                var cameraBranchId = ffCameraService.GetCameraById(cameraId).BranchId;

                var branchOpt = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(cameraBranchId);

                foreach (var item in result)
                {
                    // DayOfWeek cast to a number, Sunday being 0, to match the Day fields of
                    // opening hours and hourly rows.
                    short todayWeekDay = Convert.ToInt16(ConvertToDateTime(item.Date).DayOfWeek);
                    var todayOptHour = branchOpt.Find(w => w.Day == todayWeekDay);

                    // Keeps the summary day's hourly rows from the opening hour onward; a closing
                    // time on the hour excludes that hour, otherwise it is included. Open 09:00
                    // and close 18:00 keeps hours 9 to 17; close 18:30 keeps 9 to 18. With no
                    // opening hours for that weekday the list is empty and the count is 0.
                    var tmpResult = todayOptHour == null ? new List<FFCameraHourlyValue>() : hourlyResult.FindAll(
                        f => f.Day == todayWeekDay
                        && ConvertToDateTime(item.Date).ToString("dd/MM/yyyy") == f.ValueDateTime.ToString("dd/MM/yyyy")
                        && (f.ValueDateTime.Hour >= todayOptHour.StartTime.Hour)
                        && ((f.ValueDateTime.Hour < todayOptHour.EndTime.Hour && todayOptHour.EndTime.Minute == 0) || (f.ValueDateTime.Hour <= todayOptHour.EndTime.Hour && todayOptHour.EndTime.Minute != 0))
                        );

                    var zeroIn = tmpResult.FindAll(w => w.ValueIn == 0).Count;

                    // CameraName and CompanyId are reused to carry the day label and the zero-in
                    // hour count to the view.
                    item.CameraName = ConvertToDateTime(item.Date).ToString("ddd dd/MM/yyyy");
                    item.CompanyId = zeroIn;
                }
                result = result.OrderBy(d => d.Date).ToList();

                ViewBag.result = result;
            }
            else if (startdate != "" && enddate != "")
            {
                DateTime start = DateTime.ParseExact(startdate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime end = DateTime.ParseExact(enddate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);


                // Only the hour of these values matters; they step the loop through hours 0 to 23.
                DateTime firstHour = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                DateTime lastHour = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 23, 0, 0);
                DateTime startStamp = new DateTime(start.Year, start.Month, start.Day);
                DateTime endStamp = new DateTime(end.Year, end.Month, end.Day).AddDays(1);

                var result =
                    ffCameraHourlyValueService.GetMany(w => w.CameraId == cameraId && w.ValueDateTime >= startStamp && w.ValueDateTime < endStamp).ToList();

                // Gap filling runs only with fewer than 24 rows, a start date before today and a
                // chosen camera.
                if (result.Count < 24 && DateTime.Today > start.Date && cameraId != -1)
                {
                    var tempObj = new FFCameraHourlyValue();
                    // Rows are matched by hour alone, so over a multi-day range a row for that
                    // hour on any day counts as present.
                    for (var i = firstHour; i <= lastHour; i = i.AddHours(1))
                    {
                        tempObj = new FFCameraHourlyValue();
                        if (result.Find(f => f.ValueDateTime.Hour == i.Hour) != null)
                            tempObj = result.Find(f => f.ValueDateTime.Hour == i.Hour);

                        // CameraId 0 marks the fresh empty object, meaning no row exists for this
                        // hour.
                        if (tempObj.CameraId == 0)
                        {
                            TimeSpan ts = new TimeSpan(i.Hour, 0, 0);
                            // New rows are always dated on the start day, with Day set from the
                            // start day's weekday.
                            DateTime datetimeInsert = start.Date + ts;
                            FFCameraHourlyValue newObj = new FFCameraHourlyValue
                            {
                                ValueDateTime = datetimeInsert,
                                OutsideTraffic = 0,
                                ValueIn = 0,
                                ValueOut = 0,
                                ValueTimestamp = datetimeInsert,
                                Timestamp = ConvertToTimestamp(datetimeInsert),
                                Day = (int)start.DayOfWeek,
                                CameraId = cameraId,
                                PatchStatus = "Created"
                            };

                            // Each missing hour is saved separately; the new rows are not added to
                            // result, so the view shows the list as read before the inserts.
                            ffCameraHourlyValueService.CreateCameraHourlyValue(newObj);
                            ffCameraHourlyValueService.SaveFFCameraHourlyValue();
                        }
                    }
                }

                ViewBag.result = result;
            }

            return View();
        }

        [HttpGet]
        public ActionResult FFCameraReset1(int branchId = -1, int cameraId = -1,
            string startdate = "", string enddate = "")
        {
            List<FFCamera> allCams = null;
            // A given branchId takes precedence over the role and lists only that branch's
            // cameras.
            if (branchId != -1)
                allCams = ffCameraService.GetCameras(c => c.BranchId == branchId).ToList();
            else if (MyHelper.Role == "superadmin")
                allCams = ffCompositeService.GetAllCameras().OrderBy(c => c.CameraName).ToList();
            else if (MyHelper.Role == "demo")
            {
                // The demo role sees only this fixed set of camera ids.
                List<long> ids = new List<long>();
                ids.Add(2);
                ids.Add(11);
                ids.Add(12);
                ids.Add(16);
                ids.Add(18);
                ids.Add(23);
                ids.Add(26);
                ids.Add(27);
                ids.Add(29);
                ids.Add(30);
                allCams = ffCameraService.GetCameras(c => ids.Contains(c.ID)).ToList();
            }
            else
            {
                allCams = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).ToList();
            }

            List<object> dorpListCamItem = new List<object>();

            string camName = "";

            for (int i = 0; i < allCams.Count; i++)
            {
                string storeTempName = "";

                storeTempName = allCams[i].CameraName;

                if (camName != storeTempName)
                {
                    camName = allCams[i].CameraName;

                    dorpListCamItem.Add(new StoreFrontConversionStoreViewModel { id = allCams[i].ID.ToString(), Name = camName });
                }
            }

            ViewBag.Stores = dorpListCamItem;
            ViewBag.DatePicker = true;

            ViewBag.SelectedBranch = -1;

            // Without dates, every hourly row of the camera is returned.
            if (startdate == "" && enddate == "")
            {
                var result = ffCameraHourlyValueService.GetMany(w => w.CameraId == cameraId).ToList();

                ViewBag.result = result;
            }
            else if (startdate != "" && enddate != "")
            {
                DateTime start = DateTime.ParseExact(startdate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime end = DateTime.ParseExact(enddate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // Filters on the long Timestamp field rather than ValueDateTime; start is midnight
                // of the start day, and end plus one day makes the range include the whole end
                // day.
                long startStamp = Utility.ConvertToTimestamp(start);
                long endStamp = Utility.ConvertToTimestamp(end.AddDays(1));

                var result = ffCameraHourlyValueService.GetMany(w => w.CameraId == cameraId && w.Timestamp >= startStamp && w.Timestamp < endStamp).ToList();

                ViewBag.result = result;
            }

            return View();
        }
    }
}
