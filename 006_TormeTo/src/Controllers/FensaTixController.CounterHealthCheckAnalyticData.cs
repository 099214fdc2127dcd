/*
 * Builds a per-counter health-check report. It draws on counters, branches, operating hours,
 * heartbeat logs, hourly and daily summaries, verification reports and video schedules. From these
 * it derives online state, missing heartbeats, reboots, safe-mode and camera counts, verification
 * state, in/out discrepancy percentages, step-change anomalies and a usage-type string for each
 * counter. One required data set is loaded up front, and counters are then processed in batches of
 * 500; each batch rebuilds its lookups before a per-counter loop fills the view models in place.
 * In API mode the aggregated rows are pushed to the target server's health-check table, duplicates
 * are removed and a success log is written. Otherwise a JSON counter list is returned, and any
 * exception is logged with the last step marker reached.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// One POST action serves both the API push and the UI list, and always answers with a
        /// ContentResult typed as JSON. The result is shaped by isAPI, getLite, sDate, nDays,
        /// server and serial. The first three choose the mode and the analysed day, nDays filters
        /// counters by heartbeat age, server is the push target, and serial narrows the data set to
        /// one counter.
        /// </summary>
        [AllowAnonymous]
        [HttpPost]
        public ContentResult GetCounterHealthCheckAnalytic(FPAPFilterObject fpapObject = null, CounterHealthCheckFilterObject counterHealthCheckFilterObj = null, VerificationFilterObject selectedVerificationFilter = null, VerificationToDoObject selectedVerificationToDoFilter = null, string reportToView = "", string sDate = "", string searchTerm = "", int nDays = 0, string server = "", string sort = "", string order = "", string sort2 = "", string order2 = "", bool isAPI = false, bool getLite = false, int page = 0, bool isShowAllCounter = false, string serial = null)
        {
            // Step marker reassigned as the work advances. The catch block writes its value into
            // both the log and the response, so a failure reports the last step reached, for
            // example 10.2 while hourly averages are being built.
            double progressCounter = 0;
            // A counter counts as online when its last heartbeat is no more than this many minutes
            // old; 1440 minutes is one day.
            int defaultOnlineDurationLimit = 1440;
            // Holds the serial of the counter currently in the per-counter loop, so the failure
            // log can name the counter being processed when the exception happened.
            string errorMsg = "";

            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                // Raised to Int32.MaxValue because the serialized list of every counter with all
                // its derived fields can exceed the serializer's default length limit and would
                // otherwise throw during Serialize.
                serializer.MaxJsonLength = Int32.MaxValue;

                List<FFCameraViewModel> OnlineLastNDaysCounterList = new List<FFCameraViewModel>();
                // Placeholder meaning "no date" for counter, verification and allocation dates;
                // later comparisons against it detect values that were never set.
                DateTime defaultCounterDateTime = new DateTime(1900, 1, 1, 0, 0, 0);

                // Two more sentinel dates. A CounterFirstVerifiedDatetime equal to any of the
                // three sentinels is treated as unset and gets replaced further down.
                DateTime referenceDate = new DateTime(1990, 1, 1, 0, 0, 0);
                DateTime defaultDate = new DateTime(1, 1, 1, 0, 0, 0);

                // Lite mode returns an empty JSON object before any lookup, seeding or query runs.
                if (getLite)
                {
                    var liteResult = new { };
                    return new ContentResult
                    {
                        Content = serializer.Serialize(liteResult),
                        ContentType = "application/json",
                    };
                }

                string defaultQueryDate = sDate;
                DateTime start = new DateTime();
                // API mode ignores sDate and analyses the day two days before today in UTC. A run
                // at 10:00 UTC on day D therefore uses midnight of day D-2 as start.
                if (isAPI)
                {
                    start = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month, DateTime.UtcNow.Day, 0, 0, 0);
                    start = start.AddDays(-2);
                    nDays = 1000; //get all server online timestamp, regardless how long the data has not been sent, so that a remote counter that did not respond is still marked out
                }
                else
                {
                    // UI mode first reads sDate as day-first and retries as month-first.
                    // "13/05/2024" passes the first parse, "05/13/2024" only the second, and
                    // "05/06/2024" is read day-first. A string matching neither format throws out
                    // of the second parse into the outer catch with the step still at 0.
                    try
                    {
                        start = DateTime.ParseExact(defaultQueryDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    }
                    catch
                    {
                        start = DateTime.ParseExact(defaultQueryDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    }
                }

                // Timestamps of the analysed day and of the following day, both from
                // Utility.ConvertToTimestamp. startTimestamp is compared with the Date fields of
                // daily summaries; tmpStartTimestamp bounds the 30-day branch summary query.
                long startTimestamp = Utility.ConvertToTimestamp(start);
                long tmpStartTimestamp = Utility.ConvertToTimestamp(start.AddDays(1));

                #region declareObj
                List<Company> CompanyList = new List<Company>();
                List<FFBranchViewModel> BranchList = new List<FFBranchViewModel>();
                List<FFBranchOperatingHourViewModel> BranchOperatingHourList = new List<FFBranchOperatingHourViewModel>();
                List<FFCamera> CounterList = new List<FFCamera>();
                List<string> CounterSerialList = new List<string>();
                List<long> verificationCounterIDList = new List<long>();
                List<FFCounterCameraHC> CounterCameraHCList = new List<FFCounterCameraHC>();
                List<FFVideoScheduleViewModelSB> counterVideoScheduleList = new List<FFVideoScheduleViewModelSB>();
                List<FFCameraSetting> LimitedSettingList = new List<FFCameraSetting>();
                List<FFVerificationStudyReportVM> FFVerificationReportVMList = new List<FFVerificationStudyReportVM>();
                List<SummaryHourlyVM> SummaryHourlyList = new List<SummaryHourlyVM>();
                List<long> counterBranchIDList = new List<long>();
                List<CounterHourlyAverageViewModel> CounterHourlyAverageViewModelList = new List<CounterHourlyAverageViewModel>();
                List<FFReportSummaryDaily> FFReportSummaryDailyList = new List<FFReportSummaryDaily>();
                List<CounterHealthCheck> counterHealthCheckList = new List<CounterHealthCheck>();
                // Reseller list loaded once here; it is read only when resolving reseller IDs for
                // counters whose server contains the main-server marker.
                List<ResellerViewModel> ResellerList = Utility.GetResellerList(null);
                #endregion

                #region IF SERIAL INCLUDED

                // When a serial is given and no health-check row exists for it yet, one is created
                // from that serial's camera record. This happens before the data set is loaded
                // below.
                if (!serial.IsNullOrEmpty())
                {
                    var HCCheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == serial);
                    if (HCCheck.IsNull())
                    {
                        var isCounterExist = ffCameraService.GetCamera(w => w.Serial == serial);
                        counterHealthCheckService.CreateNewCounterHealthCheckOnDemand(isCounterExist);
                    }
                }

                #endregion

                // One call supplies counters, companies, branches, operating hours, camera
                // settings and health-check rows, scoped by serial, which may be null. Many later
                // steps filter these lists in memory instead of querying again.
                var requiredDataSet = ffCameraRepository.GetCounterHealthCheckAggregationRequiredDataSet(serial);

                if (isAPI)
                {
                    if (server.Contains("http://"))
                    {
                        server = server.Replace("http://", "");
                    }
                    else if (server.Contains("https://"))
                    {
                        server = server.Replace("https://", "");
                    }
                    server = server.EndsWith("/") ? server.Replace("/", "") : server;
                    // CounterList is filled from the data set only in API mode.
                    CounterList = requiredDataSet.CounterList;
                }

                // Serials of every health-check row in the data set. At this point they limit the
                // commission query; inside the batch loop the variable is overwritten and then
                // cleared.
                CounterSerialList = requiredDataSet.CounterHealthCheckList.Select(a => a.Serial).ToList();

                // Collects the processed counters of every batch. API mode pushes this list, not
                // the per-batch list.
                List<FFCameraViewModel> aggregatedCounterList = new List<FFCameraViewModel>();

                #region DATA COLLECTION

                // The whole collection block is skipped while CounterList is empty, which includes
                // every call with isAPI false.
                if (CounterList.Count != 0)
                {
                    // Server and commission lookups are loaded only when the push target's name
                    // contains one of the two main-server markers; otherwise both lists stay
                    // empty.
                    bool isMainServer = (server ?? "").ToLower().Contains("dralera") || (server ?? "").ToLower().Contains("portal.fensatix");

                    List<FFServer> fFServers = isMainServer ? ffServerService.GetFFServers(w => w.ResellerID != null).Select(a => new FFServer
                    {
                        ID = a.ID,
                        ServerGUID = a.ServerGUID,
                        ServerAddress = a.ServerAddress

                    }).ToList() : new List<FFServer>();

                    // Keeps one commission per serial. Rows are sorted by Status descending before
                    // grouping, so the row kept in each group is the one with the highest Status.
                    List<FFCommission> FFCommissions = isMainServer ? ffCommissionService.GetFFCommissions(w => CounterSerialList.Contains(w.Serial)).OrderByDescending(c => c.Status).GroupBy(c => c.Serial).Select(g => g.FirstOrDefault()).ToList() : new List<FFCommission>();

                    // Batches of 500 with Count/500 + 1 loops. 1200 counters give 3 batches of
                    // 500, 500 and 200. Exactly 1000 counters also give 3 batches, and the third
                    // is empty, so its loop body runs with empty lists.
                    int total = 500;
                    int loops = (CounterList.Count / total) + 1;

                    List<long> CounterIDListForCounterDailyData = CounterList.Select(w => w.FFCameraIDKey).Distinct().ToList();
                    List<string> CounterCompanyCodeList = CounterList.Where(w => w.CompanyCode != null).Select(w => w.CompanyCode).Distinct().ToList();

                    // Daily summaries of the analysed day for all counters, fetched once outside
                    // the batch loop and searched per counter later.
                    FFReportSummaryDailyList = ffReportSummaryDailyService.GetFFReportSummaryDailies(w => CounterIDListForCounterDailyData.Contains(w.CameraId) && w.Date == startTimestamp).ToList();

                    // Companies are limited to those whose code appears on at least one counter.
                    CompanyList = requiredDataSet.CompanyList.Where(c => CounterCompanyCodeList.Contains(c.CompanyCode)).ToList();

                    for (int batchIndex = 0; batchIndex < loops; batchIndex++)
                    {
                        List<FFCamera> counterBatch = CounterList.Skip(batchIndex * total).Take(total).ToList();

                        // Distinct branch IDs of this batch. They are reused for operating hours
                        // and for the 30-day branch summary query.
                        counterBranchIDList = counterBatch.GroupBy(w => w.FFBranchFBranchIDKey).Select(w => w.Key).ToList();
                        progressCounter = 1;
                        progressCounter = 2;
                        // Distinct serials of this batch. They select the health-check rows and
                        // heartbeat logs and are reset to an empty list after the log query.
                        CounterSerialList = counterBatch.GroupBy(w => w.Serial).Select(w => w.Key).ToList();
                        progressCounter = 3;
                        // Unlike the batch-scoped lists, this takes every counter ID in
                        // CounterList on each batch. Verification reports therefore cover the
                        // whole site when same-site checks look at counters outside the batch.
                        verificationCounterIDList = CounterList.GroupBy(w => w.FFCameraIDKey).Select(w => w.Key).ToList();
                        progressCounter = 4;
                        progressCounter = 5;
                        // Every branch of the data set is converted on each batch, so the branch
                        // loop below runs over all branches, not only this batch's branches.
                        BranchList = ffCompositeService.ConvertToFFBranchViewModel(requiredDataSet.BranchList).ToList();
                        progressCounter = 6;
                        // Operating hours are converted only for this batch's branches.
                        BranchOperatingHourList = ffCompositeService.ConvertToFFBranchOperatingHourViewModel(counterBranchIDList, requiredDataSet.BranchOperatingHourList).ToList();

                        List<long> counterIDListForSetting = counterBatch.Select(c => c.FFCameraIDKey).ToList();

                        // Settings of this batch's counters, projected to ceiling height and
                        // numbering fields only.
                        LimitedSettingList = requiredDataSet.FFCameraSettingList.Where(w => counterIDListForSetting.Contains(w.CounterID)).Select(s => new FFCameraSetting()
                        {
                            ceilingHeight = s.ceilingHeight,
                            CounterID = s.CounterID,
                            CounterNumberingMode = s.CounterNumberingMode,
                            CounterNumbering = s.CounterNumbering

                        }).ToList();
                        progressCounter = 7;
                        FFVerificationReportVMList = ffCompositeService.GetCounterVerificationReportList(verificationCounterIDList).ToList();
                        progressCounter = 8;

                        // The hourly window starts six days before the analysed day, covering
                        // seven days including start. The same date starts the per-counter
                        // operating-hour loop.
                        DateTime hourlyDataStart = start.AddDays(-6);
                        SummaryHourlyList = ffCompositeService.GetCountersHourlyData(counterBatch, hourlyDataStart).ToList();

                        counterVideoScheduleList = ffCompositeService.GetCountersVideoSchedule(counterBatch).ToList();
                        // Copies selected health-check fields for this batch's serials. LED,
                        // remark, param status and usage type are read from these copies in the
                        // per-counter loop.
                        counterHealthCheckList = requiredDataSet.CounterHealthCheckList.Where(c => CounterSerialList.Contains(c.Serial)).Select(c => new CounterHealthCheck()
                        {
                            Serial = c.Serial,
                            HCuserRemark = c.HCuserRemark,
                            CounterLED = c.CounterLED,
                            IsSwingDoor = c.IsSwingDoor,
                            ParamValue = c.ParamValue,
                            DaysUsedBefore = c.DaysUsedBefore,
                            PositionNumber = c.PositionNumber,
                            LensPosition = c.LensPosition,
                            UsageType = c.UsageType,
                            DateTimeConverted = c.DateTimeConverted,
                            CounterTemperature = c.CounterTemperature,
                            CounterParamStatus = c.CounterParamStatus
                        }).ToList();
                        progressCounter = 9;

                        // Heartbeat logs for this batch's serials, queried with start passed as
                        // both date arguments.
                        CounterCameraHCList = heartBeatCheckingService.GetHealthCheckLogs(CounterSerialList, start, start, false, false, false, 0).ToList();

                        CounterSerialList = new List<string>();

                        for (int branchIndex = 0; branchIndex < BranchList.Count; branchIndex++)
                        {
                            // Each branch gets a fresh operating-hour list filled with its
                            // matching rows, replacing any list set on an earlier batch.
                            BranchList[branchIndex].OperatingHourList = new List<FFBranchOperatingHourViewModel>();
                            var operatingHourData = BranchOperatingHourList.Where(a => BranchList[branchIndex].FFBranchIDKey == a.FFBranchIDKey).ToList();
                            BranchList[branchIndex].OperatingHourList.AddRange(operatingHourData);
                        }
                        progressCounter = 10;

                        // With nDays 0 every counter of the batch is kept. Otherwise counters are
                        // dropped when their last heartbeat is more than nDays whole days old;
                        // 1000.9 days truncates to 1000 and passes when nDays is 1000.
                        if (nDays == 0)
                        {
                            OnlineLastNDaysCounterList = ffCompositeService.ConvertToFFCameraViewModel(counterBatch, CompanyList);
                        }
                        else
                        {
                            OnlineLastNDaysCounterList = ffCompositeService.ConvertToFFCameraViewModel(counterBatch, CompanyList).Where(a => DateTime.UtcNow.Subtract(a.LastHeartBeatDateTime).Days <= nDays).ToList();
                        }

                        var verificationStudyReportListIfAny = new List<FFVerificationStudyReportVM>();

                        // Hourly averages are built only from counters that have a verification
                        // report with Status "1" and hourly data for start.
                        if (OnlineLastNDaysCounterList.Count > 0)
                        {
                            #region counter hourly data
                            List<long> tmpLastNDaysCounterID = OnlineLastNDaysCounterList.Select(a => a.FFCameraIDKey).ToList();
                            verificationStudyReportListIfAny = FFVerificationReportVMList.Where(w => tmpLastNDaysCounterID.Contains(w.FFCameraFFCameraIDKey) && w.Status == "1").ToList();
                            progressCounter = 10.1;
                            if (verificationStudyReportListIfAny.Count > 0)
                            {
                                List<FFCameraHourlyValue> verifiedCounterDailyHourlyList = ffCompositeService.GetVerifiedCounterHourlyData(verificationStudyReportListIfAny, start).ToList();
                                if (verifiedCounterDailyHourlyList.Count > 0)
                                {
                                    progressCounter = 10.2;
                                    // Each hourly row becomes an average record whose TotalValue
                                    // is in plus out; 12 in and 10 out give 22.
                                    CounterHourlyAverageViewModelList = verifiedCounterDailyHourlyList.Select(counterCameraHourlyValue => new CounterHourlyAverageViewModel()
                                    {

                                        AverageValueIn = counterCameraHourlyValue.ValueIn,
                                        AverageValueOut = counterCameraHourlyValue.ValueOut,
                                        TotalValue = counterCameraHourlyValue.ValueIn + counterCameraHourlyValue.ValueOut,
                                        FFCameraFFCameraIDKey = counterCameraHourlyValue.CameraId

                                    }).ToList();
                                }
                            }
                            #endregion
                        }

                        #region sales tracking
                        progressCounter = 10.3;
                        // Branch summaries run from 30 days before the analysed day up to the next
                        // day's timestamp. They feed both the per-counter branch totals and the
                        // site step-change check.
                        DateTime startDate = Utility.ConvertToDateTime(startTimestamp);
                        long start30days = Utility.ConvertToTimestamp(startDate.AddDays(-30));
                        progressCounter = 10.3;
                        List<FFBranchSummaryDailyReport> BranchSummaryDailyReportList = ffbranchSummaryDailyReportService.GetBranchSummaryDailyReportList(counterBranchIDList, start30days, tmpStartTimestamp, false);
                        #endregion

                        // Per-counter pass. Each step writes fields of the view model in place,
                        // and these same objects are appended to aggregatedCounterList once the
                        // loop ends.
                        for (int i = 0; i < OnlineLastNDaysCounterList.Count; i++)
                        {
                            FFCameraViewModel counter = OnlineLastNDaysCounterList[i];
                            errorMsg = counter.Serial;

                            // Counters of the same branch from this batch's filtered list, used
                            // later to pick the earliest allocation date.
                            List<FFCameraViewModel> sameBranchCounterList = OnlineLastNDaysCounterList.Where(w => w.FFBranchFBranchIDKey == counter.FFBranchFBranchIDKey).ToList();

                            progressCounter = 11;

                            Company counterCompany = CompanyList.Find(c => c.CompanyCode == counter.CompanyCode);
                            // Company name falls back to "-" when the company is not found or its
                            // name is empty.
                            counter.CompanyName = (counterCompany != null && counterCompany.CompanyName != "") ? counterCompany.CompanyName : "-";

                            // All heartbeat logs of this counter, newest ID first. They feed the
                            // missing-heartbeat, reboot, safe-mode, camera and wrong-timestamp
                            // counts.
                            List<FFCounterCameraHCViewModel> CounterCameraHCList1 = CounterCameraHCList.Where(a => a.Serial == counter.Serial).Select(a => new FFCounterCameraHCViewModel()
                            {
                                CounterCameraHCIDKey = a.CounterCameraHCIDKey,
                                DateTimeConverted = a.DateTimeConverted,
                                LogType = a.LogType,
                                HostApName = a.HostApName,
                                Timestamp = a.Timestamp,
                                Serial = a.Serial
                            }).ToList();
                            CounterCameraHCList1 = CounterCameraHCList1.OrderByDescending(o => o.CounterCameraHCIDKey).ToList();

                            // Logs from two days before start onward, used only to set
                            // CounterDateTime to the latest log time further down.
                            List<FFCounterCameraHCViewModel> CounterCameraHCList2 = CounterCameraHCList.Where(a => a.Serial == counter.Serial && a.DateTimeConverted >= start.AddDays(-2)).Select(a => new FFCounterCameraHCViewModel()
                            {
                                CounterCameraHCIDKey = a.CounterCameraHCIDKey,
                                DateTimeConverted = a.DateTimeConverted,
                                Timestamp = a.Timestamp,
                                LogType = a.LogType,
                            }).ToList();
                            List<FFCounterCameraHCViewModel> supposeRecordHCCameraList = new List<FFCounterCameraHCViewModel>();

                            progressCounter = 12;

                            FFBranchViewModel offsetBranch = BranchList.Find(a => a.FFBranchIDKey == counter.FFBranchFBranchIDKey);
                            // Branch offset defaults to "tmz+0" when the branch is missing or its
                            // offset is null or the text "NULL".
                            string tmpTempOffset = offsetBranch != null ? !(offsetBranch.Offset == "NULL" || offsetBranch.Offset == null) ? offsetBranch.Offset : "tmz+0" : "tmz+0";
                            counter.CounterTimeZoneOffset = tmpTempOffset;
                            counter.LastHeartBeat = counter.LastHeartBeat;

                            // The hour offset is the text after 'z', so "tmz+8" yields 8. An
                            // offset without a 'z' leaves no second part, and this line throws.
                            double tmpTimeZoneValue = Convert.ToDouble(tmpTempOffset.Split('z')[1]);

                            // Counters whose server contains a main-server host keep the heartbeat
                            // time as is. Others get the branch offset added, so a 10:00 heartbeat
                            // with "tmz+8" becomes 18:00.
                            bool isMainServerCounter = (counter.Server + "").ToLower().Contains("dralera.com") || (counter.Server + "").ToLower().Contains("portal.fensatix.com");
                            counter.UTCLastHeartBeatDateTime = isMainServerCounter ? counter.LastHeartBeatDateTime.AddHours(0) : counter.LastHeartBeatDateTime.AddHours(tmpTimeZoneValue);
                            counter.UTCLastHeartBeatDateTimeString = isMainServerCounter ? counter.LastHeartBeatDateTime.AddHours(0).ToString("yyyy-MM-dd HH:mm") : counter.LastHeartBeatDateTime.AddHours(tmpTimeZoneValue).ToString("yyyy-MM-dd HH:mm");
                            // Age of the last heartbeat in days and minutes, measured against
                            // UtcNow.
                            counter.LastOnlineDay = tormeToURL == "http://localhost/" ? (DateTime.UtcNow - counter.LastHeartBeatDateTime).TotalDays : (DateTime.UtcNow - counter.LastHeartBeatDateTime).TotalDays;
                            counter.LastOnlineMinutes = tormeToURL == "http://localhost/" ? (DateTime.UtcNow - counter.LastHeartBeatDateTime).TotalMinutes : (DateTime.UtcNow - counter.LastHeartBeatDateTime).TotalMinutes;
                            // Online means a heartbeat no more than 1440 minutes old. 1500 minutes
                            // is offline, 1440 exactly is online.
                            counter.IsOnline = (counter.LastOnlineMinutes <= defaultOnlineDurationLimit) ? true : false;
                            int missingHBcount = 0;

                            // The first operating-hour row of the branch, whatever its weekday,
                            // sets the window used for heartbeat and hourly counts. A branch with
                            // no row makes the next line throw.
                            FFBranchOperatingHourViewModel counterOperatingHour = BranchOperatingHourList.Find(a => a.FFBranchIDKey == counter.FFBranchFBranchIDKey);
                            DateTime tmpCounterBranchStartTime = new DateTime(start.Year, start.Month, start.Day, counterOperatingHour.StartTime.Hour, 0, 0);
                            DateTime tmpCounterBranchEndTime = new DateTime(start.Year, start.Month, start.Day, counterOperatingHour.EndTime.Hour, 0, 0);
                            // Only whole hours are kept, so 09:30 to 18:45 becomes 09:00 to 18:00,
                            // a 9-hour window.
                            double hoursInDifference = (tmpCounterBranchEndTime - tmpCounterBranchStartTime).TotalHours;

                            counter.IsSiteOperatingHourSet = counterOperatingHour.hasSetOptHour;
                            counter.SiteOperatingHourStartTime = counterOperatingHour.StartTime.ToString("HH:mm");
                            counter.SiteOperatingHourEndTime = counterOperatingHour.EndTime.ToString("HH:mm");

                            var operatingHours = new List<FFBranchOperatingHourViewModel>();

                            // Walks the seven days from hourlyDataStart to start. Find matches
                            // rows by weekday only, and each matched row's start, end and length
                            // are overwritten in place with that calendar day.
                            for (DateTime day = hourlyDataStart; day <= start; day = day.AddDays(1))
                            {
                                int currDay = (int)day.DayOfWeek;
                                var opHour = BranchOperatingHourList.Find(x => x.Day == currDay);
                                opHour.StartTime = new DateTime(day.Year, day.Month, day.Day, opHour.StartTime.Hour, 0, 0);
                                opHour.EndTime = new DateTime(day.Year, day.Month, day.Day, opHour.EndTime.Hour, 0, 0);
                                opHour.HoursInDifference = (opHour.EndTime - opHour.StartTime).TotalHours;
                                operatingHours.Add(opHour);
                            }

                            // WithinOperatingHour needs operating hours set, a CounterDateTime
                            // other than the 1900 placeholder, and a time of day inside the site
                            // window, both ends included. CounterDateTime here is still the loaded
                            // value, before it is reassigned further down.
                            counter.WithinOperatingHour = (counter.IsSiteOperatingHourSet && (counter.CounterDateTime != defaultCounterDateTime && counter.CounterDateTime.TimeOfDay >= DateTime.ParseExact(counter.SiteOperatingHourStartTime, "HH:mm", CultureInfo.InvariantCulture).TimeOfDay && counter.CounterDateTime.TimeOfDay <= DateTime.ParseExact(counter.SiteOperatingHourEndTime, "HH:mm", CultureInfo.InvariantCulture).TimeOfDay)) ? true : false;
                            progressCounter = 13;
                            int expectedHBcount = Convert.ToInt32(hoursInDifference) * 4; // we receive 4 hbs for 1 hour, per 15 minutes
                            // A 9-hour window expects 36 heartbeats. 30 logs leave 6 missing, 40
                            // logs are capped at 36 so none are missing, and no logs at all mean
                            // all 36 are missing. A negative result is clamped to 0.
                            if (CounterCameraHCList1.Count != 0)
                            {
                                int tmpSupposeHBInCameraList = (CounterCameraHCList1.Count > expectedHBcount) ? expectedHBcount : CounterCameraHCList1.Count;
                                missingHBcount = (expectedHBcount == 0) ? 0 : (expectedHBcount - tmpSupposeHBInCameraList);
                            }
                            else
                            {
                                missingHBcount = expectedHBcount;
                            }
                            counter.MissingHeartbeatCount = missingHBcount < 0 ? 0 : missingHBcount;

                            progressCounter = 14;
                            int rebootCount = 0;
                            if (CounterCameraHCList1.Count != 0)
                            {
                                supposeRecordHCCameraList = CounterCameraHCList1.GroupBy(a => new { DateTimeConverted = a.DateTimeConverted.ToString("yyyy-MM-dd HH:mm"), LogType = a.LogType }) // group by date and logtype
                                        .Select(grp => grp.First())
                                        .ToList();
                                // Reboots are the distinct (minute, log type) pairs minus one, so
                                // logs falling on 3 distinct minutes with one type count as 2
                                // reboots.
                                rebootCount = (supposeRecordHCCameraList.Count == 0) ? 0 : (supposeRecordHCCameraList.Count - 1);
                            }
                            counter.RebootCount = rebootCount;

                            progressCounter = 15;
                            int safeModeCount = 0;
                            if (CounterCameraHCList1.Count != 0)
                            {
                                // Safe-mode count is the number of logs whose type contains
                                // "safeMode".
                                supposeRecordHCCameraList = CounterCameraHCList1.Where(a => a.LogType.Contains("safeMode")).Select(a => new FFCounterCameraHCViewModel()
                                {
                                    DateTimeConverted = a.DateTimeConverted,
                                    LogType = a.LogType,
                                }).ToList();
                                safeModeCount = supposeRecordHCCameraList.Count;
                            }
                            counter.SafeModeCount = safeModeCount;

                            progressCounter = 16;
                            int raspicamNotRunning = 0;
                            if (CounterCameraHCList1.Count != 0)
                            {
                                supposeRecordHCCameraList = CounterCameraHCList1.Where(a => a.LogType.Contains("raspicamNotRunning")).Select(a => new FFCounterCameraHCViewModel()
                                {
                                    DateTimeConverted = a.DateTimeConverted,
                                    LogType = a.LogType,
                                }).ToList();
                                raspicamNotRunning = supposeRecordHCCameraList.Count;
                            }
                            // Safe-mode logs are subtracted from the raspicamNotRunning logs: 5
                            // such logs and 2 safe-mode logs give 3.
                            counter.RaspicamNotRunningCount = raspicamNotRunning - counter.SafeModeCount;

                            progressCounter = 17;
                            int MissingHourlyDataCount = 0;
                            // The branch's operating-hour row for the analysed weekday. Its
                            // day-off flag zeroes the missing-data counts below and blocks both
                            // step-change checks.
                            var dayOperatingHour = BranchOperatingHourList.Find(a => a.FFBranchIDKey == counter.FFBranchFBranchIDKey && a.Day == Convert.ToInt32(start.DayOfWeek));
                            bool SiteIsOff = dayOperatingHour != null && dayOperatingHour.isDayOff; // day off, then report missing ignore

                            int MissingWiFiHourlyDataCount = 0;
                            int NullHourlyDataCount = 0;
                            // Verification cut-off three days after start; a report dated on or
                            // before it counts.
                            DateTime supByDefineRealCounterDateTimeForVerification = start.AddDays(3);
                            FFVerificationStudyReportVM counterVerificationReport = FFVerificationReportVMList.Find(a => a.FFCameraFFCameraIDKey == counter.FFCameraIDKey);
                            // Heatmap counters count as verified without a report. Other counters
                            // need a report dated on or before the cut-off. The first report found
                            // for the counter is used, whatever its Status.
                            bool isVerified = (counter.CounterType == "heatmap" || (counterVerificationReport != null && counterVerificationReport.ReportDateTime <= supByDefineRealCounterDateTimeForVerification));
                            counter.IsVerified = isVerified;

                            bool VerificationIsOffByDefineRealCounterDateTime = false;
                            DateTime RealCounterDateTimeForVerification = new DateTime(1900, 1, 1, 0, 0, 0);

                            var counterSummaryDaily = FFReportSummaryDailyList.Find(b => b.CameraId == counter.FFCameraIDKey && b.Date == startTimestamp);

                            // The counter's own in and out totals for the analysed day, 0 when no
                            // daily summary exists.
                            counter.CounterValueIn = counterSummaryDaily != null ? counterSummaryDaily.ValueIn : 0;
                            counter.CounterValueOut = counterSummaryDaily != null ? counterSummaryDaily.ValueOut : 0;

                            if (isVerified)
                            {
                                if (counterSummaryDaily != null && counter.IsVerified)
                                {
                                    // The discrepancy is the gap as a percentage of the larger
                                    // side: in 80 and out 100 give (100-80)*100/100 = 20. A zero
                                    // on either side, or equal values, give 0.
                                    counter.CounterBigInOutDiscrepancyCount = (counterSummaryDaily.ValueIn != 0 && counterSummaryDaily.ValueOut != 0 && (counterSummaryDaily.ValueOut > counterSummaryDaily.ValueIn)) ? ((counterSummaryDaily.ValueOut - counterSummaryDaily.ValueIn) * 100 / counterSummaryDaily.ValueOut) : ((counterSummaryDaily.ValueIn != 0 && counterSummaryDaily.ValueOut != 0 && (counterSummaryDaily.ValueOut < counterSummaryDaily.ValueIn)) ? ((counterSummaryDaily.ValueIn - counterSummaryDaily.ValueOut) * 100 / counterSummaryDaily.ValueIn) : 0);
                                }
                                else
                                {
                                    counter.CounterBigInOutDiscrepancyCount = 0;
                                    counter.CounterValueIn = 0;
                                    counter.CounterValueOut = 0;
                                }

                                // Clamps the report date into the range from the start of 1900 to
                                // the end of 3000. With no report, the 1900 placeholder is used.
                                DateTime defaultDateTimeLower = new DateTime(1900, 1, 1, 0, 0, 0);
                                DateTime defaultDateTimeHigher = new DateTime(3000, 12, 31, 23, 59, 59);
                                DateTime reportDateTime = counterVerificationReport != null ? counterVerificationReport.ReportDateTime : defaultCounterDateTime;
                                DateTime tmpForPractical = (reportDateTime >= defaultDateTimeLower && reportDateTime <= defaultDateTimeHigher) ? reportDateTime : (reportDateTime > defaultDateTimeHigher) ? defaultDateTimeHigher : (reportDateTime < defaultDateTimeLower) ? defaultDateTimeLower : defaultDateTimeHigher;
                                // The first verified date is filled from the clamped report date
                                // only while it still holds one of the three sentinel dates.
                                counter.CounterFirstVerifiedDatetime = (counter.CounterFirstVerifiedDatetime == defaultCounterDateTime || counter.CounterFirstVerifiedDatetime == referenceDate || counter.CounterFirstVerifiedDatetime == defaultDate) ? tmpForPractical : counter.CounterFirstVerifiedDatetime;

                                // Site-level verification looks at every counter of the branch in
                                // CounterList, not just those in this batch.
                                List<long> sameSiteCounterIDList = CounterList.Where(z => z.FFBranchFBranchIDKey == counter.FFBranchFBranchIDKey).Select(w => w.FFCameraIDKey).ToList();
                                List<string> sameSiteCounterSerialList = CounterList.Where(z => z.FFBranchFBranchIDKey == counter.FFBranchFBranchIDKey).Select(w => w.Serial).ToList();
                                var sameSiteCounterVerifiedOn = FFVerificationReportVMList.Where(a => sameSiteCounterIDList.Contains(a.FFCameraFFCameraIDKey) && a.Status == "1").OrderByDescending(a => a.ReportDateTime).ToList();
                                // Health-check rows of the site's counters are queried on every
                                // counter pass, newest DateTimeConverted first.
                                List<CounterHealthCheck> sameSiteCounterVerifiedAppeared = counterHealthCheckService.GetCounterHealthChecks(w => sameSiteCounterSerialList.Contains(w.Serial)).OrderByDescending(w => w.DateTimeConverted).ToList();

                                // The site counts as verified when the number of Status "1"
                                // reports is at least the number of site counters. In addition,
                                // the newest health-check row's first-verified date must fall on
                                // or before the cut-off.
                                if (sameSiteCounterVerifiedOn.Count >= sameSiteCounterIDList.Count && sameSiteCounterVerifiedOn.Count != 0)
                                {
                                    // With no row, or a row holding the placeholder, the 1900 date
                                    // is used. It always falls before the cut-off and so marks the
                                    // site verified.
                                    DateTime sameSiteCounterAppear = (sameSiteCounterVerifiedAppeared.Count == 0) ? defaultCounterDateTime : (sameSiteCounterVerifiedAppeared.First().CounterFirstVerifiedDatetime != defaultCounterDateTime) ? sameSiteCounterVerifiedAppeared.First().CounterFirstVerifiedDatetime : defaultCounterDateTime;
                                    VerificationIsOffByDefineRealCounterDateTime = (sameSiteCounterAppear <= supByDefineRealCounterDateTimeForVerification);
                                    RealCounterDateTimeForVerification = sameSiteCounterAppear;
                                }
                                counter.CounterVerifiedDateTime = tmpForPractical;
                                counter.OverallAccuracyIn = counterVerificationReport == null ? decimal.Zero : counterVerificationReport.OverallAccuracyIn;
                                counter.OverallAccuracyOut = counterVerificationReport == null ? decimal.Zero : counterVerificationReport.OverallAccuracyOut;
                                counter.OverallSampleSizeIn = counterVerificationReport == null ? 0 : counterVerificationReport.OverallSampleSizeIn;
                                counter.OverallSampleSizeOut = counterVerificationReport == null ? 0 : counterVerificationReport.OverallSampleSizeOut;

                                // Hourly rows of this counter in four sets. First, the whole
                                // seven-day window. Second, rows ending after the site's start
                                // hour and at or before its end hour on the analysed day. Third,
                                // those rows with zero in and zero out. Fourth, the zero rows on
                                // the analysed day.
                                var tmp4shcCounterList = SummaryHourlyList.Where(a => a.FFCameraIDKey == counter.FFCameraIDKey).ToList();
                                var tmp4shcCounterList2 = SummaryHourlyList.Where(a => a.FFCameraIDKey == counter.FFCameraIDKey && a.EndHourDateTime > tmpCounterBranchStartTime && a.EndHourDateTime <= tmpCounterBranchEndTime).ToList();
                                var tmp4shcCounterList3 = SummaryHourlyList.Where(a => a.FFCameraIDKey == counter.FFCameraIDKey && a.EndHourDateTime > tmpCounterBranchStartTime && a.EndHourDateTime <= tmpCounterBranchEndTime && a.NumberOfPersonHourIn == 0 && a.NumberOfPersonHourOut == 0).ToList();
                                var counterMissingHourlyDataSBs = tmp4shcCounterList3.Where(a => a.Day == startTimestamp).ToList();

                                // Branch totals, transaction count and sales conversion for the
                                // analysed day; all are 0 when no summary exists.
                                FFBranchSummaryDailyReport todayBranchSummary = BranchSummaryDailyReportList.Count != 0 ? BranchSummaryDailyReportList.Find(b => b.BranchId == counter.FFBranchFBranchIDKey && b.Date == startTimestamp) : null;
                                counter.ValueIn = todayBranchSummary != null ? todayBranchSummary.ValueIn : 0;
                                counter.ValueOut = todayBranchSummary != null ? todayBranchSummary.ValueOut : 0;
                                counter.TransactionCount = todayBranchSummary != null ? todayBranchSummary.TransactionCount : 0;
                                counter.SalesConversion = todayBranchSummary != null ? todayBranchSummary.SalesConversion : 0;

                                // Rows inside the window whose SummaryHourlyNGO is 0 make up the
                                // WiFi missing count.
                                var tmp4shcCounterList4 = SummaryHourlyList.Where(a => a.FFCameraIDKey == counter.FFCameraIDKey && a.EndHourDateTime > tmpCounterBranchStartTime && a.EndHourDateTime <= tmpCounterBranchEndTime && a.SummaryHourlyNGO == 0).ToList();

                                if (tmp4shcCounterList.Count != 0)
                                {
                                    // Null hourly count is window hours minus rows present, so 9
                                    // hours with 7 rows gives 2. Zero-traffic, WiFi and one-sided
                                    // hours are counted only when no hour is absent.
                                    NullHourlyDataCount = tmp4shcCounterList2.Count != 0 ? Convert.ToInt32(hoursInDifference) - tmp4shcCounterList2.Count : Convert.ToInt32(hoursInDifference);

                                    if (NullHourlyDataCount == 0)
                                    {
                                        MissingHourlyDataCount = counterMissingHourlyDataSBs.Count;
                                        MissingWiFiHourlyDataCount = tmp4shcCounterList4.Count;

                                        // One-sided hours have traffic in only one direction, such
                                        // as 5 in and 0 out.
                                        var inOutDiscrepancyList = tmp4shcCounterList2.Where(a => (a.NumberOfPersonHourIn == 0 && a.NumberOfPersonHourOut != 0) || (a.NumberOfPersonHourIn != 0 && a.NumberOfPersonHourOut == 0)).ToList();
                                        counter.InOutDiscrepancyCount = inOutDiscrepancyList.Count;
                                    }
                                }
                                else
                                {
                                    NullHourlyDataCount = Convert.ToInt32(hoursInDifference);
                                }

                                // The site discrepancy uses the branch totals with the same
                                // percentage rule as the counter. It is only computed when the
                                // site is verified, and is 0 otherwise.
                                if (VerificationIsOffByDefineRealCounterDateTime)
                                {
                                    counter.SiteVerifiedDateTime = RealCounterDateTimeForVerification;
                                    var branchSummaryDaily = BranchSummaryDailyReportList.Find(c => c.BranchId == counter.FFBranchFBranchIDKey && c.Date == startTimestamp);
                                    if (branchSummaryDaily != null)
                                    {
                                        counter.BigInOutDiscrepancyCount = (branchSummaryDaily.ValueIn != 0 && branchSummaryDaily.ValueOut != 0 && (branchSummaryDaily.ValueOut > branchSummaryDaily.ValueIn)) ? ((branchSummaryDaily.ValueOut - branchSummaryDaily.ValueIn) * 100 / branchSummaryDaily.ValueOut) : ((branchSummaryDaily.ValueIn != 0 && branchSummaryDaily.ValueOut != 0 && (branchSummaryDaily.ValueOut < branchSummaryDaily.ValueIn)) ? ((branchSummaryDaily.ValueIn - branchSummaryDaily.ValueOut) * 100 / branchSummaryDaily.ValueIn) : 0);
                                    }
                                    else
                                    {
                                        counter.BigInOutDiscrepancyCount = 0;
                                    }
                                }
                                else
                                {
                                    counter.BigInOutDiscrepancyCount = 0;
                                }

                                // Sites that are off on the analysed day report 0 for all three
                                // counts.
                                counter.MissingHourlyDataCount = SiteIsOff ? 0 : MissingHourlyDataCount;
                                counter.MissingWiFiHourlyDataCount = SiteIsOff ? 0 : MissingWiFiHourlyDataCount;
                                counter.NullHourlyDataCount = SiteIsOff ? 0 : NullHourlyDataCount;
                            }
                            else
                            {
                                // Unverified counters get -1 for the three counts, a value
                                // distinct from a real zero, unless the site is off that day.
                                counter.MissingHourlyDataCount = (SiteIsOff == true) ? 0 : -1;
                                counter.MissingWiFiHourlyDataCount = (SiteIsOff) ? 0 : -1;
                                counter.NullHourlyDataCount = (SiteIsOff) ? 0 : -1;
                                counter.CounterVerifiedDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
                                counter.SiteVerifiedDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
                                counter.CounterValueIn = 0;
                                counter.CounterValueOut = 0;
                            }
                            progressCounter = 18;

                            // Wrong-timestamp count is the number of logs dated on or before two
                            // days before start.
                            int supByDefineWrongTimezoneLimitTimestamp = 0;
                            if (CounterCameraHCList1.Count != 0)
                            {
                                CounterCameraHCList1 = CounterCameraHCList1.OrderBy(a => a.DateTimeConverted).ToList();
                                DateTime supposeTimestampDateTime = start.AddDays(-2);
                                List<FFCounterCameraHCViewModel> supposeRecordHCCameraList1 = CounterCameraHCList1.Where(a => a.DateTimeConverted <= supposeTimestampDateTime).Select(a => new FFCounterCameraHCViewModel()
                                {
                                    CounterCameraHCIDKey = a.CounterCameraHCIDKey,
                                    Timestamp = a.Timestamp,
                                    LogType = a.LogType,
                                }).ToList();
                                supByDefineWrongTimezoneLimitTimestamp = supposeRecordHCCameraList1.Count;
                            }
                            counter.WrongTimestampCount = supByDefineWrongTimezoneLimitTimestamp;

                            progressCounter = 19;

                            counter.Serial = counter.Serial;
                            counter.CompanySerial = counter.CompanySerial;
                            progressCounter = 20;
                            DateTime tmpRealDateTimeToDetermineSchedules = new DateTime(1900, 1, 1, 0, 0, 0);
                            // CounterDateTime becomes the latest log time from the two-day list,
                            // or the 1900 placeholder when that list is empty.
                            counter.CounterDateTime = (CounterCameraHCList2.Count == 0) ? tmpRealDateTimeToDetermineSchedules : CounterCameraHCList2.OrderBy(a => a.DateTimeConverted).Last().DateTimeConverted;

                            progressCounter = 21;
                            counter.CounterHasStepChange = false;
                            counter.StepChangeAnomalyScore = 0;
                            // The counter step-change check runs only for 3DPi, 3DMax or Pi
                            // cameras. It also needs hourly averages, a working day and a verified
                            // counter.
                            if ((counter.CounterCameraType == "3DPi" || counter.CounterCameraType == "3DMax" || counter.CounterCameraType == "Pi") && CounterHourlyAverageViewModelList.Count != 0 && !SiteIsOff)
                            {
                                progressCounter = 22;
                                if (counter.IsVerified)
                                {
                                    var CHList = CounterHourlyAverageViewModelList.Where(a => a.FFCameraFFCameraIDKey == counter.FFCameraIDKey).ToList();

                                    if (CHList.Count != 0)
                                    {
                                        double chDiscrepancy = 0;
                                        List<int> verifiedDailyTotalList = new List<int>();
                                        List<int> detectedDailyTotalList = new List<int>();
                                        List<long> winLength = new List<long>();
                                        List<long> diffValue = new List<long>();

                                        // Both totals come from the same rows. Both sums must be
                                        // non-zero before the detector is called with the
                                        // counter's window size and thresholds.
                                        verifiedDailyTotalList = CHList.Select(a => a.TotalValue).ToList();
                                        detectedDailyTotalList = CHList.Select(a => Convert.ToInt32(a.AverageValueIn + a.AverageValueOut)).ToList();

                                        if (verifiedDailyTotalList.Sum() != 0 && detectedDailyTotalList.Sum() != 0)
                                        {
                                            winLength = CHList.Select(a => a.FFCameraFFCameraIDKey).ToList();

                                            chDiscrepancy = ffCompositeService.DetectFootfallAnomaly(winLength, new List<long>(), counter.WindowSize, counter.RMSEThreshold, counter.SMAPEThreshold);
                                            // Any positive score marks a step change and is
                                            // stored; otherwise the flag stays false and the score
                                            // stays 0.
                                            if (chDiscrepancy > 0)
                                            {
                                                counter.CounterHasStepChange = true;
                                                counter.StepChangeAnomalyScore = chDiscrepancy;
                                            }
                                        }
                                    }
                                }
                            }

                            bool siteHasStepChange = false;
                            // The site step-change check needs a verified site, a working day, a
                            // 3DPi, 3DMax or Pi camera and at least one branch summary.
                            if ((VerificationIsOffByDefineRealCounterDateTime && !SiteIsOff && (counter.CounterCameraType == "3DPi" || counter.CounterCameraType == "3DMax" || counter.CounterCameraType == "Pi")) && BranchSummaryDailyReportList.Count != 0)
                            {
                                // Daily branch rows from the last 30 days with non-negative in and
                                // out values, oldest first.
                                var prsDailyAvgList = BranchSummaryDailyReportList.Where(a => a.Date >= start30days && a.ValueIn >= 0 && a.ValueOut >= 0 && a.BranchId == counter.FFBranchFBranchIDKey).Select(a => new BranchDailyAverageViewModel()
                                {
                                    ValueIn = a.ValueIn,
                                    ValueOut = a.ValueOut,
                                    TimeStamp = a.Date,

                                }).OrderBy(a => a.TimeStamp).ToList();

                                if (prsDailyAvgList.Count != 0)
                                {
                                    double chDiscrepancy = 0;
                                    List<int> verifiedDailyTotalList = new List<int>();
                                    List<int> detectedDailyTotalList = new List<int>();
                                    List<long> winLength = new List<long>();
                                    List<long> diffValue = new List<long>();

                                    verifiedDailyTotalList = prsDailyAvgList.Select(a => a.ValueIn).ToList();
                                    detectedDailyTotalList = prsDailyAvgList.Select(a => a.ValueOut).ToList();

                                    if (verifiedDailyTotalList.Sum() != 0 && detectedDailyTotalList.Sum() != 0)
                                    {
                                        winLength = prsDailyAvgList.Select(a => a.TimeStamp).ToList();
                                        // Detector input is the dates plus the truncated mean of
                                        // in and out per day; 101 in and 100 out give 100.
                                        diffValue = prsDailyAvgList.Select(a => (long)((a.ValueIn + a.ValueOut) / 2)).ToList();

                                        FFBranchViewModel detectionBranch = BranchList.Find(a => a.FFBranchIDKey == counter.FFBranchFBranchIDKey);
                                        int counterDetectionWindowLength = 0;
                                        // Window size and thresholds come from the branch and are
                                        // 0 when the branch is not found.
                                        counterDetectionWindowLength = detectionBranch == null ? 0 : detectionBranch.WindowSize;
                                        double countertmpDetectionMinRMSE = 0;
                                        countertmpDetectionMinRMSE = detectionBranch == null ? 0 : detectionBranch.RMSEThreshold;
                                        double counterDetectionMinSMAPE = 0;
                                        counterDetectionMinSMAPE = detectionBranch == null ? 0 : detectionBranch.SMAPEThreshold;

                                        chDiscrepancy = ffCompositeService.DetectFootfallAnomaly(winLength, diffValue, counterDetectionWindowLength, countertmpDetectionMinRMSE, counterDetectionMinSMAPE);
                                        if (chDiscrepancy > 0)
                                        {
                                            siteHasStepChange = true;
                                            counter.SiteStepChangeAnomalyScore = chDiscrepancy;
                                        }
                                    }
                                }
                            }
                            counter.SiteHasStepChange = siteHasStepChange;
                            progressCounter = 27;
                            FFCameraSetting counterSetting = LimitedSettingList.Find(a => a.CounterID == counter.FFCameraIDKey);
                            // Ceiling height is 0 when the counter has no setting.
                            counter.CeilingHeight = counterSetting == null ? 0 : counterSetting.ceilingHeight;

                            counter.IsSiteVerified = VerificationIsOffByDefineRealCounterDateTime;

                            // A recording exists when the counter has any video schedule. Failed
                            // uploads are schedules with a negative Status.
                            counter.HasRecording = counterVideoScheduleList.Where(a => a.FFCameraFFCameraIDKey == counter.FFCameraIDKey).ToList().Count > 0 ? true : false;
                            // A re-verify charge applies when the verified branch code is set and
                            // differs from the current branch code.
                            counter.ReverifyCharge = (counter.VerifiedBranchCode == null) ? false : counter.VerifiedBranchCode != counter.BranchCode;
                            counter.FailedVideoUploadCount = counterVideoScheduleList.Where(a => a.FFCameraFFCameraIDKey == counter.FFCameraIDKey && (a.Status < 0)).ToList().Count;
                            progressCounter = 28;
                            // The allocation date keeps a value after the start of 2000. Otherwise
                            // it falls back to the verified date when that is after 2000, or else
                            // to the 1900 placeholder.
                            counter.AllocationDateTime =
                                counter.AllocationDateTime > new DateTime(2000, 1, 1) // if allocation has setup
                            ? counter.AllocationDateTime : (counter.AllocationDateTime < new DateTime(2000, 1, 1) // if yet to setup yet
                                && counter.CounterVerifiedDateTime > new DateTime(2000, 1, 1)) // if already verified
                            ? counter.CounterVerifiedDateTime : defaultCounterDateTime;

                            // First allocation and warranty expiry are filled only when before
                            // 2000. Warranty then defaults to one year after first allocation, so
                            // an allocation in March of one year expires in March of the next.
                            counter.CounterFirstAllocationDateTime = (counter.CounterFirstAllocationDateTime < new DateTime(2000, 1, 1)) ? counter.AllocationDateTime : counter.CounterFirstAllocationDateTime;
                            counter.CounterWarrantyExpiryDateTime = counter.CounterWarrantyExpiryDateTime < new DateTime(2000, 1, 1) ? counter.CounterFirstAllocationDateTime.AddYears(1) : counter.CounterWarrantyExpiryDateTime;
                            progressCounter = 29;

                            List<FFCameraViewModel> allocatedSameBranchCounterList = sameBranchCounterList.Where(a => a.AllocationDateTime > new DateTime(2000, 1, 1)).OrderBy(a => a.AllocationDateTime).ToList();
                            var oldestBranch = BranchList.Find(a => a.FFBranchIDKey == counter.FFBranchFBranchIDKey);
                            if (oldestBranch != null)
                            {
                                // The installation date takes the branch's date when the counter's
                                // is before 2000 and the branch's is after. Otherwise it takes the
                                // earliest allocation among same-branch counters. Failing both, it
                                // keeps the counter's own date after DeOutOfRangeDateTime.
                                counter.BranchInstallationDatetime = (Utility.DeOutOfRangeDateTime(counter.BranchInstallationDatetime) < new DateTime(2000, 1, 1) && Utility.DeOutOfRangeDateTime(oldestBranch.BranchInstallationDatetime) > new DateTime(2000, 1, 1))
                                    ? oldestBranch.BranchInstallationDatetime : allocatedSameBranchCounterList.Count != 0 ? allocatedSameBranchCounterList.First().AllocationDateTime : Utility.DeOutOfRangeDateTime(counter.BranchInstallationDatetime);
                            }

                            progressCounter = 30;
                            counter.LastUpdatedDateTime = Utility.DeOutOfRangeDateTime(counter.UpdatedDateTime);

                            progressCounter = 31;
                            CounterHealthCheck counterHealthCheck = counterHealthCheckList.Find(a => a.Serial == counter.Serial);
                            counter.CounterLED = counterHealthCheck != null ? counterHealthCheck.CounterLED : 0;
                            progressCounter = 32;

                            counter.HCuserRemark = counterHealthCheck != null ? counterHealthCheck.HCuserRemark : "";

                            progressCounter = 33;
                            counter.OfflineSimVideoScheduleCount = counterVideoScheduleList.Where(a => a.FFCameraFFCameraIDKey == counter.FFCameraIDKey && a.IsOffline).ToList().Count;
                            progressCounter = 34;

                            counter.HasOfflineSimSchedule = counterVideoScheduleList.Where(a => a.FFCameraFFCameraIDKey == counter.FFCameraIDKey && a.IsOffline).ToList().Count > 0 ? true : false;

                            progressCounter = 35;
                            // Param status is pipe-separated. Its third field, when it parses as a
                            // date, is the config update time; otherwise Utility.DefaultDateTime()
                            // is used before range-fixing and conversion to a timestamp.
                            string tmpCounterParamStatus = counterHealthCheck != null ? (counterHealthCheck.CounterParamStatus ?? "") : "";
                            DateTime tmpUpdatedConfigDT;
                            tmpUpdatedConfigDT = tmpCounterParamStatus.Contains("|") && tmpCounterParamStatus.Split('|').ToList().Count > 2 && DateTime.TryParse(tmpCounterParamStatus.Split('|')[2], out tmpUpdatedConfigDT) ? DateTime.Parse(tmpCounterParamStatus.Split('|')[2]) : Utility.DefaultDateTime();
                            tmpUpdatedConfigDT = Utility.DeOutOfRangeDateTime(tmpUpdatedConfigDT);
                            counter.ParamLastUpdatedTimestamp = Utility.ConvertToTimestamp(tmpUpdatedConfigDT);

                            progressCounter = 36;
                            // Usage type defaults to "|door|", is split on '|' and loses its empty
                            // parts. The swing-door tag is then matched to the counter and the
                            // company account type appended. "|door|" on a swing-door counter with
                            // no account type becomes "|door|isSwingDoor|".
                            string tmpUsageType = (counterHealthCheck == null || string.IsNullOrEmpty(counterHealthCheck.UsageType)) ? "|door|" : counterHealthCheck.UsageType;
                            List<string> tmpUsageTypeList = tmpUsageType != "" ? tmpUsageType.Split('|').Distinct().ToList() : new List<string>();
                            tmpUsageTypeList = tmpUsageTypeList.Where(a => a != "").ToList();
                            // The tag is checked against the raw string, while adding or removing
                            // acts on the split list.
                            if (counter.IsSwingDoor && !tmpUsageType.Contains("isSwingDoor"))
                            {
                                tmpUsageTypeList.Add("isSwingDoor");
                            }
                            else if (!counter.IsSwingDoor && tmpUsageType.Contains("isSwingDoor"))
                            {
                                tmpUsageTypeList = tmpUsageTypeList.Where(a => a != "isSwingDoor").ToList();
                            }

                            progressCounter = 37;
                            string getOrginalAccType = "";
                            getOrginalAccType = !(counterCompany == null || counterCompany.Setting == null) ? companySettingService.ReturnCompanyAccountTypeToString(counterCompany.Setting.accType) : "";
                            if (getOrginalAccType != "")
                            {
                                tmpUsageTypeList.Add(getOrginalAccType);
                            }
                            progressCounter = 38;
                            tmpUsageTypeList = tmpUsageTypeList.Distinct().ToList();
                            // Distinct entries are rejoined with leading and trailing pipes; an
                            // empty list falls back to "|door|".
                            string finalPrintUsageType = tmpUsageTypeList.Count > 0 ? ("|" + string.Join("|", tmpUsageTypeList) + "|") : "|door|";

                            counter.UsageType = finalPrintUsageType;
                            counter.IsCounterDisabled = counter.IsDisabled;

                            // The reseller ID is resolved only for counters whose server contains
                            // the main-server marker, using the server and commission lists loaded
                            // above.
                            if ((counter.Server ?? "").Contains("dralera"))
                            {
                                counter.ResellerID = ffCompositeService.GetCounterResellerID(fFServers, FFCommissions, ResellerList, counter.ResellerID, null, counter, null);
                            }
                        }

                        // Batch results are appended here, because OnlineLastNDaysCounterList is
                        // replaced on the next batch.
                        aggregatedCounterList.AddRange(OnlineLastNDaysCounterList);
                    }
                }
                #endregion

                if (isAPI)
                {
                    // The GUID of the first server identification stamps every pushed row. An
                    // empty table makes First() throw into the catch block.
                    var serverGUID = serverIdentificationService.GetAllServerIdentifications().First().GUID;

                    // Only serial, online flag, LED, remark, usage type and latest log time are
                    // pushed.
                    List<CounterHealthCheckViewModel> tempCounterHealthCheckViewModelList = aggregatedCounterList.Select(a => new CounterHealthCheckViewModel()
                    {
                        CounterSerial = a.Serial,
                        ServerGUID = serverGUID,
                        IsOnline = a.IsOnline,
                        CounterLED = a.CounterLED,
                        HCuserRemark = a.HCuserRemark,
                        UsageType = a.UsageType,
                        DateTimeConverted = a.CounterDateTime
                    }).ToList();

                    JsonResult pushResult = ffCompositeService.PushCounterHealthCheckTable(server, tempCounterHealthCheckViewModelList, false);

                    // After the push, duplicated health-check rows for the pushed serials are
                    // removed locally.
                    List<string> tempMainSerial = tempCounterHealthCheckViewModelList.Select(w => w.CounterSerial).ToList();
                    counterHealthCheckService.RemoveDuplicatedCounterHealthCheckRow(tempMainSerial);

                    var pushResponse = new
                    {
                        IsAPI = true,
                        PushResult = pushResult,
                        Server = server
                    };

                    ContentResult con = new ContentResult
                    {
                        Content = serializer.Serialize(pushResponse),
                        ContentType = "application/json",
                    };

                    // A success log named with the current UTC minute is written with empty
                    // content, and only on the API path.
                    Utility.WriteToFile("CounterHealthCheckAggregation-" + DateTime.UtcNow.ToString("yyyyMMddHHmm") + "-Success", "", "txt", Utility.Root() + "RccpBackup\\Tools\\CPLog\\");

                    return con;
                }

                // UI response: the last batch's list, which stays empty when no batch ran.
                var counterListResponse = new
                {
                    CounterList = OnlineLastNDaysCounterList.ToList(),
                    IsAPI = false,
                    GetLite = false
                };

                return new ContentResult
                {
                    Content = serializer.Serialize(counterListResponse),
                    ContentType = "application/json",
                };
            }
            catch (Exception ee)
            {
                // The log holds the step, the exception and the last counter serial. The response
                // body carries only the step number.
                string errorContent = progressCounter.ToString() + "\n\n: " + ee + "\n\n" + errorMsg;
                ContentResult con = new ContentResult
                {
                    Content = "Counter health check aggregation failed at step " + progressCounter.ToString() + ".",
                    ContentType = "application/json",
                };

                Utility.WriteToFile("CounterHealthCheckAggregation-" + DateTime.UtcNow.ToString("yyyyMMddHHmm") + "-Failed", errorContent + "\n" + Utility.ProcessExceptionDetails(ee), "txt", Utility.Root() + "RccpBackup\\Tools\\CPLog\\");
                return con;
            }
        }
    }
}
