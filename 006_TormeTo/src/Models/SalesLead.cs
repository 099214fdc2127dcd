/*
 * Stores one sales lead from a reseller: customer company, remarks, country, expiry date and
 * status, all as strings, with ResellerID kept as a plain value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models { 
    public class SalesLead {
		[Key]
		public long ID { get; set; }
		public string CustomerCompanyName { get; set; }
		public string PotentialRemarks { get; set; }
		public string Country { get; set; }
		public string ExpiryDate { get; set; }	
		public string SalesLeadStatus { get; set; }
		public string FensaTixRemarks { get; set; }
		public long ResellerID { get; set; }
	}
}
