/*
 * Fills the sales-conversion, visitor-count and turn-in-rate parts of a marketing tracker report
 * from daily branch summary rows. Each method takes rows already grouped by a long key, one group
 * per day, and split into before, during and after campaign periods. For each period it averages a
 * per-day figure. It writes those averages, percentage changes and per-day series into the shared
 * results object, then returns that same object so the calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Services;
using Newtonsoft.Json;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Sums SalesConversion across all rows of each day, then averages those daily totals and
        /// rounds the result to two decimals. For example, daily totals of 3 and 5 give 4. An empty
        /// period gives 0 instead of letting Average throw.
        /// </summary>
        public MarketingTrackerReportReturnData mapTopTableDataSalesConv(List<IGrouping<long, FFBranchSummaryDailyReport>> before, List<IGrouping<long, FFBranchSummaryDailyReport>> during, List<IGrouping<long, FFBranchSummaryDailyReport>> after, MarketingTrackerReportReturnData results, List<FFBranchSummaryDailyReport> prevCampaignData)
        {

            var BeforeAvg = before.Select(s => s.Sum(ss => ss.SalesConversion)).Count() > 0 ? Math.Round(before.Select(s => s.Sum(ss => ss.SalesConversion)).Average(), 2) : 0;
            var DuringAvg = during.Select(s => s.Sum(ss => ss.SalesConversion)).Count() > 0 ? Math.Round(during.Select(s => s.Sum(ss => ss.SalesConversion)).Average(), 2) : 0;
            var AfterAvg = after.Select(s => s.Sum(ss => ss.SalesConversion)).Count() > 0 ? Math.Round(after.Select(s => s.Sum(ss => ss.SalesConversion)).Average(), 2) : 0;

            results.topTableData.salesConv.avgBeforeCampaign = BeforeAvg;
            results.topTableData.salesConv.avgDuringCampaign = DuringAvg;
            results.topTableData.salesConv.avgAfterCampaign = AfterAvg;

            // The during figure is compared against before, and the after figure against during,
            // not against before.
            results.topTableData.salesConv.percentDuringCampaign = Helper.Utility.calculatePercentageChanges(BeforeAvg, DuringAvg);
            results.topTableData.salesConv.percentAfterCampaign = Helper.Utility.calculatePercentageChanges(DuringAvg, AfterAvg);

            // The previous campaign rows arrive ungrouped, so they are grouped by Date here and
            // summed per day before averaging. This keeps the result on the same per-day footing
            // as DuringAvg.
            var PrevCampaignAvg = prevCampaignData.Count() > 0 ? Math.Round(prevCampaignData.GroupBy(g => g.Date).Select(s => s.Sum(ss => ss.SalesConversion)).Average(), 2) : 0;
            results.topTableData.salesConv.campaignCompared = Utility.calculatePercentageChanges(PrevCampaignAvg, DuringAvg);

            return results;
        }
        /// <summary>
        /// Averages daily ValueIn totals per period, with no rounding before the conversion to int.
        /// </summary>
        public MarketingTrackerReportReturnData mapGraphDataVisitorCount(List<IGrouping<long, FFBranchSummaryDailyReport>> fullData, List<IGrouping<long, FFBranchSummaryDailyReport>> before, List<IGrouping<long, FFBranchSummaryDailyReport>> during, List<IGrouping<long, FFBranchSummaryDailyReport>> after, MarketingTrackerReportReturnData results, List<IGrouping<long, FFBranchSummaryDailyReport>> prevCampaignFullPeriodData)
        {

            var BeforeAvg = before.Select(s => s.Sum(ss => ss.ValueIn)).Count() > 0 ? before.Select(s => s.Sum(ss => ss.ValueIn)).Average() : 0;
            var DuringAvg = during.Select(s => s.Sum(ss => ss.ValueIn)).Count() > 0 ? during.Select(s => s.Sum(ss => ss.ValueIn)).Average() : 0;
            var AfterAvg = after.Select(s => s.Sum(ss => ss.ValueIn)).Count() > 0 ? after.Select(s => s.Sum(ss => ss.ValueIn)).Average() : 0;

            results.graphData.visitorCount.Date = fullData.Select(s => Helper.Utility.ConvertToDateTime(s.Key).ToString("ddd dd/MM")).ToList();
            results.graphData.visitorCount.count = fullData.Select(s => s.Sum(ss => ss.ValueIn)).ToList();
            // Convert.ToInt32 rounds half to even, so an average of 2.5 becomes 2 and 3.5 becomes
            // 4.
            results.graphData.visitorCount.avgBefore = Convert.ToInt32(BeforeAvg);
            results.graphData.visitorCount.avgDuring = Convert.ToInt32(DuringAvg);
            results.graphData.visitorCount.avgAfter = Convert.ToInt32(AfterAvg);

            // The previous-campaign series is built from its own groups. Its length follows that
            // data, not the Date labels above.
            results.graphData.visitorCount.prevCount = prevCampaignFullPeriodData.Select(s => s.Sum(ss => ss.ValueIn)).ToList();

            return results;
        }

        /// <summary>
        /// Turn-in rate is averaged within each day rather than summed, and each graph point is
        /// rounded to two decimals.
        /// </summary>
        public MarketingTrackerReportReturnData mapGraphDataTurnInRate(List<IGrouping<long, FFBranchSummaryDailyReport>> fullData, List<IGrouping<long, FFBranchSummaryDailyReport>> before, List<IGrouping<long, FFBranchSummaryDailyReport>> during, List<IGrouping<long, FFBranchSummaryDailyReport>> after, MarketingTrackerReportReturnData results, List<IGrouping<long, FFBranchSummaryDailyReport>> prevCampaignFullPeriodData)
        {
            results.graphData.turnInRate.Date = fullData.Select(s => Helper.Utility.ConvertToDateTime(s.Key).ToString("ddd dd/MM")).ToList();
            results.graphData.turnInRate.count = fullData.Select(s => Math.Round(s.Average(ss => ss.TurnInRate), 2)).ToList();

            // Period averages are an average of the unrounded daily averages, so every day weighs
            // the same whatever its row count. For example, a day with rows 10 and 20 gives 15,
            // and a day with a single row of 40 gives 40. Their average is 27.5, whereas averaging
            // the three rows directly would give about 23.33.
            var BeforeAvg = before.Select(s => s.Average(ss => ss.TurnInRate)).Count() > 0 ? Math.Round(before.Select(s => s.Average(ss => ss.TurnInRate)).Average(), 2) : 0;
            var DuringAvg = during.Select(s => s.Average(ss => ss.TurnInRate)).Count() > 0 ? Math.Round(during.Select(s => s.Average(ss => ss.TurnInRate)).Average(), 2) : 0;
            var AfterAvg = after.Select(s => s.Average(ss => ss.TurnInRate)).Count() > 0 ? Math.Round(after.Select(s => s.Average(ss => ss.TurnInRate)).Average(), 2) : 0;

            results.graphData.turnInRate.avgBefore = BeforeAvg;
            results.graphData.turnInRate.avgDuring = DuringAvg;
            results.graphData.turnInRate.avgAfter = AfterAvg;

            results.graphData.turnInRate.prevCount = prevCampaignFullPeriodData.Select(s => Math.Round(s.Average(ss => ss.TurnInRate), 2)).ToList();
            return results;
        }

    }
}
