// View models 001 reads and writes, found nowhere that 001 can compile today. Where 006 holds the
// same class (ResponseVM, MethodResponse, ChunkResponse, FileUploadAPIViewModel, ExtendedWebClient,
// FAQHTMLZIPFile, the RemoteToggleCounting lists, CentralServerReturnClientServerVM,
// GetFAQHTMLListResponse, CheckRemoteReportGenerationRequestResponse,
// GenerateDataIntegrityReportResponse, OfflineSimSetting in another shape) or one under
// another name (SpiltChunkFileViewModel, ProcessChunkFileViewModel, FFCAndCustomerFeedbackCategory,
// SyncBranchCounterIssueTrackerResponse, GenerateAllActiveBranchListFileResponse,
// UploadClientServerBranchListResponse), its file does not compile alone, so the members 001 uses are
// written here in the same JSON shape.
using System;
using System.Collections.Generic;
using System.Net;

namespace QuadeVia
{
    public class ResponseVM
    {
        public bool IsSuccessful { get; set; }
        public string ErrorMessage { get; set; }

        public void SetFail(string errorMessage)
        {
            IsSuccessful = false;
            ErrorMessage = errorMessage;
        }

        public void SetSuccess(string errorMessage = "")
        {
            IsSuccessful = true;
            ErrorMessage = errorMessage;
        }
    }

    public class MethodResponse
    {
        public bool IsSuccessful { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class ChunkResponse : MethodResponse { }

    public class SyncBranchCounterIssueTrackerDetailsResponse : MethodResponse { }

    public class UploadClientServerBranchFileResponse : MethodResponse { }

    public class UploadClientServerCompanyFileResponse : MethodResponse { }

    public class UploadClientServerUserFileResponse : MethodResponse { }

    public class GenerateAllServerBranchResponse : MethodResponse
    {
        public string BranchListFilePath { get; set; }
    }

    public class GenerateAllServerCompanyResponse : MethodResponse
    {
        public string CompanyListFilePath { get; set; }
    }

    public class GenerateAllServerUserResponse : MethodResponse
    {
        public string UserListFilePath { get; set; }
    }

    public class GenerateCounterAllocationHistoryResponse : MethodResponse
    {
        public string CounterAllocationHistoryFilePath { get; set; }
    }

    public class GenerateDataIntegrityReportResponse : MethodResponse
    {
        public List<string> GeneratedReportPathList { get; set; }
    }

    public class GenerateDataIntegrityReportViewModel
    {
        public long BranchID { get; set; }
        public DateTime ReportSelectedDate { get; set; }
    }

    public class CheckRemoteReportGenerationRequestResponse : MethodResponse
    {
        public List<GenerateDataIntegrityReportViewModel> ThisServerRequestList { get; set; }
    }

    public class GetFAQHTMLListResponse : MethodResponse
    {
        public List<FAQHTMLZIPFile> FileList { get; set; }
    }

    public class FAQHTMLZIPFile
    {
        public string FileName { get; set; }
        public string FileDownloadURL { get; set; }
    }

    /// <summary>The answer of the web app's actions: an HTTP-like status code and its message.</summary>
    public class APIRequestResponse
    {
        public int statusCode { get; set; }
        public string errorMessage { get; set; }
    }

    public class SplitChunkFileVM
    {
        public string FolderName { get; set; }
        public string SourceFilePath { get; set; }
        public int MaxFileSizeMB { get; set; } = 20;
        public string Result { get; set; }
        public string Type { get; set; }
        public bool UseMethodAsChunkTextFileName { get; set; } = false;
        public string ServerGUID { get; set; }
    }

    public class ProcessChunkFileVM
    {
        public string FileName { get; set; }
        public string MD5 { get; set; }
        public string Serial { get; set; }
    }

    public class FileUploadAPIViewModel
    {
        public string serial { get; set; }
        public string command { get; set; }
        public string media_token { get; set; }
        public string media_type { get; set; }
        public string file_name { get; set; }
        public long segment_index { get; set; }
        public string type { get; set; }
        public long total_segment_index { get; set; }
    }

    /// <summary>A WebClient whose requests time out after Timeout milliseconds.</summary>
    public class ExtendedWebClient : WebClient
    {
        public int Timeout { get; set; }

        public ExtendedWebClient(int timeout = 100000)
        {
            Timeout = timeout;
        }

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            if (request != null) request.Timeout = Timeout;
            return request;
        }
    }

    /// <summary>One row of the central server's data set for this server's counters (short JSON names).</summary>
    public class CentralServerReturnClientServerVM
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "c")]
        public string CounterSerial { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "d")]
        public DateTime Verification_StartDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "w")]
        public DateTime CounterWarrantyExpiryDateTime { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "rs")]
        public int RMAStage { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "rer")]
        public string RMAExternalRemark { get; set; }

        [Newtonsoft.Json.JsonProperty(PropertyName = "dcc")]
        public int DisableClientServerCounterCounting { get; set; }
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

    public class RemoteToggleCounting
    {
        public string Serial { get; set; }
        public int ToggleCounting { get; set; }
    }

    public class RemoteEnabledAndDisabledCountingCounterSerialList
    {
        public List<RemoteToggleCounting> CounterList { get; set; }
    }

    /// <summary>A counter row of the heartbeat query (FFCameras joined with its branch).</summary>
    public class FFCamera
    {
        public string BranchCode { get; set; }
        public string BranchName { get; set; }
        public string CameraFirmwareVersion { get; set; }
        public string CameraName { get; set; }
        public int CameraStatus { get; set; }
        public string CompanyCode { get; set; }
        public DateTime DateUpdated { get; set; }
        public long LastHeartBeat { get; set; }
        public string Serial { get; set; }
        public string Server { get; set; }
        public DateTime UpdatedDateTime { get; set; }
        public string BranchTimeZone { get; set; }
        public bool IsDisabled { get; set; }
    }

    public class OfflineSimSetting
    {
        public string Serial { get; set; }
        public int GenerateVerificationReport { get; set; }
        public string VerificationRemark { get; set; }
        public string VerificationResultFileName { get; set; }
        public bool ProcessSuccessful { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class OfflineSimSettingResponse
    {
        public List<OfflineSimSetting> result { get; set; }
    }

    /// <summary>A category from updatecontrols (Control, Value) or from the central server.</summary>
    public class TORTELIOAndCustomerFeedbackCategory
    {
        public string FeedBackCategory { get; set; }
        public string Value { get; set; }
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

    public class ExportViewModel
    {
        public string DBColumnName { get; set; }
        public string DisplayColumnName { get; set; }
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

