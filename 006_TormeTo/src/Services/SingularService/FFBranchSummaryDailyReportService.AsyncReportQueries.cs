/*
 * Turns branch summary rows from the repository field into BranchSummaryDailyReportViewModel
 * objects, and derives headline totals from lists that have already been mapped. Each query method
 * fetches rows for one filter (company code, user name, region tag, single branch, or start date
 * only) and copies them field by field. Visitor-derived fields are forced to zero when the row's
 * ValueIn is 0, Date is also converted through Utility.ConvertToDateTime, and most results are
 * sorted by Date. The async variants run this fetch-and-map work inside Task.Factory.StartNew and
 * await it, while GetBranchSummaryWeeklyReport does the same work on the caller's thread.
 * CalculateRetailMonthlyTopMatrics takes this year's and last year's mapped lists and returns one
 * summary object: total visitors, percent change and the busiest branch.
 */
using TormeTo.Helper;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        #region public methods

        /// <summary>
        /// Fetches rows for a company code between startDateTime and endDateTime, maps them and
        /// sorts by Date. The work runs on a separate task, so the caller is not blocked while the
        /// repository query and mapping execute; any exception thrown by the repository or by
        /// Utility.ConvertToDateTime reaches the caller when the task is awaited.
        /// </summary>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryWeeklyReportAsync(string companyCode, DateTime startDateTime, DateTime endDateTime)
        {
            // StartNew with no scheduler argument uses the current task scheduler, which is
            // normally the thread pool. The lambda captures the method parameters and the
            // repository field.
            var dataSummary = Task.Factory.StartNew(() =>
            {
                // Mapping rule shared by every query here: when ValueIn is 0, NewCustomer, the two
                // WiFi counts, AverageVisitDuration, MonthlyCustomer, WeeklyCustomer,
                // OverWifiCount and the four Cross fields become 0, while traffic, sales, target
                // and PatchStatus values are copied unchanged. For example, a row with ValueIn 0
                // and NewCustomer 7 comes out with NewCustomer 0, but its SalesAmount is kept.
                var temp = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReport(companyCode, startDateTime, endDateTime).Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                    AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                    MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                    WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                    OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                    CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                    CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                    CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                }).ToList();
                // Orders by the raw Date value, not by the converted ValueDateTime. OrderBy is a
                // stable sort, so rows that share a date keep the order the repository returned
                // them in.
                temp = temp.OrderBy(o => o.Date).ToList();

                return temp;
            });
            // Awaiting the started task returns its List; the declared return type exposes it as
            // IEnumerable.
            return await dataSummary;
        }

        /// <summary>
        /// Same mapping as the company-code query, but rows come from the repository's user-access
        /// lookup keyed by userName. Here the Date sort is chained directly before ToList, so there
        /// is only one materialisation.
        /// </summary>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryWeeklyReportByUserAccesAsync(string userName,
            DateTime startDateTime, DateTime endDateTime)
        {
            var dataSummary = Task.Factory.StartNew(() =>
            {
                // The zeroing of visitor-derived fields when ValueIn is 0 applies here as well, so
                // callers get the same values for a branch and day whichever query they use.
                var temp = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportByUserAcces(userName, startDateTime, endDateTime).Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                    AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                    MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                    WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                    OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                    CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                    CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                    CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                }).OrderBy(o => o.Date).ToList();
                return temp;
            });
            return await dataSummary;
        }

        /// <summary>
        /// Takes a region tag and a single startDateTime, and passes companyId through to the
        /// repository; when the caller omits it, the default -1 is passed. Unlike the other
        /// queries, the result is not sorted, so callers get rows in repository order.
        /// </summary>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryDailyReportWithRegionalTagAsync(string regionTag, DateTime startDateTime, long companyId = -1)
        {
            var dataSummary = Task.Factory.StartNew(() =>
            {
                var temp = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithRegionalTag(regionTag, startDateTime, companyId).Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                    AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                    MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                    WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                    OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                    CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                    CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                    CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                }).ToList();
                // No OrderBy is applied, so any caller that needs date order must sort the result
                // itself.
                return temp;
            });
            return await dataSummary;
        }

        /// <summary>
        /// Fetches rows for one branch id and one selected date, applies the shared mapping, and
        /// sorts the rows by Date.
        /// </summary>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryDailyReportWithSelectedBranchAsync(long branchId, DateTime selectedDateTime)
        {
            var dataSummary = Task.Factory.StartNew(() =>
            {
                var temp = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithSelectedBranch(branchId, selectedDateTime).Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                    AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                    MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                    WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                    OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                    CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                    CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                    CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                }).OrderBy(o => o.Date).ToList();
                return temp;
            });
            return await dataSummary;
        }

        /// <summary>
        /// Filters by startDateTime alone; which rows match is decided entirely inside the
        /// repository's GetBranchSummaryDailyReportByMeta. The result is mapped and sorted by Date.
        /// </summary>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryDailyReportByMetaAsync(DateTime startDateTime)
        {
            var dataSummary = Task.Factory.StartNew(() =>
            {
                var temp = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportByMeta(startDateTime).Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    BranchCode = s.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                    CompanyId = s.CompanyId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                    AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                    MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                    WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                    OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                    CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                    CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                    CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                }).OrderBy(o => o.Date).ToList();
                return temp;
            });
            return await dataSummary;
        }

        /// <summary>
        /// Summarises two already-mapped lists. It returns this year's total ValueIn, last year's
        /// total (or -1 when last year has no rows), the percent change between them, and the
        /// branch with the highest summed ValueIn this year. Both lists must be non-null, and
        /// thisYearRawData must contain at least one row.
        /// </summary>
        public BranchSummaryDailyReportViewModel CalculateRetailMonthlyTopMatrics(List<BranchSummaryDailyReportViewModel> thisYearRawData,
            List<BranchSummaryDailyReportViewModel> lastYearRawData)
        {
            // Total visitor count over every row of this year, across all branches and days.
            var thisYearStoreVistingCount = thisYearRawData.Sum(s => s.ValueIn);
            // -1 marks that no last-year data exists; it is returned as LastValuein unchanged when
            // lastYearRawData is empty, and in that case ValueInDiff stays 0.
            var lastYearStoreVistingCount = -1;
            double StoreVisitingDiff = 0;

            if (lastYearRawData.Count > 0)
            {
                lastYearStoreVistingCount = lastYearRawData.Sum(s => s.ValueIn);
                // Percent change rounded to two decimals. Example: this year 1200 and last year
                // 1000 gives (200 / 1000) * 100 = 20.00. The double cast makes the division
                // floating point; with integer division 200 / 1000 would be 0. When last year's
                // sum is 0 or less, the result is 0, which avoids dividing by zero.
                StoreVisitingDiff = Math.Round(lastYearStoreVistingCount > 0 ? ((double)(thisYearStoreVistingCount - lastYearStoreVistingCount) / lastYearStoreVistingCount) * 100 : 0, 2);
            }

            // Gives one entry per BranchId, holding the name from the group's first row and the
            // summed ValueIn. The query is deferred, so it is evaluated again each time the
            // initializer below reads groupedData.
            var groupedData = thisYearRawData.GroupBy(g => g.BranchId).Select(s => new BranchSummaryDailyReportViewModel
            {
                BranchName = s.First().BranchName,
                BranchId = s.First().BranchId,
                ValueIn = s.Sum(su => su.ValueIn)
            });
            // The branch chosen is the first group whose total equals the maximum. GroupBy keeps
            // groups in order of first appearance, so on a tie the branch seen earliest in
            // thisYearRawData wins. If thisYearRawData is empty, FirstOrDefault returns null and
            // reading BranchName throws NullReferenceException.
            var result = new BranchSummaryDailyReportViewModel
            {
                BranchName = groupedData.Where(w => w.ValueIn == groupedData.Max(m => m.ValueIn)).FirstOrDefault().BranchName,
                BranchId = groupedData.Where(w => w.ValueIn == groupedData.Max(m => m.ValueIn)).FirstOrDefault().BranchId,
                HighestStoreVisitorCount = groupedData.Max(m => m.ValueIn),
                LastValuein = lastYearStoreVistingCount,
                ValueIn = thisYearStoreVistingCount,
                ValueInDiff = StoreVisitingDiff
            };
            // Apart from the fields set in the initializer, the returned object keeps the view
            // model's default values.
            return result;
        }

        /// <summary>
        /// Synchronous counterpart of GetBranchSummaryWeeklyReportAsync: the same repository call,
        /// the same mapping and the same Date sort, but run on the caller's thread and returned as
        /// a List.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReport(string companyCode, DateTime startDateTime, DateTime endDateTime)
        {
            // The ValueIn == 0 zeroing rule is repeated here field by field, so changing which
            // fields are zeroed means editing every mapping block in this class alike.
            var temp = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReport(companyCode, startDateTime, endDateTime).Select(s => new BranchSummaryDailyReportViewModel
            {
                Date = s.Date,
                BranchId = s.BranchId,
                BranchName = s.BranchName,
                BranchCode = s.BranchCode,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = s.TurnInRate,
                NewCustomer = s.ValueIn == 0 ? 0 : s.NewCustomer,
                CompanyId = s.CompanyId,
                ValueDateTime = Utility.ConvertToDateTime(s.Date),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                FifteenMinWifiCount = s.ValueIn == 0 ? 0 : s.FifteenMinWifiCount,
                ThirteenMinWifiCount = s.ValueIn == 0 ? 0 : s.ThirteenMinWifiCount,
                AverageVisitDuration = s.ValueIn == 0 ? 0 : s.AverageVisitDuration,
                MonthlyCustomer = s.ValueIn == 0 ? 0 : s.MonthlyCustomer,
                WeeklyCustomer = s.ValueIn == 0 ? 0 : s.WeeklyCustomer,
                OverWifiCount = s.ValueIn == 0 ? 0 : s.OverWifiCount,
                SalesTarget = s.SalesTarget,
                PatchStatus = s.PatchStatus,
                CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
            }).ToList();
            // The separate sort after the first ToList creates a second list; ordering is by the
            // raw Date and is stable for equal dates.
            temp = temp.OrderBy(o => o.Date).ToList();

            return temp;
        }

        #endregion public methods
    }
}
