/*
 * Stores a reseller's listing: country, company and contact details, description, prices,
 * priority, and logo and display URLs. MSRP, ResellerPrice and Priority are strings, so numeric
 * sorting or arithmetic needs parsing by callers.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models {
    public class Reseller {
		[Key]
		public long ID { get; set; }
		public string CountryId { get; set; }
		public string CountryName { get; set; }
		public string ResellerCompanyName { get; set; }
		public string ContactPerson { get; set; }
		public string Address { get; set; }
		public string EmailAddress { get; set; }
		public string ContactNumber { get; set; }
		public string Description { get; set; }
		public string MSRP { get; set; }
	    public string Url { get; set; }
		public string ResellerPrice { get; set; }
		public string Priority { get; set; }
		public string LogoURL { get; set; }
		public string UrlDisplay { get; set; }
	}
}
