using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Entries and exits of a branch's door counters summed at one point in time (KPI1 of the
    /// data manager).
    /// </summary>
    public class CountingCameraVM
    {
        public DateTime DateTime { get; set; }
        public int TotalInCount { get; set; }
        public int TotalOutCount { get; set; }
    }
}
