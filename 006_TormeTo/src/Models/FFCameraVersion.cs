/*
 * Describes one release in a version catalogue, with its file location and name, MD5 text, release
 * date, flags for active, downgrade, beta and reboot, and the camera type and base version it
 * applies to.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFCameraVersion
    {
        [Key]
        public long ID { get; set; }
        public string Version { get; set; }
        public string FileLocation { get; set; }
        public string FileName { get; set; }
        public string MD5 { get; set; }
        public DateTime ReleaseDate { get; set; }
        public bool Active { get; set; }
        public bool Downgrade { get; set; }
        public string Description { get; set; }
        public string Password { get; set; }
        public string CameraType { get; set; }
        public string BaseVersion { get; set; }
        public int BuiltNumber { get; set; }

        public bool isBetaRelease { get; set; }
        public bool isReboot { get; set; }

        /// <summary>
        /// VersionName and VersionNote are not columns: they read and write Version and
        /// Description, so setting either changes the stored field.
        /// </summary>
        [NotMapped] public string VersionName { get => Version; set => Version = value; }
        [NotMapped] public string VersionNote { get => Description; set => Description = value; }
    }
}
