/*
 * Playlist owned by one company, with a name and an integer Duration, plus its PlaylistMedia rows
 * and its schedules.
 */
namespace TormeTo.Databases
{
    using System;
    using System.Collections.Generic;
    
    public partial class MagicMirrorCPPlaylist
    {
        public MagicMirrorCPPlaylist()
        {
            this.PlaylistMedias = new HashSet<PlaylistMedia>();
            // PlaylistMedias1 is a second, separate set of the same entity type; a row added to
            // one set is not placed in the other.
            this.PlaylistMedias1 = new HashSet<PlaylistMedia>();
            this.PlaylistSchedules = new HashSet<PlaylistSchedule>();
        }
    
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public int Duration { get; set; }
        public System.Guid CompanyId { get; set; }
    
        public virtual MagicMirrorCompany Company { get; set; }
        public virtual ICollection<PlaylistMedia> PlaylistMedias { get; set; }
        public virtual ICollection<PlaylistMedia> PlaylistMedias1 { get; set; }
        public virtual ICollection<PlaylistSchedule> PlaylistSchedules { get; set; }
    }
}
