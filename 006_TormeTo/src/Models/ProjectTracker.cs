/*
 * Stores one issue tracked for a reseller: date, details, remarks and status as strings, with
 * ResellerID linking it by value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models { 
    public class ProjectTracker {
		[Key]
		public long ID { get; set; }
		public string IssueDate { get; set; }
		public string IssueDetails { get; set; }
		public string IssueRemarks { get; set; }	
		public string IssueStatus { get; set; }
		public long ResellerID { get; set; }
	}
}
