/*
 * Licence record with a name, a Status flag and a creation time, linked to companies through
 * AppLicenceCompany rows and to applications through AppLicenceList rows.
 */
namespace TormeTo.Databases
{
    using System;
    using System.Collections.Generic;
    
    public partial class MagicMirrorAppLicence
    {
        public MagicMirrorAppLicence()
        {
            // Both collections start empty rather than null, so join rows can be added to a new
            // licence straight away.
            this.AppLicenceCompanies = new HashSet<AppLicenceCompany>();
            this.AppLicenceLists = new HashSet<AppLicenceList>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public bool Status { get; set; }
        public System.DateTime DatetimeCreated { get; set; }
    
        public virtual ICollection<AppLicenceCompany> AppLicenceCompanies { get; set; }
        public virtual ICollection<AppLicenceList> AppLicenceLists { get; set; }
    }
}
