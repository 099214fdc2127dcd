/*
 * Attaches one metric, held as a plain MetricID, to a custom dashboard widget through a foreign
 * key, together with a function name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class WidgetMetricSet
    {
        [Key]
        public long ID { get; set; }
        public string FunctionName { get; set; }
        public long CustomDashboardWidgetID { get; set; }
        [ForeignKey("CustomDashboardWidgetID")]
        public virtual CustomDashboardWidget CustomDashboardWidget { get; set; }
        public long MetricID { get; set; }
    }
}
