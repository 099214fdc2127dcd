/*
 * Describes a released patch file: version, location and name, MD5 hash, release date,
 * description, password, build numbers, and flags for whether it is active and whether it needs a
 * reboot.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class SoftPatch
    {
        [Key]
        public long ID { get; set; }
        public string PatchVersion { get; set; }
        public string FileLocation { get; set; }
        public string FileName { get; set; }
        public string MD5 { get; set; }
        public DateTime ReleaseDate { get; set; }
        public bool Active { get; set; }
        public string Description { get; set; }
        public string Password { get; set; }

        public int BuiltNumber { get; set; }
        public int cameraVersionBuiltNumber { get; set; } // May not be applicable if no multi version

        public bool isReboot { get; set; }
    }
}
