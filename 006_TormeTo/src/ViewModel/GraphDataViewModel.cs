using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Footfall totals of the chosen sites or counters by month, week, day and hour.
    /// </summary>
    public class GraphDataViewModel
    {
        public List<MonthlyData> MonthlyData { get; set; }
        public List<WeeklyData> WeeklyData { get; set; }
        public List<DailyData> DailyData { get; set; }
        public List<HourlyData> HourlyData { get; set; }
    }
}
