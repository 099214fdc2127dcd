/*
 * Entity row for a named Stage of one firmware version, holding MaxAPICall and CurrentAPICalled
 * counts plus who created it and when.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
	public class FirmwareStage
	{
		[Key]
		public long ID { get; set; }

		public long FirmwareID { get; set; }
		/// <summary>
		/// FirmwareID is the foreign key behind the FFCameraVersion navigation property, and
		/// virtual allows it to be lazy-loaded.
		/// </summary>
		[ForeignKey("FirmwareID")]
		public virtual FFCameraVersion FFCameraVersion { get; set; }

		public string FirmwareName { get; set; }

		public string Stage { get; set; }

		public int MaxAPICall { get; set; }

		public int CurrentAPICalled { get; set; }

		public DateTime CreatedDateTime { get; set; }

		public string CreatedBy { get; set; }
	}
}
