/*
 * Plain data carriers that move counter-device, site and company information between data-access
 * code and views. Apart from one setter, none of these types computes anything. FFCameraViewModel
 * is the wide per-counter record, and most of its members are independent auto-properties. Paired
 * members, such as a DateTime and its ...String form, or IsDisable and IsDisabled, only agree if
 * whoever fills the object sets both. The CustomerLEDLights setter is the only place where
 * assigning one member writes another, and the two ...IDKey properties read and write ID and
 * BranchId directly. The smaller classes wrap lists of records, carry the fields of a device
 * heartbeat report, or pass Wi-Fi, server-address and remark inputs.
 */
using TormeTo.Helper;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Web;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Per-counter record combining device, network, site, company, verification and support fields
    /// in one flat object. Construction assigns nothing except IssueTrackerFollowUpDate. Value-type
    /// members therefore start at their defaults (0, false, DateTime.MinValue), and every string,
    /// list, array and nested view model starts as null until a caller assigns it.
    /// </summary>
    public class FFCameraViewModel
    {
        /// <summary>
        /// Primary numeric identity of the counter. FFCameraIDKey reads and writes this same
        /// storage, so assigning either one changes both.
        /// </summary>
        public long ID { get; set; }
        /// <summary>
        /// Text identity stored apart from ID. Nothing here derives it from ID, so it stays null
        /// unless set explicitly.
        /// </summary>
        public string IDString { get; set; }
        public bool InverseInOut { get; set; }
        public bool IsDisable { get; set; }
        public string ZoneName { get; set; }
        public int CameraDegree { get; set; }
        public string CounterType { get; set; }
        public bool IsOnline { get; set; }
        /// <summary>
        /// Display strings for the online state are held separately from IsOnline, so changing
        /// IsOnline leaves them unchanged.
        /// </summary>
        public string OfflineNDayString { get; set; }
        public string IsOnlineString { get; set; }
        public bool IsSiteOnline { get; set; }
        public bool IsSwingDoor { get; set; }
        /// <summary>
        /// Starts null. Enumerating it without a null check throws NullReferenceException when no
        /// caller has filled it.
        /// </summary>
        public List<YearlyCounterLiveView> YearlyLiveViewList { get; set; }
        public bool HaveMultipleTypeLiveView { get; set; }
        /// <summary>
        /// Three separate flags for three picture variants. Each variant also has its own date
        /// string, full path and file name below, and nothing ties a flag to whether its path is
        /// set.
        /// </summary>
        public bool HasCounterLiveViewPicture { get; set; }
        public bool HasCounterLiveViewWithLinePicture { get; set; }
        public bool HasCounterLiveViewWithoutLinePicture { get; set; }
        public string CounterLiveViewPictureDateTimeString { get; set; }
        public string CounterLiveViewWithlinePictureDateTimeString { get; set; }
        public string CounterLiveViewWithoutLinePictureDateTimeString { get; set; }
        public List<string> CounterDetailPageUsageTypeList { get; set; }
        /// <summary>
        /// Nullable zone key, distinct from the non-nullable ZoneId declared further down. The two
        /// hold independent values, so setting one leaves the other at null or 0.
        /// </summary>
        public long? ZoneID { get; set; }
        /// <summary>
        /// Only the generic live-view picture has a DateTime value here; the with-line and
        /// without-line variants carry only their date strings.
        /// </summary>
        public DateTime CounterLiveViewPictureDateTime { get; set; }
        public string CounterLiveViewFullPath { get; set; }
        public string CounterLiveViewWithLineFullPath { get; set; }
        public int DisableClientServerCounterCounting { get; set; }
        public string CounterLiveViewWithoutLineFullPath { get; set; }
        public string CounterLiveViewFileName { get; set; }
        public string CounterLiveViewWithLineFileName { get; set; }
        public string CounterLiveViewWithoutLineFileName { get; set; }
        public double StepChangeAnomalyScore { get; set; }
        public double SiteStepChangeAnomalyScore { get; set; }
        public bool WithinOperatingHour { get; set; }
        public string IssueCategory { get; set; }
        public bool IsVerified { get; set; }
        public bool IsTuned { get; set; }
        public DateTime BranchInstallationDatetime { get; set; }
        public bool HasOfflineSimSchedule { get; set; }
        public DateTime LastUpdatedDateTime { get; set; }
        public bool IsOnlineLast2Days { get; set; }
        public int HeartBeatCount { get; set; }
        public string Tag { get; set; }
        /// <summary>
        /// Array held independently of Tag. No code here splits Tag into TagList or joins TagList
        /// back into Tag.
        /// </summary>
        public string[] TagList { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date reads as DateTime.MinValue rather than null. The matching
        /// ...DateTimeString properties are filled separately and are not computed from these
        /// values.
        /// </summary>
        public DateTime CounterVerifiedDateTime { get; set; }
        public DateTime CounterFirstVerifiedDatetime { get; set; }
        public DateTime SiteVerifiedDateTime { get; set; }
        public DateTime AllocationDateTime { get; set; }

        public string AllocationDateTimeString { get; set; }
        /// <summary>
        /// Accuracy percentages use decimal while the matching sample sizes below are plain ints.
        /// The two directions, in and out, are kept apart.
        /// </summary>
        public decimal OverallAccuracyIn { get; set; }
        public decimal OverallAccuracyOut { get; set; }
        public int OverallSampleSizeIn { get; set; }
        public int OverallSampleSizeOut { get; set; }
        public bool IsSiteVerified { get; set; }
        public int IsSiteVerified_CompanySiteCount { get; set; }
        public bool IsSiteHasOfflineCounter { get; set; }
        public string CounterVerifiedDateTimeString { get; set; }
        public string SiteVerifiedDateTimeString { get; set; }
        public int RaspicamNotRunningCount { get; set; }
        public bool HasRecording { get; set; }
        public bool InDatabase { get; set; }
        public int WrongTimestampCount { get; set; }
        public int SafeModeCount { get; set; }
        public int RebootCount { get; set; }
        public string FrequentRebootString { get; set; }
        public int MissingHourlyDataCount { get; set; }
        public string MissingHourlyDataCountString { get; set; }
        public int MissingHeartbeatCount { get; set; }
        public int HourWithMissingHeartbeatCount { get; set; }
        public bool IsSiteOperatingHourSet { get; set; }
        /// <summary>
        /// Nested status objects start null and are never created by this class. Code reading their
        /// members must assign or check them first.
        /// </summary>
        public CounterParamStatusViewModel CounterParamStatus { get; set; }
        public CounterParamUpdateStatus CounterParamUpdateStatus { get; set; }
        public DateTime CounterFirstAllocationDateTime { get; set; }



        /// <summary>
        /// The warranty date, its string form (CounterWarrantyExpiryDateTimeString) and the int
        /// CounterWarrantyExpired are three independent members; setting the date updates neither
        /// of the others.
        /// </summary>
        public DateTime CounterWarrantyExpiryDateTime { get; set; }
        public string SiteOperatingHourStartTime { get; set; }
        public string SiteOperatingHourEndTime { get; set; }
        public DateTime OperatingStartTime { get; set; }
        public DateTime OperatingEndTime { get; set; }
        /// <summary>
        /// Operating hours appear in several independent shapes: this list, two string renderings,
        /// a single CounterOperatingHour object, and the DateTime and int hour/minute fields
        /// elsewhere in the class.
        /// </summary>
        public List<FFBranchOperatingHourViewModel> CounterOperatingHourList { get; set; }
        public string CounterOperatingHourListString { get; set; }
        public string CounterSpecificDayOperatingHourString { get; set; }
        public CounterOperatingHourViewModel CounterOperatingHour { get; set; }

        
        public int MissingWiFiHourlyDataCount { get; set; }
        public string MissingWiFiHourlyDataCountString { get; set; }
        public int NullHourlyDataCount { get; set; }
        public int InOutDiscrepancyCount { get; set; }
        public int BigInOutDiscrepancyCount { get; set; }
        public int SmallInOutDiscrepancyCount { get; set; }
        public int CounterBigInOutDiscrepancyCount { get; set; }
        public int CounterValueIn { get; set; }
        public int CounterValueOut { get; set; }
        public int CounterSmallInOutDiscrepancyCount { get; set; }
        /// <summary>
        /// FFBranchFBranchIDKey is an alias for this property, so writing either one changes both.
        /// </summary>
        public long BranchId { get; set; }
        public int SiteCount { get; set; }
        public int CounterCount { get; set; }
        public int OfflineCounterCount { get; set; }
        public int TotalUnverifiedCounterCount { get; set; }
        public string BranchCode { get; set; }
        public int OfflineSimVideoScheduleCount { get; set; }
        /// <summary>
        /// Stored as long counts rather than DateTime. ReverificationStartDateTimeString is a
        /// separate text field and is not computed from ReverifyStartTimestamp here.
        /// </summary>
        public long ParamLastUpdatedTimestamp { get; set; }
        public long ReverifyStartTimestamp { get; set; }
        public string ReverificationStartDateTimeString { get; set; }
        public string BranchName { get; set; }
        public string BranchComment { get; set; }
        public string IP { get; set; }
        public string Port { get; set; }
        public string ExternalIP { get; set; }
        public string ExternalPort { get; set; }
        public string SSID { get; set; }
        public string CounterTimeZoneOffset { get; set; }
        public string BranchTimeZone { get; set; }
        public int CameraId { get; set; }
        public string CameraName { get; set; }
        public string Server { get; set; }
        /// <summary>
        /// Non-nullable zone key, independent of the nullable ZoneID above. C# is case-sensitive,
        /// so the two names are distinct members.
        /// </summary>
        public long ZoneId { get; set; }
        public int HealthCheckStatus { get; set; }
        public int HealthCheckCounts { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string CameraFirmwareVersion { get; set; }
        public int CameraStatus { get; set; }
        public bool HTTPS { get; set; }
        public int CameraModel { get; set; }
        public int DSTValue { get; set; }
        public DateTime DateUpdated { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public long CompanyID { get; set; }
        public string CounterCameraType { get; set; }
        /// <summary>
        /// Count data carried as an unparsed JSON string. Any deserialization is left to the code
        /// that reads it.
        /// </summary>
        public string systemCountJson { get; set; }
        public bool isCountInAllowUp { get; set; }
        public bool IsCounterDisabled { get; set; }
        public string UsageType { get; set; }
        public string City { get; set; }
        public string ProgressStatus { get; set; }
        public string Action { get; set; }
        public string Country { get; set; }
        public string Comment { get; set; }
        public string UserRemarks { get; set; }
        public string Status { get; set; }
        public string CompanySerial { get; set; }
        public double CeilingHeight { get; set; }
        public int CompanyCountersCount { get; set; }
        public int AggregatedSiteCount { get; set; }
        public int AggregatedSiteWithAccuracyIssueCount { get; set; }
        public int NotAggregatedOfflineSiteCount { get; set; }
        public int NotAggregatedVerifyingSiteCount { get; set; }
        public int DataAvailable_CompanySiteCount { get; set; }
        public int DataAvailable_CompanyCounterCount { get; set; }
        public int CompanyDataIntegrity_Offline_DeviceIsWorkingCount { get; set; }
        public int CompanyDataIntegrity_Offline_NetworkIssueCount { get; set; }
        public int CompanyDataIntegrity_Offline_CableIssueCount { get; set; }
        public int CompanyDataIntegrity_Offline_DeviceCannotBootupCount { get; set; }
        public int CompanyDataIntegrity_Offline_NotInUseCount { get; set; }
        public int CompanyDataIntegrity_Offline_Offline_NoLightCount { get; set; }
        public int CompanyDataIntegrity_AccuracyIssue_PendingCustomerFeedBackCount { get; set; }
        public int CompanyDataIntegrity_AccuracyIssue_CustomerToResolveCount { get; set; }
        public int CompanyDataIntegrity_AccuracyIssue_SiteVisitRequiredCount { get; set; }
        public int CompanyDataIntegrity_AccuracyIssue_FFCInvestigatingCount { get; set; }
        public int CompanyDataIntegrity_AccuracyIssue_CannotImproveFurtherCount { get; set; }
        public int CompanyDataIntegrity_AccuracyIssue_NotAccurate { get; set; }
        public int CompanyDataIntegrity_AccuracyIssue_MissingData { get; set; }
        public int CompanyDataIntegrity_AccuracyIssue_SalesConversionIssue { get; set; }
        public int CompanyDataIntegrity_Tuning_TuningInProgress { get; set; }
        public int CompanyDataIntegrity_Tuning_ReTuningInProgress { get; set; }
        public int CompanySitesCount { get; set; }
        public int CompanySitesOfflineCount { get; set; }
        public int CompanyOfflineCounterCount { get; set; }
        public int CompanyUnverifiedCounterCount { get; set; }
        public int SiteCountersCount { get; set; }
        public bool HasCeilingHeight { get; set; }
        /// <summary>
        /// Integer form kept beside the string CompanySerial. Nothing keeps the two consistent.
        /// </summary>
        public int CompanySerialINT { get; set; }
        /// <summary>
        /// The same heartbeat moment can appear as a long, a local DateTime, a UTC DateTime and two
        /// strings. No conversion between them happens in this class, so each must be set on its
        /// own.
        /// </summary>
        public long LastHeartBeat { get; set; }
        public DateTime LastHeartBeatDateTime { get; set; }
        public string LastHeartBeatDateTimeString { get; set; }
        public DateTime UTCLastHeartBeatDateTime { get; set; }
        public string UTCLastHeartBeatDateTimeString { get; set; }
        /// <summary>
        /// Doubles, so elapsed offline time can be fractional. For example, 36 hours would be 1.5
        /// in LastOnlineDay if the filler stores days that way.
        /// </summary>
        public double LastOnlineDay { get; set; }
        public double LastOnlineMinutes { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string Serial { get; set; }
        public string LongSerial { get; set; }
        public string LongCompanySerial { get; set; }
        public DateTime UpdatedDateTime { get; set; }
        public long SiteFloorOrder { get; set; }
        public string SiteFloorPlanName { get; set; }
        /// <summary>
        /// Floor-plan placement values (position, rotation, zoom and edit-tool coordinates) are
        /// stored as raw doubles with no range checks.
        /// </summary>
        public double FloorX { get; set; }
        public double FloorY { get; set; }
        public double RotateValue { get; set; }
        public double ZoomPercentage { get; set; }
        public double CounterEditedX { get; set; }
        public double CounterEditedY { get; set; }
        public double EditingToolX { get; set; }
        public double EditingToolY { get; set; }
        public long FloorPlanID { get; set; }
        public string CounterLiveviewURL { get; set; }
        public string ManualZoneID { get; set; }
        public bool IsZoneRep { get; set; }
        public long? UserId { get; set; }
        public double ZoneX { get; set; }
        public double ZoneY { get; set; }
        public string CounterZoneName { get; set; }
        /// <summary>
        /// Nullable bool, so null is a third state distinct from false.
        /// </summary>
        public bool? Preference { get; set; }
        public DateTime CounterDateTime { get; set; }
        public string CompanyNameReference { get; set; }
        public string BranchNameReference { get; set; }
        public string CameraNameReference { get; set; }
        public DateTime FirmwareUgradedDateTime { get; set; }
        /// <summary>
        /// The step-change flag, week count and average magnitude exist once for the counter and
        /// once for its site. Each set is filled independently.
        /// </summary>
        public bool CounterHasStepChange { get; set; }
        public int CountOfWeekWithStepChange_Counter { get; set; }
        public double AverageOfStepChangeMagnitude_Counter { get; set; }
        public bool SiteHasStepChange { get; set; }
        public int CountOfWeekWithStepChange_Site { get; set; }
        public double AverageOfStepChangeMagnitude_Site { get; set; }
        public string Verification_Try { get; set; }
        public string Verification_Status { get; set; }
        public string Verification_UserRemark { get; set; }
        public string Verification_Tuner { get; set; }
        public string Verification_Reviewer { get; set; }
        public DateTime Verification_StartDateTime { get; set; }
        public DateTime Verification_EndDateTime { get; set; }
        public string Verification_StartDateTimeString { get; set; }
        public string CounterWarrantyExpiryDateTimeString { get; set; }
        public int CounterWarrantyExpired { get; set; }
        public string CounterFirstAllocationDateTimeString { get; set; }
        public string Verification_EndDateTimeString { get; set; }
        public string VerificationResultString { get; set; }
        public double VerificationInProgressDayCount { get; set; }
        public string TunedDateTimeString { get; set; }
        public string ParamAppliedBeforeVerificationStart { get; set; }
        public string Verification_Problem { get; set; }
        /// <summary>
        /// Nullable, so a missing verification report is null rather than 0.
        /// </summary>
        public long? VerificationReportID { get; set; }
        public bool IsUserRequestVerification { get; set; }
        public string Reverify { get; set; }
        public DateTime ReverifyDateTime { get; set; }
        public string Urgent { get; set; }
        public string KeyCode { get; set; }
        /// <summary>
        /// These high-count flags sit beside the floorSpaceCount, humanDetectCount and objectCount
        /// ints further down. Nothing here derives a flag from its count.
        /// </summary>
        public bool isHighFloorSpace { get; set; }
        public bool isHighHumanDetectCount { get; set; }
        public bool isHighObjectCount { get; set; }
        public DateTime ServerLastHeartBeat { get; set; }
        /// <summary>
        /// Health states held as strings rather than bools, so checks against them are text
        /// comparisons whose expected values come from whoever fills them.
        /// </summary>
        public string isOutOfOperatingHour { get; set; }
        public string isSafeMode { get; set; }
        public string DatabaseStatus { get; set; }
        public string hasCameraError { get; set; }
        public string isCountingProgrammingRunning { get; set; }
        /// <summary>
        /// Each low-memory, storage or temperature condition has a bool and a separate string.
        /// Setting the bool does not fill the string.
        /// </summary>
        public bool isLowMemory { get; set; }
        public string isLowMemoryString { get; set; }
        public bool isLowInStorage { get; set; }
        public bool isFrequentReboot { get; set; }
        public string isLowInStorageString { get; set; }
        public string StorageSize { get; set; }
        public string MemorySize { get; set; }
        public string hasCountingData { get; set; }
        public string hasWiFiData { get; set; }
        public string isVideoUploaded { get; set; }
        /// <summary>
        /// Differs from the double Temperature property below only by case. C# treats them as two
        /// separate members, so setting one never sets the other.
        /// </summary>
        public string temperature { get; set; }
        public bool isHighTemperature { get; set; }
        public string isHighTemperatureString { get; set; }
        public string softether { get; set; }
        public bool IsSoftetherOn { get; set; }
        public bool IsLastHeartBeatSoftetherOn { get; set; }
        public string lastBootDateTime { get; set; }
        public string networkStatus { get; set; }
        public string voltageStatus { get; set; }
        public bool hasRecentHeartBeat { get; set; }
        public string RecentHealthCheckLog { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int TransactionCount { get; set; }
        public double SalesConversion { get; set; }
        public string SalesConversionIssueString { get; set; }
        public string SoftetherIP { get; set; }
        public bool IsStaticIP { get; set; }
        public string DNS1 { get; set; }
        public string DNS2 { get; set; }
        public bool isProxy { get; set; }
        public string ProxyAddress { get; set; }
        public int ProxyPort { get; set; }
        public string ProxyUsername { get; set; }
        public string ProxyPassword { get; set; }
        public string Subnet { get; set; }
        public string Gateway { get; set; }
        public long MTU { get; set; }
        public string CounterLocalDateTime { get; set; }
        public string VerifiedBranchCode { get; set; }
        public bool ReverifyCharge { get; set; }
        public string CustomerRemark { get; set; }
        public string CounterStatus { get; set; }
        public bool isCeilingHeightRecommended { get; set; }
        public bool is24OperatingHours { get; set; }
        /// <summary>
        /// Setting this stores the raw code and immediately overwrites CounterLEDColor with the
        /// matching label; the getter just returns the stored code. For example, assigning 4 stores
        /// 4 and sets CounterLEDColor to "Red", while assigning 0, 1, 5 or any unlisted value sets
        /// it to an empty string.
        /// </summary>
        public int CustomerLEDLights
        {
            get { return _CounterLEDValue; }
            set
            {
                _CounterLEDValue = value;
                // Every listed code maps to one label and the default branch clears the label.
                // After any assignment, CounterLEDColor therefore never keeps a label left over
                // from an earlier code.
                switch (_CounterLEDValue)
                {
                    case 2: CounterLEDColor = "Green"; break;
                    case 3: CounterLEDColor = "Yellow"; break;
                    case 4: CounterLEDColor = "Red"; break;
                    case 6: CounterLEDColor = "No Light"; break;
                    case 7: CounterLEDColor = "Magenta-Green"; break;
                    case 8: CounterLEDColor = "Magenta-Yellow"; break;
                    case 9: CounterLEDColor = "Magenta-White"; break;
                    case 10: CounterLEDColor = "Magenta-Cyan"; break;
                    case 11: CounterLEDColor = "Flashing Green"; break;
                    default: CounterLEDColor = ""; break;
                }
            }
        }
        /// <summary>
        /// Backing store reached only through CustomerLEDLights. It is separate from the CounterLED
        /// auto-property, so setting CounterLED neither changes this value nor refreshes
        /// CounterLEDColor.
        /// </summary>
        private int _CounterLEDValue;
        public int WindowSize { get; set; }
        public double SMAPEThreshold { get; set; }
        public double RMSEThreshold { get; set; }
        public string remoteAccessUserName { get; set; }
        public string remoteAccessPassword { get; set; }
        public string remoteAccessValidUntil { get; set; }
        public bool isExpired { get; set; }
        public DateTime ExpectedSLADateTime { get; set; }
        public int TotalRaisedIssueSiteCount { get; set; }
        public int FensaTixToActionSiteCount { get; set; }
        public int CustomerToActionSiteCount { get; set; }
        public string ExpectedSLADateTimeString { get; set; }
        /// <summary>
        /// Independent of CustomerLEDLights: assigning here leaves CounterLEDColor and the private
        /// LED code untouched.
        /// </summary>
        public int CounterLED { get; set; }
        /// <summary>
        /// Has its own public setter, so a value written here lasts only until CustomerLEDLights is
        /// next assigned. In an object initializer, list this after CustomerLEDLights if an
        /// explicit label must win.
        /// </summary>
        public string CounterLEDColor { get; set; }
        public string SystemAlert { get; set; }
        public string HCuserRemark { get; set; }
        public int IsRemovedFromSite { get; set; }
        public int HCAction { get; set; }
        public string ServerGUID { get; set; }
        public string CustomerDataIssueCategory { get; set; }
        public string CustomerDataIssueComment { get; set; }
        public string CustomerDataIssueCommentDateTimeString { get; set; }
        public string FFCDataIssueCommentDateTimeString { get; set; }
        public bool IsCustomerFeedbackRecentlyUpdated { get; set; }
        public bool IsFFCFeedbackRecentlyUpdated { get; set; }
        public int DataIssueSupportProgress { get; set; }
        public string Verification_ProblemStatement { get; set; }
        public long CustomerDataIssueCommentTimestamp { get; set; }
        public string FFCDataIssueCategory { get; set; }
        public string FFCDataIssueComment { get; set; }
        public long FFCDataIssueCommentTimestamp { get; set; }
        public string ReportSendStatus { get; set; }
        public string FTPExportStatus { get; set; }
        /// <summary>
        /// Typed status plus a separate string rendering. Changing SalesConversionAggregationStatus
        /// does not update SalesConversionAggregationStatusString.
        /// </summary>
        public SalesConversionAggregationStatus SalesConversionAggregationStatus { get; set; }
        public string SalesConversionAggregationStatusString { get; set; }
        public string CounterParamStatusString { get; set; }
        /// <summary>
        /// Separate from IsDisable, IsCounterDisabled and IsDisabledString. None of these
        /// disabled-state members updates another.
        /// </summary>
        public bool IsDisabled { get; set; }
        public bool isCameraVersionUpdated { get; set; }
        /// <summary>
        /// Stored as int rather than bool, so it is not limited to two values.
        /// </summary>
        public int IsBranchAggregated { get; set; }
        public int FailedVideoUploadCount { get; set; }
        public string AutomatedCounterLEDReply { get; set; }
        public double ScalingFactor { get; set; }
        public List<string> Corridor { get; set; }
        public List<string> AllCorridor { get; set; }
        public string SiteLastAggregation { get; set; }
        public int WifiThreshold { get; set; }
        public int WifiRadius { get; set; }
        public string ResellerID { get; set; }
        /// <summary>
        /// Storage and memory sizes are long values, each with a separate low-size message string.
        /// </summary>
        public long CounterStorageSize { get; set; }
        public string CounterLowStorageSizeString { get; set; }
        public long CounterMemorySize { get; set; }
        public string CounterLowMemorySizeString { get; set; }
        public bool CameraNotDetected { get; set; }
        public string CameraNotDetectedString { get; set; }
        public bool RaspicamNotRunning { get; set; }
        public string RaspicamNotRunningString { get; set; }
        public double Temperature { get; set; }
        public string HighTemperatureString { get; set; }
        public bool WrongLens { get; set; }
        public bool autoUpdate { get; set; }
        public int ProactiveSupportLine { get; set; }
        public string ProactiveSupportPersonName { get; set; }
        public string ProactiveSupportReason { get; set; }
        public string ProactiveInternalNote { get; set; }
        public DateTime ProactiveLineUpdateDateTime { get; set; }
        public string ProactiveLineUpdateDateTimeString { get; set; }
        public int RMAStage { get; set; }
        public string RMAExternalRemark { get; set; }
        public string secondStageStatusString { get; set; }
        public string RMATicketID { get; set; }
        public string TicketID { get; set; }
        public int floorSpaceCount { get; set; }
        public string FloorSpaceCountString { get; set; }
        public int humanDetectCount { get; set; }
        public string HumanDetectCountString { get; set; }
        public int objectCount { get; set; }
        public string ObjectCountString { get; set; }
        public int ReverificationFrequency { get; set; }
        public string ResellerFensaTixRemark { get; set; }
        public int SiteDiscrepancyPercentage { get; set; }
        public int CounterDiscrepancyPercentage { get; set; }
        public string SiteDiscrepancyPercentageString { get; set; }
        public string CounterDiscrepancyPercentageString { get; set; }
        public double SupportSLADayCount { get; set; }
        /// <summary>
        /// Only code inside the same assembly can assign this; outside it, the property is
        /// read-only. The same holds for SupportSLADayCountString, IsDisabledString,
        /// CameraHourlyData and FirmwareCompatible.
        /// </summary>
        public string IsVerifiedString { get; internal set; }
        public string SupportSLADayCountString { get; internal set; }
        public string IsDisabledString { get; internal set; }
        public bool IsCounterLiveviewFileInServer { get; set; }
        public bool ShowCounterLiveviewScreenshot { get; set; }
        /// <summary>
        /// Starts null and can only be filled from inside the assembly because of the internal
        /// setter.
        /// </summary>
        public List<FFCameraCountingValueHourViewModel> CameraHourlyData { get; internal set; }
        public string IssueTrackerFollowUpStatus { get; set; }
        public string IssueTrackerFollowUpDateString { get; set; }
        /// <summary>
        /// Every other DateTime here starts at DateTime.MinValue, but this one is set by calling
        /// Utility.DefaultDateTime() once per instance. That call runs before any
        /// object-initializer assignment, so a value given in an initializer replaces it.
        /// </summary>
        public DateTime IssueTrackerFollowUpDate { get; set; } = Utility.DefaultDateTime();

        public bool RMAOpen { get; set; }
        public string RMAInternalRemarkString { get; set; }
        public int OccupancyThreshold { get; set; }
        public bool IsCompatible { get; set; }
        public bool OccupancyStarted { get; set; }
        public bool FirmwareCompatible { get; internal set; }
        public int RMARequestStatus { get; set; }
        public bool IsTrialCustomer { get; set; }
        public string ResellerName { get; set; }
        public long Reseller_Id { get; set; }
        /// <summary>
        /// Alias with no storage of its own: get returns ID and set writes ID. After
        /// x.FFCameraIDKey = 42, x.ID is 42, and a later x.ID = 7 makes FFCameraIDKey read 7.
        /// Reflection over public properties sees both names carrying the same value.
        /// </summary>
        public long FFCameraIDKey { get => ID; set => ID = value; }
        /// <summary>
        /// Alias over BranchId, which is a long. Writing 15 here makes BranchId 15, and the reverse
        /// also holds.
        /// </summary>
        public long FFBranchFBranchIDKey { get => BranchId; set => BranchId = value; }
        public long CameraCategoryId { get; set; }
        public string CameraCategoryName { get; set; }
        public bool IsSelected { get; set; }
        public string MonthID { get; set; }
        public bool IsHaveFensaTixera { get; set; }
        /// <summary>
        /// Hour and minute parts stored as separate ints, independent of OperatingStartTime,
        /// OperatingEndTime and the SiteOperatingHour strings.
        /// </summary>
        public int OperatingDayHrStart { get; set; }
        public int OperatingDayHrEnd { get; set; }
        public int OperatingDayMinStart { get; set; }
        public int OperatingDayMinEnd { get; set; }
        public string hasSftpStatus { get; set; }
        public string cameraSSID { get; set; }
        public string cameraIP { get; set; }
        public string cameraMAC { get; set; }
        public string cameraGateway { get; set; }
        public string cameraGIP { get; set; }
        public string cField3 { get; set; }
        public string cField4 { get; set; }
        /// <summary>
        /// Starts null like the other lists; nothing here fills or bounds it.
        /// </summary>
        public List<string> powerUsages { get; set; }
        public List<FFVerificationStudyReportVM> VerificationStudyReportVM { get; set; }
        public bool CanGoToLiveView { get; set; }
    }


    /// <summary>
    /// Groups counter records into two lists. The split is made by whoever fills this object:
    /// nothing here checks that each entry's IsOnline matches its list, or that an entry is absent
    /// from the other list. Both lists are null until assigned.
    /// </summary>
    public class NewUnallocatedCounterListViewModel
    {
        public List<NewCounterViewModel> OnlineCounters { get; set; }
        public List<NewCounterViewModel> OfflineCounters { get; set; }
    }

    /// <summary>
    /// Reduced counter record holding a subset of FFCameraViewModel's identity, heartbeat and
    /// ceiling fields. It has no reference to FFCameraViewModel, and no conversion between the two
    /// is defined here.
    /// </summary>
    public class NewCounterViewModel
    {
        /// <summary>
        /// As in FFCameraViewModel, the long, DateTime and string heartbeat forms are separate
        /// members set independently.
        /// </summary>
        public long LastHeartBeat { get; set; }
        public int HeartBeatCount { get; set; }
        public string CompanySerial { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string Serial { get; set; }
        public DateTime LastHeartBeatDateTime { get; set; }
        public string LastHeartBeatDateTimeString { get; set; }
        public bool IsOnline { get; set; }
        public long ID { get; set; }
        /// <summary>
        /// A flag kept beside CeilingHeight because a double cannot express absence. Nothing here
        /// ties the flag to the value.
        /// </summary>
        public bool HasCeilingHeight { get; set; }
        public double CeilingHeight { get; set; }
        public string ExternalIP { get; set; }
        public string Server { get; set; }
        public string CameraFirmwareVersion { get; set; }
    }

    /// <summary>
    /// Selection state for a live-view screen: ids of the chosen branch and camera plus the
    /// candidate list. Nothing ensures that selectedCamera is an element of cameras, or that its
    /// BranchId and CameraId match the ids here.
    /// </summary>
    public class LiveViewModel
    {
        /// <summary>
        /// Declared int, while FFCameraViewModel.BranchId is long. Copying from there needs an
        /// explicit cast, which wraps in an unchecked context: 2147483648 becomes -2147483648.
        /// </summary>
        public int BranchId { get; set; }
        /// <summary>
        /// Matches the int CameraId on FFCameraViewModel, not its long ID.
        /// </summary>
        public int CameraId { get; set; }
        public FFCameraViewModel selectedCamera { get; set; }
        public List<FFCameraViewModel> cameras { get; set; }
    }

    /// <summary>
    /// Shape of one device heartbeat report, made up mostly of raw strings and counts, with no
    /// parsing or validation in the type itself. Values such as Temp and DateTime stay text, so any
    /// conversion to numbers or dates must be done by the code reading the model.
    /// </summary>
    public class HeartBeatModel
    {
        public string InternalIP { get; set; }
        public string Gateway { get; set; }
        public string CameraName { get; set; }
        public string Mac { get; set; }
        public string Temp { get; set; }
        /// <summary>
        /// Inside this class the simple name DateTime binds to this string property, so a member
        /// added here must write System.DateTime to reach the struct.
        /// </summary>
        public string DateTime { get; set; }
        public int Raspicam { get; set; }
        public string Port { get; set; }
        /// <summary>
        /// Memory, Storage and DStorage are plain longs; this type records no unit for them.
        /// </summary>
        public long Memory { get; set; }
        public long Storage { get; set; }
        public int NTP { get; set; }
        public string Softether { get; set; }
        public string LastBoot { get; set; }
        public string Version { get; set; }
        public int DHCP { get; set; }
        public string DatabaseStatus { get; set; }
        public string NetworkStatus { get; set; }
        public string VoltageStatus { get; set; }
        public string floorUndefStatus { get; set; }
        public string SoftetherIP { get; set; }
        public string cameraError { get; set; }
        public string CompanySerial { get; set; }
        public string isFTP { get; set; }
        public string isFTPUploaded { get; set; }
        public string requestTuningAssistance { get; set; }
        public string ErrorCode { get; set; }
        public string ErrorMessage { get; set; }
        public string Server { get; set; }
        public double CeilingHeight { get; set; }
        public int rebootCount { get; set; }
        public int raspicamNotRunningCount { get; set; }
        public string OperatingHourStartTime { get; set; }
        public string OperatingHourEndTime { get; set; }
        /// <summary>
        /// A bool state paired with a separate int count; neither updates the other.
        /// </summary>
        public bool Wifi { get; set; }
        public int wifiNotRunningCount { get; set; }
        public string floorSpaceLog { get; set; }
        public string humanDetectLog { get; set; }
        public string objectLog { get; set; }
        public string DBCount { get; set; }
        public bool isManualTimeZone { get; set; }
        public bool isSettingAdjusted { get; set; }
        public string SettingAdjustedTime { get; set; }
        public string HeartbeatLog { get; set; }
        public string PatchVersion { get; set; }
        public string DomainHostIP { get; set; }
        public string counterOSVersion { get; set; }
        public long DStorage { get; set; }
        public string counterCurrentDateTimeTimezone { get; set; }
        public string counterCurrentHostsIP { get; set; }
    }

    /// <summary>
    /// One Wi-Fi network name with its password. Both start null, and this type applies no format
    /// or length checks.
    /// </summary>
    public class SSIDVM
    {
        public string SSID { get; set; }
        public string Password { get; set; }
    }

    /// <summary>
    /// Wraps the list in an object so it can be passed or bound as one value. SSIDList is null
    /// until assigned.
    /// </summary>
    public class SSIDListVM
    {
        public List<SSIDVM> SSIDList { get; set; }
    }

    /// <summary>
    /// Carries a version string and a server address as plain text, with no format check here.
    /// </summary>
    public class UpdateServerIPModel
    {
        public string Version { get; set; }
        public string ServerIP { get; set; }
    }

    /// <summary>
    /// Holds both the numeric CounterID and the text CounterSerial. Nothing here checks that they
    /// refer to the same counter, and Content is null until set.
    /// </summary>
    public class CounterRemarkVM
    {
        public long CounterID { get; set; }
        public string CounterSerial { get; set; }
        public string Content { get; set; }
    }
}
