/*
 * Fills the visit-duration and returning-rate graph sections of a marketing tracker report from
 * daily branch summary rows grouped by a long key that is turned into a date. Each method takes
 * the full-period groups, the before, during and after campaign groups, and the previous
 * campaign's groups. It writes a per-group series, three period averages and a previous-campaign
 * series into the given results object, then returns that same object. The two methods write
 * separate sections and read nothing the other writes, so they can run in either order on one
 * results object.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Entity.Infrastructure;
using Telerik.Reporting;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Each group becomes one graph point, the mean AverageDwellTime of the rows in that group
        /// rounded to 2 decimals, so the series follows the order of fullData.
        /// </summary>
        public MarketingTrackerReportReturnData mapGraphDataVisitDuration(List<IGrouping<long, FFBranchSummaryDailyReport>> fullData, List<IGrouping<long, FFBranchSummaryDailyReport>> before,
                    List<IGrouping<long, FFBranchSummaryDailyReport>> during, List<IGrouping<long, FFBranchSummaryDailyReport>> after,
                    MarketingTrackerReportReturnData results, List<IGrouping<long, FFBranchSummaryDailyReport>> prevCampaignFullPeriodData)
        {

            // Labels and values come from the same fullData list, so Date[i] and count[i] describe
            // the same group; the key goes through Utility.ConvertToDateTime and is shown as "ddd
            // dd/MM".
            results.graphData.visitDuration.Date = fullData.Select(s => Utility.ConvertToDateTime(s.Key).ToString("ddd dd/MM")).ToList();
            results.graphData.visitDuration.count = fullData.Select(s => Math.Round(s.Average(ss => ss.AverageDwellTime), 2)).ToList();

            // A period average is the mean of per-group means, not of all rows, so a group with
            // one row weighs as much as one with ten; groups averaging 3.0 and 5.0 give 4.0. An
            // empty period gives 0 instead of letting Average throw.
            double avgBefore = before.Select(s => s.Average(ss => ss.AverageDwellTime)).Count() > 0 ? Math.Round(before.Select(s => s.Average(ss => ss.AverageDwellTime)).Average(), 2):0;
            double avgDuring = during.Select(s => s.Average(ss => ss.AverageDwellTime)).Count() > 0 ? Math.Round(during.Select(s => s.Average(ss => ss.AverageDwellTime)).Average(), 2):0;
            double avgAfter = after.Select(s => s.Average(ss => ss.AverageDwellTime)).Count() > 0 ? Math.Round(after.Select(s => s.Average(ss => ss.AverageDwellTime)).Average(), 2):0;

            results.graphData.visitDuration.avgBefore = avgBefore;
            results.graphData.visitDuration.avgDuring = avgDuring;
            results.graphData.visitDuration.avgAfter = avgAfter;

            // prevCount is built from the previous campaign's groups, so its length need not match
            // Date.
            results.graphData.visitDuration.prevCount = prevCampaignFullPeriodData.Select(s => Math.Round(s.Average(ss => ss.AverageDwellTime), 2)).ToList();

            return results;
        }

        /// <summary>
        /// Returning rate per group comes from the group's mean NewCustomer and mean
        /// WeeklyCustomer, each turned into an int and passed to Utility.calculateReturningRate.
        /// </summary>
        public MarketingTrackerReportReturnData mapGraphDataReturningRate(List<IGrouping<long, FFBranchSummaryDailyReport>> fullData, List<IGrouping<long, FFBranchSummaryDailyReport>> before,
                   List<IGrouping<long, FFBranchSummaryDailyReport>> during, List<IGrouping<long, FFBranchSummaryDailyReport>> after,
                   MarketingTrackerReportReturnData results, List<IGrouping<long, FFBranchSummaryDailyReport>> prevCampaignFullPeriodData)
        {

            results.graphData.returningRate.Date = fullData.Select(s => Utility.ConvertToDateTime(s.Key).ToString("ddd dd/MM")).ToList();
            // Convert.ToInt32 on a double rounds to the nearest int with ties to even, so a mean
            // of 2.5 becomes 2 and 3.5 becomes 4.
            results.graphData.returningRate.count = fullData.Select(s =>
                                                        Utility.calculateReturningRate(
                                                            Convert.ToInt32(s.Average(ss => ss.NewCustomer)),
                                                            Convert.ToInt32(s.Average(ss => ss.WeeklyCustomer))
                                                        )
                                                    ).ToList();

            // Period counts are the mean of per-group means rounded to an int, or 0 for an empty
            // period. The period rate below is computed from these averaged counts, so it can
            // differ from the mean of that period's daily rates.
            int newBefore = before.Select(s => s.Average(ss => ss.NewCustomer)).Count() > 0 ? Convert.ToInt32(before.Select(s => s.Average(ss => ss.NewCustomer)).Average()):0;
            int newDuring = during.Select(s => s.Average(ss => ss.NewCustomer)).Count() > 0 ? Convert.ToInt32(during.Select(s => s.Average(ss => ss.NewCustomer)).Average()):0;
            int newAfter = after.Select(s => s.Average(ss => ss.NewCustomer)).Count() > 0 ? Convert.ToInt32(after.Select(s => s.Average(ss => ss.NewCustomer)).Average()):0;

            int weeklyBefore = before.Select(s => s.Average(ss => ss.WeeklyCustomer)).Count() > 0 ? Convert.ToInt32(before.Select(s => s.Average(ss => ss.WeeklyCustomer)).Average()):0;
            int weeklyBDuring = during.Select(s => s.Average(ss => ss.WeeklyCustomer)).Count() > 0 ? Convert.ToInt32(during.Select(s => s.Average(ss => ss.WeeklyCustomer)).Average()):0;
            int weeklyAfter = after.Select(s => s.Average(ss => ss.WeeklyCustomer)).Count() > 0 ? Convert.ToInt32(after.Select(s => s.Average(ss => ss.WeeklyCustomer)).Average()):0;
            results.graphData.returningRate.avgBefore = Utility.calculateReturningRate(newBefore, weeklyBefore);
            results.graphData.returningRate.avgDuring = Utility.calculateReturningRate(newDuring, weeklyBDuring);
            results.graphData.returningRate.avgAfter = Utility.calculateReturningRate(newAfter, weeklyAfter);

            // Previous-campaign rates use the same per-group rounding and rate call as the count
            // series above.
            results.graphData.returningRate.prevCount = prevCampaignFullPeriodData.Select(s =>
                                                            Utility.calculateReturningRate(
                                                                Convert.ToInt32(s.Average(ss => ss.NewCustomer)),
                                                                Convert.ToInt32(s.Average(ss => ss.WeeklyCustomer))
                                                            )
                                                       ).ToList();

            return results;
        }
    }
}
