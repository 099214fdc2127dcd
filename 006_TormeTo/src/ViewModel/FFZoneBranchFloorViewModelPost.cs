/*
 * Carries a posted zone: IDs, floor plan and branch, name, stats, top and left axis positions as
 * strings, and entrance and deleted flags.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFZoneBranchFloorViewModelPost
    {
        public int Id { get; set; }
        public int FloorPlan { get; set; }
        public int BranchId { get; set; }
        public string Name { get; set; }
        public string Stats { get; set; }
        public string TopAxis { get; set; }
        public string LeftAxis { get; set; }
        public Boolean IsEntrance { get; set; }
        public Boolean IsDeleted { get; set; }
    }
}
