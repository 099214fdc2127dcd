/*
 * Builds one camera's hourly heatmap for a single day at a branch and returns it as JSON text. The
 * action parses the start date and looks up that weekday's operating hours. It loads the camera's
 * raw heat readings and hourly summaries for the day, then shapes them into three series: raster
 * frames per operating hour, a value per clock hour and a summary per operating hour, with gaps
 * filled by zero or empty placeholders. Operating hours stored as 00:00 to 00:00 mean the whole
 * day; optDay's end is then moved forward a day but keeps its 00:00:00 time, so later checks still
 * recognise that case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Quartz;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System.IO;
using TormeTo.Helper;
using System.Linq.Expressions;
using System.Drawing.Printing;
using System.Web.Script.Serialization;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// counterID and branchId together select the camera. eDate must parse, but every query
        /// covers only the day that starts at sDate.
        /// </summary>
        [HttpGet]
        public ContentResult GetProductSalesConversionWeeklyAnalytic(string sDate, string eDate, long counterID = 0, long branchId = 0)
        {
            DateTime start = new DateTime();
            DateTime end = new DateTime();

            HeatmapSingleCounterHourly result = new HeatmapSingleCounterHourly();

            try
            {
                // Tries day-first parsing. A failure on either string falls back to the
                // month-first pair, which re-parses both, and a failure there propagates out of
                // the action. A string whose second field is above 12 fails day-first and is read
                // month-first; one with both fields at most 12 is always read day-first.
                start = DateTime.ParseExact(sDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                end = DateTime.ParseExact(eDate, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(1);
            }
            catch
            {
                start = DateTime.ParseExact(sDate, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                end = DateTime.ParseExact(eDate, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(1);
            }

            // The window is fixed to one day from start, replacing the end derived from eDate.
            // Since parsed dates sit at midnight, every query below covers start up to, but not
            // including, the next midnight.
            end = start.AddDays(1);
            FFCamera Counters = new FFCamera();
            long CounterID = 0;

            List<FFBranchOperatingHourViewModel> tmpBranchOperatingHour = new List<FFBranchOperatingHourViewModel>();

            tmpBranchOperatingHour = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);
            string branchName = "";

            FFBranchOperatingHour tmpSelectedOptHour = new FFBranchOperatingHour();
            // A weekday the branch has no hours stored for spans the whole day. DayOfWeek is cast
            // to int, so Sunday is 0 and Saturday is 6.
            tmpSelectedOptHour.StartTime = tmpBranchOperatingHour.Find(w => w.Day == (int)start.DayOfWeek)?.StartTime ?? new DateTime(2001, 1, 1, 0, 0, 0);
            tmpSelectedOptHour.EndTime = tmpBranchOperatingHour.Find(w => w.Day == (int)start.DayOfWeek)?.EndTime ?? new DateTime(2001, 1, 1, 23, 59, 0);
            tmpSelectedOptHour.Day = (int)start.DayOfWeek;
            // optDay is the stored row when one exists, otherwise a view model holding the
            // fallback hours. optDay is the object whose EndTime is moved later, while
            // tmpSelectedOptHour keeps the unmoved values for the label list.
            FFBranchOperatingHourViewModel optDay = tmpBranchOperatingHour.Find(w => w.Day == (int)start.DayOfWeek) ?? new FFBranchOperatingHourViewModel { StartTime = tmpSelectedOptHour.StartTime, EndTime = tmpSelectedOptHour.EndTime, Day = tmpSelectedOptHour.Day };

            var tmpCounters = new List<FFCamera>();
            var tmpCounterIDs = new List<long>();

            var TheLocation = new List<FFBranch>();
            var TheBranch = new List<FFBranch>();

            Company tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
            CompanySetting tmpCompanySetting = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;

            if (tmpCompanySetting != null)
            {
                // Any setting other than Sunday, Saturday or Friday, including an unrecognised
                // string, maps to Monday; so does a missing setting row.
                firstDayOfWeek = tmpCompanySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday :
                                                                        tmpCompanySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday :
                                                                        tmpCompanySetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday;
            }
            else
            {
                firstDayOfWeek = DayOfWeek.Monday;
            }

            FinancialYearVM tmpList = GetFinancialWeekList(start, tmpCompanySetting);
            tmpBranchOperatingHour = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);
            branchName = "(" + ffBranchService.GetBranchByBranchId(branchId).BranchName + ")";

            // The camera must both belong to branchId and match counterID.
            Counters = ffCameraService.GetCamera(w => w.BranchId == branchId && w.ID == counterID);

            HeatmapSingleCounterHourly tmpCounter = new HeatmapSingleCounterHourly();
            tmpCounter.CounterDetails = new FFCamera();
            tmpCounter.CounterData = new List<HeatmapDataHourly>();
            tmpCounter.CounterRasterData = new List<HeatmapDataHourly>();
            tmpCounter.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();

            // Only the placement and display fields below are copied into the new FFCamera; its
            // other properties keep their defaults in the response.
            CounterID = Counters.ID;
            tmpCounter.CounterDetails.ID = Counters.ID;
            tmpCounter.CounterDetails.SiteFloorOrder = Counters.SiteFloorOrder;
            tmpCounter.CounterDetails.SiteFloorPlanName = Counters.SiteFloorPlanName;
            tmpCounter.CounterDetails.FloorX = Counters.FloorX;
            tmpCounter.CounterDetails.FloorY = Counters.FloorY;
            tmpCounter.CounterDetails.CameraName = Counters.CameraName;
            tmpCounter.CounterDetails.ZoomPercentage = Counters.ZoomPercentage;
            tmpCounter.CounterDetails.RotateValue = Counters.RotateValue;
            tmpCounter.CounterDetails.CounterEditedX = Counters.CounterEditedX;
            tmpCounter.CounterDetails.CounterEditedY = Counters.CounterEditedY;
            tmpCounter.CounterDetails.EditingToolX = Counters.EditingToolX;
            tmpCounter.CounterDetails.EditingToolY = Counters.EditingToolY;
            string strToday = DateTime.UtcNow.Month.ToString();
            // The month comes from UTC and is not zero-padded, so serial ABC in March looks for
            // ABC_heatmap_3.jpg under the root's CounterLiveView folder. The web path is returned
            // only when that file exists, otherwise an empty string.
            string counterLiveView = System.IO.File.Exists(Helper.Utility.Root() + @"CounterLiveView\" + Counters.Serial + "_heatmap_" + strToday + ".jpg") ? @"/CounterLiveView/" + Counters.Serial + "_heatmap_" + strToday + ".jpg" : "";
            tmpCounter.CounterDetails.CounterLiveviewURL = counterLiveView;

            // Readings are bounded to [start, end) and sorted by timestamp. Each gets a
            // weekday-and-day label and a separate HH:mm:ss time string.
            var aoiData = ffCameraHeatValueService.GetMany(h => h.CameraId == Counters.ID && h.ValueDateTime >= start && h.ValueDateTime < end).Select(s => new HeatmapDataHourly
            {
                CameraID = s.CameraId,
                date = s.ValueDateTime.ToString("ddd dd/MM"),
                ValueDateTimeDT = s.ValueDateTime,
                ValueDateTime = s.ValueDateTime.ToString("HH:mm:ss"),
                Value = s.Value,
                ResolutionScale = s.ResolutionScale
            }).OrderBy(o => o.ValueDateTimeDT).ToList();  // Use ToList() because we need the variable being used below

            tmpCounter.CounterRasterData.AddRange(aoiData);

            List<string> allRawData = aoiData.Select(s => s.Value).ToList();
            // The peak comes from every raw reading of the day, including readings outside
            // operating hours, and is returned as thisCounterDailyMaxHeatValue.
            int counterMaxValue = ffCameraHeatValueService.GetMaxValueFromRawHeatDataList(allRawData);

            // Runs 25 times, from start through end inclusive, but keeps only readings stamped
            // exactly on the hour, so a reading at 10:30 never reaches CounterData. The last pass
            // at end finds nothing because the query excluded end. Copies are made, so blanking a
            // value later leaves the raster list untouched.
            for (DateTime tmpCurrentHour = start; tmpCurrentHour <= end; tmpCurrentHour = tmpCurrentHour.AddHours(1))
            {
                List<HeatmapDataHourly> tmpHourData = aoiData.Where(w => w.ValueDateTimeDT == tmpCurrentHour).Select(s => new HeatmapDataHourly
                {
                    CameraID = s.CameraID,
                    date = s.date,
                    ValueDateTimeDT = s.ValueDateTimeDT,
                    ValueDateTime = s.ValueDateTime,
                    Value = s.Value,
                    ResolutionScale = s.ResolutionScale
                }).ToList();
                tmpCounter.CounterData.AddRange(tmpHourData);
            }

            // Hourly summaries for the same window, ordered by camera then time; they feed the
            // per-operating-hour summary series.
            var data = ffCameraHeatValueService.GetCounterHeatmapHourlyData(Counters.ID, start, end).OrderBy(o => o.CameraId).ThenBy(o => o.ValueDateTime).ToList();

            HeatmapSingleCounterHourly day = new HeatmapSingleCounterHourly();
            day.CounterDetails = new FFCamera();
            // CounterDetails is the instance built above, not a copy.
            day.CounterDetails = tmpCounter.CounterDetails;
            day.CounterRasterData = new List<HeatmapDataHourly>();
            day.CounterData = new List<HeatmapDataHourly>();
            day.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();
            day.DailyTotalHeatmapCounting = 0;

            // Running sum of HeatmapCounting over matched clock hours, stored later as the daily
            // total.
            double tmCounting = 0;
            List<HeatmapDataHourly> tmp = new List<HeatmapDataHourly>();

            // With 00:00 to 00:00 hours the filter on hours 0 through 23 admits every reading, so
            // only the camera check applies.
            if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
            {
                tmp = tmpCounter.CounterRasterData.Where(w => w.ValueDateTimeDT.Hour >= 0 && w.ValueDateTimeDT.Hour <= 23 && w.CameraID == Counters.ID).ToList();
            }
            else
            {
                // Kept by time of day within both bounds inclusive: with 09:00–21:00, a reading at
                // 21:00:00 stays and one at 21:30 is dropped. The 00:00–23:59 fallback admits
                // everything up to 23:59:00.
                tmp = tmpCounter.CounterRasterData.Where(w => w.ValueDateTimeDT.TimeOfDay >= optDay.StartTime.TimeOfDay && w.ValueDateTimeDT.TimeOfDay <= optDay.EndTime.TimeOfDay && w.CameraID == Counters.ID).ToList();
            }



            // Raster slots are built only when some reading falls inside operating hours; with
            // none, CounterRasterData is returned empty, without placeholders.
            if (tmp.Count > 0)
            {
                List<HeatmapDataHourly> timeOfDayData = new List<HeatmapDataHourly>();
                foreach (HeatmapDataHourly h in tmp)
                {
                    // CameraID is set to the requested camera and both labels are recomputed from
                    // the timestamp.
                    timeOfDayData.Add(new HeatmapDataHourly
                    {
                        CameraID = Counters.ID,
                        date = h.ValueDateTimeDT.ToString("ddd dd/MM"),
                        ValueDateTimeDT = h.ValueDateTimeDT,
                        ValueDateTime = h.ValueDateTimeDT.ToString("HH:mm:ss"),
                        Value = h.Value,
                        ResolutionScale = h.ResolutionScale
                    });
                }
                if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                {
                    // Moving EndTime a day ahead keeps its time at 00:00:00, so the later full-day
                    // checks on optDay still pass. The loop yields 24 slots, 00:00 through 23:00.
                    optDay.EndTime = optDay.StartTime.AddDays(1);
                    for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour < optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                    {
                        // Matching uses time of day only, so the date part of the operating-hours
                        // row does not matter. Several readings at the same time all go into that
                        // slot.
                        List<HeatmapDataHourly> tmpTime = timeOfDayData.Where(w => w.ValueDateTimeDT.TimeOfDay == tmpCurrentHour.TimeOfDay).ToList();
                        if (tmpTime.Count > 0)
                        {
                            day.CounterRasterData.AddRange(tmpTime);
                        }
                        else
                        {
                            // An hour with no reading gets a zero frame with ResolutionScale 4,
                            // stamped at the loop time.
                            HeatmapDataHourly tmpCounterRasterData = new HeatmapDataHourly();
                            tmpCounterRasterData.CameraID = Counters.ID;
                            tmpCounterRasterData.x = 0;
                            tmpCounterRasterData.y = 0;
                            tmpCounterRasterData.Value = "[{'y': 0, 'x': 0, 'value': 0}]";
                            tmpCounterRasterData.ValueDateTimeDT = tmpCurrentHour;
                            tmpCounterRasterData.date = tmpCurrentHour.ToString("ddd dd/MM");
                            tmpCounterRasterData.ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss");
                            tmpCounterRasterData.ResolutionScale = 4;
                            day.CounterRasterData.Add(tmpCounterRasterData);
                        }

                    };
                }
                else
                {
                    // Partial-day slots run from StartTime to EndTime inclusive in whole hours, so
                    // 09:00 to 21:00 gives 13 slots. A start with minutes, such as 09:30, steps
                    // through :30 times and only matches readings stamped at :30.
                    for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour <= optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                    {
                        List<HeatmapDataHourly> tmpTime = timeOfDayData.Where(w => w.ValueDateTimeDT.TimeOfDay == tmpCurrentHour.TimeOfDay).ToList();
                        if (tmpTime.Count > 0)
                        {
                            day.CounterRasterData.AddRange(tmpTime);
                        }
                        else
                        {
                            HeatmapDataHourly tmpCounterRasterData = new HeatmapDataHourly();
                            tmpCounterRasterData.CameraID = Counters.ID;
                            tmpCounterRasterData.x = 0;
                            tmpCounterRasterData.y = 0;
                            tmpCounterRasterData.Value = "[{'y': 0, 'x': 0, 'value': 0}]";
                            tmpCounterRasterData.ValueDateTimeDT = tmpCurrentHour;
                            tmpCounterRasterData.date = tmpCurrentHour.ToString("ddd dd/MM");
                            tmpCounterRasterData.ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss");
                            tmpCounterRasterData.ResolutionScale = 4;
                            day.CounterRasterData.Add(tmpCounterRasterData);
                        }

                    };
                }


            }

            // One entry per clock hour of the requested day, 24 in all, whatever the operating
            // hours. Matching is by Hour alone against the on-the-hour copies; Find takes the
            // first if an hour repeats.
            for (DateTime tmpCurrentHour = start; tmpCurrentHour < end; tmpCurrentHour = tmpCurrentHour.AddHours(1))
            {
                HeatmapDataHourly tmpRaster = tmpCounter.CounterData.Find(w => (w.ValueDateTimeDT.Hour == tmpCurrentHour.Hour) && (w.CameraID == Counters.ID));

                if (tmpRaster == null)
                {
                    // Missing hours get an empty Value, unlike the zero frame used for raster
                    // slots.
                    day.CounterData.Add(new HeatmapDataHourly
                    {
                        CameraID = Counters.ID,
                        date = tmpCurrentHour.ToString("ddd dd/MM"),
                        ValueDateTimeDT = tmpCurrentHour,
                        ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss"),
                        Value = "",
                        ResolutionScale = 4
                    });
                }
                else
                {
                    // Values outside operating hours are blanked only when neither bound is
                    // midnight. With 09:00–21:00, hours 8 and 22 are cleared; with the 00:00–23:59
                    // fallback nothing is. Comparison is by Hour, so 21:00 stays inside.
                    if (optDay.StartTime.ToString("HH:mm:ss") != "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") != "00:00:00")
                    {
                        if (tmpCurrentHour.Hour < optDay.StartTime.Hour || tmpCurrentHour.Hour > optDay.EndTime.Hour)
                        {
                            tmpRaster.Value = "";
                        }
                    }
                    // A HeatmapCounting of -1 adds nothing. Hours whose value was just blanked
                    // still add their counting. The compound assignment in each branch already
                    // updates tmCounting.
                    tmCounting = tmpRaster.HeatmapCounting == -1 ? tmCounting += 0 : tmCounting += tmpRaster.HeatmapCounting;
                    day.CounterData.Add(new HeatmapDataHourly
                    {
                        CameraID = Counters.ID,
                        date = tmpCurrentHour.ToString("ddd dd/MM"),
                        ValueDateTimeDT = tmpCurrentHour,
                        ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss"),
                        Value = tmpRaster.Value,
                        ResolutionScale = 4
                    });
                }
            }

            SiteCounterHourlyHeatmapData heatmapList = new SiteCounterHourlyHeatmapData();
            heatmapList.CameraID = Counters.ID;
            heatmapList.CameraName = Counters.CameraName;
            heatmapList.Data = new List<SummaryHourlyVM>();
            // Follows the raster slot rules but runs whether or not any readings were found, so
            // every operating hour gets a summary, all zeros when missing. EndTime may already
            // have been moved at the raster step; setting it again from StartTime gives the same
            // value.
            if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
            {
                optDay.EndTime = optDay.StartTime.AddDays(1);
                for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour < optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                {
                    // Matched by time of day and camera; Find returns the first entry when a time
                    // repeats.
                    SummaryHourlyVM tmpData = data.Find(w => (w.ValueDateTime.TimeOfDay == tmpCurrentHour.TimeOfDay) && (w.CameraId == Counters.ID));
                    if (tmpData != null)
                    {
                        heatmapList.Data.Add(tmpData);
                    }
                    else
                    {
                        SummaryHourlyVM tmpHeatmapData = new SummaryHourlyVM();
                        tmpHeatmapData.CameraId = Counters.ID;
                        tmpHeatmapData.HeatMapAvgDwell = 0;
                        tmpHeatmapData.HeatMapAvgDwellMin = 0;
                        tmpHeatmapData.HeatMapPassBy = 0;
                        tmpHeatmapData.HeatMapStay = 0;
                        tmpHeatmapData.ROIHeatMapAvgDwell = 0;
                        tmpHeatmapData.ROIHeatMapAvgDwellMin = 0;
                        tmpHeatmapData.ROIHeatMapPassBy = 0;
                        tmpHeatmapData.ROIHeatMapStay = 0;
                        tmpHeatmapData.CustomerServiceHeatMapAvgDwell = 0;
                        tmpHeatmapData.ROICustomerServiceHeatMapAvgDwell = 0;
                        tmpHeatmapData.StaffRespondTime = 0;
                        tmpHeatmapData.StaffServeTime = 0;
                        tmpHeatmapData.CustomerServiceHeatMapAvgDwellMin = 0;
                        tmpHeatmapData.ROICustomerServiceHeatMapAvgDwellMin = 0;
                        tmpHeatmapData.StaffRespondTimeMin = 0;
                        tmpHeatmapData.StaffServeTimeMin = 0;
                        tmpHeatmapData.ValueDateTime = tmpCurrentHour;
                        tmpHeatmapData.ValueDateTimeString = tmpCurrentHour.ToString("HH:mm:ss");
                        heatmapList.Data.Add(tmpHeatmapData);
                    }
                }
            }
            else
            {
                for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour <= optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                {
                    SummaryHourlyVM tmpData = data.Find(w => (w.ValueDateTime.TimeOfDay == tmpCurrentHour.TimeOfDay) && (w.CameraId == Counters.ID));
                    if (tmpData != null)
                    {
                        heatmapList.Data.Add(tmpData);
                    }
                    else
                    {
                        SummaryHourlyVM tmpHeatmapData = new SummaryHourlyVM();
                        tmpHeatmapData.CameraId = Counters.ID;
                        tmpHeatmapData.HeatMapAvgDwell = 0;
                        tmpHeatmapData.HeatMapAvgDwellMin = 0;
                        tmpHeatmapData.HeatMapPassBy = 0;
                        tmpHeatmapData.HeatMapStay = 0;
                        tmpHeatmapData.ROIHeatMapAvgDwell = 0;
                        tmpHeatmapData.ROIHeatMapAvgDwellMin = 0;
                        tmpHeatmapData.ROIHeatMapPassBy = 0;
                        tmpHeatmapData.ROIHeatMapStay = 0;
                        tmpHeatmapData.CustomerServiceHeatMapAvgDwell = 0;
                        tmpHeatmapData.ROICustomerServiceHeatMapAvgDwell = 0;
                        tmpHeatmapData.StaffRespondTime = 0;
                        tmpHeatmapData.StaffServeTime = 0;
                        tmpHeatmapData.CustomerServiceHeatMapAvgDwellMin = 0;
                        tmpHeatmapData.ROICustomerServiceHeatMapAvgDwellMin = 0;
                        tmpHeatmapData.StaffRespondTimeMin = 0;
                        tmpHeatmapData.StaffServeTimeMin = 0;
                        tmpHeatmapData.ValueDateTime = tmpCurrentHour;
                        tmpHeatmapData.ValueDateTimeString = tmpCurrentHour.ToString("HH:mm:ss");
                        heatmapList.Data.Add(tmpHeatmapData);
                    }
                }
            }

            // Create a "day" data
            day.DailyTotalHeatmapCounting = (int)tmCounting;
            // Raster data ends up ordered by time of day; LINQ ordering is stable, so readings
            // sharing a time keep their earlier order.
            day.CounterData = day.CounterData.OrderBy(o => o.ValueDateTimeDT).ToList();
            day.CounterRasterData = day.CounterRasterData.OrderBy(o => o.CameraID).ThenBy(o => o.ValueDateTimeDT.TimeOfDay).ToList();
            day.CounterHourlyHeatmapData.Add(heatmapList);

            // result now refers to day, so the fields set below land on that object.
            result = day;

            result.siteOperatingStartTime = optDay.StartTime.TimeOfDay.ToString();
            // TimeSpan renders as hh:mm:ss. A full day reports its end as 23:00:00, the last
            // hourly slot; otherwise the stored end is used, for example 23:59:00 for the
            // fallback.
            result.siteOperatingEndTime = (optDay.StartTime.TimeOfDay.ToString() == "00:00:00" && optDay.EndTime.TimeOfDay.ToString() == "00:00:00") ? "23:00:00" : optDay.EndTime.TimeOfDay.ToString(); ;

            List<string> siteOperatingHourList = new List<string>();
            // Labels come from tmpSelectedOptHour, whose EndTime was not moved. HH:00 keeps the
            // hour and writes literal zeros for minutes. 09:00–21:00 gives 13 labels; the
            // 00:00–23:59 fallback gives 24, 00:00 to 23:00, because the next step passes 23:59;
            // 00:00–00:00 also gives 24.
            if (tmpSelectedOptHour.StartTime.ToString("HH:mm:ss") == "00:00:00" && tmpSelectedOptHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
            {
                tmpSelectedOptHour.EndTime = tmpSelectedOptHour.StartTime.AddDays(1);
                for (DateTime tmpCurrentHour = tmpSelectedOptHour.StartTime; tmpCurrentHour < tmpSelectedOptHour.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                {
                    siteOperatingHourList.Add(tmpCurrentHour.ToString("HH:00"));
                }
            }
            else
            {
                for (DateTime tmpCurrentHour = tmpSelectedOptHour.StartTime; tmpCurrentHour <= tmpSelectedOptHour.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                {
                    siteOperatingHourList.Add(tmpCurrentHour.ToString("HH:00"));
                }
            }
            result.siteOperatingHourList = siteOperatingHourList;

            result.thisCounterDailyMaxHeatValue = counterMaxValue;

            JavaScriptSerializer serializer = new JavaScriptSerializer();
            // The cap is raised to Int32.MaxValue because raster frames and per-hour lists can
            // build a long string; above the default cap Serialize throws.
            serializer.MaxJsonLength = Int32.MaxValue;

            // BranchFootfallData gets a new, empty JsonResult rather than being left unset.
            result.BranchFootfallData = new JsonResult();

            var r = result;

            // The serialized text is returned directly with an application/json content type, so
            // the serializer settings above apply.
            var result1 = new ContentResult
            {
                Content = serializer.Serialize(r),
                ContentType = "application/json"
            };
            return result1;
        }
    }
}
