/*
 * Reads per-branch daily summary rows (foot traffic in and out, sales, Wi-Fi counts, cross-visit
 * counts and status flags) and turns them into BranchSummaryDailyReportViewModel lists; it also
 * writes batches of those rows back. Each read method chooses its branches in its own way: by
 * company code, by a user's access rows, by explicit branch IDs, by region tags, or with no limit.
 * All read methods then drop branches whose IsDeleted flag is set and compare the stored Date with
 * timestamps made by Utility.ConvertToTimestamp. Range methods keep dates between two timestamps,
 * inclusive at both ends. Single-day methods keep only rows dated exactly on the chosen day or
 * exactly seven days earlier. Queries go through DataContext or the base GetAll, except the
 * multi-tag branch lookup, which opens its own TormeToContext for one step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using TormeTo.Databases;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Xml.Serialization;
using System.Data.SqlClient;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Repository for FFBranchSummaryDailyReport entities; it inherits DataContext and GetAll from
    /// RepositoryBase and implements IFFBranchSummaryDailyReportRepository. Most methods project
    /// into the same long field list and map the entity's AverageDwellTime onto
    /// AverageVisitDuration. A new column therefore has to be added to each of those Select blocks
    /// before it shows up in every result.
    /// </summary>
    public class FFBranchSummaryDailyReportRepository : RepositoryBase<FFBranchSummaryDailyReport>, IFFBranchSummaryDailyReportRepository
    {
        /// <summary>
        /// Passes the database factory to RepositoryBase; the DataContext used throughout this
        /// class is a member of that base class.
        /// </summary>
        public FFBranchSummaryDailyReportRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        /// <summary>
        /// Returns only Date and ValueIn for each matching row and leaves the other view-model
        /// fields at their defaults, so callers get a slim footfall series rather than the full
        /// summary. Rows must belong to a branch in branchIds, the branch must not be soft-deleted,
        /// and the date range is inclusive at both ends. An empty branchIds list matches nothing
        /// and yields an empty list.
        /// </summary>
        public async Task<List<BranchSummaryDailyReportViewModel>> GetSitesDailyFootfall_Async(DateTime startDateTime, DateTime endDateTime, List<long> branchIds)
        {
            // The query body runs in a task started by Task.Factory.StartNew and the method awaits
            // it, so the caller is not blocked while ToList executes; any exception from the query
            // surfaces at the await.
            var t = Task.Factory.StartNew(() =>
            {
                // Both bounds are converted into the same timestamp form as the stored Date
                // column, so the filter compares long values, not DateTime values.
                var startDate = Utility.ConvertToTimestamp(startDateTime);
                var endDate = Utility.ConvertToTimestamp(endDateTime);
                // The filter reaches the branch's IsDeleted flag through the Branch navigation, so
                // a row whose branch is soft-deleted is dropped even when its BranchId is in the
                // list.
                return DataContext.FFBranchSummaryDailyReport.Where(bd => branchIds.Contains(bd.BranchId) && bd.Branch.IsDeleted == false && bd.Date >= startDate && bd.Date <= endDate).Select(bd =>
                    new BranchSummaryDailyReportViewModel()
                    {
                        Date = bd.Date,
                        ValueIn = bd.ValueIn
                    }).ToList();
            });

            return await t;
        }

        /// <summary>
        /// Range query scoped by company code: userInfo is matched against company.CompanyCode, and
        /// report rows are kept when their BranchId belongs to any branch of the matching
        /// companies. If no company has that code, the nested sets are empty and the result is an
        /// empty list; if several companies share the code, branches from all of them are included.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReport(string userInfo, DateTime startDateTime, DateTime endDateTime)
        {
            // Both ends become timestamps; a row dated exactly on endDate is still included
            // because the upper test uses <=.
            long startDate = Utility.ConvertToTimestamp(startDateTime);
            long endDate = Utility.ConvertToTimestamp(endDateTime);

            // Read from the inside out: company IDs for the code, then the IDs of branches with
            // those company IDs, then report rows whose BranchId is among them, dated within the
            // inclusive range and on undeleted branches. ToList at the end runs the whole chain
            // and returns a filled list.
            var result = this.GetAll().Where(report => (DataContext.ffBranch.Where(branch => (this.DataContext.company.Where(comp => comp.CompanyCode == userInfo).Select(comp => comp.ID)).Contains(branch.CompanyId)).Select(branch => branch.ID)).Contains(report.BranchId) && report.Date >= startDate && report.Date <= endDate && report.Branch.IsDeleted == false).Select(s => new BranchSummaryDailyReportViewModel
            {
                Date = s.Date,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                BranchCode = s.Branch.BranchCode,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = s.TurnInRate,
                NewCustomer = s.NewCustomer,
                CompanyId = s.Branch.CompanyId,
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                FifteenMinWifiCount = s.FifteenMinWifiCount,
                ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                OverWifiCount = s.OverWifiCount,
                MonthlyCustomer = s.MonthlyCustomer,
                WeeklyCustomer = s.WeeklyCustomer,
                AverageVisitDuration = s.AverageDwellTime,
                SalesTarget = s.SalesTarget,
                PatchStatus = s.PatchStatus,
                AggregationStatus = s.AggregationStatus,
                CrossOneCustomer = s.CrossOneCustomer,
                CrossTwoCustomer = s.CrossTwoCustomer,
                CrossThreeCustomer = s.CrossThreeCustomer,
                CrossMoreCustomer = s.CrossMoreCustomer

            }).ToList();

            return result;
        }

        /// <summary>
        /// Single-day, company-scoped query that returns rows for selectedDateTime and for the same
        /// weekday one week earlier, so a caller can compare the two days. Only rows whose Date
        /// equals one of the two timestamps exactly are returned.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReport(string userInfo, DateTime selectedDateTime)
        {
            long date = Utility.ConvertToTimestamp(selectedDateTime);
            // AddDays(-7) is applied to the DateTime before conversion. For example, a selected
            // 15th gives a second timestamp for the 8th of the same month, and a selected 3rd
            // rolls back into the previous month.
            long lastWeekSameDay = Utility.ConvertToTimestamp(selectedDateTime.AddDays(-7));

            // Uses the same company-code and branch subquery chain as the range overload, but
            // replaces the range test with equality to either timestamp; rows dated between the
            // two days are not returned.
            var result = this.GetAll().Where(report => (DataContext.ffBranch.Where(branch => (this.DataContext.company.Where(comp => comp.CompanyCode == userInfo).Select(comp => comp.ID)).Contains(branch.CompanyId)).Select(branch => branch.ID)).Contains(report.BranchId) && (report.Date == date || report.Date == lastWeekSameDay) && report.Branch.IsDeleted == false).Select(s => new BranchSummaryDailyReportViewModel
            {
                Date = s.Date,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                BranchCode = s.Branch.BranchCode,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = s.TurnInRate,
                NewCustomer = s.NewCustomer,
                CompanyId = s.Branch.CompanyId,
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                FifteenMinWifiCount = s.FifteenMinWifiCount,
                ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                OverWifiCount = s.OverWifiCount,
                MonthlyCustomer = s.MonthlyCustomer,
                WeeklyCustomer = s.WeeklyCustomer,
                AverageVisitDuration = s.AverageDwellTime,
                SalesTarget = s.SalesTarget,
                PatchStatus = s.PatchStatus,
                AggregationStatus = s.AggregationStatus,
                CrossOneCustomer = s.CrossOneCustomer,
                CrossTwoCustomer = s.CrossTwoCustomer,
                CrossThreeCustomer = s.CrossThreeCustomer,
                CrossMoreCustomer = s.CrossMoreCustomer
            });

            // The query built above does not run until this ToList, so any exception from it is
            // raised here rather than at the assignment.
            return result.ToList();
        }

        /// <summary>
        /// Range query scoped by a user's access list: ffUserAccess rows whose User.UserName equals
        /// userName under the OrdinalIgnoreCase comparison supply the allowed BranchIds. A user
        /// with no access rows gets an empty list. Duplicate access rows for the same branch do not
        /// duplicate report rows, because they only feed the Contains test.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportByUserAcces(string userName, DateTime startDateTime, DateTime endDateTime)
        {
            var startDate = Utility.ConvertToTimestamp(startDateTime);
            var endDate = Utility.ConvertToTimestamp(endDateTime);
            // Keeps a row when its BranchId is in the user's granted set, the branch is not
            // soft-deleted and the Date lies between startDate and endDate inclusive; the
            // projection copies the full summary field set.
            var result = this.GetAll()
                              .Where(report => (DataContext.ffUserAccess.Where(access => access.User.UserName.Equals(userName, StringComparison.OrdinalIgnoreCase)).Select(access => access.BranchId)).Contains(report.BranchId)
                              && report.Branch.IsDeleted == false && report.Date >= startDate && report.Date <= endDate).Select(s => new BranchSummaryDailyReportViewModel
                              {
                                  Date = s.Date,
                                  BranchId = s.BranchId,
                                  BranchName = s.Branch.BranchName,
                                  BranchCode = s.Branch.BranchCode,
                                  ValueIn = s.ValueIn,
                                  ValueOut = s.ValueOut,
                                  OutsideTraffic = s.OutsideTraffic,
                                  TurnInRate = s.TurnInRate,
                                  NewCustomer = s.NewCustomer,
                                  CompanyId = s.Branch.CompanyId,
                                  TransactionCount = s.TransactionCount,
                                  SalesAmount = s.SalesAmount,
                                  AverageAmount = s.AverageAmount,
                                  SalesConversion = s.SalesConversion,
                                  FifteenMinWifiCount = s.FifteenMinWifiCount,
                                  ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                                  OverWifiCount = s.OverWifiCount,
                                  MonthlyCustomer = s.MonthlyCustomer,
                                  WeeklyCustomer = s.WeeklyCustomer,
                                  AverageVisitDuration = s.AverageDwellTime,
                                  SalesTarget = s.SalesTarget,
                                  PatchStatus = s.PatchStatus,
                                  AggregationStatus = s.AggregationStatus,
                                  CrossOneCustomer = s.CrossOneCustomer,
                                  CrossTwoCustomer = s.CrossTwoCustomer,
                                  CrossThreeCustomer = s.CrossThreeCustomer,
                                  CrossMoreCustomer = s.CrossMoreCustomer
                              }).ToList();

            return result;
        }

        /// <summary>
        /// Single-day variant of the user-access query: returns rows for selectedDateTime and for
        /// seven days before it, for branches the named user has access rows for.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportByUserAccess(string userName, DateTime selectedDateTime)
        {
            var selectedDate = Utility.ConvertToTimestamp(selectedDateTime);
            // The comparison day is taken from the DateTime before conversion, so the two dates
            // always lie seven calendar days apart.
            var lastWeekSameDay = Utility.ConvertToTimestamp(selectedDateTime.AddDays(-7));
            // Uses the same access subquery as GetBranchSummaryDailyReportByUserAcces together
            // with exact equality to either timestamp. If only one of the two days has data, only
            // that day's rows come back.
            var result = this.GetAll()
                              .Where(report => (DataContext.ffUserAccess.Where(useraccess => useraccess.User.UserName.Equals(userName, StringComparison.OrdinalIgnoreCase)).Select(useraccess => useraccess.BranchId)).Contains(report.BranchId) && (report.Date == selectedDate || report.Date == lastWeekSameDay)
            && report.Branch.IsDeleted == false).Select(s => new BranchSummaryDailyReportViewModel
            {
                Date = s.Date,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                BranchCode = s.Branch.BranchCode,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = s.TurnInRate,
                NewCustomer = s.NewCustomer,
                CompanyId = s.Branch.CompanyId,
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                FifteenMinWifiCount = s.FifteenMinWifiCount,
                ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                OverWifiCount = s.OverWifiCount,
                MonthlyCustomer = s.MonthlyCustomer,
                WeeklyCustomer = s.WeeklyCustomer,
                AverageVisitDuration = s.AverageDwellTime,
                SalesTarget = s.SalesTarget,
                PatchStatus = s.PatchStatus,
                AggregationStatus = s.AggregationStatus,
                CrossOneCustomer = s.CrossOneCustomer,
                CrossTwoCustomer = s.CrossTwoCustomer,
                CrossThreeCustomer = s.CrossThreeCustomer,
                CrossMoreCustomer = s.CrossMoreCustomer
            });
            return result.ToList();
        }

        /// <summary>
        /// Range query for one branch ID that reads DataContext.FFBranchSummaryDailyReport directly
        /// instead of GetAll. An unknown ID and a soft-deleted branch both give an empty list.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(long branchId, DateTime startDateTime, DateTime endDateTime)
        {
            long startDate = Helper.Utility.ConvertToTimestamp(startDateTime);
            long endDate = Helper.Utility.ConvertToTimestamp(endDateTime);

            // Filters on the exact BranchId, the inclusive date range and the branch's IsDeleted
            // flag.
            var result = DataContext.FFBranchSummaryDailyReport
                .Where(report => report.BranchId == branchId && report.Date >= startDate && report.Date <= endDate && report.Branch.IsDeleted == false)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.Branch.BranchName,
                    BranchCode = s.Branch.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.NewCustomer,
                    CompanyId = s.Branch.CompanyId,
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                    OverWifiCount = s.OverWifiCount,
                    MonthlyCustomer = s.MonthlyCustomer,
                    WeeklyCustomer = s.WeeklyCustomer,
                    AverageVisitDuration = s.AverageDwellTime,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    AggregationStatus = s.AggregationStatus,
                    CrossOneCustomer = s.CrossOneCustomer,
                    CrossTwoCustomer = s.CrossTwoCustomer,
                    CrossThreeCustomer = s.CrossThreeCustomer,
                    CrossMoreCustomer = s.CrossMoreCustomer

                }).ToList();
            return result;
        }

        /// <summary>
        /// Multi-branch overload of the range query: rows for every ID in the branchId list are
        /// returned together in one flat list, with no grouping by branch. An empty list returns
        /// nothing.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(List<long> branchId, DateTime startDateTime, DateTime endDateTime)
        {
            long startDate = Helper.Utility.ConvertToTimestamp(startDateTime);
            long endDate = Helper.Utility.ConvertToTimestamp(endDateTime);

            // The branchId list is tested once per row with Contains; repeating an ID in the list
            // neither adds nor removes rows.
            var result = DataContext.FFBranchSummaryDailyReport
                .Where(report => branchId.Contains(report.BranchId) && report.Date >= startDate && report.Date <= endDate && report.Branch.IsDeleted == false)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.Branch.BranchName,
                    BranchCode = s.Branch.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.NewCustomer,
                    CompanyId = s.Branch.CompanyId,
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                    OverWifiCount = s.OverWifiCount,
                    MonthlyCustomer = s.MonthlyCustomer,
                    WeeklyCustomer = s.WeeklyCustomer,
                    AverageVisitDuration = s.AverageDwellTime,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    AggregationStatus = s.AggregationStatus,
                    CrossOneCustomer = s.CrossOneCustomer,
                    CrossTwoCustomer = s.CrossTwoCustomer,
                    CrossThreeCustomer = s.CrossThreeCustomer,
                    CrossMoreCustomer = s.CrossMoreCustomer

                }).ToList();
            return result;
        }

        /// <summary>
        /// Single-branch, two-day comparison: returns the rows stored for selectedDateTime and for
        /// seven days earlier for that branch, provided the branch is not soft-deleted.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(long branchId, DateTime selectedDateTime)
        {
            long selectedDate = Helper.Utility.ConvertToTimestamp(selectedDateTime);
            long lastWeekSameDay = Helper.Utility.ConvertToTimestamp(selectedDateTime.AddDays(-7));
            // The date test is an OR of two exact matches. Callers must not assume a pair: one
            // missing day gives one set of rows, and two missing days give an empty list.
            var result = DataContext.FFBranchSummaryDailyReport.Where(report => (report.Date == selectedDate || report.Date == lastWeekSameDay) && report.BranchId == branchId && report.Branch.IsDeleted == false).Select(s => new BranchSummaryDailyReportViewModel
            {
                Date = s.Date,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                BranchCode = s.Branch.BranchCode,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = s.TurnInRate,
                NewCustomer = s.NewCustomer,
                CompanyId = s.Branch.CompanyId,
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                FifteenMinWifiCount = s.FifteenMinWifiCount,
                ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                OverWifiCount = s.OverWifiCount,
                MonthlyCustomer = s.MonthlyCustomer,
                WeeklyCustomer = s.WeeklyCustomer,
                AverageVisitDuration = s.AverageDwellTime,
                SalesTarget = s.SalesTarget,
                PatchStatus = s.PatchStatus,
                AggregationStatus = s.AggregationStatus,
                CrossOneCustomer = s.CrossOneCustomer,
                CrossTwoCustomer = s.CrossTwoCustomer,
                CrossThreeCustomer = s.CrossThreeCustomer,
                CrossMoreCustomer = s.CrossMoreCustomer,
            });
            return result.ToList();
        }

        /// <summary>
        /// Multi-branch version of the two-day comparison: rows for every listed branch on either
        /// date come back in a single list, so callers separate them by BranchId and Date.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(List<long> branchId, DateTime selectedDateTime)
        {
            long selectedDate = Helper.Utility.ConvertToTimestamp(selectedDateTime);
            long lastWeekSameDay = Helper.Utility.ConvertToTimestamp(selectedDateTime.AddDays(-7));
            // Combines the two exact date matches with membership in branchId and the IsDeleted
            // check; all three must hold for a row to be kept.
            var result = DataContext.FFBranchSummaryDailyReport.Where(report => (report.Date == selectedDate || report.Date == lastWeekSameDay) && branchId.Contains(report.BranchId) && report.Branch.IsDeleted == false).Select(s => new BranchSummaryDailyReportViewModel
            {
                Date = s.Date,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                BranchCode = s.Branch.BranchCode,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = s.TurnInRate,
                NewCustomer = s.NewCustomer,
                CompanyId = s.Branch.CompanyId,
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                FifteenMinWifiCount = s.FifteenMinWifiCount,
                ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                OverWifiCount = s.OverWifiCount,
                MonthlyCustomer = s.MonthlyCustomer,
                WeeklyCustomer = s.WeeklyCustomer,
                AverageVisitDuration = s.AverageDwellTime,
                SalesTarget = s.SalesTarget,
                PatchStatus = s.PatchStatus,
                AggregationStatus = s.AggregationStatus,
                CrossOneCustomer = s.CrossOneCustomer,
                CrossTwoCustomer = s.CrossTwoCustomer,
                CrossThreeCustomer = s.CrossThreeCustomer,
                CrossMoreCustomer = s.CrossMoreCustomer,
            });
            return result.ToList();
        }

        /// <summary>
        /// Unscoped range query: returns rows for every undeleted branch between the two timestamps
        /// inclusive, with no company, user or tag restriction.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportByMeta(DateTime startDateTime, DateTime endDateTime)
        {
            long startDate = Helper.Utility.ConvertToTimestamp(startDateTime);
            long endDate = Helper.Utility.ConvertToTimestamp(endDateTime);

            // Only the date bounds and IsDeleted narrow the rows, so the result grows with
            // branches times days. With one row per branch per day, for example, 50 branches over
            // 7 days give 350 rows.
            var result = this.GetAll().Where(report => report.Date >= startDate && report.Date <= endDate && report.Branch.IsDeleted == false).Select(s => new BranchSummaryDailyReportViewModel
            {
                Date = s.Date,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                BranchCode = s.Branch.BranchCode,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = s.TurnInRate,
                NewCustomer = s.NewCustomer,
                CompanyId = s.Branch.CompanyId,
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                FifteenMinWifiCount = s.FifteenMinWifiCount,
                ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                OverWifiCount = s.OverWifiCount,
                MonthlyCustomer = s.MonthlyCustomer,
                WeeklyCustomer = s.WeeklyCustomer,
                AverageVisitDuration = s.AverageDwellTime,
                SalesTarget = s.SalesTarget,
                PatchStatus = s.PatchStatus,
                AggregationStatus = s.AggregationStatus,
                CrossOneCustomer = s.CrossOneCustomer,
                CrossTwoCustomer = s.CrossTwoCustomer,
                CrossThreeCustomer = s.CrossThreeCustomer,
                CrossMoreCustomer = s.CrossMoreCustomer
            });
            return result.ToList();
        }

        /// <summary>
        /// Unscoped two-day comparison across all undeleted branches. Here startDateTime is a
        /// single day, not the start of a range: rows are kept only when dated exactly on it or
        /// exactly seven days earlier.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportByMeta(DateTime startDateTime)
        {
            long startDate = Helper.Utility.ConvertToTimestamp(startDateTime);
            long lastWeekSameDay = Helper.Utility.ConvertToTimestamp(startDateTime.AddDays(-7));

            var result = this.GetAll().Where(report => (report.Date == startDate || report.Date == lastWeekSameDay) && report.Branch.IsDeleted == false).Select(s => new BranchSummaryDailyReportViewModel
            {
                Date = s.Date,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                BranchCode = s.Branch.BranchCode,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = s.TurnInRate,
                NewCustomer = s.NewCustomer,
                CompanyId = s.Branch.CompanyId,
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                FifteenMinWifiCount = s.FifteenMinWifiCount,
                ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                OverWifiCount = s.OverWifiCount,
                MonthlyCustomer = s.MonthlyCustomer,
                WeeklyCustomer = s.WeeklyCustomer,
                AverageVisitDuration = s.AverageDwellTime,
                SalesTarget = s.SalesTarget,
                PatchStatus = s.PatchStatus,
                AggregationStatus = s.AggregationStatus,
                CrossOneCustomer = s.CrossOneCustomer,
                CrossTwoCustomer = s.CrossTwoCustomer,
                CrossThreeCustomer = s.CrossThreeCustomer,
                CrossMoreCustomer = s.CrossMoreCustomer
            });
            return result.ToList();
        }

        /// <summary>
        /// Range query over branches that carry one tag: SiteTag rows whose tagName equals
        /// regionTag supply the branch IDs. companyId defaults to -1, which turns off the company
        /// test; any other value keeps only branches whose CompanyId equals it.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithRegionalTag(string regionTag, DateTime startDateTime, DateTime endDateTime, long companyId = -1)
        {
            long startDate = Utility.ConvertToTimestamp(startDateTime);
            long endDate = Utility.ConvertToTimestamp(endDateTime);

            // The conditional (companyId != -1 ? ... : true) sits inside the predicate. With
            // companyId = 7, a tagged branch of company 9 is dropped; with -1 it is kept. An
            // unknown tag yields no branch IDs and an empty list.
            var result = DataContext.FFBranchSummaryDailyReport
                .Where(report => (DataContext.SiteTag.Where(site => site.tagName == regionTag).Select(site => site.branchID))
                                .Contains(report.BranchId) && (companyId != -1 ? report.Branch.CompanyId == companyId : true) && report.Date >= startDate && report.Date <= endDate && report.Branch.IsDeleted == false)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.Branch.BranchName,
                    BranchCode = s.Branch.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.NewCustomer,
                    CompanyId = s.Branch.CompanyId,
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                    OverWifiCount = s.OverWifiCount,
                    MonthlyCustomer = s.MonthlyCustomer,
                    WeeklyCustomer = s.WeeklyCustomer,
                    AverageVisitDuration = s.AverageDwellTime,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    AggregationStatus = s.AggregationStatus,
                    CrossOneCustomer = s.CrossOneCustomer,
                    CrossTwoCustomer = s.CrossTwoCustomer,
                    CrossThreeCustomer = s.CrossThreeCustomer,
                    CrossMoreCustomer = s.CrossMoreCustomer,
                }).ToList();
            return result;

        }

        /// <summary>
        /// Tag-scoped two-day comparison: returns rows for startDateTime and for seven days
        /// earlier, for branches tagged regionTag. companyId can limit the result to one company,
        /// and -1 means no limit.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithRegionalTag(string regionTag, DateTime startDateTime, long companyId = -1)
        {
            long startDate = Utility.ConvertToTimestamp(startDateTime);
            long lastWeekSameDay = Utility.ConvertToTimestamp(startDateTime.AddDays(-7));
            // Uses the same tag subquery and company switch as the range overload; only the date
            // test differs, using exact equality to either timestamp.
            var result = DataContext.FFBranchSummaryDailyReport.
                Where(report => (DataContext.SiteTag.Where(site => site.tagName == regionTag)
                                .Select(site => site.branchID)).Contains(report.BranchId) && (companyId != -1 ? report.Branch.CompanyId == companyId : true) && (report.Date == startDate || report.Date == lastWeekSameDay) && report.Branch.IsDeleted == false).Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.Branch.BranchName,
                    BranchCode = s.Branch.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.NewCustomer,
                    CompanyId = s.Branch.CompanyId,
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                    OverWifiCount = s.OverWifiCount,
                    MonthlyCustomer = s.MonthlyCustomer,
                    WeeklyCustomer = s.WeeklyCustomer,
                    AverageVisitDuration = s.AverageDwellTime,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    AggregationStatus = s.AggregationStatus,
                    CrossOneCustomer = s.CrossOneCustomer,
                    CrossTwoCustomer = s.CrossTwoCustomer,
                    CrossThreeCustomer = s.CrossThreeCustomer,
                    CrossMoreCustomer = s.CrossMoreCustomer
                });
            return result.ToList();
        }

        /// <summary>
        /// Multi-tag range query: keeps only branches that carry every tag in regionTags, not
        /// branches that carry any one of them. The companyId switch and the inclusive range work
        /// as in the single-tag overload.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithRegionalTag(List<string> regionTags, DateTime startDateTime, DateTime endDateTime, long companyId = -1)
        {
            long startDate = Utility.ConvertToTimestamp(startDateTime);
            long endDate = Utility.ConvertToTimestamp(endDateTime);
            var branchIDWithSelectedRegionTags = new List<long>();


            // The tag lookup runs on its own TormeToContext, which is disposed at the end of the
            // using block. ToList inside the block materializes the branch IDs before disposal,
            // and the query below then uses that list as a plain in-memory collection.
            using (var context = new TormeToContext())
            {
                // Tag rows whose name is in the list are grouped by branch, and a branch is kept
                // only if its group size equals regionTags.Count(). Example with tags [A, B]:
                // branch 1 has A and B, so its count is 2 and it is kept; branch 2 has only A, so
                // its count is 1 and it is dropped. The test counts tag rows, so a tag stored
                // twice for one branch, or a name repeated in the list, changes the numbers
                // compared. An empty regionTags list matches no rows and leads to an empty result.
                branchIDWithSelectedRegionTags =
                                        context.SiteTag.Where(siteTag => regionTags.Contains(siteTag.tagName))
                                                        .GroupBy(siteTag => siteTag.branchID)
                                                        .Where(groupedByBranchID => groupedByBranchID.Count() == regionTags.Count())
                                                        .Select(groupedByBranchID => groupedByBranchID.Key).ToList();
            }

            // Keeps a row when its BranchId is in the precomputed list, the company switch passes,
            // the Date is within the inclusive range and the branch is not soft-deleted.
            var result = DataContext.FFBranchSummaryDailyReport
                .Where(report => branchIDWithSelectedRegionTags.Contains(report.BranchId) && (companyId != -1 ? report.Branch.CompanyId == companyId : true) && report.Date >= startDate && report.Date <= endDate && report.Branch.IsDeleted == false)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.Branch.BranchName,
                    BranchCode = s.Branch.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.NewCustomer,
                    CompanyId = s.Branch.CompanyId,
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                    OverWifiCount = s.OverWifiCount,
                    MonthlyCustomer = s.MonthlyCustomer,
                    WeeklyCustomer = s.WeeklyCustomer,
                    AverageVisitDuration = s.AverageDwellTime,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    AggregationStatus = s.AggregationStatus,
                    CrossOneCustomer = s.CrossOneCustomer,
                    CrossTwoCustomer = s.CrossTwoCustomer,
                    CrossThreeCustomer = s.CrossThreeCustomer,
                    CrossMoreCustomer = s.CrossMoreCustomer,
                }).ToList();
            return result;
        }

        /// <summary>
        /// Range query with no tag filter, optionally limited to one company. companyId of -1, the
        /// default, returns rows for every undeleted branch in the range.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithoutRegionalTag(DateTime startDateTime, DateTime endDateTime, long companyId = -1)
        {
            long startDate = Utility.ConvertToTimestamp(startDateTime);
            long endDate = Utility.ConvertToTimestamp(endDateTime);

            // Uses the same company conditional as the tag queries; with companyId set to 3, for
            // example, only branches whose CompanyId is 3 remain.
            var result = DataContext.FFBranchSummaryDailyReport
                .Where(report => (companyId != -1 ? report.Branch.CompanyId == companyId : true) && report.Date >= startDate && report.Date <= endDate && report.Branch.IsDeleted == false)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Date,
                    BranchId = s.BranchId,
                    BranchName = s.Branch.BranchName,
                    BranchCode = s.Branch.BranchCode,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = s.TurnInRate,
                    NewCustomer = s.NewCustomer,
                    CompanyId = s.Branch.CompanyId,
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    FifteenMinWifiCount = s.FifteenMinWifiCount,
                    ThirteenMinWifiCount = s.ThirteenMinWifiCount,
                    OverWifiCount = s.OverWifiCount,
                    MonthlyCustomer = s.MonthlyCustomer,
                    WeeklyCustomer = s.WeeklyCustomer,
                    AverageVisitDuration = s.AverageDwellTime,
                    SalesTarget = s.SalesTarget,
                    PatchStatus = s.PatchStatus,
                    AggregationStatus = s.AggregationStatus,
                    CrossOneCustomer = s.CrossOneCustomer,
                    CrossTwoCustomer = s.CrossTwoCustomer,
                    CrossThreeCustomer = s.CrossThreeCustomer,
                    CrossMoreCustomer = s.CrossMoreCustomer,
                }).ToList();
            return result;
        }

        //BulkMerge

        public void BulkMerge(List<FFBranchSummaryDailyReport> dailyData)
        {
            // Merges the batch into the table through Z.EntityFramework.Extensions: incoming rows
            // whose BranchId, Date and ID together match a stored row update it, and the rest are
            // inserted. Because ID is part of that key, an incoming row that shares branch and
            // date with a stored row but carries a different ID does not match it and is inserted.
            DataContext.BulkMerge(dailyData, options => options.ColumnPrimaryKeyExpression = c => new { c.BranchId, c.Date, c.ID });
        }

        /// <summary>
        /// Runs a caller-supplied predicate against the report set and returns the matching
        /// entities as untracked objects.
        /// </summary>
        public List<FFBranchSummaryDailyReport> DetachList(Expression<Func<FFBranchSummaryDailyReport, bool>> where)
        {
            // AsNoTracking stops DataContext from tracking the returned objects, so editing them
            // does not make that context's SaveChanges write anything. Because the predicate is an
            // Expression, it becomes part of the query instead of being run over loaded rows.
            return this.DataContext.FFBranchSummaryDailyReport.AsNoTracking().Where(where).ToList();
        }
    }
}
