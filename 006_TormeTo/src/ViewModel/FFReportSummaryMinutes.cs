using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One hour of a counter's full report built from its minute values; CalculatedHourlyDown
    /// when some minutes of the hour are missing.
    /// </summary>
    public class FFReportSummaryMinutes
    {
        public DateTime DateTime { get; set; }
        public int? ValueIn { get; set; }
        public int? ValueOut { get; set; }
        public int? OutsideTraffic { get; set; }
        public bool IsInaccurate { get; set; }
        public bool CalculatedHourlyDown { get; set; }
        public ReportConstants.TimePeriod Period { get; set; }
    }
}
