/*
 * Stores a scheduled report email for a report, user group, company, branch and user. It holds the
 * send time, last change time, an int Active flag, a rendered HTML table and JSON parameters,
 * along with collections of single-mail entries and send and generate logs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace TormeTo.Models
{
    public class ScheduledEmail
    {
        [Key]
        public long ID
        {
            get; set;
        }
        public long ReportID { get; set; }
        public long UserGroupID { get; set; }
        public string CompanyCode
        {
            get; set;
        }
        public long BranchID { get; set; }
        public long UserID { get; set; }
        public DateTime SendTime { get; set; }
        public DateTime Date_Changed { get; set; }
        public int Active { get; set; }
        public string htmlTable { get; set; }

        /// <summary>
        /// paramJSON holds raw JSON text, and nothing in this model parses or checks it.
        /// </summary>
        public string paramJSON { get; set; }

        public virtual ICollection<scheduledSingleMails> scheduledSingleMails { get; set; }

        public virtual ICollection<sendEmailLogs> SendEmailLogs { get; set; }

        public virtual ICollection<generateEmailLogs> GenerateEmailLogs { get; set; }
    }
}
