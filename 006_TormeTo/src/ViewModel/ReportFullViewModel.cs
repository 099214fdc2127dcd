using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>A counter report over a time frame, by hour, by hour from minutes, and by day.</summary>
    public class ReportFullViewModel
    {
        public ReportSummarySection<FFReportSummaryHourly> Hourly { get; set; } = new ReportSummarySection<FFReportSummaryHourly>();
        public ReportSummarySection<FFReportSummaryMinutes> Minute { get; set; } = new ReportSummarySection<FFReportSummaryMinutes>();
        public ReportSummarySection<FFReportSummaryDaily> Daily { get; set; } = new ReportSummarySection<FFReportSummaryDaily>();
    }
}
