/*
 * Execution statistic for one controller and method name pair, with a time-taken figure and a run
 * count, both long.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class MethodExecutionDetail
    {
        [Key]
        public long ID { get; set; }
        public string ControllerName { get; set; }
        public string MethodName { get; set; }
        public long TimeTaken { get; set; }
        public long ExecutedCount { get; set; }
    }
}
