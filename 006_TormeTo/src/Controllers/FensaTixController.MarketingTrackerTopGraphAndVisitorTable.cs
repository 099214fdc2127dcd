/*
 * Fills the visitor, sales-value and conversion figures of one shared
 * MarketingTrackerReportReturnData from report rows grouped by a long key into before, during and
 * after periods. Both methods change the passed results object and return that same object.
 * mapTopGraphData sets the during-period totals, per-group series and change figures.
 * mapTopTableDataVisitorCount sets per-period visitor averages, the changes between periods and a
 * comparison with an earlier campaign. Each group is first reduced to its sum, so counts and
 * averages are over groups rather than rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using TormeTo.Models;
using TormeTo.Helper;
using Newtonsoft.Json;
using System.Dynamic;
using Quartz;
using Quartz.Impl;
using Quartz.Core;
using Quartz.Impl.AdoJobStore;
using Quartz.Impl.Calendar;
using Telerik.Reporting.Services.WebApi;
using System.Data.Entity.SqlServer;
using NReco.VideoInfo;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        public ViewModel.MarketingTrackerReportReturnData mapTopGraphData(
            List<IGrouping<long, FFBranchSummaryDailyReport>> before, 
            List<IGrouping<long, FFBranchSummaryDailyReport>> during, 
            List<IGrouping<long, FFBranchSummaryDailyReport>> after, 
            ViewModel.MarketingTrackerReportReturnData results)
        {
            // Each during group is summed first and then the group sums are added, so during
            // groups summing ValueIn to 10, 20 and 31 give a totalVisitor of 61.
            results.topGraphData.totalVisitor = during.Select(s =>
             s.Sum(ss => ss.ValueIn)).Sum();

            // The spline arrays hold one per-group sum in the order of the during list, so the
            // same groups give [10, 20, 31].
            results.topGraphData.totalVisitorSpline = during.Select(s =>
             s.Sum(ss => ss.ValueIn)).ToArray();

            // Each change figure is computed from period totals converted to double, with the
            // before total passed first.
            results.topGraphData.totalVisitorChanges = Utility.calculatePercentageChanges(
                Convert.ToDouble(before.Select(s => s.Sum(ss => ss.ValueIn)).Sum()),
                Convert.ToDouble(during.Select(s => s.Sum(ss => ss.ValueIn)).Sum())
            );

            results.topGraphData.totalSalesValue = Math.Round(during.Select(s =>
             s.Sum(ss => ss.SalesAmount)).Sum(), 2);

            results.topGraphData.totalSalesValSpline = during.Select(s =>
             s.Sum(ss => ss.SalesAmount)).ToArray();

            results.topGraphData.totalSalesValChanges = Utility.calculatePercentageChanges(
                Convert.ToDouble(before.Select(s => s.Sum(ss => ss.SalesAmount)).Sum()),
                Convert.ToDouble(during.Select(s => s.Sum(ss => ss.SalesAmount)).Sum())
            );

            // The Count check keeps Average from throwing on an empty sequence, so an empty during
            // list gives 0. Group sums of 10, 20 and 31 give an average of 20.33.
            results.topGraphData.totalSalesConversion = (during.Select(s =>
             s.Sum(ss => ss.SalesConversion)).Count() > 0 ? Math.Round(during.Select(s =>
             s.Sum(ss => ss.SalesConversion)).Average(), 2) : 0);

            results.topGraphData.totalSalesConvSpline = during.Select(s =>
             s.Sum(ss => ss.SalesConversion)).ToArray();

            // The headline conversion value is an average, but this change compares summed
            // conversion across the two periods.
            results.topGraphData.totalSalesConvChanges = Utility.calculatePercentageChanges(
                Convert.ToDouble(before.Select(s => s.Sum(ss => ss.SalesConversion)).Sum()),
                Convert.ToDouble(during.Select(s => s.Sum(ss => ss.SalesConversion)).Sum())
            );
            return results;
        }

        public ViewModel.MarketingTrackerReportReturnData mapTopTableDataVisitorCount(
            List<IGrouping<long, FFBranchSummaryDailyReport>> before,
            List<IGrouping<long, FFBranchSummaryDailyReport>> during, 
            List<IGrouping<long, FFBranchSummaryDailyReport>> after, 
            ViewModel.MarketingTrackerReportReturnData results, List<FFBranchSummaryDailyReport> prevCampaignData)
        {
            // Each period average is over per-group ValueIn totals and is rounded to two places.
            // It is 0 when that period has no groups.
            double _average_before_campaign = (before.Select(s => s.Sum(ss => ss.ValueIn)).Count() > 0 ? Math.Round(before.Select(s => s.Sum(ss => ss.ValueIn)).Average(), 2) : 0);
            double _average_during_campaign = (during.Select(s => s.Sum(ss => ss.ValueIn)).Count() > 0 ? Math.Round(during.Select(s => s.Sum(ss => ss.ValueIn)).Average(), 2) : 0);
            double _average_after_campaign = (after.Select(s => s.Sum(ss => ss.ValueIn)).Count() > 0 ? Math.Round(after.Select(s => s.Sum(ss => ss.ValueIn)).Average(), 2) : 0);

            // Convert.ToInt32 rounds half to even, so 12.5 becomes 12 and 13.5 becomes 14.
            results.topTableData.visitorCount.avgBeforeCampaign = Convert.ToInt32(_average_before_campaign);
            results.topTableData.visitorCount.avgDuringCampaign = Convert.ToInt32(_average_during_campaign);
            results.topTableData.visitorCount.avgAfterCampaign = Convert.ToInt32(_average_after_campaign);

            // These changes use the two-decimal averages, not the integers stored above. Before is
            // passed against during here, and during against after on the next line.
            results.topTableData.visitorCount.percentDuringCampaign = Utility.calculatePercentageChanges(_average_before_campaign, _average_during_campaign);
            results.topTableData.visitorCount.percentAfterCampaign = Utility.calculatePercentageChanges(_average_during_campaign, _average_after_campaign);

            // Compares the total of the prevCampaignData rows, which are not grouped, with the
            // grouped total of the during period.
            results.topTableData.visitorCount.campaignCompared = Utility.calculatePercentageChanges(Convert.ToDouble(prevCampaignData.Sum(s => s.ValueIn)), Convert.ToDouble(
            during.Select(s => s.Sum(ss => ss.ValueIn)).Sum()));

            return results;
        }
    }
}
