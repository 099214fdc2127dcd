/*
 * Groups one branch's weekly comparison rows under its ID and name, one entry per week.
 */
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class OverallComparisonViewModelCombine
    {
        public long BranchId { get; set; }
        public string BranchName { get; set; }
        public List<WeeklyOverallComparisonViewModel> WeekOverallData { get; set; }
    }
}
