/*
 * Supplies the display text for the marketing tracker pages: campaign lists, filters, date
 * validation and sales and footfall metrics. Each static property forwards to one member of
 * Language.Resources.Language, read again on every access with no logic of its own. Some property
 * names do not match the entry they read: Site returns Message_SelectSite,
 * PleaseSelectAtLeast1Sites returns Others_PleaseSelectOneSite, and Title returns
 * Title_MarketingOverview. Go by the right-hand side when tracing a text. Several campaign labels
 * are the same entries MarketingTrackerReportPage returns.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static and field-free; there is no state to set up and no order in which properties must be
    /// read.
    /// </summary>
    public static class MarketingTracker
    {
        /// <summary>
        /// DeleteReport and ViewReport are Message_ entries, while the shorter View action further
        /// down reads Others_View.
        /// </summary>
        public static string MarketingTracker_DeleteReport
        {
            get
            {
                return Language.Resources.Language.Message_DeleteReport;
            }
        }
        public static string MarketingTracker_ViewReport
        {
            get
            {
                return Language.Resources.Language.Message_ViewReport;
            }
        }

        /// <summary>
        /// Returns Others_PleaseSelectOneSite, the same entry as
        /// MarketingTrackerReportPage_PleaseSelectOneSite, so both pages show one shared text
        /// whatever the property name says.
        /// </summary>
        public static string MarketingTracker_PleaseSelectAtLeast1Sites
        {
            get
            {
                return Language.Resources.Language.Others_PleaseSelectOneSite;
            }
        }

        /// <summary>
        /// The end-date and start-date required texts are separate Message_ entries.
        /// InvalidDateRange, between them, comes from the ErrorMessage_ category instead.
        /// </summary>
        public static string MarketingTracker_EndDateIsRequired
        {
            get
            {
                return Language.Resources.Language.Message_EndDateIsRequired;
            }
        }

        /// <summary>
        /// The property keeps the to1 suffix of the entry it reads, so searching for to1 finds both
        /// ends.
        /// </summary>
        public static string MarketingTracker_to1
        {
            get
            {
                return Language.Resources.Language.Others_to1;
            }
        }

        public static string MarketingTracker_InvalidDateRange
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_InvalidDateRange;
            }
        }

        public static string MarketingTracker_StartDateIsRequired
        {
            get
            {
                return Language.Resources.Language.Message_StartDateIsRequired;
            }
        }

        public static string MarketingTracker_Options
        {
            get
            {
                return Language.Resources.Language.Others_Options;
            }
        }

        public static string MarketingTracker_Select
        {
            get
            {
                return Language.Resources.Language.Others_Select;
            }
        }

        public static string MarketingTracker_View
        {
            get
            {
                return Language.Resources.Language.Others_View;
            }
        }

        /// <summary>
        /// Footfall, Sales and SalesConversion are Metrics_ entries. The Traffic and SalesValue
        /// metrics further down are separate entries, not aliases of these.
        /// </summary>
        public static string MarketingTracker_Footfall
        {
            get
            {
                return Language.Resources.Language.Metrics_Footfall;
            }
        }

        public static string MarketingTracker_Sales
        {
            get
            {
                return Language.Resources.Language.Metrics_Sales;
            }
        }

        public static string MarketingTracker_SalesConversion
        {
            get
            {
                return Language.Resources.Language.Metrics_SalesConversion;
            }
        }

        public static string MarketingTracker_Year
        {
            get
            {
                return Language.Resources.Language.Others_Year;
            }
        }

        public static string MarketingTracker_Apply
        {
            get
            {
                return Language.Resources.Language.Others_Apply;
            }
        }

        /// <summary>
        /// CampaignName and CampaignPeriod read the same Message_ entries that
        /// MarketingTrackerReportPage returns. CampaignDate is used by this class only.
        /// </summary>
        public static string MarketingTracker_CampaignName
        {
            get
            {
                return Language.Resources.Language.Message_CampaignName;
            }
        }

        public static string MarketingTracker_CampaignDate
        {
            get
            {
                return Language.Resources.Language.Message_CampaignDate;
            }
        }

        public static string MarketingTracker_CreatedDate
        {
            get
            {
                return Language.Resources.Language.Others_CreatedDate;
            }
        }

        /// <summary>
        /// SalesBy and FootfallBy are Others_ entries, separate from the Tooltips_ formula texts
        /// near the end of the class.
        /// </summary>
        public static string MarketingTracker_SalesBy
        {
            get
            {
                return Language.Resources.Language.Others_SalesBy;
            }
        }

        public static string MarketingTracker_FootfallBy
        {
            get
            {
                return Language.Resources.Language.Others_FootfallBy;
            }
        }

        public static string MarketingTracker_Budget
        {
            get
            {
                return Language.Resources.Language.Others_Budget;
            }
        }

        public static string MarketingTracker_CampaignPeriod
        {
            get
            {
                return Language.Resources.Language.Message_CampaignPeriod;
            }
        }

        /// <summary>
        /// AllocatedBudget is shared with MarketingTrackerReportPage, while Budget above is an
        /// entry this class alone returns.
        /// </summary>
        public static string MarketingTracker_AllocatedBudget
        {
            get
            {
                return Language.Resources.Language.Others_AllocatedBudget;
            }
        }

        /// <summary>
        /// Although named Site, this property returns Message_SelectSite, the same entry as
        /// MarketingTrackerReportPage_SelectSite.
        /// </summary>
        public static string MarketingTracker_Site
        {
            get
            {
                return Language.Resources.Language.Message_SelectSite;
            }
        }

        public static string MarketingTracker_ComparisonInitiative
        {
            get
            {
                return Language.Resources.Language.Others_ComparisonInitiative;
            }
        }

        public static string MarketingTracker_Traffic
        {
            get
            {
                return Language.Resources.Language.Metrics_Traffic;
            }
        }

        public static string MarketingTracker_SalesValue
        {
            get
            {
                return Language.Resources.Language.Metrics_SalesValue;
            }
        }

        public static string MarketingTracker_Add
        {
            get
            {
                return Language.Resources.Language.Others_Add;
            }
        }

        public static string MarketingTracker_Cancel
        {
            get
            {
                return Language.Resources.Language.Others_Cancel;
            }
        }

        public static string MarketingTracker_OngoingCampaign
        {
            get
            {
                return Language.Resources.Language.Others_OngoingCampaign;
            }
        }

        /// <summary>
        /// Histories and History, a few properties below, are separate Others_ entries.
        /// </summary>
        public static string MarketingTracker_Histories
        {
            get
            {
                return Language.Resources.Language.Others_Histories;
            }
        }

        public static string MarketingTracker_CampaignList
        {
            get
            {
                return Language.Resources.Language.Others_CampaignList;
            }
        }

        /// <summary>
        /// Title and PageTitle further down read two different entries, Title_MarketingOverview and
        /// Title_MarketingTracker, so they can show different headings.
        /// </summary>
        public static string MarketingTracker_Title
        {
            get
            {
                return Language.Resources.Language.Title_MarketingOverview;
            }
        }

        public static string MarketingTracker_CreateNewCampaign
        {
            get
            {
                return Language.Resources.Language.Others_CreateNewCampaign;
            }
        }

        public static string MarketingTracker_History
        {
            get
            {
                return Language.Resources.Language.Others_History;
            }
        }

        /// <summary>
        /// The two formula texts are Tooltips_ entries, the only ones in this class.
        /// </summary>
        public static string MarketingTracker_SalesFormula
        {
            get
            {
                return Language.Resources.Language.Tooltips_SalesFormula;
            }
        }

        public static string MarketingTracker_FootfallFormula
        {
            get
            {
                return Language.Resources.Language.Tooltips_FootfallFormula;
            }
        }

        /// <summary>
        /// PastCampaign reads a Title_ entry. The empty-state texts NoOngoingCampaign and
        /// NoPastCampaign at the end are Message_ entries.
        /// </summary>
        public static string MarketingTracker_PastCampaign
        {
            get
            {
                return Language.Resources.Language.Title_PastCampaign;
            }
        }

        public static string MarketingTracker_PageTitle
        {
            get
            {
                return Language.Resources.Language.Title_MarketingTracker;
            }
        }
        public static string MarketingTracker_NoOngoingCampaign
        {
            get
            {
                return Language.Resources.Language.Message_NoOngoingCampaign;
            }
        }
        public static string MarketingTracker_NoPastCampaign
        {
            get
            {
                return Language.Resources.Language.Message_NoPastCampaign;
            }
        }
    }
}
