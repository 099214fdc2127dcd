/*
 * Computes the top-table figures of a marketing tracker report (turn-in rate, visit duration and
 * returning rate) for the periods before, during and after a campaign, and for a previous
 * campaign. Each method takes the three periods as grouped daily branch summaries plus the
 * previous campaign's rows ungrouped. It writes its averages and percentage changes into its own
 * section of results.topTableData, then returns the same results object. Changes follow one
 * pattern: before to during, during to after, and previous campaign to during.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using System.Windows.Forms;
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using RestSharp;
using LinqKit;

namespace TormeTo.Controllers
{
  [Authorize]
  public partial class FensaTixController : Controller
  {
    /// <summary>
    /// Fills results.topTableData.turnInRate in place, so other top-table sections already set on
    /// results are kept.
    /// </summary>
    public MarketingTrackerReportReturnData mapTopTableDataTurnInRate(
      List<IGrouping<long, FFBranchSummaryDailyReport>> before,
      List<IGrouping<long, FFBranchSummaryDailyReport>> during,
      List<IGrouping<long, FFBranchSummaryDailyReport>> after,
      MarketingTrackerReportReturnData results,
      List<FFBranchSummaryDailyReport> prevCampaignData)
	  {
		  // Turn-in rates are averaged within each group and those averages are averaged across
		  // groups, as the graph does. For example, groups {0.2, 0.3} and {0.4} give 0.25 and 0.4,
		  // and an average of 0.325. An empty period yields 0 rather than letting Average throw on
		  // an empty sequence.
		  double topTableAverageTurnInRateBefore = before.Select(s => s.Average(ss => ss.TurnInRate)).Count() > 0 ? Math.Round(before.Select(s => s.Average(ss => ss.TurnInRate)).Average(), 2) : 0;
		  double topTableAverageTurnInRateDuring = during.Select(s => s.Average(ss => ss.TurnInRate)).Count() > 0 ? Math.Round(during.Select(s => s.Average(ss => ss.TurnInRate)).Average(), 2) : 0;
		  double topTableAverageTurnInRateAfter = after.Select(s => s.Average(ss => ss.TurnInRate)).Count() > 0 ? Math.Round(after.Select(s => s.Average(ss => ss.TurnInRate)).Average(), 2) : 0;
		  // Previous-campaign rows arrive ungrouped, so they are grouped by Date here to match the
		  // per-group averages used for the current periods. With no rows the value is 0.
		  double topTableAverageTurnInRateLastCampaign = prevCampaignData.Count() > 0 ? Math.Round((from g in prevCampaignData group g by g.Date into s select s.Average(ss => ss.TurnInRate)).Average(), 2) : 0;
		  
		  // The stored averages are the rounded values, and the percentage changes below are
		  // computed from these rounded numbers too.
		  results.topTableData.turnInRate.avgBeforeCampaign = topTableAverageTurnInRateBefore;
		  results.topTableData.turnInRate.avgDuringCampaign = topTableAverageTurnInRateDuring;
		  results.topTableData.turnInRate.avgAfterCampaign = topTableAverageTurnInRateAfter;
		  // Each change is passed as (earlier value, later value). The after figure is compared
		  // with during, not with before, so the two percentages chain rather than share one
		  // baseline.
		  results.topTableData.turnInRate.percentDuringCampaign = Utility.calculatePercentageChanges(topTableAverageTurnInRateBefore, topTableAverageTurnInRateDuring);
		  results.topTableData.turnInRate.percentAfterCampaign = Utility.calculatePercentageChanges(topTableAverageTurnInRateDuring, topTableAverageTurnInRateAfter);
		  // The previous campaign is compared with the current campaign's during period only. When
		  // prevCampaignData is empty, 0 is passed as the earlier value.
		  results.topTableData.turnInRate.campaignCompared = Utility.calculatePercentageChanges(topTableAverageTurnInRateLastCampaign, topTableAverageTurnInRateDuring);
		  
		  return results;
	  }
	  
	  /// <summary>
	  /// The locals named topTableAverageTurnInRate… here hold AverageDwellTime averages. Results
	  /// go to results.topTableData.visitDuration.
	  /// </summary>
	  public MarketingTrackerReportReturnData mapTopTableDataVisitDuration(
      List<IGrouping<long, FFBranchSummaryDailyReport>> before,
      List<IGrouping<long, FFBranchSummaryDailyReport>> during,
      List<IGrouping<long, FFBranchSummaryDailyReport>> after,
      MarketingTrackerReportReturnData results,
      List<FFBranchSummaryDailyReport> prevCampaignData)
	  {
		  // Like turn-in rate, dwell time is averaged within each group and then averaged across
		  // groups. Each group weighs equally whatever its row count: groups {10, 20} and {40}
		  // give 15 and 40, and an average of 27.5.
		  double topTableAverageTurnInRateBefore = before.Select(s => s.Average(ss => ss.AverageDwellTime)).Count() > 0 ? Math.Round(before.Select(s => s.Average(ss => ss.AverageDwellTime)).Average(), 2) : 0;
		  double topTableAverageTurnInRateDuring = during.Select(s => s.Average(ss => ss.AverageDwellTime)).Count() > 0 ? Math.Round(during.Select(s => s.Average(ss => ss.AverageDwellTime)).Average(), 2) : 0;
		  double topTableAverageTurnInRateAfter = after.Select(s => s.Average(ss => ss.AverageDwellTime)).Count() > 0 ? Math.Round(after.Select(s => s.Average(ss => ss.AverageDwellTime)).Average(), 2) : 0;
		  // As with turn-in rate, previous-campaign rows are grouped by Date before averaging, and
		  // no rows gives 0.
		  double topTableAverageTurnInRateLastCampaign = prevCampaignData.Count() > 0 ? Math.Round((from g in prevCampaignData group g by g.Date into s select s.Average(ss => ss.AverageDwellTime)).Average(), 2) : 0;
		  
		  results.topTableData.visitDuration.avgBeforeCampaign = topTableAverageTurnInRateBefore;
		  results.topTableData.visitDuration.avgDuringCampaign = topTableAverageTurnInRateDuring;
		  results.topTableData.visitDuration.avgAfterCampaign = topTableAverageTurnInRateAfter;
		  // Same comparison order as for turn-in rate: before to during, then during to after.
		  results.topTableData.visitDuration.percentDuringCampaign = Utility.calculatePercentageChanges(topTableAverageTurnInRateBefore, topTableAverageTurnInRateDuring);
		  results.topTableData.visitDuration.percentAfterCampaign = Utility.calculatePercentageChanges(topTableAverageTurnInRateDuring, topTableAverageTurnInRateAfter);
		  results.topTableData.visitDuration.campaignCompared = Utility.calculatePercentageChanges(topTableAverageTurnInRateLastCampaign, topTableAverageTurnInRateDuring);
		  
		  return results;
	  }
	  
	  /// <summary>
	  /// Unlike the two rate methods above, this pools raw customer counts per period instead of
	  /// averaging per-group values. Busier groups therefore weigh more in the resulting rate.
	  /// </summary>
	  public MarketingTrackerReportReturnData mapTopTableDataReturningRate(
      List<IGrouping<long, FFBranchSummaryDailyReport>> before,
      List<IGrouping<long, FFBranchSummaryDailyReport>> during,
      List<IGrouping<long, FFBranchSummaryDailyReport>> after,
      MarketingTrackerReportReturnData results,
      List<FFBranchSummaryDailyReport> prevCampaignData)
	  {
		  // Counts are summed over every row of every group. For example, groups {3, 5} and {2}
		  // give 10. An empty period sums to 0, and an int total too large for int makes Sum throw
		  // OverflowException.
		  int NewCustomerBefore = before.Sum(s => s.Sum(ss => ss.NewCustomer));
		  int NewCustomerDuring = during.Sum(s => s.Sum(ss => ss.NewCustomer));
		  int NewCustomerAfter = after.Sum(s => s.Sum(ss => ss.NewCustomer));
		  
		  int WeeklyCustomerBefore = before.Sum(s => s.Sum(ss => ss.WeeklyCustomer));
		  int WeeklyCustomerDuring = during.Sum(s => s.Sum(ss => ss.WeeklyCustomer));
		  int WeeklyCustomerAfter = after.Sum(s => s.Sum(ss => ss.WeeklyCustomer));
		  
		  // Each period's rate comes from its pooled totals, passed as (new customers, weekly
		  // customers).
		  results.topTableData.returningRate.avgBeforeCampaign = Utility.calculateReturningRate(NewCustomerBefore, WeeklyCustomerBefore);
		  results.topTableData.returningRate.avgDuringCampaign = Utility.calculateReturningRate(NewCustomerDuring, WeeklyCustomerDuring);
		  results.topTableData.returningRate.avgAfterCampaign = Utility.calculateReturningRate(NewCustomerAfter, WeeklyCustomerAfter);
		  // The rates are recomputed from the same totals as the stored averages, so they match
		  // the fields set just above.
		  results.topTableData.returningRate.percentDuringCampaign = Utility.calculatePercentageChanges(Utility.calculateReturningRate(NewCustomerBefore, WeeklyCustomerBefore), Utility.calculateReturningRate(NewCustomerDuring, WeeklyCustomerDuring));
		  results.topTableData.returningRate.percentAfterCampaign = Utility.calculatePercentageChanges(Utility.calculateReturningRate(NewCustomerDuring, WeeklyCustomerDuring), Utility.calculateReturningRate(NewCustomerAfter, WeeklyCustomerAfter));
		  
		  // Previous-campaign rows are summed directly with no grouping, because pooled totals do
		  // not depend on grouping. An empty list gives totals of 0.
		  double topTableAverageReturningRateLastCampaign = Utility.calculateReturningRate(Convert.ToInt32(prevCampaignData.Sum(a => a.NewCustomer)), Convert.ToInt32(prevCampaignData.Sum(a => a.WeeklyCustomer)));
		  // Reads the stored during-campaign rate, so that field must be set before this line.
		  results.topTableData.returningRate.campaignCompared = Utility.calculatePercentageChanges(topTableAverageReturningRateLastCampaign, results.topTableData.returningRate.avgDuringCampaign);
	 	
		  return results;
	  }	
  }
}
