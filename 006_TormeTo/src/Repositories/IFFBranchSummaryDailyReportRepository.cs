/*
 * Declares the FFBranchSummaryDailyReport repository contract. Most queries return
 * BranchSummaryDailyReportViewModel rows and come in pairs, one taking a start and end DateTime
 * and the other a single date. They are scoped by company code, user name, one branch id or a
 * list, regional tag, or not at all. Writes go through a list-based bulk merge, and one
 * asynchronous query returns a Task.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Repositories
{
    public interface IFFBranchSummaryDailyReportRepository : IRepository<FFBranchSummaryDailyReport>
    {
        /// <summary>
        /// This is the only asynchronous member, so callers must await the Task to get the daily
        /// footfall rows for branchIds between the two DateTimes.
        /// </summary>
        Task<List<BranchSummaryDailyReportViewModel>> GetSitesDailyFootfall_Async(DateTime startDateTime, DateTime endDateTime,
                                                                                    List<long> branchIds);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReport(string companyCode, DateTime startDateTime, DateTime endDateTime);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReport(string companyCode, DateTime selectedDateTime);

        /// <summary>
        /// The range overload is named ByUserAcces, spelled differently from the single-date
        /// ByUserAccess below, so callers must use each exact name.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportByUserAcces(string userName, DateTime startDateTime, DateTime endDateTime);
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportByUserAccess(string userName, DateTime selectedDateTime);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(long branchId, DateTime startDateTime, DateTime endDateTime);
        /// <summary>
        /// Each branch overload takes either one long or a List of ids, paired with either a range
        /// or a single date, which gives four forms.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(List<long> branchId, DateTime startDateTime, DateTime endDateTime);
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(long branchId, DateTime selectedDateTime);
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(List<long> branchId, DateTime selectedDateTime);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportByMeta(DateTime startDateTime, DateTime endDateTime);
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportByMeta(DateTime startDateTime);

        /// <summary>
        /// companyId defaults to -1 when left out. The string and List&lt;string&gt; overloads
        /// differ only in taking one tag or several.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithRegionalTag(string regionTag, DateTime startDateTime, DateTime endDateTime,long companyId = -1); //FF-195
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithRegionalTag(string regionTag, DateTime startDateTime, long companyId = -1); //FF-195
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithRegionalTag(List<string> regionTags, DateTime startDateTime, DateTime endDateTime, long companyId = -1); //FF-195
        /// <summary>
        /// Takes no tag and keeps the same range and companyId default as the tagged overloads.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithoutRegionalTag(DateTime startDateTime, DateTime endDateTime,long companyId = -1); //FF-195
        /// <summary>
        /// The write path takes a whole list of daily rows in one call.
        /// </summary>
        void BulkMerge(List<FFBranchSummaryDailyReport> dailyData);

        /// <summary>
        /// Returns the entities matching the predicate as a List rather than a deferred sequence.
        /// </summary>
        List<FFBranchSummaryDailyReport> DetachList(Expression<Func<FFBranchSummaryDailyReport, bool>> where); //v2.5.10
    }
}
