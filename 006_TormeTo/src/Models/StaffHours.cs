/*
 * Stores a staff count for a branch at a long Timestamp. StaffCount is a double, so fractional
 * values are kept.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{  
    public class StaffHours {
		[Key]
		public long ID { get; set; }
		public string BranchCode { get; set; }
		public long Timestamp { get; set; }
		public double StaffCount { get; set; }
		public long branchId { get; set; }
		public string PatchStatus { get; set; }
	}
}
