/*
 * Describes one media item owned by a company: file and thumbnail paths, type and sub-type
 * strings, duration, size, checksum and several bool switches. Its constructor starts five
 * dependent collections empty: email templates, play logs, MMCP_MMLog entries, playlist
 * memberships and usage logs. Other entities reach a medium through MediaId and are reached back
 * through these sets.
 */
namespace TormeTo.Databases
{
    using System;
    using System.Collections.Generic;
    
    public partial class MagicMirrorMedium
    {

        /// <summary>
        /// Empty sets rather than null keep Add and enumeration on a new medium from failing.
        /// </summary>
        public MagicMirrorMedium()
        {
            this.EmailTemplates = new HashSet<EmailTemplate>();
            this.MediaPlayLogs = new HashSet<MediaPlayLog>();
            this.MMLogs = new HashSet<MMCP_MMLog>();
            this.PlaylistMedias = new HashSet<PlaylistMedia>();
            this.UsageLogs = new HashSet<MagicMirrorUsageLog>();
        }
    
        public System.Guid Id { get; set; }
        public int Duration { get; set; }
        public string FilePath { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string SubType { get; set; }
        public string ThumbnailPath { get; set; }
        /// <summary>
        /// Size is a float and can carry a fraction, while Duration is an int and holds whole units
        /// only.
        /// </summary>
        public float Size { get; set; }
        public string CheckSum { get; set; }
        public string AppVersion { get; set; }
        public System.Guid CompanyId { get; set; }
        public bool RemovePrivacy { get; set; }
        public string EditSubType { get; set; }
        public bool SyncToMirror { get; set; }
        public bool IsActive { get; set; }
    
        public virtual MagicMirrorCompany Company { get; set; }
        public virtual ICollection<EmailTemplate> EmailTemplates { get; set; }
        public virtual ICollection<MediaPlayLog> MediaPlayLogs { get; set; }
        public virtual ICollection<MMCP_MMLog> MMLogs { get; set; }
        public virtual ICollection<PlaylistMedia> PlaylistMedias { get; set; }
        public virtual ICollection<MagicMirrorUsageLog> UsageLogs { get; set; }
    }
}
