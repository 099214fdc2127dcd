using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// In and out counts of one area for one day (the hourly rows summed).
    /// </summary>
    public class AreaConfigurationDailyReportViewModel
    {
        public long AreaId { get; set; }
        public string AreaName { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
    }
}
