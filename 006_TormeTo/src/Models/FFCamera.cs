/*
 * Entity Framework model for one counting device, mapped through data annotations and carrying its
 * network details, branch and company assignment, floor-plan placement, firmware history and
 * related settings and readings. The constructor seeds non-null defaults, using one fixed
 * placeholder date for the firmware, patch, allocation, prediction, warranty and occupancy
 * timestamps. RMA and Reset return an allocated device to an unassigned state by writing most of
 * the same fields back to those defaults and resetting the loaded CameraSetting.
 * ResetHeatmapFloorplanDetails separately clears only floor-plan placement, and a few unmapped
 * properties expose mapped columns under other names.
 */
using TormeTo.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Configuration;
using System.Linq;
using System.Security.Policy;

namespace TormeTo.Models
{
    public class FFCamera
    {
        /// <summary>
        /// RMA and Reset write the same defaults as this constructor, so a changed default must be
        /// changed in all three places for a fresh device and a reset one to match.
        /// </summary>
        public FFCamera()
        {
            ZoomPercentage = 100;
            IsZoneRep = true;
            // One fixed placeholder date stands for a firmware, patch, allocation or prediction
            // time that has not happened yet, and RMA and Reset write the same value back.
            FirmwareUgradedDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            FirmwareUpgradedLocalDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            PatchUpgradedDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            PatchUpgradedLocalDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            AllocationDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            WindowSize = 4;
            LastPredictionDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            IsRemovedFromSite = 0;
            CameraScalingFactor = 1;
            // The value is a pipe-wrapped token string, so a new device starts with exactly one
            // usage token.
            UsageType = "|door|";
            CounterFirstAllocationDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            CounterWarrantyExpiryDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            isManualTimeZone = false;
            isAuthUpdate = false;
            OccupancyStartedAt = new DateTime(1990, 1, 1, 0, 0, 0);
            isNewWifiVersion = true;
            queueServer = "http://queue.devices.example";
            LiveOccupancyServer = "wss://live.devices.example";
            // The default is a JSON array of objects, each with status, ip and domain keys.
            domainHosts = "[{\"status\": 2, \"ip\": \"203.0.113.10\", \"domain\": \"devices.example\"}, {\"status\": 1, \"ip\": \"203.0.113.11\", \"domain\": \"devices.example\"},{\"status\": 5, \"ip\": \"203.0.113.12\", \"domain\": \"devices.example\"}]";
            // This is the four-letter text "NULL", not a database null, so a null check will not
            // treat this default as empty.
            SameBranchCountersIP = "NULL";
        }

        [Key]
        public long ID { get; set; }
        public long BranchId { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string IP { get; set; }
        public string Port { get; set; } //MJPEG Port
        public string ExternalIP { get; set; }
        public string ExternalPort { get; set; }//External MJPEG Port
        public string SSID { get; set; }
        public string CameraName { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string CameraFirmwareVersion { get; set; }
        public int CameraStatus { get; set; }
        public bool HTTPS { get; set; }
        public int CameraModel { get; set; }
        public int DSTValue { get; set; }//TimeStamp of startting daylight
        public DateTime DateUpdated { get; set; }
        public string CompanyCode { get; set; }
        public string CounterCameraType { get; set; }
        public string systemCountJson { get; set; }
        public bool isCountInAllowUp { get; set; }
        /// <summary>
        /// The unique index stops two devices from sharing a label serial, and RMA and Reset build
        /// CameraName from this value.
        /// </summary>
        [MaxLength(500)]
        [Index(IsUnique = true)]
        //Serial number shown in device label
        public string Serial { get; set; }
        //Serial number uploaded from customer
        public string CompanySerial { get; set; }
        /// <summary>
        /// RMA and Reset both call Reset on this setting without a null check, so it must be loaded
        /// before either one runs.
        /// </summary>
        public virtual FFCameraSetting CameraSetting { get; set; }
        public virtual FFCameraSettingBackUp CameraSettingBackUp { get; set; }
        public virtual FFCameraSimulatorSetting CameraSimulatorSetting { get; set; }
        public virtual ICollection<FFCameraCountingValue> CameraCountingValues { get; set; }
        public virtual ICollection<FFCameraOperatingHour> CameraOperatingHours { get; set; }
        public DateTime UpdatedDateTime { get; set; }
        public long? UserId { get; set; }//The id of the user who update the device
        public virtual User UpdatedBy { get; set; } //The name of the user who update the device
        public string UserRemarks { get; set; } // Similar to Staff Name
        public string Comment { get; set; }
        public string Server { get; set; }
        public long ZoneId { get; set; }
        public long? NewZoneId { get; set; }
        /// <summary>
        /// Zone is keyed by NewZoneId, not ZoneId, so changing ZoneId alone does not change which
        /// FFZone this navigation loads.
        /// </summary>
        [ForeignKey("NewZoneId")]
        public FFZone Zone { get; set; }
        public HealthCheckStatus HealthCheckStatus { get; set; }
        public long LastHeartBeat { get; set; }
        public string ResellerCompanyCode { get; set; }
        public long SiteFloorOrder { get; set; }
        public string SiteFloorPlanName { get; set; }
        public double FloorX { get; set; }
        public double FloorY { get; set; }
        public double RotateValue { get; set; }
        /// <summary>
        /// The constructor, RMA, Reset and ResetHeatmapFloorplanDetails all set this back to 100.
        /// </summary>
        public double ZoomPercentage { get; set; }
        public double CounterEditedX { get; set; }
        public double CounterEditedY { get; set; }

        public double EditingToolX { get; set; }
        public double EditingToolY { get; set; }
        public long FloorPlanID { get; set; }
        public string CounterLiveviewURL { get; set; }
        public string ManualZoneID { get; set; }
        public bool IsZoneRep { get; set; }
        public bool? Preference { get; set; }
        public string IssueCategory { get; set; }

        public string CompanyNameReference { get; set; }
        public string BranchNameReference { get; set; }
        public string CameraNameReference { get; set; }
        public DateTime FirmwareUgradedDateTime { get; set; }
        public DateTime FirmwareUpgradedLocalDateTime { get; set; }
        public DateTime PatchUpgradedDateTime { get; set; }
        public DateTime PatchUpgradedLocalDateTime { get; set; }
        public string SameBranchCountersIP { get; set; }
        public string ProgressStatus { get; set; }
        public string Action { get; set; }
        public string Tag { get; set; }
        public DateTime AllocationDateTime { get; set; }
        public bool IsStaticIP { get; set; }
        public string AllocateStatus { get; set; }
        public string counterPassword { get; set; }
        /// <summary>
        /// The attributes force an nvarchar column capped at 30 characters.
        /// </summary>
        [Column(TypeName = "nvarchar")]
        [StringLength(30)]
        public string KeyCode { get; set; }
        public string RecentHealthCheckLog { get; set; }
        public string VerifiedBranchCode { get; set; }
        public bool syncCounterPassword { get; set; }
        public int CustomerLEDLights { get; set; }
        /// <summary>
        /// RMA and Reset set this back to 4 and zero both thresholds below.
        /// </summary>
        public int WindowSize { get; set; }
        public double SMAPEThreshold { get; set; }
        public double RMSEThreshold { get; set; }
        public bool IsSwingDoor { get; set; }
        public string DataPredictionStatus { get; set; }
        public DateTime LastPredictionDateTime { get; set; }
        public int IsRemovedFromSite { get; set; }
        /// <summary>
        /// DefaultValue only annotates the property; as an int it already starts at 0, and RMA and
        /// Reset set it back to 0.
        /// </summary>
        [DefaultValue(0)]
        public int CameraUsageType { get; set; } //USE BY COUNTER SERVICE

        public virtual ICollection<FFCorridor> FFCorridors { get; set; }
        /// <summary>
        /// The attribute names NotificationTriggers_Id as the foreign key for this one-to-many
        /// link.
        /// </summary>
        [ForeignKey("NotificationTriggers_Id")]
        public virtual ICollection<NotificationTriggers> NotificationTriggers { get; set; }
        public double CameraScalingFactor { get; set; }
        public bool IsDisabled { get; set; }
        public string UsageType { get; set; }
        public DateTime CounterFirstAllocationDateTime { get; set; }
        public DateTime CounterWarrantyExpiryDateTime { get; set; }
        /// <summary>
        /// Because this property is not virtual, Entity Framework does not lazy-load it. It stays
        /// null unless the line settings are loaded with the camera, and findFirstActiveCheckpoint
        /// then returns null.
        /// </summary>
        public ICollection<CameraLineSetting> CameraLineSettings { get; set; }
        public int notificationStage { get; set; }
 
        public bool isManualTimeZone { get; set; } // Manual Time Zone for cameras listed in appsetting configuration
        public bool isAuthUpdate { get; set; }

        public bool ShowHeatmapLiveViewScreenshot { get; set; }
        public string domainHosts { get; set; }
        public string queueServer { get; set; }
        public string LiveOccupancyServer { get; set; }
        public string CounterServiceVersion { get; set; }
        public virtual ICollection<FFCameraHourlyValue> cameraHourlyValues { get; set; }
        public int OccupancyThreshold { get; set; }
        public DateTime OccupancyStartedAt { get; set; }
        public string PatchVersion { get; set; }
        public bool isNewWifiVersion { get; set; } // New Wifi Version On Server = TRUE , Old Wifi Version On Server = FALSE
        public string DomainHostIP { get; set; }
        // Read by FensaTixController.ProductSalesConversionData's camera list; no table column holds them (kept out of the mapped schema).
        [NotMapped] public long CameraCategoryId { get; set; }
        [NotMapped] public FFCameraCategory FFCameraCategory { get; set; }
        [NotMapped] public bool IsSelected { get; set; }
        [NotMapped] public bool IsHaveFensaTixera { get; set; }





        /// <summary>
        /// Returns the device to an unassigned pool. It clears branch, user and reseller links,
        /// sets CompanyCode to "New", points Server at a fixed host, and puts timestamps and
        /// prediction thresholds back to the constructor defaults. Unlike Reset, it also clears
        /// CompanySerial and the counter allocation and warranty dates, and it leaves IsDisabled as
        /// it was. Floor-plan coordinates other than ZoomPercentage and
        /// ShowHeatmapLiveViewScreenshot are kept.
        /// </summary>
        public void RMA()
        {
            IssueCategory = "";
            DateUpdated = DateTime.Now;
            BranchId = 0;
            BranchCode = null;
            BranchName = null;
            UserId = 0;
            ExternalPort = null;
            // The name is Serial from index 8 onward plus today's date as yyyyMMdd, so Serial
            // "ABCDEFGH1234" gives "1234-" followed by the date. A Serial shorter than 8
            // characters throws ArgumentOutOfRangeException and a null Serial throws
            // NullReferenceException, which leaves the fields above already changed.
            CameraName = Serial.Substring(8) + "-" + DateTime.Now.ToString("yyyyMMdd");
            Username = null;
            CompanyCode = "New";
            CompanySerial = null;
            UserRemarks = "";
            Server = "http://devices.example";
            Action = null;
            Tag = null;
            ResellerCompanyCode = null;
            AllocateStatus = null;
            WindowSize = 4;
            SMAPEThreshold = 0;
            RMSEThreshold = 0;
            CameraScalingFactor = 1;
            ZoomPercentage = 100;
            IsZoneRep = true;
            FirmwareUgradedDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            FirmwareUpgradedLocalDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            PatchUpgradedDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            PatchUpgradedLocalDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            AllocationDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            LastPredictionDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            IsRemovedFromSite = 0;
            IsStaticIP = false;
            RecentHealthCheckLog = null;
            DataPredictionStatus = null;
            isManualTimeZone = false;
            isAuthUpdate = false;
            ShowHeatmapLiveViewScreenshot = false;
            // If CameraSetting is null this throws after the fields above have been rewritten, and
            // the assignments below are then skipped.
            this.CameraSetting.Reset();
            CameraUsageType = 0;
            OccupancyStartedAt = new DateTime(1990, 1, 1, 0, 0, 0);
            CounterFirstAllocationDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            CounterWarrantyExpiryDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
        }

        /// <summary>
        /// Does the same unassignment as RMA with a few differences: Server comes from the
        /// TormeToURL app setting, CompanySerial and the counter allocation and warranty dates are
        /// left as they were, and IsDisabled is cleared so the device is enabled again.
        /// </summary>
        public void Reset()
        {
            IssueCategory = "";
            DateUpdated = DateTime.Now;
            BranchId = 0;
            BranchCode = null;
            BranchName = null;
            UserId = 0;
            ExternalPort = null;
            CameraName = Serial.Substring(8) + "-" + DateTime.Now.ToString("yyyyMMdd");
            Username = null;
            CompanyCode = "New";
            UserRemarks = "";
            // ConfigurationManager.AppSettings returns null for a missing key, so without a
            // TormeToURL entry Server becomes null.
            Server = ConfigurationManager.AppSettings["TormeToURL"];
            Action = null;
            Tag = null;
            ResellerCompanyCode = null;
            AllocateStatus = null;
            WindowSize = 4;
            SMAPEThreshold = 0;
            RMSEThreshold = 0;
            CameraScalingFactor = 1;
            ZoomPercentage = 100;
            IsZoneRep = true;
            FirmwareUgradedDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            FirmwareUpgradedLocalDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            PatchUpgradedDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            PatchUpgradedLocalDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            AllocationDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            LastPredictionDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            IsRemovedFromSite = 0;
            IsStaticIP = false;
            RecentHealthCheckLog = null;
            DataPredictionStatus = null;
            isManualTimeZone = false;
            isAuthUpdate = false;
            ShowHeatmapLiveViewScreenshot = false;
            // As in RMA, a null CameraSetting throws here after the earlier fields have already
            // changed.
            this.CameraSetting.Reset();
            CameraUsageType = 0;
            OccupancyStartedAt = new DateTime(1990, 1, 1, 0, 0, 0);
            IsDisabled = false;
        }

        /// <summary>
        /// Clears only the heatmap placement: floor order and name, position, rotation, edited and
        /// editing-tool coordinates, and the FloorPlanID link, with zoom set back to 100. No
        /// branch, company or timestamp field is touched.
        /// </summary>
        public void ResetHeatmapFloorplanDetails()
        {
            SiteFloorOrder = 0;
            SiteFloorPlanName = null;
            FloorX = 0;
            FloorY = 0;
            RotateValue = 0;
            ZoomPercentage = 100;
            CounterEditedX = 0;
            CounterEditedY = 0;
            EditingToolX = 0;
            EditingToolY = 0;
            FloorPlanID = 0;
            ShowHeatmapLiveViewScreenshot = false;

        }
        public CameraType CameraType { get; set; } // a door counter's entries or exits (KPI1)

        /// <summary>
        /// Both this alias and the branch alias below read and write ID and BranchId directly, so
        /// neither has a column of its own.
        /// </summary>
        [NotMapped] public long FFCameraIDKey { get => ID; set => ID = value; }
        [NotMapped] public long FFBranchFBranchIDKey { get => BranchId; set => BranchId = value; }
        public long? ParentCameraID { get; set; }
        /// <summary>
        /// Setting CreationTime changes the mapped AllocationDateTime.
        /// </summary>
        [NotMapped] public DateTime CreationTime { get => AllocationDateTime; set => AllocationDateTime = value; }
        /// <summary>
        /// This is a getter-only mirror of IsDisabled.
        /// </summary>
        public bool Disabled => IsDisabled;
        /// <summary>
        /// Skips deleted lines and returns the one with the lowest LineNumber. It returns null when
        /// CameraLineSettings is null or every line is deleted. For equal LineNumbers the stable
        /// LINQ OrderBy keeps collection order, so the earlier line wins.
        /// </summary>
        public CameraLineSetting findFirstActiveCheckpoint() => CameraLineSettings?.Where(l => !l.IsDeleted).OrderBy(l => l.LineNumber).FirstOrDefault();
        public string Camera_Brand { get; set; }
        public string CameraProvider { get; set; }
        public bool CanGoToLiveView { get; set; }
        public bool IsArchived { get; set; }
    }

}
