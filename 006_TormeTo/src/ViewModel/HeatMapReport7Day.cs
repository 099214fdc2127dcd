using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One day of the last-seven-days heat map report: the day and the per-camera heat map rows.
    /// </summary>
    public class HeatMapReport7Day
    {
        public string Day { get; set; }
        public string DayOfWeek { get; set; }
        public List<SummaryHourlyVM> Items { get; set; }
    }
}
