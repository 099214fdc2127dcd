using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    /// <summary>
    /// Verification result for one camera report, with a Guid key stored beside the numeric ID.
    /// </summary>
    public class VerificationReport
    {
        [Key]
        public long ID { get; set; }

        public long CameraId { get; set; }
        public long ReportId { get; set; }

        [Column(TypeName = "varchar"), StringLength(30)]
        public string Serial { get; set; }
        /// <summary>
        /// No length limit, unlike the bounded columns nearby.
        /// </summary>
        public string Filenames { get; set; }
        [Column(TypeName = "nvarchar"), StringLength(30)]
        public string VerifiedBy { get; set; }
        public string AdditionalComment { get; set; }
        public int ReportType { get; set; }
        public int ReportDataType { get; set; }
        [Column(TypeName = "nvarchar"), StringLength(250)]
        public string ReportFilename { get; set; }
        public int SBStatus { get; set; }
        /// <summary>
        /// Defaults to Guid.Empty unless it is set.
        /// </summary>
        public Guid Key { get; set; }
    }
}
