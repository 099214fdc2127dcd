/*
 * Stores a server's identity: name, GUID, company and reseller codes, address and update flag. It
 * also keeps status and configuration strings for aggregation, email, firmware and soft-patch
 * releases, and page access.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models {
	public class ServerIdentification {
		[Key]
		public long ID { get; set; }
		public string ServerName {
			get;
			set;
		}
		public string GUID {
			get;
			set;
		}
		public string ResellerCompanyCode { get; set; }
		public string CompanyCode { get; set; }
		public bool ShouldUpdate {
			get;
			set;
		}
		public string ServerAddress {
			get;
			set;
		}

		public string AggregationStatus { get; set; }

		public string EmailAddress { get; set; }

		public string FirmwareReleaseStatus { get; set; }

		public string PageAccess { get; set; }

		public string counterFirmwareReleaseConfig { get; set; }
		public string counterBetaFirmwareReleaseConfig { get; set; }

		public string CounterSoftPatchReleaseStatus { get; set; }

		/// <summary>
		/// This compares GUID to a fixed string using ordinal, case-sensitive ==. A null GUID, or
		/// the same value in different letter case, returns false.
		/// </summary>
		public bool IsCentralServer() {
			return (this.GUID == "36E75A14-4908-439B-ACE0-1658BE480864");
		}
	}
}
