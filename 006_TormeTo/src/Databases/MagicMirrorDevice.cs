/*
 * Describes one device row: identity and network details, reported software versions and
 * connection states, speed test results, and bool flags such as RemoteRebootDevice, ForceUpdate
 * and UpdateSuperbug. It belongs to one company through CompanyId and Company. Its constructor
 * fills four collections of dependent rows: heartbeats, log entries, playlist schedule links and
 * QR scan records.
 */
namespace TormeTo.Databases
{
    using System;
    using System.Collections.Generic;
    
    public partial class MagicMirrorDevice
    {

        /// <summary>
        /// Each collection starts as an empty HashSet, so callers can Add to a new device straight
        /// away without a null check; a HashSet ignores an item that is Equals-equal to one it
        /// already holds.
        /// </summary>
        public MagicMirrorDevice()
        {
            this.HeartBeats = new HashSet<MagicMirrorHeartBeat>();
            this.MMLogs = new HashSet<MMCP_MMLog>();
            this.PlaylistScheduleDevices = new HashSet<PlaylistScheduleDevice>();
            this.QRScanHistories = new HashSet<QRScanHistory>();
        }
    
        public System.Guid Id { get; set; }
        public string SerialNo { get; set; }
        public string Name { get; set; }
        public string IPAddress { get; set; }
        public string Type { get; set; }
        public string TeamViewerId { get; set; }
        public string Status { get; set; }
        public string OperatingSystem { get; set; }
        /// <summary>
        /// Every DateTime here is non-nullable, so an unset one holds DateTime.MinValue rather than
        /// null, and that value is what gets saved if it is never assigned.
        /// </summary>
        public System.DateTime LastOnlineDateTime { get; set; }
        public System.Guid CompanyId { get; set; }
        public string MMID { get; set; }
        public string ServerDriveInformation { get; set; }
        public bool IsTeamViewerRunning { get; set; }
        public string DeviceLocalTimeZone { get; set; }
        /// <summary>
        /// RemoteRebootDevice, RemoteRestartTeamViewer, ForceUpdate, UpdateSuperbug and
        /// RemoteRestartApp are plain stored bools; this class only holds them and acts on none of
        /// them.
        /// </summary>
        public bool RemoteRebootDevice { get; set; }
        public bool RemoteRestartTeamViewer { get; set; }
        public bool ForceUpdate { get; set; }
        public bool SBMonitor { get; set; }
        public string DeviceHardwareID { get; set; }
        public bool ViewingAnalytic { get; set; }
        public System.DateTime ConfiguredShutDownTime { get; set; }
        public bool IsAutoShutdownEnabled { get; set; }
        public string CurrentLauncherVersion { get; set; }
        public string CurrentCoreVersion { get; set; }
        public System.DateTime LastBootTime { get; set; }
        public bool IsLauncherRunning { get; set; }
        public bool IsKinectConnected { get; set; }
        public bool IsMonitorConnected { get; set; }
        /// <summary>
        /// DownloadSpeed and UploadSpeed are whole numbers, so fractional readings must be rounded
        /// before they are stored; InternetSpeedTestUpdatedDateTime sits beside them.
        /// </summary>
        public long DownloadSpeed { get; set; }
        public long UploadSpeed { get; set; }
        public System.DateTime InternetSpeedTestUpdatedDateTime { get; set; }
        /// <summary>
        /// The core version exists twice: as the MajorCoreVersion and MinorCoreVersion ints and as
        /// the CurrentCoreVersion string. Nothing here keeps them in step.
        /// </summary>
        public int MajorCoreVersion { get; set; }
        public int MinorCoreVersion { get; set; }
        public long SuperbugVersion { get; set; }
        public bool UpdateSuperbug { get; set; }
        public bool RemoteRestartApp { get; set; }
        public System.DateTime LastTestedDateTime { get; set; }
        public System.DateTime FirstTestedDateTime { get; set; }
    
        /// <summary>
        /// Virtual navigations let Entity Framework substitute lazy-loading proxies; Company pairs
        /// with CompanyId.
        /// </summary>
        public virtual MagicMirrorCompany Company { get; set; }
        public virtual ICollection<MagicMirrorHeartBeat> HeartBeats { get; set; }
        public virtual ICollection<MMCP_MMLog> MMLogs { get; set; }
        public virtual ICollection<PlaylistScheduleDevice> PlaylistScheduleDevices { get; set; }
        public virtual ICollection<QRScanHistory> QRScanHistories { get; set; }
    }
}
