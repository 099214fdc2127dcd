// View models 001 reads and writes that 006 (referenced) does not hold in the shape 001 uses: 001's
// OfflineSimSetting and TORTELIOAndCustomerFeedbackCategory add their members to 006's
// OfflineSimSetting and FFCAndCustomerFeedbackCategory; 006's CheckRemoteReportGenerationRequestResponse
// lists RemoteReportGeneration rows, which have no ReportSelectedDate.
using System;
using System.Collections.Generic;

namespace QuadeVia
{
    public class GenerateDataIntegrityReportViewModel
    {
        public long BranchID { get; set; }
        public DateTime ReportSelectedDate { get; set; }
    }

    public class CheckRemoteReportGenerationRequestResponse : MethodResponse
    {
        public List<GenerateDataIntegrityReportViewModel> ThisServerRequestList { get; set; }
    }

    public class FFCameraWarranty
    {
        public string Serial { get; set; }
        public DateTime CounterWarrantyExpiryDateTime { get; set; }
    }

    public class FFCameraSerial
    {
        public string Serial { get; set; }
    }

    /// <summary>006's OfflineSimSetting row with the outcome 001 logs for it.</summary>
    public class OfflineSimSetting : TormeTo.Models.OfflineSimSetting
    {
        public bool ProcessSuccessful { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class OfflineSimSettingResponse
    {
        public List<OfflineSimSetting> result { get; set; }
    }

    /// <summary>A category from updatecontrols (Control, Value) or from the central server.</summary>
    public class TORTELIOAndCustomerFeedbackCategory : FFCAndCustomerFeedbackCategory
    {
        public bool IsNewCategory { get; set; }

        /// <summary>The updatecontrols column the local rows carry the category in.</summary>
        [Newtonsoft.Json.JsonIgnore]
        public string Control { get => FeedBackCategory; set => FeedBackCategory = value; }
    }

    public class DataIssueTrackerViewModel_Branch
    {
        public string ServerGUID { get; set; }
        public long CompanyID { get; set; }
        public long BranchID { get; set; }
        public string CustomerDataIssueCategory { get; set; }
        public string CustomerDataIssueComment { get; set; }
        public long CustomerDataIssueCommentTimestamp { get; set; }
        public string TORTELIOFeedbackCategory { get; set; }
        public string TORTELIODataIssueComment { get; set; }
        public long TORTELIODataIssueCommentTimestamp { get; set; }
    }

    /// <summary>The settings of RccpBackup\Tools\ServerBackupConfig.txt.</summary>
    public class ServerSoftwareBackupConfig
    {
        public int backupFrequency { get; set; }
        public int backupCopyLimit { get; set; }
        public bool backupLocalToggle { get; set; }
        public bool backupRemoteToggle { get; set; }
        public string ftpAddress { get; set; }
        public string ftpUsername { get; set; }
        public string ftpPassword { get; set; }
        public string ftpDirectory { get; set; }
    }

    /// <summary>The central server's checkUpdate answer.</summary>
    public class latestVersion
    {
        public string result { get; set; }
    }
}

