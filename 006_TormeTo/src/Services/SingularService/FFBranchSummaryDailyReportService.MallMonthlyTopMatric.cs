/*
 * Builds one month-level summary for a mall by folding this month's and last month's daily trend
 * rows into totals, averages and percentage changes against last month. A null current-month list
 * yields zeros and "N/A" for the date, while a null previous-month list zeroes only the
 * comparisons. The entrance and corridor ranking lists are accepted but not read here.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService  : IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// The result carries totals and averages plus month-over-month changes, each rounded to
        /// two decimals.
        /// </summary>
        public BranchSummaryDailyReportViewModel GetTopMatricMallMonthly(List<BranchSummaryDailyReportViewModel> thisMonthlyTrendData, List<BranchSummaryDailyReportViewModel> lastMonthlyTrendData, List<EntraceCorridorRankingVM> entraceRankingData, List<EntraceCorridorRankingVM> corridorRankingData)
        {
            var result = new BranchSummaryDailyReportViewModel();
            result.ValueIn = thisMonthlyTrendData == null ? 0 : thisMonthlyTrendData.Sum(x => x.ValueIn);
            int lastValueIn = (thisMonthlyTrendData == null || lastMonthlyTrendData == null) ? 0 : lastMonthlyTrendData.Sum(x => x.ValueIn);
            // Percentage change in visitors, e.g. 1200 this month against 1000 last gives
            // (1200-1000)*100/1000 = 20; zero when last month's total is zero.
            result.ValueInDiff = (thisMonthlyTrendData == null || lastValueIn == 0) ? 0 : Math.Round((double)(result.ValueIn - lastValueIn) * 100 / lastValueIn, 2);
            result.VisitDuration = (thisMonthlyTrendData == null || thisMonthlyTrendData.Count <= 0) ? 0 : Math.Round(thisMonthlyTrendData.Average(x => x.AverageVisitDuration), 2);
            // Zero if either month is null or empty; if last month's average duration is zero, the
            // change is reported as 100.
            result.VisitDurationDiff = ((thisMonthlyTrendData == null || thisMonthlyTrendData.Count <= 0) ? 0 : (lastMonthlyTrendData == null || lastMonthlyTrendData.Count <= 0) ? 0 : lastMonthlyTrendData.Average(a => a.AverageVisitDuration) != 0 ? Math.Round((((thisMonthlyTrendData.Average(x => x.AverageVisitDuration) - lastMonthlyTrendData.Average(x => x.AverageVisitDuration)) * 100) / lastMonthlyTrendData.Average(x => x.AverageVisitDuration)), 2) : 100);

            // Returning rate is weekly customers as a share of weekly plus new, e.g. 30 weekly and
            // 70 new give 30; zero when the list is null or both sums are zero.
            var lastMonthlyNewAndWeeklyCustomer = (lastMonthlyTrendData == null ? 0 : lastMonthlyTrendData.Sum(t => t.WeeklyCustomer) + lastMonthlyTrendData.Sum(t => t.NewCustomer)) > 0 ? Math.Round((double)lastMonthlyTrendData.Sum(t => t.WeeklyCustomer) * 100 / (lastMonthlyTrendData.Sum(t => t.WeeklyCustomer) + lastMonthlyTrendData.Sum(t => t.NewCustomer)), 2) : 0;
            var thisMonthlyNewAndWeeklyCustomer = (thisMonthlyTrendData == null ? 0 : thisMonthlyTrendData.Sum(t => t.WeeklyCustomer) + thisMonthlyTrendData.Sum(t => t.NewCustomer)) > 0 ? Math.Round((double)thisMonthlyTrendData.Sum(t => t.WeeklyCustomer) * 100 / (thisMonthlyTrendData.Sum(t => t.WeeklyCustomer) + thisMonthlyTrendData.Sum(t => t.NewCustomer)), 2) : 0;
            result.ReturningRate = thisMonthlyNewAndWeeklyCustomer;
            // Change in percentage points, not percent; forced to zero only when last month's rate
            // is zero and this month has no visitors or no outside traffic.
            result.ReturningRateDiff = (lastMonthlyNewAndWeeklyCustomer == 0 && ((result.ValueIn == 0) || (thisMonthlyTrendData.Sum(s => s.OutsideTraffic) == 0))) ? 0 : Math.Round(thisMonthlyNewAndWeeklyCustomer - lastMonthlyNewAndWeeklyCustomer, 2);
            result.HighestStoreVisitorCount = (thisMonthlyTrendData == null || thisMonthlyTrendData.Count <= 0) ? 0 : thisMonthlyTrendData.Max(m => m.ValueIn);
            // Takes the first day that reached the peak count; an empty list gives the default
            // date, so the label becomes "1st Jan".
            var date = thisMonthlyTrendData == null ? new DateTime() : thisMonthlyTrendData.Where(w => w.ValueIn == result.HighestStoreVisitorCount).Select(s => s.ValueDateTime).FirstOrDefault();
            string ordinalString = "th";
            var day = date.Day.ToString();
            // Days 11 to 20 keep "th"; others use the last digit, so 22 gives "nd" and 31 gives
            // "st".
            if (int.Parse(day) < 11 || int.Parse(day) > 20)
            {
                day = day.ToCharArray()[day.ToCharArray().Length - 1].ToString();
                switch (day)
                {
                    case "1":
                        ordinalString = "st";
                        break;
                    case "2":
                        ordinalString = "nd";
                        break;
                    case "3":
                        ordinalString = "rd";
                        break;
                }
            }
            // The "{0}" is copied literally by the date format and then filled with the suffix by
            // string.Format, e.g. "22nd Mar".
            result.DateString = thisMonthlyTrendData == null ? "N/A" : string.Format(date.ToString("d{0} MMM"), ordinalString);
            return result;
        }
    }
}
