/*
 * A user's named dashboard, tied to its user only by the plain UserId value, with created and
 * updated times and a SortOrder for listing.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFDashboard
    {
        [Key]
        public long ID { get; set; }
        public long UserId { get; set; }
        public string DashboardName { get; set; }
        public DateTime DateTimeCreated { get; set; }
        public DateTime DateTimeLastUpdated { get; set; }
        public int SortOrder { get; set; }
    }
}
