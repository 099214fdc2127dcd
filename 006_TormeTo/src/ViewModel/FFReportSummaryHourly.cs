using System;

namespace TormeTo.ViewModel
{
    /// <summary>One hour of a counter's full report; the values are null for an unavailable hour.</summary>
    public class FFReportSummaryHourly
    {
        public DateTime DateTime { get; set; }
        public int? ValueIn { get; set; }
        public int? ValueOut { get; set; }
        public int? OutsideTraffic { get; set; }
        public double? ReportAccuracy { get; set; }
        public bool IsInaccurate { get; set; }
        public ReportConstants.TimePeriod Period { get; set; }
    }
}
