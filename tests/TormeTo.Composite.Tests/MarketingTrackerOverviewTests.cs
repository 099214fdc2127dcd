using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;
using Xunit;

namespace TormeTo.Composite.Tests
{
    /// <summary>
    /// The marketing tracker's campaign overview (FensaTixController.GetMarketingTrackerData):
    /// FFCompositeService.ProcessMarketingTrackerCampaignOverviewDataAsync on a branch's daily rows.
    /// </summary>
    public class MarketingTrackerOverviewTests
    {
        static readonly DateTime CampaignStart = new DateTime(2024, 3, 4), CampaignEnd = new DateTime(2024, 3, 8);

        static List<MarketingTrackerDataViewModel> Overview(List<BranchSummaryDailyReportViewModel> daily, DateTime endDate)
        {
            // Made without its field initialisers: HttpRuntime would replace this process's configuration.
            var service = (FFCompositeService)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(FFCompositeService));
            var campaign = new MarketingTrackerReport { ID = 1, companyID = 1, Name = "Spring", startDate = CampaignStart, endDate = CampaignEnd };
            // The display range holds no campaign start, so no chart position is looked up.
            return service.ProcessMarketingTrackerCampaignOverviewDataAsync(new List<MarketingTrackerReport> { campaign }, daily,
                new List<BranchSummaryDailyReportViewModel>(), new DateTime(2024, 1, 1), endDate,
                new DateTime(2024, 1, 1), new DateTime(2024, 1, 8), DayOfWeek.Monday).Result;
        }

        [Fact]
        public void AnEndedCampaignInItsPostWindowShowsTheMeanDailyConversion()
        {
            var daily = Enumerable.Range(0, 5).Select(i => new BranchSummaryDailyReportViewModel { ValueDateTime = CampaignStart.AddDays(i), SalesConversion = 10 + 10 * i }).ToList();

            var campaign = Overview(daily, new DateTime(2024, 3, 10)).Single();

            Assert.False(campaign.isResultReady);
            Assert.False(campaign.isOngoing);
            Assert.Equal(30, campaign.salesConversion, 6);
        }

        [Fact]
        public void AFinishedCampaignWithNoDailyRowsShowsZero()
        {
            var campaign = Overview(new List<BranchSummaryDailyReportViewModel>(), new DateTime(2024, 3, 20)).Single();

            Assert.True(campaign.isResultReady);
            Assert.Equal(0, campaign.salesConversion);
        }
    }
}
