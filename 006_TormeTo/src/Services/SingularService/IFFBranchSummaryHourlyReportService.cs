/*
 * Declares the contract for hourly branch reports built on BranchSummaryHourlyReportViewModel
 * rows. One group of methods loads rows over a date span, scoped by company code, user name,
 * chosen branches, region, or no scope at all (the ByMeta pair). A second group takes such lists
 * back in to trim them to operating hours and to derive trends, company overviews and peak hours.
 * A further group turns rows into an HourlyDataViewModel or into totals grouped by hour. A CRUD
 * region works on the stored FFBranchSummaryHourlyReport entity. Its BulkCommit takes no
 * arguments, so what it commits depends on earlier calls rather than on anything passed to it.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFBranchSummaryHourlyReportService
    {
        /// <summary>
        /// The weekly readers take a firstDayOfWeek, so the caller chooses which weekday starts a
        /// week. The selected-date readers take a scReport flag instead.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchHourlyWeeklyReports(string companyCode, DateTime startDate, DateTime endDate, DayOfWeek firstDayOfWeek);

        /// <summary>
        /// These two overloads differ only by the extra enddate. A call with just a start date and
        /// the flag resolves to this form.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReport(string companyCode, DateTime startDate, bool scReport);

        List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReport(string companyCode, DateTime startDate, DateTime enddate, bool scReport);

        /// <summary>
        /// Takes a userName where the company variants take a companyCode, and has the same date
        /// and week parameters.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchHourlyWeeklyReportsByUserAccess(string userName, DateTime startDate,
            DateTime endDate,DayOfWeek firstDayOfWeek);

        List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportByUserAccess(string userName, DateTime startDate,bool scReport);

        /// <summary>
        /// Scopes by one numeric branchId rather than by a code or a user.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchHourlyWeeklyReportsBySelectedBranch(long branchId, DateTime startDate, DateTime endDate, DayOfWeek firstDayOfWeek);

        List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportsBySelectedBranch(long branchId, DateTime startDate, bool scReport);

        /// <summary>
        /// The trailing endDate is nullable and defaults to null, so callers may omit it. A call
        /// with a branch list, a date and the flag picks this overload over the two list overloads
        /// further down, which need more arguments.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportsBySelectedBranch(
            List<FFBranchViewModel> selectedBranches, DateTime startDate, bool scReport, DateTime? endDate = null);

        /// <summary>
        /// Takes no company, user or branch argument; only dates and week settings narrow the
        /// result.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchHourlyWeeklyReportsByMeta(DateTime startDate, DateTime endDate,
            DayOfWeek firstDayOfWeek);

        List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportsByMeta(DateTime startDate, bool scReport);

        /// <summary>
        /// companyId is optional and defaults to -1, so a call that names only a region passes -1
        /// through to the implementation.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchHourlyWeeklyReportsByRegion(string regionTag, DateTime startDate,
            DateTime endDate,
            DayOfWeek firstDayOfWeek, long companyId = -1);

        List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedReportsByRegion(string regionTag, DateTime startDate, bool scReport, long companyId = -1);

        /// <summary>
        /// weeklyTrend defaults to true and selectedDateTime to null, so a bare call with only the
        /// list asks for the weekly form.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> CalculateOverallTrend(List<BranchSummaryHourlyReportViewModel> visitorProfileList, bool weeklyTrend = true, DateTime? selectedDateTime = null);
        /// <summary>
        /// Data handles that all data are within Operating hour
        /// </summary>
        /// <param name="rawData">raw viewer data</param>
        /// <param name="companyWide">
        /// If from Last week Compare, No, all data handled in Viewer.
        /// </param>
        List<BranchSummaryHourlyReportViewModel> GetDataInOperatingHour(List<BranchSummaryHourlyReportViewModel> rawData, bool companyWide = false);


        /// <summary>
        /// Data has been cut to make sure that it is within Operating hour
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetDataWithinOperatingHour(List<BranchSummaryHourlyReportViewModel> rawData, bool companyWide = false, bool weeklyReport = false, long selectedBranch = 0);

        /// <summary>
        /// Both flags default to false; companywide here is spelled in lower case, unlike
        /// companyWide in the two methods above.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> CalculateVisitorTrend(List<BranchSummaryHourlyReportViewModel> rawData,
            bool companywide = false, bool scReport = false);

        /// <summary>
        /// This method and GetPeakAndLowestHoursData share one parameter shape: raw rows, a date,
        /// and an optional region that defaults to null.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> CalculateCompanyOverview(
            List<BranchSummaryHourlyReportViewModel> hourlyRawData, DateTime selectedDateTime,
            string selectedRegion = null);

        List<BranchSummaryHourlyReportViewModel> GetPeakAndLowestHoursData(List<BranchSummaryHourlyReportViewModel> hourlyRawData,
            DateTime selectedDateTime, string selectedRegion = null);

        /// <summary>
        /// Mirrors GetDataWithinOperatingHour flag for flag, but works on SummaryHourlyVM rows;
        /// selectedBranch defaults to 0.
        /// </summary>
        List<SummaryHourlyVM> GetCounterDataWithinOperatingHour(List<SummaryHourlyVM> rawData, bool companyWide = false, bool weeklyReport = false, long selectedBranch = 0);

        #region Should be introduced in Analysis branch

        /// <summary>
        /// One of four GetBranchHourlySelectedDateReportsBySelectedBranch overloads, told apart by
        /// the first parameter's type (long, List&lt;FFBranchViewModel&gt; or List&lt;long&gt;) and
        /// by the trailing arguments. This one takes raw branch ids and a required end date.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportsBySelectedBranch(
           List<long> branchId, DateTime startDate, DateTime endDate, bool scReport);

        /// <summary>
        /// The "1" form returns stored entities rather than view models and takes no scReport flag.
        /// </summary>
        List<FFBranchSummaryHourlyReport> GetBranchHourlySelectedDateReportsBySelectedBranch1(
            List<long> branchId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// This list overload adds firstDayOfWeek before scReport, and neither is optional here.
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetBranchHourlySelectedDateReportsBySelectedBranch(
       List<FFBranchViewModel> selectedBranches, DateTime startDate, DateTime endDate, DayOfWeek firstDayOfWeek, bool scReport);

        #endregion

        #region Renewal

        /// <summary>
        /// Returns a single HourlyDataViewModel rather than a list; byDate and byDay both default
        /// to false.
        /// </summary>
        HourlyDataViewModel CalculateHourlyTrend(List<BranchSummaryHourlyReportViewModel> hourlyRawData, DateTime startDate,
            bool byDate = false, bool byDay = false);

        /// <summary>
        /// Returns all the sites total
        /// </summary>
        List<BranchSummaryHourlyReportViewModel> GetHourlyTrend(List<BranchSummaryHourlyReportViewModel> hourlyRawData,
             DateTime startDate);

        /// <summary>
        /// data could contain many sites
        /// </summary>
        /// <returns>data containing every site's total</returns>
        List<BranchSummaryHourlyReportViewModel> GetHourlyGroupedByHour(
            List<BranchSummaryHourlyReportViewModel> hourlyDataWithInOperatingHour, DateTime startDate);

        #endregion

        #region CRUD

        /// <summary>
        /// Takes an expression tree rather than a delegate, so the implementation receives the
        /// filter in a form it can inspect.
        /// </summary>
        List<FFBranchSummaryHourlyReport> GetMany(Expression<Func<FFBranchSummaryHourlyReport, bool>> where);

        /// <summary>
        /// <p>For merging data</p>
        /// Mac Address and Date must be unique in list value
        /// </summary>
        /// <param name="list">list of modified values</param>
        /// <returns>isParamAttached</returns>
        bool BulkMerge(List<FFBranchSummaryHourlyReport> list);

        /// <summary>
        /// Takes no arguments and returns nothing, so a caller gets no count or status back from
        /// it.
        /// </summary>
        void BulkCommit();

        /// <summary>
        /// The update and insert members take whole lists, named model, rather than one entity
        /// each.
        /// </summary>
        void BulkUpdateBranchSummaryHourlyReport(List<FFBranchSummaryHourlyReport> model);

        void BulkInsertBranchSummaryHourlyReport(List<FFBranchSummaryHourlyReport> model);

        /// <summary>
        /// Takes the same predicate shape as GetMany and likewise returns a list of
        /// FFBranchSummaryHourlyReport.
        /// </summary>
        List<FFBranchSummaryHourlyReport> DetachList(Expression<Func<FFBranchSummaryHourlyReport, bool>> where);


        #endregion
       
    }
}
