using System.Collections.Generic;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>A branch's report values in the grouping asked for; the others stay null.</summary>
    public class BranchGroupedReports
    {
        public IEnumerable<FFCameraHourlyValue> Hourly { get; set; }
        public IEnumerable<FFCameraMinuteValue> Minute { get; set; }
        public IEnumerable<FFCameraDayValue> Daily { get; set; }
    }
}
