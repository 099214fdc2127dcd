/*
 * Supplies the display text for the per-counter heatmap detail view. Each static property returns
 * one member of Language.Resources.Language, fetched again on every read with no caching or logic
 * of its own. Most metric labels here, such as PasserBy, EngagedCustomer, DwellTime and the ROI
 * variants, are the same entries the daily and weekly heatmap report helpers return, so one text
 * change reaches all three.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static with no fields: there is nothing to initialise and properties can be read in any
    /// order.
    /// </summary>
    public static class HeatmapAnalyticDetails
    {
        public static string HeatmapAnalyticDetails_CounterHeatmapDailyDetail
        {
            get
            {
                return Language.Resources.Language.Title_CounterHeatmapDailyDetail;
            }
        }
        public static string HeatmapAnalyticDetails_HeatmapDetails
        {
            get
            {
                return Language.Resources.Language.Title_HeatmapDetails;
            }
        }
        public static string HeatmapAnalyticDetails_CounterHeatmapMetrics
        {
            get
            {
                return Language.Resources.Language.Metrics_CounterHeatmapMetrics;
            }
        }
        /// <summary>
        /// Hour reads a Time_ entry, and min below reads Time_min. These are the only time-unit
        /// labels in this class.
        /// </summary>
        public static string HeatmapAnalyticDetails_Hour
        {
            get
            {
                return Language.Resources.Language.Time_Hour;
            }
        }
        public static string HeatmapAnalyticDetails_EngagedCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_EngagedCustomer;
            }
        }
        public static string HeatmapAnalyticDetails_VisitorCount
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitorCount;
            }
        }
        public static string HeatmapAnalyticDetails_PasserBy
        {
            get
            {
                return Language.Resources.Language.Metrics_PasserBy;
            }
        }
        public static string HeatmapAnalyticDetails_DwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_DwellTime;
            }
        }
        public static string HeatmapAnalyticDetails_AverageDwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_AverageDwellTime;
            }
        }
        /// <summary>
        /// The lower-case property name mirrors Time_min. HeatmapDailyReport_min and
        /// HeatmapWeeklyReport_min return the same entry.
        /// </summary>
        public static string HeatmapAnalyticDetails_min
        {
            get
            {
                return Language.Resources.Language.Time_min;
            }
        }
        public static string HeatmapAnalyticDetails_Engaged
        {
            get
            {
                return Language.Resources.Language.Metrics_Engaged;
            }
        }
        public static string HeatmapAnalyticDetails_Percentage
        {
            get
            {
                return Language.Resources.Language.Metrics_Percentage;
            }
        }
        /// <summary>
        /// The ROI labels are entries separate from the plain PasserBy, EngagedCustomer,
        /// AverageDwellTime and Engaged labels above. A screen showing both kinds reads two
        /// properties, and the texts can be changed independently.
        /// </summary>
        public static string HeatmapAnalyticDetails_ROIPasserBy
        {
            get
            {
                return Language.Resources.Language.Metrics_ROIPasserBy;
            }
        }
        public static string HeatmapAnalyticDetails_ROIEngagedCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_ROIEngagedCustomer;
            }
        }
        public static string HeatmapAnalyticDetails_AverageROIDwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_AverageROIDwellTime;
            }
        }
        public static string HeatmapAnalyticDetails_ROIEngaged
        {
            get
            {
                return Language.Resources.Language.Metrics_ROIEngaged;
            }
        }
        /// <summary>
        /// This is the only Message_ entry in this class; all the others are Title_, Metrics_,
        /// Time_ or Others_.
        /// </summary>
        public static string HeatmapAnalyticDetails_CounterLiveViewNotUploadedToServerYet
        {
            get
            {
                return Language.Resources.Language.Message_CounterLiveViewNotUploadedToServerYet;
            }
        }
        /// <summary>
        /// Others_Options is also returned by the Options properties of HeatmapDailyReport,
        /// HeatmapWeeklyReport and MarketingTracker.
        /// </summary>
        public static string HeatmapAnalyticDetails_Options
        {
            get
            {
                return Language.Resources.Language.Others_Options;
            }
        }
    }
}
