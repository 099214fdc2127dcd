using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    /// <summary>
    /// One generation attempt of a scheduled email's report.
    /// </summary>
    public class generateEmailLogs
    {
        [Key]
        public long ID { get; set; }
        public DateTime generateStatusDateTime { get; set; }
        public short generateStatus { get; set; }
        public string generateErrorLogs { get; set; }
        public long ScheduledEmailID { get; set; }
        [ForeignKey("ScheduledEmailID")]
        public virtual ScheduledEmail ScheduledEmail { get; set; }
        public string GeneratedFile { get; set; }
        public long TimeTaken { get; set; }
        public long? EmailQueueId { get; set; }
    }
}
