/*
 * Supplies the display text for the marketing tracker report page. Each static property returns
 * one member of Language.Resources.Language on every read, with nothing cached. Most entries here
 * are also returned by MarketingTracker, so those texts change on both pages together.
 */
namespace TormeTo.Helper
{
    public static class MarketingTrackerReportPage
    {
        public static string MarketingTrackerReportPage_CampaignName
        {
            get
            {
                return Language.Resources.Language.Message_CampaignName;
            }
        }
        public static string MarketingTrackerReportPage_CampaignPeriod
        {
            get
            {
                return Language.Resources.Language.Message_CampaignPeriod;
            }
        }
        public static string MarketingTrackerReportPage_AllocatedBudget
        {
            get
            {
                return Language.Resources.Language.Others_AllocatedBudget;
            }
        }
        public static string MarketingTrackerReportPage_SelectSite
        {
            get
            {
                return Language.Resources.Language.Message_SelectSite;
            }
        }
        public static string MarketingTrackerReportPage_ComparisonInitiative
        {
            get
            {
                return Language.Resources.Language.Others_ComparisonInitiative;
            }
        }
        public static string MarketingTrackerReportPage_PleaseSelectOneSite
        {
            get
            {
                return Language.Resources.Language.Others_PleaseSelectOneSite;
            }
        }
        /// <summary>
        /// BackToList is read by no other helper here.
        /// </summary>
        public static string MarketingTrackerReportPage_BackToList
        {
            get
            {
                return Language.Resources.Language.Others_BackToList;
            }
        }
        /// <summary>
        /// Reads Others_SaveChanges, while FloorPlanConfiguration_SaveChanges reads
        /// Message_SaveChanges, so the two save labels are independent entries.
        /// </summary>
        public static string MarketingTrackerReportPage_SaveChanges
        {
            get
            {
                return Language.Resources.Language.Others_SaveChanges;
            }
        }
    }
}
