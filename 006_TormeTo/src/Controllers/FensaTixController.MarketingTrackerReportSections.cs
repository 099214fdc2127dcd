/*
 * Builds the JSON payload for a marketing tracker report. It compares a campaign's date range with
 * equal-length stretches just before and after it, and with a period that starts at the report
 * record's creation date. MarketingTrackerReportGraphSection parses the request, loads the sites'
 * branches and their daily summary rows, pads missing dates, and slices the rows into before,
 * during, after and previous periods, both as flat lists and grouped by date.
 * mapMarketingTrackerReportData creates the result object tree and passes it through a fixed chain
 * of map calls, each returning the same results object. mapBottomTableData ends that chain with
 * one row per branch, holding percentage changes and a Success or Failed status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Services;
using TormeTo.Services.SingularService;
using log4net;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Web.Security;
using System.Security.Claims;
using System.Security.Cryptography;
using TormeTo.Helper;
using Newtonsoft.Json;
using Telerik.Reporting.Services.WebApi;
using Telerik.Reporting.Services;
using System.Net.Http;
using System.Net.Http.Headers;
using Telerik.Reporting.Processing;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Expects qString to be JSON for MarketingTrackerReportDataViewModel, with startDate and
        /// endDate written as dd/MM/yyyy; ParseExact throws FormatException for any other layout.
        /// </summary>
        public JsonResult MarketingTrackerReportGraphSection(string qString)
        {
            MarketingTrackerReportDataViewModel model = JsonConvert.DeserializeObject<MarketingTrackerReportDataViewModel>(qString);
            MarketingTrackerReportReturnData results = new MarketingTrackerReportReturnData();

            DateTime startDate = DateTime.ParseExact(model.startDate, "dd/MM/yyyy", null);
            DateTime endDate = DateTime.ParseExact(model.endDate, "dd/MM/yyyy", null);
            // duration counts both end days, so a campaign from day 10 to day 16 gives 7.
            int duration = (endDate - startDate).Days + 1;

            // The fetch window starts duration days before startDate and ends, exclusive, duration
            // + 1 days after endDate. For days 10 to 16 it covers days 3 through 23: seven days
            // before, seven during and seven after.
            long startTimeStamp = Utility.ConvertToTimestamp(startDate.AddDays(duration * -1));
            long endTimeStamp = Utility.ConvertToTimestamp(endDate.AddDays(duration + 1));
            long campaignStartTimestamp = Utility.ConvertToTimestamp(startDate);
            long campaignEndTimestamp = Utility.ConvertToTimestamp(endDate);

            List<int> initiatives = model.Initiatives;
            MarketingTrackerReport thisCampaignInfo = marketingTrackerReportService.Get(model.MarketingTrackerReportID);
            // The previous period starts at the report record's creationDate and runs duration
            // days from there.
            DateTime prevCampaignStart = thisCampaignInfo.creationDate;
            DateTime prevCampaignEnd = thisCampaignInfo.creationDate.AddDays(duration);


            int prevCampaignDuration = (prevCampaignEnd - prevCampaignStart).Days + 1;
            // The previous window pads the previous period by duration days on each side,
            // mirroring the current window.
            long prevStartTS = Utility.ConvertToTimestamp(prevCampaignStart.AddDays(duration * -1));
            long prevEndTS = Utility.ConvertToTimestamp(prevCampaignEnd.AddDays(duration));

            long prevCampaignStartTS = Utility.ConvertToTimestamp(prevCampaignStart);
            long prevCampaignEndTS = Utility.ConvertToTimestamp(prevCampaignEnd);

            // Only branches on the report's SiteList are loaded and summarised.
            List<long> branchID = thisCampaignInfo.SiteList.Select(s => s.branchID).ToList();

            List<FFBranch> allBranches = ffBranchService.GetBranches(w => branchID.Contains(w.ID)).ToList();

            // One query fetches daily rows for both the current window and the previous window,
            // with inclusive lower bounds and exclusive upper bounds.
            List<FFBranchSummaryDailyReport> allBranchesSummaryByDate = ffbranchSummaryDailyReportService.GetMany(w => branchID.Contains(w.BranchId) && ((w.Date >= startTimeStamp && w.Date < endTimeStamp) || (w.Date >= prevStartTS && w.Date < prevEndTS))).ToList();

            //Generate full data based on whole dates.
            for (DateTime dt = startDate.AddDays(duration * -1); dt < endDate.AddDays(duration + 1); dt = dt.AddDays(1))
            {
                // For each date in the current window that has no row for any branch, a
                // placeholder row carrying only Date is added, so the per-date grouping below gets
                // an entry for every day. Matching uses exact timestamp equality, and the previous
                // window is not padded this way.
                long thisUtility = Utility.ConvertToTimestamp(dt); ;
                if (allBranchesSummaryByDate.Find(f => f.Date == thisUtility) == null)
                {
                    allBranchesSummaryByDate.Add(new FFBranchSummaryDailyReport() { Date = thisUtility });
                }
            }
            // The flat lists keep one row per branch per day for the per-branch bottom table. The
            // campaign range includes campaignEndTimestamp, while the before and previous ranges
            // exclude their upper bound.
            List<FFBranchSummaryDailyReport> prevCampaignData = allBranchesSummaryByDate.FindAll(f => (f.Date >= prevCampaignStartTS && f.Date < prevCampaignEndTS)).ToList();
            List<FFBranchSummaryDailyReport> beforeCampaignData = allBranchesSummaryByDate.FindAll(f => (f.Date >= startTimeStamp && f.Date < campaignStartTimestamp)).ToList();
            List<FFBranchSummaryDailyReport> thisCampaignData = allBranchesSummaryByDate.FindAll(f => (f.Date >= campaignStartTimestamp && f.Date <= campaignEndTimestamp)).ToList();

            // Grouping by Date gives one group per day holding every branch's row for that day, or
            // the single placeholder; the top table and graph mappers receive these groups.
            List<IGrouping<long, FFBranchSummaryDailyReport>> groupDataByDate = allBranchesSummaryByDate.GroupBy(g => g.Date).ToList();
            List<IGrouping<long, FFBranchSummaryDailyReport>> prevCampaignFullPeriodData = groupDataByDate.FindAll(f => (f.Key >= prevStartTS && f.Key < prevEndTS)).ToList();
            List<IGrouping<long, FFBranchSummaryDailyReport>> beforeCampaignFullPeriodData = groupDataByDate.FindAll(f => (f.Key >= startTimeStamp && f.Key < campaignStartTimestamp)).ToList();
            List<IGrouping<long, FFBranchSummaryDailyReport>> thisCampaignFullPeriodData = groupDataByDate.FindAll(f => (f.Key >= campaignStartTimestamp && f.Key <= campaignEndTimestamp)).ToList();
            // After-campaign groups start strictly after campaignEndTimestamp, so the last
            // campaign day falls only in the during slice.
            List<IGrouping<long, FFBranchSummaryDailyReport>> afterCampaignFullPeriodData = groupDataByDate.FindAll(f => (f.Key > campaignEndTimestamp && f.Key <= endTimeStamp)).ToList();


            results = mapMarketingTrackerReportData(initiatives, beforeCampaignFullPeriodData, thisCampaignFullPeriodData, afterCampaignFullPeriodData, allBranches, beforeCampaignData, thisCampaignData, prevCampaignData, prevCampaignFullPeriodData);
            // Budget is written after mapping because mapMarketingTrackerReportData builds a fresh
            // topGraphData.
            results.topGraphData.budget = thisCampaignInfo.Budget;

            // AllowGet lets the JSON be returned to GET requests, which MVC otherwise refuses for
            // a JsonResult.
            return new JsonResult() { Data = results, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }

        public MarketingTrackerReportReturnData mapMarketingTrackerReportData(List<int> Inititatives, List<IGrouping<long, FFBranchSummaryDailyReport>> before, List<IGrouping<long, FFBranchSummaryDailyReport>> during, List<IGrouping<long, FFBranchSummaryDailyReport>> after, List<FFBranch> allBranches, List<FFBranchSummaryDailyReport> beforeCampaignDataByBranch, List<FFBranchSummaryDailyReport> thisCampaignDataByBranch, List<FFBranchSummaryDailyReport> prevCampaignData, List<IGrouping<long, FFBranchSummaryDailyReport>> prevCampaignFullPeriodData)
        {
            // Before, during and after groups are merged and sorted by date key, so the graph
            // mappers get one time series across the whole current window.
            List<IGrouping<long, FFBranchSummaryDailyReport>> allCampaignCombined = new List<IGrouping<long, FFBranchSummaryDailyReport>>();
            allCampaignCombined.AddRange(before);
            allCampaignCombined.AddRange(during);
            allCampaignCombined.AddRange(after);

            allCampaignCombined = allCampaignCombined.OrderBy(o => o.Key).ToList();

            MarketingTrackerReportReturnData results = new MarketingTrackerReportReturnData();

            // Every nested table and graph object is created before the first map call, so each
            // mapper is handed non-null containers to write into.
            results.topGraphData = new MarketingTrackerReportTopGraphData();
            results.topTableData = new MarketingTrackerReportTopTableData();
            results.topTableData.visitorCount = new TopTableVisitorCount();
            results.topTableData.turnInRate = new TopTableTurnInRate();
            results.topTableData.visitDuration = new TopTableVisitDuration();
            results.topTableData.returningRate = new TopTableReturningRate();
            results.topTableData.salesConv = new TopTableSalesConv();
            results.graphData = new MarketingTrackerReportGraphData();
            results.graphData.visitorCount = new MarketingTrackerReportGraphDataVisitor();
            results.graphData.turnInRate = new MarketingTrackerReportGraphDataTurnInRate();
            results.graphData.visitDuration = new MarketingTrackerReportGraphDataVisitDuration();
            results.graphData.returningRate = new MarketingTrackerReportGraphDataReturningCust();
            results.graphData.salesConv = new MarketingTrackerReportGraphDataSalesConv();

            results.bottomTableData = new MarketingTrackerReportBottomTableData();
            results.bottomTableData.DataRow = new List<MarketingTrackerReportBottomTableDataRow>();
            // Each map call receives and returns the same results instance. Top table mappers get
            // the flat previous-period rows, graph mappers get the previous window grouped by day,
            // and the bottom table runs last with the initiatives.
            results = mapTopGraphData(before, during, after, results);
            results = mapTopTableDataVisitorCount(before, during, after, results, prevCampaignData);
            results = mapTopTableDataTurnInRate(before, during, after, results, prevCampaignData);
            results = mapTopTableDataVisitDuration(before, during, after, results, prevCampaignData);
            results = mapTopTableDataReturningRate(before, during, after, results, prevCampaignData);
            results = mapTopTableDataSalesConv(before, during, after, results, prevCampaignData);
            results = mapGraphDataVisitorCount(allCampaignCombined, before, during, after, results, prevCampaignFullPeriodData);
            results = mapGraphDataTurnInRate(allCampaignCombined, before, during, after, results, prevCampaignFullPeriodData);
            results = mapGraphDataVisitDuration(allCampaignCombined, before, during, after, results, prevCampaignFullPeriodData);
            results = mapGraphDataReturningRate(allCampaignCombined, before, during, after, results, prevCampaignFullPeriodData);
            results = mapGraphDataSalesConv(allCampaignCombined, before, during, after, results, prevCampaignFullPeriodData);
            results = mapBottomTableData(allBranches, beforeCampaignDataByBranch, thisCampaignDataByBranch, results, prevCampaignData, Inititatives);

            return results;
        }

        public MarketingTrackerReportReturnData mapBottomTableData(List<FFBranch> allBranches, List<FFBranchSummaryDailyReport> beforeCampaignDataByBranch, List<FFBranchSummaryDailyReport> thisCampaignDataByBranch, MarketingTrackerReportReturnData results, List<FFBranchSummaryDailyReport> prevCampaignData, List<int> initiatives)
        {
            // Rows are appended in allBranches order, one per branch.
            foreach (FFBranch b in allBranches)
            {
                // Status starts as Success and can only be downgraded to Failed.
                string thisStatus = "Success";
                List<FFBranchSummaryDailyReport> beforeBranch = beforeCampaignDataByBranch.FindAll(f => f.BranchId == b.ID);
                List<FFBranchSummaryDailyReport> thisBranch = thisCampaignDataByBranch.FindAll(f => f.BranchId == b.ID);
                // Enumerable.Average throws on an empty sequence, so each average falls back to 0
                // when a branch has no rows in that period.
                bool beforeHasVal = beforeBranch.Count() > 0;
                bool thisHasVal = thisBranch.Count() > 0;
                double TurnInRateBefore = beforeHasVal ? beforeBranch.Average(s => s.TurnInRate) : 0;
                double TurnInRateThis = thisHasVal ? thisBranch.Average(s => s.TurnInRate) : 0;
                double VisitDurationBefore = beforeHasVal ? beforeBranch.Average(s => s.AverageDwellTime) : 0;
                double VisitDurationThis = thisHasVal ? thisBranch.Average(s => s.AverageDwellTime) : 0;
                // Customer averages are rounded to int by Convert.ToInt32, which rounds halves to
                // even: an average of 2.5 becomes 2 and 3.5 becomes 4.
                int newVS1 = beforeHasVal ? Convert.ToInt32(beforeBranch.Average(a => a.NewCustomer)) : 0;
                int weeklyVS1 = beforeHasVal ? Convert.ToInt32(beforeBranch.Average(a => a.WeeklyCustomer)) : 0;
                int newVS2 = thisHasVal ? Convert.ToInt32(thisBranch.Average(a => a.NewCustomer)) : 0;
                int weeklyVS2 = thisHasVal ? Convert.ToInt32(thisBranch.Average(a => a.WeeklyCustomer)) : 0;
                // ReturningRateBefore and ReturningRateThis average SalesConversion. They drive
                // initiative 2 and the SalesConv columns, while the ReturningRate column comes
                // from the rounded customer counts above.
                double ReturningRateBefore = beforeHasVal ? beforeBranch.Average(s => s.SalesConversion) : 0;
                double ReturningRateThis = thisHasVal ? thisBranch.Average(s => s.SalesConversion) : 0;
                // SalesConvPrev averages over every branch's previous-period rows, not only this
                // branch's.
                double SalesConvPrev = prevCampaignData.Count() > 0 ? prevCampaignData.Average(s => s.SalesConversion) : 0;
                List<FFBranchSummaryDailyReport> prevBranch = prevCampaignData.FindAll(f => f.BranchId == b.ID);

                // Each selected initiative needs a strict rise, or the branch fails: 1 checks
                // total ValueIn, 3 checks total SalesAmount and 2 checks average SalesConversion.
                // A tie fails, for example 120 visitors before and 120 during. A branch with no
                // rows in either period compares 0 with 0 and fails any chosen check, and with no
                // initiatives selected it stays Success.
                if (initiatives.Contains(1))
                {
                    if (thisBranch.Sum(s => s.ValueIn) <= beforeBranch.Sum(s => s.ValueIn))
                    {
                        thisStatus = "Failed";
                    }
                }
                if (initiatives.Contains(3))
                {
                    if (thisBranch.Sum(s => s.SalesAmount) <= beforeBranch.Sum(s => s.SalesAmount))
                    {
                        thisStatus = "Failed";
                    }
                }
                if (initiatives.Contains(2))
                {
                    if (ReturningRateThis <= ReturningRateBefore)
                    {
                        thisStatus = "Failed";
                    }
                }

                // thisCampaign compares the campaign with the equal-length stretch just before it.
                // lastCampaign compares it with this branch's previous-period totals, except
                // SalesConv, which is measured against the all-branch SalesConvPrev.
                results.bottomTableData.DataRow.Add(new MarketingTrackerReportBottomTableDataRow()
                {
                    Sites = b.BranchName,
                    StoreCode = b.BranchCode,
                    thisCampaign = new tableThisCampaign()
                    {
                        VisitorCount = Utility.calculatePercentageChanges(beforeBranch.Sum(s => s.ValueIn), thisBranch.Sum(s => s.ValueIn)),
                        TurnInRate = Utility.calculatePercentageChanges(TurnInRateBefore, TurnInRateThis),
                        VisitDuration = Utility.calculatePercentageChanges(VisitDurationBefore, VisitDurationThis),
                        ReturningRate = Utility.calculatePercentageChanges(Utility.calculateReturningRate(newVS1, weeklyVS1), Utility.calculateReturningRate(newVS2, weeklyVS2)),
                        SalesValue = Utility.calculatePercentageChanges(beforeBranch.Sum(s => s.SalesAmount), thisBranch.Sum(s => s.SalesAmount)),
                        SalesConv = Utility.calculatePercentageChanges(ReturningRateBefore, ReturningRateThis),
                        Status = thisStatus
                    },
                    lastCampaign = new tableLastCampaign()
                    {
                        VisitorCount = Utility.calculatePercentageChanges(Convert.ToDouble(prevBranch.Sum(s => s.ValueIn)), Convert.ToDouble(thisBranch.Sum(s => s.ValueIn))),
                        SalesValue = Utility.calculatePercentageChanges(Convert.ToDouble(prevBranch.Sum(s => s.SalesAmount)), Convert.ToDouble(thisBranch.Sum(s => s.SalesAmount))),
                        SalesConv = Utility.calculatePercentageChanges(SalesConvPrev, ReturningRateThis)
                    }
                });
            }
            // results is changed in place and also returned, which keeps the chained assignment in
            // mapMarketingTrackerReportData working.
            return results;
        }
    }
}
