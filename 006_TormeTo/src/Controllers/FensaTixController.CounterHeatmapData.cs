/*
 * Builds one day's heatmap for a single camera at a branch and returns it as JSON text. The date
 * is parsed to a midnight-to-midnight range, and the branch's operating hours for that weekday
 * decide which hours are kept. The camera's raw heat readings are loaded once and reshaped three
 * ways: a per-hour raster padded with zero placeholders, a fixed 24-slot hourly series, and a
 * summary series from the heat-value service. Hour labels, the day's maximum heat value and the
 * branch footfall report are then added before serialization. All data access goes through the
 * controller's service fields.
 */
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Configuration;
using System.Web.Mvc;


namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// GET action. Expects selectedDate as dd/MM/yyyy or MM/dd/yyyy. The branch must exist, a
        /// camera with counterID must belong to branchId, and the branch must have an
        /// operating-hour entry for the date's weekday; otherwise a null dereference throws before
        /// any JSON is produced.
        /// </summary>
        [HttpGet]
        public ContentResult GetCounterHeatmapData(string selectedDate, long counterID = 0, long branchId = 0)
        {
            // Only a placeholder: it is replaced by the object built inside the operating-hours
            // block.
            HeatmapSingleCounterHourly retData = new HeatmapSingleCounterHourly();

            string tmpSelectedDate = selectedDate;
            string errorMsg = "";

            DateTime startDateObj;
            DateTime endDateObj;

            try
            {
                // Day-first is tried first, so a string whose first two fields are both 12 or less
                // is always read as day/month. Only a failure, such as a first field of 13 or
                // more, falls back to month/day. If both parses fail, the second FormatException
                // propagates.
                startDateObj = DateTime.ParseExact(tmpSelectedDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                endDateObj = DateTime.ParseExact(tmpSelectedDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(1);
            }
            catch
            {
                startDateObj = DateTime.ParseExact(tmpSelectedDate, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                endDateObj = DateTime.ParseExact(tmpSelectedDate, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(1);
            }

            // The range is [selected midnight, next midnight). The heat-value query below excludes
            // the end instant.
            endDateObj = startDateObj.AddDays(1);

            // The footfall report for the same date and branch is attached unchanged to
            // BranchFootfallData at the end.
            var tmpFootfallResult = GetStoreDailyReport(selectedDate, "", branchId);

            FFCamera Counters = new FFCamera();
            long thisCounterId = 0;

            var listofffbranchOperatingHour = new List<FFBranchOperatingHourViewModel>();
            listofffbranchOperatingHour = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);
            string siteOperatingHourTitle = "";


            // A separate object holding copies of the weekday's start and end times; Day uses
            // DayOfWeek numbering, Sunday = 0. Because the DateTime values are copied, later
            // changes to optDay.EndTime do not reach it, so the hour labels at the end see the
            // stored hours.
            var optimisedProcess = new FFBranchOperatingHour()
            {
                StartTime = listofffbranchOperatingHour.Find(w => w.Day == ((int)startDateObj.DayOfWeek)).StartTime,
                EndTime = listofffbranchOperatingHour.Find(w => w.Day == ((int)startDateObj.DayOfWeek)).EndTime,
                Day = ((int)startDateObj.DayOfWeek),

            };
            // The entry itself, not a copy. Its EndTime is overwritten in the all-day case further
            // down.
            var optDay = listofffbranchOperatingHour.Find(w => w.Day == ((int)startDateObj.DayOfWeek));


            var tmpFFCameraList = new List<FFCamera>();
            var tmpCompetitionResList = new List<long>();
            var tmpActiveBranchList = new List<FFBranch>();
            var tmpAllBranchList = new List<FFBranch>();

            #region Date & Time Setting

            var tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
            var tmpCompSetting = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);
            DayOfWeek tmpBeginDayOfWeek = DayOfWeek.Sunday;

            if (tmpCompSetting != null)
            {
                // Only the exact strings "Sunday", "Saturday" and "Friday" are recognised; any
                // other text, "Monday" included, maps to Monday.
                tmpBeginDayOfWeek = tmpCompSetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : tmpCompSetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : tmpCompSetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday;
            }
            else
            {
                tmpBeginDayOfWeek = DayOfWeek.Monday;
            }

            var tmpDayData = GetFinancialWeekList(startDateObj, tmpCompSetting);

            #endregion

            // Reassigning the list does not change optDay, which still refers to the entry from
            // the first load.
            listofffbranchOperatingHour = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);
            // The branch lookup is dereferenced directly, so an unknown branchId throws here.
            siteOperatingHourTitle = "(" + ffBranchService.GetBranchByBranchId(branchId).BranchName + ")";

            // Both the branch and the camera ID must match. Counters is dereferenced without a
            // check, so no match throws at the next use.
            Counters = ffCameraService.GetCamera(w => w.BranchId == branchId && w.ID == counterID);

            HeatmapSingleCounterHourly tmpHeatmapCounterRaster = new HeatmapSingleCounterHourly();

            tmpHeatmapCounterRaster.CounterDetails = new FFCamera();
            tmpHeatmapCounterRaster.CounterData = new List<HeatmapDataHourly>();
            tmpHeatmapCounterRaster.CounterRasterData = new List<HeatmapDataHourly>();
            tmpHeatmapCounterRaster.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();
            thisCounterId = Counters.ID;

            #region Update 10/Sept/2021
            // Only these floor-plan and display fields are copied into a fresh FFCamera. Every
            // other property of CounterDetails is serialized with its default value.
            tmpHeatmapCounterRaster.CounterDetails.ID = Counters.ID;
            tmpHeatmapCounterRaster.CounterDetails.SiteFloorOrder = Counters.SiteFloorOrder;
            tmpHeatmapCounterRaster.CounterDetails.SiteFloorPlanName = Counters.SiteFloorPlanName;
            tmpHeatmapCounterRaster.CounterDetails.FloorX = Counters.FloorX;
            tmpHeatmapCounterRaster.CounterDetails.FloorY = Counters.FloorY;
            tmpHeatmapCounterRaster.CounterDetails.CameraName = Counters.CameraName;
            tmpHeatmapCounterRaster.CounterDetails.ZoomPercentage = Counters.ZoomPercentage;
            tmpHeatmapCounterRaster.CounterDetails.RotateValue = Counters.RotateValue;
            tmpHeatmapCounterRaster.CounterDetails.CounterEditedX = Counters.CounterEditedX;
            tmpHeatmapCounterRaster.CounterDetails.CounterEditedY = Counters.CounterEditedY;
            tmpHeatmapCounterRaster.CounterDetails.EditingToolX = Counters.EditingToolX;
            tmpHeatmapCounterRaster.CounterDetails.EditingToolY = Counters.EditingToolY;

            #endregion
            string month = System.DateTime.UtcNow.Month.ToString();
            // The month is not zero-padded. Serial ABC in March looks for
            // CounterLiveView\ABC_heatmap_3.jpg under the site root and returns
            // "/CounterLiveView/ABC_heatmap_3.jpg". If the file is absent, the URL is an empty
            // string.
            string counterLiveViewUrl = System.IO.File.Exists(Utility.Root() + "CounterLiveView\\" + Counters.Serial + "_heatmap_"+ month + ".jpg") ? "/CounterLiveView/" + Counters.Serial + "_heatmap_" + month + ".jpg" : "";
            tmpHeatmapCounterRaster.CounterDetails.CounterLiveviewURL = counterLiveViewUrl;


            #region For CounterRasterData

            // Loads every reading for this camera inside [start, end), so readings stamped at the
            // next midnight are excluded.
            var tmpFFCameraHeatValue = ffCameraHeatValueService.GetMany(
                h => h.CameraId == Counters.ID && h.ValueDateTime >= startDateObj && h.ValueDateTime < endDateObj
                );

            // Adds display strings to each reading, a weekday plus day/month label and a clock
            // time, and orders the readings chronologically. Later steps work from this list.
            tmpHeatmapCounterRaster.CounterRasterData.AddRange(
                    tmpFFCameraHeatValue.Select(s => new HeatmapDataHourly()
                    {
                        CameraID = s.CameraId,
                        date = s.ValueDateTime.ToString("ddd dd/MM"),
                        ValueDateTimeDT = s.ValueDateTime,
                        ValueDateTime = s.ValueDateTime.ToString("HH:mm:ss"),
                        Value = s.Value,
                        ResolutionScale = s.ResolutionScale
                    }).OrderBy(o => o.ValueDateTimeDT).ToList()
                );

            var tmpRawData = tmpHeatmapCounterRaster.CounterRasterData.Select(s => s.Value).ToList();
            // The service derives the day's maximum from the raw Value strings. The result is
            // returned as thisCounterDailyMaxHeatValue.
            int thisCounterDailyMaxHeatValue = ffCameraHeatValueService.GetMaxValueFromRawHeatDataList(tmpRawData);

            #region Heatmap Hourly Prepper

            // Keeps only readings stamped exactly on an hour boundary: 10:00:00 is kept, 10:05:00
            // is not. The inclusive end adds a 25th step at the next midnight, which matches
            // nothing because the query excluded it.
            for (DateTime iterator = startDateObj; iterator <= endDateObj; iterator = iterator.AddHours(1))
            {
                var tmpHeatmapData = tmpHeatmapCounterRaster.CounterRasterData.Where(w => w.ValueDateTimeDT == iterator).Select(s =>
                           new HeatmapDataHourly()
                           {
                               CameraID = s.CameraID,
                               date = s.date,
                               ValueDateTimeDT = s.ValueDateTimeDT,
                               ValueDateTime = s.ValueDateTime,
                               Value = s.Value,
                               ResolutionScale = s.ResolutionScale
                           }).ToList();

                tmpHeatmapCounterRaster.CounterData.AddRange(tmpHeatmapData);
            }

            // Hourly summary rows for the same range. They are searched hour by hour when the
            // summary series is built.
            var tmpSummaryVM = ffCameraHeatValueService.GetCounterHeatmapHourlyData(Counters.ID, startDateObj, endDateObj).OrderBy(o => o.CameraId).ThenBy(o => o.ValueDateTime).ToList();

            #endregion

            #region operating start time from (optimisedProcess.StartTime) to operating end time(optimisedProcess.EndTime)
            {
                HeatmapSingleCounterHourly tmpHeatmapSingleCounterHourly = new HeatmapSingleCounterHourly();
                tmpHeatmapSingleCounterHourly.CounterDetails = new FFCamera();
                // The response shares the same CounterDetails instance filled above; the FFCamera
                // created on the previous line is dropped.
                tmpHeatmapSingleCounterHourly.CounterDetails = tmpHeatmapCounterRaster.CounterDetails;
                tmpHeatmapSingleCounterHourly.CounterRasterData = new List<HeatmapDataHourly>();
                tmpHeatmapSingleCounterHourly.CounterData = new List<HeatmapDataHourly>();
                tmpHeatmapSingleCounterHourly.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();

                tmpHeatmapSingleCounterHourly.DailyTotalHeatmapCounting = 0;
                double DailyTotalHeatmapCountingDouble = 0;

                var tmpHeatmapCounterRasterByHour = new List<HeatmapDataHourly>();



                // Start and end both at midnight means open all day, so every hour 0–23 is kept.
                // Otherwise the hour range is inclusive: 09:00–21:00 keeps hours 9 through 21,
                // including a 21:45 reading.
                if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                {
                    tmpHeatmapCounterRasterByHour = tmpHeatmapCounterRaster.CounterRasterData
                        .Where(w => ((w.ValueDateTimeDT.Hour >= 0 && w.ValueDateTimeDT.Hour <= 23) && w.CameraID == Counters.ID))
                        .ToList();
                }
                else
                {
                    tmpHeatmapCounterRasterByHour = tmpHeatmapCounterRaster.CounterRasterData
                       .Where(w => ((w.ValueDateTimeDT.Hour >= optDay.StartTime.Hour && w.ValueDateTimeDT.Hour <= optDay.EndTime.Hour) && w.CameraID == Counters.ID))
                        .ToList();
                }


                // When no reading falls inside the hours, CounterRasterData stays empty; no
                // placeholder hours are generated.
                if (tmpHeatmapCounterRasterByHour.Count > 0)
                {
                    #region Site all Cameras OperatingHour

                    var tmpHeatList = new List<HeatmapDataHourly>();

                    foreach (var item in tmpHeatmapCounterRasterByHour)
                    {
                        // Rebuilds each reading with CameraID set to the requested camera and the
                        // display strings formatted from its own timestamp.
                        tmpHeatList.Add(new HeatmapDataHourly()
                        {
                            CameraID = Counters.ID,
                            date = item.ValueDateTimeDT.ToString("ddd dd/MM"),
                            ValueDateTimeDT = item.ValueDateTimeDT,
                            ValueDateTime = item.ValueDateTimeDT.ToString("HH:mm:ss"),
                            Value = item.Value,
                            ResolutionScale = item.ResolutionScale
                        });
                    }

                    if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                    {
                        // Moves EndTime to the following midnight so the strict loop runs exactly
                        // 24 times. The new EndTime still formats as "00:00:00", so the later
                        // midnight tests on optDay give the same outcome.
                        optDay.EndTime = optDay.StartTime.AddDays(1);
                        for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour < optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                        {
                            // Every reading in that clock hour is added, possibly several per
                            // hour. An hour with none gets one placeholder whose timestamp comes
                            // from the operating-hour value rather than the selected date.
                            var tmpHeatDate = tmpHeatList.Where(w => w.ValueDateTimeDT.Hour == tmpCurrentHour.Hour).ToList();

                            if (tmpHeatDate.Count > 0)
                            {
                                tmpHeatmapSingleCounterHourly.CounterRasterData.AddRange(tmpHeatDate);
                            }
                            else
                            {
                                // The placeholder's Value is a list holding a single zero-valued
                                // point at x 0, y 0, with resolution scale 4.
                                var tmpRaster = new HeatmapDataHourly()
                                {
                                    CameraID = Counters.ID,
                                    x = 0,
                                    y = 0,
                                    Value = "[{'y': 0, 'x': 0, 'value': 0}]",
                                    ValueDateTimeDT = tmpCurrentHour,
                                    date = tmpCurrentHour.ToString("ddd dd/MM"),
                                    ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss"),
                                    ResolutionScale = 4
                                };

                                tmpHeatmapSingleCounterHourly.CounterRasterData.Add(tmpRaster);
                            }
                        }
                    }
                    else
                    {
                        // The inclusive end gives 13 slots for 09:00–21:00. Matching uses only
                        // .Hour, so a start such as 09:30 still lines up with readings from 09:00
                        // to 09:59.
                        for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour <= optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                        {
                            var tmpHeatDate = tmpHeatList.Where(w => w.ValueDateTimeDT.Hour == tmpCurrentHour.Hour).ToList();

                            if (tmpHeatDate.Count > 0)
                            {
                                tmpHeatmapSingleCounterHourly.CounterRasterData.AddRange(tmpHeatDate);
                            }
                            else
                            {
                                var tmpRaster = new HeatmapDataHourly()
                                {
                                    CameraID = Counters.ID,
                                    x = 0,
                                    y = 0,
                                    Value = "[{'y': 0, 'x': 0, 'value': 0}]",
                                    ValueDateTimeDT = tmpCurrentHour,
                                    date = tmpCurrentHour.ToString("ddd dd/MM"),
                                    ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss"),
                                    ResolutionScale = 4
                                };

                                tmpHeatmapSingleCounterHourly.CounterRasterData.Add(tmpRaster);
                            }

                        }
                    }

                    #endregion
                }

                // Exactly 24 slots. Find returns the first on-the-hour reading for that hour, or
                // null, in which case the slot gets an empty Value.
                for (DateTime iterator = startDateObj; iterator < endDateObj; iterator = iterator.AddHours(1))
                {
                    var tmpHeatmapData = tmpHeatmapCounterRaster.CounterData.Find(w => w.ValueDateTimeDT.Hour == iterator.Hour && w.CameraID == Counters.ID);
                    if (tmpHeatmapData == null)
                    {
                        tmpHeatmapSingleCounterHourly.CounterData.Add(new HeatmapDataHourly()
                        {
                            CameraID = Counters.ID,
                            date = iterator.ToString("ddd dd/MM"),
                            ValueDateTimeDT = iterator,
                            ValueDateTime = iterator.ToString("HH:mm:ss"),
                            Value = "",
                            ResolutionScale = 4
                        });
                    }
                    else
                    {
                        // Blanking only applies when neither time is midnight. With 09:00–21:00,
                        // hours 0–8 and 22–23 are emptied; with 10:00–00:00 every found hour keeps
                        // its value. The reading object is modified in place before being copied.
                        if (optDay.StartTime.ToString("HH:mm:ss") != "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") != "00:00:00")
                        {
                            if (!(iterator.Hour >= optDay.StartTime.Hour && iterator.Hour <= optDay.EndTime.Hour))
                            {
                                tmpHeatmapData.Value = "";
                            }
                        }
                        // A count of -1 adds zero. Hours whose Value was just blanked still
                        // contribute to the total.
                        DailyTotalHeatmapCountingDouble = DailyTotalHeatmapCountingDouble + (tmpHeatmapData.HeatmapCounting == -1 ? 0 : tmpHeatmapData.HeatmapCounting);
                        tmpHeatmapSingleCounterHourly.CounterData.Add(new HeatmapDataHourly()
                        {
                            CameraID = Counters.ID,
                            date = iterator.ToString("ddd dd/MM"),
                            ValueDateTimeDT = iterator,
                            ValueDateTime = iterator.ToString("HH:mm:ss"),
                            Value = tmpHeatmapData.Value,
                            ResolutionScale = 4
                        });
                    }

                }

                // A single summary series for this camera, using the same hour range as the
                // raster.
                var tmpOneItem = new SiteCounterHourlyHeatmapData();
                tmpOneItem.CameraID = Counters.ID;
                tmpOneItem.CameraName = Counters.CameraName;
                tmpOneItem.Data = new List<SummaryHourlyVM>();
                if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                {
                    // In the all-day case this assigns the same next-midnight value again, keeping
                    // the loop at 24 hours.
                    optDay.EndTime = optDay.StartTime.AddDays(1);
                    for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour < optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                    {
                        // Uses the first summary row for that hour. Missing hours get a row with
                        // every metric at zero so the series has no gaps.
                        var tmpSummaryVMData = tmpSummaryVM.Find(w => w.ValueDateTime.Hour == tmpCurrentHour.Hour && w.CameraId == Counters.ID);
                        if (tmpSummaryVMData != null)
                        {
                            tmpOneItem.Data.Add(tmpSummaryVMData);
                        }
                        else
                        {
                            var tmpEmptyHour = new SummaryHourlyVM();

                            tmpEmptyHour.CameraId = Counters.ID;
                            tmpEmptyHour.HeatMapAvgDwell = 0;
                            tmpEmptyHour.HeatMapAvgDwellMin = 0;
                            tmpEmptyHour.HeatMapPassBy = 0;
                            tmpEmptyHour.HeatMapStay = 0;
                            tmpEmptyHour.ROIHeatMapAvgDwell = 0;
                            tmpEmptyHour.ROIHeatMapAvgDwellMin = 0;
                            tmpEmptyHour.ROIHeatMapPassBy = 0;
                            tmpEmptyHour.ROIHeatMapStay = 0;
                            tmpEmptyHour.CustomerServiceHeatMapAvgDwell = 0;
                            tmpEmptyHour.ROICustomerServiceHeatMapAvgDwell = 0;
                            tmpEmptyHour.StaffRespondTime = 0;
                            tmpEmptyHour.StaffServeTime = 0;
                            tmpEmptyHour.CustomerServiceHeatMapAvgDwellMin = 0;
                            tmpEmptyHour.ROICustomerServiceHeatMapAvgDwellMin = 0;
                            tmpEmptyHour.StaffRespondTimeMin = 0;
                            tmpEmptyHour.StaffServeTimeMin = 0;
                            tmpEmptyHour.ValueDateTime = tmpCurrentHour;
                            tmpEmptyHour.ValueDateTimeString = tmpCurrentHour.ToString("HH:mm:ss");

                            tmpOneItem.Data.Add(tmpEmptyHour);
                        }
                    }
                }

                else
                {
                    // Inclusive range, giving the same slot count as the raster loop for these
                    // hours.
                    for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour <= optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                    {
                        var tmpSummaryVMData = tmpSummaryVM.Find(w => w.ValueDateTime.Hour == tmpCurrentHour.Hour && w.CameraId == Counters.ID);
                        if (tmpSummaryVMData != null)
                        {
                            tmpOneItem.Data.Add(tmpSummaryVMData);
                        }
                        else
                        {
                            var tmpEmptyHour = new SummaryHourlyVM();

                            tmpEmptyHour.CameraId = Counters.ID;
                            tmpEmptyHour.HeatMapAvgDwell = 0;
                            tmpEmptyHour.HeatMapAvgDwellMin = 0;
                            tmpEmptyHour.HeatMapPassBy = 0;
                            tmpEmptyHour.HeatMapStay = 0;
                            tmpEmptyHour.ROIHeatMapAvgDwell = 0;
                            tmpEmptyHour.ROIHeatMapAvgDwellMin = 0;
                            tmpEmptyHour.ROIHeatMapPassBy = 0;
                            tmpEmptyHour.ROIHeatMapStay = 0;
                            tmpEmptyHour.CustomerServiceHeatMapAvgDwell = 0;
                            tmpEmptyHour.ROICustomerServiceHeatMapAvgDwell = 0;
                            tmpEmptyHour.StaffRespondTime = 0;
                            tmpEmptyHour.StaffServeTime = 0;
                            tmpEmptyHour.CustomerServiceHeatMapAvgDwellMin = 0;
                            tmpEmptyHour.ROICustomerServiceHeatMapAvgDwellMin = 0;
                            tmpEmptyHour.StaffRespondTimeMin = 0;
                            tmpEmptyHour.StaffServeTimeMin = 0;
                            tmpEmptyHour.ValueDateTime = tmpCurrentHour;
                            tmpEmptyHour.ValueDateTimeString = tmpCurrentHour.ToString("HH:mm:ss");

                            tmpOneItem.Data.Add(tmpEmptyHour);
                        }
                    }
                }

                // The cast truncates, so a sum of 12.9 becomes 12.
                tmpHeatmapSingleCounterHourly.DailyTotalHeatmapCounting = (int)DailyTotalHeatmapCountingDouble;

                tmpHeatmapSingleCounterHourly.CounterData = tmpHeatmapSingleCounterHourly.CounterData.OrderBy(o => o.ValueDateTimeDT).ToList();
                // The raster is sorted by time of day rather than full timestamp. Placeholders
                // carry the operating-hour value's date while readings carry the selected date, so
                // ordering by time of day interleaves them by clock time.
                tmpHeatmapSingleCounterHourly.CounterRasterData = tmpHeatmapSingleCounterHourly.CounterRasterData.OrderBy(o => o.CameraID).ThenBy(o => o.ValueDateTimeDT.TimeOfDay).ToList();

                tmpHeatmapSingleCounterHourly.CounterHourlyHeatmapData.Add(tmpOneItem);


                retData = tmpHeatmapSingleCounterHourly;

                retData.siteOperatingStartTime = optDay.StartTime.TimeOfDay.ToString();
                // With 09:00–21:00 this gives "09:00:00" and "21:00:00". An all-day branch gives
                // "00:00:00" and "23:00:00", the last hourly slot.
                retData.siteOperatingEndTime = optDay.StartTime.TimeOfDay.ToString() == "00:00:00" && optDay.EndTime.TimeOfDay.ToString() == "00:00:00" ? "23:00:00" : (optDay.EndTime.TimeOfDay.ToString());
            }
            #endregion

            #endregion

            #region Site OperatingHour Title

            List<string> tmpTitleList_DateList = new List<string>();

            // Labels are built from optimisedProcess, whose EndTime was never moved. All-day gives
            // 24 labels "00:00" through "23:00"; 09:00–21:00 gives 13 labels, matching the raster
            // slot count.
            if (optimisedProcess.StartTime.ToString("HH:mm:ss") == "00:00:00" && optimisedProcess.EndTime.ToString("HH:mm:ss") == "00:00:00")
            {
                optimisedProcess.EndTime = optimisedProcess.StartTime.AddDays(1);
                for (DateTime tmpCurrentHour = optimisedProcess.StartTime; tmpCurrentHour < optimisedProcess.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                {
                    tmpTitleList_DateList.Add(tmpCurrentHour.ToString("HH:00"));
                }
            }
            else
            {
                for (DateTime tmpCurrentHour = optimisedProcess.StartTime; tmpCurrentHour <= optimisedProcess.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                {
                    tmpTitleList_DateList.Add(tmpCurrentHour.ToString("HH:00"));
                }
            }

            retData.siteOperatingHourList = tmpTitleList_DateList;

            #endregion

            retData.thisCounterDailyMaxHeatValue = thisCounterDailyMaxHeatValue;

            retData.BranchFootfallData = tmpFootfallResult;
            var serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
            // The serializer throws when output exceeds MaxJsonLength, and a full day of raster
            // JSON can pass the default limit.
            serializer.MaxJsonLength = Int32.MaxValue;


            // Every public property of retData is serialized, including the footfall report and
            // the default-valued CounterDetails fields.
            return new ContentResult
            {
                Content = serializer.Serialize(retData),
                ContentType = "application/json"
            };
        }
    }
}
