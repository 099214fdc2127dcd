/*
 * Named entry with a type and a details string, optionally tied to one NotificationTriggers row.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class NotificationType
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long Id { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public string Details { get; set; }

        /// <summary>
        /// Nullable, so an entry can stand without any trigger.
        /// </summary>
        public long? NotificationTriggersId { get; set; }

        #region FK

        [ForeignKey("NotificationTriggersId")]
        public NotificationTriggers NotificationTriggers { get; set; }
        #endregion
    }
}
