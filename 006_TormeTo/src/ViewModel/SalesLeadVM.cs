/*
 * One sales lead owned by a reseller: customer company, country, remarks and status, with the
 * expiry date kept as a string, plus the reseller's ID and company name.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class SalesLeadVM
    {
        public long ID { get; set; }
        public string CustomerCompanyName { get; set; }
        public string PotentialRemarks { get; set; }
        public string Country { get; set; }
        public string ExpiryDate { get; set; }
        public string SalesLeadStatus { get; set; }
        public string FensaTixRemarks { get; set; }
        public long ResellerID { get; set; }
        public string ResellerCompany { get; set; }
    }
}
