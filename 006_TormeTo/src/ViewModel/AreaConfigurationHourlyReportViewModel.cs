using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// In and out counts of one area for one hour.
    /// </summary>
    public class AreaConfigurationHourlyReportViewModel
    {
        public long AreaId { get; set; }
        public string AreaName { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int Hour { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
    }
}
