/*
 * Gathers the site heatmap dashboard's inputs: floor plans and their zones, counters, operating
 * hours for the day and per weekday, hour and day labels, per-counter hourly heatmap data, maximum
 * heatmap values and product dwell output.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Use to display on site dashboard (heatmap)
    /// </summary>
    public class SiteFloorDataListViewModel
    {

        public List<SiteFloorPlanViewModel> siteFloorPlan { get; set; }
        public List<SiteFloorPlanViewModel> siteFloorPlanZone { get; set; }
        public List<FFCameraViewModel> CounterList { get; set; }
        public string siteOperatingStartTime { get; set; }
        public string siteOperatingEndTime { get; set; }

        /// <summary>
        /// Weekly start and end times are parallel lists; nothing here checks they have equal
        /// length.
        /// </summary>
        public List<string> siteWeeklyOperatingStartTime { get; set; }
        public List<string> siteWeeklyOperatingEndTime { get; set; }

        public List<string> siteOperatingHourList { get; set; }
        public List<string> siteOperatingDayList { get; set; }
        public int numberOfCounter { get; set; }

        public List<SiteCounterHourlyHeatmapData> SiteCountersHourlyHeatmapData { get; set; }
        public List<HourlyMaxHeatmapValue> SiteHourlyMaxHeatmapValueList { get; set; }
        public List<WeeklyMaxHeatmapValue> SiteWeeklyMaxHeatmapValueList { get; set; }
        /// <summary>
        /// A single daily maximum, unlike the hourly and weekly maximum lists above.
        /// </summary>
        public int SiteDailyMaxHeatmapValue { get; set; }
        public List<ProductDwellTimeViewModel> ProductDwellDataOutput { get; set; }
    }
}
