/*
 * Archive row for one counter's uploaded verification files, holding their path, a remark, the
 * service version and location text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
	public class CounterParamArchive
	{
		/// <summary>
		/// The database assigns RowId on insert, so a new instance can leave it empty.
		/// </summary>
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public Guid RowId { get; set; }

		public DateTime UploadedDateTime { get; set; }

		public string CounterSerial { get; set; }

		public string VerificationFilesPath { get; set; }

		public string VerificationRemark { get; set; }

		public string CounterServiceVersion { get; set; }

		public string GeoLocation { get; set; }

	}
}
