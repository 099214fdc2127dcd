/*
 * Archived opening hours for one branch and Day, with an isDayOff flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
	public class FFBranchOperatingHourArchive
	{
		[Key]
		public long ID { get; set; }
		public DateTime StartTime { get; set; }
		public DateTime EndTime { get; set; }
		public int Day { get; set; }
		public bool isDayOff { get; set; }
		public long BranchId { get; set; }
		/// <summary>
		/// Defaults to the UTC time at construction, not at save.
		/// </summary>
		public DateTime CreatedDateTime { get; set; } = DateTime.UtcNow;
	}
}
