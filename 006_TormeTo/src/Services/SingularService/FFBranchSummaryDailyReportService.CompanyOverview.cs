/*
 * Rolls per-branch daily rows up into one company-wide summary for a chosen date, and picks the
 * branches with the highest and lowest turn-in rates. CalculateCompanyOverview filters rows by
 * date, groups them, sums the visit and Wi-Fi counts, averages visit duration and turns the counts
 * into percentages. GetHightLowBranchResult first totals rows per branch, then sorts those totals
 * to find the extremes. The two methods share no state and can be called in any order.
 */
using TormeTo.Helper;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// Returns null when no row's ValueDateTime equals selectedDateTime, because the grouped
        /// query ends in FirstOrDefault.
        /// </summary>
        public BranchSummaryDailyReportViewModel CalculateCompanyOverview(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime selectedDateTime, string selectedRegionID = null)
        {
            // The date test is exact DateTime equality, so the time part must match too.
            // ReturningRate is weekly customers out of weekly plus new: 30 weekly and 70 new give
            // 30, and NewCustomerRate is then 100 − 30 = 70. Each Wi-Fi duration share is that
            // bucket's count over the sum of all three buckets: 20, 30 and 50 give 20, 30 and 50
            // percent.
            var thisWeekDailyRawData = branchDailyRawData.Where(w => w.ValueDateTime == selectedDateTime)
                .GroupBy(g => g.Date)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Key,
                    ValueIn = s.Sum(g => g.ValueIn),
                    AverageVisitDuration = Math.Round(s.Average(g => g.AverageVisitDuration), 2),
                    NewCustomer = s.Sum(g => g.NewCustomer),
                    ReturningRate = Math.Round(Convert.ToInt32(s.Sum(g => g.WeeklyCustomer)) / Convert.ToDouble(s.Sum(g => g.WeeklyCustomer) + s.Sum(g => g.NewCustomer)) * 100, 2),
                    NewCustomerRate = 100 - Math.Round((Convert.ToInt32(s.Sum(g => g.WeeklyCustomer)) / Convert.ToDouble(s.Sum(g => g.WeeklyCustomer) + s.Sum(g => g.NewCustomer))) * 100, 2),
                    FifteenMinWifiCount = s.Sum(g => g.FifteenMinWifiCount),
                    ThirteenMinWifiCount = s.Sum(g => g.ThirteenMinWifiCount),
                    OverWifiCount = s.Sum(g => g.OverWifiCount),
                    TotalWifiCount = s.Sum(g => g.FifteenMinWifiCount) + s.Sum(g => g.ThirteenMinWifiCount) + s.Sum(g => g.OverWifiCount),
                    FirstDuration = Math.Round(((s.Sum(g => g.FifteenMinWifiCount) * 100d)) / (s.Sum(g => g.FifteenMinWifiCount) + s.Sum(g => g.ThirteenMinWifiCount) + s.Sum(g => g.OverWifiCount)), 2),
                    SecondDuration = Math.Round(((s.Sum(g => g.ThirteenMinWifiCount) * 100d)) / (s.Sum(g => g.FifteenMinWifiCount) + s.Sum(g => g.ThirteenMinWifiCount) + s.Sum(g => g.OverWifiCount)), 2),
                    ThirdDuration = Math.Round(((s.Sum(g => g.OverWifiCount) * 100d)) / (s.Sum(g => g.FifteenMinWifiCount) + s.Sum(g => g.ThirteenMinWifiCount) + s.Sum(g => g.OverWifiCount)), 2),
                    ValueDateTime = Utility.ConvertToDateTime(s.Key)
                }).FirstOrDefault();

            // Only the first Date group is kept, so this holds one day's company totals.
            return thisWeekDailyRawData;
        }

        /// <summary>
        /// Each group's BranchName and BranchCode come from that branch's first row.
        /// </summary>
        private BranchSummaryDailyReportViewModel GetHightLowBranchResult(List<BranchSummaryDailyReportViewModel> thisWeekDailyRawData)
        {
            // TurnInRate is ValueIn over ValueIn plus OutsideTraffic: 40 in and 160 outside give
            // 20. SalesConversion is transactions over ValueIn, capped at 100 when transactions
            // exceed ValueIn: 10 over 40 gives 25. Both are 0 when their numerator sum is 0.
            var thisWeekAllGetBranchAverage = thisWeekDailyRawData.GroupBy(g => g.BranchId)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    BranchId = s.Key,
                    BranchName = s.FirstOrDefault().BranchName,
                    BranchCode = s.FirstOrDefault().BranchCode,
                    TurnInRate = s.Sum(g => g.ValueIn) == 0 ? 0 : (Math.Round(((s.Sum(g => g.ValueIn) * 100d) / (s.Sum(g => g.ValueIn) + s.Sum(g => g.OutsideTraffic))), 2)),
                    SalesConversion = s.Sum(g => g.TransactionCount) == 0 ? 0 : (s.Sum(g => g.TransactionCount) > s.Sum(g => g.ValueIn) ? 100 : (Math.Round(((s.Sum(g => g.TransactionCount) * 100d) / s.Sum(g => g.ValueIn)), 2)))
                }).ToList();
            // Each extreme sorts the list on its own, so a value and its store name come from the
            // same order. OrderBy is stable, so ties go to the branch whose group came first. An
            // empty list gives default values and null names.
            var thisWeekAllGetBranchAverageWithOrder = new BranchSummaryDailyReportViewModel()
            {
                TurnInRateHighest = thisWeekAllGetBranchAverage.OrderByDescending(o => o.TurnInRate).Select(s => s.TurnInRate).FirstOrDefault(),
                TurnInRateHighestStore = thisWeekAllGetBranchAverage.OrderByDescending(o => o.TurnInRate).Select(s => s.BranchName).FirstOrDefault(),
                TurnInRateLowest = thisWeekAllGetBranchAverage.OrderBy(o => o.TurnInRate).Select(s => s.TurnInRate).FirstOrDefault(),
                TurnInRateLowestStore = thisWeekAllGetBranchAverage.OrderBy(o => o.TurnInRate).Select(s => s.BranchName).FirstOrDefault(),
                HighestRise = thisWeekAllGetBranchAverage.OrderByDescending(o => o.TurnInRateDiff).Select(s => s.TurnInRateDiff).FirstOrDefault(),
                HighestRiseStore = thisWeekAllGetBranchAverage.OrderByDescending(o => o.TurnInRateDiff).Select(s => s.BranchName).FirstOrDefault(),
                HighestDrop = thisWeekAllGetBranchAverage.OrderBy(o => o.TurnInRateDiff).Select(s => s.TurnInRateDiff).FirstOrDefault(),
                HighestDropStore = thisWeekAllGetBranchAverage.OrderBy(o => o.TurnInRateDiff).Select(s => s.BranchName).FirstOrDefault(),
            };
            // Only the highest, lowest, rise and drop fields are set; the rest keep their
            // defaults.
            return thisWeekAllGetBranchAverageWithOrder;
        }
    }
}
