/*
 * Stores one tag name attached to a branch through branchID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models { 
	public class SiteTag {
		[Key]
		public long ID { get; set; }
		public long branchID { get; set; }
		public string tagName { get; set; }
	}
}
