/*
 * Supplies the display text for the site daily heatmap report. Each static property forwards to
 * one member of Language.Resources.Language, evaluated on every read with nothing cached. The
 * entry set closely mirrors HeatmapWeeklyReport: both read Title_InStoreAnalytic,
 * Metrics_FloorPlan, the passer-by, engagement and dwell-time metrics, and the same status
 * messages. The main difference is the page title and the ROI passer-by and engaged-customer
 * labels.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static and field-free, so reads need no setup and have no required order.
    /// </summary>
    public static class HeatmapDailyReport
    {
        /// <summary>
        /// The page title is the only Title_ entry that differs from HeatmapWeeklyReport.
        /// InStoreAnalytic on the next property is shared by both.
        /// </summary>
        public static string HeatmapDailyReport_SiteDailyHeatmap
        {
            get
            {
                return Language.Resources.Language.Title_SiteDailyHeatmap;
            }
        }
        public static string HeatmapDailyReport_InStoreAnalytic
        {
            get
            {
                return Language.Resources.Language.Title_InStoreAnalytic;
            }
        }
        /// <summary>
        /// Metrics_FloorPlan is the same entry FloorPlanConfiguration_FloorPlan and
        /// HeatmapWeeklyReport_FloorPlan return.
        /// </summary>
        public static string HeatmapDailyReport_FloorPlan
        {
            get
            {
                return Language.Resources.Language.Metrics_FloorPlan;
            }
        }
        public static string HeatmapDailyReport_HeatmapMetrics
        {
            get
            {
                return Language.Resources.Language.Metrics_HeatmapMetrics;
            }
        }
        public static string HeatmapDailyReport_PasserBy
        {
            get
            {
                return Language.Resources.Language.Metrics_PasserBy;
            }
        }
        public static string HeatmapDailyReport_EngagedCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_EngagedCustomer;
            }
        }
        public static string HeatmapDailyReport_DwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_DwellTime;
            }
        }
        /// <summary>
        /// DailyPasserBy, DailyEngagedCustomer and HourlyPasserBy are chart labels distinct from
        /// the plain PasserBy and EngagedCustomer entries above, though the weekly report returns
        /// the same three.
        /// </summary>
        public static string HeatmapDailyReport_DailyPasserBy
        {
            get
            {
                return Language.Resources.Language.Metrics_DailyPasserBy;
            }
        }
        public static string HeatmapDailyReport_DailyEngagedCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_DailyEngagedCustomer;
            }
        }
        public static string HeatmapDailyReport_Engaged
        {
            get
            {
                return Language.Resources.Language.Metrics_Engaged;
            }
        }
        public static string HeatmapDailyReport_HourlyPasserBy
        {
            get
            {
                return Language.Resources.Language.Metrics_HourlyPasserBy;
            }
        }
        /// <summary>
        /// The toggle hint is a Tooltips_ entry. CounterLiveviewScreenshot at the end of the class
        /// is a separate Others_ entry, so the hint and the label can be worded apart.
        /// </summary>
        public static string HeatmapDailyReport_ClickToToggleCounterLiveViewScreenshot
        {
            get
            {
                return Language.Resources.Language.Tooltips_ClickToToggleCounterLiveViewScreenshot;
            }
        }
        public static string HeatmapDailyReport_PleaseWait
        {
            get
            {
                return Language.Resources.Language.Message_PleaseWait;
            }
        }
        public static string HeatmapDailyReport_Updating
        {
            get
            {
                return Language.Resources.Language.Message_Updating;
            }
        }
        /// <summary>
        /// Updated and UpdateFailed are generic Message_ entries, unlike the floor-plan specific
        /// update texts in FloorPlanConfiguration.
        /// </summary>
        public static string HeatmapDailyReport_Updated
        {
            get
            {
                return Language.Resources.Language.Message_Updated;
            }
        }
        public static string HeatmapDailyReport_Success
        {
            get
            {
                return Language.Resources.Language.Others_Success;
            }
        }
        public static string HeatmapDailyReport_UpdateFailed
        {
            get
            {
                return Language.Resources.Language.Message_UpdateFailed;
            }
        }
        /// <summary>
        /// Reads Message_Failed, whereas FloorPlanConfiguration_Failed reads Others_Failed. The two
        /// are different entries.
        /// </summary>
        public static string HeatmapDailyReport_Failed
        {
            get
            {
                return Language.Resources.Language.Message_Failed;
            }
        }
        /// <summary>
        /// ROIPasserBy and ROIEngagedCustomer are what this daily report uses. HeatmapWeeklyReport
        /// uses the DailyROI entries in their place.
        /// </summary>
        public static string HeatmapDailyReport_ROIPasserBy
        {
            get
            {
                return Language.Resources.Language.Metrics_ROIPasserBy;
            }
        }
        public static string HeatmapDailyReport_ROIEngagedCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_ROIEngagedCustomer;
            }
        }
        /// <summary>
        /// ROIDwellTime appears here and in the weekly report but not in HeatmapAnalyticDetails,
        /// which has only the average form.
        /// </summary>
        public static string HeatmapDailyReport_ROIDwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_ROIDwellTime;
            }
        }
        public static string HeatmapDailyReport_AverageROIDwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_AverageROIDwellTime;
            }
        }
        public static string HeatmapDailyReport_AverageDwellTime
        {
            get
            {
                return Language.Resources.Language.Metrics_AverageDwellTime;
            }
        }
        public static string HeatmapDailyReport_ROIEngaged
        {
            get
            {
                return Language.Resources.Language.Metrics_ROIEngaged;
            }
        }
        public static string HeatmapDailyReport_min
        {
            get
            {
                return Language.Resources.Language.Time_min;
            }
        }
        public static string HeatmapDailyReport_Percentage
        {
            get
            {
                return Language.Resources.Language.Metrics_Percentage;
            }
        }
        /// <summary>
        /// The only ErrorMessage_ entry in this class. HeatmapWeeklyReport_Noinformationisavailable
        /// returns the same text.
        /// </summary>
        public static string HeatmapDailyReport_Noinformationisavailable
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Noinformationisavailable;
            }
        }
        public static string HeatmapDailyReport_Options
        {
            get
            {
                return Language.Resources.Language.Others_Options;
            }
        }
        public static string HeatmapDailyReport_CounterLiveviewScreenshot
        {
            get
            {
                return Language.Resources.Language.Others_CounterLiveviewScreenshot;
            }
        }
    }
}
