/*
 * Holds a named notification module with an integer Active value and the scheduled notifications
 * that belong to it.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class notificationModules
    {
        public long ID { get; set; }
        public string notificationName { get; set; }
        public int Active { get; set; }
        public virtual ICollection<ScheduledNotifications> scheduledNotifications { get; set; }
    }
}
