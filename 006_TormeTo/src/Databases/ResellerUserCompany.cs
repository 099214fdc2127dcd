/*
 * Holds one reseller company: a name, an optional partner ID and a reference string.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class ResellerUserCompany
    {
        public long Id { get; set; }
        public string CompanyName { get; set; }
        public Nullable<long> OdooPartnerId { get; set; }
        public string SageReferenceId { get; set; }
    }
}
