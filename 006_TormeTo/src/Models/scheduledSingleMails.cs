using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// One extra recipient address of a scheduled email.
    /// </summary>
    public class scheduledSingleMails
    {
        [Key]
        public long ID { get; set; }
        public string email { get; set; }
        /// <summary>
        /// The scheduled email or scheduled notification the address belongs to; a row with
        /// neither is an orphan.
        /// </summary>
        public long? scheduledEmailID { get; set; }
        public virtual ScheduledEmail ScheduledEmail { get; set; }
        public long? scheduledNotificationsID { get; set; }
    }
}
