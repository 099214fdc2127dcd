using TormeTo.ViewModel;

namespace TormeTo.Helper
{
    /// <summary>
    /// Turns the experience-centre report's weekly rows into the rows its weekly trend graphs and
    /// campaign table are bound to; the Denominator forms scale visitor counts by the axis
    /// denominator (TelerikUtility.CheckValueDenominator), as the graphs' label format expects.
    /// </summary>
    public static class TelerikWeeklyConverters
    {
        /// <summary>A week of the 52-week trend, with the campaign that started in it (or none).</summary>
        public static BranchSummaryDailyReportViewModel TelerikBranchSummaryReportViewModel_Weekly(this WeeklyData week, MarketingTrackerDataViewModel campaign)
        {
            return new BranchSummaryDailyReportViewModel()
            {
                ValueDateTime = week.Date,
                ValueIn = week.ValueIn,
                SalesConversion = week.SalesConversion,
                SalesAmount = week.SalesAmount,
                TransactionCount = week.TransactionCount,
                LessThan15mins = week.LessThan15mins,
                Between15Till30mins = week.Between15Till30mins,
                LargerThan30mins = week.LargerThan30mins,
                Week = week.Week.ToString(),
                WeekCount = week.Week,
                WeekString = week.WeekString,
                CampaignName = campaign == null ? "" : campaign.Name,
                hasCampaign = campaign == null ? 0 : 1,
                markerColorCode = campaign == null ? 0 : campaign.markerColorCode,
            };
        }

        /// <summary>A copy of a weekly row with its visitor count divided by the denominator.</summary>
        public static BranchSummaryDailyReportViewModel TelerikDenominatorBranchSummaryReportViewModel_Weekly(this BranchSummaryDailyReportViewModel week, long denominator)
        {
            return new BranchSummaryDailyReportViewModel()
            {
                ValueDateTime = week.ValueDateTime,
                ValueIn = week.ValueIn,
                ValueInDouble = (double)week.ValueIn / denominator,
                SalesConversion = week.SalesConversion,
                Week = week.Week,
                WeekCount = week.WeekCount,
                WeekString = week.WeekString,
                CampaignName = week.CampaignName,
                hasCampaign = week.hasCampaign,
                markerColorCode = week.markerColorCode,
            };
        }

        /// <summary>A campaign's row of the site-trend table; its visitor count divided by the denominator.</summary>
        public static BranchSummaryDailyReportViewModel TelerikMarketingTrackerDenominatorViewModel_Weekly(this MarketingTrackerDataViewModel campaign, long denominator)
        {
            return new BranchSummaryDailyReportViewModel()
            {
                CampaignName = campaign.Name,
                CampaignDuration = campaign.startDate.ToString("dd/MM/yyyy") + " - " + campaign.endDate.ToString("dd/MM/yyyy"),
                CampaignValueIn = campaign.valueIn,
                ValueInDouble = (double)campaign.valueIn / denominator,
                CampaignSalesAmount = campaign.salesAmount,
                CampaignSalesAmountDiff = campaign.salesBy,
                CampaignSalesConversion = campaign.salesConversion,
                CampaignSalesConversionDiff = campaign.salesConversionBy,
                hasCampaign = 1,
                markerColorCode = campaign.markerColorCode,
            };
        }
    }
}
