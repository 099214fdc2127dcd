namespace Language.Resources {
    public partial class Language {
        
        /// <summary>
        ///   Looks up a localized string similar to  Issue Tracker.
        /// </summary>
        public static string Title_IssueTracker {
            get {
                return ResourceManager.GetString("Title_IssueTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Knowledge Center.
        /// </summary>
        public static string Title_KnowledgeCenter {
            get {
                return ResourceManager.GetString("Title_KnowledgeCenter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Last 30 Days Trend.
        /// </summary>
        public static string Title_Last30DaysTrend {
            get {
                return ResourceManager.GetString("Title_Last30DaysTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last 7 Days Total Visitor.
        /// </summary>
        public static string Title_Last7DaysTotalVisitors {
            get {
                return ResourceManager.GetString("Title_Last7DaysTotalVisitors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last Week Same Day Total Visitor.
        /// </summary>
        public static string Title_LastWeekSameDayTotalVisitors {
            get {
                return ResourceManager.GetString("Title_LastWeekSameDayTotalVisitors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall Daily Report.
        /// </summary>
        public static string Title_MallDailyReport {
            get {
                return ResourceManager.GetString("Title_MallDailyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall Monthly Report.
        /// </summary>
        public static string Title_MallMonthlyReport {
            get {
                return ResourceManager.GetString("Title_MallMonthlyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall Reports.
        /// </summary>
        public static string Title_MallReports {
            get {
                return ResourceManager.GetString("Title_MallReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Marketing Overview.
        /// </summary>
        public static string Title_MarketingOverview {
            get {
                return ResourceManager.GetString("Title_MarketingOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Marketing Tracker.
        /// </summary>
        public static string Title_MarketingTracker {
            get {
                return ResourceManager.GetString("Title_MarketingTracker", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monthly Data Per Area Tag.
        /// </summary>
        public static string Title_MonthlyDataPerAreaTag {
            get {
                return ResourceManager.GetString("Title_MonthlyDataPerAreaTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monthly Overview.
        /// </summary>
        public static string Title_MonthlyOverview {
            get {
                return ResourceManager.GetString("Title_MonthlyOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monthly Report.
        /// </summary>
        public static string Title_MonthlyReport {
            get {
                return ResourceManager.GetString("Title_MonthlyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monthly SiteSummary.
        /// </summary>
        public static string Title_MonthlySiteSummary {
            get {
                return ResourceManager.GetString("Title_MonthlySiteSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monthly Traffic Corridors.
        /// </summary>
        public static string Title_MonthlyTrafficCorridors {
            get {
                return ResourceManager.GetString("Title_MonthlyTrafficCorridors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monthly Traffic Counters.
        /// </summary>
        public static string Title_MonthlyTrafficCounters {
            get {
                return ResourceManager.GetString("Title_MonthlyTrafficCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opening Closing Time Analysis.
        /// </summary>
        public static string Title_OpeningAndClosingTimeAnalysis {
            get {
                return ResourceManager.GetString("Title_OpeningAndClosingTimeAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overall Site Summary.
        /// </summary>
        public static string Title_OverallSiteSummary {
            get {
                return ResourceManager.GetString("Title_OverallSiteSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Past Campaign.
        /// </summary>
        public static string Title_PastCampaign {
            get {
                return ResourceManager.GetString("Title_PastCampaign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path Tracking Hourly.
        /// </summary>
        public static string Title_PathTrackingHourly {
            get {
                return ResourceManager.GetString("Title_PathTrackingHourly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Path Tracking Report.
        /// </summary>
        public static string Title_PathTrackingReport {
            get {
                return ResourceManager.GetString("Title_PathTrackingReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Product.
        /// </summary>
        public static string Title_Product {
            get {
                return ResourceManager.GetString("Title_Product", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Product List.
        /// </summary>
        public static string Title_ProductList {
            get {
                return ResourceManager.GetString("Title_ProductList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Replace Counter.
        /// </summary>
        public static string Title_ReplaceCounter {
            get {
                return ResourceManager.GetString("Title_ReplaceCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Sales File Format.
        /// </summary>
        public static string Title_SalesFileFormat {
            get {
                return ResourceManager.GetString("Title_SalesFileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Saving.
        /// </summary>
        public static string Title_Saving {
            get {
                return ResourceManager.GetString("Title_Saving", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Select Floor Plan.
        /// </summary>
        public static string Title_SelectFloorPlan {
            get {
                return ResourceManager.GetString("Title_SelectFloorPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Site Performance Overview.
        /// </summary>
        public static string Title_ShoppingMallOverview {
            get {
                return ResourceManager.GetString("Title_ShoppingMallOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Daily Heatmap.
        /// </summary>
        public static string Title_SiteDailyHeatmap {
            get {
                return ResourceManager.GetString("Title_SiteDailyHeatmap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Sales Conversion Weekly Report.
        /// </summary>
        public static string Title_SiteSalesConversionWeeklyReport {
            get {
                return ResourceManager.GetString("Title_SiteSalesConversionWeeklyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Trend Analysis.
        /// </summary>
        public static string Title_SiteTrendAnalysis {
            get {
                return ResourceManager.GetString("Title_SiteTrendAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Weekly Heatmap.
        /// </summary>
        public static string Title_SiteWeeklyHeatmap {
            get {
                return ResourceManager.GetString("Title_SiteWeeklyHeatmap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  System Notification.
        /// </summary>
        public static string Title_SystemNotification {
            get {
                return ResourceManager.GetString("Title_SystemNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Telerik Report Template.
        /// </summary>
        public static string Title_TelerikReportTemplate {
            get {
                return ResourceManager.GetString("Title_TelerikReportTemplate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today&apos;s Average Footfall.
        /// </summary>
        public static string Title_TodaysAverageFootfall {
            get {
                return ResourceManager.GetString("Title_TodaysAverageFootfall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today&apos;s Hourly Footfall Trend.
        /// </summary>
        public static string Title_TodaysHourlyFootfallTrend {
            get {
                return ResourceManager.GetString("Title_TodaysHourlyFootfallTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Today&apos;s Total Visitor.
        /// </summary>
        public static string Title_TodaysTotalVisitors {
            get {
                return ResourceManager.GetString("Title_TodaysTotalVisitors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top 5 Sales Conversion.
        /// </summary>
        public static string Title_Top5SalesConversion {
            get {
                return ResourceManager.GetString("Title_Top5SalesConversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top 5 Visitor Counts.
        /// </summary>
        public static string Title_Top5VisitorCounts {
            get {
                return ResourceManager.GetString("Title_Top5VisitorCounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Traffic FlowAnalysis.
        /// </summary>
        public static string Title_TrafficFlowAnalysis {
            get {
                return ResourceManager.GetString("Title_TrafficFlowAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Upload Floor Plan {0}.
        /// </summary>
        public static string Title_UploadFloorPlan {
            get {
                return ResourceManager.GetString("Title_UploadFloorPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Verification File List.
        /// </summary>
        public static string Title_VerificationFileList {
            get {
                return ResourceManager.GetString("Title_VerificationFileList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visitor Counts By Hour.
        /// </summary>
        public static string Title_VisitorCountsByHour {
            get {
                return ResourceManager.GetString("Title_VisitorCountsByHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visitor Count Target.
        /// </summary>
        public static string Title_VisitorCountTarget {
            get {
                return ResourceManager.GetString("Title_VisitorCountTarget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Walled Garden WiFi.
        /// </summary>
        public static string Title_WalledGardenWifi {
            get {
                return ResourceManager.GetString("Title_WalledGardenWifi", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly Data Per Area Tag.
        /// </summary>
        public static string Title_WeeklyDataPerAreaTag {
            get {
                return ResourceManager.GetString("Title_WeeklyDataPerAreaTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly Footfall Trend.
        /// </summary>
        public static string Title_WeeklyFootfallTrend {
            get {
                return ResourceManager.GetString("Title_WeeklyFootfallTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly Overview.
        /// </summary>
        public static string Title_WeeklyOverview {
            get {
                return ResourceManager.GetString("Title_WeeklyOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly Traffic Corridors.
        /// </summary>
        public static string Title_WeeklyTrafficCorridors {
            get {
                return ResourceManager.GetString("Title_WeeklyTrafficCorridors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wi-Fi Interface Configuration.
        /// </summary>
        public static string Title_WiFiInterfaceConfiguration {
            get {
                return ResourceManager.GetString("Title_WiFiInterfaceConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone Analysis Summary.
        /// </summary>
        public static string Title_ZoneAnalysisSummary {
            get {
                return ResourceManager.GetString("Title_ZoneAnalysisSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone Analytic Daily Report.
        /// </summary>
        public static string Title_ZoneAnalyticDailyReport {
            get {
                return ResourceManager.GetString("Title_ZoneAnalyticDailyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone Configuration.
        /// </summary>
        public static string Title_ZoneConfiguration {
            get {
                return ResourceManager.GetString("Title_ZoneConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone Counter Allocation.
        /// </summary>
        public static string Title_ZoneCounterAllocation {
            get {
                return ResourceManager.GetString("Title_ZoneCounterAllocation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone Daily Report.
        /// </summary>
        public static string Title_ZoneDailyReport {
            get {
                return ResourceManager.GetString("Title_ZoneDailyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can set the email scheduler from here for daily/ weekly /monthly basis for different report.
        /// </summary>
        public static string Tooltips_AddScheduledTT {
            get {
                return ResourceManager.GetString("Tooltips_AddScheduledTT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid operating hour.
        /// </summary>
        public static string Tooltips_AlertInvalidOperatingHour {
            get {
                return ResourceManager.GetString("Tooltips_AlertInvalidOperatingHour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average hourly number of visitors in weekdays and weekends.
        /// </summary>
        public static string Tooltips_AverageHourlyNumberOfVisitorsInWeekdaysAndWeekends {
            get {
                return ResourceManager.GetString("Tooltips_AverageHourlyNumberOfVisitorsInWeekdaysAndWeekends", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average hourly number of visitors in weekdays and weekends in past three weeks and the selected week (Saturday, Sunday and public holiday also consider weekend).
        /// </summary>
        public static string Tooltips_Averagehourlynumberofvisitorsinweekdaysandweekendsinpastthreeweeksandtheselectedweek {
            get {
                return ResourceManager.GetString("Tooltips_Averagehourlynumberofvisitorsinweekdaysandweekendsinpastthreeweeksandthes" +
                        "electedweek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average hourly outside traffic.
        /// </summary>
        public static string Tooltips_AverageHourlyOutsideTraffic {
            get {
                return ResourceManager.GetString("Tooltips_AverageHourlyOutsideTraffic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average hourly sales volume and number of visitors.
        /// </summary>
        public static string Tooltips_AverageHourlySalesVolumeAndNumberOfVisitors {
            get {
                return ResourceManager.GetString("Tooltips_AverageHourlySalesVolumeAndNumberOfVisitors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average hourly turn in rate.
        /// </summary>
        public static string Tooltips_AverageHourlyTurnInRate {
            get {
                return ResourceManager.GetString("Tooltips_AverageHourlyTurnInRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average hourly visitors Monday to Friday.
        /// </summary>
        public static string Tooltips_AveragehourlyvisitorsMondaytoFriday {
            get {
                return ResourceManager.GetString("Tooltips_AveragehourlyvisitorsMondaytoFriday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average hourly visitors Saturday and Sunday.
        /// </summary>
        public static string Tooltips_AveragehourlyvisitorsSaturdayandSunday {
            get {
                return ResourceManager.GetString("Tooltips_AveragehourlyvisitorsSaturdayandSunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average number of people passing by Monday to Friday in the past 3 weeks.
        /// </summary>
        public static string Tooltips_AveragenumberofpeoplepassingMondaytoFriday {
            get {
                return ResourceManager.GetString("Tooltips_AveragenumberofpeoplepassingMondaytoFriday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average number of people passing by Saturday and Sunday in the past 3 weeks.
        /// </summary>
        public static string Tooltips_AveragenumberofpeoplepassingSaturdayandSunday {
            get {
                return ResourceManager.GetString("Tooltips_AveragenumberofpeoplepassingSaturdayandSunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average percent of visitors Monday to Friday.
        /// </summary>
        public static string Tooltips_AveragepercentofvisitorsMondaytoFriday {
            get {
                return ResourceManager.GetString("Tooltips_AveragepercentofvisitorsMondaytoFriday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average percent of visitors Saturday and Sunday.
        /// </summary>
        public static string Tooltips_AveragepercentofvisitorsSaturdayandSunday {
            get {
                return ResourceManager.GetString("Tooltips_AveragepercentofvisitorsSaturdayandSunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average time of visit in minutes.
        /// </summary>
        public static string Tooltips_Averagetimeofvisitinminutes {
            get {
                return ResourceManager.GetString("Tooltips_Averagetimeofvisitinminutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average visit time in mins.
        /// </summary>
        public static string Tooltips_Averagevisittimeinmins {
            get {
                return ResourceManager.GetString("Tooltips_Averagevisittimeinmins", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bandwidth.
        /// </summary>
        public static string Tooltips_bandwidth {
            get {
                return ResourceManager.GetString("Tooltips_bandwidth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Branch compare with last week.
        /// </summary>
        public static string Tooltips_BranchesCompareWithLastWeek {
            get {
                return ResourceManager.GetString("Tooltips_BranchesCompareWithLastWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cable Issues.
        /// </summary>
        public static string Tooltips_CableIssues {
            get {
                return ResourceManager.GetString("Tooltips_CableIssues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculator.
        /// </summary>
        public static string Tooltips_Calculator {
            get {
                return ResourceManager.GetString("Tooltips_Calculator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot Improve Further.
        /// </summary>
        public static string Tooltips_CannotImproveFurther {
            get {
                return ResourceManager.GetString("Tooltips_CannotImproveFurther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changes Between last week and this week.
        /// </summary>
        public static string Tooltips_ChangesBetweenLastweekAndThisWeek {
            get {
                return ResourceManager.GetString("Tooltips_ChangesBetweenLastweekAndThisWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///Click on counter to plot position on Floor Plan.
        /// </summary>
        public static string Tooltips_ClickOnCounterToPlotPositionOnFloorPlan {
            get {
                return ResourceManager.GetString("Tooltips_ClickOnCounterToPlotPositionOnFloorPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click on floor plan to go straight to the floor plan.
        /// </summary>
        public static string Tooltips_ClickOnTheFloorPlanToGoStraightToTheFloorPlan {
            get {
                return ResourceManager.GetString("Tooltips_ClickOnTheFloorPlanToGoStraightToTheFloorPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to toggle counter Live View screenshot.
        /// </summary>
        public static string Tooltips_ClickToToggleCounterLiveViewScreenshot {
            get {
                return ResourceManager.GetString("Tooltips_ClickToToggleCounterLiveViewScreenshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click to view counter Live View screenshot.
        /// </summary>
        public static string Tooltips_ClickViewCounterLiveViewScreenshot {
            get {
                return ResourceManager.GetString("Tooltips_ClickViewCounterLiveViewScreenshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company Code.
        /// </summary>
        public static string Tooltips_CompanyCode {
            get {
                return ResourceManager.GetString("Tooltips_CompanyCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It is the number of human traffic that had passing in front of the counter. .
        /// </summary>
        public static string Tooltips_CompanyDailyReportVisitorCount {
            get {
                return ResourceManager.GetString("Tooltips_CompanyDailyReportVisitorCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company wide daily report is show the information in overview form. For those outlets, SC report is not meaningful and is not shown in this report..
        /// </summary>
        public static string Tooltips_CompanyDailySCReportTitle {
            get {
                return ResourceManager.GetString("Tooltips_CompanyDailySCReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company ID.
        /// </summary>
        public static string Tooltips_CompanyID {
            get {
                return ResourceManager.GetString("Tooltips_CompanyID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 
        ///Use weekly company-wide SC traffic profile to have overview of traffic profile with labour standard.
        ///.
        /// </summary>
        public static string Tooltips_CompanyWeeklySCTrafficProfile {
            get {
                return ResourceManager.GetString("Tooltips_CompanyWeeklySCTrafficProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company wide weekly report is show in overview form. For those outlets, SC report is not meaningful and is not shown in this report.
        ///.
        /// </summary>
        public static string Tooltips_CompanyWideWeeklyReportTitle {
            get {
                return ResourceManager.GetString("Tooltips_CompanyWideWeeklyReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure email server.
        /// </summary>
        public static string Tooltips_ConfigureEmailServer {
            get {
                return ResourceManager.GetString("Tooltips_ConfigureEmailServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The reports sent through email is only sent to users in corresponding user group.
        ///.
        /// </summary>
        public static string Tooltips_ConfigureUserGroupForReport {
            get {
                return ResourceManager.GetString("Tooltips_ConfigureUserGroupForReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure your report to specific user group. User is able to configure your user access right.
        ///.
        /// </summary>
        public static string Tooltips_ConfigureYourReportToSpecificUserGroup {
            get {
                return ResourceManager.GetString("Tooltips_ConfigureYourReportToSpecificUserGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Configure your user access right..
        /// </summary>
        public static string Tooltips_Configureyouruseraccessright {
            get {
                return ResourceManager.GetString("Tooltips_Configureyouruseraccessright", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Control Panel.
        /// </summary>
        public static string Tooltips_ControlPanel {
            get {
                return ResourceManager.GetString("Tooltips_ControlPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter marked for reverification.
        /// </summary>
        public static string Tooltips_CounterMarkedForReverification {
            get {
                return ResourceManager.GetString("Tooltips_CounterMarkedForReverification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country used for map display.
        /// </summary>
        public static string Tooltips_Countryusedformapdisplay {
            get {
                return ResourceManager.GetString("Tooltips_Countryusedformapdisplay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer Feedback(Filled) + FensaTix Feedback(Not Filled).
        /// </summary>
        public static string Tooltips_CustomerFeedbackFilledFensaTixFeedbackNotFilled {
            get {
                return ResourceManager.GetString("Tooltips_CustomerFeedbackFilledFensaTixFeedbackNotFilled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to customers return in the past 7 days.
        /// </summary>
        public static string Tooltips_customerreturninginthepast7days {
            get {
                return ResourceManager.GetString("Tooltips_customerreturninginthepast7days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer To Resolve.
        /// </summary>
        public static string Tooltips_CustomerToResolve {
            get {
                return ResourceManager.GetString("Tooltips_CustomerToResolve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily Average Footfall.
        /// </summary>
        public static string Tooltips_DailyAverageFootfall {
            get {
                return ResourceManager.GetString("Tooltips_DailyAverageFootfall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily percentage of returning customer for this week.
        /// </summary>
        public static string Tooltips_Dailypercentageofreturningcustomerforthisweek {
            get {
                return ResourceManager.GetString("Tooltips_Dailypercentageofreturningcustomerforthisweek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to daily percent of spending visitors.
        /// </summary>
        public static string Tooltips_Dailypercentofspendingvisitors {
            get {
                return ResourceManager.GetString("Tooltips_Dailypercentofspendingvisitors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily sales conversion for all sites and branch wise.
        ///.
        /// </summary>
        public static string Tooltips_DailyStoreSalesConversionReportTitle {
            get {
                return ResourceManager.GetString("Tooltips_DailyStoreSalesConversionReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily sum visitor all site.
        /// </summary>
        public static string Tooltips_DailySumVisitorAllSite {
            get {
                return ResourceManager.GetString("Tooltips_DailySumVisitorAllSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dashboard.
        /// </summary>
        public static string Tooltips_Dashboard {
            get {
                return ResourceManager.GetString("Tooltips_Dashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to We will synthesize the data generated in one day and complete data aggregation at 4 am on the next day..
        /// </summary>
        public static string Tooltips_DataAggregationHappenAt4amDaily {
            get {
                return ResourceManager.GetString("Tooltips_DataAggregationHappenAt4amDaily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Format.
        /// </summary>
        public static string Tooltips_DataFormat {
            get {
                return ResourceManager.GetString("Tooltips_DataFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to System will retrieve the latest version of files based on the imported date. For example, if you have 3 files and all of them are imported on 5/7/2017 with the following name: 1.xls, 2.xls and 3.xls, only 3.xls will be retrieved where it is the latest file retrieved from the following date format..
        /// </summary>
        public static string Tooltips_Datainserteddescription {
            get {
                return ResourceManager.GetString("Tooltips_Datainserteddescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The data start from 4:00 am in the datetime style..
        /// </summary>
        public static string Tooltips_DateDescription {
            get {
                return ResourceManager.GetString("Tooltips_DateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date/Time Format.
        /// </summary>
        public static string Tooltips_DateTimeFormat {
            get {
                return ResourceManager.GetString("Tooltips_DateTimeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default user groups cannot be deleted.
        /// </summary>
        public static string Tooltips_DefaultUserGroupsCannotBeDeleted {
            get {
                return ResourceManager.GetString("Tooltips_DefaultUserGroupsCannotBeDeleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device cannot boot up .
        /// </summary>
        public static string Tooltips_DeviceCannotBootUp {
            get {
                return ResourceManager.GetString("Tooltips_DeviceCannotBootUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device is working fine for people counting.
        /// </summary>
        public static string Tooltips_DeviceIsWorking {
            get {
                return ResourceManager.GetString("Tooltips_DeviceIsWorking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Domains.
        /// </summary>
        public static string Tooltips_Domains {
            get {
                return ResourceManager.GetString("Tooltips_Domains", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download selected file as ZIP.
        /// </summary>
        public static string Tooltips_DownloadSelectedFileAsZIP {
            get {
                return ResourceManager.GetString("Tooltips_DownloadSelectedFileAsZIP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download speed.
        /// </summary>
        public static string Tooltips_DownloadSpeed {
            get {
                return ResourceManager.GetString("Tooltips_DownloadSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Email Scheduler.
        /// </summary>
        public static string Tooltips_EmailSchedulerTitle {
            get {
                return ResourceManager.GetString("Tooltips_EmailSchedulerTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Example.
        /// </summary>
        public static string Tooltips_Example {
            get {
                return ResourceManager.GetString("Tooltips_Example", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expected increase in footfall.
        /// </summary>
        public static string Tooltips_ExpectedIncreaseInFootfall {
            get {
                return ResourceManager.GetString("Tooltips_ExpectedIncreaseInFootfall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can have more than 1 email address and you can separate the email address to more than 1 with “,” (for example, a@gmail.com, b@gmail.com, c@gmail.com).
        /// </summary>
        public static string Tooltips_ExportCenterEmailLabel {
            get {
                return ResourceManager.GetString("Tooltips_ExportCenterEmailLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can download selected site universal data according to different date range..
        /// </summary>
        public static string Tooltips_ExportDataBySelected {
            get {
                return ResourceManager.GetString("Tooltips_ExportDataBySelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Export History Log.
        /// </summary>
        public static string Tooltips_ExportHistoryLog {
            get {
                return ResourceManager.GetString("Tooltips_ExportHistoryLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FFC investigating.
        /// </summary>
        public static string Tooltips_FFCInvestigating {
            get {
                return ResourceManager.GetString("Tooltips_FFCInvestigating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can import for six different data which are universal data, weather data, customer feedback data, historical weekly data, calendar info and others..
        /// </summary>
        public static string Tooltips_FileFormat {
            get {
                return ResourceManager.GetString("Tooltips_FileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fill in the LED light colour.
        /// </summary>
        public static string Tooltips_FillInTheLEDLightColor {
            get {
                return ResourceManager.GetString("Tooltips_FillInTheLEDLightColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fine-tune the counter accuracy setting.
        /// </summary>
        public static string Tooltips_Finetunethecounteraccuracysetting {
            get {
                return ResourceManager.GetString("Tooltips_Finetunethecounteraccuracysetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FensaTix Feedback(Filled) + Customer Feedback(Not Filled).
        /// </summary>
        public static string Tooltips_FensaTixFeedbackFilledCustomerFeedbackNotFilled {
            get {
                return ResourceManager.GetString("Tooltips_FensaTixFeedbackFilledCustomerFeedbackNotFilled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Footfall formula.
        /// </summary>
        public static string Tooltips_FootfallFormula {
            get {
                return ResourceManager.GetString("Tooltips_FootfallFormula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For setting operating hour of this branch.
        /// </summary>
        public static string Tooltips_forsettingoperatinghourofthisbranch {
            get {
                return ResourceManager.GetString("Tooltips_forsettingoperatinghourofthisbranch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Gateway.
        /// </summary>
        public static string Tooltips_Gateway {
            get {
                return ResourceManager.GetString("Tooltips_Gateway", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On the &apos;Analytic&apos; window, you can do comparison on the counters in different areas and so as for each of the sites. You can choose the categories such as hourly or weekly to analyse the data..
        /// </summary>
        public static string Tooltips_HelperAnalytics {
            get {
                return ResourceManager.GetString("Tooltips_HelperAnalytics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On the &apos;Company-wide daily report&apos; window, it will display all the total visitor count in overview form. On the second row, it is showing you the hourly average footfall, hourly visitor count. On the third row, it is showing you the traffic flow and 7 days average trend..
        /// </summary>
        public static string Tooltips_HelperCompanyDailyReport {
            get {
                return ResourceManager.GetString("Tooltips_HelperCompanyDailyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On the &apos;Site opening and closing time analysis&apos; window, you can see the first and last visitors of each day in a given week. You will also be able to show the first and last visitors on weekdays and weekend..
        /// </summary>
        public static string Tooltips_HelperCompanyTimeAnalysis {
            get {
                return ResourceManager.GetString("Tooltips_HelperCompanyTimeAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On the &apos;Control panel&apos; window, you can manage the settings of the counters, maps, domains and e-mail addresses. As an administrator, user can add a new counter and new map. In domain part, user can enable and disable the camera counter, which means that in case user only install fensatix, user will only have access to fensatix. E-mail address allow you to add, edit and delete the e-mail addresses to receive notifications like invalid setting, etc. .
        /// </summary>
        public static string Tooltips_HelperControlPanel {
            get {
                return ResourceManager.GetString("Tooltips_HelperControlPanel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On the &apos;Footfall Summary&apos; window, it shows the total counts for last 7 days and this month on visitor counts, visitor counts by hour. On visitor counts by hour, the data indicator is based on last visitor&apos;s percentage..
        /// </summary>
        public static string Tooltips_HelperFootfallSummary {
            get {
                return ResourceManager.GetString("Tooltips_HelperFootfallSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On the &apos;Site daily report&apos; window, it displays the total visitor count, hourly footfall trend, 7 days average trend and hourly visitor count and percentage of visitor from Monday to Friday and hourly sales conversion from Monday to Friday. You can select a site to view the detailed information..
        /// </summary>
        public static string Tooltips_HelperSiteDailyReport {
            get {
                return ResourceManager.GetString("Tooltips_HelperSiteDailyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On the &apos;Site time comparison&apos; window, user can compare the data with last day or previous week/month..
        /// </summary>
        public static string Tooltips_HelperSiteTimeComparison {
            get {
                return ResourceManager.GetString("Tooltips_HelperSiteTimeComparison", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to On the &apos;Store daily report&apos; window, it displays the total visitor count, hourly footfall trend, 7 days average trend and hourly visitor count and percentage of visitor from Saturday to Sunday and hourly sales conversion from Saturday to Sunday. You can select a branch to view the detailed information..
        /// </summary>
        public static string Tooltips_HelperStoreDailyReport {
            get {
                return ResourceManager.GetString("Tooltips_HelperStoreDailyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hourly average of outside traffic.
        /// </summary>
        public static string Tooltips_HourlyAverageOfOutsideTraffic {
            get {
                return ResourceManager.GetString("Tooltips_HourlyAverageOfOutsideTraffic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hourly average of turn in rate.
        /// </summary>
        public static string Tooltips_HourlyAverageOfTurnInRate {
            get {
                return ResourceManager.GetString("Tooltips_HourlyAverageOfTurnInRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hourly average percent of spending visitors for Saturday and Sunday.
        /// </summary>
        public static string Tooltips_HourlyaveragepercentofspendingvisitorsforSaturdayandSunday {
            get {
                return ResourceManager.GetString("Tooltips_HourlyaveragepercentofspendingvisitorsforSaturdayandSunday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hourly average percent of spending visitors from Monday to Friday.
        /// </summary>
        public static string Tooltips_HourlyaveragepercentofspendingvisitorsfromMondaytoFriday {
            get {
                return ResourceManager.GetString("Tooltips_HourlyaveragepercentofspendingvisitorsfromMondaytoFriday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hourly trend for today.
        /// </summary>
        public static string Tooltips_HourlyTrendForToday {
            get {
                return ResourceManager.GetString("Tooltips_HourlyTrendForToday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hourly visitor count heatmap.
        /// </summary>
        public static string Tooltips_HourlyVisitorCountHeatmap {
            get {
                return ResourceManager.GetString("Tooltips_HourlyVisitorCountHeatmap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can drag and drop your files into the file upload section. Click on ‘Upload’ to import into FensaTix..
        /// </summary>
        public static string Tooltips_ImportCenterDataType {
            get {
                return ResourceManager.GetString("Tooltips_ImportCenterDataType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import data accordingly..
        /// </summary>
        public static string Tooltips_Importdataaccordingly {
            get {
                return ResourceManager.GetString("Tooltips_Importdataaccordingly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the data imported is based on the imported date..
        /// </summary>
        public static string Tooltips_ImportDateDescription {
            get {
                return ResourceManager.GetString("Tooltips_ImportDateDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is the location of your web page for accessing report.
        ///For HTTPS setting, FensaTix recommend using 443 port..
        /// </summary>
        public static string Tooltips_infoPanelDescription {
            get {
                return ResourceManager.GetString("Tooltips_infoPanelDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IP of your store router..
        /// </summary>
        public static string Tooltips_IPOfYourStoreRouter {
            get {
                return ResourceManager.GetString("Tooltips_IPOfYourStoreRouter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IT settings.
        /// </summary>
        public static string Tooltips_ITSettings {
            get {
                return ResourceManager.GetString("Tooltips_ITSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IT Settings important to provide before arrangement installation work by HQ.
        ///.
        /// </summary>
        public static string Tooltips_ITSettingsImportantToPRovideBeforeArrangementInstallationWorkByHQ {
            get {
                return ResourceManager.GetString("Tooltips_ITSettingsImportantToPRovideBeforeArrangementInstallationWorkByHQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to IT Sheet.
        /// </summary>
        public static string Tooltips_ITSheet {
            get {
                return ResourceManager.GetString("Tooltips_ITSheet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last 7 days Sum Visitor All site.
        /// </summary>
        public static string Tooltips_Last7DaysSumVisitorAllsite {
            get {
                return ResourceManager.GetString("Tooltips_Last7DaysSumVisitorAllsite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Location of webpage.
        /// </summary>
        public static string Tooltips_locationofwebpage {
            get {
                return ResourceManager.GetString("Tooltips_locationofwebpage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Main branch regional report.
        ///.
        /// </summary>
        public static string Tooltips_mainBranchRegionalReport {
            get {
                return ResourceManager.GetString("Tooltips_mainBranchRegionalReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall counter daily report.
        /// </summary>
        public static string Tooltips_MallCounterDailyReport {
            get {
                return ResourceManager.GetString("Tooltips_MallCounterDailyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall Daily Overview.
        /// </summary>
        public static string Tooltips_MallDailyOverview {
            get {
                return ResourceManager.GetString("Tooltips_MallDailyOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall daily trend.
        /// </summary>
        public static string Tooltips_MallDailyTrend {
            get {
                return ResourceManager.GetString("Tooltips_MallDailyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall hourly Area/Tag.
        /// </summary>
        public static string Tooltips_MallHourlyAreaTag {
            get {
                return ResourceManager.GetString("Tooltips_MallHourlyAreaTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall hourly trend.
        /// </summary>
        public static string Tooltips_MallHourlyTrend {
            get {
                return ResourceManager.GetString("Tooltips_MallHourlyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall monthly Area/Tag.
        /// </summary>
        public static string Tooltips_MallMonthlyAreaTag {
            get {
                return ResourceManager.GetString("Tooltips_MallMonthlyAreaTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall Monthly Overview.
        /// </summary>
        public static string Tooltips_MallMonthlyOverview {
            get {
                return ResourceManager.GetString("Tooltips_MallMonthlyOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall monthly trend.
        /// </summary>
        public static string Tooltips_MallMonthlyTrend {
            get {
                return ResourceManager.GetString("Tooltips_MallMonthlyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Mall weekly Area/Tag.
        /// </summary>
        public static string Tooltips_MallWeeklyAreaTag {
            get {
                return ResourceManager.GetString("Tooltips_MallWeeklyAreaTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall Weekly Overview.
        /// </summary>
        public static string Tooltips_MallWeeklyOverview {
            get {
                return ResourceManager.GetString("Tooltips_MallWeeklyOverview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Mall weekly trend.
        /// </summary>
        public static string Tooltips_MallWeeklyTrend {
            get {
                return ResourceManager.GetString("Tooltips_MallWeeklyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manufacturer name.
        /// </summary>
        public static string Tooltips_ManufacturerName {
            get {
                return ResourceManager.GetString("Tooltips_ManufacturerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can add a new map by click on ‘Add New Map’. You can fill in the following details – coordinates, map name, and country..
        /// </summary>
        public static string Tooltips_Maps {
            get {
                return ResourceManager.GetString("Tooltips_Maps", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ME TurnInRate.
        /// </summary>
        public static string Tooltips_ME_TurnInRate {
            get {
                return ResourceManager.GetString("Tooltips_ME_TurnInRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not yet import.
        /// </summary>
        public static string Tooltips_MissingData {
            get {
                return ResourceManager.GetString("Tooltips_MissingData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Investigate opportunity to improve store opening time based on traffic profile and labour deployment..
        /// </summary>
        public static string Tooltips_MissingOpprtunity {
            get {
                return ResourceManager.GetString("Tooltips_MissingOpprtunity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Money spending visitors for each week.
        /// </summary>
        public static string Tooltips_moneyspendingvisitorsforeachweek {
            get {
                return ResourceManager.GetString("Tooltips_moneyspendingvisitorsforeachweek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monthly# of revenue per visitor.
        /// </summary>
        public static string Tooltips_Monthlyofrevenuepervisitor {
            get {
                return ResourceManager.GetString("Tooltips_Monthlyofrevenuepervisitor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monthly percent of spending visitors.
        /// </summary>
        public static string Tooltips_Monthlypercentofspendingvisitors {
            get {
                return ResourceManager.GetString("Tooltips_Monthlypercentofspendingvisitors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More counter.
        /// </summary>
        public static string Tooltips_moreCounter {
            get {
                return ResourceManager.GetString("Tooltips_moreCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Middle transmission unit.
        /// </summary>
        public static string Tooltips_MTU {
            get {
                return ResourceManager.GetString("Tooltips_MTU", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network Issues.
        /// </summary>
        public static string Tooltips_NetworkIssues {
            get {
                return ResourceManager.GetString("Tooltips_NetworkIssues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Light.
        /// </summary>
        public static string Tooltips_NoLight {
            get {
                return ResourceManager.GetString("Tooltips_NoLight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You can manage your scheduler by using different type(daily/weekly/monthly) for different reports..
        /// </summary>
        public static string Tooltips_noRequireddivDescription {
            get {
                return ResourceManager.GetString("Tooltips_noRequireddivDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not Accurate.
        /// </summary>
        public static string Tooltips_NotAccurate {
            get {
                return ResourceManager.GetString("Tooltips_NotAccurate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Notification will be sent to you in case of data import failure..
        /// </summary>
        public static string Tooltips_NotificationWIllBeSentInCaseImportFail {
            get {
                return ResourceManager.GetString("Tooltips_NotificationWIllBeSentInCaseImportFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not In Use.
        /// </summary>
        public static string Tooltips_NotInUse {
            get {
                return ResourceManager.GetString("Tooltips_NotInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NTP.
        /// </summary>
        public static string Tooltips_NTP {
            get {
                return ResourceManager.GetString("Tooltips_NTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Number of people passing by hourly of each day for the previous week.
        /// </summary>
        public static string Tooltips_Numberofpeoplepassingbyhourlyofeachdayforthepreviousweek {
            get {
                return ResourceManager.GetString("Tooltips_Numberofpeoplepassingbyhourlyofeachdayforthepreviousweek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Offline since.
        /// </summary>
        public static string Tooltips_OfflineSince {
            get {
                return ResourceManager.GetString("Tooltips_OfflineSince", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operating hour.
        /// </summary>
        public static string Tooltips_OperatingHour {
            get {
                return ResourceManager.GetString("Tooltips_OperatingHour", resourceCulture);
            }
        }
    }
}
