/*
 * Holds one heartbeat reading from a device, keyed by a long ID and linked to its device through
 * DeviceId and Device. Most fields repeat status properties of MagicMirrorDevice under the same
 * names. A series of these rows therefore keeps past values that a single device row cannot.
 */
namespace TormeTo.Databases
{
    using System;
    
    public partial class MagicMirrorHeartBeat
    {
        public long ID { get; set; }
        public System.DateTime LastOnlineDateTime { get; set; }
        public string ServerDriveInformation { get; set; }
        public System.Guid DeviceId { get; set; }
        /// <summary>
        /// Versions appear both as ints (CoreVersion, UnityVersion) and as strings
        /// (CurrentCoreVersion, CurrentLauncherVersion); nothing here derives one from the other.
        /// </summary>
        public int CoreVersion { get; set; }
        public int UnityVersion { get; set; }
        public string IPAddress { get; set; }
        public string OperatingSystem { get; set; }
        public string TeamViewerID { get; set; }
        public bool IsTeamViewerRunning { get; set; }
        public string DeviceLocalTimeZone { get; set; }
        public System.DateTime ConfiguredShutDownTime { get; set; }
        public bool IsAutoShutdownEnabled { get; set; }
        public string CurrentLauncherVersion { get; set; }
        public string CurrentCoreVersion { get; set; }
        public System.DateTime LastBootTime { get; set; }
        public bool IsLauncherRunning { get; set; }
        public bool IsKinectConnected { get; set; }
        public bool IsMonitorConnected { get; set; }
        public long DownloadSpeed { get; set; }
        public long UploadSpeed { get; set; }
        public System.DateTime InternetSpeedTestUpdatedDateTime { get; set; }
        public long SuperbugVersion { get; set; }
    
        public virtual MagicMirrorDevice Device { get; set; }
    }
}
