/*
 * Describes one revision of a module: zip file name, revision number, an MD5 string for the
 * archive, creation time, optional SQL changes and a change log, linked through ModuleId and
 * RetailCamModule.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class ModuleVersion
    {
        public long Id { get; set; }
        public System.Guid ModuleId { get; set; }
        public string ZipFileName { get; set; }
        public long ModuleRevision { get; set; }
        public string UpdateArchiveMd5 { get; set; }
        public System.DateTime CreatedDateTime { get; set; }
        public bool HasDbChanges { get; set; }
        public string SQLChanges { get; set; }
        /// <summary>
        /// IsReleased is a long rather than a bool, so tests must compare it as a number.
        /// </summary>
        public long IsReleased { get; set; }
        public string ChangeLog { get; set; }
    
        public virtual RetailCamModule RetailCamModule { get; set; }
    }
}
