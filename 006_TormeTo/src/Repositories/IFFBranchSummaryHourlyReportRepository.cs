/*
 * Declares the FFBranchSummaryHourlyReport repository contract, with the same range and
 * single-date overload pattern as the daily report contract. Queries are scoped by company code,
 * user name, one branch id or a list, regional tag, or not at all. Every query method also takes
 * an scReport flag, and writes go through a list-based bulk merge.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFBranchSummaryHourlyReportRepository : IRepository<FFBranchSummaryHourlyReport>
    {
        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReport(string companyCode, DateTime startDateTime, DateTime endDateTime, bool scReport = true);
        /// <summary>
        /// Single-date overloads make scReport required, while range overloads default it to true.
        /// A call such as GetBranchSummaryHourlyReport(code, date) with no flag therefore matches
        /// neither overload and does not compile.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReport(string companyCode, DateTime selectedDateTime, bool scReport);

        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportByUserAccess(string userName, DateTime startDateTime, DateTime endDateTime, bool scReport = true);
        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportByUserAccess(string userName, DateTime selectedDateTime, bool scReport);

        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithSelectedBranch(long branchId, DateTime startDateTime, DateTime endDateTime, bool scReport = true);
        /// <summary>
        /// Takes a List of branch ids in place of one id, with the same scReport default.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithSelectedBranch(List<long> branchId, DateTime startDateTime, DateTime endDateTime, bool scReport = true);
        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithSelectedBranch(long branchId, DateTime selectedDateTime, bool scReport);
        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithSelectedBranch(List<long> branchId, DateTime selectedDateTime, bool scReport);

        /// <summary>
        /// Has no scope argument and returns hourly rows for the range, with scReport defaulting to
        /// true.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportByMeta(DateTime startDateTime, DateTime endDateTime, bool scReport = true);
        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportByMeta(DateTime startDateTime, bool scReport);

        /// <summary>
        /// companyId defaults to -1 and follows scReport, so passing a company id by position also
        /// means passing scReport.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithRegionalTag(string regionTag, DateTime startDateTime, DateTime endDateTime, bool scReport = true, long companyId = -1); //FF-195
        List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithRegionalTag(string regionTag, DateTime startDateTime, bool scReport, long companyId = -1); //FF-195
        /// <summary>
        /// The write path takes a whole list of hourly rows in one call.
        /// </summary>
        void BulkMerge(List<FFBranchSummaryHourlyReport> branchHourly);
        /// <summary>
        /// Returns the entities matching the predicate as a List rather than a deferred sequence.
        /// </summary>
        List<FFBranchSummaryHourlyReport> DetachList(Expression<Func<FFBranchSummaryHourlyReport, bool>> where); //v2.5.10
    }
}
