/*
 * Tracks the download state of an offline setting for each serial: whether it was downloaded, when
 * it was updated and accessed, an SBStatus code, and optional verification-report fields.
 */
using TormeTo.ViewModel;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models {
	public class OfflineSimSetting {

		[Key]
		public long ID { get; set; }
        [Column(TypeName = "varchar")]
        [StringLength(30)]
        public string Serial { get; set; }
		public bool IsDownloaded { get; set; }
		public DateTime? LastUpdateDate { get; set; }
		public DateTime? LastAccessedDate { get; set; }
		public int SBStatus { get; set; }

		public int GenerateVerificationReport { get; set; }
		public string VerificationRemark { get; set; }
		public string VerificationResultFileName { get; set; }

		/// <summary>
		/// EF uses this parameterless constructor to create instances when loading rows.
		/// </summary>
		public OfflineSimSetting() {

		}

		/// <summary>
		/// A call with only a serial binds here, not to the next overload, because C# prefers the
		/// overload that needs no default argument. Verification fields stay 0 and null.
		/// </summary>
		public OfflineSimSetting(string serial) {
			this.Serial = serial;
			this.IsDownloaded = false;
			// LastUpdateDate uses local server time from DateTime.Now, not UTC.
			this.LastUpdateDate = DateTime.Now;
			this.LastAccessedDate = null;
			this.SBStatus = 0;
		}
		public OfflineSimSetting(string serial, OfflineSimVerificationResultVM verificationResult = null) {
			this.Serial = serial;
			this.IsDownloaded = false;
			this.LastUpdateDate = DateTime.Now;
			this.LastAccessedDate = null;
			this.SBStatus = 0;
			if (verificationResult != null) {
				this.GenerateVerificationReport = verificationResult.GenerateVerificationReport;
				// A null or empty remark or file name is saved as an empty string. Once a result
				// is given, these fields are never null.
				this.VerificationRemark = !string.IsNullOrEmpty(verificationResult.VerificationRemark) ? verificationResult.VerificationRemark : "";
				this.VerificationResultFileName = !string.IsNullOrEmpty(verificationResult.VerificationResultFileName) ? verificationResult.VerificationResultFileName : "";
			}

		}
	}
}
