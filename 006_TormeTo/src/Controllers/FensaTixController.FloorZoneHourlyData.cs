/*
 * Builds the JSON for a floor-plan view of one day's hourly camera traffic across the company's
 * sites. The requested day is parsed, and a site-wide operating window is derived from the branch
 * hours for that weekday. Each camera's hourly rows for the day are then loaded into one shared
 * accumulator. A second pass turns the accumulator into one ZoneCounterHourly per camera, holding
 * a zone series fitted to the window with zero placeholders and a 24-hour chart series. The
 * results are grouped under the company's floors, with the window returned as strings; optHour is
 * shared by both passes and changed inside the per-camera loop.
 */
using Quartz.Simpl;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Handles GET requests. selectedDate picks the day, and the method throws if that string
        /// parses under neither accepted pattern.
        /// </summary>
        [HttpGet]
        public JsonResult GetFloorZoneHourlyData(string selectedDate, string selectedRegionID = "")
        {
            // Per-camera results from the second pass. Each entry carries exactly one camera in
            // CounterDetails, which the floor grouping at the end relies on.
            List<ZoneCounterHourly> lZoneCounterHourly = new List<ZoneCounterHourly>();
            DateTime start, end;
            string tmpStringSelectedDate = selectedDate;
            try
            {
                // Day-first is tried first, so an ambiguous string such as 05/03 with a year is
                // always read as day 5 of month 3. start is midnight of that day.
                start = DateTime.ParseExact(tmpStringSelectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                end = DateTime.ParseExact(tmpStringSelectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }
            catch
            {
                // Reached only when the day-first parse throws. For example, 03/25 with a year
                // fails as dd/MM because there is no month 25, and here it becomes day 25 of month
                // 3. If this parse also fails, its exception leaves the method.
                start = DateTime.ParseExact(tmpStringSelectedDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                end = DateTime.ParseExact(tmpStringSelectedDate, "MM/dd/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }
            // The day is the half-open range [start, end), and every query and loop below is built
            // on it.
            end = start.AddDays(1);

            List<FFCamera> listCamInfo = new List<FFCamera>();
            List<long> listIDs = new List<long>();

            List<FFCamera> listDistinctCounter = new List<FFCamera>();

            #region For Calculation (Optimal Operating Hours)
            // The company's ID is used both to find its settings and, later, to load its floors.
            Models.Company tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
            Models.CompanySetting tmpCompanySetting = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);

            FinancialYearVM financialYear = GetFinancialWeekList(start, tmpCompanySetting);
            #endregion

            #region Get Value Logic
            // There is one entry per camera, carrying only its branch, so a branch with several
            // cameras repeats. The repeated operating-hour rows this produces cannot change the
            // min/max taken below.
            listCamInfo = ffCameraService.GetCameras(w => w.CompanyCode == MyHelper.CompanyCode).Select(s => new FFCamera { BranchId = s.BranchId, BranchName = s.BranchName }).ToList();
            List<FFBranchOperatingHour> listBranchOperatingHour = new List<FFBranchOperatingHour>();
            foreach (var branch in listCamInfo)
            {
                // Day is compared with DayOfWeek cast to int, so stored rows must use the .NET
                // numbering with Sunday as 0. Only the start and end times are kept.
                var branchOperatingHour = ffBranchOperatingHourService.GetBranchOperatingHour(w => w.BranchId == branch.BranchId && w.Day == (int)start.DayOfWeek)
                        .Select(s => new FFBranchOperatingHour { BranchId = s.BranchId, StartTime = s.StartTime, EndTime = s.EndTime });
                listBranchOperatingHour.AddRange(branchOperatingHour);
            }
            // Sentinels that any real opening hour narrows: the earliest start begins at 23:59 and
            // the latest end at 00:00. If no branch row passes the filter below, both are set
            // to midnight so the whole day is used. For example, branches open 09:00-21:00 and
            // 10:30-22:00 give 09:00-22:00.
            DateTime minTime = Convert.ToDateTime("2000-01-01 23:59:00");
            DateTime maxTime = Convert.ToDateTime("2000-01-01 00:00:00");

            foreach (var tmpHour in listBranchOperatingHour)
            {
                // Any row whose start or end falls in hour 0 is skipped, so a branch closing at
                // 00:30 adds nothing. Only hours are compared, so 09:30 and 09:00 tie and the
                // earlier row keeps its minutes.
                if (tmpHour.StartTime.Hour != 0 && tmpHour.EndTime.Hour != 0)
                {
                    if (tmpHour.StartTime.Hour < minTime.Hour)
                        minTime = tmpHour.StartTime;
                    if (tmpHour.EndTime.Hour > maxTime.Hour)
                        maxTime = tmpHour.EndTime;
                }
            }
            if (maxTime.Hour == 0)
                minTime = maxTime;
            // The site-wide window used by both passes. Throughout the method, StartTime and
            // EndTime both reading 00:00:00 means the whole day with no operating-hour limit.
            FFBranchOperatingHour optHour = new FFBranchOperatingHour();
            optHour.StartTime = minTime;
            optHour.EndTime = maxTime;
            optHour.Day = (int)start.DayOfWeek;

            // All company cameras with their floor-layout fields. Each one becomes one zone entry
            // on the floor plan.
            listDistinctCounter = ffCameraService.GetCameras(w =>
                                              w.CompanyCode == MyHelper.CompanyCode
                                               )
                // For Select All 
                        .Select(s => new FFCamera
                        {
                            ID = s.ID,
                            BranchId = s.BranchId,
                            BranchName = s.BranchName,
                            SiteFloorOrder = s.SiteFloorOrder,
                            SiteFloorPlanName = s.SiteFloorPlanName,
                            FloorX = s.FloorX,
                            FloorY = s.FloorY,
                            CameraName = s.CameraName,
                            ZoomPercentage = s.ZoomPercentage,
                            RotateValue = s.RotateValue,
                            CounterEditedX = s.CounterEditedX,
                            CounterEditedY = s.CounterEditedY,
                            EditingToolX = s.EditingToolX,
                            EditingToolY = s.EditingToolY,
                            FloorPlanID = s.FloorPlanID
                        }
                            ).ToList();

            // Floors are sorted by Order from highest to lowest, which is the order they are
            // returned in. Replace changes every "./" in the URL, so "./img/a.png" becomes
            // "/img/a.png".
            List<FFBranchFloor> listFloorSummary = ffBranchFloorService.GetMany(w => w.CompanyId == tmpCompany.ID).Select(s => new FFBranchFloor { Name = s.Name, SiteFloorPlanName = s.SiteFloorPlanName, BranchId = s.BranchId, Order = s.Order, LayoutURL = s.LayoutURL.Replace("./", "/"), ID = s.ID, Ratio = s.Ratio }).OrderByDescending(o => o.Order).ToList();

            // The shared accumulator holds all cameras in CounterDetails and every raw row of the
            // day in ZoneCounterData. CounterHourlyData keeps only the rows stamped exactly on the
            // hour.
            ZoneCounterHourly tmpZoneCounterHourlys = new ZoneCounterHourly();
            tmpZoneCounterHourlys.CounterDetails = new List<FFCameraViewModel>(); // For New Charting
            tmpZoneCounterHourlys.CounterHourlyData = new List<ZoneDataHourly>(); // For New Charting
            tmpZoneCounterHourlys.ZoneCounterData = new List<ZoneDataHourly>(); // For New Charting

            // The loop below is driven by these IDs. For each ID, it finds the camera's details
            // and queries its rows separately.
            listIDs = listDistinctCounter.Select(s => s.ID).ToList();

            foreach (var camID in listIDs)
            {
                // Copies the camera's layout fields into the view model. The second pass iterates
                // over these entries, not over listIDs.
                var tmpCameraViewModel = listDistinctCounter
                                      .Where(f => f.ID == camID)
                                      .Select(s => new FFCameraViewModel
                                      {
                                          ID = camID,
                                          BranchName = s.BranchName,
                                          BranchId = s.BranchId,
                                          SiteFloorOrder = s.SiteFloorOrder,
                                          SiteFloorPlanName = s.SiteFloorPlanName,
                                          FloorX = s.FloorX,
                                          FloorY = s.FloorY,
                                          CameraName = s.CameraName,
                                          ZoomPercentage = s.ZoomPercentage,
                                          RotateValue = s.RotateValue,
                                          CounterEditedX = s.CounterEditedX,
                                          CounterEditedY = s.CounterEditedY,
                                          EditingToolX = s.EditingToolX,
                                          EditingToolY = s.EditingToolY,
                                          FloorPlanID = s.FloorPlanID
                                      });
                tmpZoneCounterHourlys.CounterDetails.AddRange(tmpCameraViewModel); // For New Charting

                // First, get data from database, without checking operating hour
                var tmpZoneCounterData = ffCameraHourlyValueService.GetMany(h =>
                                               // For Select All | Don't have to check branch Id
                                                         h.CameraId == camID &&
                                                         h.ValueDateTime >= start &&
                                                         h.ValueDateTime < end)
                                         .Select(s => new ZoneDataHourly
                                         {
                                             CameraID = s.CameraId,
                                             date = s.ValueDateTime.ToString("ddd dd/MM"),
                                             ValueDateTimeDT = s.ValueDateTime,
                                             ValueDateTime = s.ValueDateTime.ToString("HH:mm:ss"),
                                             OutsideTraffic = s.OutsideTraffic

                                         }).OrderBy(o => o.ValueDateTimeDT).ToList();

                // ZoneCounterData keeps rows at any minute, and the per-camera zone series is
                // later filtered from this list.
                tmpZoneCounterHourlys.ZoneCounterData.AddRange(tmpZoneCounterData); // For New Charting

                // Second, mapping data according to operating hour
                // For New Charting
                for (DateTime tmpDateTimeZoneCounter = start; tmpDateTimeZoneCounter <= end; tmpDateTimeZoneCounter = tmpDateTimeZoneCounter.AddHours(1))
                {
                    // The loop runs from start through end inclusive, which is 25 steps for one
                    // day. end never matches because the query excludes it. Only exact-hour
                    // timestamps are kept, so a row at 10:15 is absent from CounterHourlyData.
                    List<ZoneDataHourly> lZoneDataHourly = tmpZoneCounterData.Where(w => (w.ValueDateTimeDT == tmpDateTimeZoneCounter))
                                                                                                .Select(s => new ZoneDataHourly
                                                                                                {
                                                                                                    CameraID = s.CameraID,
                                                                                                    date = s.date,
                                                                                                    ValueDateTimeDT = s.ValueDateTimeDT,
                                                                                                    ValueDateTime = s.ValueDateTime,
                                                                                                    OutsideTraffic = s.OutsideTraffic
                                                                                                }).ToList();

                    tmpZoneCounterHourlys.CounterHourlyData.AddRange(lZoneDataHourly);
                }
            }

            // foreach camera
            foreach (var counter in tmpZoneCounterHourlys.CounterDetails)
            {
                // Each camera gets its own result object, with its single camera as the only
                // CounterDetails entry.
                ZoneCounterHourly newCounter = new ZoneCounterHourly();
                newCounter.CounterDetails = new List<FFCameraViewModel>();
                newCounter.CounterDetails.Add(counter);
                newCounter.ZoneCounterData = new List<ZoneDataHourly>();
                newCounter.CounterHourlyData = new List<ZoneDataHourly>();
                newCounter.DailyTotalHeatmapCounting = 0;

                // Summed as a double over the chart hours, then truncated to int when stored.
                double tmpDailyTotalHeatmapCounting = 0;
                var tmpZoneCounterDataByDateTime = new List<ZoneDataHourly>();

                // In the whole-day case, the hour test 0..23 accepts every row, so only the camera
                // filter matters.
                if (optHour.StartTime.ToString("HH:mm:ss") == "00:00:00" && optHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
                {
                    tmpZoneCounterDataByDateTime = tmpZoneCounterHourlys.ZoneCounterData
                        .Where(w => (w.ValueDateTimeDT.Hour >= 0 && w.ValueDateTimeDT.Hour <= 23 && w.CameraID == counter.ID)).ToList();
                }
                else
                {
                    // The window is inclusive at both ends on time of day. With 09:30–21:00, rows
                    // at 09:30 and 21:00 are kept, while rows at 09:00 and 21:15 are dropped.
                    tmpZoneCounterDataByDateTime = tmpZoneCounterHourlys.ZoneCounterData
                       .Where(w => (w.ValueDateTimeDT.TimeOfDay >= optHour.StartTime.TimeOfDay && w.ValueDateTimeDT.TimeOfDay <= optHour.EndTime.TimeOfDay && w.CameraID == counter.ID)).ToList();
                }

                // When the camera has rows in the window, real rows fill their slots and empty
                // slots get zeros. Otherwise, every slot below is a zero placeholder.
                if (tmpZoneCounterDataByDateTime.Count > 0)
                {
                    List<ZoneDataHourly> zoneCounterData = new List<ZoneDataHourly>();

                    foreach (var counterData in tmpZoneCounterDataByDateTime)
                    {
                        // The rows are rebuilt with their labels taken from the row's own
                        // timestamp. Placeholders instead take their timestamp and labels from
                        // optHour.
                        zoneCounterData.Add(new ZoneDataHourly
                        {
                            CameraID = counter.ID,
                            date = counterData.ValueDateTimeDT.ToString("ddd dd/MM"),
                            ValueDateTimeDT = counterData.ValueDateTimeDT,
                            ValueDateTime = counterData.ValueDateTimeDT.ToString("HH:mm:ss"),
                            OutsideTraffic = counterData.OutsideTraffic
                        });

                    }


                    if (optHour.StartTime.ToString("HH:mm:ss") == "00:00:00" && optHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
                    {
                        // This writes to the shared optHour. EndTime becomes the next midnight but
                        // still formats as 00:00:00, so the whole-day test stays true for later
                        // cameras. The loop yields 24 slots, 00:00 through 23:00.
                        optHour.EndTime = optHour.StartTime.AddDays(1);
                        for (DateTime tmpCurrentHour = optHour.StartTime; tmpCurrentHour < optHour.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                        {
                            // Slots match on time of day only, and every row at that time is
                            // added. A slot with no row gets one zero entry dated from
                            // optHour.StartTime rather than start.
                            var filteredData = zoneCounterData.Where(w => w.ValueDateTimeDT.TimeOfDay == tmpCurrentHour.TimeOfDay).ToList();
                            if (filteredData.Count > 0)
                            {

                                newCounter.ZoneCounterData.AddRange(filteredData);

                            }
                            else
                            {
                                ZoneDataHourly zoneDataHourly = new ZoneDataHourly();
                                zoneDataHourly.CameraID = counter.ID;
                                zoneDataHourly.OutsideTraffic = 0;
                                zoneDataHourly.ValueDateTimeDT = tmpCurrentHour;
                                zoneDataHourly.date = tmpCurrentHour.ToString("ddd dd/MM");
                                zoneDataHourly.ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss");

                                newCounter.ZoneCounterData.Add(zoneDataHourly);
                            }
                        }

                    }
                    else
                    {
                        // The first slot is StartTime cut down to its hour. The loop stops after
                        // EndTime's time of day or on crossing midnight. With 09:30–21:00 this
                        // gives 13 slots, 09:00 to 21:00, and the 09:00 slot stays a placeholder
                        // because the filter dropped rows before 09:30.
                        for (DateTime tmpCurrentHour = optHour.StartTime.Date.AddHours(optHour.StartTime.Hour); tmpCurrentHour.TimeOfDay <= optHour.EndTime.TimeOfDay && tmpCurrentHour.Date == optHour.StartTime.Date; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                        {
                            var filteredData = zoneCounterData.Where(w => w.ValueDateTimeDT.TimeOfDay == tmpCurrentHour.TimeOfDay).ToList();
                            if (filteredData.Count > 0)
                            {

                                newCounter.ZoneCounterData.AddRange(filteredData);

                            }
                            else
                            {
                                ZoneDataHourly zoneDataHourly = new ZoneDataHourly();
                                zoneDataHourly.CameraID = counter.ID;
                                zoneDataHourly.OutsideTraffic = 0;
                                zoneDataHourly.ValueDateTimeDT = tmpCurrentHour;
                                zoneDataHourly.date = tmpCurrentHour.ToString("ddd dd/MM");
                                zoneDataHourly.ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss");

                                newCounter.ZoneCounterData.Add(zoneDataHourly);
                            }
                        }

                    }
                }
                else
                {
                    // The camera has no rows in the window, so the series is built only from zero
                    // placeholders.
                    if (optHour.StartTime.ToString("HH:mm:ss") == "00:00:00" && optHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
                    {
                        optHour.EndTime = optHour.StartTime.AddDays(1);
                        for (DateTime i = optHour.StartTime; i < optHour.EndTime; i = i.AddHours(1))
                        {
                            var tmpZw = new ZoneDataHourly();
                            tmpZw.CameraID = counter.ID;
                            tmpZw.OutsideTraffic = 0;
                            tmpZw.ValueDateTimeDT = i;
                            tmpZw.date = i.ToString("ddd dd/MM");
                            tmpZw.ValueDateTime = i.ToString("HH:mm:ss");

                            newCounter.ZoneCounterData.Add(tmpZw);
                        }
                    }
                    else
                    {
                        // Unlike the branch with data, this loop starts at StartTime without
                        // cutting it to the hour. With 09:30–21:00 it yields 09:30, 10:30 … 20:30,
                        // which is 12 slots.
                        for (DateTime i = optHour.StartTime; i.TimeOfDay <= optHour.EndTime.TimeOfDay && i.Date == optHour.StartTime.Date; i = i.AddHours(1))
                        {
                            var tmpZw = new ZoneDataHourly();
                            tmpZw.CameraID = counter.ID;
                            tmpZw.OutsideTraffic = 0;
                            tmpZw.ValueDateTimeDT = i;
                            tmpZw.date = i.ToString("ddd dd/MM");
                            tmpZw.ValueDateTime = i.ToString("HH:mm:ss");

                            newCounter.ZoneCounterData.Add(tmpZw);
                        }
                    }
                }


                // The chart series always covers the 24 hours from start to end, whatever the
                // operating window.
                for (DateTime i = start; i < end; i = i.AddHours(1))
                {
                    // Find matches on hour and camera and returns the first such row from the
                    // accumulator's exact-hour rows.
                    var tmpData = tmpZoneCounterHourlys.CounterHourlyData.Find(w => w.ValueDateTimeDT.Hour == i.Hour && w.CameraID == counter.ID);

                    if (tmpData == null)
                    {
                        // Ignore floor operating hour range, as this is for charting	
                        newCounter.CounterHourlyData.Add(new ZoneDataHourly { CameraID = counter.ID, date = i.ToString("ddd dd/MM"), OutsideTraffic = 0, ValueDateTimeDT = i, ValueDateTime = i.ToString("HH:mm:ss"), Value = "" });
                    }
                    else
                    {
                        // Hours outside the window are blanked only when neither end of the window
                        // is midnight. For example, with 09:00–21:00, hour 22 gets Value "" but
                        // keeps its OutsideTraffic. The blank is written to the shared accumulator
                        // row itself.
                        if ((optHour.StartTime.ToString("HH:mm:ss") != "00:00:00" && optHour.EndTime.ToString("HH:mm:ss") != "00:00:00"))
                        {
                            if (i.Hour < optHour.StartTime.Hour || i.Hour > optHour.EndTime.Hour)
                            {
                                tmpData.Value = "";
                            }
                        }




                        // A HeatmapCounting of -1 adds nothing to the daily total, while any other
                        // value is added as is.
                        if (tmpData.HeatmapCounting == -1)
                        {
                            tmpDailyTotalHeatmapCounting += 0;
                        }
                        else
                        {
                            tmpDailyTotalHeatmapCounting += Convert.ToDouble(tmpData.HeatmapCounting);
                        }

                        // For New Charting, not to itterate for each camera data
                        newCounter.CounterHourlyData.Add(new ZoneDataHourly { CameraID = counter.ID, date = i.ToString("ddd dd/MM"), OutsideTraffic = tmpData.OutsideTraffic, ValueDateTimeDT = i, ValueDateTime = i.ToString("HH:mm:ss"), Value = tmpData.Value });
                    }
                }
                // Display on pie chart
                newCounter.DailyTotalHeatmapCounting = (int)tmpDailyTotalHeatmapCounting;

                // Both series were built in slot order, and sorting by timestamp fixes the final
                // order for the chart.
                newCounter.CounterHourlyData = newCounter.CounterHourlyData.OrderBy(o => o.ValueDateTimeDT)
                                                                      .ToList();
                // Every entry here has the same camera, so in practice this orders the zone series
                // by time of day.
                newCounter.ZoneCounterData = newCounter.ZoneCounterData.OrderBy(o => o.CameraID) //On Site Floor Layout, Single camera
                                                                     .ThenBy(o => o.ValueDateTimeDT.TimeOfDay)
                                                                     .ToList();

                // Entries are added in CounterDetails order, one per camera.
                lZoneCounterHourly.Add(newCounter);

            }



            // For display because 1 zone contain multiple cameras
            //Step 8
            var returnSiteFloorPlanData = new SiteFloorDataListViewModel();
            // One group per floor, returned in the floor order set when the floors were loaded.
            returnSiteFloorPlanData.siteFloorPlanZone = new List<SiteFloorPlanViewModel>();

            // Every floor gets a group, including floors with no camera.
            foreach (var floor in listFloorSummary)
            {
                SiteFloorPlanViewModel siteFloorPlan = new SiteFloorPlanViewModel();
                siteFloorPlan.SiteFloorPlanCounterZone = new List<ZoneCounterHourly>();

                foreach (var zoneCounter in lZoneCounterHourly)
                {
                    // Each counter has exactly one detail, so FirstOrDefault is always that
                    // camera. A camera whose FloorPlanID matches no listed floor appears in no
                    // group.
                    if (zoneCounter.CounterDetails.FirstOrDefault().FloorPlanID == floor.ID)
                    {
                        siteFloorPlan.SiteFloorPlanCounterZone.Add(zoneCounter);
                    }
                }
                // The floor's order, name and layout URL go with its zones so the page can draw
                // the layout.
                siteFloorPlan.floorPlanOrder = floor.Order;
                siteFloorPlan.floorPlanName = floor.SiteFloorPlanName;
                siteFloorPlan.floorPlanURL = floor.LayoutURL;


                returnSiteFloorPlanData.siteFloorPlanZone.Add(siteFloorPlan);

            }

            // TimeSpan formats as hh:mm:ss, so an 09:00 start is sent as "09:00:00".
            returnSiteFloorPlanData.siteOperatingStartTime = optHour.StartTime.TimeOfDay.ToString();
            // For the whole-day case, the end is reported as 23:00:00, the last hourly slot,
            // rather than midnight.
            returnSiteFloorPlanData.siteOperatingEndTime = optHour.StartTime.TimeOfDay.ToString() == "00:00:00" && optHour.EndTime.TimeOfDay.ToString() == "00:00:00" ? "23:00:00" : optHour.EndTime.TimeOfDay.ToString();
            #endregion

            // AllowGet is needed because MVC refuses to return JSON to a GET request without it.
            JsonResult result = new JsonResult { Data = returnSiteFloorPlanData, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return result;
        }

    }
}
