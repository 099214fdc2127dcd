/*
 * Data holders for heatmap and zone reports: hourly heatmap rows, per-counter hourly summaries,
 * zone traffic by hour and by week, and the DrillDown link record. HeatmapCounterHourly covers
 * several counters, using FFCameraViewModel details and one SiteCounterHourlyHeatmapData per
 * camera. HeatmapSingleCounterHourly covers one FFCamera and adds site hours, product dwell data
 * and a prepared JsonResult. ZoneCounterHourly groups this year's and last year's weekly zone rows
 * with one ZoneDataChangesWeekly of change figures.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.ViewModel
{
    public class HeatmapCounterHourly
    {
        public List<HeatmapDataHourly> CounterData { get; set; }
        public List<HeatmapDataHourly> CounterRasterData { get; set; }
        public List<HeatmapDataHourly> CounterDailyRasterData { get; set; }
        public List<SummaryHourlyVM> HighestDailyTrafficHeatmapCount { get; set; }
        public List<FFCameraViewModel> CounterDetails { get; set; }
        public int DailyTotalHeatmapCounting { get; set; }
        public List<SiteCounterHourlyHeatmapData> CounterHourlyHeatmapData { get; set; }
        public bool IsZoneRep { get; set; }

        
    }

    public class HeatmapSingleCounterHourly
    {
        public List<HeatmapDataHourly> CounterDailyRasterData { get; set; }
        public List<HeatmapDataHourly> CounterData { get; set; }
        public List<HeatmapDataHourly> CounterRasterData { get; set; }
        public List<SummaryHourlyVM> HighestDailyTrafficHeatmapCount { get; set; }
        public FFCamera CounterDetails { get; set; }
        public int DailyTotalHeatmapCounting { get; set; }
        public List<SiteCounterHourlyHeatmapData> CounterHourlyHeatmapData { get; set; }
        /// <summary>
        /// Opening times are strings and siteOperatingHourList is a separate list; nothing here
        /// builds the list from the start and end values.
        /// </summary>
        public string siteOperatingStartTime { get; set; }
        public string siteOperatingEndTime { get; set; }
        public List<string> siteOperatingHourList { get; set; }
        /// <summary>
        /// An MVC JsonResult kept as a property, so this model carries an already built action
        /// result rather than raw footfall rows.
        /// </summary>
        public JsonResult BranchFootfallData { get; set; }

        public int thisCounterDailyMaxHeatValue { get; set; }
        public List<ProductDwellTimeViewModel> ProductDwellDataOutput { get; set; }
        public List<EslTagViewModel> ProductList { get; set; }
    }

    public class SiteCounterHourlyHeatmapData
    {
        public string CameraName { get; set; }
        public long CameraID { get; set; }
        public List<SummaryHourlyVM> Data { get; set; }
    }

    public class HeatmapDataHourly
    {
        public Int64 CameraID { get; set; }
        public DateTime ValueDateTimeDT { get; set; }
        public string ValueDateTime { get; set; }
        public Int32 HeatmapCounting { get; set; }
        public Double ValueOut { get; set; }
        public double rate { get; set; }
        public double third { get; set; }
        public string date { get; set; }
        /// <summary>
        /// x, y, Value and ResolutionScale describe a heat reading, and ThisHourMaxValue is kept
        /// beside them; the class does not compute that maximum.
        /// </summary>
        public int x { get; set; }
        public int y { get; set; }
        public string Value { get; set; }
        public int ResolutionScale { get; set; }
        public int ThisHourMaxValue { get; set; }
        /// <summary>
        /// Each CustomerService, ROI and Staff figure has a separate Min-suffixed member. They are
        /// set independently, and nothing here converts one into the other.
        /// </summary>
        public double CustomerServiceHeatMapAvgDwell { get; set; }
        public double ROICustomerServiceHeatMapAvgDwell { get; set; }
        public double StaffRespondTime { get; set; }
        public double StaffServeTime { get; set; }
        public double CustomerServiceHeatMapAvgDwellMin { get; set; }
        public double ROICustomerServiceHeatMapAvgDwellMin { get; set; }
        public double StaffRespondTimeMin { get; set; }
        public double StaffServeTimeMin { get; set; }
        public string ESLPosition { get; set; }
    }

    public class ZoneCounterHourly
    {
        public List<ZoneDataHourly> CounterHourlyData { get; set; }
        public List<ZoneDataWeekly> CounterThisYearWeeklyData { get; set; }
        public List<ZoneDataWeekly> CounterLastYearWeeklyData { get; set; }
        /// <summary>
        /// A single object rather than a list, holding the change figures between the this-year and
        /// last-year weekly lists; it is not computed from them here.
        /// </summary>
        public ZoneDataChangesWeekly ChangesTwoYearsWeeklyData { get; set; }
        public List<ZoneDataHourly> ZoneCounterData { get; set; }

        public List<FFCameraViewModel> CounterDetails { get; set; }
        public int DailyTotalHeatmapCounting { get; set; }
        /// <summary>
        /// Weekday and weekend profiles are separate lists of hourly rows, and nothing here splits
        /// ZoneCounterData into them.
        /// </summary>
        public List<ZoneDataHourly> WeekdaysTrafficProfile { get; set; }
        public List<ZoneDataHourly> WeekendsTrafficProfile { get; set; }
        public bool IsZoneRep { get; set; }
    }

    public class ZoneDataHourly
    {
        public Int64 CameraID { get; set; }
        public DateTime ValueDateTimeDT { get; set; }
        public string ValueDateTime { get; set; }
        public Int32 HeatmapCounting { get; set; }
        /// <summary>
        /// OutsideTraffic is Int32 here but Double in ZoneDataWeekly, so only the weekly rows can
        /// hold fractional values.
        /// </summary>
        public Int32 OutsideTraffic { get; set; }
        public double AverageOutsideTraffic { get; set; }
        public double VisitDuration { get; set; }
        public int ReturningRate { get; set; }
        public Double ValueOut { get; set; }
        public double rate { get; set; }
        public double third { get; set; }
        public string date { get; set; }
        public int x { get; set; }
        public int y { get; set; }
        public string Value { get; set; }
    }

    public class ZoneDataWeekly
    {
        public Int64 CameraID { get; set; }
        public DateTime ValueDateTimeDT { get; set; }
        public string ValueDateTime { get; set; }
        public Int32 HeatmapCounting { get; set; }
        public Double OutsideTraffic { get; set; }
        public double VisitDuration { get; set; }
        public double AverageVisitDuration { get; set; }
        public int ReturningRate { get; set; }
        public double AverageReturningRate { get; set; }
        public Double ValueOut { get; set; }
        public double rate { get; set; }
        public double third { get; set; }
        public string date { get; set; }
        public int x { get; set; }
        public int y { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// ManualZoneID is a string and exists only on the weekly row, not on ZoneDataHourly.
        /// </summary>
        public string ManualZoneID { get; set; }

    }

    public class ZoneDataChangesWeekly
    {
        public Int64 CameraID { get; set; }
        public double ChangesOfOutsideTraffic { get; set; }
        public double ChangesOfVisitDuration { get; set; }
        public double ChangesOfReturningRate { get; set; }
    }

    /// <summary>
    /// Link record used by AnalyticsData.DrillDowns and AnalyticsMet.DrillDown. Start and End are
    /// strings, so their format is set by whoever fills them, while Param is an int.
    /// </summary>
    public class DrillDown
    {
        public string Start { get; set; }
        public string End { get; set; }
        public int Param { get; set; }
        public string Selector { get; set; }
        public string URL { get; set; }
    }
}
