/*
 * Describes one floor of a branch for the heatmap dashboard: layout image URL and ratio, order,
 * floor plan, zones split into allocated and unallocated, and counters split into left and right
 * lists.
 */
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Floor Viewmodel use to display on site dashboard (heatmap)
    /// </summary>
    public class FFBranchFloorViewModel
    {

        public long ID { get; set; }
        public string Name { get; set; }
        public string Abbreviation { get; set; }
        public string LayoutURL { get; set; }
        public double Ratio { get; set; }
        public int Order { get; set; }
        public long BranchId { get; set; }
        public string SiteFloorPlanName { get; set; }
        
        public List<FFZoneViewModel> AllocatedZoneVMs { get; set; }
        public List<FFZoneViewModel> UnAllocatedZoneVMs { get; set; }
        public List<FFCameraViewModel> AllocatedCounterLeftVMs { get; set; }
        public List<FFCameraViewModel> AllocatedCounterRightVMs { get; set; }
        /// <summary>
        /// Zones is separate from the allocated and unallocated zone lists; nothing here keeps them
        /// consistent.
        /// </summary>
        public List<FFZoneViewModel> Zones { get; set; }
        public int TotalOutsidetraffic { get; set; }
        public long FloorPlanID { get; set; }
        public string FloorPlanName { get; set; }
        public string FloorName { get; set; }
        public int FloorOrder { get; set; }
        /// <summary>
        /// Separate from FloorOrder and from Order above; none of the three is derived from
        /// another.
        /// </summary>
        public int OriginalFloorOrder { get; set; }

    }
}
