using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    /// <summary>
    /// A background job's schedule and whether it is switched on.
    /// </summary>
    public class SchedulerJob
    {
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long ID { get; set; } //Primary Key

        public string JobName { get; set; } // job name

        /// <summary>
        /// Limited to 30 characters, which is enough for a cron-style expression.
        /// </summary>
        [MaxLength(30)]
        public string JobSchedule { get; set; } // job schedule

        public bool Active { get; set; } // is it active for schedule???
    }
}
