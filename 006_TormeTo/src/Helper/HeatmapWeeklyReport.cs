/*
 * Supplies the display text for the site weekly heatmap report. Each static property returns one
 * member of Language.Resources.Language, read afresh every time with no logic or state in between.
 * Most entries match HeatmapDailyReport, so shared texts change on both reports together. This
 * class differs in its page title and in using DailyROIPasserBy and DailyROIEngagedCustomer
 * instead of the plain ROI labels. It also adds three messages, Plugin, NotFound and
 * MaybeItWasNotRegistered, that no other helper here returns.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static with no fields; properties may be read in any order and need no initialisation.
    /// </summary>
    public static class HeatmapWeeklyReport
    {
        /// <summary>
        /// Title_SiteWeeklyHeatmap is the one title that separates this report from the daily one;
        /// InStoreAnalytic is common to both.
        /// </summary>
        public static string HeatmapWeeklyReport_SiteWeeklyHeatmap
        {
            get
            {
                return Language.Resources.Language.Title_SiteWeeklyHeatmap;
            }
        }
        public static string HeatmapWeeklyReport_InStoreAnalytic
        {
            get
            {
                return Language.Resources.Language.Title_InStoreAnalytic;
            }
        }
        public static string HeatmapWeeklyReport_FloorPlan
        {
            get
            {
                return Language.Resources.Language.Metrics_FloorPlan;
            }
        }
        public static string HeatmapWeeklyReport_HeatmapMetrics
        {
            get
            {
                return Language.Resources.Language.Metrics_HeatmapMetrics;
            }
        }
        public static string HeatmapWeeklyReport_PasserBy
        {
            get
            {
                return Language.Resources.Language.Metrics_PasserBy;
            }
        }
        public static string HeatmapWeeklyReport_EngagedCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_EngagedCustomer;
            }
        }
        public static string HeatmapWeeklyReport_DwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_DwellTime;
            }
        }
        /// <summary>
        /// The daily and hourly chart labels are the same entries the daily report returns, even
        /// though this report covers a week.
        /// </summary>
        public static string HeatmapWeeklyReport_DailyPasserBy
        {
            get
            {
                return Language.Resources.Language.Metrics_DailyPasserBy;
            }
        }
        public static string HeatmapWeeklyReport_DailyEngagedCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_DailyEngagedCustomer;
            }
        }
        public static string HeatmapWeeklyReport_Engaged
        {
            get
            {
                return Language.Resources.Language.Metrics_Engaged;
            }
        }
        public static string HeatmapWeeklyReport_HourlyPasserBy
        {
            get
            {
                return Language.Resources.Language.Metrics_HourlyPasserBy;
            }
        }
        /// <summary>
        /// The toggle hint and the CounterLiveviewScreenshot label at the end of the class come
        /// from different categories, Tooltips_ and Others_.
        /// </summary>
        public static string HeatmapWeeklyReport_ClickToToggleCounterLiveViewScreenshot
        {
            get
            {
                return Language.Resources.Language.Tooltips_ClickToToggleCounterLiveViewScreenshot;
            }
        }
        public static string HeatmapWeeklyReport_PleaseWait
        {
            get
            {
                return Language.Resources.Language.Message_PleaseWait;
            }
        }
        public static string HeatmapWeeklyReport_Updating
        {
            get
            {
                return Language.Resources.Language.Message_Updating;
            }
        }
        public static string HeatmapWeeklyReport_Updated
        {
            get
            {
                return Language.Resources.Language.Message_Updated;
            }
        }
        public static string HeatmapWeeklyReport_Success
        {
            get
            {
                return Language.Resources.Language.Others_Success;
            }
        }
        public static string HeatmapWeeklyReport_UpdateFailed
        {
            get
            {
                return Language.Resources.Language.Message_UpdateFailed;
            }
        }
        /// <summary>
        /// Message_Failed, as in HeatmapDailyReport, not the Others_Failed entry
        /// FloorPlanConfiguration reads.
        /// </summary>
        public static string HeatmapWeeklyReport_Failed
        {
            get
            {
                return Language.Resources.Language.Message_Failed;
            }
        }
        /// <summary>
        /// The two DailyROI labels take the place of the ROIPasserBy and ROIEngagedCustomer entries
        /// that HeatmapDailyReport and HeatmapAnalyticDetails return. Renaming or removing them
        /// affects only this class among the helpers here.
        /// </summary>
        public static string HeatmapWeeklyReport_DailyROIPasserBy
        {
            get
            {
                return Language.Resources.Language.Metrics_DailyROIPasserBy;
            }
        }
        public static string HeatmapWeeklyReport_DailyROIEngagedCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_DailyROIEngagedCustomer;
            }
        }
        /// <summary>
        /// ROIDwellTime and AverageROIDwellTime are separate entries, so the total and average ROI
        /// dwell labels can be worded independently.
        /// </summary>
        public static string HeatmapWeeklyReport_ROIDwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_ROIDwellTime;
            }
        }
        public static string HeatmapWeeklyReport_AverageDwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_AverageDwellTime;
            }
        }
        public static string HeatmapWeeklyReport_AverageROIDwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_AverageROIDwellTime;
            }
        }
        /// <summary>
        /// Time_min is also the unit label returned by the daily report and the analytic details
        /// helper.
        /// </summary>
        public static string HeatmapWeeklyReport_min
        {
            get
            {
                return Language.Resources.Language.Time_min;
            }
        }
        public static string HeatmapWeeklyReport_ROIEngaged
        {
            get
            {
                return Language.Resources.Language.Metrics_ROIEngaged;
            }
        }
        public static string HeatmapWeeklyReport_Percentage
        {
            get
            {
                return Language.Resources.Language.Metrics_Percentage;
            }
        }
        /// <summary>
        /// Shared with HeatmapDailyReport_Noinformationisavailable through the same ErrorMessage_
        /// entry.
        /// </summary>
        public static string HeatmapWeeklyReport_Noinformationisavailable
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Noinformationisavailable;
            }
        }
        public static string HeatmapWeeklyReport_Options
        {
            get
            {
                return Language.Resources.Language.Others_Options;
            }
        }
        public static string HeatmapWeeklyReport_CounterLiveviewScreenshot
        {
            get
            {
                return Language.Resources.Language.Others_CounterLiveviewScreenshot;
            }
        }
        /// <summary>
        /// Plugin, NotFound and MaybeItWasNotRegistered are three independent entries. Nothing here
        /// joins them, so a caller that wants one sentence must put them together itself, in
        /// whatever order it needs.
        /// </summary>
        public static string HeatmapWeeklyReport_Plugin
        {
            get
            {
                return Language.Resources.Language.Message_Plugin;
            }
        }
        public static string HeatmapWeeklyReport_NotFound
        {
            get
            {
                return Language.Resources.Language.Message_NotFound;
            }
        }
        public static string HeatmapWeeklyReport_MaybeItWasNotRegistered
        {
            get
            {
                return Language.Resources.Language.Message_MaybeItWasNotRegistered;
            }
        }
    }
}
