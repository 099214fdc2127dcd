/*
 * One return request for a counter serial: issue text, date and status as strings, a remarks
 * field, and the reseller's ID and company name.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class ReturnMerchandiseAuthorisationVM
    {
        public long ID { get; set; }
        public string CounterSerial { get; set; }
        public string RMAIssue { get; set; }
        public string RMADate { get; set; }
        public string FensaTixRemarks { get; set; }
        public string RMAStatus { get; set; }
        public long ResellerID { get; set; }
        public string ResellerCompany { get; set; }
    }
}
