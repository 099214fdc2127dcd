/*
 * Describes the inputs of counter health-check and verification list queries.
 * ServerCompanySiteCounterGroup is one flat row that can stand for a server, company, site or
 * counter, and the selector holds one list of it per level. The parameter object combines one such
 * row with feedback choices, threshold integers, and paging, sorting and search settings, and
 * GetVerificationListParamObject adds tuner, hardware, status, preset, condition and problem
 * filters.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Shared by all four selector levels; members a caller leaves unset stay at their defaults:
    /// null for strings, 0 for numbers, false for flags and DateTime.MinValue for dates.
    /// </summary>
    public class ServerCompanySiteCounterGroup
    {
        public string ServerGUID { get; set; }
        public long CompanyID { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public long BranchID { get; set; }
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public long ID { get; set; }
        public int SiteCount { get; set; }
        public int CounterCount { get; set; }
        public string Serial { get; set; }
        public bool IsSiteVerified { get; set; }
        public string ServerCompanyCode { get; set; }
        public bool IsSiteHasOfflineCounter { get; set; }
        /// <summary>
        /// Holds the SLA time both as a DateTime and as a preformatted string; nothing here keeps
        /// them in step.
        /// </summary>
        public DateTime ExpectedSLADateTime { get; set; }
        public string ExpectedSLADateTimeString { get; set; }
        public DateTime LastHeartBeatDateTime { get; set; }
        public int TotalRaisedIssueSiteCount { get; set; }
        public string Offset { get; set; }
        public string Timezone { get; set; }
    }

    public class ServerCompanySiteCounterSelector
    {
        public List<ServerCompanySiteCounterGroup> ServerList { get; set; }
        public List<ServerCompanySiteCounterGroup> CompanyList { get; set; }
        public List<ServerCompanySiteCounterGroup> SiteList { get; set; }
        public List<ServerCompanySiteCounterGroup> CounterList { get; set; }
    }

    public class CustomerAndFFCFeedbackSelection
    {
        /// <summary>
        /// Two independent string arrays of FFC and customer choices; either can be null.
        /// </summary>
        public string[] FFC { get; set; }
        public string[] Customer { get; set; }
    }
    
    public class GetCounterHealthCheckListParamObject
    {
        public ServerCompanySiteCounterGroup ServerCompanySite { get; set; }
        public CustomerAndFFCFeedbackSelection CustomerAndFFCFeedback { get; set; }
        public string SupportLines { get; set; }
        public string SupportPerson { get; set; }
        public string SystemDetection { get; set; }
        public string InternalReason { get; set; }
        /// <summary>
        /// Thresholds are plain ints with no range checks here, so 0 or negative values pass
        /// through.
        /// </summary>
        public int MissingCounterHourlyDataThreshold { get; set; }
        public int MissingCounterWiFiHourlyDataThreshold { get; set; }
        public int FrequentRebootCountThreshold { get; set; }
        public int HighTemperatureThreshold { get; set; }
        public int LowCounterStorageThreshold { get; set; }
        public int LowCounterMemorySizeThreshold { get; set; }
        public int FloorSpaceDetectionThreshold { get; set; }
        public int HumanDetectionThreshold { get; set; }
        public int ObjectDetectionThreshold { get; set; }
        public int CounterDataDiscrepancyPercentageThreshold { get; set; }
        public int SiteDataDiscrepancyPercentageThreshold { get; set; }
        public int DataDiscrepancyMinimumCountThreshold { get; set; }
        /// <summary>
        /// Nothing here enforces that Min is at most Max.
        /// </summary>
        public int SalesConversionThresholdMin { get; set; }
        public int SalesConversionThresholdMax { get; set; }
        public bool IsReseller { get; set; }
        public string ResellerID { get; set; }
        public string filter { get; set; }
        /// <summary>
        /// Paging and sort are plain ints; the meaning of each sort value is not defined here.
        /// </summary>
        public int page { get; set; }
        public int sort { get; set; }
        public string searchTerm { get; set; }
        /// <summary>
        /// A double, so fractional offsets such as 5.5 fit.
        /// </summary>
        public double timeZoneValue { get; set; }
        public int itemPerPage { get; set; }
        public string ExportCompanyName { get; set; }
        public string UserName { get; set; }
        public bool ToFollowUp { get; set; }
    }

    /// <summary>
    /// Inherits every member above, so a verification query also carries the health-check
    /// thresholds and paging.
    /// </summary>
    public class GetVerificationListParamObject : GetCounterHealthCheckListParamObject
    {
        public string TunerName { get; set; }
        public long TunerOdooUserId { get; set; }
        public List<int> CounterHardwareType { get; set; }
        public List<int> Status { get; set; }
        public List<int> Preset { get; set; }
        public List<int> SpecialCondition { get; set; }
        public List<string> Problem { get; set; }
    }
}
