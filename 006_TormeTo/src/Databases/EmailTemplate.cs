/*
 * Record of an email template file by name, URL and local path, with a creation time, an
 * IsSelected flag and the media item it belongs to through MediaId.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class EmailTemplate
    {
        public System.Guid Id { get; set; }
        public string FileName { get; set; }
        public string FileUrl { get; set; }
        public string LocalFilePath { get; set; }
        public System.DateTime DateTimeCreated { get; set; }
        public bool IsSelected { get; set; }
        public System.Guid MediaId { get; set; }
    
        public virtual MagicMirrorMedium Medium { get; set; }
    }
}
