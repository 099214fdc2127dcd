using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>A counter report summed by week, by day and by hour of day.</summary>
    public class CounterReport
    {
        public List<CounterReportSummaryWeek> CounterReportSummaryWeek { get; set; }
        public List<CounterReportSummaryDaily> CounterReportSummaryDaily { get; set; }
        public List<CounterReportSummaryHourly> CounterReportSummaryHourly { get; set; }
    }
}
