using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The area counting of a branch for one day: its hours, hourly and daily rows, and the most and
    /// least visited areas (Report/GetAreaDailyCounting).
    /// </summary>
    public class TaskAreaViewModel
    {
        public bool IsSuccessful { get; set; }
        public string ErrorMessage { get; set; }
        public List<int> HourList { get; set; }
        public List<AreaConfigurationHourlyReportViewModel> AreaConfigHourlyList { get; set; }
        public List<AreaConfigurationDailyReportViewModel> AreaConfigDailyList { get; set; }
        public List<AreaConfigurationDailyReportViewModel> MostPopular { get; set; }
        public List<AreaConfigurationDailyReportViewModel> LeastPopular { get; set; }
    }
}
