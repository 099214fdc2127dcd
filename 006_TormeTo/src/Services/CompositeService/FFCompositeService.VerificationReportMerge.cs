/*
 * Attaches verification study reports to counter cameras and fills each report's in/out sample
 * sizes and run-in days from daily summary counts. Reports are fetched for the company, then
 * inner-joined to the cameras, to company IDs by company code, and to company settings. Summary
 * rows are summed per camera and timestamp. For each report whose branch reached a company setting
 * and whose timestamp is nonzero, the in/out counts after the verification day up to now are
 * totalled. The same report objects are changed in place and then attached to the cameras, which
 * are appended to the caller's result and updateResult lists.
 */
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// camera list type is FFCameraViewModel
        /// </summary>
        /// <param name="companyID">pass companyID to do the counter setting api calling</param>
        /// <param name="sourceList">The original counter list of all companies</param>
        /// <param name="branchID">branchID is to filter the data to UI</param>
        /// <param name="isGenerateVerificationReport">true to include verification report</param>
        /// <param name="updateResult">update result in summary is the latest counter count(always 0 after aggregation)</param>
        public void MergeVerificationReportResult(long companyID, IEnumerable<FFCameraViewModel> sourceList, long branchID, bool isGenerateVerificationReport
            , List<FFCameraViewModel> result, List<SummaryDailyVM> summaryList, List<FFCameraViewModel> updateResult)
        {
            // One context serves the report fetch and the company and setting queries below.
            var db = new TormeToContext();

            // Only the report fetch uses this time; the sample window below reads the clock again
            // for each report.
            DateTime dateArg = DateTime.Now.ToMalaysiaTime();

            #region FF2 Verification Study Report
            // The entries of this list are changed in place in the loop below and later attached
            // to cameras, so those changes reach the caller through result and updateResult.
            var CounterVerificationReportList = VerificationReport.GetVerificationReportAuto(db, companyID, dateArg, branchID, isGenerateVerificationReport);
            #endregion

            // Materialized once so Find can search it and the final loop works on these same list
            // elements.
            var RawCounterList = sourceList.ToList();

            // Inner join on camera ID, so cameras without a report and reports for cameras outside
            // sourceList are dropped, and a camera with two reports gives two rows. Company code
            // and branch come from the camera.
            var tmp = RawCounterList
                .Join(CounterVerificationReportList,
                c => c.ID,
                v => v.FFCameraId,
                (c, v) => new FFVerificationStudyReportVM
                {
                    CompanyCode = c.CompanyCode,
                    BranchId = c.BranchId,
                    FFCameraId = c.ID,

                    ID = v.ID,
                    Timestamp = v.Timestamp,
                    ReportDateTime = v.ReportDateTime,
                    CreatedBy = v.CreatedBy,
                    NoOfLog = v.NoOfLog,
                    OverallAccuracyIn = v.OverallAccuracyIn,
                    OverallAccuracyOut = v.OverallAccuracyOut,
                    OverallSampleSizeIn = v.OverallSampleSizeIn,
                    OverallSampleSizeOut = v.OverallSampleSizeOut,
                    VerifiedBy = v.VerifiedBy,
                })
                .OrderBy(o => o.CompanyCode)
                .ToList();

            // Loads the ID and code of every company so the next join can attach a CompanyID by
            // code in memory.
            var companies = db.company
                            .Select(c => new CompanyViewModel()
                            {
                                ID = c.ID,
                                CompanyCode = c.CompanyCode,
                            }).ToList();

            #region Verification Report - Company Combination

            // A report row whose company code matches no company is dropped here, and a code
            // shared by two companies would duplicate the row.
            var tmpCompanyWithReport = companies.Join(tmp,
                c => c.CompanyCode,
                v => v.CompanyCode,
                (c, v) => new FFVerificationStudyReportVM
                {
                    CompanyID = c.ID,
                    CompanyCode = c.CompanyCode,
                    BranchId = v.BranchId,
                    FFCameraId = v.FFCameraId,

                    ID = v.ID,
                    Timestamp = v.Timestamp,
                    ReportDateTime = v.ReportDateTime,
                    CreatedBy = v.CreatedBy,
                    NoOfLog = v.NoOfLog,
                    OverallAccuracyIn = v.OverallAccuracyIn,
                    OverallAccuracyOut = v.OverallAccuracyOut,
                    OverallSampleSizeIn = v.OverallSampleSizeIn,
                    OverallSampleSizeOut = v.OverallSampleSizeOut,
                    VerifiedBy = v.VerifiedBy,
                })
                .OrderBy(o => o.CompanyCode)
                .ToList();

            #endregion

            // With a null or empty summaryList nothing below runs, so result and updateResult get
            // no rows and no report is updated.
            if (summaryList != null && summaryList.Count > 0)
            {
                // Grouping by CompanyID and taking the first key gives the distinct company IDs;
                // the query is deferred until the next line.
                var groupBy = tmpCompanyWithReport.GroupBy(g => g.CompanyID).Select(s => s.FirstOrDefault().CompanyID);

                var tmpCompanyID = groupBy.ToList();

                // Only settings of companies that have at least one joined report are loaded.
                var companySettings = db.CompanySetting.Where(x => tmpCompanyID.Contains(x.CompanyId)).ToList();

                #region week offset logic
                // Companies without a setting row drop out here. This list is only used below to
                // test whether a report's branch has any setting.
                var weekOffsetResult = tmpCompanyWithReport.Join(companySettings, v => v.CompanyID, c => c.CompanyId, (v, c) => new FFVerificationStudyReportVM
                {
                    CompanyID = c.CompanyId,
                    CompanyCode = v.CompanyCode,
                    BranchId = v.BranchId,
                    FFCameraId = v.FFCameraId,

                    ID = v.ID,
                    Timestamp = v.Timestamp,
                    ReportDateTime = v.ReportDateTime,
                    CreatedBy = v.CreatedBy,
                    NoOfLog = v.NoOfLog,
                    OverallAccuracyIn = v.OverallAccuracyIn,
                    OverallAccuracyOut = v.OverallAccuracyOut,
                    OverallSampleSizeIn = v.OverallSampleSizeIn,
                    OverallSampleSizeOut = v.OverallSampleSizeOut,
                    VerifiedBy = v.VerifiedBy,

                    companySetting = c,
                    FirstDayOfWeek = c.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday :
                        c.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday :
                        c.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday :
                        DayOfWeek.Monday

                })
                .OrderBy(s => s.FFCameraId)
                .ToList();
                #endregion

                #region summaryList aggregation
                // Rows are grouped per branch, camera and ValueDateTime, so each camera's counts
                // at the same timestamp are summed into a single row. That row takes
                // its CameraId and BranchId from the first row of the group. The first row's
                // camera must be in sourceList, because Find returns null when it is not.
                var tmpSummaryDailyAfterAggregationMergingVerificationReport = summaryList
                    .OrderBy(o => o.BranchId)
                    .GroupBy(d => new { d.BranchId, d.CameraId, d.ValueDateTime })
                    .Select(s => new SummaryDailyVM
                    {
                        BranchId = RawCounterList.Find(f => f.ID == s.FirstOrDefault().CameraId).BranchId,
                        CameraId = s.FirstOrDefault().CameraId,

                        ValueIn = s.Sum(v => v.ValueIn),
                        ValueOut = s.Sum(v => v.ValueOut),
                        OutsideTraffic = s.Sum(v => v.OutsideTraffic),
                        ValueDateTime = s.FirstOrDefault().ValueDateTime,
                        Date = s.FirstOrDefault().Date,
                        TurnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? (double)s.Sum(v => v.ValueIn) / s.Sum(v => v.OutsideTraffic) * 100 : 0,
                    })
                    .OrderBy(o => o.BranchId)
                    .ThenBy(o => o.Date)
                    .ThenBy(o => o.ValueDateTime)
                    .ToList();
                #endregion

                // Filled with the camera of each report that gets sample sizes. A camera with two
                // updated reports appears twice, which Contains below handles.
                var updatedCameraIDs = new List<long>();

                #region FF2 Verification Study Report
                for (int i = 0; i < CounterVerificationReportList.Count; i++)
                {
                    // True when no joined row shares this report's branch, meaning no company
                    // setting reached that branch, so the report is skipped and keeps its existing
                    // sample values.
                    var emptyFF2CompanySettingFirstDayOfWeek = !weekOffsetResult.Any(w => w.BranchId == CounterVerificationReportList[i].BranchId);

                    if (!emptyFF2CompanySettingFirstDayOfWeek)
                    {
                        var stringActualDateWithTimeMalaysia = string.Empty;
                        var stringDateMinZeroTimeMalaysia = string.Empty;
                        var stringDateMaxTimeMalaysia = string.Empty;

                        // Read again on each iteration, so the window end is the moment each
                        // report is processed.
                        var malaysiaNow = DateTime.UtcNow.ToMalaysiaTime();

                        // The date is taken after the 8 hours are added, so at 17:00 UTC this
                        // string already shows the local date past midnight.
                        var stringActualDateMalaysia = malaysiaNow.ToString("yyyy-MM-dd");

                        // Round-tripped through the current culture's string format and parsed
                        // back at 184 to give the window's upper bound. Despite the names, that
                        // bound is now, not the end of last week.
                        stringActualDateWithTimeMalaysia = malaysiaNow.ToString();

                        stringDateMinZeroTimeMalaysia = $"{stringActualDateMalaysia + " " + DateTime.MinValue.TimeOfDay.ToString()}";

                        // DateTime.MaxValue.TimeOfDay prints as 23:59:59.9999999, so this is the
                        // last instant of today.
                        stringDateMaxTimeMalaysia = $"{stringActualDateMalaysia + " " + DateTime.MaxValue.TimeOfDay.ToString()}";

                        var lastDayOfLastWeekDateTime = DateTime.Parse(stringActualDateWithTimeMalaysia);

                        // Upper bound for the Date filter below: end of today on the scale
                        // produced by Utility.ConvertToTimestamp.
                        var lastDayOfLastWeekTimestamp = Utility.ConvertToTimestamp(DateTime.Parse(stringDateMaxTimeMalaysia));

                        var counterVerifiedTimestamp = CounterVerificationReportList[i].Timestamp;

                        // A zero timestamp means no verification point to count from, so that
                        // report gets no sample sizes.
                        if (counterVerifiedTimestamp != 0)
                        {
                            #region neighbourhood time logic
                            var tmpBranchVerifiedDateTime = Utility.ConvertToDateTime(counterVerifiedTimestamp);
                            var tmpBranchVerifiedDate = tmpBranchVerifiedDateTime.Date;

                            // Builds the verification date at 00:00:00 as a string. Parsing it on
                            // the next line yields midnight of the verification day.
                            var verifiedDateMinZeroTimeMalaysia = tmpBranchVerifiedDate.ToString("yyyy-MM-dd") + " " + DateTime.MinValue.TimeOfDay.ToString();

                            tmpBranchVerifiedDateTime = DateTime.Parse(verifiedDateMinZeroTimeMalaysia); // 12.00am for comparison

                            // First filter: this report's camera, with Date strictly after the
                            // verification timestamp and no later than the end of today.
                            var tmpFF2SummaryDailyAfterAggregationMergingVerificationReport = tmpSummaryDailyAfterAggregationMergingVerificationReport.Where(w =>
                                                                                                w.CameraId == CounterVerificationReportList[i].FFCameraId
                                                                                                && w.Date > counterVerifiedTimestamp
                                                                                                && w.Date <= lastDayOfLastWeekTimestamp
                                                                                                ).ToList();

                            // Second filter: same branch, with ValueDateTime after midnight of the
                            // verification day and no later than now. A row stamped exactly at
                            // that midnight is excluded.
                            tmpFF2SummaryDailyAfterAggregationMergingVerificationReport = tmpFF2SummaryDailyAfterAggregationMergingVerificationReport.Where(
                                                                                                w => w.BranchId == CounterVerificationReportList[i].BranchId
                                                                                                && w.ValueDateTime > tmpBranchVerifiedDateTime
                                                                                                && w.ValueDateTime <= lastDayOfLastWeekDateTime
                                                                                                ).ToList();
                            #endregion

                            // With no rows in the window, the report's sample values stay as
                            // fetched and the camera is not counted as updated.
                            if (tmpFF2SummaryDailyAfterAggregationMergingVerificationReport.Any())
                            {
                                var sampleSizeIn = 0;
                                var sampleSizeOut = 0;

                                // Example: two rows with ValueIn 40 and 35 and ValueOut 38 and 30
                                // give sample sizes 75 in and 68 out and a RunInDays of 2.
                                foreach (var summary in tmpFF2SummaryDailyAfterAggregationMergingVerificationReport)
                                {
                                    sampleSizeIn += summary.ValueIn;
                                    sampleSizeOut += summary.ValueOut;
                                }

                                CounterVerificationReportList[i].SampleSizeIn = sampleSizeIn;
                                CounterVerificationReportList[i].SampleSizeOut = sampleSizeOut;
                                // Each aggregated row is one distinct ValueDateTime for the
                                // camera, so RunInDays counts those rows. For daily summaries,
                                // that is one per day.
                                CounterVerificationReportList[i].RunInDays = tmpFF2SummaryDailyAfterAggregationMergingVerificationReport.Count;

                                // Marks the camera so the final loop attaches its reports and adds
                                // it to updateResult.
                                updatedCameraIDs.Add(CounterVerificationReportList[i].FFCameraId);
                            }
                        }
                    }
                }
                #endregion

                // Every camera in sourceList goes to result, whether or not it was updated.
                foreach (FFCameraViewModel c in RawCounterList)
                {
                    if (updatedCameraIDs.Contains(c.ID))
                    {
                        // Takes every report for the camera, including any that were not updated
                        // in the loop above.
                        c.VerificationStudyReportVM = CounterVerificationReportList.Where(w => w.FFCameraId == c.ID).ToList();

                        updateResult.Add(c);
                    }

                    // Cameras that were not updated keep whatever list they already had, but null
                    // or empty is replaced with a new empty list so result never holds a null
                    // list.
                    if (c.VerificationStudyReportVM == null || c.VerificationStudyReportVM.Count() == 0)
                    {
                        c.VerificationStudyReportVM = new List<FFVerificationStudyReportVM>();
                    }

                    result.Add(c);
                }
            }
        }
    }
}
