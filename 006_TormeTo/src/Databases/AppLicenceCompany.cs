/*
 * Join row linking one MagicMirrorAppLicence to one MagicMirrorCompany by their Guid keys, with
 * virtual navigation properties to both ends.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class AppLicenceCompany
    {
        public System.Guid Id { get; set; }
        public System.Guid CompanyId { get; set; }
        public System.Guid AppLicenceId { get; set; }
    
        public virtual MagicMirrorAppLicence AppLicence { get; set; }
        public virtual MagicMirrorCompany Company { get; set; }
    }
}
