/*
 * Flat view of one counter camera's health check: identity and network addresses, device readings
 * (memory, storage, temperature, CPU, uptime), status strings and flags, operating-hour and
 * heartbeat times, remarks and camera network details. Most readings are strings, so callers
 * format and parse them. Time appears both as text and as DateTime or long. Three properties are
 * aliases with no storage of their own, so two names can read and write the same value.
 */
using System;

namespace TormeTo.ViewModel
{
    public class FFCounterCameraHCViewModel
    {
        public long ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string ExternalIP { get; set; }
        public string ExternalPort { get; set; }
        public string Message { get; set; }
        public int ErrorType { get; set; }
        public long Timestamp { get; set; }
        public string CompanyCode { get; set; }
        public string BranchName { get; set; }
        public string InternalIP { get; set; }
        public string Gateway { get; set; }
        public string Mac { get; set; }
        public string Temp { get; set; }
        public string DateTime { get; set; }
        public DateTime DateTimeConverted { get; set; }
        public DateTime CounterDateTime { get; set; }
        public bool Raspicam { get; set; }
        public long Memory { get; set; }
        public long Storage { get; set; }
        public bool CountingData { get; set; }
        public bool WifiData { get; set; }
        public bool NTP { get; set; }
        public string Softether { get; set; }
        public string LastBoot { get; set; }
        public string Version { get; set; }
        public bool DHCP { get; set; }
        public bool IsVideoUploaded { get; set; }
        public string Serial { get; set; }
        public string DatabaseStatus { get; set; }
        public string NetworkStatus { get; set; }
        public string VoltageStatus { get; set; }
        public string SoftetherIP { get; set; }
        public string cameraError { get; set; }
        /// <summary>
        /// The operating-hour bounds and last heartbeat are DateTime values. isOutOfOperatingHour
        /// is a separate flag that nothing here computes from them.
        /// </summary>
        public DateTime operatingStartTime { get; set; }
        public DateTime operatingEndTime { get; set; }
        public DateTime lastHeartBeatDateTime { get; set; }
        public long lastHeartBeatTimestamp { get; set; }
        public bool isOutOfOperatingHour { get; set; }
        public string UserRemarks { get; set; }
        public bool Recording { get; set; }
        public int RaspicamDeadCount { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string CounterLocalDateTime { get; set; }
        public string ServerDateTimeString { get; set; }

        public bool Wifi { get; set; }
        /// <summary>
        /// This reads and writes ID directly. Assigning 42 here makes ID 42 and the reverse also
        /// holds, so mapping both names overwrites one with the other.
        /// </summary>
        public long CounterCameraHCIDKey { get => ID; set => ID = value; }
        /// <summary>
        /// This shares Message's value: setting LogType to a string replaces Message, so whichever
        /// of the two is assigned last wins.
        /// </summary>
        public string LogType { get => Message; set => Message = value; }
        public string HostApName { get; set; }
        public bool IsOnline { get; set; }
        public long CameraId { get; set; }
        public string Uptime_day { get; set; }
        public string Uptime_hour { get; set; }
        public string Uptime_minute { get; set; }
        public string ExternalIPISP { get; set; }
        public string hardDiskStatus { get; set; }
        public string cpuTempStatus { get; set; }
        public string CPULoadAVG { get; set; }
        public string CPUUsage { get; set; }
        public string NetworkMode { get; set; }
        public string ModemDeviceName { get; set; }
        public string NetworkCardName { get; set; }
        public string NetworkInUse { get; set; }
        /// <summary>
        /// The two usage percentages are doubles, while Memory and Storage above are longs, and no
        /// range is enforced.
        /// </summary>
        public double memoryUsagePercentage { get; set; }
        public double storageUsagePercentage { get; set; }
        public bool IsCounterParamChanged { get; set; }
        /// <summary>
        /// This is an alias for UserRemarks with the same last-write-wins behaviour, so
        /// HCuserRemark and UserRemarks can never differ.
        /// </summary>
        public string HCuserRemark { get => UserRemarks; set => UserRemarks = value; }
        public int heartBeatCount { get; set; }
        public string SftpStatus { get; set; }
        public string UploadVideoLog { get; set; }
        public string PowerUsage { get; set; }
        public string CameraSSID { get; set; }
        public string CameraIP { get; set; }
        public string CameraMAC { get; set; }
        public string CameraGateway { get; set; }
        public string CameraGIP { get; set; }
        public string BackupCounter { get; set; }
    }
}
