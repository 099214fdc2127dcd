namespace Language.Resources {
    public partial class Language {

        public static string Others_UIPort {
            get {
                return ResourceManager.GetString("Others_UIPort", resourceCulture);
            }
        }

        public static string Others_UnallocatedZone_s {
            get {
                return ResourceManager.GetString("Others_UnallocatedZone_s", resourceCulture);
            }
        }

        public static string Others_UnallocatedZones {
            get {
                return ResourceManager.GetString("Others_UnallocatedZones", resourceCulture);
            }
        }

        public static string Others_Update {
            get {
                return ResourceManager.GetString("Others_Update", resourceCulture);
            }
        }

        public static string Others_Upgrade {
            get {
                return ResourceManager.GetString("Others_Upgrade", resourceCulture);
            }
        }

        public static string Others_Upload {
            get {
                return ResourceManager.GetString("Others_Upload", resourceCulture);
            }
        }

        public static string Others_User {
            get {
                return ResourceManager.GetString("Others_User", resourceCulture);
            }
        }

        public static string Others_UserCredentials {
            get {
                return ResourceManager.GetString("Others_UserCredentials", resourceCulture);
            }
        }

        public static string Others_Username {
            get {
                return ResourceManager.GetString("Others_Username", resourceCulture);
            }
        }

        public static string Others_UsernameAndPassword {
            get {
                return ResourceManager.GetString("Others_UsernameAndPassword", resourceCulture);
            }
        }

        public static string Others_Users {
            get {
                return ResourceManager.GetString("Others_Users", resourceCulture);
            }
        }

        public static string Others_ValidUntil {
            get {
                return ResourceManager.GetString("Others_ValidUntil", resourceCulture);
            }
        }

        public static string Others_Verified {
            get {
                return ResourceManager.GetString("Others_Verified", resourceCulture);
            }
        }

        public static string Others_VerifiedCounter {
            get {
                return ResourceManager.GetString("Others_VerifiedCounter", resourceCulture);
            }
        }

        public static string Others_Verify {
            get {
                return ResourceManager.GetString("Others_Verify", resourceCulture);
            }
        }

        public static string Others_Version {
            get {
                return ResourceManager.GetString("Others_Version", resourceCulture);
            }
        }

        public static string Others_Video {
            get {
                return ResourceManager.GetString("Others_Video", resourceCulture);
            }
        }

        public static string Others_Videos {
            get {
                return ResourceManager.GetString("Others_Videos", resourceCulture);
            }
        }

        public static string Others_VideoSchedule {
            get {
                return ResourceManager.GetString("Others_VideoSchedule", resourceCulture);
            }
        }

        public static string Others_View {
            get {
                return ResourceManager.GetString("Others_View", resourceCulture);
            }
        }

        public static string Others_Visitors {
            get {
                return ResourceManager.GetString("Others_Visitors", resourceCulture);
            }
        }

        public static string Others_VPNInstallation {
            get {
                return ResourceManager.GetString("Others_VPNInstallation", resourceCulture);
            }
        }

        public static string Others_Warning {
            get {
                return ResourceManager.GetString("Others_Warning", resourceCulture);
            }
        }

        public static string Others_Weather {
            get {
                return ResourceManager.GetString("Others_Weather", resourceCulture);
            }
        }

        public static string Others_Week {
            get {
                return ResourceManager.GetString("Others_Week", resourceCulture);
            }
        }

        public static string Others_Weekly {
            get {
                return ResourceManager.GetString("Others_Weekly", resourceCulture);
            }
        }

        public static string Others_WestEntrance {
            get {
                return ResourceManager.GetString("Others_WestEntrance", resourceCulture);
            }
        }

        public static string Others_WifiIP {
            get {
                return ResourceManager.GetString("Others_WifiIP", resourceCulture);
            }
        }

        public static string Others_WifiNetwork {
            get {
                return ResourceManager.GetString("Others_WifiNetwork", resourceCulture);
            }
        }

        public static string Others_WifiPort {
            get {
                return ResourceManager.GetString("Others_WifiPort", resourceCulture);
            }
        }

        public static string Others_WifiSSID {
            get {
                return ResourceManager.GetString("Others_WifiSSID", resourceCulture);
            }
        }

        public static string Others_WifiSubnet {
            get {
                return ResourceManager.GetString("Others_WifiSubnet", resourceCulture);
            }
        }

        public static string Others_Year {
            get {
                return ResourceManager.GetString("Others_Year", resourceCulture);
            }
        }

        public static string Others_Yellow {
            get {
                return ResourceManager.GetString("Others_Yellow", resourceCulture);
            }
        }

        public static string Others_Yes {
            get {
                return ResourceManager.GetString("Others_Yes", resourceCulture);
            }
        }

        public static string Others_Zone {
            get {
                return ResourceManager.GetString("Others_Zone", resourceCulture);
            }
        }

        public static string Others_ZoneName {
            get {
                return ResourceManager.GetString("Others_ZoneName", resourceCulture);
            }
        }

        public static string Placeholder_Ask_For_Input {
            get {
                return ResourceManager.GetString("Placeholder_Ask_For_Input", resourceCulture);
            }
        }

        public static string Product_AddBrand {
            get {
                return ResourceManager.GetString("Product_AddBrand", resourceCulture);
            }
        }

        public static string Product_AsktoaddBrand {
            get {
                return ResourceManager.GetString("Product_AsktoaddBrand", resourceCulture);
            }
        }

        public static string Product_Barcode {
            get {
                return ResourceManager.GetString("Product_Barcode", resourceCulture);
            }
        }

        public static string Product_BrandLogo {
            get {
                return ResourceManager.GetString("Product_BrandLogo", resourceCulture);
            }
        }

        public static string Product_CreateBrand {
            get {
                return ResourceManager.GetString("Product_CreateBrand", resourceCulture);
            }
        }

        public static string Product_DiscountedPrice {
            get {
                return ResourceManager.GetString("Product_DiscountedPrice", resourceCulture);
            }
        }

        public static string Product_NormalPrice {
            get {
                return ResourceManager.GetString("Product_NormalPrice", resourceCulture);
            }
        }

        public static string Product_PairedLabel {
            get {
                return ResourceManager.GetString("Product_PairedLabel", resourceCulture);
            }
        }

        public static string Product_Productdetail {
            get {
                return ResourceManager.GetString("Product_Productdetail", resourceCulture);
            }
        }

        public static string Product_ProductID {
            get {
                return ResourceManager.GetString("Product_ProductID", resourceCulture);
            }
        }

        public static string Product_Promotion {
            get {
                return ResourceManager.GetString("Product_Promotion", resourceCulture);
            }
        }

        public static string Product_QRCode {
            get {
                return ResourceManager.GetString("Product_QRCode", resourceCulture);
            }
        }

        public static string Product_UnitPrice {
            get {
                return ResourceManager.GetString("Product_UnitPrice", resourceCulture);
            }
        }

        public static string ProductSalesConversionReport_Apply {
            get {
                return ResourceManager.GetString("ProductSalesConversionReport_Apply", resourceCulture);
            }
        }

        public static string ProductSalesConversionReport_Options {
            get {
                return ResourceManager.GetString("ProductSalesConversionReport_Options", resourceCulture);
            }
        }

        public static string ProductSalesConversionReport_ProductSalesConversionReport {
            get {
                return ResourceManager.GetString("ProductSalesConversionReport_ProductSalesConversionReport", resourceCulture);
            }
        }

        public static string Q1 {
            get {
                return ResourceManager.GetString("Q1", resourceCulture);
            }
        }

        public static string Ranking_Bottom15Stores {
            get {
                return ResourceManager.GetString("Ranking_Bottom15Stores", resourceCulture);
            }
        }

        public static string Ranking_HighestRise {
            get {
                return ResourceManager.GetString("Ranking_HighestRise", resourceCulture);
            }
        }

        public static string Ranking_HighestTurnInRate {
            get {
                return ResourceManager.GetString("Ranking_HighestTurnInRate", resourceCulture);
            }
        }

        public static string Ranking_LowestTurnInRate {
            get {
                return ResourceManager.GetString("Ranking_LowestTurnInRate", resourceCulture);
            }
        }

        public static string Ranking_Rank {
            get {
                return ResourceManager.GetString("Ranking_Rank", resourceCulture);
            }
        }

        public static string Ranking_tenbestperformingstores {
            get {
                return ResourceManager.GetString("Ranking_tenbestperformingstores", resourceCulture);
            }
        }

        public static string Ranking_tenworstperformingstores {
            get {
                return ResourceManager.GetString("Ranking_tenworstperformingstores", resourceCulture);
            }
        }

        public static string Ranking_Top15Stores {
            get {
                return ResourceManager.GetString("Ranking_Top15Stores", resourceCulture);
            }
        }

        public static string Ranking_Top5 {
            get {
                return ResourceManager.GetString("Ranking_Top5", resourceCulture);
            }
        }

        public static string ReportName_AccuracyAudit {
            get {
                return ResourceManager.GetString("ReportName_AccuracyAudit", resourceCulture);
            }
        }

        public static string ReportName_AccuracyReport {
            get {
                return ResourceManager.GetString("ReportName_AccuracyReport", resourceCulture);
            }
        }

        public static string ReportName_Analytics {
            get {
                return ResourceManager.GetString("ReportName_Analytics", resourceCulture);
            }
        }

        public static string ReportName_CampaignEffectivenessReport {
            get {
                return ResourceManager.GetString("ReportName_CampaignEffectivenessReport", resourceCulture);
            }
        }

        public static string ReportName_CompanyDailyReport {
            get {
                return ResourceManager.GetString("ReportName_CompanyDailyReport", resourceCulture);
            }
        }

        public static string ReportName_CompanyDataIntegrityReport {
            get {
                return ResourceManager.GetString("ReportName_CompanyDataIntegrityReport", resourceCulture);
            }
        }

        public static string ReportName_CompanyMonthlyReport {
            get {
                return ResourceManager.GetString("ReportName_CompanyMonthlyReport", resourceCulture);
            }
        }

        public static string ReportName_CompanyOpeningandClosingTimeAnalysis {
            get {
                return ResourceManager.GetString("ReportName_CompanyOpeningandClosingTimeAnalysis", resourceCulture);
            }
        }

        public static string ReportName_CompanySalesConversion {
            get {
                return ResourceManager.GetString("ReportName_CompanySalesConversion", resourceCulture);
            }
        }

        public static string ReportName_CompanyStoreComparisonReport {
            get {
                return ResourceManager.GetString("ReportName_CompanyStoreComparisonReport", resourceCulture);
            }
        }

        public static string ReportName_CompanyWideDailySalesConversion {
            get {
                return ResourceManager.GetString("ReportName_CompanyWideDailySalesConversion", resourceCulture);
            }
        }

        public static string ReportName_CompanyWideWeeklyReport {
            get {
                return ResourceManager.GetString("ReportName_CompanyWideWeeklyReport", resourceCulture);
            }
        }

        public static string ReportName_Configurations {
            get {
                return ResourceManager.GetString("ReportName_Configurations", resourceCulture);
            }
        }

        public static string ReportName_ConfigureAutomateExportSetting {
            get {
                return ResourceManager.GetString("ReportName_ConfigureAutomateExportSetting", resourceCulture);
            }
        }

        public static string ReportName_ConfigureAutomateImportSetting {
            get {
                return ResourceManager.GetString("ReportName_ConfigureAutomateImportSetting", resourceCulture);
            }
        }

        public static string ReportName_ConfigureSite {
            get {
                return ResourceManager.GetString("ReportName_ConfigureSite", resourceCulture);
            }
        }

        public static string ReportName_ControlPanelSettingPage {
            get {
                return ResourceManager.GetString("ReportName_ControlPanelSettingPage", resourceCulture);
            }
        }

        public static string ReportName_CounterAccuracy {
            get {
                return ResourceManager.GetString("ReportName_CounterAccuracy", resourceCulture);
            }
        }

        public static string ReportName_CounterDetails {
            get {
                return ResourceManager.GetString("ReportName_CounterDetails", resourceCulture);
            }
        }

        public static string ReportName_CounterManagement {
            get {
                return ResourceManager.GetString("ReportName_CounterManagement", resourceCulture);
            }
        }

        public static string ReportName_CounterStatus {
            get {
                return ResourceManager.GetString("ReportName_CounterStatus", resourceCulture);
            }
        }

        public static string ReportName_DailyReport {
            get {
                return ResourceManager.GetString("ReportName_DailyReport", resourceCulture);
            }
        }

        public static string ReportName_DataIntegrityReport {
            get {
                return ResourceManager.GetString("ReportName_DataIntegrityReport", resourceCulture);
            }
        }

        public static string ReportName_EmailScheduler {
            get {
                return ResourceManager.GetString("ReportName_EmailScheduler", resourceCulture);
            }
        }

        public static string ReportName_ExportCentre {
            get {
                return ResourceManager.GetString("ReportName_ExportCentre", resourceCulture);
            }
        }

        public static string ReportName_HealthCheckAndDataIssueTracker {
            get {
                return ResourceManager.GetString("ReportName_HealthCheckAndDataIssueTracker", resourceCulture);
            }
        }

        public static string ReportName_Import {
            get {
                return ResourceManager.GetString("ReportName_Import", resourceCulture);
            }
        }

        public static string ReportName_MallWeeklyReport {
            get {
                return ResourceManager.GetString("ReportName_MallWeeklyReport", resourceCulture);
            }
        }

        public static string ReportName_MarketingEffectivenessReports {
            get {
                return ResourceManager.GetString("ReportName_MarketingEffectivenessReports", resourceCulture);
            }
        }

        public static string ReportName_OpeningandClosingTimeAnalysis {
            get {
                return ResourceManager.GetString("ReportName_OpeningandClosingTimeAnalysis", resourceCulture);
            }
        }

        public static string ReportName_PortalLogin {
            get {
                return ResourceManager.GetString("ReportName_PortalLogin", resourceCulture);
            }
        }

        public static string ReportName_PredictiveAnalysisReport {
            get {
                return ResourceManager.GetString("ReportName_PredictiveAnalysisReport", resourceCulture);
            }
        }

        public static string ReportName_SalesConversionDailyReport {
            get {
                return ResourceManager.GetString("ReportName_SalesConversionDailyReport", resourceCulture);
            }
        }

        public static string ReportName_SalesConversionT {
            get {
                return ResourceManager.GetString("ReportName_SalesConversionT", resourceCulture);
            }
        }

        public static string ReportName_SiteDailySalesConversion {
            get {
                return ResourceManager.GetString("ReportName_SiteDailySalesConversion", resourceCulture);
            }
        }

        public static string ReportName_StoreComparisonReport {
            get {
                return ResourceManager.GetString("ReportName_StoreComparisonReport", resourceCulture);
            }
        }

        public static string ReportName_StoreDailyReport {
            get {
                return ResourceManager.GetString("ReportName_StoreDailyReport", resourceCulture);
            }
        }

        public static string ReportName_StoreOpeningandClosingTimeAnalysis {
            get {
                return ResourceManager.GetString("ReportName_StoreOpeningandClosingTimeAnalysis", resourceCulture);
            }
        }

        public static string ReportName_StoreSalesConversionReport {
            get {
                return ResourceManager.GetString("ReportName_StoreSalesConversionReport", resourceCulture);
            }
        }

        public static string ReportName_StoreWeeklyReport {
            get {
                return ResourceManager.GetString("ReportName_StoreWeeklyReport", resourceCulture);
            }
        }

        public static string ReportName_SummaryReport {
            get {
                return ResourceManager.GetString("ReportName_SummaryReport", resourceCulture);
            }
        }

        public static string ReportName_TimeComparisonReport {
            get {
                return ResourceManager.GetString("ReportName_TimeComparisonReport", resourceCulture);
            }
        }

        public static string ReportName_VerificationStudy {
            get {
                return ResourceManager.GetString("ReportName_VerificationStudy", resourceCulture);
            }
        }

        public static string ReportName_WeeklyReport {
            get {
                return ResourceManager.GetString("ReportName_WeeklyReport", resourceCulture);
            }
        }

        public static string ReportName_ZoneAnalytic {
            get {
                return ResourceManager.GetString("ReportName_ZoneAnalytic", resourceCulture);
            }
        }

        public static string Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod {
            get {
                return ResourceManager.GetString("Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod", resourceCulture);
            }
        }

        public static string ServerCompanySiteCounterSelectors_Company {
            get {
                return ResourceManager.GetString("ServerCompanySiteCounterSelectors_Company", resourceCulture);
            }
        }

        public static string ServerCompanySiteCounterSelectors_Counter {
            get {
                return ResourceManager.GetString("ServerCompanySiteCounterSelectors_Counter", resourceCulture);
            }
        }

        public static string ServerCompanySiteCounterSelectors_SelectACompany {
            get {
                return ResourceManager.GetString("ServerCompanySiteCounterSelectors_SelectACompany", resourceCulture);
            }
        }

        public static string ServerCompanySiteCounterSelectors_SelectAServer {
            get {
                return ResourceManager.GetString("ServerCompanySiteCounterSelectors_SelectAServer", resourceCulture);
            }
        }

        public static string ServerCompanySiteCounterSelectors_SeleteASite {
            get {
                return ResourceManager.GetString("ServerCompanySiteCounterSelectors_SeleteASite", resourceCulture);
            }
        }

        public static string ServerCompanySiteCounterSelectors_Server {
            get {
                return ResourceManager.GetString("ServerCompanySiteCounterSelectors_Server", resourceCulture);
            }
        }

        public static string ServerCompanySiteCounterSelectors_Site {
            get {
                return ResourceManager.GetString("ServerCompanySiteCounterSelectors_Site", resourceCulture);
            }
        }

        public static string SideBar_AccountManagement {
            get {
                return ResourceManager.GetString("SideBar_AccountManagement", resourceCulture);
            }
        }

        public static string SideBar_Administration {
            get {
                return ResourceManager.GetString("SideBar_Administration", resourceCulture);
            }
        }

        public static string SideBar_AnalyticsCenter {
            get {
                return ResourceManager.GetString("SideBar_AnalyticsCenter", resourceCulture);
            }
        }

        public static string SideBar_AnalyticsCenterMall {
            get {
                return ResourceManager.GetString("SideBar_AnalyticsCenterMall", resourceCulture);
            }
        }

        public static string SideBar_CompanyReports {
            get {
                return ResourceManager.GetString("SideBar_CompanyReports", resourceCulture);
            }
        }

        public static string SideBar_Configurations {
            get {
                return ResourceManager.GetString("SideBar_Configurations", resourceCulture);
            }
        }

        public static string SideBar_CounterManagement {
            get {
                return ResourceManager.GetString("SideBar_CounterManagement", resourceCulture);
            }
        }

        public static string SideBar_Dashboard {
            get {
                return ResourceManager.GetString("SideBar_Dashboard", resourceCulture);
            }
        }

        public static string SideBar_DataAvailability {
            get {
                return ResourceManager.GetString("SideBar_DataAvailability", resourceCulture);
            }
        }

        public static string SideBar_DataIntegrity {
            get {
                return ResourceManager.GetString("SideBar_DataIntegrity", resourceCulture);
            }
        }

        public static string SideBar_DownloadCenter {
            get {
                return ResourceManager.GetString("SideBar_DownloadCenter", resourceCulture);
            }
        }

        public static string SideBar_EmailScheduler {
            get {
                return ResourceManager.GetString("SideBar_EmailScheduler", resourceCulture);
            }
        }

        public static string SideBar_ExportCenter {
            get {
                return ResourceManager.GetString("SideBar_ExportCenter", resourceCulture);
            }
        }

        public static string SideBar_FAQ {
            get {
                return ResourceManager.GetString("SideBar_FAQ", resourceCulture);
            }
        }

        public static string SideBar_FootfallDaily {
            get {
                return ResourceManager.GetString("SideBar_FootfallDaily", resourceCulture);
            }
        }

        public static string SideBar_FootfallWeekly {
            get {
                return ResourceManager.GetString("SideBar_FootfallWeekly", resourceCulture);
            }
        }

        public static string SideBar_HealthCheckandDataIssue {
            get {
                return ResourceManager.GetString("SideBar_HealthCheckandDataIssue", resourceCulture);
            }
        }

        public static string SideBar_ImportCenter {
            get {
                return ResourceManager.GetString("SideBar_ImportCenter", resourceCulture);
            }
        }

        public static string SideBar_Maintenance {
            get {
                return ResourceManager.GetString("SideBar_Maintenance", resourceCulture);
            }
        }

        public static string SideBar_Marketing {
            get {
                return ResourceManager.GetString("SideBar_Marketing", resourceCulture);
            }
        }

        public static string SideBar_MarketingEffectiveness {
            get {
                return ResourceManager.GetString("SideBar_MarketingEffectiveness", resourceCulture);
            }
        }

        public static string SideBar_MyDashboard {
            get {
                return ResourceManager.GetString("SideBar_MyDashboard", resourceCulture);
            }
        }

        public static string SideBar_NoOfCounter {
            get {
                return ResourceManager.GetString("SideBar_NoOfCounter", resourceCulture);
            }
        }

        public static string SideBar_OpeningAndClosingTime {
            get {
                return ResourceManager.GetString("SideBar_OpeningAndClosingTime", resourceCulture);
            }
        }

        public static string SideBar_PredictiveAnalysis {
            get {
                return ResourceManager.GetString("SideBar_PredictiveAnalysis", resourceCulture);
            }
        }

        public static string SideBar_Reports {
            get {
                return ResourceManager.GetString("SideBar_Reports", resourceCulture);
            }
        }

        public static string SideBar_ResourcesCenter {
            get {
                return ResourceManager.GetString("SideBar_ResourcesCenter", resourceCulture);
            }
        }

        public static string SideBar_SalesConversionDaily {
            get {
                return ResourceManager.GetString("SideBar_SalesConversionDaily", resourceCulture);
            }
        }

        public static string SideBar_SalesConversionWeekly {
            get {
                return ResourceManager.GetString("SideBar_SalesConversionWeekly", resourceCulture);
            }
        }

        public static string SideBar_SalesDaily {
            get {
                return ResourceManager.GetString("SideBar_SalesDaily", resourceCulture);
            }
        }

        public static string SideBar_SalesWeekly {
            get {
                return ResourceManager.GetString("SideBar_SalesWeekly", resourceCulture);
            }
        }

        public static string SideBar_Setting {
            get {
                return ResourceManager.GetString("SideBar_Setting", resourceCulture);
            }
        }

        public static string SideBar_SiteReports {
            get {
                return ResourceManager.GetString("SideBar_SiteReports", resourceCulture);
            }
        }

        public static string SideBar_StoreComparisonReport {
            get {
                return ResourceManager.GetString("SideBar_StoreComparisonReport", resourceCulture);
            }
        }

        public static string SideBar_StoreReports {
            get {
                return ResourceManager.GetString("SideBar_StoreReports", resourceCulture);
            }
        }

        public static string SideBar_System {
            get {
                return ResourceManager.GetString("SideBar_System", resourceCulture);
            }
        }

        public static string SideBar_TimeComparison {
            get {
                return ResourceManager.GetString("SideBar_TimeComparison", resourceCulture);
            }
        }

        public static string SideBar_TimeOptimisation {
            get {
                return ResourceManager.GetString("SideBar_TimeOptimisation", resourceCulture);
            }
        }

        public static string SupportContractSubscription {
            get {
                return ResourceManager.GetString("SupportContractSubscription", resourceCulture);
            }
        }

        public static string SupportContractSubscriptionInformation {
            get {
                return ResourceManager.GetString("SupportContractSubscriptionInformation", resourceCulture);
            }
        }

        public static string Test_Test {
            get {
                return ResourceManager.GetString("Test_Test", resourceCulture);
            }
        }

        public static string Time_AverageVisitDurationmins {
            get {
                return ResourceManager.GetString("Time_AverageVisitDurationmins", resourceCulture);
            }
        }

        public static string Time_Hour {
            get {
                return ResourceManager.GetString("Time_Hour", resourceCulture);
            }
        }

        public static string Time_hour_s {
            get {
                return ResourceManager.GetString("Time_hour_s", resourceCulture);
            }
        }

        public static string Time_hour1 {
            get {
                return ResourceManager.GetString("Time_hour1", resourceCulture);
            }
        }

        public static string Time_Hourly {
            get {
                return ResourceManager.GetString("Time_Hourly", resourceCulture);
            }
        }

        public static string Time_hours {
            get {
                return ResourceManager.GetString("Time_hours", resourceCulture);
            }
        }

        public static string Time_min {
            get {
                return ResourceManager.GetString("Time_min", resourceCulture);
            }
        }

        public static string Time_mins {
            get {
                return ResourceManager.GetString("Time_mins", resourceCulture);
            }
        }

        public static string Time_Minute {
            get {
                return ResourceManager.GetString("Time_Minute", resourceCulture);
            }
        }

        public static string Time_minutes {
            get {
                return ResourceManager.GetString("Time_minutes", resourceCulture);
            }
        }

        public static string Time_Secs {
            get {
                return ResourceManager.GetString("Time_Secs", resourceCulture);
            }
        }

        public static string Time_Time {
            get {
                return ResourceManager.GetString("Time_Time", resourceCulture);
            }
        }

        public static string Time_TimeFormat {
            get {
                return ResourceManager.GetString("Time_TimeFormat", resourceCulture);
            }
        }

        public static string TimeUnit_Second {
            get {
                return ResourceManager.GetString("TimeUnit_Second", resourceCulture);
            }
        }

        public static string Title_10BestPerformingStores {
            get {
                return ResourceManager.GetString("Title_10BestPerformingStores", resourceCulture);
            }
        }

        public static string Title_10WorstPerformingStores {
            get {
                return ResourceManager.GetString("Title_10WorstPerformingStores", resourceCulture);
            }
        }

        public static string Title_AddSingleProduct {
            get {
                return ResourceManager.GetString("Title_AddSingleProduct", resourceCulture);
            }
        }

        public static string Title_AdvanceSettings {
            get {
                return ResourceManager.GetString("Title_AdvanceSettings", resourceCulture);
            }
        }

        public static string Title_AllocateToSite {
            get {
                return ResourceManager.GetString("Title_AllocateToSite", resourceCulture);
            }
        }

        public static string Title_AreaCategoryAnalysis {
            get {
                return ResourceManager.GetString("Title_AreaCategoryAnalysis", resourceCulture);
            }
        }

        public static string Title_AreaConfiguration {
            get {
                return ResourceManager.GetString("Title_AreaConfiguration", resourceCulture);
            }
        }

        public static string Title_AreaDailyReport {
            get {
                return ResourceManager.GetString("Title_AreaDailyReport", resourceCulture);
            }
        }

        public static string Title_AreaSummary {
            get {
                return ResourceManager.GetString("Title_AreaSummary", resourceCulture);
            }
        }

        public static string Title_CompanyFootfallSummary {
            get {
                return ResourceManager.GetString("Title_CompanyFootfallSummary", resourceCulture);
            }
        }

        public static string Title_CompanyMarketingEffectivenessReports {
            get {
                return ResourceManager.GetString("Title_CompanyMarketingEffectivenessReports", resourceCulture);
            }
        }

        public static string Title_ConnectionType {
            get {
                return ResourceManager.GetString("Title_ConnectionType", resourceCulture);
            }
        }

        public static string Title_ControlPanelChangeLog {
            get {
                return ResourceManager.GetString("Title_ControlPanelChangeLog", resourceCulture);
            }
        }

        public static string Title_CounterDailyReport {
            get {
                return ResourceManager.GetString("Title_CounterDailyReport", resourceCulture);
            }
        }

        public static string Title_CounterHeatmapDailyDetail {
            get {
                return ResourceManager.GetString("Title_CounterHeatmapDailyDetail", resourceCulture);
            }
        }

        public static string Title_CreateNewZone {
            get {
                return ResourceManager.GetString("Title_CreateNewZone", resourceCulture);
            }
        }

        public static string Title_DailyFootfallTrend {
            get {
                return ResourceManager.GetString("Title_DailyFootfallTrend", resourceCulture);
            }
        }

        public static string Title_DailyOverview {
            get {
                return ResourceManager.GetString("Title_DailyOverview", resourceCulture);
            }
        }

        public static string Title_DataArrangementFormat {
            get {
                return ResourceManager.GetString("Title_DataArrangementFormat", resourceCulture);
            }
        }

        public static string Title_DataIntegrity {
            get {
                return ResourceManager.GetString("Title_DataIntegrity", resourceCulture);
            }
        }

        public static string Title_DeleteSettings {
            get {
                return ResourceManager.GetString("Title_DeleteSettings", resourceCulture);
            }
        }

        public static string Title_DNSSettings {
            get {
                return ResourceManager.GetString("Title_DNSSettings", resourceCulture);
            }
        }

        public static string Title_DocumentList {
            get {
                return ResourceManager.GetString("Title_DocumentList", resourceCulture);
            }
        }

        public static string Title_EditAreaConfiguration {
            get {
                return ResourceManager.GetString("Title_EditAreaConfiguration", resourceCulture);
            }
        }

        public static string Title_EditZone {
            get {
                return ResourceManager.GetString("Title_EditZone", resourceCulture);
            }
        }

        public static string Title_ExperienceCentre {
            get {
                return ResourceManager.GetString("Title_ExperienceCentre", resourceCulture);
            }
        }

        public static string Title_FirmwareUpdate {
            get {
                return ResourceManager.GetString("Title_FirmwareUpdate", resourceCulture);
            }
        }

        public static string Title_FirmwareUpgradeAnalysis {
            get {
                return ResourceManager.GetString("Title_FirmwareUpgradeAnalysis", resourceCulture);
            }
        }

        public static string Title_FirmwareUpgradeAnalysisReport {
            get {
                return ResourceManager.GetString("Title_FirmwareUpgradeAnalysisReport", resourceCulture);
            }
        }

        public static string Title_FloorPlan {
            get {
                return ResourceManager.GetString("Title_FloorPlan", resourceCulture);
            }
        }

        public static string Title_FloorPlanConfiguration {
            get {
                return ResourceManager.GetString("Title_FloorPlanConfiguration", resourceCulture);
            }
        }

        public static string Title_FrequentlyAskedQuestions {
            get {
                return ResourceManager.GetString("Title_FrequentlyAskedQuestions", resourceCulture);
            }
        }

        public static string Title_HeatmapDetails {
            get {
                return ResourceManager.GetString("Title_HeatmapDetails", resourceCulture);
            }
        }

        public static string Title_HeatmapMetrics {
            get {
                return ResourceManager.GetString("Title_HeatmapMetrics", resourceCulture);
            }
        }

        public static string Title_HistoryLog {
            get {
                return ResourceManager.GetString("Title_HistoryLog", resourceCulture);
            }
        }

        public static string Title_HotspotSettings {
            get {
                return ResourceManager.GetString("Title_HotspotSettings", resourceCulture);
            }
        }

        public static string Title_HourlyDataPerAreaTag {
            get {
                return ResourceManager.GetString("Title_HourlyDataPerAreaTag", resourceCulture);
            }
        }

        public static string Title_HourlyDetails {
            get {
                return ResourceManager.GetString("Title_HourlyDetails", resourceCulture);
            }
        }

        public static string Title_HourlyFootfallPerArea {
            get {
                return ResourceManager.GetString("Title_HourlyFootfallPerArea", resourceCulture);
            }
        }

        public static string Title_HourlyFootfallPerCorridor {
            get {
                return ResourceManager.GetString("Title_HourlyFootfallPerCorridor", resourceCulture);
            }
        }

        public static string Title_HourlyTrafficPerZone {
            get {
                return ResourceManager.GetString("Title_HourlyTrafficPerZone", resourceCulture);
            }
        }

        public static string Title_ImportFrequency {
            get {
                return ResourceManager.GetString("Title_ImportFrequency", resourceCulture);
            }
        }

        public static string Title_InStoreAnalytic {
            get {
                return ResourceManager.GetString("Title_InStoreAnalytic", resourceCulture);
            }
        }
    }
}
