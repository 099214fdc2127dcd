using System.Collections.Generic;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A dashboard widget as the page posts it: its place on the page, the report it belongs to
    /// and, when a report is made from the dashboard, the report's name, date range (dd/MM/yyyy)
    /// and the widgets moved into it; CustomDashboardWidgetAction says whether the posted widgets are updated or deleted.
    /// </summary>
    public class CustomDashboardWidgetViewModel
    {
        public long ID { get; set; }
        public long ReportId { get; set; }
        public string ReportName { get; set; }
        public int CustomDashboardWidgetAction { get; set; }
        public long WidgetWidth { get; set; }
        public long WidgetHeight { get; set; }
        public long WidgetX { get; set; }
        public long WidgetY { get; set; }
        public long WidgetPagePlacement { get; set; }
        public string ReportDateRangeStartString { get; set; }
        public string ReportDateRangeEndString { get; set; }
        public bool IsAlwaysLatestDateRange { get; set; }
        public List<long> WidgetIdList { get; set; }
    }

    /// <summary>A custom metrics report as the page posts it: its name, type and whole widget set.</summary>
    public class CustomMetricsReportViewModel
    {
        public string ReportName { get; set; }
        public Enums.ReportType ReportType { get; set; }
        public List<CustomDashboardWidget> WidgetSettingList { get; set; }
    }
}
