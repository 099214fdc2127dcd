/*
 * Builds the issue-tracker Excel export for counters and keeps the stored counter health-check
 * records in step with heartbeats and remote counting changes. ExportIssueTrackerList reshapes one
 * flat list of counter rows into up to three sheets: a per-company summary, a per-site sheet and a
 * per-counter sheet. It hands them to Utility.ExportToExcel and reports any failure through the
 * returned model's ErrorMessage. The remaining methods read health-check rows through the
 * repository or the partial class's query helpers, change fields and save them back.
 * UpdateCounterHealthCheckOnDemand always finishes by calling ResetAutomatedLEDReplyMessage for
 * the camera's branch, unless an earlier step throws.
 */
using CsvHelper;
using FluentFTP;
using Newtonsoft.Json;
using TormeTo.Helper;
using static TormeTo.Helper.Utility;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.UI.HtmlControls;
using TormeTo.Services.SingularService;

namespace TormeTo.Services.SingularService
{
    public partial class CounterHealthCheckService : ICounterHealthCheckService
    {
        /// <summary>
        /// Passes the filter list straight to the repository and returns whatever rows it builds
        /// from them.
        /// </summary>
        public List<CounterHealthCheck> DynamicQueryBuilder(List<DynamicQueryObject> filterList) 
        {
            return counterHealthCheckRepository.DynamicQueryBuilder(filterList);
        }

        /// <summary>
        /// Splits a pipe-joined string, drops empty pieces and joins the rest with ", ". For
        /// example "Low storage||High temperature|" gives "Low storage, High temperature". A null
        /// or empty input gives an empty string.
        /// </summary>
        public string ProcessSystemDetectedIssue(string detectedIssue = null) 
        {
            string result = "";
            List<string> DetectedIssueList = !string.IsNullOrEmpty(detectedIssue) ? detectedIssue.Split('|').ToList() : new List<string>();
            // Removing empty pieces matters because callers join many fields that are often empty,
            // which leaves runs of consecutive pipes.
            DetectedIssueList = DetectedIssueList.Where(w => !string.IsNullOrEmpty(w)).ToList();
            result = string.Join(", ", DetectedIssueList);
            return result;
        }

        /// <summary>
        /// Returns an ExportViewModel describing the written workbook. If any step throws, it
        /// returns a model carrying the error details instead, and no exception reaches the caller.
        /// </summary>
        public ExportViewModel ExportIssueTrackerList(List<FFCameraViewModel> RawCounterList, double timezone, string CompanyName = null) 
        {
            ExportViewModel MyExcel = new ExportViewModel();
            
            try
            {
                // The flag is false only when the role is exactly "superadmin". Every "!IsAnAdmin"
                // block below therefore runs only for that role.
                bool IsAnAdmin = (MyHelper.Role != "superadmin");
                //Summary
                List<DataTableViewModel> CompleteDataTable = new List<DataTableViewModel>();

                // Summary
                List<FFCameraViewModel> SummaryList = new List<FFCameraViewModel>();
                if (!IsAnAdmin)
                {
                    // One summary row per CompanyID. The company-level counts are taken from the
                    // first raw row of each group, so they are expected to repeat identically on
                    // every row of the same company.
                    SummaryList = RawCounterList.GroupBy(g => g.CompanyID).Select(s => new FFCameraViewModel()
                    {
                        CompanyName = s.FirstOrDefault().CompanyName,
                        SiteCount = s.FirstOrDefault().CompanySitesCount,
                        CounterCount = s.FirstOrDefault().CompanyCountersCount,
                        OfflineCounterCount = s.FirstOrDefault().CompanyOfflineCounterCount,
                        Server = s.FirstOrDefault().Server,
                        TotalUnverifiedCounterCount = s.FirstOrDefault().CompanyUnverifiedCounterCount,
                        ReportSendStatus = s.FirstOrDefault().ReportSendStatus,
                        TotalRaisedIssueSiteCount = s.FirstOrDefault().TotalRaisedIssueSiteCount,
                        FensaTixToActionSiteCount = s.FirstOrDefault().FensaTixToActionSiteCount,
                        CustomerToActionSiteCount = s.FirstOrDefault().CustomerToActionSiteCount,
                    }).ToList();

                    var DataTableGenerator_Summary = new DataTableGenerator<FFCameraViewModel>();
                    var ExporterHeader_Summary = new List<ExportViewModel>()
                { new ExportViewModel("CompanyName","Company"),
                  new ExportViewModel("SiteCount","Total Sites"),
                  new ExportViewModel("CounterCount","Total Counters"),
                  new ExportViewModel("OfflineCounterCount","Total Offline"),
                  new ExportViewModel("Server","Server Address"),
                  new ExportViewModel("TotalUnverifiedCounterCount","Total Unverified"),
                  new ExportViewModel("ReportSendStatus","Schedule Report Sent Status"),
                  new ExportViewModel("TotalRaisedIssueSiteCount","Total Issue Raised"),
                  new ExportViewModel("FensaTixToActionSiteCount","FensaTix to Action"),
                  new ExportViewModel("CustomerToActionSiteCount","Customer To Action"), };
                    // Each header pairs a property name of the row model with the column title for
                    // the sheet. The tables are added in the order Summary, Sites, Counters, which
                    // sets the sheet order.
                    var SummaryTable = new DataTableViewModel(DataTableGenerator_Summary.GenerateDataTableWithFilter(SummaryList, ExporterHeader_Summary), "Summary");
                    CompleteDataTable.Add(SummaryTable);
                }


                // Branch
                List<FFCameraViewModel> BranchList = new List<FFCameraViewModel>();
                // Convert to group by site
                BranchList = RawCounterList.GroupBy(g => g.BranchId).Select(s => new FFCameraViewModel()
                {
                    BranchCode = s.FirstOrDefault().BranchCode,
                    BranchName = s.FirstOrDefault().BranchName,
                    BranchId = s.FirstOrDefault().BranchId,

                    // Issue tracker column
                    CustomerDataIssueCategory = s.FirstOrDefault().CustomerDataIssueCategory,
                    CustomerDataIssueComment = Utility.SanitizeHtmlForExcel(Utility.SanitizeHtml(s.FirstOrDefault().CustomerDataIssueComment)),
                    CustomerDataIssueCommentDateTimeString = s.FirstOrDefault().CustomerDataIssueCommentTimestamp == 0 ? "" : Utility.ConvertToDateTime(s.FirstOrDefault().CustomerDataIssueCommentTimestamp).ToString("yyyy-MMM-dd HH:mm"),

                    FFCDataIssueCategory = s.FirstOrDefault().FFCDataIssueCategory,
                    FFCDataIssueComment = Utility.SanitizeHtmlForExcel(Utility.SanitizeHtml(s.FirstOrDefault().FFCDataIssueComment)),
                    FFCDataIssueCommentDateTimeString = s.FirstOrDefault().FFCDataIssueCommentTimestamp == 0 ? "" : Utility.ConvertToDateTime(s.FirstOrDefault().FFCDataIssueCommentTimestamp).ToString("yyyy-MMM-dd HH:mm"),

                    ProactiveSupportLine = s.FirstOrDefault().ProactiveSupportLine,
                    ProactiveSupportPersonName = s.FirstOrDefault().ProactiveSupportPersonName,
                    ProactiveLineUpdateDateTimeString = s.FirstOrDefault().ProactiveLineUpdateDateTime == default(DateTime) ? "" : s.FirstOrDefault().ProactiveLineUpdateDateTime.ToString("yyyy-MMM-dd HH:mm"),
                }).ToList();

                // The site rows above take one row per BranchId with values from the first raw row
                // in the group. A comment timestamp of 0 or a default DateTime becomes an empty
                // cell rather than a formatted date. Comments pass through SanitizeHtml and then
                // SanitizeHtmlForExcel.
                var DataTableGenerator_Branch = new DataTableGenerator<FFCameraViewModel>();
                var ExporterHeader_Branch = new List<ExportViewModel>()
                { new ExportViewModel("BranchCode","Branch Code"),
                  new ExportViewModel("BranchName","Branch Name"),
                  new ExportViewModel("BranchId","ID"),
                  new ExportViewModel("CustomerDataIssueCategory","Customer Category"),
                  new ExportViewModel("CustomerDataIssueComment","Customer Coment"),
                  new ExportViewModel("CustomerDataIssueCommentDateTimeString","Customer Last Update Date"),
                  new ExportViewModel("FFCDataIssueCategory","FensaTix Category"),
                  new ExportViewModel("FFCDataIssueComment","FensaTix Comment"),
                  new ExportViewModel("FFCDataIssueCommentDateTimeString","FensaTix Last Update Date"),

            };

                // The proactive-support values are filled for every role. Only the superadmin gets
                // the three extra column headers, so only that role sees them in the sheet.
                if (!IsAnAdmin)
                {
                    var ExporterHeaderUpdate_Branch = new List<ExportViewModel>()
                    {
                      new ExportViewModel("ProactiveSupportLine","Stages"),
                      new ExportViewModel("ProactiveSupportPersonName","Name"),
                      new ExportViewModel("ProactiveLineUpdateDateTimeString","Internal Last Update Date"),
                    };

                    ExporterHeader_Branch.AddRange(ExporterHeaderUpdate_Branch);
                }

                var SiteTable = new DataTableViewModel(DataTableGenerator_Branch.GenerateDataTableWithFilter(BranchList, ExporterHeader_Branch), "Sites");
                CompleteDataTable.Add(SiteTable);

                // Counter
                List<FFCameraViewModel> CounterList = new List<FFCameraViewModel>();
                // Counter rows stay one per raw row with no grouping. An SLA day count above 14,
                // such as 15.5, is shown as "> 14", while 14 itself is shown as "14". The alert
                // fields are joined with "|" so that ProcessSystemDetectedIssue can drop the empty
                // ones; a null field joins as an empty piece.
                CounterList = RawCounterList.Select(s => new FFCameraViewModel()
                {
                    BranchCode = s.BranchCode,
                    BranchName = s.BranchName,
                    CameraName = s.CameraName,
                    Serial = s.Serial,
                    CompanySerial = s.CompanySerial,
                    CameraFirmwareVersion = s.CameraFirmwareVersion,
                    SiteVerifiedDateTimeString = s.IsSiteVerified ? s.SiteVerifiedDateTimeString : "-",
                    IsOnlineString = s.IsOnline ? "Online" : "Offline",
                    CustomerLEDLights = s.CustomerLEDLights,
                    CounterLEDColor = s.CounterLEDColor,
                    AllocationDateTimeString = s.AllocationDateTimeString,
                    Verification_StartDateTimeString = s.Verification_StartDateTimeString,
                    CounterVerifiedDateTimeString = s.CounterVerifiedDateTimeString,
                    IsVerifiedString = s.IsVerified ? "Verified" : "Not Verified",
                    SupportSLADayCountString = s.SupportSLADayCount > 14d ? "> 14" : s.SupportSLADayCount.ToString(),
                    CounterWarrantyExpiryDateTimeString = s.CounterWarrantyExpiryDateTimeString,
                    IsDisabledString = s.IsDisabled ? "Disabled" : "Not Disabled",
                    AutomatedCounterLEDReply = s.AutomatedCounterLEDReply,
                    SystemAlert = ProcessSystemDetectedIssue(s.MissingHourlyDataCountString + "|" + s.MissingWiFiHourlyDataCountString + "|" + 
                                                             s.CounterLowStorageSizeString + "|" + s.CounterLowMemorySizeString + "|" + 
                                                             s.CameraNotDetectedString + "|" + s.RaspicamNotRunningString + "|" +
                                                             s.FrequentRebootString + "|" + s.HighTemperatureString + "|" +
                                                             s.FloorSpaceCountString + "|" +
                                                             s.HumanDetectCountString + "|" + 
                                                             s.ObjectCountString + "|" + 
                                                             s.SiteDiscrepancyPercentageString + "|" + 
                                                             s.CounterDiscrepancyPercentageString + "|" + 
                                                             s.SalesConversionIssueString),

                    // Issue Tracker
                    ProactiveSupportReason = s.ProactiveSupportReason,
                    ProactiveInternalNote = Utility.SanitizeHtmlForExcel(Utility.SanitizeHtml(s.ProactiveInternalNote)),
                }).ToList();

                var DataTableGenerator_Counter = new DataTableGenerator<FFCameraViewModel>();
                var ExporterHeader_Counter = new List<ExportViewModel>()
                { new ExportViewModel("BranchCode","Branch Code"),
                  new ExportViewModel("BranchName","Branch Name"),
                  new ExportViewModel("CameraName","Counter Name"),
                  new ExportViewModel("Serial","Serial"),
                  new ExportViewModel("CompanySerial","Company Serial"),
                  new ExportViewModel("CameraFirmwareVersion","Firmware"),
                  new ExportViewModel("SiteVerifiedDateTimeString","Site Verification"),
                  new ExportViewModel("IsOnlineString","Status (Online/Offline)"),
                  new ExportViewModel("CounterLEDColor","LED Light"),
                  new ExportViewModel("AllocationDateTimeString","Allocation Date"),
                  new ExportViewModel("Verification_StartDateTimeString","Verification Start Date"),
                  new ExportViewModel("CounterVerifiedDateTimeString","Verified Date"),
                  new ExportViewModel("IsVerifiedString","Verified Status"),
                  new ExportViewModel("SupportSLADayCountString","SLA"),
                  new ExportViewModel("CounterWarrantyExpiryDateTimeString","Warranty Expiry Date"),
                  new ExportViewModel("IsDisabledString","Disabled Status"),
                  new ExportViewModel("AutomatedCounterLEDReply","System Message"),
                  new ExportViewModel("SystemAlert","System Alert")};

                // Reason and internal note columns are appended only for the superadmin, after the
                // shared counter columns.
                if (!IsAnAdmin)
                {
                    var ExporterHeader_Update_Counter = new List<ExportViewModel>()
                    {new ExportViewModel("ProactiveSupportReason","Reason"),
                    new ExportViewModel("ProactiveInternalNote","Internal Note"),};
                    ExporterHeader_Counter.AddRange(ExporterHeader_Update_Counter);
                }
                var CounterTable = new DataTableViewModel(DataTableGenerator_Branch.GenerateDataTableWithFilter(CounterList, ExporterHeader_Counter), "Counters");
                CompleteDataTable.Add(CounterTable);

                string Path = "ExportExcel\\";
                // The dash is prefixed even when CompanyName is null, which gives a file name like
                // "IssueTracker--" followed by the timestamp.
                CompanyName = "-" + CompanyName;
                // The timestamp is UTC shifted by timezone hours (for example 8 adds eight hours)
                // and uses "hh", a 12-hour clock without AM/PM.
                string ReportName = "IssueTracker" + CompanyName + "-" + DateTime.UtcNow.AddHours(timezone).ToString("yyyy-MM-dd-hh-mm-ss");
                MyExcel = Utility.ExportToExcel(CompleteDataTable, Path, ReportName);
            }
            catch (Exception e)
            {
                // The exception is logged, and its details go into ErrorMessage on the model that
                // is then returned.
                Utility.WriteExceptionLog(e);
                MyExcel.ErrorMessage = Utility.ProcessExceptionDetails(e);
            }
            return MyExcel;
        }

        /// <summary>
        /// Adds the record through the repository and saves it at once through
        /// SaveCounterHealthCheck.
        /// </summary>
        public void CreateCounterHealthCheck(CounterHealthCheck model) 
        {
            counterHealthCheckRepository.Add(model);
            SaveCounterHealthCheck();
        }

        /// <summary>
        /// Runs the update on a task started with Task.Factory.StartNew and awaits it, so the
        /// caller gets the response only after the work ends.
        /// </summary>
        public async Task<UploadRemoteToggleCountingSerialListResponse> ProcessRemoteToggleCountingList(RemoteEnabledAndDisabledCountingCounterSerialList RemoteToggleCountingData) 
        {
            Task<UploadRemoteToggleCountingSerialListResponse> task = Task.Factory.StartNew(() =>
            {
                UploadRemoteToggleCountingSerialListResponse MyResponse = new UploadRemoteToggleCountingSerialListResponse();
                try
                {
                    // An empty counter list skips all database work but still reports success. A
                    // null list throws inside the try block and is reported through ErrorMessage.
                    if (RemoteToggleCountingData.CounterList.Count > 0)
                    {
                        var SerialList = RemoteToggleCountingData.CounterList.Select(s => s.Serial).ToList();
                        // Serials with no stored health-check row are silently ignored.
                        var chcList = GetCounterHealthChecks(w => SerialList.Contains(w.Serial)).ToList();

                        chcList.ForEach(x =>
                        {
                            // Every matched record gets the value 0, whatever the incoming list
                            // holds for that counter.
                            x.DisableClientServerCounterCounting = 0;
                        });
                        UpdateCounterHealthCheckList(chcList);
                    }
                    // IsSuccessful is set only after the update returns. On an exception it keeps
                    // its default value and ErrorMessage is filled instead.
                    MyResponse.IsSuccessful = true;
                }
                catch (Exception e)
                {
                    MyResponse.ErrorMessage = Utility.ProcessExceptionDetails(e);
                }
                return MyResponse;
            });
            return await task;
        }

        /// <summary>
        /// Inserts all records through the repository's bulk path and commits them with the unit of
        /// work's bulk commit, not with SaveCounterHealthCheck.
        /// </summary>
        public void CreateCounterHealthCheckList(List<CounterHealthCheck> model)
        {
            counterHealthCheckRepository.BulkInsert(model);
            unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Same as CreateCounterHealthCheck, but returns the record's ID.
        /// </summary>
        public long CreateNewCounterHealthCheck(CounterHealthCheck model) 
        {
            counterHealthCheckRepository.Add(model);
            SaveCounterHealthCheck();
            // ID is read only after the save, so any key assigned while saving is what the caller
            // receives.
            return model.ID;
        }

        /// <summary>
        /// Applies one heartbeat to the counter's stored health check, or creates a missing record
        /// for an eligible camera. Every exception is caught and discarded, so a failure leaves no
        /// trace for the caller.
        /// </summary>
        public void UpdateCounterHealthCheckOnDemand(FFCamera cam, DateTime DateTimeUTCNow, HeartBeatModel HeartBeat) 
        {
            try
            {
                CounterHealthCheck CounterHealthCheck = GetCounterHealthCheck(w => w.Serial == cam.Serial);
                if (CounterHealthCheck != null)
                {
                    // A camera not assigned to a branch (BranchId 0) gets the default DateTime as
                    // its last heartbeat instead of the current time.
                    CounterHealthCheck.LastHeartBeatDateTime = cam.BranchId != 0 ? DateTimeUTCNow : Utility.DefaultDateTime(); ;
                    double TempReading;
                    // A missing or unparsable temperature is stored as 0.
                    TempReading = !string.IsNullOrEmpty(HeartBeat.Temp) && double.TryParse(HeartBeat.Temp, out TempReading) ? TempReading : 0;
                    CounterHealthCheck.CounterMemorySize = HeartBeat.Memory;
                    CounterHealthCheck.CounterStorageSize = HeartBeat.Storage;
                    // Any camera error text other than "no error" or "-" marks the camera as not
                    // detected. An empty or null error counts as detected.
                    CounterHealthCheck.CameraNotDetected = (!string.IsNullOrEmpty(HeartBeat.cameraError) && HeartBeat.cameraError != "no error" && HeartBeat.cameraError != "-") ? true : false;
                    // A Raspicam value of 0 means not running; any other value means running.
                    CounterHealthCheck.RaspicamNotRunning = HeartBeat.Raspicam != 0 ? false : true;
                    CounterHealthCheck.Temperature = TempReading;
                    // Local time is the given UTC time plus the hours that GetTimeZoneByOffset
                    // returns for the stored offset. Without an offset, the default DateTime is
                    // stored.
                    CounterHealthCheck.CounterLocalDateTime = !string.IsNullOrEmpty(CounterHealthCheck.CounterTimeZoneOffset) ? DateTimeUTCNow.AddHours(Utility.GetTimeZoneByOffset(CounterHealthCheck.CounterTimeZoneOffset)) : Utility.DefaultDateTime();
                    UpdateCounterHealthCheck(CounterHealthCheck);
                }
                else
                {
                    // A new record is created only for a camera that has a branch and whose
                    // company code is neither "new" nor "testlab", compared case-insensitively.
                    if (cam.BranchId != 0 && cam.CompanyCode.ToLower() != "new" && cam.CompanyCode.ToLower() != "testlab")
                    {
                        CreateNewCounterHealthCheckOnDemand(cam);
                    }
                }
                // Runs after both the update and the create path, but is skipped if an earlier
                // step throws.
                ResetAutomatedLEDReplyMessage(cam.BranchId);
            }
            catch (Exception e)
            { }
        }

        /// <summary>
        /// Clears the automated LED reply on every health check of the branch held by this server,
        /// but only when none of those counters is offline. A BranchID of 0 does nothing, and
        /// exceptions are swallowed.
        /// </summary>
        public void ResetAutomatedLEDReplyMessage(long BranchID) 
        {
            if (BranchID == 0) return;
            try
            {
                // This server's GUID comes from the first server identification whose GUID is not
                // null. The lookup then keeps only rows stamped with that GUID.
                var thisServerGUID = serverIdentificationService.GetServerIdentification(w => w.GUID != null).GUID;
                var chcList = GetCounterHealthChecks(w => w.BranchID == BranchID && w.ServerGUID == thisServerGUID).ToList();
                bool ResetCheck = false;
                // One offline counter is enough to stop the loop and keep all messages in the
                // branch.
                foreach (var i in chcList)
                {
                    if (!Utility.IsCounterOnline(Utility.ConvertToTimestamp(i.LastHeartBeatDateTime), 0))
                    {
                        ResetCheck = true;
                        break;
                    }
                }
                // If the branch has no rows on this server, ResetCheck stays false and an empty
                // list is passed to the update.
                if (!ResetCheck)
                {
                    chcList.ForEach(x =>
                    {
                        x.AutomatedCounterLEDReply = null;
                    });
                    UpdateCounterHealthCheckList(chcList);
                }
            }
            catch (Exception e) 
            { }
        }
    }
}
