/*
 * Links one medium to a playlist and holds per-link flags for main media, flip and whether it
 * shows in the menu.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class PlaylistMedia
    {
        public System.Guid Id { get; set; }
        public System.Guid PlaylistId { get; set; }
        public System.Guid MediaId { get; set; }
        public bool IsMainMedia { get; set; }
        public bool IsFlip { get; set; }
        public bool ShowInMenu { get; set; }
        /// <summary>
        /// The row carries three playlist keys, the required PlaylistId and the nullable
        /// Playlist_Id and Playlist_Id1, beside two MagicMirrorCPPlaylist navigations, Playlist and
        /// Playlist1.
        /// </summary>
        public Nullable<System.Guid> Playlist_Id { get; set; }
        public Nullable<System.Guid> Playlist_Id1 { get; set; }
    
        public virtual MagicMirrorMedium Medium { get; set; }
        public virtual MagicMirrorCPPlaylist Playlist { get; set; }
        public virtual MagicMirrorCPPlaylist Playlist1 { get; set; }
    }
}
