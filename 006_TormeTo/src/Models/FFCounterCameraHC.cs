/*
 * Holds one health-check record from a counter, mixing identity, network, capacity, service status
 * and log fields, most of them free-form strings. Timestamp is the main time value: several
 * not-mapped members read it, one of them as Unix seconds. The not-mapped aliases only rename
 * existing columns, so writing through them changes the stored field.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFCounterCameraHC
    {
        [Key]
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

        //Checking additional device
        public string Gateway { get; set; }

        public string Mac { get; set; }

        public string Temp { get; set; }

        /// <summary>
        /// In expressions inside this class, DateTime names this string property, not the type,
        /// which is why the members below write System.DateTime when they need the type.
        /// </summary>
        public string DateTime { get; set; }

        public bool Raspicam { get; set; }

        //Checking Capacity
        public long Memory { get; set; }

        public long Storage { get; set; }

        //Checking Connection for data sent
        public bool CountingData { get; set; }

        public bool WifiData { get; set; }

        public bool NTP { get; set; }

        //Checking Softether
        public string Softether { get; set; }

        //Camera uptime
        public string LastBoot { get; set; }

        //Current version is being used
        public string Version { get; set; }

        //DHCP
        public bool DHCP { get; set; }

        //Status of the video upload
        public bool IsVideoUploaded { get; set; }

        public string Serial { get; set; }

        //Health Checking Database
        public string DatabaseStatus { get; set; }

        //Health Checking Network
        public string NetworkStatus { get; set; }

        public string VoltageStatus { get; set; }

        public string SoftetherIP { get; set; }

        //Health Checking Camera And Software
        public string cameraError { get; set; }

        //Health Checking FTP
        public string isFTP { get; set; }

        public string isFTPUploaded { get; set; }

        public string ErrorCode { get; set; }

        public string ErrorMessage { get; set; }

        public bool Wifi { get; set; }

        public string floorSpaceLog { get; set; }

        public string humanDetectLog { get; set; }

        public string objectLog { get; set; }

        public string HeartbeatLog { get; set; }

        public string PatchVersion { get; set; }

        public long DStorage { get; set; }

        public string counterCurrentDateTimeTimezone { get; set; }

        public string counterCurrentHostsIP { get; set; }
        /// <summary>
        /// Aliases ID, so setting it changes the primary key.
        /// </summary>
        [NotMapped] public long CounterCameraHCIDKey { get => ID; set => ID = value; }
        [NotMapped] public System.DateTime DateTimeConverted => Helper.Utility.ConvertToDateTime(Timestamp);
        [NotMapped] public string LogType { get => Message; set => Message = value; }
        [NotMapped] public string HostApName { get; set; }
        /// <summary>
        /// The getter parses the DateTime string with TryParse and returns default(System.DateTime)
        /// when the string is null or unparsable. The setter writes "yyyy-MM-dd HH:mm:ss" with a
        /// 24-hour clock, so fractions of a second are dropped: a time of 14:05:09.750 is stored as
        /// 14:05:09 and reads back without the .750.
        /// </summary>
        [NotMapped] public DateTime CounterDateTime { get => System.DateTime.TryParse(DateTime, out var d) ? d : default(System.DateTime); set => DateTime = value.ToString("yyyy-MM-dd HH:mm:ss"); }
        [NotMapped] public long lastHeartBeatTimestamp { get => Timestamp; set => Timestamp = value; }
        /// <summary>
        /// Treats Timestamp as seconds since the Unix epoch in UTC, so 3600 gives 01:00 UTC on the
        /// epoch day; DateTimeConverted above uses a separate helper on the same Timestamp.
        /// </summary>
        [NotMapped] public DateTime lastHeartBeatDateTime => new System.DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(Timestamp);
        /// <summary>
        /// Both operating times start at a fixed constant with DateTimeKind Unspecified, set by
        /// initializer so every new instance has them.
        /// </summary>
        public DateTime operatingStartTime { get; set; } = new System.DateTime(1900, 1, 1, 0, 0, 0);
        public DateTime operatingEndTime { get; set; } = new System.DateTime(1900, 1, 1, 0, 0, 0);
        public int heartBeatCount { get; set; }
        public string CounterLocalDateTime { get; set; }
        public bool Recording { get; set; }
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
