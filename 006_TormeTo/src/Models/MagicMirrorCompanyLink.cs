/*
 * Links a MirrorId string to a Company. The database generates the Guid key, and CompanyId is the
 * foreign key behind the Company navigation property.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
	public class MagicMirrorCompanyLink
	{
		[Key]
		[DatabaseGenerated(DatabaseGeneratedOption.Identity)]
		public Guid RowId { get; set; }

		public string MirrorId { get; set; }

		public long CompanyId { get; set; }
		[ForeignKey("CompanyId")]
		public virtual Company Company { get; set; }
	}
}
