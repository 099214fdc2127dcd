/*
 * Turns branch summary rows from the branch summary repository into view models for daily and
 * date-range reports. Rows are selected by company code, by user name, or by one or more branch
 * IDs. Every method runs the same projection: fields are copied, ValueDateTime is derived from
 * Date through Utility.ConvertToDateTime, and visitor-based counts are forced to 0 on rows whose
 * ValueIn is 0, before the list is ordered by Date. The overload that takes FFBranchViewModel
 * objects then pads the result, so every date that appears has a row for each requested branch.
 * The methods share only the repository field and keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Repositories;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// Fetches the rows for one company code at the selected date and returns them as view
        /// models ordered by Date; it neither filters nor pads.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReport(string companyCode, DateTime selectedDateTime)
        {
            // Visitor-based fields (NewCustomer, the wifi counts, AverageVisitDuration,
            // MonthlyCustomer, WeeklyCustomer, OverWifiCount and the Cross counts) are zeroed
            // whenever ValueIn is 0. For example, a row with ValueIn 0 and NewCustomer 5 comes out
            // with NewCustomer 0. Sales fields such as SalesAmount, TransactionCount and
            // SalesConversion are copied as they are, even when ValueIn is 0.
            var results = _branchSummaryDailyReportRepository
                .GetBranchSummaryDailyReport(companyCode, selectedDateTime)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = (s.ValueIn == 0 ? 0 : s.NewCustomer),
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount),
                    ThirteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount),
                    AverageVisitDuration = (s.ValueIn == 0 ? 0 : s.AverageVisitDuration),
                    MonthlyCustomer = (s.ValueIn == 0 ? 0 : s.MonthlyCustomer),
                    WeeklyCustomer = (s.ValueIn == 0 ? 0 : s.WeeklyCustomer),
                    OverWifiCount = (s.ValueIn == 0 ? 0 : s.OverWifiCount),
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    CrossOneCustomer = (s.ValueIn == 0 ? 0 : s.CrossOneCustomer),
                    CrossTwoCustomer = (s.ValueIn == 0 ? 0 : s.CrossTwoCustomer),
                    CrossThreeCustomer = (s.ValueIn == 0 ? 0 : s.CrossThreeCustomer),
                    CrossMoreCustomer = (s.ValueIn == 0 ? 0 : s.CrossMoreCustomer)
                }).OrderBy(o => o.Date).ToList();
            // When the repository returns no rows, ToList gives an empty list, so callers get an
            // empty list rather than null.
            return results;
        }
        /// <summary>
        /// Fetches the rows visible to the given user name between startDateTime and endDateTime,
        /// with the same projection and zeroing rule as GetBranchSummaryDailyReport.
        /// AggregationStatus is not mapped here, so it keeps whatever the view model starts with.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportByUserAcces(string userName, DateTime startDateTime, DateTime endDateTime)
        {
            var results = _branchSummaryDailyReportRepository
                .GetBranchSummaryDailyReportByUserAcces(userName, startDateTime, endDateTime)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = (s.ValueIn == 0 ? 0 : s.NewCustomer),
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount),
                    ThirteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount),
                    AverageVisitDuration = (s.ValueIn == 0 ? 0 : s.AverageVisitDuration),
                    MonthlyCustomer = (s.ValueIn == 0 ? 0 : s.MonthlyCustomer),
                    WeeklyCustomer = (s.ValueIn == 0 ? 0 : s.WeeklyCustomer),
                    OverWifiCount = (s.ValueIn == 0 ? 0 : s.OverWifiCount),
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    CrossOneCustomer = (s.ValueIn == 0 ? 0 : s.CrossOneCustomer),
                    CrossTwoCustomer = (s.ValueIn == 0 ? 0 : s.CrossTwoCustomer),
                    CrossThreeCustomer = (s.ValueIn == 0 ? 0 : s.CrossThreeCustomer),
                    CrossMoreCustomer = (s.ValueIn == 0 ? 0 : s.CrossMoreCustomer)
                }).OrderBy(o => o.Date).ToList();
            // Rows stay ordered by Date only, so rows from several branches on the same date sit
            // next to one another in the order the sort leaves them.
            return results;
        }

        /// <summary>
        /// Fetches the rows visible to the given user name for one selected date, with the same
        /// projection and zeroing rule as the company-code method, and without AggregationStatus.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummarDailyReportByUserAccess(string userName, DateTime selectedDateTime)
        {
            var results = _branchSummaryDailyReportRepository
                .GetBranchSummaryDailyReportByUserAccess(userName, selectedDateTime)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = (s.ValueIn == 0 ? 0 : s.NewCustomer),
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount),
                    ThirteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount),
                    AverageVisitDuration = (s.ValueIn == 0 ? 0 : s.AverageVisitDuration),
                    MonthlyCustomer = (s.ValueIn == 0 ? 0 : s.MonthlyCustomer),
                    WeeklyCustomer = (s.ValueIn == 0 ? 0 : s.WeeklyCustomer),
                    OverWifiCount = (s.ValueIn == 0 ? 0 : s.OverWifiCount),
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    CrossOneCustomer = (s.ValueIn == 0 ? 0 : s.CrossOneCustomer),
                    CrossTwoCustomer = (s.ValueIn == 0 ? 0 : s.CrossTwoCustomer),
                    CrossThreeCustomer = (s.ValueIn == 0 ? 0 : s.CrossThreeCustomer),
                    CrossMoreCustomer = (s.ValueIn == 0 ? 0 : s.CrossMoreCustomer)
                }).OrderBy(o => o.Date).ToList();
            // Returns the sorted list with no padding, so a branch that has no row for the date is
            // simply absent.
            return results;
        }
        /// <summary>
        /// Fetches the rows for a single branch ID over a date range. Unlike the user and company
        /// methods, this one also copies AggregationStatus, but it does not map SiteTags, Longitude
        /// or Latitude.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithSelectedBranch(long branchId, DateTime startDateTime, DateTime endDateTime)
        {
            var results = _branchSummaryDailyReportRepository
                .GetBranchSummaryDailyReportWithSelectedBranch(branchId, startDateTime, endDateTime)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = (s.ValueIn == 0 ? 0 : s.NewCustomer),
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount),
                    ThirteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount),
                    AverageVisitDuration = (s.ValueIn == 0 ? 0 : s.AverageVisitDuration),
                    MonthlyCustomer = (s.ValueIn == 0 ? 0 : s.MonthlyCustomer),
                    WeeklyCustomer = (s.ValueIn == 0 ? 0 : s.WeeklyCustomer),
                    OverWifiCount = (s.ValueIn == 0 ? 0 : s.OverWifiCount),
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    AggregationStatus = s.AggregationStatus,
                    CrossOneCustomer = (s.ValueIn == 0 ? 0 : s.CrossOneCustomer),
                    CrossTwoCustomer = (s.ValueIn == 0 ? 0 : s.CrossTwoCustomer),
                    CrossThreeCustomer = (s.ValueIn == 0 ? 0 : s.CrossThreeCustomer),
                    CrossMoreCustomer = (s.ValueIn == 0 ? 0 : s.CrossMoreCustomer)
                }).OrderBy(o => o.Date).ToList();
            // With only one branch involved, the result holds at most that branch's rows, ordered
            // by Date.
            return results;
        }
        /// <summary>
        /// Fetches the rows for a list of branch IDs over a date range. It maps SiteTags,
        /// Longitude, Latitude and AggregationStatus in addition to the shared fields. Unlike the
        /// FFBranchViewModel overload, it adds no placeholder rows for branches that are missing on
        /// a date.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithSelectedBranch(List<long> branchId, DateTime startDateTime, DateTime endDateTime)
        {
            var results = _branchSummaryDailyReportRepository
                .GetBranchSummaryDailyReportWithSelectedBranch(branchId, startDateTime, endDateTime)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    SiteTags = s.SiteTags,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    Longitude = s.Longitude,
                    Latitude = s.Latitude,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = (s.ValueIn == 0 ? 0 : s.NewCustomer),
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount),
                    ThirteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount),
                    AverageVisitDuration = (s.ValueIn == 0 ? 0 : s.AverageVisitDuration),
                    MonthlyCustomer = (s.ValueIn == 0 ? 0 : s.MonthlyCustomer),
                    WeeklyCustomer = (s.ValueIn == 0 ? 0 : s.WeeklyCustomer),
                    OverWifiCount = (s.ValueIn == 0 ? 0 : s.OverWifiCount),
                    SalesTarget = s.SalesTarget,
                    AggregationStatus = s.AggregationStatus,
                    PatchStatus = s.PatchStatus,
                    CrossOneCustomer = (s.ValueIn == 0 ? 0 : s.CrossOneCustomer),
                    CrossTwoCustomer = (s.ValueIn == 0 ? 0 : s.CrossTwoCustomer),
                    CrossThreeCustomer = (s.ValueIn == 0 ? 0 : s.CrossThreeCustomer),
                    CrossMoreCustomer = (s.ValueIn == 0 ? 0 : s.CrossMoreCustomer)
                }).OrderBy(o => o.Date).ToList();
            // Returns the repository rows only; dates on which some requested branches have no
            // data show fewer rows than branches were requested.
            return results;
        }

        /// <summary>
        /// Same query and projection as the List&lt;long&gt; overload, then fills gaps. For each
        /// calendar date that has at least one row, every requested branch without a row on that
        /// date gets a zero-filled row. The branch's name and code for that row are taken from
        /// selectedBranches.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithSelectedBranch(List<FFBranchViewModel> selectedBranches, DateTime startDateTime, DateTime endDateTime)
        {
            // The ID list serves twice: it is the query filter, and it is the reference set
            // against which each date's branches are compared. Any duplicate IDs in
            // selectedBranches are kept here.
            List<long> branchId = selectedBranches.Select(s => s.ID).ToList();
            var results = _branchSummaryDailyReportRepository
                .GetBranchSummaryDailyReportWithSelectedBranch(branchId, startDateTime, endDateTime)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    SiteTags = s.SiteTags,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    Longitude = s.Longitude,
                    Latitude = s.Latitude,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = (s.ValueIn == 0 ? 0 : s.NewCustomer),
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount),
                    ThirteenMinWifiCount = (s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount),
                    AverageVisitDuration = (s.ValueIn == 0 ? 0 : s.AverageVisitDuration),
                    MonthlyCustomer = (s.ValueIn == 0 ? 0 : s.MonthlyCustomer),
                    WeeklyCustomer = (s.ValueIn == 0 ? 0 : s.WeeklyCustomer),
                    OverWifiCount = (s.ValueIn == 0 ? 0 : s.OverWifiCount),
                    SalesTarget = s.SalesTarget,
                    AggregationStatus = s.AggregationStatus,
                    PatchStatus = s.PatchStatus,
                    CrossOneCustomer = (s.ValueIn == 0 ? 0 : s.CrossOneCustomer),
                    CrossTwoCustomer = (s.ValueIn == 0 ? 0 : s.CrossTwoCustomer),
                    CrossThreeCustomer = (s.ValueIn == 0 ? 0 : s.CrossThreeCustomer),
                    CrossMoreCustomer = (s.ValueIn == 0 ? 0 : s.CrossMoreCustomer)
                }).OrderBy(o => o.Date).ToList();

            // When the repository returns nothing, no dates exist to pad, so the empty list is
            // returned without any placeholder rows, even though branches were requested.
            if (results.Count() > 0)
            {
                // Rows are grouped by the date part of ValueDateTime, so rows with different times
                // on one day fall into the same group. The groups and their row lists are copied
                // into new lists by ToList before ForEach runs. Because of that, adding
                // placeholders to results inside the loop does not change the lists being walked.
                results
             .GroupBy(g => g.ValueDateTime.Date
              , (k, g) => new { Date = k, Data = g.ToList() }).Select(s => s.Data).ToList()
             .ForEach(result =>
             {
                 // The first row of the day supplies the Date, CompanyId and ValueDateTime given
                 // to every placeholder for that day. CompanyId therefore comes from whichever
                 // branch happens to be first in the group.
                 var currentSelectedBranchDailyData = result.First();
                 var dateTime = currentSelectedBranchDailyData.ValueDateTime.Date;
                 // Collects the distinct branch IDs that have at least one row on this date.
                 var availableBranch = result.GroupBy(g => g.BranchId).Select(s => s.Key).ToList();
                 // Requested IDs with no row on this date. For example, requested [1, 2, 3] with
                 // rows for 1 and 3 gives [2]. Except also removes duplicates, so an ID listed
                 // twice in selectedBranches still produces only one placeholder per date.
                 var disableBranch = branchId.Except(availableBranch).ToList();
                 // Dates on which every requested branch already has a row are left untouched.
                 if (disableBranch.Count() > 0)
                 {
                     disableBranch.ForEach(branchID =>
                     {
                         // The lookup finds a match because every ID in disableBranch comes from
                         // selectedBranches. If an ID appears more than once there, the first
                         // entry's name and code are used.
                         var branchName = selectedBranches.First(w => w.ID == branchID).BranchName;
                         var branchCode = selectedBranches.First(w => w.ID == branchID).BranchCode;
                         // The placeholder carries the day's Date and ValueDateTime and the
                         // branch's name and code, with null SiteTags. All numeric fields,
                         // coordinates included, are 0 and PatchStatus is empty. AggregationStatus
                         // is set to 1 rather than 0.
                         BranchSummaryDailyReportViewModel disableBranchDailyData = new BranchSummaryDailyReportViewModel
                         {
                             Date = currentSelectedBranchDailyData.Date,
                             BranchId = branchID,
                             SiteTags = null,
                             BranchName = branchName,
                             BranchCode = branchCode,
                             Longitude = 0,
                             Latitude = 0,
                             ValueIn = 0,
                             ValueOut = 0,
                             OutsideTraffic = 0,
                             TurnInRate = 0,
                             NewCustomer = 0,
                             CompanyId = currentSelectedBranchDailyData.CompanyId,
                             ValueDateTime = currentSelectedBranchDailyData.ValueDateTime,
                             TransactionCount = 0,
                             SalesAmount = 0,
                             AverageAmount = 0,
                             SalesConversion = 0,
                             FifteenMinWifiCount = 0,
                             ThirteenMinWifiCount = 0,
                             AverageVisitDuration = 0,
                             MonthlyCustomer = 0,
                             WeeklyCustomer = 0,
                             OverWifiCount = 0,
                             SalesTarget = 0,
                             PatchStatus = "",
                             AggregationStatus = 1,
                             CrossOneCustomer = 0,
                             CrossTwoCustomer = 0,
                             CrossThreeCustomer = 0,
                             CrossMoreCustomer = 0
                         };
                         // Placeholders are appended after the OrderBy has already run, so they
                         // land at the end of the list, grouped by the day they were created for,
                         // rather than among the rows of their date.
                         results.Add(disableBranchDailyData);
                     });
                 }
             });
                // Holds the repository rows in date order followed by any placeholders. On each
                // date that has data, every requested branch then has at least one row.
                return results;
            }
            else
            {
                // Reached only when the repository returned no rows, so this returns the empty
                // list.
                return results;
            }
        }

    }
}
