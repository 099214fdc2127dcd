/*
 * Turns rows from the branch summary daily report repository into lists of
 * BranchSummaryDailyReportViewModel, with one method per kind of filter: one region tag, a list of
 * tags, no tag, one branch, a meta query, a company code on one date, and a user's access on one
 * date. Every method follows the same path. It makes one repository call, copies each row into a
 * new view model, sorts by Date and materializes the result with ToList. During the copy, many
 * per-visitor metrics are forced to 0 whenever ValueIn is 0, while traffic and sales figures pass
 * through unchanged. The async variants run this same synchronous work inside
 * Task.Factory.StartNew, and the methods shown read no shared state besides the injected report
 * repository.
 */
using AutoMapper;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TormeTo.Helper;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// Source of every report row in the methods below; each method makes exactly one call on
        /// it.
        /// </summary>
        private readonly IFFBranchSummaryDailyReportRepository _branchSummaryDailyReportRepository;
        private readonly IUnitOfWork _unitOfWork;
        private readonly IFFBranchRepository _branchRepository;

        /// <summary>
        /// Any caller can read this, but only code inside the class can assign it. Until it is
        /// assigned it holds default(DayOfWeek), which is Sunday.
        /// </summary>
        public DayOfWeek HighestSalesConversionDay { get; private set; }

        /// <summary>
        /// Stores the three dependencies as given, with no null checks. A null report repository
        /// therefore shows up only when a report method first calls it.
        /// </summary>
        public FFBranchSummaryDailyReportService(IFFBranchSummaryDailyReportRepository branchSummaryDailyReportRepository,
            IUnitOfWork unitOfWork,
            IFFBranchRepository branchRepository)
        {
            _branchSummaryDailyReportRepository = branchSummaryDailyReportRepository;
            _unitOfWork = unitOfWork;
            _branchRepository = branchRepository;
        }

        /// <summary>
        /// Loads daily rows for one region tag between the two dates and returns them as view
        /// models ordered by Date. companyId defaults to -1 and is passed to the repository
        /// unchanged, so what -1 selects is decided there.
        /// </summary>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryWeeklyReportWithRegionalTagAsync(string regionTag, DateTime startDateTime, DateTime endDateTime, long companyId = -1)
        {
            // StartNew moves the synchronous repository call and projection onto a task on the
            // current scheduler, which is the thread pool unless the caller is itself inside a
            // task with a custom scheduler. Awaiting it rethrows any repository exception to the
            // caller.
            return await Task.Factory.StartNew(() =>
            {

                // When ValueIn is 0, NewCustomer, the Wi-Fi counts, AverageVisitDuration,
                // MonthlyCustomer, WeeklyCustomer and the Cross counts become 0. ValueOut,
                // OutsideTraffic, TurnInRate, sales figures, SalesTarget and PatchStatus are
                // copied as they are. For example, a row with ValueIn 0, NewCustomer 5 and
                // SalesAmount 900 yields NewCustomer 0 and SalesAmount 900.
                var result = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithRegionalTag(regionTag, startDateTime, endDateTime, companyId)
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
                    })
                    .OrderBy(o => o.Date)
                    .ToList();
                // ToList has already run, so the query and projection have executed inside the
                // task. Returning the deferred sequence instead would push that work onto whoever
                // enumerates it after the await.
                return result;
            });
        }

        /// <summary>
        /// Synchronous counterpart that takes a list of region tags and hands the whole list to the
        /// repository's list overload in one call. It blocks the calling thread until the rows are
        /// loaded, projected and sorted.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithRegionalTag(List<String> regionTags, DateTime startDateTime, DateTime endDateTime, long companyId = -1)
        {

              // Same projection and ValueIn 0 rule as the single-tag version, so the two methods
              // give matching view models for the same rows.
              var result = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithRegionalTag(regionTags, startDateTime, endDateTime, companyId)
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
               }).OrderBy(o => o.Date)
              .ToList();
            // An empty repository result yields an empty list, not null. A null result would throw
            // in Select before reaching here.
            return result;
        }

        /// <summary>
        /// Like the list-tag version but with no tag filter, so only the date range and companyId
        /// reach the repository to narrow the rows.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithoutRegionalTag(DateTime startDateTime, DateTime endDateTime, long companyId = -1)
        {

            // Sorting uses the raw Date field, not the converted ValueDateTime, so the order
            // follows however Date's own type compares.
            var result = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithoutRegionalTag(startDateTime, endDateTime, companyId)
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
                }).OrderBy(o => o.Date)
               .ToList();
            return result;
        }

        /// <summary>
        /// this is for specific branch
        /// </summary>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryWeeklyReportWithSelectedBranchAsync(long branchId, DateTime startDateTime, DateTime endDateTime)
        {
            // Unlike the other methods, this projection also copies AggregationStatus. Only this
            // method's results carry that field taken from the row; in the others it keeps its
            // default.
            return await Task.Factory.StartNew(() =>
            {
                // The branchId is passed straight through with no company filter here. For a row
                // with ValueIn 0, NewCustomer 7 and SalesAmount 1200, the view model gets
                // NewCustomer 0 and SalesAmount 1200.
                var result = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithSelectedBranch(branchId, startDateTime, endDateTime)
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
                        AggregationStatus = s.AggregationStatus,
                        CrossOneCustomer = s.ValueIn == 0 ? 0 : s.CrossOneCustomer,
                        CrossTwoCustomer = s.ValueIn == 0 ? 0 : s.CrossTwoCustomer,
                        CrossThreeCustomer = s.ValueIn == 0 ? 0 : s.CrossThreeCustomer,
                        CrossMoreCustomer = s.ValueIn == 0 ? 0 : s.CrossMoreCustomer
                    })
                    .OrderBy(o => o.Date)
                    .ToList();
                // The list is returned as IEnumerable, but it is already fully built, so
                // enumerating it again does not query the repository again.
                return result;
            });
        }

        /// <summary>
        /// Takes only a date range. Whatever selection the repository's meta query applies is
        /// decided there, and no company or tag narrows it here.
        /// </summary>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryWeeklyReportByMetaAsync(DateTime startDateTime, DateTime endDateTime)
        {
            // No cancellation token is passed to StartNew, so once the task starts, the query runs
            // to completion even if the caller stops waiting.
            return await Task.Factory.StartNew(() =>
            {
                // Utility.ConvertToDateTime runs once per row during the projection. If it throws
                // on a row's Date, the whole task faults and no partial list is returned.
                var result = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportByMeta(startDateTime, endDateTime)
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
                    })
                    .OrderBy(o => o.Date)
                    .ToList();
                return result;
            });
        }

        /// <summary>
        /// Filters by company code and a single selectedDateTime instead of a start and end, while
        /// applying the same projection, ValueIn 0 rule and Date ordering as the range methods.
        /// </summary>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryDailyReportAsync(String companyCode, DateTime selectedDateTime)
        {
            return await Task.Factory.StartNew(() =>
            {
                // The same company code and date passed twice give two separate repository calls
                // and two separate lists, since nothing here caches results.
                var result = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReport(companyCode, selectedDateTime)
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
                    })
                    .OrderBy(o => o.Date)
                    .ToList();
                // Rows whose Date values compare equal can come back in any relative order,
                // because Date is the only sort key.
                return result;
            });
        }

        /// <summary>
        /// Filters by userName and one date. Which branches that user may see is worked out by the
        /// repository, and this method only projects and sorts what comes back.
        /// </summary>
        public async Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummarDailyReportByUserAccessAsync(String userName,DateTime selectedDateTime)
        {
            return await Task.Factory.StartNew(() =>
            {
                // Access filtering happens before the projection. A row the repository returns for
                // this user is always included, even when ValueIn is 0, with its per-visitor
                // metrics zeroed as in the other methods.
                var result = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportByUserAccess(userName,selectedDateTime)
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
                    })
                    .OrderBy(o => o.Date)
                    .ToList();
                // The task result is this materialized list. An exception from the repository or
                // the projection surfaces at the caller's await instead of here.
                return result;
            });
        }
    }
}
