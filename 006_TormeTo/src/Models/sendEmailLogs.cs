using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    /// <summary>
    /// One send attempt of a scheduled email.
    /// </summary>
    public class sendEmailLogs
    {
        [Key]
        public long ID { get; set; }
        public DateTime sendStatusDateTime { get; set; }
        public short sendStatus { get; set; }
        public string sendErrorLogs { get; set; }
        public long ScheduledEmailID { get; set; }
        [ForeignKey("ScheduledEmailID")]
        public virtual ScheduledEmail ScheduledEmail { get; set; }
    }
}
