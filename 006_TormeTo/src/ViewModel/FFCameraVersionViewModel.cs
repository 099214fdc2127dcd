/*
 * Data holders that describe camera firmware releases and group version strings.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFCameraVersionViewModel
    {
        public string Version { get; set; }
        public bool Active { get; set; }
        public bool Downgrade { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Password, MD5 and the file location are kept as plain strings; nothing in this class
        /// checks or derives them.
        /// </summary>
        public string Password { get; set; }
        public string MD5 { get; set; }
        public string FileName { get; set; }
        public string FileLocation { get; set; }
        public string CameraType { get; set; }
        public string BaseVersion { get; set; }
        public Int32 BuiltNumber { get; set; }
        public bool isBetaRelease { get; set; }
        public string ServerURL { get; set; }
    }

    public class CounterFirmwareVersion319BelowAndAbove
    {
        /// <summary>
        /// The two lists are filled independently, and nothing here stops a version from appearing
        /// in both.
        /// </summary>
        public List<String> Version319Below { get; set; }
        public List<String> Version319AndAbove { get; set; }
    }
}
