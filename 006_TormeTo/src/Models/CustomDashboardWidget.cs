/*
 * Describes one dashboard widget owned by a user. It holds the widget's name and function, its
 * size and grid position, CSS classes and HTML tag, page placement and controller, a linked
 * report, an optional date range, and custom metric settings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class CustomDashboardWidget
    {
        [Key]
        public long ID { get; set; }
        public string WidgetName { get; set; }
        public string WidgetFunctionName { get; set; }

        public long WidgetWidth { get; set; }
        public long WidgetHeight { get; set; }

        public long WidgetX { get; set; }
        public long WidgetY { get; set; }

        public long UserID { get; set; } // who owns this widget

        public string WidgetCSSClasses { get; set; }
        public string WidgetHTMLTag { get; set; }

        public long WidgetPagePlacement { get; set; }
        public string WidgetController { get; set; }

        public long ReportId { get; set; }

        /// <summary>
        /// Both ends of the date range are nullable, so a widget can be stored without a fixed
        /// range.
        /// </summary>
        public DateTime? WidgetDateRangeStart { get; set; }
        public DateTime? WidgetDateRangeEnd { get; set; }

        /// <summary>
        /// The two metric function names and the goal name and value belong with this flag. They
        /// are plain columns, and nothing here requires them to be filled.
        /// </summary>
        public bool IsCustomMetricWidget { get; set; }
        public string CustomMetric1FunctionName { get; set; }
        public string CustomMetric2FunctionName { get; set; }
        public string CustomMetricGoalFunctionName { get; set; }
        public int CustomMetricGoalValue { get; set; }
        public int DataSettingsLevel { get; set; }
        public string OverrideDataID { get; set; }
        public int OverrideDataIDType { get; set; }
        public string WidgetContent { get; set; }
        public string WidgetId { get; set; }
    }
}
