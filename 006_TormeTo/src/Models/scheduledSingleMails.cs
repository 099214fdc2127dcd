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
        public virtual ScheduledEmail ScheduledEmail { get; set; }
    }
}
