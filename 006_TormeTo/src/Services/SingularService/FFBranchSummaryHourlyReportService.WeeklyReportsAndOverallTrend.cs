/*
 * Turns stored hourly branch traffic and sales records into report rows, and rolls those rows up
 * into one total per hour of the day. Both fetch methods query the repository over a date range
 * with true as the last argument. They round TurnInRate to two places and mark weekend rows
 * through IsWeekend, using the caller's first day of the week. CalculateOverallTrend takes such a
 * list and groups it by hour across every date present. It adds up the counts and works out the
 * rates again from those sums, rather than averaging each row's own rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Helper;
using TormeTo.Repositories;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryHourlyReportService : IFFBranchSummaryHourlyReportService
    {

        /// <summary>
        /// Returns one row per stored record for a single branch; no grouping happens here, so the
        /// list is as long as the repository result.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlyWeeklyReportsBySelectedBranch(long branchId, DateTime startDate, DateTime endDate, DayOfWeek firstDayOfWeek)
        {
            return _branchSummaryHourlyReportRepository
                .GetBranchSummaryHourlyReportWithSelectedBranch(branchId, startDate, endDate, true)
                .Select(s => new BranchSummaryHourlyReportViewModel
                {
                    ValueDateTime = s.ValueDateTime,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate =  Math.Round(s.TurnInRate,2),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    Day = s.Day,
                    IsWeekend = IsWeekend(s.ValueDateTime, firstDayOfWeek)
                })
                .ToList();
        }

        /// <summary>
        /// Same mapping as the branch-based method, but the rows cover the branches the repository
        /// links to this user name, and Timestamp is carried over as well.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> GetBranchHourlyWeeklyReportsByUserAccess(string userName, DateTime startDate, DateTime endDate, DayOfWeek firstDayOfWeek)
        {
            return _branchSummaryHourlyReportRepository
                .GetBranchSummaryHourlyReportByUserAccess(userName, startDate, endDate, true)
                .Select(s => new BranchSummaryHourlyReportViewModel
                {
                    ValueDateTime = s.ValueDateTime,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    OutsideTraffic = s.OutsideTraffic,
                    TurnInRate = Math.Round(s.TurnInRate, 2),
                    TransactionCount = s.TransactionCount,
                    SalesAmount = s.SalesAmount,
                    AverageAmount = s.AverageAmount,
                    SalesConversion = s.SalesConversion,
                    Timestamp = s.Timestamp,
                    Day = s.Day,
                    IsWeekend = IsWeekend(s.ValueDateTime, firstDayOfWeek)
                })
                .ToList();
        }

        /// <summary>
        /// Treats the two days just before the first day of the week as the weekend, so a week
        /// starting Sunday gets Friday and Saturday, and one starting Monday gets Saturday and
        /// Sunday.
        /// </summary>
        private static bool IsWeekend(DateTime date, DayOfWeek firstDayOfWeek)
        {
            switch (firstDayOfWeek)
            {
                case DayOfWeek.Monday:
                    return date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday;
                case DayOfWeek.Tuesday:
                    return date.DayOfWeek == DayOfWeek.Monday || date.DayOfWeek == DayOfWeek.Sunday;
                case DayOfWeek.Wednesday:
                    return date.DayOfWeek == DayOfWeek.Monday || date.DayOfWeek == DayOfWeek.Tuesday;
                case DayOfWeek.Thursday:
                    return date.DayOfWeek == DayOfWeek.Wednesday || date.DayOfWeek == DayOfWeek.Tuesday;
                case DayOfWeek.Friday:
                    return date.DayOfWeek == DayOfWeek.Wednesday || date.DayOfWeek == DayOfWeek.Thursday;
                case DayOfWeek.Saturday:
                    return date.DayOfWeek == DayOfWeek.Friday || date.DayOfWeek == DayOfWeek.Thursday;
                case DayOfWeek.Sunday:
                    return date.DayOfWeek == DayOfWeek.Friday || date.DayOfWeek == DayOfWeek.Saturday;
                // Only values outside the seven defined days reach this branch, and they never
                // count as weekend.
                default:
                    return false;
            }
        }

        /// <summary>
        /// Hours with no rows in the input get no entry, so the result can hold fewer than 24 rows,
        /// sorted from hour 0 upward.
        /// </summary>
        public List<BranchSummaryHourlyReportViewModel> CalculateOverallTrend(List<BranchSummaryHourlyReportViewModel> visitorProfileList, bool weeklyReport = true, DateTime? selectedDateTime = null)
        {
            // Both branches compute the same figures; the flag only changes how the Hour label
            // looks.
            if (weeklyReport)
            {
                // Grouping uses only the hour, so 9 a.m. on every date in the list merges into one
                // row. For example, 30 transactions and 120 visitors give a SalesConversion of 25.
                // The value is capped at 100 when transactions exceed visitors. TurnInRate is
                // visitors over visitors plus outside traffic, so 40 in and 60 outside give 40.
                // AverageAmount is sales divided by transactions, unrounded. Any rate with a zero
                // sum in it becomes 0 instead of dividing.
                return visitorProfileList.GroupBy(g => g.ValueDateTime.Hour).OrderBy(g => g.Key).Select(s => new BranchSummaryHourlyReportViewModel
                {
                    Hour = s.Key + ":00",
                    ValueIn = s.Sum(x => x.ValueIn),
                    SalesConversion = ((s.Sum(g => g.TransactionCount) == 0 || s.Sum(g => g.ValueIn) == 0) ? 0 : (
                    ((double)s.Sum(g => g.TransactionCount) / s.Sum(g => g.ValueIn)) > 1 ? 100 : 
                    (Math.Round((double)s.Sum(g => g.TransactionCount) * 100 / s.Sum(g => g.ValueIn), 2)))),
                    OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                    TurnInRate = ((s.Sum(x => x.ValueIn) == 0 || s.Sum(x => x.OutsideTraffic) == 0) ? 0 :
                    Math.Round((double)(s.Sum(x => x.ValueIn)) * 100 / 
                    (s.Sum(x => x.ValueIn) + s.Sum(x => x.OutsideTraffic)), 2)),

                    TransactionCount = s.Sum(x => x.TransactionCount),
                    AverageAmount = (s.Sum(x => x.SalesAmount) != 0 && s.Sum(x => x.TransactionCount) != 0) ? (s.Sum(x=>x.SalesAmount)/s.Sum(x=>x.TransactionCount)) :0 
                }).ToList();
            }
            else
            {
                DateTime currentdate = selectedDateTime.GetValueOrDefault();
                long unixTimeDate = Utility.ConvertToTimestamp(currentdate.Date);
                // The label covers a one-hour span, such as "9:00 - 10:00"; hour 23 wraps to
                // "23:00 - 0:00" rather than showing 24.
                return visitorProfileList.GroupBy(g => g.ValueDateTime.Hour).OrderBy(g => g.Key).Select(s => new BranchSummaryHourlyReportViewModel
                {
                    Hour = s.Key + ":00 - " + (s.Key == 23 ? 0 : s.Key + 1) + ":00",
                    ValueIn = s.Sum(x => x.ValueIn),
                    SalesConversion = ((s.Sum(g => g.TransactionCount) == 0 || s.Sum(g => g.ValueIn) == 0) ? 0 : (
                    ((double)s.Sum(g => g.TransactionCount) / s.Sum(g => g.ValueIn)) > 1 ? 100 :
                    (Math.Round((double)s.Sum(g => g.TransactionCount) * 100 / s.Sum(g => g.ValueIn), 2)))),
                    OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                    TurnInRate = ((s.Sum(x => x.ValueIn) == 0 || s.Sum(x => x.OutsideTraffic) == 0) ? 0 :
                    Math.Round((double)(s.Sum(x => x.ValueIn)) * 100 /
                    (s.Sum(x => x.ValueIn) + s.Sum(x => x.OutsideTraffic)), 2)),

                    TransactionCount = s.Sum(x => x.TransactionCount),
                    AverageAmount = (s.Sum(x => x.SalesAmount) != 0 && s.Sum(x => x.TransactionCount) != 0) ? (s.Sum(x => x.SalesAmount) / s.Sum(x => x.TransactionCount)) : 0
                }).ToList();
            }
        }
    }
}
