using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    /// <summary>
    /// A company's schedule for one notification module (notificationCat), sent to its user groups
    /// and single emails.
    /// </summary>
    public class ScheduledNotifications
    {
        [Key]
        public long ID { get; set; }
        public long companyID { get; set; }
        [ForeignKey("companyID")]
        public virtual Company Company { get; set; }
        public long notificationCat { get; set; }
        [ForeignKey("notificationCat")]
        public virtual notificationModules NotificationModules { get; set; }
        public int Status { get; set; }
        public int notificationMode { get; set; }
        public int hoursToSend { get; set; }
        public DateTime lastSendDateTime { get; set; }
        public virtual ICollection<UserGroups> UserGroups { get; set; }
        public virtual ICollection<scheduledSingleMails> singleEmails { get; set; }
    }
}
