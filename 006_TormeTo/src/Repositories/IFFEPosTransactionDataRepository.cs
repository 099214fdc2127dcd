/*
 * Declares the query contract over FFEPosTransactionData, returning either raw transaction rows or
 * SummaryHourlyVM and SummaryDailyVM summaries. The data is selected by branch code, branch id, a
 * list of branch ids or a company code. Date ranges are given as DateTime, except in the two
 * members that take long timestamps.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFEPosTransactionDataRepository : IRepository<FFEPosTransactionData>
    {
        List<FFEPosTransactionData> GetEPosTransactionData(string branchCode, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Note the spelling: ByBranchID with an upper-case D is a separate member from the
        /// ByBranchId overloads below.
        /// </summary>
        List<FFEPosTransactionData> GetEPosTransactionDataByBranchID(long bID, DateTime startDate, DateTime endDate);
        /// <summary>
        /// With a single branch id, this name returns hourly summaries; the list overload below
        /// returns raw rows instead.
        /// </summary>
        List<SummaryHourlyVM> GetEPosTransactionDataByBranchId(long branchId, DateTime startDate, DateTime endDate);

        /// <summary>
        /// Overload of the name above: a list of branch ids gives raw FFEPosTransactionData rather
        /// than SummaryHourlyVM.
        /// </summary>
        List<FFEPosTransactionData> GetEPosTransactionDataByBranchId(List<long> branchIds, DateTime startDate, DateTime endDate);


        List<SummaryHourlyVM> GetEPosTransactionDataByBranchIds(List<long> branchIds, DateTime startDate, DateTime endDate);

        List<SummaryHourlyVM> GetEPosTransactionDataByBranchIdsLite(List<long> branchIds, DateTime startDate, DateTime endDate);
        /// <summary>
        /// Bounds the range with long timestamps, not DateTime, unlike most members here.
        /// </summary>
        List<FFEPosTransactionData> GetCompanySalesData(List<long> branchIds, long startTimestamp, long endTimestamp);
        
    /// <summary>
    /// Selects by one timestamp value and a branch code, not by a range.
    /// </summary>
    List<FFEPosTransactionData> GetEPosTransactionDataByTimeStamp(long timestamp, string branchCode);

        /// <summary>
        /// The only member keyed by company code; it returns daily summaries.
        /// </summary>
        List<SummaryDailyVM> GetEPosTransactionDataRawDataSummaryDaily(string companyCode, DateTime startDate, DateTime endDate);
    }
}
