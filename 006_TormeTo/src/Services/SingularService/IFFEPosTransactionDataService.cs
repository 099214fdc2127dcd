/*
 * Declares the contract for storing and querying EPOS transaction records, and for turning lists
 * of their view models into daily, weekly, monthly, hourly and period-to-date trend results. Write
 * members take FFEPosTransactionData entities, one at a time or as lists, or an id. Read members
 * filter by branch id or ids, branch code, date range or timestamp, and return either entities or
 * FFEPosTransactionDataViewModel lists. The calculation members take that same view model list
 * type, so the readers' output can be passed straight into them.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Service to Insert, Delete, Search data for FFEPOS Transaction data
    /// </summary>
    public interface IFFEPosTransactionDataService
    {
        void InsertTransactionData(FFEPosTransactionData data);
        /// <summary>
        /// Takes a single FFEPosTransactionData, the same parameter as InsertTransactionData, not a
        /// file or a list of rows.
        /// </summary>
        void UploadCSVData(FFEPosTransactionData csvData);
        void DeleteTransactionData(long id);
        void BulkInsertTransactionData(List<FFEPosTransactionData> list);
        /// <summary>
        /// Has the same list signature as BulkInsertTransactionData. Only the suffix tells the two
        /// apart here.
        /// </summary>
        void BulkInsertTransactionData2(List<FFEPosTransactionData> list);
        void BulkDeleteTransactionData2(List<FFEPosTransactionData> list);

        List<FFEPosTransactionDataViewModel> GetEPosTransactionData(long branchId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// This overload adds the isweekdays flag. The same flag drives GetWeekEndOrDayData, which
        /// works on a list that has already been fetched.
        /// </summary>
        List<FFEPosTransactionDataViewModel> GetEPosTransactionData(long branchId, DateTime startDate, DateTime endDate, bool isweekdays);
        SalesConversionAggregationStatus ParseSalesConversionAggregationStatus(string rawSalesConversionAggregationStatus);
        List<FFEPosTransactionDataViewModel> GetWeekEndOrDayData(List<FFEPosTransactionDataViewModel> data, bool isweekdays);
        /// <summary>
        /// One company-wide overload narrows the result by region through getRegional and
        /// siteInRegionList. The other narrows it by the weekday flag.
        /// </summary>
        List<FFEPosTransactionDataViewModel> GetCompanyEPosTransactionData(List<long> branchId, DateTime startDate, DateTime endDate, bool getRegional, List<long> siteInRegionList);
        List<FFEPosTransactionDataViewModel> GetCompanyEPosTransactionData(List<long> branchId, DateTime startDate, DateTime endDate, bool isweekdays);
        /// <summary>
        /// Looks up a single entity by a numeric timestamp together with both the branch code and
        /// the branch id.
        /// </summary>
        FFEPosTransactionData GetEPosTransactionDataByTimestamp(long timestamp, string branchCode, long branchId);

        DailyDataViewModel CalculateDailyTrend(List<FFEPosTransactionDataViewModel> data, DateTime endDate);
        DailyDataViewModel CalculateOverviewDailyTrend(List<FFEPosTransactionDataViewModel> data, DateTime endDate);
        DailyDataViewModel newCalculateDailyTrend(List<FFEPosTransactionDataViewModel> data, DateTime endDate);
        /// <summary>
        /// Takes an explicit start SD and end ED, unlike the daily variants above, which take only
        /// an end date.
        /// </summary>
        DailyDataViewModel CalculateDynamicDaysTrend(List<FFEPosTransactionDataViewModel> data, DateTime SD, DateTime ED);
        MonthlyDataViewModel CalculateMonthlyTrend(List<FFEPosTransactionDataViewModel> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse);
        /// <summary>
        /// The overload with CompanySetting lets company configuration affect the result. The other
        /// works from firstDayOfWeek and fse alone.
        /// </summary>
        MonthlyDataViewModel CalculateMonthlyTrend(List<FFEPosTransactionDataViewModel> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse, CompanySetting companySetting);
        WeeklyDataViewModel CalculateWeeklyTrend(List<FFEPosTransactionDataViewModel> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse);
        WeeklyDataViewModel CalculateWeeklyTrend(List<FFEPosTransactionDataViewModel> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse, CompanySetting companySetting);
        LastWeekAndThisWeekDailyDataViewModel CompareLastWeekAndThisWeekTrend(List<FFEPosTransactionDataViewModel> data, DateTime lastWeekStart, DateTime thisWeekStart);
        /// <summary>
        /// The MTD and YTD members take no dates, so the period bounds cannot come from the
        /// caller's arguments.
        /// </summary>
        DailyDataViewModel CalculateMTDTrend(List<FFEPosTransactionDataViewModel> data);
        DailyDataViewModel CalculateYTDTrend(List<FFEPosTransactionDataViewModel> data);

        HourlyDataViewModel GroupHourlyData(List<FFEPosTransactionDataViewModel> data);

        /// <summary>
        /// These are the weekday and weekend counterparts of GroupHourlyData, with the same input
        /// and output types.
        /// </summary>
        HourlyDataViewModel GroupHourlyDatabyWeekdays(List<FFEPosTransactionDataViewModel> data);
        HourlyDataViewModel GroupHourlyDatabyWeekends(List<FFEPosTransactionDataViewModel> data);

        List<FFEPosTransactionData> GetEPosTransactionDataByDate(DateTime startDate, DateTime endDate, string branchCode);

        /// <summary>
        /// Runs the same date-range lookup as the member above, keyed by branch id instead of
        /// branch code. Both return entities, not view models.
        /// </summary>
        List<FFEPosTransactionData> GetEPosTransactionDataByDateAndBranchID(DateTime startDate, DateTime endDate, long bID);

        LastTwoWeeksDailySalesConversionData SalesConversionWeekly(List<FFEPosTransactionDataViewModel> data, List<long> branchId, DateTime thisFirstDay, DayOfWeek firstDayOfWeek, FinancialYearVM fse);

        List<SummaryDailyVM> GetCompanySalesConversionSummaryDaily(string companyCode, DateTime startDate, DateTime endDate, bool getRegional, List<long> siteInRegionList);

        /// <summary>
        /// Accepts an expression tree rather than a delegate, so the predicate can be passed on to
        /// a query provider.
        /// </summary>
        List<FFEPosTransactionData> GetMany(Expression<Func<FFEPosTransactionData, bool>> where);

        List<FFEPosTransactionDataViewModel> GetEPOSTransactionByBranchIds(List<long> branchId, DateTime startDate, DateTime endDate);

        List<FFEPosTransactionDataViewModel> GetEPOSTransactionByBranchId(long branchId, DateTime startDate, DateTime endDate);
    }
}
