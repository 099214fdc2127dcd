/*
 * Builds a JSON view model of camera heat values over a date range, grouped by the floor plans of
 * a branch, for a region tag, a single branch or the whole company. It parses the two dates and
 * chooses camera IDs and opening hours by scope, then loads each camera's raw heat readings. For
 * each camera it builds an hour-by-hour series, one highest pass-by entry per day and, for zone
 * representative cameras, one summary row per day, all trimmed to the opening hours. The
 * per-camera results are then attached to the floors of branchId by matching floor order and name,
 * and the result is serialized. branchOperatingHourList is shared state that every later per-day
 * and per-hour step reads by weekday.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// The dates are read day-first, with a month-first retry; a non-empty selectedRegionID
        /// takes precedence over branchId, and a branchId of 0 or -1 with no region selects the
        /// whole company.
        /// </summary>
        [HttpGet]
        public ContentResult GetFloorHeatmapWeeklyData(string sDate, string eDate, string selectedRegionID = "", long branchId = 0)
        {
            // Filled here in region or company scope; in branch scope it is replaced further down
            // by the ordered IDs of selectedCameraInfo.
            List<long> tmpCameraIDList = new List<long>();

            List<HeatmapCounterHourly> tmpHeatmapCounterHourlyList = new List<HeatmapCounterHourly>();
            var tmpStartDate = sDate;

            DateTime start = new DateTime();
            DateTime end = new DateTime();
            // Both dates are parsed with one pattern, and if either throws, both are parsed again
            // month-first; a failure in the retry propagates out of the action.
            try
            {
                start = DateTime.ParseExact(tmpStartDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                end = DateTime.ParseExact(eDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }
            catch
            {
                start = DateTime.ParseExact(tmpStartDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                end = DateTime.ParseExact(eDate, "MM/dd/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }

            // end ends up two days past eDate's midnight: one day from the parse block and one
            // here. For example, if sDate and eDate are the same day D, start is D 00:00 and end
            // is D+2 00:00. The daily loops run while below end minus one day, so they cover only
            // D, and the hourly loop at the end of the per-camera work covers 48 hours.
            end = end.AddDays(1);

            List<FFCamera> selectedCameraInfo = new List<FFCamera>();
            List<FFCameraZoneViewModel> counterZoneList = new List<FFCameraZoneViewModel>();
            List<long> tmpSelectedBranches = new List<long>();
            // Loaded for branchId first; region scope widens it with each tagged branch's hours,
            // branch scope reloads it, and company scope keeps it as loaded.
            List<FFBranchOperatingHourViewModel> branchOperatingHourList = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);

            string regionalMessageText = "";

            // Copies the start weekday's opening hours when present; Day is set to the start
            // weekday either way.
            FFBranchOperatingHourViewModel optDay = branchOperatingHourList.Find(w => (int)start.DayOfWeek == w.Day);
            FFBranchOperatingHour firstOptDay = new FFBranchOperatingHour();
            if (optDay != null)
            {
                firstOptDay.StartTime = optDay.StartTime;
                firstOptDay.EndTime = optDay.EndTime;
            }
            firstOptDay.Day = (int)start.DayOfWeek;

            // Determine selected region or branch and if not both -1 then all data by company element
            List<FFCamera> selectedCamerasList = new List<FFCamera>();
            List<FFBranch> allBranchesInSelectedRegion = new List<FFBranch>();
            var tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);

            var _companySetting = companySettingService.GetCompanySetting(s => s.CompanyId == tmpCompany.ID);

            FinancialYearVM financialWeekList = GetFinancialWeekList(start, _companySetting);


            // Region scope: a branch belongs to the region when it carries a site tag whose
            // tagName equals selectedRegionID.
            if (selectedRegionID != "")
            {
                regionalMessageText = "(" + selectedRegionID + ")";

                // Every branch of the company is checked one at a time with a tag query per
                // branch, so this costs one query per branch.
                allBranchesInSelectedRegion = ffBranchService.GetBranches(w => w.CompanyId == tmpCompany.ID).ToList();
                var zoneSiteIDList = allBranchesInSelectedRegion.Select(x => x.ID);
                foreach (var tmpSiteID in zoneSiteIDList)
                {
                    var matchedSiteTags = siteTagService.GetSiteTags(w => w.tagName == selectedRegionID && w.branchID == tmpSiteID).Select(x => x.branchID).ToList();
                    // A branch with several matching tags is added once per tag, and its cameras
                    // and hours are then processed that many times.
                    tmpSelectedBranches.AddRange(matchedSiteTags);
                }

                List<FFBranchOperatingHourViewModel> tmpOperatingHoursList = new List<FFBranchOperatingHourViewModel>();
                foreach (var regionalSiteID in tmpSelectedBranches)
                {
                    var tmpCameraList = ffCameraService.GetCameras(w => w.BranchId == regionalSiteID).ToList();
                    selectedCamerasList.AddRange(tmpCameraList);

                    tmpOperatingHoursList = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(regionalSiteID);
                    // The first tagged branch whose list is reached while the running list is
                    // empty supplies it outright; later branches can only widen it.
                    if (branchOperatingHourList.Count == 0)
                    {
                        branchOperatingHourList = tmpOperatingHoursList;
                    }
                    else
                    {
                        // Merges by list position, not by the Day field, so both lists are assumed
                        // to be in the same day order. For example, 09:00-18:00 merged with
                        // 08:00-17:00 becomes 08:00-18:00.
                        for (int i = 0; i < branchOperatingHourList.Count && i < tmpOperatingHoursList.Count; i++)
                        {
                            // Only the time of day of zeroTime is used, which is always midnight,
                            // so entries whose start or end is midnight (the 24-hour marker) never
                            // change the merged hours.
                            DateTime zeroTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);
                            if (tmpOperatingHoursList[i].StartTime.TimeOfDay != zeroTime.TimeOfDay && tmpOperatingHoursList[i].EndTime.TimeOfDay != zeroTime.TimeOfDay)
                            {
                                if (tmpOperatingHoursList[i].StartTime < branchOperatingHourList[i].StartTime) branchOperatingHourList[i].StartTime = tmpOperatingHoursList[i].StartTime;
                                if (tmpOperatingHoursList[i].EndTime > branchOperatingHourList[i].EndTime) branchOperatingHourList[i].EndTime = tmpOperatingHoursList[i].EndTime;
                            }
                        }
                    }
                }

                tmpCameraIDList = selectedCamerasList.Select(x => x.ID).ToList();
            }
            else if (branchId != 0 && branchId != -1)
            {
                // Branch scope: only selectedCameraInfo is filled here; tmpCameraIDList is rebuilt
                // from it once the zone lookups are done.
                branchOperatingHourList = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);

                regionalMessageText = "(" + ffBranchService.GetBranchByBranchId(branchId).BranchName + ")";

                selectedCameraInfo = ffCameraService.GetCameras(w => w.BranchId == branchId).ToList();
            }
            else
            {
                // Company scope takes camera IDs from every camera of the company.
                regionalMessageText = "(" + companyService.GetCompany(MyHelper.CompanyCode).CompanyName + ")";

                tmpCameraIDList = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).Select(x => x.ID).ToList();
            }
            // Floors always come from branchId, whatever the scope, highest Order first; the floor
            // plans in the output follow this order.
            var branchFloors = ffBranchFloorService.GetMany(w => w.BranchId == branchId).Select(x => x).OrderByDescending(X => X.Order).ToList();

            // Cameras without a parent camera; the joins below keep only summary rows that belong
            // to these cameras.
            var tmpCounterList = selectedCameraInfo.Where(x => !x.ParentCameraID.HasValue).Select(s => s).ToList();

            var zoneIDList = tmpCounterList.Select(x => x.ManualZoneID).Distinct().ToList();

            // Zone names are fetched once for all distinct ManualZoneID values and matched in
            // memory afterwards.
            counterZoneList = ffCameraZoneService.GetFFCameraZoneByManualZoneID(zoneIDList);

            // Accumulator across all cameras: CounterDetails, the raw readings and the on-the-hour
            // readings. The per-camera objects below are carved out of it by CameraID.
            HeatmapCounterHourly tmpHeatmapCounterHourly = new HeatmapCounterHourly();
            tmpHeatmapCounterHourly.CounterDetails = new List<FFCameraViewModel>();
            tmpHeatmapCounterHourly.CounterData = new List<HeatmapDataHourly>();
            tmpHeatmapCounterHourly.CounterRasterData = new List<HeatmapDataHourly>();
            tmpHeatmapCounterHourly.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();

            if (selectedCameraInfo.Count > 0)
            {
                // Branch scope order is floor order first, then zone representatives before the
                // other cameras on the same floor.
                tmpCameraIDList = selectedCameraInfo.OrderBy(x => x.SiteFloorOrder).ThenByDescending(x => x.IsZoneRep).Select(s => s.ID).ToList();
            }
            foreach (var camID in tmpCameraIDList)
            {
                // The zone is matched by comparing against the string form of the camera's
                // ManualZoneID, and the name is empty when no zone matches.
                var tmpCounterDetail = (selectedCameraInfo.Where(w => w.ID == camID).Select(s => s)).Select(s => new FFCameraViewModel
                {
                    ID = s.ID,
                    CameraName = s.CameraName,
                    IsZoneRep = s.IsZoneRep,
                    CounterZoneName = counterZoneList.Find(p => p.ManualZoneID == s.ManualZoneID.ToString()) != null ? counterZoneList.Find(p => p.ManualZoneID == s.ManualZoneID.ToString()).ZoneName : "",
                    SiteFloorPlanName = s.SiteFloorPlanName,
                    SiteFloorOrder = s.SiteFloorOrder
                }).ToList();
                tmpHeatmapCounterHourly.CounterDetails.AddRange(tmpCounterDetail);

                //Get raw data then filter all by operating hours below
                var tmpEDateEndOfDay = end.AddDays(-1);
                // tmpEDateEndOfDay is the midnight after eDate, so the query covers start through
                // the whole of eDate, sorted by time.
                var tmpCounterRasterData = ffCameraHeatValueService.GetMany(h => h.CameraId == camID && h.ValueDateTime >= start && h.ValueDateTime < tmpEDateEndOfDay).Select(t => new HeatmapDataHourly { CameraID = t.CameraId, date = t.ValueDateTime.ToString("ddd dd/MM"), ValueDateTimeDT = t.ValueDateTime, ValueDateTime = t.ValueDateTime.ToString("HH:mm:ss"), Value = t.Value }).OrderBy(x => x.ValueDateTimeDT).ToList();
                tmpHeatmapCounterHourly.CounterRasterData.AddRange(tmpCounterRasterData);

                // Keeps only readings stamped exactly on an hour from start through end. A reading
                // at 10:30 stays in CounterRasterData but never reaches CounterData.
                for (var d = start; d <= end; d = d.AddHours(1))
                {
                    var tmpHourData = tmpCounterRasterData.Where(x => x.ValueDateTimeDT == d).Select(s => s).ToList();
                    tmpHeatmapCounterHourly.CounterData.AddRange(tmpHourData);
                }
            }

            // One maximum across the raw values of all cameras, reported as
            // SiteDailyMaxHeatmapValue.
            var tmpCounterMaxValue = ffCameraHeatValueService.GetMaxValueFromRawHeatDataList(tmpHeatmapCounterHourly.CounterRasterData.Select(h => h.Value).ToList());

            var summaryHourlyHeatmapCount = ffCameraHeatValueService.GetBranchHeatmapHourlyData(tmpCameraIDList, start, end).OrderBy(w => w.CameraId).ThenBy(w => w.ValueDateTime).ToList();

            // One summary row per camera and timestamp; because the grouping keeps the source
            // order, the first row in the camera-then-time ordering wins.
            var hourlyHeatmapByCounter = summaryHourlyHeatmapCount
                .Join(tmpCounterList, s => s.CameraId, c => c.ID, (s, c) => s)
                .GroupBy(s => new { s.CameraId, s.ValueDateTime })
                .Select(grp => grp.First())
                .OrderBy(s => s.ValueDateTimeString).ThenBy(s => s.CameraId).ThenBy(s => s.ValueDateTime).ToList();

            // One row per time string and timestamp across cameras; after the camera ordering
            // above, the kept row is the one from the lowest CameraId.
            var hourlyHeatmapByTime = summaryHourlyHeatmapCount
                .Join(tmpCounterList, s => s.CameraId, c => c.ID, (s, c) => s)
                .GroupBy(s => new { s.ValueDateTimeString, s.ValueDateTime })
                .Select(grp => grp.First())
                .OrderBy(s => s.ValueDateTimeString).ThenBy(s => s.CameraId).ThenBy(s => s.ValueDateTime).ToList();

            // The per-camera results and the floor lists below follow this name order.
            tmpHeatmapCounterHourly.CounterDetails = tmpHeatmapCounterHourly.CounterDetails.OrderBy(x => x.CameraName).ToList();

            foreach (var counter in tmpHeatmapCounterHourly.CounterDetails)
            {
                HeatmapCounterHourly counterHeatmapHourly = new HeatmapCounterHourly();
                counterHeatmapHourly.CounterDetails = new List<FFCameraViewModel>();
                counterHeatmapHourly.CounterDetails.Add(counter);
                counterHeatmapHourly.CounterRasterData = new List<HeatmapDataHourly>();
                counterHeatmapHourly.CounterDailyRasterData = new List<HeatmapDataHourly>();
                counterHeatmapHourly.CounterData = new List<HeatmapDataHourly>();
                counterHeatmapHourly.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();
                counterHeatmapHourly.IsZoneRep = counter.IsZoneRep;
                counterHeatmapHourly.DailyTotalHeatmapCounting = 0;
                counterHeatmapHourly.HighestDailyTrafficHeatmapCount = new List<SummaryHourlyVM>();
                // Sum of HeatmapCounting over the hours that have a reading, truncated to int
                // after the hourly loop.
                double dailyTotalHeatmapCounting = 0;
                List<HeatmapDataHourly> thisDayCounter = new List<HeatmapDataHourly>();

                var tmpReportStart = start;

                // One pass per day from start through eDate, since end minus one day is the
                // midnight after eDate.
                while (tmpReportStart < (end.AddDays(-1)))
                {

                    optDay = branchOperatingHourList.Find(w => (int)tmpReportStart.DayOfWeek == w.Day);
                    // A day whose hours are both midnight counts as open all day and matches
                    // readings by weekday only, so a range longer than a week pulls in every date
                    // with that weekday. Other days keep readings of that date whose hour lies
                    // between the start hour and the end hour inclusive; 09:00-18:30 keeps hours 9
                    // to 18.
                    if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                    {//start and end at 0 means open 24 hours in that day
                        thisDayCounter = tmpHeatmapCounterHourly.CounterRasterData.Where(x => x.CameraID == counter.ID && x.ValueDateTimeDT.DayOfWeek == tmpReportStart.DayOfWeek).ToList();
                    }
                    else
                    {
                        thisDayCounter = tmpHeatmapCounterHourly.CounterRasterData.Where(x => x.CameraID == counter.ID && x.ValueDateTimeDT.Date == tmpReportStart.Date && x.ValueDateTimeDT.Hour >= optDay.StartTime.Hour && x.ValueDateTimeDT.Hour <= optDay.EndTime.Hour).ToList();
                    }

                    // All-zero placeholder entry, added only on days where this camera has no
                    // readings in the window.
                    var tmpHeatmapCounter = new SummaryHourlyVM
                    {
                        CameraId = counter.ID,
                        ValueDateTime = tmpReportStart,
                        ValueDateTimeString = tmpReportStart.ToString("ddd dd/MM"),
                        HeatMapAvgDwell = 0,
                        HeatMapAvgDwellMin = 0,
                        HeatMapPassBy = 0,
                        HeatMapStay = 0,

                        ROIHeatMapAvgDwell = 0,
                        ROIHeatMapAvgDwellMin = 0,
                        ROIHeatMapPassBy = 0,
                        ROIHeatMapStay = 0,

                        CustomerServiceHeatMapAvgDwell = 0,
                        ROICustomerServiceHeatMapAvgDwell = 0,
                        StaffRespondTime = 0,
                        StaffServeTime = 0,
                        CustomerServiceHeatMapAvgDwellMin = 0,
                        ROICustomerServiceHeatMapAvgDwellMin = 0,
                        StaffRespondTimeMin = 0,
                        StaffServeTimeMin = 0,
                    };

                    // Placeholder raster entry stamped at the day's midnight, used when no raster
                    // reading can stand for the day.
                    var tmpHeatmapDataHourlyDummyValue = new HeatmapDataHourly
                    {
                        CameraID = counter.ID,
                        x = 0,
                        y = 0,
                        Value = "[{'y': 0, 'x': 0, 'value': 0}]",
                        ValueDateTimeDT = tmpReportStart,
                        date = tmpReportStart.ToString("ddd dd/MM"),
                        ValueDateTime = tmpReportStart.ToString("HH:mm:ss")
                    };


                    // With readings, the day's entry is the summary hour with the highest
                    // HeatMapPassBy in the whole calendar day. When no summary row exists, nothing
                    // is added to HighestDailyTrafficHeatmapCount for that day, so that list can
                    // be shorter than the number of days.
                    if (thisDayCounter.Count > 0)
                    {
                        List<HeatmapDataHourly> tmpCounterDataHourly = new List<HeatmapDataHourly>();
                        foreach (var d in thisDayCounter)
                        {
                            tmpCounterDataHourly.Add(new HeatmapDataHourly { CameraID = counter.ID, date = d.ValueDateTimeDT.ToString("ddd dd/MM"), ValueDateTimeDT = d.ValueDateTimeDT, ValueDateTime = d.ValueDateTimeDT.ToString("HH:mm:ss"), Value = d.Value });
                        }

                        List<SummaryHourlyVM> highestTrafficHour = new List<SummaryHourlyVM>();
                        var tmpReportStartNextDay = tmpReportStart.AddDays(1);
                        highestTrafficHour = hourlyHeatmapByCounter.Where(w => w.CameraId == counter.ID && w.ValueDateTime >= tmpReportStart && w.ValueDateTime < tmpReportStartNextDay)
                                .OrderByDescending(x => x.HeatMapPassBy).ToList();

                        if (highestTrafficHour.Count != 0)
                        {
                            counterHeatmapHourly.HighestDailyTrafficHeatmapCount.Add(highestTrafficHour.First());
                            // The raster entry must have exactly the same timestamp as the busiest
                            // summary hour, otherwise the placeholder is used.
                            var tmpHighestTrafficHourTmp = tmpCounterDataHourly.Find(w => w.ValueDateTimeDT == highestTrafficHour.First().ValueDateTime);
                            if (tmpHighestTrafficHourTmp != null)
                            {
                                counterHeatmapHourly.CounterDailyRasterData.Add(tmpHighestTrafficHourTmp);
                            }
                            else
                            {
                                counterHeatmapHourly.CounterDailyRasterData.Add(tmpHeatmapDataHourlyDummyValue);
                            }
                        }
                        else
                        {
                            counterHeatmapHourly.CounterDailyRasterData.Add(tmpHeatmapDataHourlyDummyValue);
                        }

                    }
                    else
                    {
                        counterHeatmapHourly.HighestDailyTrafficHeatmapCount.Add(tmpHeatmapCounter);
                        counterHeatmapHourly.CounterDailyRasterData.Add(tmpHeatmapDataHourlyDummyValue);
                    }

                    tmpReportStart = tmpReportStart.AddDays(1);
                }
                #region Set measurement start and end (Begin) - Determine CounterData data set
                // Produces exactly one entry per hour from start up to end, giving 24 entries per
                // day, including the extra day past eDate. Hours without an on-the-hour reading
                // get an empty Value.
                var tmpCurrentHour = start;
                while (tmpCurrentHour < end)
                {
                    var tmpCurrentHourData = tmpHeatmapCounterHourly.CounterData.Find(w => w.CameraID == counter.ID && w.ValueDateTimeDT == tmpCurrentHour);
                    if (tmpCurrentHourData == null)//No data set for this particular day
                    {
                        counterHeatmapHourly.CounterData.Add(new HeatmapDataHourly { CameraID = counter.ID, date = tmpCurrentHour.ToString("ddd dd/MM"), ValueDateTimeDT = tmpCurrentHour, ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss"), Value = "", });
                    }
                    else//Day have data set
                    {
                        optDay = branchOperatingHourList.Find(w => (int)tmpCurrentHour.DayOfWeek == w.Day);
                        // Blanking applies only when neither the opening nor the closing time is
                        // midnight. It writes to the reading object itself, which is the same
                        // instance held in CounterRasterData.
                        if (optDay.StartTime.ToString("HH:mm:ss") != "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") != "00:00:00")
                        {
                            if (tmpCurrentHour.Hour < optDay.StartTime.Hour || tmpCurrentHour.Hour > optDay.EndTime.Hour)
                            {
                                tmpCurrentHourData.Value = "";
                            }
                        }
                        // A HeatmapCounting of -1 counts as 0, and hours blanked for being outside
                        // opening hours are still added.
                        dailyTotalHeatmapCounting += tmpCurrentHourData.HeatmapCounting == -1 ? 0 : tmpCurrentHourData.HeatmapCounting;
                        counterHeatmapHourly.CounterData.Add(new HeatmapDataHourly { CameraID = counter.ID, date = tmpCurrentHour.ToString("ddd dd/MM"), ValueDateTimeDT = tmpCurrentHour, ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss"), Value = tmpCurrentHourData.Value });
                    }

                    tmpCurrentHour = tmpCurrentHour.AddHours(1);
                }
                #endregion Set measurement start and end (End)

                #region Heatmap Caoching by site for dashboard detail data preparation
                SiteCounterHourlyHeatmapData tmpSiteCounterHourlyHeatmapData = new SiteCounterHourlyHeatmapData();
                tmpSiteCounterHourlyHeatmapData.CameraID = counter.ID;
                tmpSiteCounterHourlyHeatmapData.CameraName = counter.CameraName;
                tmpSiteCounterHourlyHeatmapData.Data = new List<SummaryHourlyVM>();

                // Only zone representative cameras get daily summary rows; other cameras carry an
                // empty Data list.
                if (counterHeatmapHourly.IsZoneRep)
                {
                    counterHeatmapHourly.CounterDetails.First().CounterZoneName = counterZoneList.Find(w => w.ManualZoneID == counter.ManualZoneID) != null ? counterZoneList.Find(w => w.ManualZoneID == counter.ManualZoneID).ZoneName : "";

                    List<SummaryHourlyVM> thisDaySummary = new List<SummaryHourlyVM>();
                    var tmpCounterCurrentHour = start;
                    while (tmpCounterCurrentHour < (end.AddDays(-1)))
                    {
                        optDay = branchOperatingHourList.Find(w => (int)tmpCounterCurrentHour.DayOfWeek == w.Day);
                        DateTime tmpThisDayStartHour = new DateTime();
                        DateTime tmpThisDayEndHour = new DateTime();

                        // An all-day window is midnight up to the next midnight, excluded.
                        // Otherwise the window runs from opening to closing time with both ends
                        // included, down to the minute.
                        if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                        {//start and end at 0 means open 24 hours in that day
                            tmpThisDayStartHour = new DateTime(tmpCounterCurrentHour.Year, tmpCounterCurrentHour.Month, tmpCounterCurrentHour.Day, 0, 0, 0);
                            tmpThisDayEndHour = tmpThisDayStartHour.AddDays(1);
                            // The rows come from hourlyHeatmapByTime, which spans all parentless
                            // cameras, so they are not limited to this camera.
                            thisDaySummary = hourlyHeatmapByTime.Where(w => w.ValueDateTime >= tmpThisDayStartHour && w.ValueDateTime < tmpThisDayEndHour).ToList();
                        }
                        else
                        {
                            tmpThisDayStartHour = new DateTime(tmpCounterCurrentHour.Year, tmpCounterCurrentHour.Month, tmpCounterCurrentHour.Day, optDay.StartTime.Hour, optDay.StartTime.Minute, 0);
                            tmpThisDayEndHour = new DateTime(tmpCounterCurrentHour.Year, tmpCounterCurrentHour.Month, tmpCounterCurrentHour.Day, optDay.EndTime.Hour, optDay.EndTime.Minute, 0);
                            thisDaySummary = hourlyHeatmapByTime.Where(w => w.ValueDateTime >= tmpThisDayStartHour && w.ValueDateTime <= tmpThisDayEndHour).ToList();
                        }

                        // Grouping by weekday leaves at most one row per day, namely the first in
                        // hourlyHeatmapByTime's ordering.
                        thisDaySummary = thisDaySummary.GroupBy(x => x.ValueDateTime.DayOfWeek).Select(s => s.FirstOrDefault()).ToList();
                        if (thisDaySummary.Count != 0)
                        {
                            tmpSiteCounterHourlyHeatmapData.Data.AddRange(thisDaySummary);
                        }
                        else
                        {
                            // Zero placeholder for a day with no summary row; unlike the daily
                            // placeholder above, its string is formatted as a time of day.
                            var tmpHeatmapCounter = new SummaryHourlyVM
                            {
                                CameraId = counter.ID,
                                HeatMapAvgDwell = 0,
                                HeatMapAvgDwellMin = 0,
                                HeatMapPassBy = 0,
                                HeatMapStay = 0,

                                ROIHeatMapAvgDwell = 0,
                                ROIHeatMapAvgDwellMin = 0,
                                ROIHeatMapPassBy = 0,
                                ROIHeatMapStay = 0,

                                CustomerServiceHeatMapAvgDwell = 0,
                                ROICustomerServiceHeatMapAvgDwell = 0,
                                StaffServeTime = 0,
                                StaffRespondTime = 0,
                                CustomerServiceHeatMapAvgDwellMin = 0,
                                ROICustomerServiceHeatMapAvgDwellMin = 0,
                                StaffServeTimeMin = 0,
                                StaffRespondTimeMin = 0,
                                ValueDateTime = tmpCounterCurrentHour,
                                ValueDateTimeString = tmpCounterCurrentHour.ToString("HH:mm:ss")
                            };
                            tmpSiteCounterHourlyHeatmapData.Data.Add(tmpHeatmapCounter);
                        }
                        tmpCounterCurrentHour = tmpCounterCurrentHour.AddDays(1);
                    }
                }


                #endregion Heatmap Caoching by site for dashboard detail data preparation

                // The fractional part of the summed count is dropped.
                counterHeatmapHourly.DailyTotalHeatmapCounting = (int)dailyTotalHeatmapCounting;
                counterHeatmapHourly.CounterData = counterHeatmapHourly.CounterData.OrderBy(x => x.ValueDateTimeDT).ToList();
                if (counterHeatmapHourly.CounterRasterData.Count != 0)
                {
                    counterHeatmapHourly.CounterDailyRasterData = counterHeatmapHourly.CounterDailyRasterData.OrderBy(x => x.CameraID).ThenBy(x => x.ValueDateTimeDT).ToList();
                }

                counterHeatmapHourly.CounterHourlyHeatmapData.Add(tmpSiteCounterHourlyHeatmapData);
                tmpHeatmapCounterHourlyList.Add(counterHeatmapHourly);
            }

            // The floor plan URL defaults to the application root plus FloorPlan and LayoutURL.
            // When the media lookup on the current domain finds the asset, its own domain and path
            // replace it.
            string currentHippoURL = xServerCheckSvc.getCurrentDomainWithPort();
            SiteFloorDataListViewModel tmpSite1FloorDataListViewModel = new SiteFloorDataListViewModel();
            tmpSite1FloorDataListViewModel.siteFloorPlan = new List<SiteFloorPlanViewModel>();
            tmpSite1FloorDataListViewModel.SiteCountersHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();
            foreach (var floor in branchFloors)
            {
                SiteFloorPlanViewModel tmpSiteFloorPlanViewModel = new SiteFloorPlanViewModel();
                tmpSiteFloorPlanViewModel.SiteFloorPlanCounter = new List<HeatmapCounterHourly>();

                foreach (var counter in tmpHeatmapCounterHourlyList)
                {
                    // A camera is attached to a floor only when both order and plan name match;
                    // cameras matching no floor of branchId are left out of the output.
                    if (counter.CounterDetails.First().SiteFloorOrder == floor.Order && counter.CounterDetails.First().SiteFloorPlanName == floor.SiteFloorPlanName)
                    {
                        tmpSiteFloorPlanViewModel.SiteFloorPlanCounter.Add(counter);
                        // The zone representative summary rows of each attached camera are also
                        // collected site-wide.
                        tmpSite1FloorDataListViewModel.SiteCountersHourlyHeatmapData.AddRange(counter.CounterHourlyHeatmapData);
                    }
                }

                var tmpMediaAsset = xServerCheckSvc.getMediaAsset(currentHippoURL, "FloorPlan/" + floor.LayoutURL);

                tmpSiteFloorPlanViewModel.floorPlanOrder = floor.Order;
                tmpSiteFloorPlanViewModel.floorPlanName = floor.SiteFloorPlanName;

                tmpSiteFloorPlanViewModel.floorPlanURL = string.Concat(xServerCheckSvc.formatSelectedDomain(Helper.Utility.Root()), "/FloorPlan/", floor.LayoutURL);
                if(tmpMediaAsset.mediaExist)
                {
                    tmpSiteFloorPlanViewModel.floorPlanURL = string.Concat(xServerCheckSvc.formatSelectedDomain(tmpMediaAsset.mediaLocatedDomain), tmpMediaAsset.mediaPath);
                }

                tmpSite1FloorDataListViewModel.siteFloorPlan.Add(tmpSiteFloorPlanViewModel);
            }

            tmpSite1FloorDataListViewModel.siteOperatingStartTime = start.ToString("yyyy-MM-dd");
            // end minus two days is eDate itself, so the reported end is the last requested day.
            tmpSite1FloorDataListViewModel.siteOperatingEndTime = end.AddDays(-2).ToString("yyyy-MM-dd");
            List<string> tmpSiteOperatingStringDateList = new List<string>();

            //From start date to end date
            for (DateTime date = start; date <= end.AddDays(-2); date = date.AddDays(1))
            {
                tmpSiteOperatingStringDateList.Add(date.ToString("yyyy-MM-dd"));
            }
            tmpSite1FloorDataListViewModel.siteOperatingDayList = tmpSiteOperatingStringDateList;
            // Counts the cameras that are not zone representatives across all collected details.
            tmpSite1FloorDataListViewModel.numberOfCounter = tmpHeatmapCounterHourly.CounterDetails.Where(s => s.IsZoneRep == false).ToList().Count;

            tmpSite1FloorDataListViewModel.SiteDailyMaxHeatmapValue = tmpCounterMaxValue;

            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            // JavaScriptSerializer rejects output longer than its MaxJsonLength, and the hourly
            // data for many cameras can exceed the default.
            jsSerializer.MaxJsonLength = Int32.MaxValue;
            return new ContentResult { Content = jsSerializer.Serialize(tmpSite1FloorDataListViewModel), ContentType = "application/json" };
           
        }
    }
}
