/*
 * Reads point-of-sale transaction rows from the inherited dbset, filtered by branch code, branch
 * ID, a list of branch IDs or a company code, within a window on the long Timestamp column. Most
 * methods take DateTime bounds and turn them into timestamps, either inline as whole seconds since
 * the Unix epoch or through Utility.ConvertToTimestamp. GetCompanySalesData and
 * GetEPosTransactionDataByTimeStamp take raw timestamps instead. Results come back as entity lists
 * or are projected into SummaryHourlyVM or SummaryDailyVM, and each query runs against the
 * database when ToList is called.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Linq;
using System.Web;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.Databases;
using System.Data.Entity;
namespace TormeTo.Repositories
{
    /// <summary>
    /// dbset and DataContext come from RepositoryBase, which is built from the factory passed to
    /// the constructor.
    /// </summary>
    public class FFEPosTransactionDataRepository : RepositoryBase<FFEPosTransactionData>, IFFEPosTransactionDataRepository
    {
        public FFEPosTransactionDataRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
        /// <summary>
        /// Returns one branch code's rows from the start of startDate up to, but not including, the
        /// start of the day after endDate.
        /// </summary>
        public List<FFEPosTransactionData> GetEPosTransactionData(string branchCode, DateTime startDate, DateTime endDate)
        {
            // Convert to timestamp format for query comparison
            var start = (startDate - new DateTime(1970, 1, 1, 0, 0, 0)).Ticks / TimeSpan.TicksPerSecond;
            // The extra day plus the strict < keeps all of endDate when it is at midnight: an
            // endDate one day after the epoch gives end = 172800, so rows up to 172799 match.
            // Integer division drops fractional seconds, and DateTime.Kind is ignored.
            var end = (endDate.AddDays(1) - new DateTime(1970, 1, 1, 0, 0, 0)).Ticks / TimeSpan.TicksPerSecond;

            List<FFEPosTransactionData> returnData = new List<FFEPosTransactionData>();
            var Data = (from d in this.dbset
                        where d.BranchCode == branchCode && d.Timestamp >= start && d.Timestamp < end
                        select d);
            if (Data == null) return returnData;
            return Data.ToList();
        }

        /// <summary>
        /// Uses the same window as GetEPosTransactionData but matches on BranchId instead of
        /// BranchCode.
        /// </summary>
        public List<FFEPosTransactionData> GetEPosTransactionDataByBranchID(long bID, DateTime startDate, DateTime endDate)
        {
            // Convert to timestamp format for query comparison
            var start = (startDate - new DateTime(1970, 1, 1, 0, 0, 0)).Ticks / TimeSpan.TicksPerSecond;
            var end = (endDate.AddDays(1) - new DateTime(1970, 1, 1, 0, 0, 0)).Ticks / TimeSpan.TicksPerSecond;

            List<FFEPosTransactionData> returnData = new List<FFEPosTransactionData>();
            var Data = (from d in this.dbset
                        where d.BranchId == bID && d.Timestamp >= start && d.Timestamp < end
                        select d);
            if (Data == null) return returnData;
            return Data.ToList();
        }

        /// <summary>
        /// Uses the same filter as GetEPosTransactionDataByBranchID, but the projection into
        /// SummaryHourlyVM is part of the database query, so only the listed columns are read.
        /// </summary>
        public List<SummaryHourlyVM> GetEPosTransactionDataByBranchId(long branchId, DateTime startDate, DateTime endDate)
        {
            // Convert to timestamp format for query comparison
            var start = (startDate - new DateTime(1970, 1, 1, 0, 0, 0)).Ticks / TimeSpan.TicksPerSecond;
            var end = (endDate.AddDays(1) - new DateTime(1970, 1, 1, 0, 0, 0)).Ticks / TimeSpan.TicksPerSecond;

            List<SummaryHourlyVM> returnData = new List<SummaryHourlyVM>();
            var Data = (from d in this.dbset
                        where d.BranchId == branchId && d.Timestamp >= start && d.Timestamp < end
                        select new SummaryHourlyVM()
                        {
                            Timestamp = d.Timestamp,
                            TransactionCount = d.TransactionCount,
                            SalesAmount = d.SalesAmount,
                            AverageAmount = d.AverageAmount,
                            BranchId = d.BranchId,
                            BranchCode = d.BranchCode,
                            PatchStatus = d.PatchStatus,
                        });
            if (Data == null) return returnData;
            return Data.ToList();
        }

        /// <summary>
        /// This overload takes a list of branches. Both bounds are inclusive and endDate is not
        /// extended by a day, unlike the inline-converted methods. An empty branchId list matches
        /// no rows.
        /// </summary>
        public List<FFEPosTransactionData> GetEPosTransactionDataByBranchId(List<long> branchId, DateTime startDate, DateTime endDate)
        {
            // Convert to timestamp format for query comparison
            long start = Utility.ConvertToTimestamp(startDate);
            long end = Utility.ConvertToTimestamp(endDate);

            List<FFEPosTransactionData> returnData = new List<FFEPosTransactionData>();
            var Data = dbset
                        .Where(d => branchId.Contains(d.BranchId) && d.Timestamp >= start && d.Timestamp <= end).ToList();
            if (Data == null) return returnData;
            return Data;
        }

        /// <summary>
        /// The upper bound is exclusive here, unlike the list overload above. It reads the second
        /// and third count and sales columns but leaves AverageAmount and PatchStatus unset.
        /// </summary>
        public List<SummaryHourlyVM> GetEPosTransactionDataByBranchIdsLite(List<long> branchId, DateTime startDate, DateTime endDate)
        {
            // Convert to timestamp format for query comparison
            long start = Utility.ConvertToTimestamp(startDate);
            long end = Utility.ConvertToTimestamp(endDate);

            List<SummaryHourlyVM> returnData = new List<SummaryHourlyVM>();
            var Data = dbset
                        .Where(d => branchId.Contains(d.BranchId) && d.Timestamp >= start && d.Timestamp < end)
                        .Select(s => new SummaryHourlyVM() { 
                            Timestamp = s.Timestamp, 
                            TransactionCount = s.TransactionCount,
                            TransactionCount2 = s.TransactionCount2,
                            TransactionCount3 = s.TransactionCount3,
                            BranchId = s.BranchId,
                            BranchCode = s.BranchCode,
                            SalesAmount = s.SalesAmount,
                            SalesAmount2 = s.SalesAmount2,
                            SalesAmount3 = s.SalesAmount3,
                        }).ToList();
            if (Data == null) return returnData;
            return Data;
        }

        public List<SummaryHourlyVM> GetEPosTransactionDataByBranchIds(List<long> branchId, DateTime startDate, DateTime endDate)
        {
            // Convert to timestamp format for query comparison
            long start = Utility.ConvertToTimestamp(startDate);
            long end = Utility.ConvertToTimestamp(endDate);

            List<SummaryHourlyVM> returnData = new List<SummaryHourlyVM>();
            // Filtering and the ordering by BranchId then Timestamp run in the database.
            // AsEnumerable switches to in-memory LINQ, so Utility.ConvertToDateTime, a plain
            // method call Entity Framework cannot turn into SQL, runs on each fetched row.
            var Data = dbset
                        .Where(d => branchId.Contains(d.BranchId) && d.Timestamp >= start && d.Timestamp < end)
                        .OrderBy(o => o.BranchId)
                        .ThenBy(o => o.Timestamp)
                        .AsEnumerable()
                        .Select(s => new SummaryHourlyVM() { ValueDateTime = Utility.ConvertToDateTime(s.Timestamp), 
                            Timestamp = s.Timestamp, 
                            TransactionCount = s.TransactionCount,
                            BranchId = s.BranchId,
                            BranchCode = s.BranchCode,
                            SalesAmount = s.SalesAmount,
                        }).ToList();
            if (Data == null) return returnData;
            return Data;
        }

        /// <summary>
        /// Takes raw timestamps, with both bounds inclusive.
        /// </summary>
        public List<FFEPosTransactionData> GetCompanySalesData(List<long> branchId, long startTimestamp, long endTimestamp)
        {
            List<FFEPosTransactionData> returnData = new List<FFEPosTransactionData>();
            var Data = dbset
                      .Where(d => branchId.Contains(d.BranchId) && d.Timestamp >= startTimestamp && d.Timestamp <= endTimestamp)
                      .AsNoTracking();
            if (Data == null) return returnData;
            return Data.ToList();
        }

        /// <summary>
        /// Returns rows for every branch in the window, with the same whole-day end as
        /// GetEPosTransactionData.
        /// </summary>
        public List<FFEPosTransactionData> GetCompanyEPosTransactionData(DateTime startDate, DateTime endDate)
        {
            // Convert to timestamp format for query comparison
            var start = (startDate - new DateTime(1970, 1, 1, 0, 0, 0)).Ticks / TimeSpan.TicksPerSecond;
            var end = (endDate.AddDays(1) - new DateTime(1970, 1, 1, 0, 0, 0)).Ticks / TimeSpan.TicksPerSecond;

            List<FFEPosTransactionData> returnData = new List<FFEPosTransactionData>();
            var Data = (from d in this.dbset
                        where d.Timestamp >= start && d.Timestamp < end
                        select d);
            if (Data == null) return returnData;
            return Data.ToList();
        }

        /// <summary>
        /// Returns every row with exactly this Timestamp and BranchCode, or an empty list.
        /// </summary>
        public List<FFEPosTransactionData> GetEPosTransactionDataByTimeStamp(long timestamp, string branchCode)
        {
            List<FFEPosTransactionData> returnData = new List<FFEPosTransactionData>();
            var Data = (from d in this.dbset
                        where d.Timestamp == timestamp && d.BranchCode == branchCode
                        select d);

            return Data.ToList();
        }

        /// <summary>
        /// Both timestamp bounds are inclusive. Each matching row becomes one SummaryDailyVM, with
        /// no grouping by day in this method.
        /// </summary>
        public List<SummaryDailyVM> GetEPosTransactionDataRawDataSummaryDaily(string companyCode, DateTime startDate, DateTime endDate)
        {
            // Convert to timestamp format for query comparison
            var start = Utility.ConvertToTimestamp(startDate);
            var end = Utility.ConvertToTimestamp(endDate);

            List<FFEPosTransactionData> returnData = new List<FFEPosTransactionData>();
            // Nested subqueries turn companyCode into company IDs, then into the IDs of branches
            // with those CompanyId values, and keep transaction rows for those branches. The whole
            // expression is sent as a single database query.
            var Data = dbset
                        .Where(
                            epos => this.DataContext.ffBranch.Where(branches => this.DataContext.company.Where(comp => comp.CompanyCode == companyCode).Select(comp => comp.ID).Contains(branches.CompanyId)).Select(branches => branches.ID).Contains(epos.BranchId)
                            && epos.Timestamp >= start && epos.Timestamp <= end
                        )
                        .Select(epos => new SummaryDailyVM()
                        {
                            Timestamp = epos.Timestamp,
                            TransactionCount = epos.TransactionCount,
                            BranchId = epos.BranchId,
                            BranchCode = epos.BranchCode,
                            SalesAmount = epos.SalesAmount,
                        })
                        .ToList();
            return Data;
        }
    }
}
