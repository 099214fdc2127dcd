/*
 * Describes one FFCCP release package: ZIP file name, location and MD5, version and build numbers,
 * camera type, release date, description, and flags for active, download, downgrade and reboot.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFCCPVersionVM
    {
        public int versionNumber { get; set; }
        public string ZIPFileName { get; set; }
        public string ZIPFileLocation { get; set; }
        public string MD5 { get; set; }
        public bool Active { get; set; }
        /// <summary>
        /// When never assigned, ReleaseDate is DateTime.MinValue, because DateTime is a value type.
        /// </summary>
        public DateTime ReleaseDate { get; set; }
        public string Version { get; set; }
        public string CameraType { get; set; }
        public string Password { get; set; }
        public bool DownloadUpdateZip { get; set; }
        public string Description { get; set; }
        public bool Downgrade { get; set; }
        public int ReleasedForServer { get; set; }
        public string BaseVersion { get; set; }
        public int BuiltNumber { get; set; }
        public int cameraVersionBuiltNumber { get; set; }
        public bool isReboot { get; set; }
    }
}
