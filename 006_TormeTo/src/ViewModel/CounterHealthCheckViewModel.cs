/*
 * Flattens one counter's health-check state into a single object: company, reseller, branch and
 * site details, camera network and firmware settings, heartbeat and online status, discrepancy and
 * missing-data counts, step-change results, verification outcome, data-issue remarks, and RMA and
 * proactive-support fields. Apart from its constructor, one property initializer and two alias
 * properties, every member is an auto-property that starts at its type's default (null, zero or
 * false) unless the constructor sets it. CounterSerial and DateTimeConverted read and write Serial
 * and CounterDateTime, so each pair always holds one value.
 */
using TormeTo.Models;
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CounterHealthCheckViewModel
    {
        /// <summary>
        /// New instances are assumed to be database rows, so InDatabase starts true and must be
        /// cleared for rows built only in memory. Dates start as CounterHealthCheck's do, so a row
        /// built from a few fields saves in the table's datetime columns.
        /// </summary>
        public CounterHealthCheckViewModel()
        {
            InDatabase = true;
            // Each date default is assigned here one by one, so a DateTime property added to this
            // class keeps DateTime.MinValue unless a line is added for it here.
            CounterVerifiedDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            CounterFirstVerifiedDatetime = new DateTime(1900, 1, 1, 0, 0, 0);
            AllocationDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            SiteVerifiedDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            LastHeartBeatDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            UTCLastHeartBeatDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            CounterDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            Verification_StartDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            Verification_EndDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            BranchInstallationDatetime = new DateTime(1900, 1, 1, 0, 0, 0);
            LastUpdatedDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            ReverifyDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            CounterLocalDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            ProactiveLineUpdateDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            // These two start at 1990 rather than 1900, so a test against the 1900 default used
            // above does not match them.
            CounterFirstAllocationDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            CounterWarrantyExpiryDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
        }
        public long ID { get; set; }
        private DateTime ValueDateTime { get; set; }
        public bool InDatabase { get; set; }
        public string ServerGUID { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public long CompanyID { get; set; }
        public string Tuner { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        /// <summary>
        /// Site operating hours are kept as strings, not time values, so any comparison has to
        /// parse them first.
        /// </summary>
        public string SiteOperatingHourStartTime { get; set; }
        public string SiteOperatingHourEndTime { get; set; }
        public int SiteCountersCount { get; set; }
        public DateTime SiteVerifiedDateTime { get; set; }
        public bool IsSiteVerified { get; set; }
        public DateTime BranchInstallationDatetime { get; set; }
        public DateTime LastUpdatedDateTime { get; set; }
        public string PatchVersion { get; set; }
        public long BranchID { get; set; }
        public string Serial { get; set; }
        public string LongSerial { get; set; }
        public string CompanySerial { get; set; }
        public string LongCompanySerial { get; set; }
        public string CameraName { get; set; }
        /// <summary>
        /// Time zone offset, IP addresses and ports are strings, so their format is whatever the
        /// source supplied and nothing here validates it.
        /// </summary>
        public string CounterTimeZoneOffset { get; set; }
        public string IP { get; set; }
        public string Port { get; set; }
        public string ExternalIP { get; set; }
        public string ExternalPort { get; set; }
        public bool HTTPS { get; set; }
        public string CameraFirmwareVersion { get; set; }
        public string CounterCameraType { get; set; }
        public string Server { get; set; }
        public bool IsSiteOperatingHourSet { get; set; }
        public bool IsVerified { get; set; }
        public DateTime CounterVerifiedDateTime { get; set; }
        public DateTime CounterFirstVerifiedDatetime { get; set; }
        public double CeilingHeight { get; set; }
        /// <summary>
        /// Set by its initializer rather than the constructor; initializers run before the
        /// constructor body, so a new instance holds whatever Utility.DefaultDateTime returns.
        /// </summary>
        public DateTime IssueTrackerFollowUpDate { get; set; } = Helper.Utility.DefaultDateTime();
        /// <summary>
        /// Reverify and Urgent are strings, not flags, while ReverifyCharge and
        /// IsUserRequestVerification further down are bools.
        /// </summary>
        public string Reverify { get; set; }
        public string Urgent { get; set; }
        public bool HasRecording { get; set; }
        public DateTime AllocationDateTime { get; set; }
        public DateTime CounterLocalDateTime { get; set; }
        public DateTime ReverifyDateTime { get; set; }
        /// <summary>
        /// Heartbeat time is held four ways: LastHeartBeat as a number, LastHeartBeatDateTime and
        /// UTCLastHeartBeatDateTime with the constructor's 1900 default, and LastHeartBeatDT, which
        /// the constructor skips and so starts at DateTime.MinValue. Nothing here keeps them in
        /// step.
        /// </summary>
        public long LastHeartBeat { get; set; }
        public DateTime LastHeartBeatDateTime { get; set; }
        public DateTime UTCLastHeartBeatDateTime { get; set; }
        public DateTime LastHeartBeatDT { get; set; }
        /// <summary>
        /// IsOnline, LastOnlineMinutes and LastOnlineDay are stored values; nothing in this class
        /// computes them from the heartbeat times.
        /// </summary>
        public bool IsOnline { get; set; }
        public double LastOnlineMinutes { get; set; }
        public double LastOnlineDay { get; set; }
        public DateTime CounterDateTime { get; set; }
        /// <summary>
        /// Discrepancy counts come unprefixed, as Big and Small, and as Counter-prefixed Big and
        /// Small; each is its own int starting at zero.
        /// </summary>
        public int InOutDiscrepancyCount { get; set; }
        public int BigInOutDiscrepancyCount { get; set; }
        public int SmallInOutDiscrepancyCount { get; set; }
        public int CounterBigInOutDiscrepancyCount { get; set; }
        public int CounterSmallInOutDiscrepancyCount { get; set; }
        public int MissingHeartBeatCount { get; set; }
        public int MissingHourlyDataCount { get; set; }
        public int MissingWiFiHourlyDataCount { get; set; }
        public int NullHourlyDataCount { get; set; }
        public int RaspicamNotRunningCount { get; set; }
        public int RebootCount { get; set; }
        public int SafeModeCount { get; set; }
        /// <summary>
        /// Step-change results repeat per scope: unprefixed fields, _Counter fields with
        /// CounterHasStepChange, and _Site fields with SiteHasStepChange, each scope with its own
        /// anomaly score.
        /// </summary>
        public bool HasStepChange { get; set; }
        public string StepChangeTrend { get; set; }
        public int numberOfBreachWeeks { get; set; }
        public double averageOfStepChangeMagnitude { get; set; }
        public bool CounterHasStepChange { get; set; }
        public int CountOfWeekWithStepChange_Counter { get; set; }
        public double AverageOfStepChangeMagnitude_Counter { get; set; }
        public bool SiteHasStepChange { get; set; }
        public int CountOfWeekWithStepChange_Site { get; set; }
        public double AverageOfStepChangeMagnitude_Site { get; set; }
        public double StepChangeAnomalyScore { get; set; }
        public double SiteStepChangeAnomalyScore { get; set; }
        /// <summary>
        /// Verification try, status and the people involved are strings; the two Verification_
        /// dates keep the constructor's default until assigned.
        /// </summary>
        public string Verification_Try { get; set; }
        public string Verification_Status { get; set; }
        public string Verification_UserRemark { get; set; }
        public string Verification_Tuner { get; set; }
        public string Verification_Reviewer { get; set; }
        public DateTime Verification_StartDateTime { get; set; }
        public DateTime Verification_EndDateTime { get; set; }
        public decimal OverallAccuracyIn { get; set; }
        public decimal OverallAccuracyOut { get; set; }
        public int OverallSampleSizeIn { get; set; }
        public int OverallSampleSizeOut { get; set; }
        public bool ReverifyCharge { get; set; }
        public bool IsUserRequestVerification { get; set; }
        public int OfflineSimVideoScheduleCount { get; set; }
        /// <summary>
        /// ParamLastUpdatedTimestamp, ReverifyStartTimestamp and the two CommentTimestamp fields
        /// below are longs, not DateTime, so they start at zero rather than a date default.
        /// </summary>
        public long ParamLastUpdatedTimestamp { get; set; }
        public long ReverifyStartTimestamp { get; set; }
        public bool HasOfflineSimSchedule { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int TransactionCount { get; set; }
        public double SalesConversion { get; set; }
        public double AnomalyScore { get; set; }
        public int CounterLED { get; set; }
        public string HCuserRemark { get; set; }
        public int HCAction { get; set; }
        public string CustomerDataIssueCategory { get; set; }
        public string CustomerDataIssueComment { get; set; }
        public string Verification_ProblemStatement { get; set; }
        public long CustomerDataIssueCommentTimestamp { get; set; }
        public string FFCDataIssueCategory { get; set; }
        public string FFCDataIssueComment { get; set; }
        public long FFCDataIssueCommentTimestamp { get; set; }
        public string ReportSendStatus { get; set; }
        public string FTPExportStatus { get; set; }
        public string SalesConversionAggregationStatus { get; set; }
        public string CounterParamStatus { get; set; }
        /// <summary>
        /// IsBranchAggregated holds an int rather than a bool, so code reading it compares numbers,
        /// not true and false.
        /// </summary>
        public int IsBranchAggregated { get; set; }
        public int FailedVideoUploadCount { get; set; }
        public string AutomatedCounterLEDReply { get; set; }
        public string SiteLastAggregation { get; set; }
        public string ResellerID { get; set; }
        public long CounterStorageSize { get; set; }
        public long CounterMemorySize { get; set; }
        public bool CameraNotDetected { get; set; }
        public bool RaspicamNotRunning { get; set; }
        public double Temperature { get; set; }
        public int floorSpaceCount { get; set; }
        public int humanDetectCount { get; set; }
        public int objectCount { get; set; }
        public int ProactiveSupportLine { get; set; }
        public string ProactiveSupportPersonName { get; set; }
        public string ProactiveSupportReason { get; set; }
        public string ProactiveInternalNote { get; set; }
        public DateTime ProactiveLineUpdateDateTime { get; set; }
        /// <summary>
        /// RMAStage and RMARequestStatus are ints with no mapping defined here; RMAOpen is the only
        /// bool among the RMA fields.
        /// </summary>
        public int RMAStage { get; set; }
        public string RMAExternalRemark { get; set; }
        public bool IsCounterDisabled { get; set; }
        public string UsageType { get; set; }
        public int ReverificationFrequency { get; set; }
        public string ResellerFensaTixRemark { get; set; }
        public Boolean IsSwingDoor { get; set; }
        public int CounterValueIn { get; set; }
        public int CounterValueOut { get; set; }
        public DateTime CounterFirstAllocationDateTime { get; set; }
        public DateTime CounterWarrantyExpiryDateTime { get; set; }
        public string IssueTrackerFollowUpStatus { get; set; }
        /// <summary>
        /// An int, unlike the bool IsCounterDisabled above, though both start at their zero value.
        /// </summary>
        public int DisableClientServerCounterCounting { get; set; }
        public bool RMAOpen { get; set; }
        public int RMARequestStatus { get; set; }
        public int RowCount { get; set; }
        /// <summary>
        /// Has no storage of its own, so on a new instance it reads null because Serial is never
        /// set by the constructor.
        /// </summary>
        public string CounterSerial { get => Serial; set => Serial = value; }
        /// <summary>
        /// Reads CounterDateTime, so a new instance returns the constructor's 1900 default rather
        /// than DateTime.MinValue.
        /// </summary>
        public DateTime DateTimeConverted { get => CounterDateTime; set => CounterDateTime = value; }
    }
}
