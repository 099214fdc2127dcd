/*
 * Declares the branch summary reporting contract. Report queries return
 * BranchSummaryDailyReportViewModel lists for one selected date or a start–end range. They can be
 * scoped by company code, user name, branch id or ids, selected branches or a regional tag, or
 * have no scope at all. Calculation members take row lists as input and produce monthly, weekly
 * and daily trends, rankings, league, map and overview figures. Other members read or bulk write
 * FFBranchSummaryDailyReport entities.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;

namespace TormeTo.Services.SingularService
{
    public interface IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// Weekly queries take a start and end DateTime, while daily queries such as the next one
        /// take a single selected DateTime.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReport(string companyCode, DateTime startDateTime, DateTime endDateTime);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReport(string companyCode, DateTime selectedDateTime);

        /// <summary>
        /// The ByUserAcces and ByUserAccess variants are scoped by a user name string instead of a
        /// company code.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportByUserAcces(string userName, DateTime startDateTime, DateTime endDateTime);

        List<BranchSummaryDailyReportViewModel> GetBranchSummarDailyReportByUserAccess(string userName, DateTime selectedDateTime);

        /// <summary>
        /// Three overloads select branches by a single id, a list of ids, or a list of
        /// FFBranchViewModel objects.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithSelectedBranch(long branchId, DateTime startDateTime, DateTime endDateTime);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithSelectedBranch(List<long> branchId, DateTime startDateTime, DateTime endDateTime);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithSelectedBranch(List<FFBranchViewModel> selectedBranches, DateTime startDateTime, DateTime endDateTime);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(long branchId, DateTime selectedDateTime);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithSelectedBranch(List<FFBranchViewModel> selectedBranches, DateTime selectedDateTime);

        /// <summary>
        /// The ByMeta variants take only dates, with no company, user or branch argument.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportByMeta(DateTime startDateTime, DateTime endDateTime);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportByMeta(DateTime startDateTime);

        /// <summary>
        /// The regional-tag variants take a companyId that defaults to -1, so callers may pass only
        /// the tag and the dates.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithRegionalTag(string regionTag, DateTime startDateTime, DateTime endDateTime, long companyId = -1);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryDailyReportWithRegionalTag(string regionTag, DateTime startDateTime, long companyId = -1);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithRegionalTag(List<string> regionTags, DateTime startDateTime, DateTime endDateTime, long companyId = -1);

        List<BranchSummaryDailyReportViewModel> GetBranchSummaryWeeklyReportWithoutRegionalTag(DateTime startDateTime, DateTime endDateTime, long companyId = -1);

        /// <summary>
        /// Here the branch id and the date are both longs, and a single entity comes back instead
        /// of a list.
        /// </summary>
        FFBranchSummaryDailyReport GetBranchDailyReportPi(long branchId, long date);

        /// <summary>
        /// Takes no arguments and returns void, so any data it saves is not passed in through this
        /// call.
        /// </summary>
        void SaveBranchSummaryDailyBulk();

        /// <summary>
        /// Takes this year's and last year's row lists and returns one combined view model.
        /// </summary>
        BranchSummaryDailyReportViewModel CalculateRetailMonthlyTopMatrics(List<BranchSummaryDailyReportViewModel> thisYearRawData, List<BranchSummaryDailyReportViewModel> lastYearRawData);

        /// <summary>
        /// The monthly and weekly trend methods share the start date, first day of week and
        /// FinancialYearVM inputs, and twoYearWorth defaults to false. Only the monthly pair also
        /// take a CompanySetting, and the ByBranch variants add an optional SiteTag list.
        /// </summary>
        MonthlyDataViewModel CalculateMonthlyTrend(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM financialStartEnd, CompanySetting setting, bool twoYearWorth = false);

        MonthlyDataViewModel CalculateMonthlyTrendByBranch(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM financialStartEnd, CompanySetting setting, bool twoYearWorth = false, List<SiteTag> siteTags = null);

        WeeklyDataViewModel CalculateWeeklyTrend(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM financialStartEnd, bool twoYearWorth = false);

        WeeklyDataViewModel CalculateWeeklyTrendByBranch(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM financialStartEnd, bool twoYearWorth = false, List<SiteTag> siteTags = null);

        /// <summary>
        /// The daily trend is anchored on an end date instead of a start date and takes no
        /// financial-year or week-start input.
        /// </summary>
        DailyDataViewModel CalculateDailyTrend(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime endd, bool twoYearWorth = false);

        /// <summary>
        /// Takes a list of WeeklyData, the same type GetThisAndLastWeekData returns, so that
        /// method's output fits this input.
        /// </summary>
        BranchSummaryDailyReportViewModel CalculateDifference(List<WeeklyData> thisAndLastWeeklyData);

        /// <summary>
        /// The date arrives as a long, like the dates in GetBranchDailyReportPi and the entity list
        /// queries, and the result is a string.
        /// </summary>
        string GetDayOfTheWeek(long BestDate);

        BranchSummaryDailyReportViewModel CalculateDiffOfTwoDates(List<BranchSummaryDailyReportViewModel> dailyRawData, bool companyWide = false);

        List<WeeklyData> GetThisAndLastWeekData(WeeklyDataViewModel weeklyBranchSummary, DateTime startd, DateTime endd);

        BranchSummaryDailyReportViewModel CalculateMatricData(List<BranchSummaryDailyReportViewModel> dailyRawData, bool isWeeklyData, DateTime? lastDateOfSelectedWeek = null);

        /// <summary>
        /// endDate is nullable and optional, and scReport defaults to true here but to false in
        /// GetTableContent.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> GetStoresRanking(List<BranchSummaryDailyReportViewModel> companyDailyRawData, DateTime startDate, DateTime? endDate = null, bool weeklyReport = false, bool scReport = true);

        /// <summary>
        /// Without selectedBranch this returns a list, and with it a single view model;
        /// selectedBranch defaults to 0. A call with only the list and the date binds to this
        /// overload, because C# overload resolution prefers a candidate that needs no omitted
        /// optional arguments.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> CalculateLeagueStatistics(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime firstDateOfWeek);

        BranchSummaryDailyReportViewModel CalculateLeagueStatistics(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime firstDateOfWeek, long selectedBranch = 0);

        List<BranchSummaryDailyReportViewModel> GetTopMatricGraphTrend(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime firstDateOfWeek);

        List<BranchSummaryDailyReportViewModel> GetTableContent(int financialday, int financialmonth, List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startDate, DayOfWeek firstDayOfWeek, bool scReport = false);

        BranchSummaryDailyReportViewModel CalculateCompanyOverview(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime selectedDateTime, string selectedRegionID = null);

        /// <summary>
        /// Three Rearrange overloads turn monthly, weekly or daily trend view models into lists of
        /// rows. The weekly overload also needs the first date and first day of the week, and the
        /// daily overload needs the last date of the week.
        /// </summary>
        List<BranchSummaryDailyReportViewModel> Rearrange(MonthlyDataViewModel monthlyTrendData);

        List<BranchSummaryDailyReportViewModel> Rearrange(WeeklyDataViewModel weeklyTrendData, DateTime firstDateOfWeek, DayOfWeek firstDayOfWeek);

        List<BranchSummaryDailyReportViewModel> Rearrange(DailyDataViewModel dailyTrendData, DateTime lastDateOfWeek);

        List<BranchSummaryDailyReportViewModel> GetPredictiveAnalyticsData(long branchId);

        List<BranchSummaryDailyReportViewModel> GetDataIntegrityData(long branchId, DateTime maxDate);

        /// <summary>
        /// Dates here are longs, not DateTime, and isPrediction defaults to false; the List1
        /// variant has no such flag.
        /// </summary>
        List<FFBranchSummaryDailyReport> GetBranchSummaryDailyReportList(List<long> branchIDList, long startDate, long endDate, bool isPrediction = false);

        List<FFBranchSummaryDailyReport> GetBranchSummaryDailyReportList1(List<long> branchIDList, long startDate, long endDate);

        /// <summary>
        /// Update and create both take entity lists and return void, while BulkMerge returns a bool
        /// and BulkCommit is a separate parameterless call.
        /// </summary>
        void UpdateBranchDailyDataBulk(List<FFBranchSummaryDailyReport> model);

        void CreateBranchDailyDataBulk(List<FFBranchSummaryDailyReport> model);

        List<BranchSummaryDailyReportViewModel> CalculateMapData(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime startd);

        List<FFBranchSummaryDailyReport> GetMany(Expression<System.Func<FFBranchSummaryDailyReport, bool>> where);

        bool BulkMerge(List<FFBranchSummaryDailyReport> list);

        void BulkCommit();

        /// <summary>
        /// Each asynchronous member has the same name and parameters as a synchronous one, but
        /// returns a Task of IEnumerable instead of a List.
        /// </summary>
        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryWeeklyReportWithRegionalTagAsync(string regionTag, DateTime startDateTime, DateTime endDateTime, long companyId = -1);

        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryWeeklyReportWithSelectedBranchAsync(long branchId, DateTime startDateTime, DateTime endDateTime);

        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryWeeklyReportByMetaAsync(DateTime startDateTime, DateTime endDateTime);

        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryDailyReportAsync(string companyCode, DateTime selectedDateTime);

        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummarDailyReportByUserAccessAsync(string userName, DateTime selectedDateTime);

        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryWeeklyReportAsync(string companyCode, DateTime startDateTime, DateTime endDateTime);

        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryWeeklyReportByUserAccesAsync(string userName, DateTime startDateTime, DateTime endDateTime);

        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryDailyReportWithRegionalTagAsync(string regionTag, DateTime startDateTime, long companyId = -1);

        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryDailyReportWithSelectedBranchAsync(long branchId, DateTime selectedDateTime);

        Task<IEnumerable<BranchSummaryDailyReportViewModel>> GetBranchSummaryDailyReportByMetaAsync(DateTime startDateTime);
    }
}
