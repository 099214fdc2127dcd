namespace Language.Resources {
    public partial class Language {
        
        /// <summary>
        ///   Looks up a localized string similar to Optional configuration to select branch type as main branch outvar for reporting.
        /// </summary>
        public static string Tooltips_OptionalConfigureationToSelectBranchTypeAsMainBranchOutvarForReporting {
            get {
                return ResourceManager.GetString("Tooltips_OptionalConfigureationToSelectBranchTypeAsMainBranchOutvarForReporting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optional tooltips if using a proxy server to connect to the internet.
        /// </summary>
        public static string Tooltips_OptionalTooltipsIfUsingProxyServerConnectToInternet {
            get {
                return ResourceManager.GetString("Tooltips_OptionalTooltipsIfUsingProxyServerConnectToInternet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Option is already selected.
        /// </summary>
        public static string Tooltips_OptionIsAlreadySelected {
            get {
                return ResourceManager.GetString("Tooltips_OptionIsAlreadySelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pending customer feedback.
        /// </summary>
        public static string Tooltips_PendingCustomerFeedback {
            get {
                return ResourceManager.GetString("Tooltips_PendingCustomerFeedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Percentage of new customer against returning customer.
        /// </summary>
        public static string Tooltips_PercentageOfNewCustomerAgainstReturningCustomer {
            get {
                return ResourceManager.GetString("Tooltips_PercentageOfNewCustomerAgainstReturningCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PNG provides superior image quality and resolution for enhanced report visualization..
        /// </summary>
        public static string Tooltips_PNGfileformat {
            get {
                return ResourceManager.GetString("Tooltips_PNGfileformat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Predictive Analysis.
        /// </summary>
        public static string Tooltips_PredictiveAnalysisTitle {
            get {
                return ResourceManager.GetString("Tooltips_PredictiveAnalysisTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proxy.
        /// </summary>
        public static string Tooltips_Proxy {
            get {
                return ResourceManager.GetString("Tooltips_Proxy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Release of the latest firmware version.
        /// </summary>
        public static string Tooltips_ReleaseOfTheLatestFirmwareVersion {
            get {
                return ResourceManager.GetString("Tooltips_ReleaseOfTheLatestFirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Report under Campaign Analysis is designed for marketing manager to evaluate the effectiveness of pre and post marketing event. 
        ///Click here for more details..
        /// </summary>
        public static string Tooltips_Reportformarketingmanagertoevaluatetheeffectivenesspreandpostmarketingevent {
            get {
                return ResourceManager.GetString("Tooltips_Reportformarketingmanagertoevaluatetheeffectivenesspreandpostmarketingevent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reset to default value.
        /// </summary>
        public static string Tooltips_ResetToDefaultValue {
            get {
                return ResourceManager.GetString("Tooltips_ResetToDefaultValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ReTuning in progress.
        /// </summary>
        public static string Tooltips_RetuningInProgress {
            get {
                return ResourceManager.GetString("Tooltips_RetuningInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Returning customer.
        /// </summary>
        public static string Tooltips_ReturningCustomer {
            get {
                return ResourceManager.GetString("Tooltips_ReturningCustomer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Returning customer (within last 7 days).
        /// </summary>
        public static string Tooltips_returningcustomerwithinlast7days {
            get {
                return ResourceManager.GetString("Tooltips_returningcustomerwithinlast7days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1. Sales Conversion Daily Trend.
        /// </summary>
        public static string Tooltips_SalesConversionDailyTrend {
            get {
                return ResourceManager.GetString("Tooltips_SalesConversionDailyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Total spending visitors / Total purchase receipt)*100%.
        /// </summary>
        public static string Tooltips_SalesConversionFormula {
            get {
                return ResourceManager.GetString("Tooltips_SalesConversionFormula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sales issues happening..
        /// </summary>
        public static string Tooltips_SalesConversionIssues {
            get {
                return ResourceManager.GetString("Tooltips_SalesConversionIssues", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sales Conversion Monthly Trend.
        /// </summary>
        public static string Tooltips_SalesConversionMonthlyTrend {
            get {
                return ResourceManager.GetString("Tooltips_SalesConversionMonthlyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sales conversion hourly trend for each day.
        /// </summary>
        public static string Tooltips_SalesConversionVisitorProfile {
            get {
                return ResourceManager.GetString("Tooltips_SalesConversionVisitorProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sales Conversion Weekly Trend.
        /// </summary>
        public static string Tooltips_SalesConversionWeeklyTrend {
            get {
                return ResourceManager.GetString("Tooltips_SalesConversionWeeklyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SUM(All branches&apos; receipt total amount).
        /// </summary>
        public static string Tooltips_SalesFormula {
            get {
                return ResourceManager.GetString("Tooltips_SalesFormula", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Schedule an email according to the tracking site.
        /// </summary>
        public static string Tooltips_Scheduleanemailaccordingly {
            get {
                return ResourceManager.GetString("Tooltips_Scheduleanemailaccordingly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Selected report date range is too long to view in 1 report. Auto adjusted to 30 days period since the first day of the month.
        /// </summary>
        public static string Tooltips_Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod {
            get {
                return ResourceManager.GetString("Tooltips_Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select Reseller.
        /// </summary>
        public static string Tooltips_SelectReseller {
            get {
                return ResourceManager.GetString("Tooltips_SelectReseller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server Address.
        /// </summary>
        public static string Tooltips_ServerAdd {
            get {
                return ResourceManager.GetString("Tooltips_ServerAdd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site code.
        /// </summary>
        public static string Tooltips_SiteCode {
            get {
                return ResourceManager.GetString("Tooltips_SiteCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site code cannot be changed.
        /// </summary>
        public static string Tooltips_SiteCodeCannotBeChanged {
            get {
                return ResourceManager.GetString("Tooltips_SiteCodeCannotBeChanged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site code cannot be changed after counter is verified.
        /// </summary>
        public static string Tooltips_SiteCodeCannotBeChangedAfterCounterIsVerified {
            get {
                return ResourceManager.GetString("Tooltips_SiteCodeCannotBeChangedAfterCounterIsVerified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site subnets default is 10.0.0.0/10. If you use other subnets in your company network, please ask for help.
        /// </summary>
        public static string Tooltips_SiteVisitRequired {
            get {
                return ResourceManager.GetString("Tooltips_SiteVisitRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Weekly Sales Conversion Heatmap.
        /// </summary>
        public static string Tooltips_SiteWeeklySalesConversionTitle {
            get {
                return ResourceManager.GetString("Tooltips_SiteWeeklySalesConversionTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spacing is not allowed.
        /// </summary>
        public static string Tooltips_SpacingIsNotAllowed {
            get {
                return ResourceManager.GetString("Tooltips_SpacingIsNotAllowed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to &apos;special&apos; for holidays, &apos;regular&apos; for normal business days.
        /// </summary>
        public static string Tooltips_SpecialOptHourTT {
            get {
                return ResourceManager.GetString("Tooltips_SpecialOptHourTT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spending visitors for each hour (per 30 mins).
        /// </summary>
        public static string Tooltips_spendingvisitorsforeachhour {
            get {
                return ResourceManager.GetString("Tooltips_spendingvisitorsforeachhour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spending visitors for each week of the year.
        /// </summary>
        public static string Tooltips_spendingvisitorsforeachweek {
            get {
                return ResourceManager.GetString("Tooltips_spendingvisitorsforeachweek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to how to read the report?.
        /// </summary>
        public static string Tooltips_StoreComparisonTooltip {
            get {
                return ResourceManager.GetString("Tooltips_StoreComparisonTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subnet Mask.
        /// </summary>
        public static string Tooltips_SubnetMask {
            get {
                return ResourceManager.GetString("Tooltips_SubnetMask", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suggested time based on big data analysis.
        /// </summary>
        public static string Tooltips_SuggestedTimeBasedOnBigDataAnalysis {
            get {
                return ResourceManager.GetString("Tooltips_SuggestedTimeBasedOnBigDataAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suggested time based on big data analysis from past 4 weeks and last years same week.
        /// </summary>
        public static string Tooltips_Suggestedtimebasedonbigdataanalysisfrompast4weeksandlastyearssameweek {
            get {
                return ResourceManager.GetString("Tooltips_Suggestedtimebasedonbigdataanalysisfrompast4weeksandlastyearssameweek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Support Line and Device ID must not be empty if auto visitor counter sync is enabled.
        /// </summary>
        public static string Tooltips_SuppoerLineIsEmpty {
            get {
                return ResourceManager.GetString("Tooltips_SuppoerLineIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The first day of week, date format, and week number vary with the settings.
        /// </summary>
        public static string Tooltips_Thefirstdayofweekdateformatandweeknumbervarywiththesettings {
            get {
                return ResourceManager.GetString("Tooltips_Thefirstdayofweekdateformatandweeknumbervarywiththesettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This is local date &amp; time of FC. Any video schedule passed this time will not be recorded.
        /// </summary>
        public static string Tooltips_ThisIsLocalDateTimeOfCountAnyVideoSchedulePassedThisTimeWillNotBeRecorded {
            get {
                return ResourceManager.GetString("Tooltips_ThisIsLocalDateTimeOfCountAnyVideoSchedulePassedThisTimeWillNotBeRecorded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time Description.
        /// </summary>
        public static string Tooltips_TimeDescription {
            get {
                return ResourceManager.GetString("Tooltips_TimeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Timezone.
        /// </summary>
        public static string Tooltips_TimeZone {
            get {
                return ResourceManager.GetString("Tooltips_TimeZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tooltips.
        /// </summary>
        public static string Tooltips_Tooltips {
            get {
                return ResourceManager.GetString("Tooltips_Tooltips", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top 5 Site Sales Conversion.
        /// </summary>
        public static string Tooltips_Top5SiteSalesConversion {
            get {
                return ResourceManager.GetString("Tooltips_Top5SiteSalesConversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top5 Stores entering the visitor count, stopping the stores.
        /// </summary>
        public static string Tooltips_Top5StoresLisitorcountStoresStores_V {
            get {
                return ResourceManager.GetString("Tooltips_Top5StoresLisitorcountStoresStores_V", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to to set the site operating hours.
        /// </summary>
        public static string Tooltips_tosetthesiteoperatinghour {
            get {
                return ResourceManager.GetString("Tooltips_tosetthesiteoperatinghour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total percentage of visitors coming in from outside in the month.
        /// </summary>
        public static string Tooltips_Totalpercentageofvisitorscominginfromoutsideinthemonth {
            get {
                return ResourceManager.GetString("Tooltips_Totalpercentageofvisitorscominginfromoutsideinthemonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total unique WiFi detected.
        /// </summary>
        public static string Tooltips_TotalUniqueWiFiDetected {
            get {
                return ResourceManager.GetString("Tooltips_TotalUniqueWiFiDetected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total visitors for each day.
        /// </summary>
        public static string Tooltips_Totalvisitorsforeachday {
            get {
                return ResourceManager.GetString("Tooltips_Totalvisitorsforeachday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total visitors for each day.
        /// </summary>
        public static string Tooltips_Totalvisitorsforeachmonthoftheyear {
            get {
                return ResourceManager.GetString("Tooltips_Totalvisitorsforeachmonthoftheyear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total visitors for each week of the year.
        /// </summary>
        public static string Tooltips_Totalvisitorsforeachweekoftheyear {
            get {
                return ResourceManager.GetString("Tooltips_Totalvisitorsforeachweekoftheyear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total visitors of the hours for each day of the selected week.
        /// </summary>
        public static string Tooltips_Totalvisitorsofthehoursforeachdayoftheselectedweek {
            get {
                return ResourceManager.GetString("Tooltips_Totalvisitorsofthehoursforeachdayoftheselectedweek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to turning in progress.
        /// </summary>
        public static string Tooltips_TuningInProgress {
            get {
                return ResourceManager.GetString("Tooltips_TuningInProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Turn-in rate.
        /// </summary>
        public static string Tooltips_TurnInRate {
            get {
                return ResourceManager.GetString("Tooltips_TurnInRate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Undo changes.
        /// </summary>
        public static string Tooltips_UndoChanges {
            get {
                return ResourceManager.GetString("Tooltips_UndoChanges", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Uploaded floor plan for the selected site.
        /// </summary>
        public static string Tooltips_UploadedFloorPlanForSelectedSite {
            get {
                return ResourceManager.GetString("Tooltips_UploadedFloorPlanForSelectedSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to upload speed.
        /// </summary>
        public static string Tooltips_UploadSpeed {
            get {
                return ResourceManager.GetString("Tooltips_UploadSpeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Used to identify network address of IP by performing bitwise AND operation.
        /// </summary>
        public static string Tooltips_UsedToIDentifyNetworkAddressOfIPByPerformingBitwiseANDOperation {
            get {
                return ResourceManager.GetString("Tooltips_UsedToIDentifyNetworkAddressOfIPByPerformingBitwiseANDOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use together with FensaTix ToAction to retrieve counter without support line and device ID..
        /// </summary>
        public static string Tooltips_UseTogetherWithFensaTixToActionToRetrieveCounterWithoutSupportLine {
            get {
                return ResourceManager.GetString("Tooltips_UseTogetherWithFensaTixToActionToRetrieveCounterWithoutSupportLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video upload time.
        /// </summary>
        public static string Tooltips_VideoUploadTime {
            get {
                return ResourceManager.GetString("Tooltips_VideoUploadTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visit Duration.
        /// </summary>
        public static string Tooltips_VisitDuration {
            get {
                return ResourceManager.GetString("Tooltips_VisitDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Visitor Count.
        /// </summary>
        public static string Tooltips_VisitorCount {
            get {
                return ResourceManager.GetString("Tooltips_VisitorCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All the past Mon~Fri the hours between and including the date range between &lt;Start time&gt; and &lt;End time&gt;.
        /// </summary>
        public static string Tooltips_WeekdaysAverageOT {
            get {
                return ResourceManager.GetString("Tooltips_WeekdaysAverageOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly percent of spending visitors.
        /// </summary>
        public static string Tooltips_Weeklypercentofspendingvisitors {
            get {
                return ResourceManager.GetString("Tooltips_Weeklypercentofspendingvisitors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly Report designed for headquater to show Visitor Analytics for all branches. 
        ///Click here for more details..
        /// </summary>
        public static string Tooltips_WeeklyReportdesignedforheadquatertoshowvisitoranalyticsforallbranches {
            get {
                return ResourceManager.GetString("Tooltips_WeeklyReportdesignedforheadquatertoshowvisitoranalyticsforallbranches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly report shows Footfall VS sales conversion trend in hourly basis for each day (Individual plot by hour).
        /// </summary>
        public static string Tooltips_WeeklyreportshowsFootfallVSsalesconversiontrendinhourly {
            get {
                return ResourceManager.GetString("Tooltips_WeeklyreportshowsFootfallVSsalesconversiontrendinhourly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly report to see deep insight for a particular store. For their visitor count, visitor behavior.
        /// </summary>
        public static string Tooltips_Weeklyreporttoseedeepinsightforaparticularstorefortheirvisitorcountvisitorbehavior {
            get {
                return ResourceManager.GetString("Tooltips_Weeklyreporttoseedeepinsightforaparticularstorefortheirvisitorcountvisitorbehavior", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wi-Fi Interface Configuration.
        /// </summary>
        public static string Tooltips_WiFiInterfaceConfiguration {
            get {
                return ResourceManager.GetString("Tooltips_WiFiInterfaceConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone Analysis Summary.
        /// </summary>
        public static string Tooltips_ZoneAnalysisSummary {
            get {
                return ResourceManager.GetString("Tooltips_ZoneAnalysisSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone analysis traffic flow track out.
        /// </summary>
        public static string Tooltips_ZoneAnalysisTrafficFlow {
            get {
                return ResourceManager.GetString("Tooltips_ZoneAnalysisTrafficFlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Zone Analytics Report.
        /// </summary>
        public static string Tooltips_ZoneAnalyticsReportTitle {
            get {
                return ResourceManager.GetString("Tooltips_ZoneAnalyticsReportTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily Trend.
        /// </summary>
        public static string Trend_DailyTrend {
            get {
                return ResourceManager.GetString("Trend_DailyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hourly.
        /// </summary>
        public static string Trend_Hourly {
            get {
                return ResourceManager.GetString("Trend_Hourly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hourly Trend.
        /// </summary>
        public static string Trend_HourlyTrend {
            get {
                return ResourceManager.GetString("Trend_HourlyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monthly Trend.
        /// </summary>
        public static string Trend_MonthlyTrend {
            get {
                return ResourceManager.GetString("Trend_MonthlyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 7 Day Trend.
        /// </summary>
        public static string Trend_SevenDayTrend {
            get {
                return ResourceManager.GetString("Trend_SevenDayTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Weekly Trend.
        /// </summary>
        public static string Trend_WeeklyTrend {
            get {
                return ResourceManager.GetString("Trend_WeeklyTrend", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File does not exist.
        /// </summary>
        public static string Video_Not_Found {
            get {
                return ResourceManager.GetString("Video_Not_Found", resourceCulture);
            }
        }
    }
}
