/*
 * Entity for an application record with name, description, an integer LatestVersion and
 * EditSubType, plus the AppLicenceList join rows that tie it to licences.
 */
namespace TormeTo.Databases
{
    using System;
    using System.Collections.Generic;
    
    public partial class Application
    {
        public Application()
        {
            // Starts the collection empty rather than null, so a new Application can take join
            // rows without a check.
            this.AppLicenceLists = new HashSet<AppLicenceList>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public int LatestVersion { get; set; }
        public string EditSubType { get; set; }
    
        public virtual ICollection<AppLicenceList> AppLicenceLists { get; set; }
    }
}
