namespace Language.Resources {
    
    
    /// <summary>
    ///   Further strings that the web app reads; their entries are in Language.resx.
    /// </summary>
    public partial class Language {
        
        /// <summary>
        ///   Looks up a localized string similar to FFC Feedback.
        /// </summary>
        public static string Message_FFCFeedback {
            get {
                return ResourceManager.GetString("Message_FFCFeedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FFC Feedback Category.
        /// </summary>
        public static string Message_FFCFeedbackCategory {
            get {
                return ResourceManager.GetString("Message_FFCFeedbackCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FFC Feedback Comment Not Updated.
        /// </summary>
        public static string Message_FFCFeedbackCommentNotUpdated {
            get {
                return ResourceManager.GetString("Message_FFCFeedbackCommentNotUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FFC Feedback Comment Updated.
        /// </summary>
        public static string Message_FFCFeedbackCommentUpdated {
            get {
                return ResourceManager.GetString("Message_FFCFeedbackCommentUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FFC Investigating.
        /// </summary>
        public static string Message_FFCInvestigating {
            get {
                return ResourceManager.GetString("Message_FFCInvestigating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FFC To Action.
        /// </summary>
        public static string Message_FFCToAction {
            get {
                return ResourceManager.GetString("Message_FFCToAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New FFC Feedback Category.
        /// </summary>
        public static string Message_NewFFCFeedbackCategory {
            get {
                return ResourceManager.GetString("Message_NewFFCFeedbackCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AMTD.
        /// </summary>
        public static string Others_AMTD {
            get {
                return ResourceManager.GetString("Others_AMTD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to APIURL.
        /// </summary>
        public static string Others_APIURL {
            get {
                return ResourceManager.GetString("Others_APIURL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AYTD.
        /// </summary>
        public static string Others_AYTD {
            get {
                return ResourceManager.GetString("Others_AYTD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aggregation.
        /// </summary>
        public static string Others_Aggregation {
            get {
                return ResourceManager.GetString("Others_Aggregation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Alert.
        /// </summary>
        public static string Others_Alert {
            get {
                return ResourceManager.GetString("Others_Alert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Companies.
        /// </summary>
        public static string Others_AllCompanies {
            get {
                return ResourceManager.GetString("Others_AllCompanies", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Counters.
        /// </summary>
        public static string Others_AllCounters {
            get {
                return ResourceManager.GetString("Others_AllCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Region Or Site.
        /// </summary>
        public static string Others_AllRegionOrSite {
            get {
                return ResourceManager.GetString("Others_AllRegionOrSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All Sites.
        /// </summary>
        public static string Others_AllSites {
            get {
                return ResourceManager.GetString("Others_AllSites", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allocate.
        /// </summary>
        public static string Others_Allocate {
            get {
                return ResourceManager.GetString("Others_Allocate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allocated.
        /// </summary>
        public static string Others_Allocated {
            get {
                return ResourceManager.GetString("Others_Allocated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Allocated Budget.
        /// </summary>
        public static string Others_AllocatedBudget {
            get {
                return ResourceManager.GetString("Others_AllocatedBudget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to And Above.
        /// </summary>
        public static string Others_AndAbove {
            get {
                return ResourceManager.GetString("Others_AndAbove", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Android App IT Settings.
        /// </summary>
        public static string Others_AndroidAppITSettings {
            get {
                return ResourceManager.GetString("Others_AndroidAppITSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Apply.
        /// </summary>
        public static string Others_Apply {
            get {
                return ResourceManager.GetString("Others_Apply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area.
        /// </summary>
        public static string Others_Area {
            get {
                return ResourceManager.GetString("Others_Area", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Category.
        /// </summary>
        public static string Others_AreaCategory {
            get {
                return ResourceManager.GetString("Others_AreaCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Counting.
        /// </summary>
        public static string Others_AreaCounting {
            get {
                return ResourceManager.GetString("Others_AreaCounting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area Profile.
        /// </summary>
        public static string Others_AreaProfile {
            get {
                return ResourceManager.GetString("Others_AreaProfile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Area s.
        /// </summary>
        public static string Others_Area_s {
            get {
                return ResourceManager.GetString("Others_Area_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Arrangement.
        /// </summary>
        public static string Others_Arrangement {
            get {
                return ResourceManager.GetString("Others_Arrangement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Asia NTP Server.
        /// </summary>
        public static string Others_AsiaNTPServer {
            get {
                return ResourceManager.GetString("Others_AsiaNTPServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Authentication.
        /// </summary>
        public static string Others_Authentication {
            get {
                return ResourceManager.GetString("Others_Authentication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automate.
        /// </summary>
        public static string Others_Automate {
            get {
                return ResourceManager.GetString("Others_Automate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automate Export.
        /// </summary>
        public static string Others_AutomateExport {
            get {
                return ResourceManager.GetString("Others_AutomateExport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available.
        /// </summary>
        public static string Others_Available {
            get {
                return ResourceManager.GetString("Others_Available", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average.
        /// </summary>
        public static string Others_Average {
            get {
                return ResourceManager.GetString("Others_Average", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back.
        /// </summary>
        public static string Others_Back {
            get {
                return ResourceManager.GetString("Others_Back", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Back To List.
        /// </summary>
        public static string Others_BackToList {
            get {
                return ResourceManager.GetString("Others_BackToList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background.
        /// </summary>
        public static string Others_Background {
            get {
                return ResourceManager.GetString("Others_Background", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Barcode.
        /// </summary>
        public static string Others_Barcode {
            get {
                return ResourceManager.GetString("Others_Barcode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Below.
        /// </summary>
        public static string Others_Below {
            get {
                return ResourceManager.GetString("Others_Below", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blue.
        /// </summary>
        public static string Others_Blue {
            get {
                return ResourceManager.GetString("Others_Blue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Body.
        /// </summary>
        public static string Others_Body {
            get {
                return ResourceManager.GetString("Others_Body", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bottom.
        /// </summary>
        public static string Others_Bottom {
            get {
                return ResourceManager.GetString("Others_Bottom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Branch.
        /// </summary>
        public static string Others_Branch {
            get {
                return ResourceManager.GetString("Others_Branch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Branch Code.
        /// </summary>
        public static string Others_BranchCode {
            get {
                return ResourceManager.GetString("Others_BranchCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Branches.
        /// </summary>
        public static string Others_Branches {
            get {
                return ResourceManager.GetString("Others_Branches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Brand.
        /// </summary>
        public static string Others_Brand {
            get {
                return ResourceManager.GetString("Others_Brand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse.
        /// </summary>
        public static string Others_Browse {
            get {
                return ResourceManager.GetString("Others_Browse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Budget.
        /// </summary>
        public static string Others_Budget {
            get {
                return ResourceManager.GetString("Others_Budget", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bulk Import CSV.
        /// </summary>
        public static string Others_BulkImportCSV {
            get {
                return ResourceManager.GetString("Others_BulkImportCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Busiest Corridor.
        /// </summary>
        public static string Others_BusiestCorridor {
            get {
                return ResourceManager.GetString("Others_BusiestCorridor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Busiest Counter.
        /// </summary>
        public static string Others_BusiestCounter {
            get {
                return ResourceManager.GetString("Others_BusiestCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Counter.
        /// </summary>
        public static string Others_ByCounter {
            get {
                return ResourceManager.GetString("Others_ByCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Month.
        /// </summary>
        public static string Others_ByMonth {
            get {
                return ResourceManager.GetString("Others_ByMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Site.
        /// </summary>
        public static string Others_BySite {
            get {
                return ResourceManager.GetString("Others_BySite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Upper Case.
        /// </summary>
        public static string Others_ByUpperCase {
            get {
                return ResourceManager.GetString("Others_ByUpperCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CAM.
        /// </summary>
        public static string Others_CAM {
            get {
                return ResourceManager.GetString("Others_CAM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CCOA Port.
        /// </summary>
        public static string Others_CCOAPort {
            get {
                return ResourceManager.GetString("Others_CCOAPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Calculate.
        /// </summary>
        public static string Others_Calculate {
            get {
                return ResourceManager.GetString("Others_Calculate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Camera.
        /// </summary>
        public static string Others_Camera {
            get {
                return ResourceManager.GetString("Others_Camera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Camera Name.
        /// </summary>
        public static string Others_CameraName {
            get {
                return ResourceManager.GetString("Others_CameraName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Campaign Duration.
        /// </summary>
        public static string Others_CampaignDuration {
            get {
                return ResourceManager.GetString("Others_CampaignDuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Campaign List.
        /// </summary>
        public static string Others_CampaignList {
            get {
                return ResourceManager.GetString("Others_CampaignList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        public static string Others_Cancel {
            get {
                return ResourceManager.GetString("Others_Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Categories.
        /// </summary>
        public static string Others_Categories {
            get {
                return ResourceManager.GetString("Others_Categories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category.
        /// </summary>
        public static string Others_Category {
            get {
                return ResourceManager.GetString("Others_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ceiling Height.
        /// </summary>
        public static string Others_CeilingHeight {
            get {
                return ResourceManager.GetString("Others_CeilingHeight", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Centre Court.
        /// </summary>
        public static string Others_CentreCourt {
            get {
                return ResourceManager.GetString("Others_CentreCourt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change.
        /// </summary>
        public static string Others_Change {
            get {
                return ResourceManager.GetString("Others_Change", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change Log.
        /// </summary>
        public static string Others_Change_Log {
            get {
                return ResourceManager.GetString("Others_Change_Log", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changelog.
        /// </summary>
        public static string Others_Changelog {
            get {
                return ResourceManager.GetString("Others_Changelog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changes.
        /// </summary>
        public static string Others_Changes {
            get {
                return ResourceManager.GetString("Others_Changes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Channel.
        /// </summary>
        public static string Others_Channel {
            get {
                return ResourceManager.GetString("Others_Channel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Check.
        /// </summary>
        public static string Others_Check {
            get {
                return ResourceManager.GetString("Others_Check", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chipset Code.
        /// </summary>
        public static string Others_ChipsetCode {
            get {
                return ResourceManager.GetString("Others_ChipsetCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chipset Code16 Digits.
        /// </summary>
        public static string Others_ChipsetCode16Digits {
            get {
                return ResourceManager.GetString("Others_ChipsetCode16Digits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Chipset Code8 Digits.
        /// </summary>
        public static string Others_ChipsetCode8Digits {
            get {
                return ResourceManager.GetString("Others_ChipsetCode8Digits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose File.
        /// </summary>
        public static string Others_ChooseFile {
            get {
                return ResourceManager.GetString("Others_ChooseFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose In Counter s.
        /// </summary>
        public static string Others_ChooseInCounter_s {
            get {
                return ResourceManager.GetString("Others_ChooseInCounter_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose Out Counter s.
        /// </summary>
        public static string Others_ChooseOutCounter_s {
            get {
                return ResourceManager.GetString("Others_ChooseOutCounter_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Clear All.
        /// </summary>
        public static string Others_ClearAll {
            get {
                return ResourceManager.GetString("Others_ClearAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        public static string Others_Close {
            get {
                return ResourceManager.GetString("Others_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close Case Investigated.
        /// </summary>
        public static string Others_CloseCaseInvestigated {
            get {
                return ResourceManager.GetString("Others_CloseCaseInvestigated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closed.
        /// </summary>
        public static string Others_Closed {
            get {
                return ResourceManager.GetString("Others_Closed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Closing Time.
        /// </summary>
        public static string Others_ClosingTime {
            get {
                return ResourceManager.GetString("Others_ClosingTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Co Rank.
        /// </summary>
        public static string Others_CoRank {
            get {
                return ResourceManager.GetString("Others_CoRank", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Colour.
        /// </summary>
        public static string Others_Colour {
            get {
                return ResourceManager.GetString("Others_Colour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment.
        /// </summary>
        public static string Others_Comment {
            get {
                return ResourceManager.GetString("Others_Comment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company.
        /// </summary>
        public static string Others_Company {
            get {
                return ResourceManager.GetString("Others_Company", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company Code.
        /// </summary>
        public static string Others_CompanyCode {
            get {
                return ResourceManager.GetString("Others_CompanyCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company Logo.
        /// </summary>
        public static string Others_CompanyLogo {
            get {
                return ResourceManager.GetString("Others_CompanyLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company Name.
        /// </summary>
        public static string Others_CompanyName {
            get {
                return ResourceManager.GetString("Others_CompanyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compare.
        /// </summary>
        public static string Others_Compare {
            get {
                return ResourceManager.GetString("Others_Compare", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compare Exception.
        /// </summary>
        public static string Others_CompareException {
            get {
                return ResourceManager.GetString("Others_CompareException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compared Period.
        /// </summary>
        public static string Others_ComparedPeriod {
            get {
                return ResourceManager.GetString("Others_ComparedPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comparison Initiative.
        /// </summary>
        public static string Others_ComparisonInitiative {
            get {
                return ResourceManager.GetString("Others_ComparisonInitiative", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed.
        /// </summary>
        public static string Others_Completed {
            get {
                return ResourceManager.GetString("Others_Completed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure.
        /// </summary>
        public static string Others_Configure {
            get {
                return ResourceManager.GetString("Others_Configure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure Area Page.
        /// </summary>
        public static string Others_ConfigureAreaPage {
            get {
                return ResourceManager.GetString("Others_ConfigureAreaPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configure Site Page.
        /// </summary>
        public static string Others_ConfigureSitePage {
            get {
                return ResourceManager.GetString("Others_ConfigureSitePage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm.
        /// </summary>
        public static string Others_Confirm {
            get {
                return ResourceManager.GetString("Others_Confirm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Reset SSID.
        /// </summary>
        public static string Others_ConfirmResetSSID {
            get {
                return ResourceManager.GetString("Others_ConfirmResetSSID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation.
        /// </summary>
        public static string Others_Confirmation {
            get {
                return ResourceManager.GetString("Others_Confirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Conversion.
        /// </summary>
        public static string Others_Conversion {
            get {
                return ResourceManager.GetString("Others_Conversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy.
        /// </summary>
        public static string Others_Copy {
            get {
                return ResourceManager.GetString("Others_Copy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy User Credentials.
        /// </summary>
        public static string Others_CopyUserCredentials {
            get {
                return ResourceManager.GetString("Others_CopyUserCredentials", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Corridor.
        /// </summary>
        public static string Others_Corridor {
            get {
                return ResourceManager.GetString("Others_Corridor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Count.
        /// </summary>
        public static string Others_Count {
            get {
                return ResourceManager.GetString("Others_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter.
        /// </summary>
        public static string Others_Counter {
            get {
                return ResourceManager.GetString("Others_Counter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Daily For Last90 Days.
        /// </summary>
        public static string Others_CounterDailyForLast90Days {
            get {
                return ResourceManager.GetString("Others_CounterDailyForLast90Days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Hourly For Last7 Days.
        /// </summary>
        public static string Others_CounterHourlyForLast7Days {
            get {
                return ResourceManager.GetString("Others_CounterHourlyForLast7Days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Level.
        /// </summary>
        public static string Others_CounterLevel {
            get {
                return ResourceManager.GetString("Others_CounterLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter List.
        /// </summary>
        public static string Others_CounterList {
            get {
                return ResourceManager.GetString("Others_CounterList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Live View Photos.
        /// </summary>
        public static string Others_CounterLiveViewPhotos {
            get {
                return ResourceManager.GetString("Others_CounterLiveViewPhotos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Liveview Screenshot.
        /// </summary>
        public static string Others_CounterLiveviewScreenshot {
            get {
                return ResourceManager.GetString("Others_CounterLiveviewScreenshot", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Local Date Time.
        /// </summary>
        public static string Others_CounterLocalDateTime {
            get {
                return ResourceManager.GetString("Others_CounterLocalDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Power Log Hourly For Last7 Days.
        /// </summary>
        public static string Others_CounterPowerLogHourlyForLast7Days {
            get {
                return ResourceManager.GetString("Others_CounterPowerLogHourlyForLast7Days", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Replacement Code.
        /// </summary>
        public static string Others_CounterReplacementCode {
            get {
                return ResourceManager.GetString("Others_CounterReplacementCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Replacement Link.
        /// </summary>
        public static string Others_CounterReplacementLink {
            get {
                return ResourceManager.GetString("Others_CounterReplacementLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Serial.
        /// </summary>
        public static string Others_CounterSerial {
            get {
                return ResourceManager.GetString("Others_CounterSerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Swapped.
        /// </summary>
        public static string Others_CounterSwapped {
            get {
                return ResourceManager.GetString("Others_CounterSwapped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Swapping Failed.
        /// </summary>
        public static string Others_CounterSwappingFailed {
            get {
                return ResourceManager.GetString("Others_CounterSwappingFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter To Be Swapped.
        /// </summary>
        public static string Others_CounterToBeSwapped {
            get {
                return ResourceManager.GetString("Others_CounterToBeSwapped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Type.
        /// </summary>
        public static string Others_CounterType {
            get {
                return ResourceManager.GetString("Others_CounterType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter s.
        /// </summary>
        public static string Others_Counter_s {
            get {
                return ResourceManager.GetString("Others_Counter_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counters.
        /// </summary>
        public static string Others_Counters {
            get {
                return ResourceManager.GetString("Others_Counters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Country.
        /// </summary>
        public static string Others_Country {
            get {
                return ResourceManager.GetString("Others_Country", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create.
        /// </summary>
        public static string Others_Create {
            get {
                return ResourceManager.GetString("Others_Create", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create New Campaign.
        /// </summary>
        public static string Others_CreateNewCampaign {
            get {
                return ResourceManager.GetString("Others_CreateNewCampaign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Created Date.
        /// </summary>
        public static string Others_CreatedDate {
            get {
                return ResourceManager.GetString("Others_CreatedDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Criteria.
        /// </summary>
        public static string Others_Criteria {
            get {
                return ResourceManager.GetString("Others_Criteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Currency.
        /// </summary>
        public static string Others_Currency {
            get {
                return ResourceManager.GetString("Others_Currency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Current.
        /// </summary>
        public static string Others_Current {
            get {
                return ResourceManager.GetString("Others_Current", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom.
        /// </summary>
        public static string Others_Custom {
            get {
                return ResourceManager.GetString("Others_Custom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer.
        /// </summary>
        public static string Others_Customer {
            get {
                return ResourceManager.GetString("Others_Customer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily.
        /// </summary>
        public static string Others_Daily {
            get {
                return ResourceManager.GetString("Others_Daily", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data.
        /// </summary>
        public static string Others_Data {
            get {
                return ResourceManager.GetString("Others_Data", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Integrity.
        /// </summary>
        public static string Others_DataIntegrity {
            get {
                return ResourceManager.GetString("Others_DataIntegrity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Format.
        /// </summary>
        public static string Others_DateFormat {
            get {
                return ResourceManager.GetString("Others_DateFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Time Format.
        /// </summary>
        public static string Others_DateTimeFormat {
            get {
                return ResourceManager.GetString("Others_DateTimeFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Day s.
        /// </summary>
        public static string Others_Day_s {
            get {
                return ResourceManager.GetString("Others_Day_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deactivated.
        /// </summary>
        public static string Others_Deactivated {
            get {
                return ResourceManager.GetString("Others_Deactivated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        public static string Others_Default {
            get {
                return ResourceManager.GetString("Others_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default Data Format.
        /// </summary>
        public static string Others_DefaultDataFormat {
            get {
                return ResourceManager.GetString("Others_DefaultDataFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default File Name Will Be Used.
        /// </summary>
        public static string Others_DefaultFileNameWillBeUsed {
            get {
                return ResourceManager.GetString("Others_DefaultFileNameWillBeUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string Others_Delete {
            get {
                return ResourceManager.GetString("Others_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Company.
        /// </summary>
        public static string Others_DeleteCompany {
            get {
                return ResourceManager.GetString("Others_DeleteCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleted.
        /// </summary>
        public static string Others_Deleted {
            get {
                return ResourceManager.GetString("Others_Deleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delimiters.
        /// </summary>
        public static string Others_Delimiters {
            get {
                return ResourceManager.GetString("Others_Delimiters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Description.
        /// </summary>
        public static string Others_Description {
            get {
                return ResourceManager.GetString("Others_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Details.
        /// </summary>
        public static string Others_Details {
            get {
                return ResourceManager.GetString("Others_Details", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Differences.
        /// </summary>
        public static string Others_Differences {
            get {
                return ResourceManager.GetString("Others_Differences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Different.
        /// </summary>
        public static string Others_Different {
            get {
                return ResourceManager.GetString("Others_Different", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Directory.
        /// </summary>
        public static string Others_Directory {
            get {
                return ResourceManager.GetString("Others_Directory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable.
        /// </summary>
        public static string Others_Disable {
            get {
                return ResourceManager.GetString("Others_Disable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable FTP.
        /// </summary>
        public static string Others_DisableFTP {
            get {
                return ResourceManager.GetString("Others_DisableFTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disclaimer Text.
        /// </summary>
        public static string Others_DisclaimerText {
            get {
                return ResourceManager.GetString("Others_DisclaimerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnect.
        /// </summary>
        public static string Others_Disconnect {
            get {
                return ResourceManager.GetString("Others_Disconnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        public static string Others_Done {
            get {
                return ResourceManager.GetString("Others_Done", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download.
        /// </summary>
        public static string Others_Download {
            get {
                return ResourceManager.GetString("Others_Download", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download App.
        /// </summary>
        public static string Others_DownloadApp {
            get {
                return ResourceManager.GetString("Others_DownloadApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Guide.
        /// </summary>
        public static string Others_DownloadGuide {
            get {
                return ResourceManager.GetString("Others_DownloadGuide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Installer.
        /// </summary>
        public static string Others_DownloadInstaller {
            get {
                return ResourceManager.GetString("Others_DownloadInstaller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Log.
        /// </summary>
        public static string Others_DownloadLog {
            get {
                return ResourceManager.GetString("Others_DownloadLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Selected File.
        /// </summary>
        public static string Others_DownloadSelectedFile {
            get {
                return ResourceManager.GetString("Others_DownloadSelectedFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duration.
        /// </summary>
        public static string Others_Duration {
            get {
                return ResourceManager.GetString("Others_Duration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to East Entrance.
        /// </summary>
        public static string Others_EastEntrance {
            get {
                return ResourceManager.GetString("Others_EastEntrance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit.
        /// </summary>
        public static string Others_Edit {
            get {
                return ResourceManager.GetString("Others_Edit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Account.
        /// </summary>
        public static string Others_EditAccount {
            get {
                return ResourceManager.GetString("Others_EditAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit Floor Plan.
        /// </summary>
        public static string Others_EditFloorPlan {
            get {
                return ResourceManager.GetString("Others_EditFloorPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email.
        /// </summary>
        public static string Others_Email {
            get {
                return ResourceManager.GetString("Others_Email", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable.
        /// </summary>
        public static string Others_Enable {
            get {
                return ResourceManager.GetString("Others_Enable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enable FTP.
        /// </summary>
        public static string Others_EnableFTP {
            get {
                return ResourceManager.GetString("Others_EnableFTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Encryption Mode.
        /// </summary>
        public static string Others_EncryptionMode {
            get {
                return ResourceManager.GetString("Others_EncryptionMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to End.
        /// </summary>
        public static string Others_End {
            get {
                return ResourceManager.GetString("Others_End", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Entrance.
        /// </summary>
        public static string Others_Entrance {
            get {
                return ResourceManager.GetString("Others_Entrance", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        public static string Others_Error {
            get {
                return ResourceManager.GetString("Others_Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Log File.
        /// </summary>
        public static string Others_ErrorLogFile {
            get {
                return ResourceManager.GetString("Others_ErrorLogFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error Message.
        /// </summary>
        public static string Others_ErrorMessage {
            get {
                return ResourceManager.GetString("Others_ErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Europe NTP Server.
        /// </summary>
        public static string Others_EuropeNTPServer {
            get {
                return ResourceManager.GetString("Others_EuropeNTPServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Every.
        /// </summary>
        public static string Others_Every {
            get {
                return ResourceManager.GetString("Others_Every", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired.
        /// </summary>
        public static string Others_Expired {
            get {
                return ResourceManager.GetString("Others_Expired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Explicit.
        /// </summary>
        public static string Others_Explicit {
            get {
                return ResourceManager.GetString("Others_Explicit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string Others_Export {
            get {
                return ResourceManager.GetString("Others_Export", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export First Day Month.
        /// </summary>
        public static string Others_ExportFirstDayMonth {
            get {
                return ResourceManager.GetString("Others_ExportFirstDayMonth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Frequency.
        /// </summary>
        public static string Others_ExportFrequency {
            get {
                return ResourceManager.GetString("Others_ExportFrequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export IT Settings.
        /// </summary>
        public static string Others_ExportITSettings {
            get {
                return ResourceManager.GetString("Others_ExportITSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Time.
        /// </summary>
        public static string Others_ExportTime {
            get {
                return ResourceManager.GetString("Others_ExportTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export Time Every.
        /// </summary>
        public static string Others_ExportTimeEvery {
            get {
                return ResourceManager.GetString("Others_ExportTimeEvery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Export To Excel File.
        /// </summary>
        public static string Others_ExportToExcelFile {
            get {
                return ResourceManager.GetString("Others_ExportToExcelFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FTP Configurations.
        /// </summary>
        public static string Others_FTPConfigurations {
            get {
                return ResourceManager.GetString("Others_FTPConfigurations", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FTP Directory.
        /// </summary>
        public static string Others_FTPDirectory {
            get {
                return ResourceManager.GetString("Others_FTPDirectory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FTP Password.
        /// </summary>
        public static string Others_FTPPassword {
            get {
                return ResourceManager.GetString("Others_FTPPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FTP Port.
        /// </summary>
        public static string Others_FTPPort {
            get {
                return ResourceManager.GetString("Others_FTPPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FTP Server.
        /// </summary>
        public static string Others_FTPServer {
            get {
                return ResourceManager.GetString("Others_FTPServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FTP Username.
        /// </summary>
        public static string Others_FTPUsername {
            get {
                return ResourceManager.GetString("Others_FTPUsername", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Facebook And Google.
        /// </summary>
        public static string Others_FacebookAndGoogle {
            get {
                return ResourceManager.GetString("Others_FacebookAndGoogle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed.
        /// </summary>
        public static string Others_Failed {
            get {
                return ResourceManager.GetString("Others_Failed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to False.
        /// </summary>
        public static string Others_False {
            get {
                return ResourceManager.GetString("Others_False", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Features.
        /// </summary>
        public static string Others_Features {
            get {
                return ResourceManager.GetString("Others_Features", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fensa Tix Format.
        /// </summary>
        public static string Others_FensaTixFormat {
            get {
                return ResourceManager.GetString("Others_FensaTixFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Fensa Tix To Action.
        /// </summary>
        public static string Others_FensaTixToAction {
            get {
                return ResourceManager.GetString("Others_FensaTixToAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File.
        /// </summary>
        public static string Others_File {
            get {
                return ResourceManager.GetString("Others_File", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Format.
        /// </summary>
        public static string Others_FileFormat {
            get {
                return ResourceManager.GetString("Others_FileFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to File Name.
        /// </summary>
        public static string Others_FileName {
            get {
                return ResourceManager.GetString("Others_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Filter.
        /// </summary>
        public static string Others_Filter {
            get {
                return ResourceManager.GetString("Others_Filter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware.
        /// </summary>
        public static string Others_Firmware {
            get {
                return ResourceManager.GetString("Others_Firmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Firmware Version.
        /// </summary>
        public static string Others_FirmwareVersion {
            get {
                return ResourceManager.GetString("Others_FirmwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor.
        /// </summary>
        public static string Others_Floor {
            get {
                return ResourceManager.GetString("Others_Floor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor Level.
        /// </summary>
        public static string Others_FloorLevel {
            get {
                return ResourceManager.GetString("Others_FloorLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor Name.
        /// </summary>
        public static string Others_FloorName {
            get {
                return ResourceManager.GetString("Others_FloorName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor Order.
        /// </summary>
        public static string Others_FloorOrder {
            get {
                return ResourceManager.GetString("Others_FloorOrder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor Plan Abbreviation.
        /// </summary>
        public static string Others_FloorPlanAbbreviation {
            get {
                return ResourceManager.GetString("Others_FloorPlanAbbreviation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor Plan Image.
        /// </summary>
        public static string Others_FloorPlanImage {
            get {
                return ResourceManager.GetString("Others_FloorPlanImage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor Plan Name.
        /// </summary>
        public static string Others_FloorPlanName {
            get {
                return ResourceManager.GetString("Others_FloorPlanName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Floor s.
        /// </summary>
        public static string Others_Floor_s {
            get {
                return ResourceManager.GetString("Others_Floor_s", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Follow Up Date.
        /// </summary>
        public static string Others_FollowUpDate {
            get {
                return ResourceManager.GetString("Others_FollowUpDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Followthe.
        /// </summary>
        public static string Others_Followthe {
            get {
                return ResourceManager.GetString("Others_Followthe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Footfall By.
        /// </summary>
        public static string Others_FootfallBy {
            get {
                return ResourceManager.GetString("Others_FootfallBy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For.
        /// </summary>
        public static string Others_For {
            get {
                return ResourceManager.GetString("Others_For", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Format.
        /// </summary>
        public static string Others_Format {
            get {
                return ResourceManager.GetString("Others_Format", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Frequency.
        /// </summary>
        public static string Others_Frequency {
            get {
                return ResourceManager.GetString("Others_Frequency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to From Upper Case.
        /// </summary>
        public static string Others_FromUpperCase {
            get {
                return ResourceManager.GetString("Others_FromUpperCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate.
        /// </summary>
        public static string Others_Generate {
            get {
                return ResourceManager.GetString("Others_Generate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate CSV.
        /// </summary>
        public static string Others_GenerateCSV {
            get {
                return ResourceManager.GetString("Others_GenerateCSV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate Excel.
        /// </summary>
        public static string Others_GenerateExcel {
            get {
                return ResourceManager.GetString("Others_GenerateExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Generate PDF.
        /// </summary>
        public static string Others_GeneratePDF {
            get {
                return ResourceManager.GetString("Others_GeneratePDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Green.
        /// </summary>
        public static string Others_Green {
            get {
                return ResourceManager.GetString("Others_Green", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Group.
        /// </summary>
        public static string Others_Group {
            get {
                return ResourceManager.GetString("Others_Group", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Health Check.
        /// </summary>
        public static string Others_HealthCheck {
            get {
                return ResourceManager.GetString("Others_HealthCheck", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Heatmap.
        /// </summary>
        public static string Others_Heatmap {
            get {
                return ResourceManager.GetString("Others_Heatmap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Highest.
        /// </summary>
        public static string Others_Highest {
            get {
                return ResourceManager.GetString("Others_Highest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Histories.
        /// </summary>
        public static string Others_Histories {
            get {
                return ResourceManager.GetString("Others_Histories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to History.
        /// </summary>
        public static string Others_History {
            get {
                return ResourceManager.GetString("Others_History", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Hourly Trend Area Profiling.
        /// </summary>
        public static string Others_HourlyTrendAreaProfiling {
            get {
                return ResourceManager.GetString("Others_HourlyTrendAreaProfiling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to How To Remote Access.
        /// </summary>
        public static string Others_HowToRemoteAccess {
            get {
                return ResourceManager.GetString("Others_HowToRemoteAccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Implicit.
        /// </summary>
        public static string Others_Implicit {
            get {
                return ResourceManager.GetString("Others_Implicit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import History Log.
        /// </summary>
        public static string Others_ImportHistoryLog {
            get {
                return ResourceManager.GetString("Others_ImportHistoryLog", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Time.
        /// </summary>
        public static string Others_ImportTime {
            get {
                return ResourceManager.GetString("Others_ImportTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Import Time Every.
        /// </summary>
        public static string Others_ImportTimeEvery {
            get {
                return ResourceManager.GetString("Others_ImportTimeEvery", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to In.
        /// </summary>
        public static string Others_In {
            get {
                return ResourceManager.GetString("Others_In", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Inactive.
        /// </summary>
        public static string Others_Inactive {
            get {
                return ResourceManager.GetString("Others_Inactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to by.
        /// </summary>
        public static string Others_by {
            get {
                return ResourceManager.GetString("Others_by", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to comma.
        /// </summary>
        public static string Others_comma {
            get {
                return ResourceManager.GetString("Others_comma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ddmmyyyy.
        /// </summary>
        public static string Others_ddmmyyyy {
            get {
                return ResourceManager.GetString("Others_ddmmyyyy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to here.
        /// </summary>
        public static string Others_here {
            get {
                return ResourceManager.GetString("Others_here", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to resources.
        /// </summary>
        public static string resources {
            get {
                return ResourceManager.GetString("resources", resourceCulture);
            }
        }
    }
}
