/*
 * Stores one return request for a counter serial: issue, date, remarks and status as strings, tied
 * to a reseller only by the ResellerID value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models {
    public class ReturnMerchandiseAuthorisation {
		[Key]
		public long ID { get; set; }
		public string CounterSerial { get; set; }
		public string RMAIssue { get; set; }
		public string RMADate { get; set; }
		public string FensaTixRemarks { get; set; }
		public string RMAStatus { get; set; }
		public long ResellerID { get; set; }
	}
}
