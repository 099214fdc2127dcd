/*
 * Collects report and page heading texts behind static properties whose names match, one for one,
 * the Language.Resources.Language members they read. Each getter evaluates on every access, so a
 * caller sees the value that member returns at that moment, and the class keeps no copy of its
 * own.
 */
using System.Web;

namespace TormeTo.Helper
{
    public static class LanguageTitle
    {
        /// <summary>
        /// Because each property name equals its resource member name here, a search for either
        /// finds both. A key renamed in the resource class breaks only the right-hand side here,
        /// and callers keep compiling as long as the property name stays.
        /// </summary>
        public static string Title_TodaysTotalVisitors => Language.Resources.Language.Title_TodaysTotalVisitors;
        public static string Title_Last7DaysTotalVisitors => Language.Resources.Language.Title_Last7DaysTotalVisitors;
        public static string Title_TodaysAverageFootfall => Language.Resources.Language.Title_TodaysAverageFootfall;
        public static string Title_CompanyFootfallSummary => Language.Resources.Language.Title_CompanyFootfallSummary;
        /// <summary>
        /// Counts in names such as Top5 and 10BestPerformingStores are part of the key only, and
        /// nothing here limits how many rows a report shows. Changing that number means changing
        /// the report logic and the heading text separately.
        /// </summary>
        public static string Title_Top5VisitorCounts => Language.Resources.Language.Title_Top5VisitorCounts;
        public static string Title_Top5SalesConversion => Language.Resources.Language.Title_Top5SalesConversion;
        public static string Title_VisitorCountsByHour => Language.Resources.Language.Title_VisitorCountsByHour;
        public static string Title_CompanyMarketingEffectivenessReports => Language.Resources.Language.Title_CompanyMarketingEffectivenessReports;
        public static string Title_FirmwareUpgradeAnalysis => Language.Resources.Language.Title_FirmwareUpgradeAnalysis;
        public static string Title_MonthlyReport => Language.Resources.Language.Title_MonthlyReport;
        public static string Title_SiteSalesConversionWeeklyReport => Language.Resources.Language.Title_SiteSalesConversionWeeklyReport;
        public static string Title_SiteWeeklyHeatmap => Language.Resources.Language.Title_SiteWeeklyHeatmap;
        public static string Title_InStoreAnalytic => Language.Resources.Language.Title_InStoreAnalytic;
        public static string Title_FloorPlan => Language.Resources.Language.Title_FloorPlan;
        public static string Title_HeatmapMetrics => Language.Resources.Language.Title_HeatmapMetrics;
        public static string Title_IssueTracker => Language.Resources.Language.Title_IssueTracker;
        public static string Title_DataIntegrity => Language.Resources.Language.Title_DataIntegrity;
        public static string Title_FirmwareUpdate => Language.Resources.Language.Title_FirmwareUpdate;
        public static string Title_DataArrangementFormat => Language.Resources.Language.Title_DataArrangementFormat;
        public static string Title_AllocateToSite => Language.Resources.Language.Title_AllocateToSite;
        public static string Title_ReplaceCounter => Language.Resources.Language.Title_ReplaceCounter;
        public static string Title_10BestPerformingStores => Language.Resources.Language.Title_10BestPerformingStores;
        public static string Title_10WorstPerformingStores => Language.Resources.Language.Title_10WorstPerformingStores;
        public static string Title_OpeningAndClosingTimeAnalysis => Language.Resources.Language.Title_OpeningAndClosingTimeAnalysis;
        public static string Title_VerificationFileList => Language.Resources.Language.Title_VerificationFileList;
    }
}
