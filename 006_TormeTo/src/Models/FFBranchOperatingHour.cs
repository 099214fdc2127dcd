/*
 * Stores one opening-hours row for a branch, linked to FFBranch through BranchId. Day selects the
 * day, isDayOff marks a closed day, and StartTime and EndTime hold the hours as full DateTime
 * values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFBranchOperatingHour
    {
        [Key]
        public long ID { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public int Day { get; set; }

        public bool isDayOff { get; set; }

        public long BranchId { get; set; }
        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }
    }
}
