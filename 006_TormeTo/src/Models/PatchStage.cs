/*
 * Entity row for a named Stage of one software patch, with MaxAPICall and CurrentAPICalled counts.
 * Its shape matches FirmwareStage.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
	public class PatchStage
	{
		[Key]
		public long ID { get; set; }

		public long PatchID { get; set; }
		/// <summary>
		/// PatchID is the foreign key behind the virtual SoftPatch navigation property.
		/// </summary>
		[ForeignKey("PatchID")]
		public virtual SoftPatch SoftPatch { get; set; }

		public string PatchName { get; set; }

		public string Stage { get; set; }

		public int MaxAPICall { get; set; }

		public int CurrentAPICalled { get; set; }

		public DateTime CreatedDateTime { get; set; }

		public string CreatedBy { get; set; }
	}
}
