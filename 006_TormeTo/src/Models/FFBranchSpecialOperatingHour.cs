/*
 * Stores a dated entry for one branch: start and end times, a comment, a day-off flag and
 * recurrence settings, linked to FFBranch through BranchId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models {
    public class FFBranchSpecialOperatingHour {
		[Key]
		public long ID { get; set; }

        public DateTime Date { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        public string Comment { get; set; }

        public bool isDayOff { get; set; }

        public bool isRecurrence { get; set; }

        /// <summary>
        /// RecurrenceType is a plain int, and its values are read by callers.
        /// </summary>
        public int RecurrenceType { get; set; }

        public long BranchId { get; set; }
        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }
    }
}
