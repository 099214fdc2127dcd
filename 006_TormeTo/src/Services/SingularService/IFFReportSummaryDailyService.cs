/*
 * Declares storage of FFReportSummaryDaily records, keyed by camera id and timestamp, and trend
 * calculations over SummaryDailyVM lists. Write members work on single records or lists, with
 * separate bulk update and save members. Read members filter by camera, branch or company and a
 * date range, and return either entities or SummaryDailyVM lists. The calculation members take
 * those view model lists plus dates, a first day of week, a FinancialYearVM and, in some
 * overloads, company settings.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFReportSummaryDailyService
    {

        FFReportSummaryDaily GetFFReportSummaryDaily(long id);

        void DeleteById(long id);

        /// <summary>
        /// Deletes using the camera id together with a numeric timestamp, which are the two values
        /// GetReport and getIdbyCameraIdandDate also look up by.
        /// </summary>
        void DeleteByCameraIdandTimeStamp(long cameraId, long timestamp);

        void DeleteBulk(List<FFReportSummaryDaily> dailydata);

        List<FFReportSummaryDaily> GetAll();

        List<FFReportSummaryDaily> GetMany(Expression<Func<FFReportSummaryDaily, bool>> where);

        IEnumerable<FFReportSummaryDaily> GetFFReportSummaryDailies(Expression<Func<FFReportSummaryDaily, bool>> where);

        FFReportSummaryDaily GetSpecificDayAndCounter(Expression<Func<FFReportSummaryDaily, bool>> where);
        void CreateFFReportSummaryDaily(FFReportSummaryDaily FFReportSummaryDaily);

        void UpdateFFReportSummaryDaily(FFReportSummaryDaily FFReportSummaryDaily);

        /// <summary>
        /// Bulk update and bulk save mirror the single update and save members, with the same
        /// parameter shape.
        /// </summary>
        void UpdateFFReportSummaryDailyBulk(FFReportSummaryDaily FFReportSummaryDaily);

        void SaveFFReportSummaryDaily();

        void SaveFFReportSummaryDailyBulk();

        /// <summary>
        /// Returns the last date for one camera as a DateTime. GetLastRecord returns the whole
        /// record, for one camera or for a list of cameras.
        /// </summary>
        DateTime GetLastDate(long cameraId);
        SummaryDailyVM GetLastRecord(long cameraId);

        List<SummaryDailyVM> GetLastRecord(List<long> cameraId);

        /// <summary>
        /// Two store-level queries take the same branch id and date range parameters. Only their
        /// names distinguish them here.
        /// </summary>
        List<SummaryDailyVM> GetManyStoreSummaryDaily(long branchId, DateTime startDate, DateTime endDate);

        List<SummaryDailyVM> GetStoreSummaryDaily(long branchId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Get Company data Report
        /// </summary>
        List<SummaryDailyVM> GetCompanySummaryDaily(string companyCode, DateTime startDate, DateTime endDate, Company company, bool getRegional, List<long> siteInRegionList);

        void InsertFFReportSummaryDaily(List<FFReportSummaryDaily> list);

        FFReportSummaryDaily GetReport(FFCamera camera, long timestamp);

        FFReportSummaryDaily getIDbycameraId(long cameraid);

        FFReportSummaryDaily getIdbyCameraIdandDate(long cameraId, long date);

        List<FFReportSummaryDaily> GetAllDatabyCameraId(long cameraId);

        /// <summary>
        /// Overloads count either one camera or a list of cameras over a date range.
        /// GetCountingLite returns view models instead of entities.
        /// </summary>
        List<FFReportSummaryDaily> GetCounting(long cameraId, DateTime dateFrom, DateTime dateTo);

        List<FFReportSummaryDaily> GetCounting(List<long> cameraIds, DateTime dateFrom, DateTime dateTo);

        List<SummaryDailyVM> GetCountingLite(List<long> cameraIds, DateTime dateFrom, DateTime dateTo);

        /// <summary>
        /// The branch counting members take a single date rather than a range.
        /// </summary>
        List<FFReportSummaryDaily> GetBranchCounting(List<long> cameraIds, DateTime date);

        List<FFReportSummaryDaily> GetBranchCountingLite(List<long> cameraIds, DateTime date);
        DailyDataViewModel CalculateDailyTrend(List<SummaryDailyVM> data, DateTime end);

        DailyDataViewModel newCalculateDailyTrend(List<SummaryDailyVM> data, DateTime end);
        DailyDataViewModel CalculateDynamicDaysTrend(List<SummaryDailyVM> data, DateTime SD, DateTime ED);
        /// <summary>
        /// Works over a SummaryDailyVM list and returns a CounterDataViewModel.
        /// </summary>
        CounterDataViewModel CountCounterWithoutData(List<SummaryDailyVM> data);

        /// <summary>
        /// isCalculatingStepChange defaults to false, so existing callers get the behaviour without
        /// the flag.
        /// </summary>
        WeeklyDataViewModel CalculateWeeklyTrend(List<SummaryDailyVM> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse, bool isCalculatingStepChange = false);

        WeeklyDataViewModel CalculateWeeklyTrend(List<SummaryDailyVM> data, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM fse, CompanySetting companySetting);

        MonthlyDataViewModel CalculateMonthlyTrend(List<SummaryDailyVM> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse);
        MonthlyDataViewModel CalculateMonthlyTrend(List<SummaryDailyVM> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse, CompanySetting companySetting);

        LastWeekAndThisWeekDailyDataViewModel CompareLastWeekAndThisWeekTrend(List<SummaryDailyVM> data, DateTime lastWeekStart, DateTime thisWeekStart);

        List<SummaryDailyVM> AnalyticReportDataByDayinExport(List<long> ids, DateTime startDate, DateTime endDate);

        DailyDataViewModel CalculateByCameraId(List<SummaryDailyVM> data, DateTime lastWeekStart, DateTime thisWeekStart);


        /// <summary>
        /// The first overload takes only dates, a first day of week and fse. The second also takes
        /// the company, its branch list and its settings.
        /// </summary>
        LastFourWeeksDailyDataViewModel StatisticWeekly(List<SummaryDailyVM> data,
           DateTime thisMonday, DateTime today, DateTime selectStartDate, DayOfWeek firstDayOfWeek,
           FinancialYearVM fse);


        LastFourWeeksDailyDataViewModel StatisticWeekly(List<SummaryDailyVM> data,
         DateTime thisMonday, DateTime today, DateTime selectStartDate, DayOfWeek firstDayOfWeek,
         FinancialYearVM fse, Company company,List<FFBranch> branchList, CompanySetting companySetting);
        DailyDataViewModel CalculateMTDTrend(List<SummaryDailyVM> data);
        /// <summary>
        /// Takes lastYear and thisYear as DateTime values, to compare two yearly points across all
        /// branches.
        /// </summary>
        LastWeekAndThisWeekDailyDataViewModel companyAllBranches(List<SummaryDailyVM> data,
            DateTime lastYear, DateTime thisYear);
        DailyDataViewModel CalculateYTDTrend(List<SummaryDailyVM> data);

        LastWeekAndThisWeekDailyDataViewModel CompanyCompareLastWeekAndThisWeekTrend(List<SummaryDailyVM> data, DateTime lastWeekStart, DateTime thisWeekStart);

        LastWeekAndThisWeekDailyDataViewModel CompanyWeeklyRegionStatistic(List<SummaryDailyVM> data, DateTime lastWeekStart, DateTime thisWeekStart);

        /// <summary>
        /// Takes a branch id as well as the data and the date bounds sd and ed.
        /// </summary>
        DailyDataViewModel CalculateHighestRise(long branchId, List<SummaryDailyVM> data, DateTime sd, DateTime ed);

        /// <summary>
        /// Takes no arguments, so its scope is fixed inside the implementation.
        /// </summary>
        List<SummaryDailyVM> GetMissingDataDayCount();

        /// <summary>
        /// Takes this week's and last week's lists separately, plus a start date.
        /// </summary>
        DailyDataViewModel GroupOneDayData(List<SummaryDailyVM> thisWeek, List<SummaryDailyVM> lastWeek, DateTime start);

        /// <summary>
        /// Each CounterVerifiedDate in the list pairs a counter with a verified date, and the start
        /// and end dates bound the result.
        /// </summary>
        List<SummaryDailyVM> GetVerifiedCounterData(List<CounterVerifiedDate> counterVerifiedDateList, DateTime start, DateTime end);

        List<SummaryDailyVM> GetDailyReportRawData(string companyCode, DateTime startDateTime, DateTime endDateTime);

        /// <summary>
        /// Returns two SummaryDailyVM lists as a Tuple for one date range. Callers read them as
        /// Item1 and Item2.
        /// </summary>
        Tuple<List<SummaryDailyVM>, List<SummaryDailyVM>> GetSummaryDailyRawData(DateTime startDateTime, DateTime endDateTime);

        /// <summary>
        /// cameraType selects the ranking. entranceCameras and corridorCameras default to null, so
        /// a caller passes only the list that matches the type.
        /// </summary>
        List<EntraceCorridorRankingVM> GetEntraceOrCorridorRanking(List<FFReportSummaryDaily> reportSummaryDailies, List<FFReportSummaryDaily> reportSummaryDailiesLastYear, string cameraType, List<FFCamera> entranceCameras = null, List<CorridorCameraViewModel> corridorCameras = null);

        void BulkUpdate(List<FFReportSummaryDaily> dailyData);

        void BulkInsert(List<FFReportSummaryDaily> dailyData);
    }
}
