using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>One grouping (hourly, minutes, daily) of a full report.</summary>
    public class ReportSummarySection<T>
    {
        public List<T> ReportSummary { get; set; } = new List<T>();
        public List<CounterValue> CounterValues { get; set; } = new List<CounterValue>();
    }
}
