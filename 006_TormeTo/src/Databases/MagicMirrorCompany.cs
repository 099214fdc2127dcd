/*
 * Company record that most other control-panel entities hang from: settings strings such as
 * DateFormat, WeekendConfiguration and PinCode, a status and creation time, plus collections of
 * its licence links, devices, media, playlists, schedules and users.
 */
namespace TormeTo.Databases
{
    using System;
    using System.Collections.Generic;
    
    public partial class MagicMirrorCompany
    {
        /// <summary>
        /// All six collections start empty rather than null, so code can add to or enumerate them
        /// on a new company without checks.
        /// </summary>
        public MagicMirrorCompany()
        {
            this.AppLicenceCompanies = new HashSet<AppLicenceCompany>();
            this.Devices = new HashSet<MagicMirrorDevice>();
            this.Media = new HashSet<MagicMirrorMedium>();
            this.Playlists = new HashSet<MagicMirrorCPPlaylist>();
            this.PlaylistSchedules = new HashSet<PlaylistSchedule>();
            this.Users = new HashSet<MagicMirrorCPUser>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public System.DateTime DatetimeCreated { get; set; }
        public string Status { get; set; }
        public string DateFormat { get; set; }
        public string WeekendConfiguration { get; set; }
        public string PinCode { get; set; }
        /// <summary>
        /// AppLicenceId is a single Guid with no navigation property, held apart from the
        /// AppLicenceCompanies join rows, and nothing in this class keeps the two consistent.
        /// </summary>
        public System.Guid AppLicenceId { get; set; }
    
        public virtual ICollection<AppLicenceCompany> AppLicenceCompanies { get; set; }
        public virtual ICollection<MagicMirrorDevice> Devices { get; set; }
        public virtual ICollection<MagicMirrorMedium> Media { get; set; }
        public virtual ICollection<MagicMirrorCPPlaylist> Playlists { get; set; }
        public virtual ICollection<PlaylistSchedule> PlaylistSchedules { get; set; }
        public virtual ICollection<MagicMirrorCPUser> Users { get; set; }
    }
}
