/*
 * Builds one week-over-week summary from daily report rows by comparing the seven days ending on
 * the given date with the seven days before them. Each window is reduced to totals and ratios:
 * turn-in rate, sales conversion, and returning and new customer rates. The current window is also
 * grouped by branch and by day to find the best and worst performers. Everything is returned in
 * one view model holding current values, last-week values, differences, and branch and weekday
 * names, with the weekday named in the culture given by MyHelper.Language.
 */
using TormeTo.Helper;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// Returns a single view model rather than a list. Percentage ratios are rounded to two
        /// decimals, and most comparisons fall back to 0 when there is no baseline to compare
        /// against.
        /// </summary>
        private BranchSummaryDailyReportViewModel CalculateMatricOnSelectedWeek(List<BranchSummaryDailyReportViewModel> rawData, DateTime lastDateOfSelectedWeek)
        {
            // The previous window is also seven days long. For an end date of the 14th, it covers
            // the 1st through the 7th.
            var lastWeekLastDate = lastDateOfSelectedWeek.AddDays(-7);
            var lastWeekRawData = rawData.Where(w => w.ValueDateTime.Date <= lastWeekLastDate && w.ValueDateTime.Date >= lastWeekLastDate.AddDays(-6)).ToList();
            // The projection runs once per row, but each pass totals the whole list, so
            // FirstOrDefault keeps one summary. That summary is null when last week has no rows.
            // Turn-in rate is ValueIn*100/(OutsideTraffic+ValueIn); for example, 300 in and 700
            // outside gives 30. Sales conversion is capped at 100 when transactions exceed
            // ValueIn, so 60 transactions on 300 in gives 20. When there are no weekly or new
            // customers at all, ReturningRate is 0 and NewCustomerRate becomes 100.
            var summaryGroupedLastWeek = lastWeekRawData
                                  .Select(s => new BranchSummaryDailyReportViewModel()
                                  {
                                      OutsideTraffic = lastWeekRawData.Sum(t => t.OutsideTraffic),
                                      TurnInRate = lastWeekRawData.Sum(t => t.ValueIn) == 0 || lastWeekRawData.Sum(t => t.OutsideTraffic) == 0 ? 0 : Math.Round(lastWeekRawData.Sum(t => t.ValueIn) * 100 / ((double)lastWeekRawData.Sum(t => t.OutsideTraffic) + (double)lastWeekRawData.Sum(t => t.ValueIn)), 2),
                                      ValueIn = lastWeekRawData.Sum(t => t.ValueIn),
                                      SalesConversion = lastWeekRawData.Sum(t => t.ValueIn) == 0 ? 0 : (lastWeekRawData.Sum(t => t.TransactionCount) > lastWeekRawData.Sum(t => t.ValueIn)) ? 100 : Math.Round(lastWeekRawData.Sum(t => t.TransactionCount) * 100 / (double)lastWeekRawData.Sum(t => t.ValueIn), 2),
                                      TransactionCount = lastWeekRawData.Sum(t => t.TransactionCount),
                                      AverageVisitDuration = Math.Round(lastWeekRawData.Average(a => a.AverageVisitDuration), 2),
                                      ReturningRate = (lastWeekRawData.Sum(t => t.WeeklyCustomer) + lastWeekRawData.Sum(t => t.NewCustomer)) > 0 ? Math.Round(lastWeekRawData.Sum(t => t.WeeklyCustomer) * 100 / ((double)lastWeekRawData.Sum(t => t.WeeklyCustomer) + (double)lastWeekRawData.Sum(t => t.NewCustomer)), 2) : 0,
                                      NewCustomer = lastWeekRawData.Sum(t => t.NewCustomer),
                                      NewCustomerRate = 100 - ((lastWeekRawData.Sum(t => t.WeeklyCustomer) + lastWeekRawData.Sum(t => t.NewCustomer)) > 0 ? Math.Round(lastWeekRawData.Sum(t => t.WeeklyCustomer) * 100 / ((double)lastWeekRawData.Sum(t => t.WeeklyCustomer) + (double)lastWeekRawData.Sum(t => t.NewCustomer)), 2) : 0)
                                  }).FirstOrDefault();


            // The upper bound compares only the date, but the lower bound compares the full
            // ValueDateTime against the end date minus six days.
            var thisWeekRawData = rawData.Where(w => w.ValueDateTime.Date <= lastDateOfSelectedWeek && (w.ValueDateTime) >= lastDateOfSelectedWeek.AddDays(-6)).ToList();
            // With no current rows, only the four last-week totals are filled in and every other
            // field keeps its default. Returning here also means the later First, Max and Min
            // calls always see at least one row.
            if (thisWeekRawData.Count == 0)
            {
                return new BranchSummaryDailyReportViewModel()
                {
                    LastWeekOutsideTraffic = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.OutsideTraffic,
                    LastWeekTurnInRate = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.TurnInRate,
                    LastWeekValueIn = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.ValueIn,
                    LastWeekSalesConversion = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.SalesConversion,
                };
            }
            // The current window uses the same formulas as last week. The only difference is that
            // its sales conversion has no separate zero-ValueIn branch. AverageVisitDuration is
            // the plain mean of the row values and is not weighted by traffic.
            var summaryGroup = thisWeekRawData
                                  .Select(s => new BranchSummaryDailyReportViewModel()
                                  {
                                      OutsideTraffic = thisWeekRawData.Sum(t => t.OutsideTraffic),
                                      TurnInRate = thisWeekRawData.Sum(t => t.ValueIn) == 0 || thisWeekRawData.Sum(t => t.OutsideTraffic) == 0 ? 0 : Math.Round(thisWeekRawData.Sum(t => t.ValueIn) * 100 / ((double)thisWeekRawData.Sum(t => t.OutsideTraffic) + (double)thisWeekRawData.Sum(t => t.ValueIn)), 2),
                                      ValueIn = thisWeekRawData.Sum(t => t.ValueIn),
                                      SalesConversion = thisWeekRawData.Sum(t => t.TransactionCount) > (thisWeekRawData.Sum(t => t.ValueIn)) ? 100 : Math.Round(thisWeekRawData.Sum(t => t.TransactionCount) * 100 / (double)thisWeekRawData.Sum(t => t.ValueIn), 2),
                                      TransactionCount = thisWeekRawData.Sum(t => t.TransactionCount),
                                      AverageVisitDuration = Math.Round(thisWeekRawData.Average(a => a.AverageVisitDuration), 2),
                                      ReturningRate = (thisWeekRawData.Sum(t => t.WeeklyCustomer) + thisWeekRawData.Sum(t => t.NewCustomer)) > 0 ? Math.Round(thisWeekRawData.Sum(t => t.WeeklyCustomer) * 100 / ((double)thisWeekRawData.Sum(t => t.WeeklyCustomer) + (double)thisWeekRawData.Sum(t => t.NewCustomer)), 2) : 0,
                                      NewCustomer = thisWeekRawData.Sum(t => t.NewCustomer),
                                      NewCustomerRate = 100 - ((thisWeekRawData.Sum(t => t.WeeklyCustomer) + thisWeekRawData.Sum(t => t.NewCustomer)) > 0 ? Math.Round(thisWeekRawData.Sum(t => t.WeeklyCustomer) * 100 / ((double)thisWeekRawData.Sum(t => t.WeeklyCustomer) + (double)thisWeekRawData.Sum(t => t.NewCustomer)), 2) : 0)
                                  }).FirstOrDefault();
            // Each day's sales conversion is transactions/ValueIn*100 for that day's rows. The
            // days are sorted in descending order, so First gives the best day; for example, 30
            // transactions on 150 in gives 20.
            var summaryGroupedByDate = thisWeekRawData.GroupBy(g => g.Date).Select(s => new BranchSummaryDailyReportViewModel()
            {
                SalesConversion = Math.Round((double)s.Sum(g => g.TransactionCount) / s.Sum(g => g.ValueIn) * 100, 2),
                Date = s.First().Date,
                ValueDateTime = s.First().ValueDateTime,
            }).OrderByDescending(o => o.SalesConversion);

            // Per-branch baseline for the rise, drop and turn-in comparisons below. The query is
            // deferred, so every lookup into it inside the next query re-runs the grouping over
            // last week's rows.
            var lastWeekGroupByBranch = lastWeekRawData.GroupBy(g => g.BranchId).Select(s => new BranchSummaryDailyReportViewModel()
            {
                BranchId = s.Key,
                BranchName = s.FirstOrDefault().BranchName,
                TurnInRate = s.Sum(g => g.ValueIn) == 0 || s.Sum(g => g.OutsideTraffic) == 0 ? 0 : Math.Round((double)s.Sum(g => g.ValueIn) * 100 / (s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic)), 2),
                ValueIn = s.Sum(g => g.ValueIn)

            });

            // ValueInDiff is the percentage change in ValueIn against the same branch last week;
            // for example, 120 against 100 gives 20. It is 0 when the branch had no rows last week
            // or its ValueIn was 0. TurnInRateDiff is a difference in percentage points, not a
            // relative change. A branch's SalesConversion is the mean of its rows' positive
            // SalesConversion values.
            var summaryGroupByBranch = thisWeekRawData.GroupBy(g => g.BranchId).Select(s => new BranchSummaryDailyReportViewModel()
            {
                BranchId = s.Key,
                BranchName = s.FirstOrDefault().BranchName,
                TurnInRate = s.Sum(g => g.ValueIn) == 0 || s.Sum(g => g.OutsideTraffic) == 0 ? 0 : Math.Round((double)s.Sum(g => g.ValueIn) * 100 / (s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic)), 2),
                ValueIn = s.Sum(g => g.ValueIn),
                ValueInDiff = lastWeekGroupByBranch.FirstOrDefault(f => f.BranchId == s.Key) != null && lastWeekGroupByBranch.FirstOrDefault(f => f.BranchId == s.Key).ValueIn != 0 ? Math.Round((s.Sum(g => g.ValueIn) - lastWeekGroupByBranch.Where(w => w.BranchId == s.Key).FirstOrDefault().ValueIn) * 100 / (double)lastWeekGroupByBranch.Where(w => w.BranchId == s.Key).FirstOrDefault().ValueIn, 2) : 0,
                TurnInRateDiff = lastWeekGroupByBranch.FirstOrDefault(f => f.BranchId == s.Key) != null && s.Sum(g => g.ValueIn) != 0 && s.Sum(g => g.OutsideTraffic) != 0 ? Math.Round(s.Sum(g => g.ValueIn) * 100 / (double)(s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic)), 2) - lastWeekGroupByBranch.Where(w => w.BranchId == s.Key).FirstOrDefault().TurnInRate : 0,
                SalesConversion = s.Sum(g => g.SalesConversion) != 0 ? s.Where(w => w.SalesConversion > 0).Average(a => a.SalesConversion) : 0
            });

            // Used only to turn the best day's DayOfWeek into a localized day name.
            CultureInfo c = new System.Globalization.CultureInfo(MyHelper.Language);

            // OutsideTraffic, ValueIn, VisitDuration, NewCustomer and TransactionCount differences
            // are percentage changes relative to last week, and they are 0 when last week's value
            // is 0. TurnInRate, SalesConversion and ReturningRate differences are point
            // differences. For example, a turn-in rate of 32 against 30 gives 2. When branches
            // tie, OrderBy keeps grouping order, so the first tied branch in that order supplies
            // the store name.
            var viewModel = new BranchSummaryDailyReportViewModel()
            {
                LastWeekOutsideTraffic = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.OutsideTraffic,
                LastWeekTurnInRate = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.TurnInRate,
                LastWeekValueIn = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.ValueIn,
                LastWeekSalesConversion = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.SalesConversion,

                OutsideTraffic = summaryGroup.OutsideTraffic,
                TurnInRate = Math.Round(summaryGroup.TurnInRate, 2),
                ValueIn = summaryGroup.ValueIn,
                SalesConversion = summaryGroup.SalesConversion,
                TransactionCount = summaryGroup.TransactionCount,
                AverageVisitDuration = Math.Round(summaryGroup.AverageVisitDuration, 2),
                ReturningRate = Math.Round(summaryGroup.ReturningRate, 2),
                NewCustomerRate = Math.Round(summaryGroup.NewCustomerRate, 2),
                OutsideTrafficDiff = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.OutsideTraffic == 0 ? 0 : Math.Round((summaryGroup.OutsideTraffic - summaryGroupedLastWeek.OutsideTraffic) * 100 / (double)summaryGroupedLastWeek.OutsideTraffic, 2),
                TurnInRateDiff = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.TurnInRate == 0 ? 0 : Math.Round(summaryGroup.TurnInRate - summaryGroupedLastWeek.TurnInRate, 2),
                ValueInDiff = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.ValueIn == 0 ? 0 : Math.Round((summaryGroup.ValueIn - summaryGroupedLastWeek.ValueIn) * 100 / (double)summaryGroupedLastWeek.ValueIn, 2),
                SalesConversionDiff = summaryGroupedLastWeek == null ? 0 : Math.Round((summaryGroup.SalesConversion - summaryGroupedLastWeek.SalesConversion), 2),
                VisitDurationDiff = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.AverageVisitDuration == 0 ? 0 : Math.Round(((double)summaryGroup.AverageVisitDuration - (double)summaryGroupedLastWeek.AverageVisitDuration) * 100 / (double)summaryGroupedLastWeek.AverageVisitDuration, 2),
                ReturningRateDiff = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.ReturningRate == 0 && (summaryGroupedLastWeek.ValueIn == 0 || summaryGroupedLastWeek.OutsideTraffic == 0) ? 0 : Math.Round(summaryGroup.ReturningRate - summaryGroupedLastWeek.ReturningRate, 2),
                NewCustomerDiff = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.NewCustomer == 0 ? 0 : Math.Round((summaryGroup.NewCustomer - summaryGroupedLastWeek.NewCustomer) * 100 / (double)summaryGroupedLastWeek.NewCustomer, 2),
                TransactionCountDiff = summaryGroupedLastWeek == null ? 0 : summaryGroupedLastWeek.TransactionCount == 0 ? 0 : Math.Round((summaryGroup.TransactionCount - summaryGroupedLastWeek.TransactionCount) * 100 / (double)summaryGroupedLastWeek.TransactionCount, 2),

                TurnInRateHighest = summaryGroupByBranch.Max(t => t.TurnInRate),
                TurnInRateHighestStore = summaryGroupByBranch.OrderByDescending(o => o.TurnInRate).Select(t => t.BranchName).FirstOrDefault(),
                TurnInRateLowest = summaryGroupByBranch.Min(t => t.TurnInRate),
                TurnInRateLowestStore = summaryGroupByBranch.OrderBy(o => o.TurnInRate).Select(t => t.BranchName).FirstOrDefault(),
                HighestSalesConversion = summaryGroupedByDate.First().SalesConversion,
                HighestSalesConversionDay = c.DateTimeFormat.GetDayName(summaryGroupedByDate.First().ValueDateTime.DayOfWeek),
                HighestRise = summaryGroupByBranch.Max(m => m.ValueInDiff),
                HighestRiseStore = summaryGroupByBranch.OrderByDescending(o => o.ValueInDiff).FirstOrDefault().BranchName,
                HighestDrop = summaryGroupByBranch.Min(m => m.ValueInDiff),
                HighestDropStore = summaryGroupByBranch.OrderBy(o => o.ValueInDiff).FirstOrDefault().BranchName,
                HighestSiteSalesConversionName = summaryGroupByBranch.OrderByDescending(o => o.SalesConversion).FirstOrDefault().BranchName,
                HighestSiteSalesConversionValue = summaryGroupByBranch.OrderByDescending(o => o.SalesConversion).FirstOrDefault().SalesConversion,

            };
            return viewModel;

        }
    }
}
