/*
 * Plain data classes for counter, site and company settings, health-check and heartbeat inputs,
 * heatmap and chart values, server addresses and support-portal tokens. Most response types derive
 * from MethodResponse and add one typed payload, so each carries the inherited success flags and
 * error text next to that payload. A few responses stand alone; some have their own success flag,
 * and its default differs by type. The only computed value is the heatmap engagement percentage.
 * JSON attributes fix short wire names for two types.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Gathers one counter with its company, site, settings, health check, schedules and operating
    /// hours. Nothing here fills or cross-checks these members, so every list stays null until a
    /// caller sets it.
    /// </summary>
    public class CounterSettingViewModel
    {
        public FFCamera Counter { get; set; }
        public Company Company { get; set; }
        public CompanySetting CompanySetting { get; set; }
        public CompanyCounterSetting CompanyCounterSetting { get; set; }
        public CounterHealthCheck CounterHealthCheck { get; set; }
        public FFBranch Branch { get; set; }
        public FFCameraSetting FFCameraSetting { get; set; }
        public List<FFVideoSchedule> VideoScheduleList { get; set; }
        public List<FFBranchOperatingHour> BranchOperatingHourList { get; set; }
        public List<FFBranchSpecialOperatingHour> BranchSpecialOperatingHourList { get; set; }
    }

    /// <summary>
    /// Puts the counter, branch and company lists in one payload, so the MethodResponse flags
    /// travel with them.
    /// </summary>
    public class GetCounterBranchCompanyListResponse : MethodResponse
    {
        public CounterBranchCompanyList CounterBranchCompanyList { get; set; }
    }

    public class CounterBranchCompanyList
    {
        public List<FFCamera> CounterList { get; set; }
        public List<FFBranch> BranchList { get; set; }
        public List<Company> CompanyList { get; set; }
    }

    public class GetServerCompanySiteCounterListResponse : MethodResponse
    {
        public ServerCompanySiteCounterSelector ServerCompanySiteCounterList { get; set; }
    }

    public class GetProductSalesConversionResponse : MethodResponse
    {
        public SiteFloorDataListViewModel SiteFloorplanDetails { get; set; }
    }

    

    public class GetCounterHealthCheckAggregationRequiredDataSetResponse : MethodResponse
    {
        public CounterHealthCheckAggregationRequiredDataSet CounterHealthCheckAggregationRequiredDataSet { get; set; }
    }

    /// <summary>
    /// Holds flat, separate lists rather than nested objects, so whoever reads them must match each
    /// counter to its health check, setting, branch or company.
    /// </summary>
    public class CounterHealthCheckAggregationRequiredDataSet
    {
        public List<FFCamera> CounterList { get; set; }
        public List<CounterHealthCheck> CounterHealthCheckList { get; set; }
        public List<FFCameraSetting> FFCameraSettingList { get; set; }
        public List<FFBranch> BranchList { get; set; }
        public List<FFBranchOperatingHour> BranchOperatingHourList { get; set; }
        public List<Company> CompanyList { get; set; }
    }

    /// <summary>
    /// Inputs for a single counter, plus lists named for counters on the same site. Unlike
    /// CounterSettingViewModel, it also carries hourly, daily and heartbeat data.
    /// </summary>
    public class DailyHeartbeatRequiredDataSet
    {
        public FFCamera Counter { get; set; }
        public List<FFCamera> SameSiteCounterList { get; set; }
        public CounterHealthCheck CounterHealthCheck { get; set; }
        public FFBranch Branch { get; set; }
        public Company Company { get; set; }
        public FFCameraSetting FFCameraSetting { get; set; }
        public List<FFBranchOperatingHour> BranchOperatingHourList { get; set; }
        public FFVerificationStudyReportVM VerificationStudyReport { get; set; }
        public List<SummaryHourlyVM> CounterHourlyDataList { get; set; }
        public List<FFCounterCameraHC> CounterHeartBeatList { get; set; }
        public FFReportSummaryDaily CounterDailyData { get; set; }
        public FFBranchSummaryDailyReport CounterBranchDailyData { get; set; }
        public List<FFVerificationStudyReportVM> SameSiteVerificationReportList { get; set; }

    }



    /// <summary>
    /// Base result for most calls, carrying two independent flag-and-message pairs that start with
    /// different defaults.
    /// </summary>
    public class MethodResponse
    {
        public MethodResponse()
        {

        }
        /// <summary>
        /// Defaults to false, so a new response reads as failed until this flag is set.
        /// </summary>
        public bool IsSuccessful { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// data and Data are separate properties that differ only in case; setting one leaves the
        /// other null.
        /// </summary>
        public object data { get; set; }
        public object Data { get; set; }
        /// <summary>
        /// Starts true, and Error starts as an empty string, which is the opposite starting state
        /// of IsSuccessful and ErrorMessage. Nothing here keeps the two pairs in step.
        /// </summary>
        public bool IsSuccess { get; set; } = true;
        public string Error { get; set; } = "";
    }

    /// <summary>
    /// Operation-specific subclasses with no members of their own; each carries only the
    /// MethodResponse fields.
    /// </summary>
    public class DeleteCompanyResponse : MethodResponse { }
    public class SyncBranchCounterIssueTrackerResponse : MethodResponse { }
    public class GetCounterSettingResponse : MethodResponse {
        public CounterSettingViewModel CounterSetting { get; set; }
    }

    public class UpdateCounterResponse : MethodResponse { }
    public class DeleteBranchFloorResponse : MethodResponse { }
    public class UpdateBranchFloorResponse : MethodResponse { }

    /// <summary>
    /// One support-portal access grant. Company and user IDs appear both as a long and as a string,
    /// and nothing in this class keeps each pair consistent.
    /// </summary>
    public class SupportPortalAccessTokenViewModel
    {
        public Guid AccessToken { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public DateTime ExpiryDateTime { get; set; }
        /// <summary>
        /// ServerGUID and ServerGUIDs are separate strings, and SiteIDs is a single string; this
        /// class defines no format for any of them.
        /// </summary>
        public string ServerGUID { get; set; }
        public string ServerGUIDs { get; set; }
        public long CompanyID { get; set; }
        public string SiteIDs { get; set; }
        public string UserName { get; set; }
        public string UserDisplayName { get; set; }
        public string UserEmailAddress { get; set; }
        public bool IsMeta { get; set; }
        public long ClientPortalUserID { get; set; }
        public string CompanyCode { get; set; }
        public long odooUserId { get; set; }
        public long ProductType { get; set; }
        public string CompanyIDString { get; set; }
        public string ClientPortalUserIDString { get; set; }
    }
    public class CheckRemoteReportGenerationRequestResponse : MethodResponse 
    {
        /// <summary>
        /// Stays null unless set, because no empty list is created.
        /// </summary>
        public List<RemoteReportGeneration> ThisServerRequestList { get; set; }  
    }

    public class GenerateDataIntegrityReportResponse : MethodResponse
    {
        public List<string> GeneratedReportPathList { get; set; }
    }
  

    public class UpdateCounterHealthCheckResponse : MethodResponse
    {
    }

    public class FAQHTMLZIPFile
    {
        public string FileName { get; set; }
        public string FileDownloadURL { get; set; }
    }

    public class GetFAQHTMLListResponse : MethodResponse
    {
        public List<FAQHTMLZIPFile> FileList { get; set; }
    }

    /// <summary>
    /// Keyed by counter serial, with the current usage types and the usage types to delete each
    /// held as one string.
    /// </summary>
    public class CounterUsageType
    {
        public string Serial { get; set; }
        public string UsageTypeString { get; set; }
        public string ToBeDeletedUsageTypeString { get; set; }
    }
    public class CounterUsageList
    {
        public Boolean IsHeatmap { get; set; }
        public bool IsArea { get; set; }

        public bool IsCorridor { get; set; }
    }

    /// <summary>
    /// Targets a record by server GUID, company ID and branch ID together. The timestamps are plain
    /// long values, and this class defines no unit for them.
    /// </summary>
    public class UpdateCounterHealthCheckParam
    {
        public string ServerGUID { get; set; }
        public long CompanyID { get; set; }
        public long BranchID { get; set; }
        public string CustomerDataIssueCategory { get; set; }
        public string CustomerDataIssueComment { get; set; }
        public long CustomerDataIssueCommentTimestamp { get; set; }
        public string FFCFeedbackCategory { get; set; }
        public string FFCDataIssueComment { get; set; }
        public long FFCDataIssueCommentTimestamp { get; set; }
        public string ProactiveInternalReason { get; set; }
        public string ProactiveInternalNote { get; set; }
        public string ResellerFensaTixRemark { get; set; }
        public string VerificationRemark { get; set; }
        public string VerificationActionComment { get; set; }
        public string VerificationActionCommentBy { get; set; }
    }
    public class FFCAndCustomerFeedbackCategory
    {
        public string FeedBackCategory { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// CounterFirmwareViewModel and CounterSoftPatchViewModel have identical members but remain
    /// separate, non-interchangeable types.
    /// </summary>
    public class CounterFirmwareViewModel
    {
        public string FileName { get; set; }
        public int ReleasedForServer { get; set; }
    }

    public class CounterSoftPatchViewModel
    {
        public string FileName { get; set; }
        public int ReleasedForServer { get; set; }
    }

    /// <summary>
    /// One heatmap point. scale and scaled are both set by callers; nothing here derives scaled
    /// from value.
    /// </summary>
    public class RawHeatmapDataViewModel
    {
        public int x { get; set; }
        public int y { get; set; }
        public int value { get; set; }
        public int scale { get; set; }
        public int scaled { get; set; }
    }
    /// <summary>
    /// HourlyMaxHeatmapValue and WeeklyMaxHeatmapValue have identical members; the DateTime and its
    /// string form are separate and are not kept in sync.
    /// </summary>
    public class HourlyMaxHeatmapValue
    {
        public DateTime ThisHourDateTime { get; set; }
        public string ThisHourDateTimeString { get; set; }
        public int MaxValue { get; set; }
    }

    public class WeeklyMaxHeatmapValue
    {
        public DateTime ThisHourDateTime { get; set; }
        public string ThisHourDateTimeString { get; set; }
        public int MaxValue { get; set; }
    }

    public class HeatmapValue
    {
        public DateTime ValueDateTime { get; set; }
        public string ID { get; set; }
        public string Name { get; set; }
        public long HeatMapPassBy { get; set; }
        public long HeatMapStay { get; set; }
        /// <summary>
        /// Share of stays among all pass-by and stay events, worked out in long integer arithmetic
        /// and only then converted, so the fraction is truncated. For example, PassBy 2 and Stay 1
        /// give 100 / 3 = 33, returned as 33.0. A zero total returns 0 instead of dividing by zero.
        /// </summary>
        public double HeatMapEngagement
        {
            get
            {
                return (HeatMapPassBy + HeatMapStay) > 0 ? (HeatMapStay * 100 / (HeatMapPassBy + HeatMapStay)) : 0;
            }
        }
        public double HeatMapAvgDwell { get; set; }
        public string Value { get; set; }
        public int MaxValue { get; set; }

        public int AverageMaxValue { get; set; }
    }

    /// <summary>
    /// One named series of long values.
    /// </summary>
    public class GraphData
    {
        public string name { get; set; }
        public List<long> data { get; set; }
    }

    /// <summary>
    /// The JsonProperty attributes make Newtonsoft.Json read and write these as c and d. The C#
    /// names can change without affecting the JSON, but the short keys must match the other side.
    /// </summary>
    public class CounterVerificationStartDateTimeVM
    {
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "c")]
        public string CounterSerial { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "d")]
        public DateTime Verification_StartDateTime { get; set; }
    }

    /// <summary>
    /// Uses the same c and d keys as CounterVerificationStartDateTimeVM, so JSON written for that
    /// type fills the first two fields here and leaves the rest at their defaults.
    /// </summary>
    public class CentralServerReturnClientServerVM
    {
        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "c")]
        public string CounterSerial { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "d")]
        public DateTime Verification_StartDateTime { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "w")]
        public DateTime CounterWarrantyExpiryDateTime { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "rs")]
        public int RMAStage { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "rer")]
        public string RMAExternalRemark { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "dcc")]
        public int DisableClientServerCounterCounting { get; set; }
    }

    public class CounterVerificationFile
    {
        public string FilePath { get; set; }
        public string FileName { get; set; }
    }

    public class GetCounterVerificationFilesResponse : MethodResponse
    {
        public List<CounterVerificationFile> CounterVerificationFiles { get; set; }
    }

    /// <summary>
    /// FileNameList is a single string, not a list, and this class defines no separator for it.
    /// </summary>
    public class SBUpdateViewModel
    {
        public int CurrentVersion { get; set; }
        public string LatestZIPFileName { get; set; }
        public bool CanUpdate { get; set; }
        public string FileNameList { get; set; }
    }

    /// <summary>
    /// Firmware and soft-patch data travel as strings per server GUID; this class does not define
    /// their format.
    /// </summary>
    public class ServerFirmwareUpdateObj
    {
        public string ServerGUID { get; set; }
        public string UpdateFirmwareData { get; set; }
        public string UpdateSoftPatchData { get; set; }
    }

    public class UploadRemoteToggleCountingSerialListResponse : MethodResponse { }
    public class UpdateCounterDataResponse : MethodResponse { }

    public class RemoteToggleCounting
    {
        public string Serial { get; set; }
        public int ToggleCounting { get; set; }
    }

    /// <summary>
    /// Batches serial and toggle pairs; the list is null until set.
    /// </summary>
    public class RemoteEnabledAndDisabledCountingCounterSerialList
    {
        public List<RemoteToggleCounting> CounterList { get; set; }
    }

    /// <summary>
    /// Type is a free-form string, and the counter and health-check references stay null unless
    /// supplied.
    /// </summary>
    public class UpdateCounterDataParam
    {
        public string Type { get; set; }
        public FFCamera FFCamera { get; set; }
        public CounterHealthCheck CounterHealthCheck { get; set; }
        public List<string> CounterDetailPageUsageTypeList { get; set; }
    }

    public class CounterLiveViewModel
    {
        public string FileName { get; set; }
        public string FileLocatedDomain { get; set; }
        public string FullPath { get; set; }
        public DateTime FileDateTime { get; set; }
        public string FileDateTimeString { get; set; }
    }

    /// <summary>
    /// Stands apart from MethodResponse; its IsSuccessful defaults to false.
    /// </summary>
    public class AsyncServiceResponse
    {
        public string ErrorMessage { get; set; }
        public bool IsSuccessful { get; set; }
    }

    public class LiveServerAddress
    {
        public string Domain { get; set; }
        public int Port { get; set; }
        public bool IsSecure { get; set; }
    }
    /// <summary>
    /// isSuccessful starts true even while liveServerAddress is still null.
    /// </summary>
    public class GetLiveServerAddressResponse
    {
        public LiveServerAddress liveServerAddress { get; set; }
        public bool isSuccessful { get; set; } = true;
    }

    /// <summary>
    /// Ports are strings here, unlike the int Port of LiveServerAddress.
    /// </summary>
    public class FileServerAddress
    {
        public bool IsEnabled { get; set; }
        public string URL { get; set; }
        public string FileServerPort { get; set; }
        public string RCCPPort { get; set; }
        public string FileServerProjectRoot { get; set; }
    }

    public class GetFileServerResponse
    {
        public FileServerAddress fileServerAddress { get; set; }
        public bool isSuccessful { get; set; } = true;
    }

    public class DataTransmissionRestrictionResponse
    {
        public DataTransmissionRestriction dataTransmissionRestriction { get; set; }
        public bool isSuccessful { get; set; } = true;
    }

    public class PulsarServerAddress
    {
        public string Host { get; set; }
        public string Port { get; set; }
        public string PulsarSQLPort { get; set; }
    }

    public class GetPulsarServerResponse
    {
        public PulsarServerAddress pulsarServerAddress { get; set; }
        /// <summary>
        /// Unlike the lowercase isSuccessful flags on the other address responses, this starts
        /// false and must be set true on success.
        /// </summary>
        public bool IsSuccessful { get; set; } = false;
    }

    public class CreateSupportPortalTokenResponse : MethodResponse
    {
        public SupportPortalAccessTokenViewModel SupportPortalAccessToken { get; set; }
    }

    public class ClearSupportPortalTokenResponse : MethodResponse { }

    public class GetSupportPortalAccessSettingResponse
    {
        /// <summary>
        /// With nothing else set, these defaults give an expiry of one day.
        /// </summary>
        public string accessExpiryUnit { get; set; } = "day";
        public double accessExpiryThreshold { get; set; } = 1;
    }

    public class hotspotSettingResponse
    {
        public HotspotSetting hotspotSetting { get; set; }
    }

    /// <summary>
    /// hotspotFreeradiusClients and hotspotFreeradiusclient have identical members and names that
    /// differ only in casing; they are still distinct types.
    /// </summary>
    public class hotspotFreeradiusClients
    {
        public string hotspotName { get; set; }
        public string clientMac { get; set; }
    }
    public class hotspotFreeradiusclient
    {
        public string hotspotName { get; set; }
        public string clientMac { get; set; }
    }
}
