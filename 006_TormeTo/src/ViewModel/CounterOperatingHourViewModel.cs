using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The operating hours a counter runs with, read back from its parameter status.
    /// </summary>
    public class CounterOperatingHourViewModel
    {
        public bool IsSuccessful { get; set; }
        public string LastUpdatedDateTimeString { get; set; }
        public string CounterSpecificOperatingHour { get; set; }
        public List<FFBranchOperatingHourViewModel> OperatingHourList { get; set; }
    }
}
