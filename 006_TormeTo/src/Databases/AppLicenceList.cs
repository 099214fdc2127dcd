/*
 * Join row linking one MagicMirrorAppLicence to one Application by Guid keys, exposing both ends
 * through virtual navigation properties.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class AppLicenceList
    {
        public System.Guid Id { get; set; }
        public System.Guid AppLicenceId { get; set; }
        public System.Guid ApplicationId { get; set; }
    
        public virtual Application Application { get; set; }
        public virtual MagicMirrorAppLicence AppLicence { get; set; }
    }
}
