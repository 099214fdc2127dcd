/*
 * Holds one reseller user: login name, password hash with its salt, email, an optional role,
 * display and company details, and two external reference IDs.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class ResellerUser
    {
        public long ID { get; set; }
        public string UserName { get; set; }
        public string HashedPassword { get; set; }
        public string Salt { get; set; }
        public string EmailAddress { get; set; }
        public Nullable<int> UserRole { get; set; }
        public string DisplayName { get; set; }
        public string CompanyName { get; set; }
        public string CompanyCode { get; set; }
        public long OdooPartnerID { get; set; }
        public string SageReferenceId { get; set; }
    }
}
