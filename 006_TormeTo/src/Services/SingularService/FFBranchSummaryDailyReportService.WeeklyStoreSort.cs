/*
 * Builds a per-branch ranking for a reporting period by comparing it with the seven days before
 * it. Raw daily rows are grouped per branch twice, once for the period and once for the prior
 * week, and each group gets summed counts and derived rates. Both lists are sorted by one chosen
 * metric, then the current list is paired with the prior one to add week-over-week differences and
 * a running rank.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.ViewModel;
using System.Reflection;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// Returns one row per branch, ranked by SalesConversion when scReport is true and by
        /// ValueIn otherwise; companyDailyRawData must already cover both the period and the seven
        /// days before startDate.
        /// </summary>
        private List<BranchSummaryDailyReportViewModel> SortStoreOnWeeklyBased(List<BranchSummaryDailyReportViewModel> companyDailyRawData, DateTime startDate, DateTime endDate, bool scReport)
        {
            List<BranchSummaryDailyReportViewModel> orderByStoreResult = null;

            // The prior week runs from startDate minus seven days to six days after that, so with
            // startDate on day 8 it covers days 1 to 7.
            var firstDateOfLastWeek = startDate.AddDays(-7);
            // Reflection lets one descending sort key serve both lists, reading the boxed value of
            // whichever property scReport selects.
            PropertyInfo propertyInfo = typeof(BranchSummaryDailyReportViewModel).GetProperty(scReport ? "SalesConversion" : "ValueIn");
            // SalesConversion is transactions times 100 over ValueIn, capped at 100 when
            // transactions exceed ValueIn and zero when either sum is zero: ValueIn 200 with 50
            // transactions gives 25. TurnInRate is ValueIn over ValueIn plus OutsideTraffic, so
            // 100 and 300 give 25. AverageVisitDuration is a plain mean of the daily values, not
            // weighted by visitors.
            var lastWeekBranchList = companyDailyRawData.Where(w => w.ValueDateTime >= firstDateOfLastWeek && w.ValueDateTime <= firstDateOfLastWeek.AddDays(6))?.ToList()?
              .GroupBy(g => new { g.BranchCode, g.BranchId, g.BranchName })
              .Select(s => new BranchSummaryDailyReportViewModel
              {
                  BranchId = s.First().BranchId,
                  BranchCode = s.First().BranchCode,
                  BranchName = s.First().BranchName,
                  SalesConversion = s.Sum(g => g.ValueIn) == 0 || s.Sum(g => g.TransactionCount) == 0 ? 0 : s.Sum(g => g.ValueIn) >= s.Sum(g => g.TransactionCount) ? Math.Round((double)(s.Sum(g => g.TransactionCount) * 100) / s.Sum(g => g.ValueIn), 2) : 100,
                  TransactionCount = s.Sum(g => g.TransactionCount),
                  SalesAmount = s.Sum(g => g.SalesAmount),
                  ValueIn = s.Sum(g => g.ValueIn),
                  OutsideTraffic = s.Sum(g => g.OutsideTraffic),
                  TurnInRate = s.Sum(g => g.ValueIn) == 0 || s.Sum(g => g.OutsideTraffic) == 0 ? 0 : Math.Round((double)(s.Sum(g => g.ValueIn) * 100) / (s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic)), 2),
                  AverageVisitDuration = s.Average(g => g.AverageVisitDuration),
                  ReturningRate = s.Sum(g => g.WeeklyCustomer) + s.Sum(g => g.NewCustomer) > 0 ? Math.Round((double)(s.Sum(g => g.WeeklyCustomer) * 100) / (s.Sum(g => g.WeeklyCustomer) + s.Sum(g => g.NewCustomer)), 2) : 0
              })?.OrderByDescending(o => propertyInfo.GetValue(o, null))?.ToList();

            // Same aggregation for startDate through endDate, plus SevenDaysScTrend, which keeps
            // each raw row's SalesConversion in its source order within the branch.
            var branchDailyDataList = companyDailyRawData.Where(w => w.ValueDateTime >= startDate && w.ValueDateTime <= endDate)?.ToList()?
                .GroupBy(g => new { g.BranchCode, g.BranchId, g.BranchName })
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    BranchId = s.First().BranchId,
                    BranchCode = s.First().BranchCode,
                    BranchName = s.First().BranchName,
                    SalesConversion = s.Sum(g => g.ValueIn) == 0 || s.Sum(g => g.TransactionCount) == 0 ? 0 : s.Sum(g => g.ValueIn) >= s.Sum(g => g.TransactionCount) ? Math.Round((double)(s.Sum(g => g.TransactionCount) * 100) / s.Sum(g => g.ValueIn), 2) : 100,
                    TransactionCount = s.Sum(g => g.TransactionCount),
                    SalesAmount = s.Sum(g => g.SalesAmount),
                    ValueIn = s.Sum(g => g.ValueIn),
                    OutsideTraffic = s.Sum(g => g.OutsideTraffic),
                    TurnInRate = s.Sum(g => g.ValueIn) == 0 || s.Sum(g => g.OutsideTraffic) == 0 ? 0 : Math.Round((double)(s.Sum(g => g.ValueIn) * 100) / (s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic)), 2),
                    AverageVisitDuration = s.Average(g => g.AverageVisitDuration),
                    ReturningRate = s.Sum(g => g.WeeklyCustomer) + s.Sum(g => g.NewCustomer) > 0 ? Math.Round((double)(s.Sum(g => g.WeeklyCustomer) * 100) / (s.Sum(g => g.WeeklyCustomer) + s.Sum(g => g.NewCustomer)), 2) : 0,
                    SevenDaysScTrend = s.Select(g => g.SalesConversion).ToList()
                })?.OrderByDescending(o => propertyInfo.GetValue(o, null)).ToList();

            // The counter is incremented inside the projection, so ranks follow the order of the
            // already sorted current list, starting at 1, and ToList evaluates the projection once
            // so each row gets one rank.
            var rank = 0;
            // With no prior-week rows every difference field is set to zero and all current
            // branches are kept.
            if (lastWeekBranchList.Count() == 0)
            {
                orderByStoreResult = branchDailyDataList.Select(thisWeek => new BranchSummaryDailyReportViewModel
                {
                    BranchId = thisWeek.BranchId,
                    BranchCode = thisWeek.BranchCode,
                    BranchName = thisWeek.BranchName,
                    SalesConversion = thisWeek.SalesConversion,
                    SalesConversionDiff = 0,
                    TransactionCount = thisWeek.TransactionCount,
                    SalesAmount = thisWeek.SalesAmount,
                    ValueIn = thisWeek.ValueIn,
                    ValueInDiff = 0,
                    TurnInRate = thisWeek.TurnInRate,
                    TurnInRateDiff = 0,
                    AverageVisitDuration = Math.Round(thisWeek.AverageVisitDuration, 2),
                    VisitDurationDiff = 0,
                    ReturningRate = thisWeek.ReturningRate,
                    ReturningRateDiff = 0,
                    SevenDaysScTrend = thisWeek.SevenDaysScTrend,
                    Rank = ++rank
                }).ToList();
            }
            else
            {
                // An inner join on code and name drops any current branch that has no prior-week
                // row, and ranks count only the branches that remain. SalesConversionDiff,
                // TurnInRateDiff and ReturningRateDiff are point differences. ValueInDiff and
                // VisitDurationDiff are percentage changes that become 0 when the prior value is
                // zero: ValueIn 120 against 100 gives 20. VisitDurationDiff compares durations
                // already rounded to two decimals.
                orderByStoreResult = branchDailyDataList.Join(lastWeekBranchList,
                        t => new { t.BranchCode, t.BranchName },
                        l => new { l.BranchCode, l.BranchName },
                        (thisWeek, lastWeek) => new BranchSummaryDailyReportViewModel
                        {
                            BranchId = thisWeek.BranchId,
                            BranchCode = thisWeek.BranchCode,
                            BranchName = thisWeek.BranchName,
                            SalesConversion = thisWeek.SalesConversion,
                            SalesConversionDiff = Math.Round(thisWeek.SalesConversion - (lastWeek == null ? 0 : lastWeek.SalesConversion), 2),
                            TransactionCount = thisWeek.TransactionCount,
                            SalesAmount = thisWeek.SalesAmount,
                            ValueIn = thisWeek.ValueIn,
                            ValueInDiff = lastWeek == null && thisWeek.ValueIn != 0 ? 100 : (lastWeek.ValueIn == 0 ? 0 : Math.Round((double)(thisWeek.ValueIn - lastWeek.ValueIn) * 100 / lastWeek.ValueIn, 2)),
                            TurnInRate = thisWeek.TurnInRate,
                            TurnInRateDiff = Math.Round(thisWeek.TurnInRate - (lastWeek == null ? 0 : lastWeek.TurnInRate), 2),
                            AverageVisitDuration = Math.Round(thisWeek.AverageVisitDuration, 2),
                            VisitDurationDiff = lastWeek == null && thisWeek.AverageVisitDuration != 0 ? 100 : (lastWeek.AverageVisitDuration == 0 ? 0 : Math.Round((double)((Math.Round(thisWeek.AverageVisitDuration, 2) - Math.Round(lastWeek.AverageVisitDuration, 2)) * 100) / Math.Round(lastWeek.AverageVisitDuration, 2), 2)),
                            ReturningRate = thisWeek.ReturningRate,
                            ReturningRateDiff = Math.Round(thisWeek.ReturningRate - (lastWeek == null ? 0 : lastWeek.ReturningRate), 2),
                            SevenDaysScTrend = thisWeek.SevenDaysScTrend,
                            Rank = ++rank
                        }).ToList();
            }
            // Rank 1 is the branch with the highest value of the selected metric in the current
            // period.
            return orderByStoreResult;
        }
    }
}
