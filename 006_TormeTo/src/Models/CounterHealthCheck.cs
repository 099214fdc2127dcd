using System;

namespace TormeTo.Models
{
    /// <summary>
    /// Health-check row of one counter, the same record 001_QuadeVia keeps in its
    /// ViewModel/CounterHealthCheck.cs.
    /// </summary>
    public class CounterHealthCheck
    {
        public CounterHealthCheck()
        {
            CounterVerifiedDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            CounterFirstVerifiedDatetime = new DateTime(1900, 1, 1, 0, 0, 0);
            AllocationDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            ValueDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            SiteVerifiedDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            LastHeartBeatDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            UTCLastHeartBeatDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            CounterDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            Verification_StartDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            Verification_EndDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            BranchInstallationDatetime = new DateTime(1900, 1, 1, 0, 0, 0);
            LastUpdatedDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            ReverifyDateTime = new DateTime(1900, 1, 1, 0, 0, 0);

            ReportSendStatus = "0/0";
            FTPExportStatus = "0/0";
            SalesConversionAggregationStatus = "0/0";
            CounterLocalDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            ProactiveLineUpdateDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
            UsageType = "|door|";
            CounterFirstAllocationDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            CounterWarrantyExpiryDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
            SpeedUpdatedUTCDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
        }
        public long ID { get; set; }
        private DateTime ValueDateTime { get; set; }
        public string ServerGUID { get; set; }
        public string ResellerCompanyCode { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public long CompanyID { get; set; }
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string SiteOperatingHourStartTime { get; set; }
        public string SiteOperatingHourEndTime { get; set; }
        public int SiteCountersCount { get; set; }
        public DateTime SiteVerifiedDateTime { get; set; }
        public Boolean IsSiteVerified { get; set; }
        public DateTime BranchInstallationDatetime { get; set; }
        /// <summary>
        /// used as alternative method to get server GUID by hour, in case the heartbeat has lost or did not send
        /// </summary>
        public long BranchID { get; set; }
        public string Serial { get; set; }
        public string CompanySerial { get; set; }
        public string CameraName { get; set; }

        public string CounterTimeZoneOffset { get; set; }

        public string IP { get; set; }
        public string Port { get; set; }
        public string ExternalIP { get; set; }
        public string ExternalPort { get; set; }
        public Boolean HTTPS { get; set; }
        public string CameraFirmwareVersion { get; set; }
        public string CounterCameraType { get; set; }
        public string Server { get; set; }

        public Boolean IsSiteOperatingHourSet { get; set; }
        public Boolean IsVerified { get; set; }
        public DateTime CounterVerifiedDateTime { get; set; }
        public DateTime CounterFirstVerifiedDatetime { get; set; }
        public double CeilingHeight { get; set; }
        /// <summary>
        /// 0 means no reverify require its verified by user, 1 means yes, 2 means reverify automatically, 3 is for already verified counter
        /// </summary>
        public string Reverify { get; set; }
        /// <summary>
        /// If user request verification after certain threshold days, the counter should be put on verification urgent, 0 means no need urgent, 1 means urgent
        /// </summary>
        public string Urgent { get; set; }
        public Boolean HasRecording { get; set; }

        public DateTime AllocationDateTime { get; set; }
        public DateTime LastUpdatedDateTime { get; set; }
        public long LastHeartBeat { get; set; }
        public DateTime LastHeartBeatDateTime { get; set; }
        public DateTime UTCLastHeartBeatDateTime { get; set; }
        public double LastOnlineDay { get; set; }
        public Boolean IsOnline { get; set; }
        public double LastOnlineMinutes { get; set; }
        public DateTime CounterDateTime { get; set; }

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
        public int WifiNotRunningCount { get; set; }
        public int RebootCount { get; set; }
        public int SafeModeCount { get; set; }
        public int Minute0 { get; set; }
        public int Minute1 { get; set; }
        public int Minute2 { get; set; }
        public int Minute3 { get; set; }
        public int Minute4 { get; set; }
        public int Minute5 { get; set; }
        public Boolean CounterHasStepChange { get; set; }
        public int CountOfWeekWithStepChange_Counter { get; set; }
        public double AverageOfStepChangeMagnitude_Counter { get; set; }
        public Boolean SiteHasStepChange { get; set; }
        public int CountOfWeekWithStepChange_Site { get; set; }
        public double AverageOfStepChangeMagnitude_Site { get; set; }

        public string Verification_Try { get; set; }
        public string Verification_Status { get; set; }
        public string Verification_UserRemark { get; set; }
        public string Verification_Tuner { get; set; }
        public long Verification_TunerOdooUserId { get; set; }
        public string Verification_Reviewer { get; set; }
        public DateTime Verification_StartDateTime { get; set; }
        public DateTime Verification_EndDateTime { get; set; }
        public decimal OverallAccuracyIn { get; set; }
        public decimal OverallAccuracyOut { get; set; }
        public int OverallSampleSizeIn { get; set; }
        public int OverallSampleSizeOut { get; set; }
        public Boolean ReverifyCharge { get; set; }
        public Boolean IsUserRequestVerification { get; set; }
        public DateTime ReverifyDateTime { get; set; }
        public int OfflineSimVideoScheduleCount { get; set; }
        public long ParamLastUpdatedTimestamp { get; set; }
        public long ReverifyStartTimestamp { get; set; }
        public bool HasOfflineSimSchedule { get; set; }

        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int TransactionCount { get; set; }
        public double SalesConversion { get; set; }
        public DateTime IssueTrackerFollowUpDate { get; set; } = new DateTime(1900, 1, 1, 0, 0, 0);
        public double AnomalyScore { get; set; }
        public double StepChangeAnomalyScore { get; set; }
        public double SiteStepChangeAnomalyScore { get; set; }

        public int CounterLED { get; set; }

        public string HCuserRemark { get; set; }
        public int HCAction { get; set; }

        public string CustomerDataIssueCategory { get; set; }
        public string CustomerDataIssueComment { get; set; }
        public string Verification_ProblemStatement { get; set; }
        public long CustomerDataIssueCommentTimestamp { get; set; }
        // Named as 006's code reads them; the columns keep the names 001 writes.
        [System.ComponentModel.DataAnnotations.Schema.Column("TORTELIODataIssueCategory")]
        public string FFCDataIssueCategory { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("TORTELIODataIssueComment")]
        public string FFCDataIssueComment { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.Column("TORTELIODataIssueCommentTimestamp")]
        public long FFCDataIssueCommentTimestamp { get; set; }
        public string CounterParamStatus { get; set; }
        public string ReportSendStatus { get; set; }
        public string FTPExportStatus { get; set; }
        public string SalesConversionAggregationStatus { get; set; }
        public int IsBranchAggregated { get; set; }
        public int FailedVideoUploadCount { get; set; }
        public string AutomatedCounterLEDReply { get; set; }
        public string SiteLastAggregation { get; set; }
        public string ResellerID { get; set; }

        public int floorSpaceCount { get; set; }
        public int humanDetectCount { get; set; }
        public int objectCount { get; set; }
        public string DBCount { get; set; }
        public long CounterStorageSize { get; set; }
        public long CounterMemorySize { get; set; }
        public Boolean CameraNotDetected { get; set; }
        public Boolean RaspicamNotRunning { get; set; }

        public double Temperature { get; set; }
        public DateTime CounterLocalDateTime { get; set; }

        public int ProactiveSupportLine { get; set; }
        public string ProactiveSupportPersonName { get; set; }
        public string ProactiveSupportReason { get; set; }
        public string ProactiveInternalNote { get; set; }
        public DateTime ProactiveLineUpdateDateTime { get; set; }

        public int RMAStage { get; set; }
        public string RMAExternalRemark { get; set; }

        public Boolean IsCounterDisabled { get; set; }
        public string UsageType { get; set; }

        public int ReverificationFrequency { get; set; }

        public string ResellerFensaTixRemark { get; set; }
        public int CounterValueIn { get; set; }
        public int CounterValueOut { get; set; }
        public DateTime CounterFirstAllocationDateTime { get; set; }
        public DateTime CounterWarrantyExpiryDateTime { get; set; }
        public string IssueTrackerFollowUpStatus { get; set; }
        public int DisableClientServerCounterCounting { get; set; }
        public long DownloadSpeed { get; set; }
        public long UploadSpeed { get; set; }

        public Boolean RMAOpen { get; set; }
        public int RMARequestStatus { get; set; }
        public DateTime SpeedUpdatedUTCDateTime { get; set; } = new DateTime(1900, 1, 1, 0, 0, 0);
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public DateTime DateTimeConverted { get => CounterDateTime; set => CounterDateTime = value; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public double CounterTemperature { get => Temperature; set => Temperature = value; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public Boolean IsSwingDoor { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public string ParamValue { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public int DaysUsedBefore { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public int PositionNumber { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.NotMapped] public string LensPosition { get; set; }
    }
}
