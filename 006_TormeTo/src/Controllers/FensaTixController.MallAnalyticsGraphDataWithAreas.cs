/*
 * Builds the chart series for the mall analytics page as JSON. It works out a scope level (site,
 * counter, corridor, area or zone) from whichever id is set, collects that scope's cameras and
 * their branches' operating hours, and loads hourly, daily or heatmap rows for them. Each row is
 * read by reflection, because the services return different types, and is merged into one time
 * bucket keyed by its label. Buckets that hold several rows have their rate fields averaged.
 * Missing hours, days or weeks are filled with empty rows, and the list is sorted before it is
 * returned.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        //Analytics Page
        public JsonResult AnalyticsAIONewMall(string startDate, string endDate, int param, long branchId = 0, long cameraId = 0, string selectedRegionID = "", long areaId = 0, string dateType = "none", long Time = 0, long corridor = 0, long zone = 0)
        {
            // Company settings supply the first day of the week, the fiscal week anchor date and
            // the date format used both to parse the incoming dates and to label the buckets.
            var companySetting = companySettingService.GetCompanySetting(w => w.Company.CompanyCode == MyHelper.CompanyCode);
            var firstdayofweek = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), companySetting.FirstDayOfWeek);

            // Parsing checks for "monthFirst", and any other setting is read as day-first. The
            // display format below checks for "dateFirst" instead, so a setting that matches
            // neither parses day-first but displays month-first.
            var fiscalWeekStartingDate = DateTime.ParseExact(companySetting.FinancialWeekDate, companySetting.DateFormat == "monthFirst" ? "MM/dd/yyyy" : "dd/MM/yyyy", null);

            string shortDateFormat = companySetting.DateFormat == "dateFirst" ? "dd/MM/yyyy" : "MM/dd/yyyy";
            // Keeping the first eight characters drops two year digits, so "dd/MM/yyyy" becomes
            // "dd/MM/yy".
            shortDateFormat = shortDateFormat.Substring(0, 8);

            DateTime start = companySetting.DateFormat == "monthFirst" ? DateTime.ParseExact(startDate, "MM/dd/yyyy", null) : DateTime.ParseExact(startDate, "dd/MM/yyyy", null);
            // One day is added so every range below can be half-open, [start, end). With an
            // endDate of 5 March, end is 6 March 00:00, and all of 5 March is included.
            DateTime end = companySetting.DateFormat == "monthFirst" ? DateTime.ParseExact(endDate, "MM/dd/yyyy", null).AddDays(1) : DateTime.ParseExact(endDate, "dd/MM/yyyy", null).AddDays(1);

            // These numeric forms of the range are only used to filter daily summary rows, whose
            // Date field is a long.
            long startTimestamp = Utility.ConvertToTimestamp(start);
            long endTimestamp = Utility.ConvertToTimestamp(end);
            List<AnalyticsDataNew> data = new List<AnalyticsDataNew>();

            // The last decimal digit of param picks the bucket size: 1 is hourly, 2 is daily, 3 is
            // weekly. It also picks the label format: "HH:mm" for hourly, shortDateFormat plus the
            // weekday for daily, and the literal "Week" otherwise.
            int param_firstDigit = param % 10;
            string datetimeString = param % 10 == 1 ? "HH:mm" : param % 10 == 2 ? (shortDateFormat + " (ddd)") : "Week";
            int fiscalMonth = fiscalWeekStartingDate.Month;
            int fiscalDay = fiscalWeekStartingDate.Day;
            // param_lastDigit holds the first three characters of param's decimal text, so param
            // 1052 gives 105 (heatmap) with daily buckets. A param with fewer than three digits
            // makes Substring throw.
            int param_lastDigit = int.Parse(param.ToString().Substring(0, 3));

            // The first positive id wins, in the order branch, camera, corridor, area. If none of
            // them is set, the level falls to Zone.
            AnalyticsDataLevelMall level = branchId > 0 ? AnalyticsDataLevelMall.Site :
                                                    cameraId > 0 ? AnalyticsDataLevelMall.Counter :
                                                    corridor > 0 ? AnalyticsDataLevelMall.Corridor :
                                                    areaId > 0 ? AnalyticsDataLevelMall.Area : AnalyticsDataLevelMall.Zone;
            List<FFCamera> ffCameraByIds = new List<FFCamera>();
            string name;
            List<object> analyticsData = new List<object>();

            // Whatever the level, the result is a flat camera list. It is used for the display
            // name, the branch operating hours and the heatmap camera filter.
            switch (level)
            {
                case AnalyticsDataLevelMall.Site:
                    ffCameraByIds = ffCameraService.GetAllCamerasByBranchId(branchId).ToList();
                    break;
                case AnalyticsDataLevelMall.Counter:
                    ffCameraByIds = ffCameraService.GetCameras(w => w.ID == cameraId).ToList();
                    break;
                case AnalyticsDataLevelMall.Corridor:
                    // Corridor level uses the cameras attached to the first corridor whose Id
                    // matches.
                    ffCameraByIds = fFCorridorService.GetMany(w => w.Id == corridor).FirstOrDefault().FFCameras.ToList();
                    break;
                case AnalyticsDataLevelMall.Zone:
                    // Zone level finds the branch whose zones include the zone id and takes every
                    // camera of that branch.
                    ffCameraByIds = ffCameraService.GetAllCamerasByBranchId(ffBranchService.GetBranch(w => w.Zone.Select(s => s.ID).Contains(zone)).ID).ToList();
                    break;
                case AnalyticsDataLevelMall.Area:
                    // Area level goes from area config to camera line ids, then to camera ids,
                    // then to the cameras themselves.
                    var cameraLineID = areaConfigService.GetMany(w => w.AreaId == areaId).Select(s => s.CameraLineId).ToList();
                    var cameraID = cameraLineSettingService.GetMany(w => cameraLineID.Contains(w.ID)).Select(s => s.CameraId).ToList();
                    ffCameraByIds = ffCameraService.GetCameras(w => cameraID.Contains(w.ID)).ToList();
                    break;
            }
            // The label is the branch name, camera name or area name depending on which id is
            // non-zero. Corridor and zone scopes fall back to selectedRegionID as given.
            name = branchId != 0 ? ffCameraByIds.Select(s => s.BranchName).FirstOrDefault() : cameraId != 0 ? ffCameraByIds.Select(s => s.CameraName).FirstOrDefault() : areaId != 0 ? areaService.GetMany(w => w.Id == areaId).Select(s => s.Name).FirstOrDefault() : selectedRegionID;
           
            var allBranchID = ffCameraByIds.Select(s => s.BranchId);
            var allCameraID = ffCameraByIds.Select(s => s.ID).ToList();
            // Opening hours of every branch behind the cameras. They go to the heatmap service for
            // non-hourly buckets and build the per-weekday start hours used for hourly gap filling
            // and day-off marking.
            var ffbranchOpens = ffBranchOperatingHourService.GetBranchOperatingHour(w => allBranchID.Contains(w.BranchId)).ToList();

            // A prefix of 105 selects heatmap dwell data instead of traffic data.
            if (param_lastDigit == 105)
            {
                // Only cameras whose health-check usage type contains "heatmap", in any letter
                // case, are kept for the heatmap query.
                var allCameraWithHeatmap = counterHealthCheckService.GetCounterHealthChecks(ffCameraByIds.Select(s => s.Serial)).Where(w => w.UsageType.ToLower().Contains("heatmap")).Select(s => s.Serial);
                allCameraID = ffCameraByIds.Where(w => allCameraWithHeatmap.Contains(w.Serial)).Select(s => s.ID).ToList();
                // Hourly heatmap requests pass no opening hours. Daily and weekly requests pass
                // the branch hours.
                if (param_firstDigit == 1)
                    analyticsData.AddRange(ffCameraHeatValueService.GetHeatmapStay(allCameraID, start, end, null));
                else
                    analyticsData.AddRange(ffCameraHeatValueService.GetHeatmapStay(allCameraID, start, end, ffbranchOpens));
            }
            else
            {
                // Each level has its own source. Hourly (digit 1) asks for hourly rows, and every
                // other digit asks for daily rows, which are later grouped into day or week
                // buckets.
                switch (level)
                {
                    case AnalyticsDataLevelMall.Site:
                        // Site queries get end minus one day, which is the inclusive endDate as
                        // sent, while the counter and corridor filters use the exclusive end.
                        if (param_firstDigit == 1)
                            analyticsData.AddRange(ffbranchSummaryHourlyReportService.GetBranchHourlyWeeklyReportsBySelectedBranch(branchId, start, end.AddDays(-1), firstdayofweek));
                        else
                            analyticsData.AddRange(ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branchId, start, end.AddDays(-1)));
                        break;
                    case AnalyticsDataLevelMall.Counter:
                        // The hourly filter compares DateTime values. The daily filter compares
                        // the numeric timestamps built earlier.
                        if (param_firstDigit == 1)
                            analyticsData.AddRange(ffCameraHourlyValueService.GetMany(w => w.CameraId == cameraId && w.ValueTimestamp >= start && w.ValueTimestamp < end));
                        else
                            analyticsData.AddRange(ffReportSummaryDailyService.GetMany(w => w.CameraId == cameraId && w.Date >= startTimestamp && w.Date < endTimestamp));
                        break;
                    case AnalyticsDataLevelMall.Corridor:
                        if (param_firstDigit == 1)
                            analyticsData.AddRange(ffCameraHourlyValueService.GetMany(w => w.Camera.FFCorridors.Select(s => s.Id).Contains(corridor) && w.ValueTimestamp >= start && w.ValueTimestamp < end));
                        else
                            analyticsData.AddRange(ffReportSummaryDailyService.GetMany(w => w.Camera.FFCorridors.Select(s => s.Id).Contains(corridor) && w.Date >= startTimestamp && w.Date < endTimestamp));
                        break;
                    case AnalyticsDataLevelMall.Zone:
                        // Zone hourly data is asked for with the start date only, for the branch
                        // of the first camera, then filtered to the requested zone id.
                        if (param_firstDigit == 1)
                            analyticsData.AddRange(ffCompositeService.FilterZoneHourlyOperatingHours(ffCameraByIds.Select(s => s.BranchId).FirstOrDefault(), start).Where(w => w.ZoneID == zone));
                        else
                            analyticsData.AddRange(ffCompositeService.GetZoneDailyData(ffCameraByIds.Select(s => s.BranchId).FirstOrDefault(), start, end).Where(w => w.ZoneId == zone));
                        break;

                    case AnalyticsDataLevelMall.Area:
                        // Area data is asked for with granularity 1 for hourly and 2 otherwise, so
                        // weekly area charts are built from daily rows.
                        if (param_firstDigit == 1)
                            analyticsData.AddRange(ffCompositeService.GetAreaData(start, end, 1, 0, areaId, "", "").ToList());
                        else
                            analyticsData.AddRange(ffCompositeService.GetAreaData(start, end, 2, 0, areaId, "", "").ToList());
                        break;
                }
            }

            var groupOptr1 = ffbranchOpens.GroupBy(g => g.Day).ToList();
            // Opening hours are grouped per weekday. For each day it keeps the earliest start hour
            // and sets isDayOff when no entry for that day has isDayOff false.
            var startHour = groupOptr1.Select(x => x.OrderBy(o => o.StartTime.Hour)).Select(x => new { starthour = x.First().StartTime.Hour, day = x.First().Day, isDayOff = x.Where(w => w.isDayOff == false).Count() == 0 ? true : false }).ToList();

            // noReturn lives outside the loop and is only assigned for site or area rows that are
            // not hourly. In every other case it stays 0.
            double noReturn = 0;
            foreach (var item in analyticsData)
            {
                AnalyticsDataNew itemAnalyticsData = new AnalyticsDataNew();
                double temp = 0;
                int Total = 0;
                // Rows are untyped objects, so fields are read by name through reflection. A row
                // type without one of these properties contributes 0.
                int valueIn = item.GetType().GetProperty("ValueIn").IsNull() ? 0 : (int)item.GetType().GetProperty("ValueIn").GetValue(item, null);
                int duration15 = item.GetType().GetProperty("FifteenMinWifiCount").IsNull() ? 0 : (int)item.GetType().GetProperty("FifteenMinWifiCount").GetValue(item, null);
                int duration30 = item.GetType().GetProperty("ThirteenMinWifiCount").IsNull() ? 0 : (int)item.GetType().GetProperty("ThirteenMinWifiCount").GetValue(item, null);
                int durationover = item.GetType().GetProperty("OverWifiCount").IsNull() ? 0 : (int)item.GetType().GetProperty("OverWifiCount").GetValue(item, null);
                int heatmapstay = 0;
                // The bucket lookup rebuilds the label this row would carry and searches the
                // buckets already made. Only digits 1, 2 and 3 search. With any other digit the
                // fresh instance above is not null, so rows go to the merge branch and no bucket
                // is added.
                if (param_firstDigit == 1)
                {
                    // Hourly label example: a ValueDateTime of 09:00 gives "09:00 - 10:00".
                    itemAnalyticsData = data.Find(f => f.Datetime == ((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null)).ToString(datetimeString) + " - " + ((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null)).AddHours(1).ToString(datetimeString));
                }
                else if (param_firstDigit == 2)
                {
                    // Daily rows from summary services carry a numeric Date. Zone rows carry a
                    // ValueDateTime instead.
                    itemAnalyticsData = level != AnalyticsDataLevelMall.Zone ? itemAnalyticsData = data.Find(f => f.Datetime == Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)).ToString(datetimeString)) :
                                                                                         itemAnalyticsData = data.Find(f => f.Datetime == ((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null)).ToString(datetimeString));

                }
                else if (param_firstDigit == 3)
                {
                    // Weekly labels join the week text, the fiscal week number from the fiscal
                    // month and day, and the week's first date in shortDateFormat. Counter and
                    // zone rows take the date from Date, and the other levels from ValueDateTime.
                    itemAnalyticsData = level != AnalyticsDataLevelMall.Zone ? level != AnalyticsDataLevelMall.Counter ? data.Find(f => f.Datetime == Helper.Analytics.Analytics_Week + " " + Utility.GetWeekCount((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null), fiscalMonth, fiscalDay,firstdayofweek) + " (" + Utility.GetFirstDayOfWeekDate((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null), firstdayofweek).ToString(shortDateFormat) + ")")
                    : data.Find(f => f.Datetime == Helper.Analytics.Analytics_Week + " " + Utility.GetWeekCount(Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)), fiscalMonth, fiscalDay, firstdayofweek) + " (" + Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)), firstdayofweek).ToString(shortDateFormat) + ")")
                    : data.Find(f => f.Datetime == Helper.Analytics.Analytics_Week + " " + Utility.GetWeekCount(Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)), fiscalMonth, fiscalDay, firstdayofweek) + " (" + Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)), firstdayofweek).ToString(shortDateFormat) + ")");
                }

                if (param_lastDigit == 105)
                {
                    // Heatmap rows only feed HeatMapStay. The traffic rates below are skipped.
                    heatmapstay = (int)item.GetType().GetProperty("HeatMapStay").GetValue(item, null);
                }
                else
                {
                    if ((int)level == (int)AnalyticsDataLevelMall.Site && param_firstDigit != 1)
                    {
                        // Site daily or weekly returning share is WeeklyCustomer / (WeeklyCustomer
                        // + NewCustomer) × 100, or 0 when both are 0 or less. For example, 30 and
                        // 70 give 30.0.
                        noReturn = ((int)level == ((int)AnalyticsDataLevelMall.Site) && param_firstDigit != 1 ?
                        ((int)item.GetType().GetProperty("WeeklyCustomer").GetValue(item, null) <= 0 && (int)item.GetType().GetProperty("NewCustomer").GetValue(item, null) <= 0 ? 0 :
                        ((int)item.GetType().GetProperty("WeeklyCustomer").GetValue(item, null) / ((1d * (int)item.GetType().GetProperty("WeeklyCustomer").GetValue(item, null)) +
                        (1d * ((int)item.GetType().GetProperty("NewCustomer").GetValue(item, null)))) * 100)) :
                        0);
                        noReturn = Math.Round(noReturn, 2);
                    }
                    else if ((int)level == (int)AnalyticsDataLevelMall.Area && param_firstDigit != 1)
                    {
                        // Total is the sum of the three wifi dwell counts. It is only non-zero
                        // here, so the visit-duration split further down only produces values for
                        // area daily or weekly rows.
                        Total = (int)item.GetType().GetProperty("FifteenMinWifiCount").GetValue(item, null) + (int)item.GetType().GetProperty("ThirteenMinWifiCount").GetValue(item, null) + (int)item.GetType().GetProperty("OverWifiCount").GetValue(item, null);
                        noReturn = Math.Round((double)item.GetType().GetProperty("ReturningRate").GetValue(item, null), 2);
                    }

                    if ((int)level == (int)AnalyticsDataLevelMall.Counter && param_firstDigit == 1)
                    {
                        // Counter hourly turn-in rate is ValueIn / (ValueIn + OutsideTraffic) ×
                        // 100 when ValueIn is positive. For example, 20 in and 80 outside give
                        // 20.0.
                        temp = ((int)level == (int)AnalyticsDataLevelMall.Counter && param_firstDigit == 1 && (int)item.GetType().GetProperty("ValueIn").GetValue(item, null) > 0) ?
                         ((int)item.GetType().GetProperty("ValueIn").GetValue(item, null) / ((1d * (int)item.GetType().GetProperty("ValueIn").GetValue(item, null)) +
                         (1d * ((int)item.GetType().GetProperty("OutsideTraffic").GetValue(item, null)))) * 100) : 0;
                    }
                    else if ((int)level == (int)AnalyticsDataLevelMall.Site && param_firstDigit == 2)
                    {
                        // Site daily rows carry a ready-made TurnInRate. Site weekly rows leave
                        // temp at 0.
                        temp = (double)item.GetType().GetProperty("TurnInRate").GetValue(item, null);
                    }
                }

                // No bucket has this label yet, so a new one is created from this row with Count
                // 1.
                if (itemAnalyticsData == null)
                {
                    var datetime = "";
                    if (param_firstDigit == 1)
                    {
                        // Hourly label "HH:mm - HH:mm". Zone daily and weekly rows get their
                        // ValueDateTime formatted. In every other case this stays empty.
                        datetime = ((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null)).ToString(datetimeString) + " - " + ((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null)).AddHours(1).ToString(datetimeString);
                    }
                    else if (level == AnalyticsDataLevelMall.Zone)
                    {
                        datetime = ((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null)).ToString(datetimeString);
                    }
                    // Visit durations split valueIn by the wifi dwell proportions, and the last
                    // non-empty band takes the rounding remainder, so the bands add up to valueIn.
                    // For example, counts 2, 3 and 5 (Total 10) with valueIn 100 give 20, 30 and
                    // 100 − 30 − 20 = 50. DatetimeParse holds the key the gap-filling loops match
                    // on, and realDatetime the slot time the hourly fill matches on.
                    data.Add(new AnalyticsDataNew
                    {
                        DataDateTime = param_firstDigit == 1 || level == AnalyticsDataLevelMall.Zone ? (DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null) : Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)),
                        Name = name,
                        Datetime = param_firstDigit == 1 ? datetime :
                        param_firstDigit == 2 ? (level != AnalyticsDataLevelMall.Zone ? Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)).ToString(datetimeString) : ((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null)).ToString(datetimeString)) :
                        level != AnalyticsDataLevelMall.Zone ? Helper.AnalyticsMall.AnalyticsMall_Week + " " + Utility.GetWeekCount(Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)), fiscalMonth, fiscalDay, firstdayofweek) + " (" + Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)), firstdayofweek).ToString(shortDateFormat) + ")" :
                        param_firstDigit == 3 ? Helper.AnalyticsMall.AnalyticsMall_Week + " " + Utility.GetWeekCount((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null), fiscalMonth, fiscalDay, firstdayofweek) + " (" + Utility.GetFirstDayOfWeekDate((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null), firstdayofweek).ToString(shortDateFormat) + ")" : datetime,
                        DatetimeParse = param_firstDigit == 1 || level == AnalyticsDataLevelMall.Zone ? ((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null)).ToString(datetimeString) :
                        param_firstDigit == 2 ? Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)).ToString(datetimeString) :
                        Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)), firstdayofweek).ToString(shortDateFormat),
                        ValueIn = (item.GetType().GetProperty("ValueIn") != null) ? (int)item.GetType().GetProperty("ValueIn").GetValue(item, null) : 0,
                        ValueOut = (item.GetType().GetProperty("ValueOut") != null) ? (int)item.GetType().GetProperty("ValueOut").GetValue(item, null) : 0,
                        OutsideTraffic = (item.GetType().GetProperty("OutsideTraffic") != null) ? (int)item.GetType().GetProperty("OutsideTraffic").GetValue(item, null) : 0,
                        AverageVisitDuration = valueIn == 0 ? 0 : ((item.GetType().GetProperty("AverageVisitDuration") != null) ? (double)item.GetType().GetProperty("AverageVisitDuration").GetValue(item, null) : 0),
                        TurnInRate = Math.Round(temp, 2),
                        ReturningCust = valueIn == 0 ? 0 : Math.Round(noReturn, 2),
                        NewCust = valueIn == 0 ? 0 : Math.Round(100 - Math.Round(noReturn, 2), 2),
                        HeatMapStay = heatmapstay,
                        VisitDuration15 = Total > 0 ? (duration30 == 0 && durationover == 0 ? valueIn : Math.Round((1d * duration15 / Total) * valueIn)) : 0,
                        VisitDuration30 = Total > 0 ? durationover == 0 ? valueIn - Math.Round((1d * duration15 / Total) * valueIn) : Math.Round((1d * duration30 / Total) * valueIn) : 0,
                        VisitDurationOver = Total > 0 ? durationover > 0 ? valueIn - Math.Round((1d * duration30 / Total) * valueIn) - Math.Round((1d * duration15 / Total) * valueIn) : 0 : 0,

                        TotalSales = (int)level == (int)AnalyticsDataLevelMall.Site ? Math.Round((double)item.GetType().GetProperty("SalesAmount").GetValue(item, null), 2) : 0,
                        AverageSalesVolume = (int)level == (int)AnalyticsDataLevelMall.Site ? Math.Round((double)item.GetType().GetProperty("AverageAmount").GetValue(item, null), 2) : 0,
                        SalesConversion = (int)level == (int)AnalyticsDataLevelMall.Site ? Math.Round((double)item.GetType().GetProperty("SalesConversion").GetValue(item, null), 2) : 0,
                        TransactionCount = (int)level == (int)AnalyticsDataLevelMall.Site ? (int)item.GetType().GetProperty("TransactionCount").GetValue(item, null) : 0,
                        Time = Time,
                        realDatetime = param_firstDigit == 1 || level == AnalyticsDataLevelMall.Zone ? ((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null)) :
                                        param_firstDigit == 2 ? Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)), firstdayofweek) :
                                        Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)),
                        Day = (int)(param_firstDigit == 1 || level == AnalyticsDataLevelMall.Zone ? calendar.GetDayOfWeek((DateTime)item.GetType().GetProperty("ValueDateTime").GetValue(item, null)) : calendar.GetDayOfWeek(Utility.ConvertToDateTime((long)item.GetType().GetProperty("Date").GetValue(item, null)))),
                        Count = 1
                    });
                }
                else
                {
                    // Merge step: counts and sales add up, while rate-like fields are added here
                    // and divided by Count after the loop.
                    itemAnalyticsData.ValueIn = (item.GetType().GetProperty("ValueIn") != null) ? itemAnalyticsData.ValueIn + (int)item.GetType().GetProperty("ValueIn").GetValue(item, null) : itemAnalyticsData.ValueIn;
                    itemAnalyticsData.ValueOut = (item.GetType().GetProperty("ValueOut") != null) ? itemAnalyticsData.ValueOut + (int)item.GetType().GetProperty("ValueOut").GetValue(item, null) : itemAnalyticsData.ValueOut;
                    // Area rows are skipped for OutsideTraffic.
                    itemAnalyticsData.OutsideTraffic = itemAnalyticsData.OutsideTraffic + (level != AnalyticsDataLevelMall.Area ? (int)item.GetType().GetProperty("OutsideTraffic").GetValue(item, null) : 0);
                    itemAnalyticsData.HeatMapStay = itemAnalyticsData.HeatMapStay + (int)item.GetType().GetProperty("HeatMapStay").GetValue(item, null);
                    // Only site and area daily or weekly buckets add dwell time, returning and new
                    // shares, and visit-duration bands. Area rows without AverageVisitDuration use
                    // AverageDwellTime.
                    if (((int)level == (int)AnalyticsDataLevelMall.Site || ((int)level == (int)AnalyticsDataLevelMall.Area)) && param_firstDigit != 1)
                    {
                        itemAnalyticsData.AverageVisitDuration = (item.GetType().GetProperty("AverageVisitDuration") != null) ? (double)item.GetType().GetProperty("AverageVisitDuration").GetValue(item, null) + itemAnalyticsData.AverageVisitDuration :
                            (level == AnalyticsDataLevelMall.Area) ? ((item.GetType().GetProperty("AverageDwellTime").IsNull() ? 0 : (int)item.GetType().GetProperty("AverageDwellTime").GetValue(item, null)) + itemAnalyticsData.AverageVisitDuration) : itemAnalyticsData.AverageVisitDuration;
                        itemAnalyticsData.ReturningCust = Math.Round(noReturn, 2) + Math.Round(itemAnalyticsData.ReturningCust, 2);
                        itemAnalyticsData.NewCust = Math.Round(100 - noReturn, 2) + Math.Round(itemAnalyticsData.NewCust, 2);

                        itemAnalyticsData.VisitDuration15 = itemAnalyticsData.VisitDuration15 + (Total > 0 ? (duration30 == 0 && durationover == 0 ? valueIn : Math.Round((1d * duration15 / Total) * valueIn)) : 0);
                        itemAnalyticsData.VisitDuration30 = itemAnalyticsData.VisitDuration30 + (Total > 0 ? durationover == 0 ? valueIn - Math.Round((1d * duration15 / Total) * valueIn) : Math.Round((1d * duration30 / Total) * valueIn) : 0);
                        itemAnalyticsData.VisitDurationOver = itemAnalyticsData.VisitDurationOver + (Total > 0 ? durationover > 0 ? valueIn - Math.Round((1d * duration30 / Total) * valueIn) - Math.Round((1d * duration15 / Total) * valueIn) : 0 : 0);

                    }

                    // Site buckets also add turn-in rate and the four sales figures.
                    if ((int)level == (int)AnalyticsDataLevelMall.Site)
                    {
                        itemAnalyticsData.TurnInRate = Math.Round(temp, 2) + Math.Round(itemAnalyticsData.TurnInRate, 2);
                        itemAnalyticsData.TotalSales = itemAnalyticsData.TotalSales + Math.Round((double)item.GetType().GetProperty("SalesAmount").GetValue(item, null), 2);
                        itemAnalyticsData.AverageSalesVolume = itemAnalyticsData.AverageSalesVolume + Math.Round((double)item.GetType().GetProperty("AverageAmount").GetValue(item, null), 2);
                        itemAnalyticsData.SalesConversion = itemAnalyticsData.SalesConversion + Math.Round((double)item.GetType().GetProperty("SalesConversion").GetValue(item, null), 2);
                        itemAnalyticsData.TransactionCount = itemAnalyticsData.TransactionCount + (int)item.GetType().GetProperty("TransactionCount").GetValue(item, null);
                    }
                    // Count records how many source rows were merged into this bucket. The
                    // averaging step divides by it.
                    itemAnalyticsData.Count = itemAnalyticsData.Count + 1;
                }
            }

            // In buckets built from several rows, four fields become means. For example,
            // ReturningCust 30 + 50 with Count 2 gives 40. Sales, counts and visit bands stay as
            // totals.
            data.Where(w => w.Count > 1).ToList().ForEach(e =>
            {
                e.TurnInRate = Math.Round(e.TurnInRate / e.Count, 2);
                e.AverageVisitDuration = Math.Round(e.AverageVisitDuration / e.Count, 2);
                e.ReturningCust = Math.Round(e.ReturningCust / e.Count, 2);
                e.NewCust = Math.Round(e.NewCust / e.Count, 2);
            });

            if (param_firstDigit == 1)
            {
                // Hourly charts start at the earliest bucket. With no data they start at start
                // plus the opening hour listed for start's weekday, and FirstOrDefault there
                // yields null when that weekday has no hours.
                var minDate = data.Count() > 0 ? data.Min(m => m.realDatetime) : start.AddHours(startHour.Where(w => w.day == (int)start.DayOfWeek).FirstOrDefault().starthour);
                DateTime loopEnd = minDate.AddDays(1);
                // Exactly 24 hourly slots from minDate, so a 09:00 start runs to 08:00 the next
                // day. Any slot with no bucket gets an empty row.
                for (var loop = minDate; loop < loopEnd; loop = loop.AddHours(1))
                {
                    var dataQuery = data.Find(f => f.realDatetime == loop);
                    if (dataQuery == null)
                    {
                        data.Add(new ViewModel.AnalyticsDataNew()
                        {
                            DataDateTime = loop,
                            Name = name,
                            Datetime = loop.ToString(datetimeString) + " - " + loop.AddHours(1).ToString(datetimeString),
                            DatetimeParse = loop.ToString(datetimeString),
                            Time = Time,
                            Day = (int)calendar.GetDayOfWeek(loop),
                            realDatetime = loop,
                            Count = 1,
                        });
                    }
                }
            }
            else if (param_firstDigit == 2)
            {
                // Every calendar day in [start, end) without a bucket gets an empty row, matched
                // by the formatted day string in DatetimeParse.
                for (DateTime loop = start; loop < end; loop = loop.AddDays(1))
                {
                    var dataQuery = data.Find(f => f.DatetimeParse == loop.ToString(datetimeString));
                    if (dataQuery == null)
                        data.Add(new ViewModel.AnalyticsDataNew()
                        {
                            DataDateTime = loop,
                            Name = name,
                            Datetime = loop.ToString(datetimeString),
                            DatetimeParse = loop.ToString(datetimeString),
                            Time = Time,
                            Day = (int)calendar.GetDayOfWeek(loop),
                            realDatetime = loop,
                            Count = 1,
                        });
                }
            }
            else if (param_firstDigit == 3)
            {
                // Weekly fill steps seven days at a time from start, so the slots follow start's
                // weekday.
                for (DateTime loop = start; loop < end; loop = loop.AddDays(7))
                {
                    // datetimeString is overwritten with each week's label for the rows made in
                    // this loop. Nothing after this loop reads it for hourly or daily output.
                    datetimeString = Helper.Analytics.Analytics_Week + " " + Utility.GetWeekCount(loop, fiscalMonth, fiscalDay, firstdayofweek) + " (" + Utility.GetFirstDayOfWeekDate(loop, firstdayofweek).ToString(shortDateFormat) + ")";
                    // An existing weekly bucket matches when its DatetimeParse, the week's first
                    // date in shortDateFormat, equals loop in the same format.
                    var dataFound = data.Find(f => f.DatetimeParse == loop.ToString(shortDateFormat));
                    if (dataFound == null)
                        data.Add(new ViewModel.AnalyticsDataNew()
                        {
                            DataDateTime = loop,
                            Name = name,
                            Datetime = loop.ToString(datetimeString),
                            DatetimeParse = loop.ToString(datetimeString),
                            realDatetime = Utility.GetFirstDayOfWeekDate(loop, firstdayofweek),
                            Time = Time,
                            Count = 1,
                        });
                }
            }

            // Hourly and zone series are sorted by bucket time, except area series.
            if ((param_firstDigit == 1 || level == AnalyticsDataLevelMall.Zone) && level != AnalyticsDataLevelMall.Area)
            {
                data = data.OrderBy(o => o.DataDateTime).ToList();
            }
            else if (param_firstDigit == 2 && level == AnalyticsDataLevelMall.Site)
                data.Where(w => startHour.Where(ww => ww.isDayOff == true).Select(s => s.day).Contains((int)DateTime.ParseExact(w.Datetime, datetimeString, null).DayOfWeek)).ToList().ForEach(e =>
                {
                    // On site daily charts, days the branch marks as fully off get −1 in and out.
                    // This keeps them apart from real zero-traffic days and from the zeroing
                    // below.
                    e.ValueIn = -1;
                    e.ValueOut = -1;
                });
            // Daily and weekly series are sorted by bucket time. This also re-sorts zone rows
            // already sorted above.
            if (param_firstDigit == 2 || param_firstDigit == 3)
                data = data.OrderBy(o => o.DataDateTime).ToList();
            data.ForEach(x =>
            {
                // A bucket with no entries has its derived rates and visit bands cleared, so
                // averages carried from merged rows do not show on empty slots. Rows set to −1
                // above keep theirs.
                if (x.ValueIn == 0)
                {
                    x.VisitDuration15 = 0;
                    x.VisitDuration30 = 0;
                    x.VisitDurationOver = 0;
                    x.AverageVisitDuration = 0;
                    x.NewCust = 0;
                    x.ReturningCust = 0;
                    x.TurnInRate = 0;
                }
            });
            // GET is allowed because the page reads this series with a GET request.
            return new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

    }
}
