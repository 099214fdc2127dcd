/*
 * Entry that optionally points at a video schedule, with a long timestamp and a read flag.
 */
using TormeTo.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class ApiAction
    {
        [Key]
        public long ID { get; set; }
        /// <summary>
        /// Nullable, so an entry can exist with no schedule attached.
        /// </summary>
        public long? FFVideoScheduleId { get; set; }

        [ForeignKey("FFVideoScheduleId")]
        public virtual FFVideoSchedule FFVideoSchedule { get; set; }
        public bool isRead { get; set; }
        
        public long Timestamp { get; set; }
        /// <summary>
        /// The constructor sets isRead to false, so every new entry starts unread.
        /// </summary>
        public ApiAction()
        {
            isRead = false;
        }

    }
}
