/*
 * Reads hourly per-branch summary rows from the FFBranchSummaryHourlyReport set and returns them
 * as BranchSummaryHourlyReportViewModel lists, and it also writes such rows in bulk. Each read
 * method builds an IQueryable from two parts. The first part picks branches by company code, by
 * user access, by explicit branch ids, by region tag, or applies no branch filter at all. The
 * second part is a time filter: scReport true keeps one window, and false adds a comparison
 * window, either the same range one year earlier or the same day one week earlier. The query is
 * then projected and materialized with ToList, so filtering and projection run in the database in
 * one round trip. The only shared state is the DataContext inherited from RepositoryBase.
 */
using LinqKit;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Web;
using Z.EntityFramework.Extensions;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Repository for hourly branch summaries, with overloads that share one pattern: an optional
    /// scReport flag widens the time filter, and a projection copies the entity plus the related
    /// Branch's name into the view model.
    /// </summary>
    public class FFBranchSummaryHourlyReportRepository : RepositoryBase<FFBranchSummaryHourlyReport>, IFFBranchSummaryHourlyReportRepository
    {
        /// <summary>
        /// The factory is handed to RepositoryBase, which supplies the DataContext used by every
        /// query below.
        /// </summary>
        public FFBranchSummaryHourlyReportRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }

        /// <summary>
        /// Filters by company code and by exact report.Timestamp bounds, so the time of day in
        /// startDateTime and endDateTime matters here, unlike the date-only overloads further down.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReport(string companyCode, DateTime startDateTime, DateTime endDateTime, bool scReport = true)
        {
            List<BranchSummaryHourlyReportViewModel> branchHourlyList = null;
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;
            // The start and end bounds keep their full time of day, so the window is exactly
            // [startTimestamp, endTimestamp] with both ends included.
            long startTimestamp = Helper.Utility.ConvertToTimestamp(startDateTime);
            long endTimestamp = Helper.Utility.ConvertToTimestamp(endDateTime);
            // The prior-year bounds are built from the .Date parts, so they fall at midnight. If
            // the current range starts at 10:00, the year-ago window still starts at 00:00 of that
            // day and ends at 00:00 of the last day. AddYears(-1) on a leap day lands on the 28th.
            long startTimestampOneYear = Helper.Utility.ConvertToTimestamp(startDateTime.Date.AddYears(-1));
            long endTimestampOneYear = Helper.Utility.ConvertToTimestamp(endDateTime.Date.AddYears(-1));

            // True keeps only the requested window. False also admits rows from the year-ago
            // window, and the OR means a row inside both windows is still returned once.
            if (scReport == true)
            {
                // The nested Contains calls resolve company code to company IDs, then to branch
                // IDs, then to reports, all inside one SQL statement. An unknown code matches no
                // company, so the list comes back empty.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report => DataContext.ffBranch.Where(branch => DataContext.company.Where(comp => comp.CompanyCode == companyCode).Select(comp => comp.ID).Contains(branch.CompanyId)).Select(branch => branch.ID).Contains(report.BranchId) && (report.Timestamp >= startTimestamp && report.Timestamp <= endTimestamp));
            }
            else
            {
                // Same company subquery as above, with the time test widened to "current window OR
                // year-ago window". The parentheses keep the company filter applied to both
                // windows.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report => 
                    DataContext.ffBranch.Where(branch => DataContext.company.Where(comp => comp.CompanyCode == companyCode).Select(comp => comp.ID).Contains(branch.CompanyId)).Select(branch => branch.ID).Contains(report.BranchId) && ((report.Timestamp >= startTimestamp && report.Timestamp <= endTimestamp) ||
                    report.Timestamp >= startTimestampOneYear && report.Timestamp <= endTimestampOneYear)
                );
            }

            // The projection runs in the database, and s.Branch.BranchName is read through the
            // navigation property in the same query. TurnInRate is rounded to 2 decimals during
            // projection, so callers never see the raw stored precision.
            branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                Timestamp = s.Timestamp,
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,
            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Single-day variant filtered by company code. A row qualifies when its Timestamp equals
        /// the selected day's midnight timestamp or when its ValueDateTime falls on that calendar
        /// day.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReport(string companyCode, DateTime selectedDateTime, bool scReport)
        {
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;
            // The value comes from selectedDateTime.Date, so any time of day in the argument is
            // discarded before the comparison.
            long timestamp = Helper.Utility.ConvertToTimestamp(selectedDateTime.Date);

            if (scReport == true)
            {
                // Both tests are ORed, so a row qualifies through either its Timestamp or its
                // ValueDateTime. Hourly rows with later timestamps on the same day are kept
                // through the TruncateTime match.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report =>
                DataContext.ffBranch.Where(branch => DataContext.company.Where(comp => comp.CompanyCode == companyCode).Select(comp => comp.ID).Contains(branch.CompanyId)).Select(branch => branch.ID).Contains(report.BranchId)
                && (report.Timestamp == timestamp || DbFunctions.TruncateTime(report.ValueDateTime) == selectedDateTime.Date));
            }
            else
            {
                // Seven days back gives the same weekday one week earlier, which is the comparison
                // day for the non-scReport case.
                DateTime lastWeekSameDay = selectedDateTime.Date.AddDays(-7);
                long lastWeekSameDayTimestamp = Helper.Utility.ConvertToTimestamp(lastWeekSameDay);
                // Four ORed tests: the selected day and the day one week earlier, each matched
                // either by midnight Timestamp or by truncated ValueDateTime.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report =>
                DataContext.ffBranch.Where(branch => DataContext.company.Where(comp => comp.CompanyCode == companyCode).Select(comp => comp.ID).Contains(branch.CompanyId)).Select(branch => branch.ID).Contains(report.BranchId)
                && (report.Timestamp == timestamp ||
                    report.Timestamp == lastWeekSameDayTimestamp ||
                    DbFunctions.TruncateTime(report.ValueDateTime) == selectedDateTime.Date ||
                    DbFunctions.TruncateTime(report.ValueDateTime) == lastWeekSameDay.Date));
            }
            
            // Timestamp is filled in this projection as well, so callers can tell the selected
            // day's rows from last week's rows by Timestamp or by ValueDateTime.
            var branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,
                
                Timestamp = s.Timestamp
            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Range variant limited to the branches granted to userName through ffUserAccess. The time
        /// filter compares calendar dates only, so the whole end day is included whatever the time
        /// in endDateTime.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportByUserAccess(string userName, DateTime startDateTime, DateTime endDateTime, bool scReport = true)
        {
            List<BranchSummaryHourlyReportViewModel> branchHourlyList = null;
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;

            if (scReport == true)
            {
                // The user-access subquery yields the BranchIds linked to the matching user name,
                // compared with InvariantCultureIgnoreCase. A user with no access rows gets an
                // empty result.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report =>
                DataContext.ffUserAccess.Where(access => access.User.UserName.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                .Select(access => access.BranchId).Contains(report.BranchId) &&
                DbFunctions.TruncateTime(report.ValueDateTime) >= startDateTime.Date &&
                DbFunctions.TruncateTime(report.ValueDateTime) <= endDateTime.Date );
            }
            else
            {
                // The && binds tighter than ||, so each window's lower and upper bound pair
                // together. The outer parentheses keep the user-access filter applied to both the
                // current and the year-ago window.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report =>
                DataContext.ffUserAccess.Where(access => access.User.UserName.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                .Select(access => access.BranchId).Contains(report.BranchId) &&
                (DbFunctions.TruncateTime(report.ValueDateTime) >= startDateTime.Date &&
                DbFunctions.TruncateTime(report.ValueDateTime) <= endDateTime.Date ||
                DbFunctions.TruncateTime(report.ValueDateTime) >= startDateTime.Date.AddYears(-1) &&
                DbFunctions.TruncateTime(report.ValueDateTime) <= endDateTime.Date.AddYears(-1)));

            }

            // This projection fills both Timestamp and Day alongside the measures.
            branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Timestamp = s.Timestamp,
                Day = s.Day
            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Single-day variant for a user's accessible branches. It matches on the calendar date of
        /// ValueDateTime only and computes no timestamp.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportByUserAccess(string userName, DateTime selectedDateTime, bool scReport)
        {
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;

            if (scReport == true)
            {
                // Every hourly row whose ValueDateTime falls on the selected date qualifies,
                // whatever its hour.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report =>
                    DataContext.ffUserAccess.Where(access => access.User.UserName.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                    .Select(access => access.BranchId).Contains(report.BranchId) &&
                    DbFunctions.TruncateTime(report.ValueDateTime) == selectedDateTime.Date
                    );
            }
            else
            {
                // The comparison day is the same weekday one week before the selected date.
                DateTime lastWeekSameDay = selectedDateTime.Date.AddDays(-7);
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report =>
                    DataContext.ffUserAccess.Where(access => access.User.UserName.Equals(userName, StringComparison.InvariantCultureIgnoreCase))
                    .Select(access => access.BranchId).Contains(report.BranchId) &&
                    (DbFunctions.TruncateTime(report.ValueDateTime) == selectedDateTime.Date ||
                    DbFunctions.TruncateTime(report.ValueDateTime) == lastWeekSameDay.Date));
            }

            // Timestamp is not copied here, so it keeps the view model's default value in these
            // results.
            var branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,
            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Range variant for one branch. The scReport path uses exact Timestamp bounds, while the
        /// comparison path uses calendar dates, so the two modes can differ at the edges of the
        /// range.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithSelectedBranch(long branchId, DateTime startDateTime, DateTime endDateTime, bool scReport = true)
        {
            List<BranchSummaryHourlyReportViewModel> branchHourlyList = null;
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;
            // These timestamps are used only by the scReport branch, and they keep the time of day
            // of the arguments.
            long startTimestamp = Helper.Utility.ConvertToTimestamp(startDateTime);
            long endTimestamp = Helper.Utility.ConvertToTimestamp(endDateTime);

            if (scReport == true)
            {
                // Keeps the rows of this branch whose Timestamp lies inclusively between the two
                // bounds.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(w => w.BranchId == branchId && (w.Timestamp >= startTimestamp && w.Timestamp <= endTimestamp));
            }
            else
            {
                // This path ignores the computed timestamps and compares truncated ValueDateTime
                // against whole days of the current range and of the same range one year earlier.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(w => w.BranchId == branchId && 
                    (DbFunctions.TruncateTime(w.ValueDateTime) >= startDateTime.Date && DbFunctions.TruncateTime(w.ValueDateTime) <= endDateTime.Date ||
                    DbFunctions.TruncateTime(w.ValueDateTime) >= startDateTime.Date.AddYears(-1) && DbFunctions.TruncateTime(w.ValueDateTime) <= endDateTime.Date.AddYears(-1)));
            }

            // Timestamp is not copied, so callers of this overload see the default value for it.
            branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day
            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Multi-branch range variant, and the only one that also fills branch code, coordinates
        /// and AggregationStatus in its results.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithSelectedBranch(List<long> branchId, DateTime startDateTime, DateTime endDateTime, bool scReport = true)
        {
            List<BranchSummaryHourlyReportViewModel> branchHourlyList = null;
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;
            // The prior-year bounds are computed once outside the query and used as parameters,
            // whereas the other overloads call AddYears inside the lambda.
            DateTime lastYearstartDateTime = startDateTime.Date.AddYears(-1);
            DateTime lastYearendDateTime = endDateTime.Date.AddYears(-1);

            if (scReport == true)
            {
                // branchId.Contains becomes a set-membership test in SQL. An empty list matches no
                // branch, so the result is empty.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(w =>
                    branchId.Contains(w.BranchId) &&
                    DbFunctions.TruncateTime(w.ValueDateTime) >= startDateTime.Date &&
                    DbFunctions.TruncateTime(w.ValueDateTime) <= endDateTime.Date);
            }
            else
            {
                // Rows from either the current date range or the same range one year earlier,
                // limited to the listed branches.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(w => branchId.Contains(w.BranchId) &&
                    (DbFunctions.TruncateTime(w.ValueDateTime) >= startDateTime.Date && DbFunctions.TruncateTime(w.ValueDateTime) <= endDateTime.Date ||
                    DbFunctions.TruncateTime(w.ValueDateTime) >= lastYearstartDateTime && DbFunctions.TruncateTime(w.ValueDateTime) <= lastYearendDateTime));
            }
            // Branch columns (code, name, longitude, latitude) are read through the Branch
            // navigation in the same query, so no separate branch lookup is needed.
            branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                branchCode = s.Branch.BranchCode,
                BranchName = s.Branch.BranchName,
                Longitude = s.Branch.Longitude,
                Latitude = s.Branch.Latitude,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                AggregationStatus = s.AggregationStatus,
                Day = s.Day,
                Timestamp = s.Timestamp
            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Single-day variant for one branch, using the same Timestamp-or-calendar-date matching as
        /// the company-code single-day overload.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithSelectedBranch(long branchId, DateTime selectedDateTime, bool scReport)
        {
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;
            long timestamp = Helper.Utility.ConvertToTimestamp(selectedDateTime.Date);

            if (scReport == true)
            {
                // Matches the selected day's midnight Timestamp or any row whose ValueDateTime
                // falls on that date.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(w => w.BranchId == branchId && (w.Timestamp == timestamp || DbFunctions.TruncateTime(w.ValueDateTime) == selectedDateTime.Date));
            }
            else
            {
                // The comparison day is seven days earlier. Its midnight timestamp is computed the
                // same way as the selected day's, so both are matched alike.
                DateTime lastWeekSameDay = selectedDateTime.Date.AddDays(-7);
                long lastWeekSameDayTimestamp = Helper.Utility.ConvertToTimestamp(lastWeekSameDay);
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(w => branchId == w.BranchId && (
                    w.Timestamp == timestamp || 
                    w.Timestamp == lastWeekSameDayTimestamp || 
                    DbFunctions.TruncateTime(w.ValueDateTime) == selectedDateTime.Date ||
                    DbFunctions.TruncateTime(w.ValueDateTime) == lastWeekSameDay.Date));
            }

            // This projection leaves Timestamp at its default value.
            var branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day
            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Single-day variant for a list of branches. Unlike the single-branch version, it copies
        /// Timestamp into the results.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithSelectedBranch(List<long> branchId, DateTime selectedDateTime, bool scReport)
        {
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;
            long timestamp = Helper.Utility.ConvertToTimestamp(selectedDateTime.Date);
            if (scReport == true)
            {
                // An empty branchId list yields no rows. Otherwise the day is matched by midnight
                // Timestamp or by truncated ValueDateTime.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(w => branchId.Contains(w.BranchId) && (w.Timestamp == timestamp || DbFunctions.TruncateTime(w.ValueDateTime) == selectedDateTime.Date));
            }
            else
            {
                DateTime lastWeekSameDay = selectedDateTime.Date.AddDays(-7);
                long lastWeekSameDayTimestamp = Helper.Utility.ConvertToTimestamp(lastWeekSameDay);
                // Four ORed day tests inside one parenthesised group, so the branch-list filter
                // applies to each of them.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(w => branchId.Contains(w.BranchId) && (
                    w.Timestamp == timestamp || 
                    w.Timestamp == lastWeekSameDayTimestamp || 
                    DbFunctions.TruncateTime(w.ValueDateTime) == selectedDateTime.Date || 
                    DbFunctions.TruncateTime(w.ValueDateTime) == lastWeekSameDay.Date
                ));
            }

            // Timestamp is included, which lets callers separate the selected day from the
            // comparison day.
            var branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,
                Timestamp = s.Timestamp
            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Range query with no branch, company or user filter, so it returns rows of every branch
        /// within the dates.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportByMeta(DateTime startDateTime, DateTime endDateTime, bool scReport = true)
        {
            List<BranchSummaryHourlyReportViewModel> branchHourlyList = null;
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;

            if (scReport == true)
            {
                // Calendar-date bounds with both ends included. A range of one day returns all
                // hourly rows of that day across all branches.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report => DbFunctions.TruncateTime(report.ValueDateTime) >= startDateTime.Date && DbFunctions.TruncateTime(report.ValueDateTime) <= endDateTime.Date );
            }
            else
            {
                // Without a branch filter, the whole predicate is the two date windows joined by
                // ||, and && binds first, so each window's bounds stay together.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report => DbFunctions.TruncateTime(report.ValueDateTime) >= startDateTime.Date && DbFunctions.TruncateTime(report.ValueDateTime) <= endDateTime.Date ||
                DbFunctions.TruncateTime(report.ValueDateTime) >= startDateTime.Date.AddYears(-1) && DbFunctions.TruncateTime(report.ValueDateTime) <= endDateTime.Date.AddYears(-1));
            }
            
            // Timestamp is not projected here.
            branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,

            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Single-day query across all branches. The non-scReport mode adds the day one week
        /// earlier.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportByMeta(DateTime startDateTime, bool scReport)
        {
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;

            if (scReport == true)
            {
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report => DbFunctions.TruncateTime(report.ValueDateTime) == startDateTime.Date);
            }
            else
            {
                // The value is already a date, so comparing it directly with TruncateTime works
                // without calling .Date again.
                DateTime lastWeekSameDay = startDateTime.Date.AddDays(-7);
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report => DbFunctions.TruncateTime(report.ValueDateTime) == startDateTime.Date ||
                DbFunctions.TruncateTime(report.ValueDateTime) == lastWeekSameDay);
            }

            // Timestamp is not projected, so both days' rows are told apart only by ValueDateTime.
            var branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,
            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Range variant for branches carrying a given region tag. companyId defaults to -1, which
        /// turns the company filter off.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithRegionalTag(string regionTag, DateTime startDateTime, DateTime endDateTime, bool scReport = true, long companyId = -1)
        {
            List<BranchSummaryHourlyReportViewModel> branchHourlyList = null;
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;

            if (scReport == true)
            {
                // The SiteTag subquery turns the tag name into branch IDs. The ternary becomes
                // true for -1, so every tagged branch is kept; any other value keeps only branches
                // of that company.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(
                    report => DataContext.SiteTag.Where(site => site.tagName == regionTag).Select(site => site.branchID).Contains(report.BranchId) && 
                    (companyId == -1 ? true : report.Branch.CompanyId == companyId) && 
                    DbFunctions.TruncateTime(report.ValueDateTime) >= startDateTime.Date && 
                    DbFunctions.TruncateTime(report.ValueDateTime) <= endDateTime.Date
                );
            }
            else
            {
                // Same tag and company filters, with the date test widened to the current range OR
                // the same range one year earlier.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report =>
                    DataContext.SiteTag.Where(site => site.tagName == regionTag).Select(site => site.branchID).Contains(report.BranchId) &&
                    (companyId == -1 ? true : report.Branch.CompanyId == companyId) &&
                    (
                        DbFunctions.TruncateTime(report.ValueDateTime) >= startDateTime.Date && DbFunctions.TruncateTime(report.ValueDateTime) <= endDateTime.Date ||
                        DbFunctions.TruncateTime(report.ValueDateTime) >= startDateTime.Date.AddYears(-1) && DbFunctions.TruncateTime(report.ValueDateTime) <= endDateTime.Date.AddYears(-1)
                    )
                );
            }

            // Timestamp is not projected in this overload.
            branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day
            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Single-day variant for region-tagged branches, with the same -1 meaning "any company".
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchSummaryHourlyReportWithRegionalTag(string regionTag, DateTime startDateTime, bool scReport, long companyId = -1)
        {
            IQueryable<FFBranchSummaryHourlyReport> queryBranchHourly = null;
            // The variable is assigned only on the comparison path, because only that path uses
            // it.
            DateTime lastWeekSameDay;
            if (scReport == true)
            {
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report => DataContext.SiteTag.Where(site => site.tagName == regionTag).Select(site => site.branchID).Contains(report.BranchId) && (companyId == -1 ? true : report.Branch.CompanyId == companyId) && DbFunctions.TruncateTime(report.ValueDateTime) == startDateTime.Date);
            }
            else
            {
                lastWeekSameDay = startDateTime.Date.AddDays(-7);
                // Matches tagged branches, the company filter, and the calendar date equal to
                // either the selected day or the day seven days earlier.
                queryBranchHourly = DataContext.FFBranchSummaryHourlyReport.Where(report => DataContext.SiteTag.Where(site => site.tagName == regionTag).Select(site => site.branchID).Contains(report.BranchId) && (companyId == -1 ? true : report.Branch.CompanyId == companyId) && (DbFunctions.TruncateTime(report.ValueDateTime) == startDateTime.Date || DbFunctions.TruncateTime(report.ValueDateTime) == lastWeekSameDay));
            }

            // Timestamp is not projected here either, so rows of the two days differ only in
            // ValueDateTime.
            var branchHourlyList = queryBranchHourly.Select(s => new BranchSummaryHourlyReportViewModel()
            {
                ValueDateTime = s.ValueDateTime,
                BranchId = s.BranchId,
                BranchName = s.Branch.BranchName,
                ValueIn = s.ValueIn,
                ValueOut = s.ValueOut,
                OutsideTraffic = s.OutsideTraffic,
                TurnInRate = Math.Round(s.TurnInRate, 2),
                TransactionCount = s.TransactionCount,
                SalesAmount = s.SalesAmount,
                AverageAmount = s.AverageAmount,
                SalesConversion = s.SalesConversion,
                Day = s.Day,

            }).ToList();

            return branchHourlyList;
        }

        /// <summary>
        /// Writes the given entities in one bulk merge through Z.EntityFramework.Extensions: rows
        /// whose key columns match existing rows are updated, and the rest are inserted.
        /// </summary>
        public void BulkMerge(List<FFBranchSummaryHourlyReport> branchHourly)
        {
            // The merge key is the combination of BranchId, ValueDateTime, Day and ID. A row must
            // match on all four columns to count as existing, so changing any of them makes the
            // row count as new.
            DataContext.BulkMerge(branchHourly, options => options.ColumnPrimaryKeyExpression =
                                                                  c => new { c.BranchId, c.ValueDateTime, c.Day, c.ID });
        }

        /// <summary>
        /// Runs a caller-supplied predicate against the hourly set and returns plain entity
        /// instances.
        /// </summary>
        public List<FFBranchSummaryHourlyReport> DetachList(System.Linq.Expressions.Expression<Func<FFBranchSummaryHourlyReport, bool>> where)
        {
            // AsNoTracking means the context does not track the returned entities, so edits to
            // them are not saved by the context unless they are written back, for example through
            // BulkMerge.
            return DataContext.FFBranchSummaryHourlyReport.AsNoTracking().Where(@where).ToList();
        }
    }
}
