/*
 * Holds per-medium posting settings: an access token, page and album IDs, a caption, a PostTo
 * string and an IsEnabled switch, tied to a medium by MediaId.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class MediaFacebookPage
    {
        public System.Guid Id { get; set; }
        public string AccessToken { get; set; }
        public string PageID { get; set; }
        public string AlbumID { get; set; }
        public string Caption { get; set; }
        public string PostTo { get; set; }
        public bool IsEnabled { get; set; }
        public System.Guid MediaId { get; set; }
    }
}
