/*
 * Flat row describing one camera's verification check, keyed by ID. Reseller, company, branch and
 * camera names and codes are copied in as plain strings rather than foreign keys. Status and count
 * come from TormeTo.Enums types, In and Out are decimals, and SampleIn and SampleOut are integer
 * sample counts.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFCameraVerificationStatus
    {
        [Key]
        public long ID { get; set; }
        public string Reseller { get; set; }
        public string CompanyName { get; set; }
        public string CompanyCode { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string CameraName { get; set; }
        public string Timezone { get; set; }
        public string OnlineStatus { get; set; }
        public string Version { get; set; }
        public VerificationStatus VerificationStatus { get; set; }
        public VerificationStatusExtended VerificationStatusExtended { get; set; }
        public VerificationCount VerificationCount { get; set; }
        public decimal In { get; set; }
        public decimal Out { get; set; }
        public int SampleIn { get; set; }
        public int SampleOut { get; set; }

        /// <summary>
        /// Thumbnail and report locations are stored only as path strings, and nothing here checks
        /// that the files exist.
        /// </summary>
        public string ThumbnailPath { get; set; }
        public string ReportPath { get; set; }
        public string CompanySerial { get; set; }
        public string Serial { get; set; }
        public string Remark { get; set; }
    }
}
