/*
 * Holds counter health, verification and step-change methods, plus file-writing and module-flag
 * helpers. The cleanup method finds health-check rows on a server whose camera record now carries
 * the company code "new", then deletes every health-check row for those serials.
 * GetVerifiedCounterWeeklyData joins verification reports with the raw counter list, the company
 * list and the company settings, fetches twelve months of daily summaries in one bulk query, and
 * builds one CounterWeeklyData per report row. That type is also the input of
 * CheckCounterWeeklyDataStepChange, which passes one of its two series to detectStepChange. Both
 * file writers write to disk, and only WriteModelToJsonStringFile also logs through LogWriter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;

using System.Data.Entity;
using System.Web.Mvc;

using System.Diagnostics;
using System.Linq.Expressions;
using System.IO;
using System.Transactions;

using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Returns a JsonResult whose Data has Success and Message, and sometimes Result; errors
        /// are caught, so callers always get a JsonResult and never an exception.
        /// </summary>
        public JsonResult CleanUpCounterHealthResettedCounter(string server)
        {
            try
            {
                if (server.Contains("http://"))
                {
                    server = server.Replace("http://", "");
                }
                else if (server.Contains("https://"))
                {
                    server = server.Replace("https://", "");
                }
                // Matching is a case-insensitive substring test, so "srv1" also matches a Server
                // of "srv10". Rows whose CompanyCode is already "new" in any casing are left out
                // of the candidates.
                List<CounterHealthCheck> tmpCounterHealthCheckList = counterHealthCheckService.GetCounterHealthChecks(w => w.Server.ToLower().Contains(server.ToLower()) 
                    && w.CompanyCode.ToLower() != "new").ToList();

                // No candidate rows on this server gives the same failure message as the no-camera
                // case below.
                if (tmpCounterHealthCheckList.Count != 0)
                {
                    List<string> tmpSerialList = new List<string>();
                    tmpSerialList = tmpCounterHealthCheckList.Select(s => s.Serial).ToList();

                    // Keeps only the serials whose camera record now has company code "new" while
                    // their health-check row still has a different code. This mismatch marks a row
                    // for cleanup.
                    List<FFCamera> tmpFFCameras = ffCameraService.GetCameras(w => tmpSerialList.Contains(w.Serial)
                    && w.CompanyCode.ToLower() == "new").ToList();

                    if(tmpFFCameras.Count != 0)
                    {
                        List<string> toBeCleanedCounterSerialList = tmpFFCameras.Select(s => s.Serial).ToList();

                        // This second query filters on serial alone, with no server or company
                        // filter. Health-check rows for these serials on any server, including
                        // rows whose code is "new", are therefore deleted as well.
                        List<CounterHealthCheck> tmpCounterHealthCheckForCleanList = counterHealthCheckService.GetCounterHealthChecks(w => toBeCleanedCounterSerialList.Contains(w.Serial)).ToList();

                        counterHealthCheckService.DeleteCounterHealthChecks(tmpCounterHealthCheckForCleanList);

                        // The count in Message comes from the camera list, not from the deleted
                        // rows. For example, two cameras whose serials have three health-check
                        // rows between them report "2 counter(s)", while Result holds all three
                        // deleted rows.
                        var a = new { Success = true, Message = "Local DB cleaned " + tmpFFCameras.Count.ToString() + " counter(s)", Result = tmpCounterHealthCheckForCleanList };
                        return new JsonResult { Data = a };
                    }
                    else
                    {
                        var b = new { Success = false, Message = "No counter to be cleaned" };
                        return new JsonResult { Data = b };
                    }
                }
                else
                {
                    var c = new { Success = false, Message = "No counter to be cleaned" };
                    return new JsonResult { Data = c };
                }
            }
            catch (Exception ex)
            {
                // The full exception text, including the stack trace, goes back to the caller in
                // Result, and Message is set to "-".
                var d = new { Success = false, Message = "-", Result = ex.ToString() };
                return new JsonResult { Data = d };
            }
        }

        /// <summary>
        /// checkBranch picks the series: true reads branchWeeklyDataDetails and false reads
        /// weeklyDataDetails. Only the average step magnitude and the breach-week count are filled
        /// from the detector. HasStepChange and StepChangeTrend keep the defaults set here.
        /// </summary>
        public CounterHealthCheckViewModel CheckCounterWeeklyDataStepChange(CounterWeeklyData counterWeeklyData, bool checkBranch)
        {
            CounterHealthCheckViewModel tmpCounterHealthCheckViewModel = new CounterHealthCheckViewModel();
            tmpCounterHealthCheckViewModel.HasStepChange = false;
            tmpCounterHealthCheckViewModel.StepChangeTrend = "";

            detectStepChange earlyLateComparison = new detectStepChange();

            // The length of the selected list sets the loop bound. A null list throws here,
            // because this method has no try block.
            int tmpCounter = 0;

            if (checkBranch)
            {
                tmpCounter = counterWeeklyData.branchWeeklyDataDetails.Count;
            }
            else
            {
                tmpCounter = counterWeeklyData.weeklyDataDetails.Count;
            }

            List<int> _results = new List<int>();
            List<int> _weekNumber = new List<int>();

            // Copies the values in list order, so the oldest-first order built by
            // GetVerifiedCounterWeeklyData reaches the detector unchanged.
            for (int i = 0; i < tmpCounter; i++)
            {
                int tmpDataIn = 0;
                int tmpWeekNumber = 0;
                
                if (checkBranch)
                {
                    tmpDataIn = counterWeeklyData.branchWeeklyDataDetails[i].data;
                    tmpWeekNumber = counterWeeklyData.branchWeeklyDataDetails[i].weekNumber;
                }
                else
                {
                    tmpDataIn = counterWeeklyData.weeklyDataDetails[i].data;
                    tmpWeekNumber = counterWeeklyData.weeklyDataDetails[i].weekNumber;
                }    
                
                // Adding a one-element array has the same effect as a single Add.
                _results.AddRange(new[] { tmpDataIn});
                _weekNumber.AddRange(new[] { tmpWeekNumber });
            }

            // The constructor argument only sets capacity, so both lists start empty and the
            // detector fills them through ref.
            List<int> trends = new List<int>(tmpCounter);
            List<int> stepMagnitudes = new List<int>(tmpCounter);

            //stepping detector
            double averageOfStepChange = 0f;
            int numberOfBreachWeeks = 0;

            // All five arguments are passed by ref. After the call, the method reads only
            // averageOfStepChange and numberOfBreachWeeks; trends and stepMagnitudes are not
            // copied into the view model.
            earlyLateComparison.earlyLateCompare(ref _results, ref trends, ref stepMagnitudes , 
                                                ref averageOfStepChange, ref numberOfBreachWeeks);

            tmpCounterHealthCheckViewModel.averageOfStepChangeMagnitude = averageOfStepChange;
            tmpCounterHealthCheckViewModel.numberOfBreachWeeks = numberOfBreachWeeks;

            return tmpCounterHealthCheckViewModel;
        }

        /// <summary>
        /// Returns the verification reports whose Serial is in the given list and whose SBStatus is
        /// 0. An empty serial list gives an empty result.
        /// </summary>
        public List<VerificationReport> GetVerificationStudyReportSettingSB(List<string> serials)
        {
            List<VerificationReport> tmpVRsList = new List<VerificationReport>();
            tmpVRsList = verificationReportService.GetVerificationReports(w => serials.Contains(w.Serial)
               && w.SBStatus == 0
               ).ToList();
            return tmpVRsList;
        }

        /// <summary>
        /// Returns hourly values from the window [date, date + 1 day). If date has a time part, the
        /// window starts there, so 10:00 runs to 10:00 the next day. The camera IDs only decide
        /// whether the query runs. The query itself filters on time alone, so values from every
        /// camera in that window are returned. Returns null for an empty report list or on any
        /// exception.
        /// </summary>
        public List<FFCameraHourlyValue> GetVerifiedCounterHourlyData(List<FFVerificationStudyReportVM> CounterVerificationReportList, DateTime date)
        {
            try
            {
                List<long> tmpVerifiedCounterIDs = CounterVerificationReportList.Select(s => s.FFCameraId).Distinct().ToList();
                if (tmpVerifiedCounterIDs.Count != 0)
                {
                    DateTime endDate = date.AddDays(1);
                    var counterHourlyValues = ffCameraHourlyValueService.GetCountingList(w => w.ValueDateTime >= date
                    && w.ValueDateTime < endDate
                    ).ToList();

                    return counterHourlyValues;
                }
                else
                {
                    return null;
                }
            }
            catch(Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns null when the report list is empty or when any step throws. Otherwise it returns
        /// one entry per report row that survives the three joins.
        /// </summary>
        public List<CounterWeeklyData> GetVerifiedCounterWeeklyData(List<FFVerificationStudyReportVM> CounterVerificationReportList, DateTime date, 
            List<CompanyViewModel> CompanyDetailList, List<FFCameraViewModel> RawCounterList)
        {
            try
            {
                if (CounterVerificationReportList.Count != 0)
                {
                    // This inner join keeps only reports whose FFCameraId matches a raw counter
                    // ID. A report that matches two raw counters comes out twice. The result is
                    // sorted by Serial.
                    var tmpCounterVerifiedAndReportJoin = (from crx in RawCounterList
                                                           join ct in CounterVerificationReportList on crx.ID equals ct.FFCameraId
                                                           select new FFVerificationStudyReportVM
                                                           {
                                                               Serial = ct.Serial,
                                                               SiteId = ct.SiteId,
                                                               CompanyId = ct.CompanyId,
                                                               CompanyReferenceCode = ct.CompanyReferenceCode,
                                                               FFCameraId = ct.FFCameraId,
                                                               ReportDateTime = ct.ReportDateTime,
                                                               FirstDayOfWeek = ct.FirstDayOfWeek,
                                                               DataScalingModuleEnabled = ct.DataScalingModuleEnabled,
                                                               DailyNormalMaximum = ct.DailyNormalMaximum,
                                                               DailyNormalMinimum = ct.DailyNormalMinimum,
                                                               ReferenceWeeklyMean = ct.ReferenceWeeklyMean,
                                                               LastAmFailureDateTime = ct.LastAmFailureDateTime,
                                                               NoLinkDetected = ct.NoLinkDetected,
                                                               NoLinkPeriodInHour = ct.NoLinkPeriodInHour,
                                                               NumberOfAmFailureOverDays = ct.NumberOfAmFailureOverDays,
                                                               NumberOfAmFailureOverLastInspection = ct.NumberOfAmFailureOverLastInspection,
                                                               NumberOfResetOverLastInspection = ct.NumberOfResetOverLastInspection,
                                                               NumberOfStepChangeOverLastInspection = ct.NumberOfStepChangeOverLastInspection,
                                                               TamperingSwitchOpen = ct.TamperingSwitchOpen,
                                                               UnitOff = ct.UnitOff,
                                                               VerificationReportId = ct.VerificationReportId,
                                                               VerificationReportStatus = ct.VerificationReportStatus,
                                                               VetoModuleEnabled = ct.VetoModuleEnabled,
                                                               VideoSignalPresent = ct.VideoSignalPresent,
                                                               WeeklyTrendResult = ct.WeeklyTrendResult
                                                           }).OrderBy(o => o.Serial).ToList();

                    // Joins on CompanyCode equal to CompanyReferenceCode, so reports with no
                    // matching company are dropped. This projection and the next do not copy
                    // CompanyReferenceCode, so later items hold that property at its default
                    // value.
                    var tmpCounterVerifiedAndReportAndCompanyJoin = (from c in CompanyDetailList
                                                                     join ct in tmpCounterVerifiedAndReportJoin on c.CompanyCode equals ct.CompanyReferenceCode
                                                                     select new FFVerificationStudyReportVM
                                                                     {
                                                                         Serial = ct.Serial,
                                                                         SiteId = ct.SiteId,
                                                                         CompanyId = ct.CompanyId,
                                                                         FFCameraId = ct.FFCameraId,
                                                                         ReportDateTime = ct.ReportDateTime,
                                                                         FirstDayOfWeek = ct.FirstDayOfWeek,
                                                                         DataScalingModuleEnabled = ct.DataScalingModuleEnabled,
                                                                         DailyNormalMaximum = ct.DailyNormalMaximum,
                                                                         DailyNormalMinimum = ct.DailyNormalMinimum,
                                                                         ReferenceWeeklyMean = ct.ReferenceWeeklyMean,
                                                                         LastAmFailureDateTime = ct.LastAmFailureDateTime,
                                                                         NoLinkDetected = ct.NoLinkDetected,
                                                                         NoLinkPeriodInHour = ct.NoLinkPeriodInHour,
                                                                         NumberOfAmFailureOverDays = ct.NumberOfAmFailureOverDays,
                                                                         NumberOfAmFailureOverLastInspection = ct.NumberOfAmFailureOverLastInspection,
                                                                         NumberOfResetOverLastInspection = ct.NumberOfResetOverLastInspection,
                                                                         NumberOfStepChangeOverLastInspection = ct.NumberOfStepChangeOverLastInspection,
                                                                         TamperingSwitchOpen = ct.TamperingSwitchOpen,
                                                                         UnitOff = ct.UnitOff,
                                                                         VerificationReportId = ct.VerificationReportId,
                                                                         VerificationReportStatus = ct.VerificationReportStatus,
                                                                         VetoModuleEnabled = ct.VetoModuleEnabled,
                                                                         VideoSignalPresent = ct.VideoSignalPresent,
                                                                         WeeklyTrendResult = ct.WeeklyTrendResult
                                                                     }).OrderBy(o => o.CompanyId).ToList();

                    // Distinct CompanyIds, used to load every needed setting in a single query.
                    var tmpCompanyIdListInCounterVerifiedList = tmpCounterVerifiedAndReportAndCompanyJoin.GroupBy(g => g.CompanyId).Select(s => s.Key).ToList();

                    var companySettingList = companySettingService.GetMultipleCompanySetting(w => tmpCompanyIdListInCounterVerifiedList.Contains(w.CompanyId));

                    // Attaches each company's setting as companySetting, which
                    // GetFinancialWeekList uses later. A company with no setting row loses its
                    // reports, and a company with several setting rows multiplies them.
                    var tmpCounterVerifiedAndReportAndCompanyAndFullySettingJoin = (from ctrv in tmpCounterVerifiedAndReportAndCompanyJoin
                                                                                    join comset in companySettingList on ctrv.CompanyId equals comset.CompanyId
                                                                                    select new FFVerificationStudyReportVM
                                                                                    {
                                                                                        Serial = ctrv.Serial,
                                                                                        SiteId = ctrv.SiteId,
                                                                                        CompanyId = ctrv.CompanyId,
                                                                                        FFCameraId = ctrv.FFCameraId,
                                                                                        ReportDateTime = ctrv.ReportDateTime,
                                                                                        FirstDayOfWeek = ctrv.FirstDayOfWeek,
                                                                                        DataScalingModuleEnabled = ctrv.DataScalingModuleEnabled,
                                                                                        DailyNormalMaximum = ctrv.DailyNormalMaximum,
                                                                                        DailyNormalMinimum = ctrv.DailyNormalMinimum,
                                                                                        ReferenceWeeklyMean = ctrv.ReferenceWeeklyMean,
                                                                                        LastAmFailureDateTime = ctrv.LastAmFailureDateTime,
                                                                                        NoLinkDetected = ctrv.NoLinkDetected,
                                                                                        NoLinkPeriodInHour = ctrv.NoLinkPeriodInHour,
                                                                                        NumberOfAmFailureOverDays = ctrv.NumberOfAmFailureOverDays,
                                                                                        NumberOfAmFailureOverLastInspection = ctrv.NumberOfAmFailureOverLastInspection,
                                                                                        NumberOfResetOverLastInspection = ctrv.NumberOfResetOverLastInspection,
                                                                                        NumberOfStepChangeOverLastInspection = ctrv.NumberOfStepChangeOverLastInspection,
                                                                                        TamperingSwitchOpen = ctrv.TamperingSwitchOpen,
                                                                                        UnitOff = ctrv.UnitOff,
                                                                                        VerificationReportId = ctrv.VerificationReportId,
                                                                                        VerificationReportStatus = ctrv.VerificationReportStatus,
                                                                                        VetoModuleEnabled = ctrv.VetoModuleEnabled,
                                                                                        VideoSignalPresent = ctrv.VideoSignalPresent,
                                                                                        WeeklyTrendResult = ctrv.WeeklyTrendResult,
                                                                                        companySetting = comset
                                                                                    }).ToList();

                    // Reassigns the parameter to the joined list. The caller's list object is not
                    // modified.
                    CounterVerificationReportList = tmpCounterVerifiedAndReportAndCompanyAndFullySettingJoin.ToList();

                    long now = TormeTo.Helper.Utility.ConvertToTimestamp(date);

                    // The daily-summary window runs from twelve months before date up to date
                    // itself. AddDays(0) leaves the value unchanged.
                    DateTime tmpStartDate = date.AddMonths(-12);
                    DateTime tmpEndDate = date.AddDays(0);

                    // One bulk query for all joined cameras, ordered by Date. The per-counter loop
                    // below filters this list in memory and makes no further queries.
                    List<SummaryDailyVM> summaryDailyVMListLastYear = ffReportSummaryDailyService.GetCountingLite(
                        CounterVerificationReportList.Select(w => w.FFCameraId).ToList(),
                        tmpStartDate,
                        tmpEndDate
                    ).OrderBy(o => o.Date).ToList();

                    // Removes duplicate (CameraId, ValueDateTime) rows by keeping the first in
                    // Date order. The result covers the same twelve-month range as its source.
                    List<SummaryDailyVM> summaryDailyVMListThisYear = (from c in summaryDailyVMListLastYear
                                                                       group c by new { c.CameraId, c.ValueDateTime } into g
                                                                       select g.First()
                                                ).OrderBy(o => o.Date).ToList();

                    #region Start Date Calculation
                    List<CounterWeeklyData> counterWeeklyDataList = new List<CounterWeeklyData>();

                    // One CounterWeeklyData per joined report row. A camera that appears in
                    // several rows therefore gets several entries.
                    for (int i = 0; i < CounterVerificationReportList.Count; i++)
                    {
                        CounterWeeklyData tmpCounterWeeklyData = new CounterWeeklyData();
                        tmpCounterWeeklyData.counterID = CounterVerificationReportList[i].FFCameraId;
                        tmpCounterWeeklyData.weeklyDataDetails = new List<WeeklyDataDetails>();
                        tmpCounterWeeklyData.branchWeeklyDataDetails = new List<WeeklyDataDetails>();

                        // The week list depends on the company setting attached by the settings
                        // join, so it can differ from one counter to the next.
                        var tmpFinancialWeekList = GetFinancialWeekList(date, CounterVerificationReportList[i].companySetting);

                        // This timestamp, and its DateTime form, is the inclusive upper bound for
                        // both series built below.
                        long lastDayOfLastWeekTimestamp = TormeTo.Helper.Utility.StartOrEndOfWeekTimestamp(date, CounterVerificationReportList[i].FirstDayOfWeek.ToString(), "end");
                        DateTime lastDayOfLastWeekDateTime = TormeTo.Helper.Utility.ConvertToDateTime(lastDayOfLastWeekTimestamp);

                        DateTime counterVerifiedDateTime = CounterVerificationReportList[i].ReportDateTime;
                        long counterVerifiedTimestamp = TormeTo.Helper.Utility.ConvertToTimestamp(CounterVerificationReportList[i].ReportDateTime);
                        
                        WeeklyDataViewModel tmpweeklyDataViewModel = new WeeklyDataViewModel();
                        WeeklyDataViewModel tmpbranchWeeklyDataViewModel = new WeeklyDataViewModel();

                        // Keeps this camera's rows whose whole-day distance from the verification
                        // time is a multiple of 7. Integer division truncates, so a row 14 days 3
                        // hours later gives 14 % 7 = 0 and is kept, while one 15 days 3 hours
                        // later gives 1 and is dropped. Any row less than a day away on either
                        // side gives 0 and is kept.
                        List<SummaryDailyVM> counterDailyDataVerifiedSpecificVM = (from c in summaryDailyVMListLastYear
                                                                                   where c.CameraId == CounterVerificationReportList[i].FFCameraId
                                                                    && ((Math.Abs((c.Date - counterVerifiedTimestamp) / 86400)) % 7) == 0
                                                                                   && c.Date <= lastDayOfLastWeekTimestamp
                                                                                   select c).OrderBy(o => o.Date).ToList();

                        // With no matching rows, weeklyDataDetails stays an empty list, and the
                        // entry is still added to the result.
                        if (counterDailyDataVerifiedSpecificVM.Count > 0)
                        {
                            // The trend is computed as a step-change series. The LastYear weeks are appended before the ThisYear weeks,
                            // so the series runs oldest first.
                            tmpweeklyDataViewModel = ffReportSummaryDailyService.CalculateWeeklyTrend(counterDailyDataVerifiedSpecificVM, date, 
                                CounterVerificationReportList[i].FirstDayOfWeek, tmpFinancialWeekList, true);

                            if (tmpweeklyDataViewModel.LastYear.Count != 0 || tmpweeklyDataViewModel.ThisYear.Count != 0)
                            {
                                if (tmpweeklyDataViewModel.LastYear.Count != 0)
                                {
                                    foreach (WeeklyData _wdLY in tmpweeklyDataViewModel.LastYear)
                                    {
                                        WeeklyDataDetails tmpWeeklyDataDetails = new WeeklyDataDetails();
                                        // Only the week number and ValueIn move into the detail.
                                        // Any other WeeklyData fields are dropped here.
                                        tmpWeeklyDataDetails.weekNumber = _wdLY.Week;
                                        tmpWeeklyDataDetails.data = _wdLY.ValueIn;
                                        

                                        tmpCounterWeeklyData.weeklyDataDetails.Add(tmpWeeklyDataDetails);
                                    }
                                }

                                if (tmpweeklyDataViewModel.ThisYear.Count != 0)
                                {
                                    foreach (WeeklyData _wdLY in tmpweeklyDataViewModel.ThisYear)
                                    {
                                        WeeklyDataDetails tmpWeeklyDataDetails = new WeeklyDataDetails();
                                        tmpWeeklyDataDetails.weekNumber = _wdLY.Week;
                                        tmpWeeklyDataDetails.data = _wdLY.ValueIn;
                                        

                                        tmpCounterWeeklyData.weeklyDataDetails.Add(tmpWeeklyDataDetails);
                                    }
                                }
                            }

                        }

                        // Because the joins above leave CompanyReferenceCode at its default on
                        // every item, this filter in practice matches all rows with the same
                        // Serial.
                        List<FFVerificationStudyReportVM> counterVerificationReportListSpecific = CounterVerificationReportList.Where(w => w.Serial == CounterVerificationReportList[i].Serial && w.CompanyReferenceCode == CounterVerificationReportList[i].CompanyReferenceCode).ToList();

                        //get the last verified timestamp
                        DateTime tmpBranchVerifiedDateTime = CounterVerificationReportList[i].ReportDateTime;
                        // Starts from this row's ReportDateTime and keeps the latest
                        // ReportDateTime among the rows sharing its serial. That date becomes the
                        // lower bound of the series below.
                        foreach (FFVerificationStudyReportVM eachVCCF in counterVerificationReportListSpecific)
                        {
                            if (eachVCCF.ReportDateTime > tmpBranchVerifiedDateTime)
                            {
                                tmpBranchVerifiedDateTime = eachVCCF.ReportDateTime;
                            }
                        }

                        // The camera test takes the IDs of every counter in the whole report list,
                        // not just this one. This series therefore gathers daily rows of all
                        // listed counters, from the latest verification date through the week end.
                        // The comparisons use calendar dates only, so time of day is ignored. The
                        // ID array is rebuilt for every candidate row.
                        List<SummaryDailyVM> summaryDailyDataSpecificVM = (from c in summaryDailyVMListThisYear
                                                                           where Array.IndexOf(CounterVerificationReportList.Select(s => s.FFCameraId).ToArray(), c.CameraId) >= 0
                                                                           && c.ValueDateTime.Date >= tmpBranchVerifiedDateTime.Date
                                                                           && c.ValueDateTime.Date <= lastDayOfLastWeekDateTime.Date
                                                                           select c).OrderBy(o => o.ValueDateTime).ToList();
                        if (summaryDailyDataSpecificVM.Count > 0)
                        {
                            // Same weekly calculation as for the first series, but run on the
                            // deduplicated, multi-counter rows.
                            tmpbranchWeeklyDataViewModel = ffReportSummaryDailyService.CalculateWeeklyTrend(summaryDailyDataSpecificVM, date,
                                CounterVerificationReportList[i].FirstDayOfWeek, tmpFinancialWeekList, true);

                            // As for the first series, LastYear weeks are added before ThisYear
                            // weeks.
                            if(tmpbranchWeeklyDataViewModel.LastYear.Count != 0 || tmpbranchWeeklyDataViewModel.ThisYear.Count != 0)
                            {
                                if(tmpbranchWeeklyDataViewModel.LastYear.Count != 0)
                                {
                                    foreach (WeeklyData _wdLY in tmpbranchWeeklyDataViewModel.LastYear)
                                    {
                                        WeeklyDataDetails tmpWeeklyDataDetails = new WeeklyDataDetails();
                                        tmpWeeklyDataDetails.weekNumber = _wdLY.Week;
                                        tmpWeeklyDataDetails.data = _wdLY.ValueIn;
                                    

                                        tmpCounterWeeklyData.branchWeeklyDataDetails.Add(tmpWeeklyDataDetails);
                                    }
                                }
                            
                                if (tmpbranchWeeklyDataViewModel.ThisYear.Count != 0)
                                {
                                    foreach (WeeklyData _wdLY in tmpbranchWeeklyDataViewModel.ThisYear)
                                    {
                                        WeeklyDataDetails tmpWeeklyDataDetails = new WeeklyDataDetails();
                                        tmpWeeklyDataDetails.weekNumber = _wdLY.Week;
                                        tmpWeeklyDataDetails.data = _wdLY.ValueIn;
                                    

                                        tmpCounterWeeklyData.branchWeeklyDataDetails.Add(tmpWeeklyDataDetails);
                                    }
                                }
                            }

                        }

                        // Added even when both series are empty, so the result has one entry per
                        // joined report row.
                        counterWeeklyDataList.Add(tmpCounterWeeklyData);
                    }

                    return counterWeeklyDataList;

                    #endregion
                }
                else
                {
                    return null;
                }
            }
            catch(Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes data to a .txt file named tmpFileName under RCCPPATH and logs the same data at
        /// Debug level. Returns true on success. On any exception it logs the message, stack trace
        /// and inner exception, then returns false.
        /// </summary>
        public Boolean WriteModelToJsonStringFile(string tmpFileName, string data)
        {
            ExceptionVM evm = new ExceptionVM();
            evm.Message = "";
            evm.StackTrace = "";
            evm.ExtraInformation = "";

            try
            {
                var directory = RCCPPATH + "RccpBackup\\Tools\\SBLog\\";

                // CreateDirectory also creates any missing parent folders of the path.
                if (!Directory.Exists(directory))
                    Directory.CreateDirectory(directory);

                string fileName = directory + tmpFileName + ".txt";

                // Deleting first and then using AppendText makes each call replace the file's
                // contents rather than add to them.
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }

                DateTime tmpTimeNow = new DateTime();
                tmpTimeNow = DateTime.UtcNow;

                using (StreamWriter w = File.AppendText(fileName))
                {
                    w.Write(data);
                    w.Flush();
                    w.Close();
                }

                // The full payload is copied into the log entry, so large data makes large log
                // records.
                evm.Message = data.ToString();
                LogWriter("Record-" + tmpFileName, (int)TormeTo.Enums.LogLevel.Debug, evm);

                return true;

            }
            catch (Exception ex)
            {
                evm.Message = ex.Message;
                evm.StackTrace = ex.StackTrace;
                evm.ExtraInformation = ex.InnerException != null ? ex.InnerException.ToString() : "";

                LogWriter("Record-" + tmpFileName, (int)TormeTo.Enums.LogLevel.Debug, evm);
                return false;
            }


        }

        /// <summary>
        /// Writes jsonData as one line to a CSV file whose name carries the local time to the
        /// second. Two calls in the same second append to the same file. There is no try block, so
        /// IO errors reach the caller. The return value is true whenever the method completes.
        /// </summary>
        public Boolean WriteToFile(String jsonData)
        {

            if (!Directory.Exists(@"C:\temp\debugDump\counterweeklydata\"))
                    Directory.CreateDirectory(@"C:\temp\debugDump\counterweeklydata\");

            DateTime tmpTimeNow = new DateTime();
            tmpTimeNow = DateTime.Now;

            string pathString = @"C:\temp\debugDump\counterweeklydata\allCounterWeeklyStepChangeSummary-" + tmpTimeNow.ToString("yyyyMMdd_HHmmss") + ".csv";

            using (StreamWriter w = File.AppendText(pathString))
            {
                w.WriteLine(jsonData.ToString());
                w.Flush();
                w.Close();
            }

            return true;

        }

        /// <summary>
        /// True only when a control row with this exact Control value exists and its Value is
        /// exactly "true", case-sensitive. A missing row or any other Value gives false.
        /// </summary>
        public bool IsModuleIntegrated(string module)
        {
            var tmpUpdateControl = updateControlService.GetUpdateControl(w => w.Control == module);
            return tmpUpdateControl != null && tmpUpdateControl.Value == "true" ? true : false;
        }


    }
}
