/*
 * Flat record that pairs a server identifier, held as a string, with one company's ID, name, code
 * and installation pin, two external reference ids, trial and deactivation flags, and parent and
 * reseller ids. It has no navigation properties, so every link to another record is a plain id.
 */
using TormeTo.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class AllServerCompany
    {
        [Key]
        public long ID { get; set; }
        public string ServerGUID { get; set; }
        public long CompanyID { get; set; }
        public string CompanyName { get; set; }
        public string CompanyCode { get; set; }
        public string InstallationPin { get; set; }
        public string SageReferenceId { get; set; }
        public long OdooPartnerId { get; set; }
        public bool IsTrialCustomer { get; set; }
        public long ParentCompanyId { get; set; }
        public long ResellerId { get; set; }
        public bool IsDeactivated { get; set; }
    }
}
