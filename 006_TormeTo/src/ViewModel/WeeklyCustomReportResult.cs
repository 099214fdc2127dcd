using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>Totals of a custom summary report, with its weeks and its report by week, day and hour.</summary>
    public class WeeklyCustomReportResult
    {
        public long CounterIn { get; set; }
        public long CounterOut { get; set; }
        public long CounterOT { get; set; }
        public List<FFCameraCountingValueWeekViewModel> FFCameraCountingValueWeek { get; set; } = new List<FFCameraCountingValueWeekViewModel>();
        public CounterReport CounterReport { get; set; }
    }
}
