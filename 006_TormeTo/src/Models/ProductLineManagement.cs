/*
 * Stores one feature request for a company: subject, message, image reference, comment, status,
 * version and created date, all as strings, with a long companyID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models { 
    public class ProductLineManagement {
		[Key]
		public long ID { get; set; }
		public string featureRequestSubject { get; set; }
		public string featureRequestMessage { get; set; }
		public string featureRequestImage { get; set; }
		public string fensaTixComment { get; set; }
		public string requestStatus { get; set; }
		public string featureRequestVersion { get; set; }
		public string createdDate { get; set; }
		public long companyID { get; set; }
	}
}
