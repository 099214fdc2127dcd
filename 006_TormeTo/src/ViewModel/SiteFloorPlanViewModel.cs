/*
 * Holds one floor plan for the heatmap: order, name, image URL and domain, floor name and ID, with
 * hourly counter data and hourly zone data.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Use to display on site dashboard (heatmap)
    /// </summary>
    public class SiteFloorPlanViewModel
    {
        public int floorPlanOrder { get; set; }
        public string floorPlanName { get; set; }
        public string floorPlanURL { get; set; }
        public string floorPlanDomain { get; set; }
        public string floorName { get; set; }
        public long floorPlanID { get; set; }

        public List<HeatmapCounterHourly> SiteFloorPlanCounter { get; set; }
        public List<ZoneCounterHourly> SiteFloorPlanCounterZone { get; set; }
    }
}
