namespace Language.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Language {
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to reset the fields?.
        /// </summary>
        public static string Message_AreYouSureYouWantToResetTheFields {
            get {
                return ResourceManager.GetString("Message_AreYouSureYouWantToResetTheFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  Automate Export via FTP.
        /// </summary>
        public static string Message_AutomateExportViaFTP {
            get {
                return ResourceManager.GetString("Message_AutomateExportViaFTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  AutomateImport via FTP.
        /// </summary>
        public static string Message_AutomateImportviaFTP {
            get {
                return ResourceManager.GetString("Message_AutomateImportviaFTP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Automate Upload.
        /// </summary>
        public static string Message_AutomateUpload {
            get {
                return ResourceManager.GetString("Message_AutomateUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available fields in CSV File.
        /// </summary>
        public static string Message_AvalFldinCSVFile {
            get {
                return ResourceManager.GetString("Message_AvalFldinCSVFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average expected increase in Footfall compare to last week.
        /// </summary>
        public static string Message_AverageexpectedincreaseinFootfall {
            get {
                return ResourceManager.GetString("Message_AverageexpectedincreaseinFootfall", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Average per day.
        /// </summary>
        public static string Message_Averageperday {
            get {
                return ResourceManager.GetString("Message_Averageperday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background image uplaoded.
        /// </summary>
        public static string Message_BackgroundImageUplaoded {
            get {
                return ResourceManager.GetString("Message_BackgroundImageUplaoded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bandwidth limit.
        /// </summary>
        public static string Message_BandwidthLimit {
            get {
                return ResourceManager.GetString("Message_BandwidthLimit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Before campaign.
        /// </summary>
        public static string Message_BeforeCampaign {
            get {
                return ResourceManager.GetString("Message_BeforeCampaign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Best perform day.
        /// </summary>
        public static string Message_BestPerformDay {
            get {
                return ResourceManager.GetString("Message_BestPerformDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Branch code cannot be empty.
        /// </summary>
        public static string Message_BranchCodecannotbeempty {
            get {
                return ResourceManager.GetString("Message_BranchCodecannotbeempty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Branch Code cannot be empty..
        /// </summary>
        public static string Message_BranchCodeCannotBeEmpty_branch {
            get {
                return ResourceManager.GetString("Message_BranchCodeCannotBeEmpty_branch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Branch Code must be valid. {{(^[0-9]*$)}}.
        /// </summary>
        public static string Message_BranchCodeValidationError {
            get {
                return ResourceManager.GetString("Message_BranchCodeValidationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Branch location and Footfall counting.
        /// </summary>
        public static string Message_BranchlocationandFootfallcounting {
            get {
                return ResourceManager.GetString("Message_BranchlocationandFootfallcounting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Name.
        /// </summary>
        public static string Message_BranchName {
            get {
                return ResourceManager.GetString("Message_BranchName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Name cannot be empty..
        /// </summary>
        public static string Message_BranchNamecannotbeempty {
            get {
                return ResourceManager.GetString("Message_BranchNamecannotbeempty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Branch name cannot be more than 30 character..
        /// </summary>
        public static string Message_BranchNamecannotbemorethan30character {
            get {
                return ResourceManager.GetString("Message_BranchNamecannotbemorethan30character", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Site Statistics.
        /// </summary>
        public static string Message_BranchStatistics {
            get {
                return ResourceManager.GetString("Message_BranchStatistics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cable issue.
        /// </summary>
        public static string Message_CableIssue {
            get {
                return ResourceManager.GetString("Message_CableIssue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter ID cannot be empty.
        /// </summary>
        public static string Message_CameraIDCannotBeEmpty {
            get {
                return ResourceManager.GetString("Message_CameraIDCannotBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Campaign date.
        /// </summary>
        public static string Message_CampaignDate {
            get {
                return ResourceManager.GetString("Message_CampaignDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Campaign name.
        /// </summary>
        public static string Message_CampaignName {
            get {
                return ResourceManager.GetString("Message_CampaignName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Campaign period.
        /// </summary>
        public static string Message_CampaignPeriod {
            get {
                return ResourceManager.GetString("Message_CampaignPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel upload.
        /// </summary>
        public static string Message_CancelUpload {
            get {
                return ResourceManager.GetString("Message_CancelUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot delete user.
        /// </summary>
        public static string Message_Cannotdeleteuser {
            get {
                return ResourceManager.GetString("Message_Cannotdeleteuser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If it cannot improve further.
        /// </summary>
        public static string Message_CannotImproveFurther {
            get {
                return ResourceManager.GetString("Message_CannotImproveFurther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category.
        /// </summary>
        public static string Message_Category {
            get {
                return ResourceManager.GetString("Message_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category {0} already Exists.
        /// </summary>
        public static string Message_CategoryExistedInDatabase {
            get {
                return ResourceManager.GetString("Message_CategoryExistedInDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Category name updated..
        /// </summary>
        public static string Message_CategoryNameUpdated {
            get {
                return ResourceManager.GetString("Message_CategoryNameUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Change password.
        /// </summary>
        public static string Message_ChangePassword {
            get {
                return ResourceManager.GetString("Message_ChangePassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changes from last week.
        /// </summary>
        public static string Message_ChangesfromLastWeek {
            get {
                return ResourceManager.GetString("Message_ChangesfromLastWeek", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Changes Successfully Saved.
        /// </summary>
        public static string Message_ChangesSuccessfullySaved {
            get {
                return ResourceManager.GetString("Message_ChangesSuccessfullySaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} selected.
        /// </summary>
        public static string Message_Checkbox_S {
            get {
                return ResourceManager.GetString("Message_Checkbox_S", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking Counter&apos;s IT Setting.
        /// </summary>
        public static string Message_CheckingCounterITSetting {
            get {
                return ResourceManager.GetString("Message_CheckingCounterITSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Select a zone template before you modify your zone.
        /// </summary>
        public static string Message_ChooseAZone {
            get {
                return ResourceManager.GetString("Message_ChooseAZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click here to add new report scheduler.
        /// </summary>
        public static string Message_ClickHeretoaddnewreportscheduler {
            get {
                return ResourceManager.GetString("Message_ClickHeretoaddnewreportscheduler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Click here to add new user group.
        /// </summary>
        public static string Message_ClickHeretoaddnewusergroup {
            get {
                return ResourceManager.GetString("Message_ClickHeretoaddnewusergroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close On Weekdays.
        /// </summary>
        public static string Message_CloseonWeekdays {
            get {
                return ResourceManager.GetString("Message_CloseonWeekdays", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close on Weekends.
        /// </summary>
        public static string Message_CloseonWeekends {
            get {
                return ResourceManager.GetString("Message_CloseonWeekends", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code.
        /// </summary>
        public static string Message_Code {
            get {
                return ResourceManager.GetString("Message_Code", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (comma separated).
        /// </summary>
        public static string Message_CommaSeperated {
            get {
                return ResourceManager.GetString("Message_CommaSeperated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comment is only for printing purpose and will not be saved.
        /// </summary>
        public static string Message_CommentIsOnlyForPrintingPurposeAndWillNotBeSaved {
            get {
                return ResourceManager.GetString("Message_CommentIsOnlyForPrintingPurposeAndWillNotBeSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company Daily Sales Conversion (%).
        /// </summary>
        public static string Message_CompanyDailySalesConversion {
            get {
                return ResourceManager.GetString("Message_CompanyDailySalesConversion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If your company is deleted, wat to login page..
        /// </summary>
        public static string Message_CompanyIsDeletedReturnLoginPage {
            get {
                return ResourceManager.GetString("Message_CompanyIsDeletedReturnLoginPage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company level summary.
        /// </summary>
        public static string Message_CompanyLevelSummary {
            get {
                return ResourceManager.GetString("Message_CompanyLevelSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company Logo.
        /// </summary>
        public static string Message_CompanyLogo {
            get {
                return ResourceManager.GetString("Message_CompanyLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company logo uplaoded.
        /// </summary>
        public static string Message_Companylogouploaded {
            get {
                return ResourceManager.GetString("Message_Companylogouploaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company Name.
        /// </summary>
        public static string Message_CompanyName {
            get {
                return ResourceManager.GetString("Message_CompanyName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company Serial.
        /// </summary>
        public static string Message_CompanySerial {
            get {
                return ResourceManager.GetString("Message_CompanySerial", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company setting.
        /// </summary>
        public static string Message_CompanySetting {
            get {
                return ResourceManager.GetString("Message_CompanySetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Company&apos;s Loaded.
        /// </summary>
        public static string Message_CompanysLoaded {
            get {
                return ResourceManager.GetString("Message_CompanysLoaded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Compare last week data.
        /// </summary>
        public static string Message_CompareLastWeekData {
            get {
                return ResourceManager.GetString("Message_CompareLastWeekData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Complete Verification study.
        /// </summary>
        public static string Message_CompleteVerificationStudy {
            get {
                return ResourceManager.GetString("Message_CompleteVerificationStudy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Configurations saved..
        /// </summary>
        public static string Message_ConfigurationsSaved {
            get {
                return ResourceManager.GetString("Message_ConfigurationsSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm that you want to adding this video schedule to all the following sites?.
        /// </summary>
        public static string Message_ConfirmAddingVideoSchedule {
            get {
                return ResourceManager.GetString("Message_ConfirmAddingVideoSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm to add to dashboard?.
        /// </summary>
        public static string Message_ConfirmAddToDashboard {
            get {
                return ResourceManager.GetString("Message_ConfirmAddToDashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm to allocate counter to this site?.
        /// </summary>
        public static string Message_ConfirmAllocateCounterToThisSite {
            get {
                return ResourceManager.GetString("Message_ConfirmAllocateCounterToThisSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation Message.
        /// </summary>
        public static string Message_ConfirmationMessage {
            get {
                return ResourceManager.GetString("Message_ConfirmationMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirmation Message:.
        /// </summary>
        public static string Message_ConfirmationMsg {
            get {
                return ResourceManager.GetString("Message_ConfirmationMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Delete.
        /// </summary>
        public static string Message_ConfirmDelete {
            get {
                return ResourceManager.GetString("Message_ConfirmDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete this floor plan, this action cannot be undone and floor plan will not be recoverable.
        /// </summary>
        public static string Message_ConfirmDeleteFloorPlan {
            get {
                return ResourceManager.GetString("Message_ConfirmDeleteFloorPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Delete:.
        /// </summary>
        public static string Message_ConfirmDeleteMsg {
            get {
                return ResourceManager.GetString("Message_ConfirmDeleteMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm to delete user?.
        /// </summary>
        public static string Message_Confirmdeleteuser {
            get {
                return ResourceManager.GetString("Message_Confirmdeleteuser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm password.
        /// </summary>
        public static string Message_ConfirmPassword {
            get {
                return ResourceManager.GetString("Message_ConfirmPassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm password did not match with password..
        /// </summary>
        public static string Message_Confirmpassworddidnotmatchwithpassword {
            get {
                return ResourceManager.GetString("Message_Confirmpassworddidnotmatchwithpassword", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Reset.
        /// </summary>
        public static string Message_ConfirmReset {
            get {
                return ResourceManager.GetString("Message_ConfirmReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Reset:.
        /// </summary>
        public static string Message_ConfirmResetMsg {
            get {
                return ResourceManager.GetString("Message_ConfirmResetMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm verification study?.
        /// </summary>
        public static string Message_Confirmverificationstudy {
            get {
                return ResourceManager.GetString("Message_Confirmverificationstudy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection Status.
        /// </summary>
        public static string Message_ConnectionStatus {
            get {
                return ResourceManager.GetString("Message_ConnectionStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connect to counter ....
        /// </summary>
        public static string Message_ConnectToCounter {
            get {
                return ResourceManager.GetString("Message_ConnectToCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Consider loading lesser if it is slow / please be patient while loading.
        /// </summary>
        public static string Message_ConsiderLoadingLesserIfSlow {
            get {
                return ResourceManager.GetString("Message_ConsiderLoadingLesserIfSlow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Copy and Send this instruction to installer.
        /// </summary>
        public static string Message_CopyAndSendThisInstructionToInstaller {
            get {
                return ResourceManager.GetString("Message_CopyAndSendThisInstructionToInstaller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Allocated.
        /// </summary>
        public static string Message_CounterAllocated {
            get {
                return ResourceManager.GetString("Message_CounterAllocated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter allocated successfully..
        /// </summary>
        public static string Message_CounterAllocatedSuccessfully {
            get {
                return ResourceManager.GetString("Message_CounterAllocatedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter allocation failed..
        /// </summary>
        public static string Message_CounterAllocationFailed {
            get {
                return ResourceManager.GetString("Message_CounterAllocationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter&apos;s available please proceed to next..
        /// </summary>
        public static string Message_CounteravailablePleaseproceed {
            get {
                return ResourceManager.GetString("Message_CounteravailablePleaseproceed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Checking Form.
        /// </summary>
        public static string Message_CounterCheckingForm {
            get {
                return ResourceManager.GetString("Message_CounterCheckingForm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter connection required..
        /// </summary>
        public static string Message_CounterConnectionRequired {
            get {
                return ResourceManager.GetString("Message_CounterConnectionRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Date Time (Latest/Current).
        /// </summary>
        public static string Message_CounterDateTime {
            get {
                return ResourceManager.GetString("Message_CounterDateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Found.
        /// </summary>
        public static string Message_CounterFound {
            get {
                return ResourceManager.GetString("Message_CounterFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter has not been plotted to any floor plan..
        /// </summary>
        public static string Message_CounterHasNotBeenPlottedToAnyFloorPlan {
            get {
                return ResourceManager.GetString("Message_CounterHasNotBeenPlottedToAnyFloorPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter is added for this site..
        /// </summary>
        public static string Message_Counterisaddedforthissite {
            get {
                return ResourceManager.GetString("Message_Counterisaddedforthissite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter LED.
        /// </summary>
        public static string Message_CounterLED {
            get {
                return ResourceManager.GetString("Message_CounterLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter isn&apos;t uploading any live view images to server. Video preview is not available for this counter.
        /// </summary>
        public static string Message_CounterLiveViewNotUploadedToServer {
            get {
                return ResourceManager.GetString("Message_CounterLiveViewNotUploadedToServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter isn&apos;t uploading any live view images to server yet. Video preview will be available after Counter has pushed all live view images to server..
        /// </summary>
        public static string Message_CounterLiveViewNotUploadedToServerYet {
            get {
                return ResourceManager.GetString("Message_CounterLiveViewNotUploadedToServerYet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Name.
        /// </summary>
        public static string Message_CounterName {
            get {
                return ResourceManager.GetString("Message_CounterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter name cannot be empty..
        /// </summary>
        public static string Message_Counternamecannotbeempty {
            get {
                return ResourceManager.GetString("Message_Counternamecannotbeempty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter is not found in the selected site..
        /// </summary>
        public static string Message_CounterNotFoundInSelectedSite {
            get {
                return ResourceManager.GetString("Message_CounterNotFoundInSelectedSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Pending Update.
        /// </summary>
        public static string Message_CounterPendingUpdate {
            get {
                return ResourceManager.GetString("Message_CounterPendingUpdate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter removed failed, please try again..
        /// </summary>
        public static string Message_CounterRemovedFailedPleaseTryAgain {
            get {
                return ResourceManager.GetString("Message_CounterRemovedFailedPleaseTryAgain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter removed from floor plan..
        /// </summary>
        public static string Message_CounterRemovedFromFloorPlan {
            get {
                return ResourceManager.GetString("Message_CounterRemovedFromFloorPlan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Replacement Code Fail to generate please try again later.
        /// </summary>
        public static string Message_CounterReplacementCodeFailToGenerate {
            get {
                return ResourceManager.GetString("Message_CounterReplacementCodeFailToGenerate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please Select a Counter.
        /// </summary>
        public static string Message_CounterSelect {
            get {
                return ResourceManager.GetString("Message_CounterSelect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter a valid counter Serial Number to continue. A valid Serial Number must have no spaces, letters, or symbols other than - between.
        /// </summary>
        public static string Message_CounterSerial_Valid {
            get {
                return ResourceManager.GetString("Message_CounterSerial_Valid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter Setting.
        /// </summary>
        public static string Message_CounterSetting {
            get {
                return ResourceManager.GetString("Message_CounterSetting", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Counter Upgrade is done. Please allocate the Counter to the correct site..
        /// </summary>
        public static string Message_CounterUpgradeDescription {
            get {
                return ResourceManager.GetString("Message_CounterUpgradeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counter warranty expiry date will be one expired since first allocation date.
        /// </summary>
        public static string Message_CounterWarrantyExpiryDateWillBeOneExpiredSinceFirstAllocationDate {
            get {
                return ResourceManager.GetString("Message_CounterWarrantyExpiryDateWillBeOneExpiredSinceFirstAllocationDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counting into this area.
        /// </summary>
        public static string Message_CountingIntoThisArea {
            get {
                return ResourceManager.GetString("Message_CountingIntoThisArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Counting out from this area.
        /// </summary>
        public static string Message_CountingOutFromThisArea {
            get {
                return ResourceManager.GetString("Message_CountingOutFromThisArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create a new account.
        /// </summary>
        public static string Message_CreateaNewAccount {
            get {
                return ResourceManager.GetString("Message_CreateaNewAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create email scheduler.
        /// </summary>
        public static string Message_CreateEmailScheduler {
            get {
                return ResourceManager.GetString("Message_CreateEmailScheduler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create IT instructions worksheet (optional).
        /// </summary>
        public static string Message_CreateITInstructionsWorkSheetopt {
            get {
                return ResourceManager.GetString("Message_CreateITInstructionsWorkSheetopt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create new site.
        /// </summary>
        public static string Message_CreateNewBranch {
            get {
                return ResourceManager.GetString("Message_CreateNewBranch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create New Company.
        /// </summary>
        public static string Message_CreateNewCompany {
            get {
                return ResourceManager.GetString("Message_CreateNewCompany", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create new dashboard.
        /// </summary>
        public static string Message_CreatenewDashboard {
            get {
                return ResourceManager.GetString("Message_CreatenewDashboard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create new Recording.
        /// </summary>
        public static string Message_CreateNewRecording {
            get {
                return ResourceManager.GetString("Message_CreateNewRecording", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create one.
        /// </summary>
        public static string Message_CreateOne {
            get {
                return ResourceManager.GetString("Message_CreateOne", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create Recording Failed.
        /// </summary>
        public static string Message_CreateRecordingFailed {
            get {
                return ResourceManager.GetString("Message_CreateRecordingFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create recording failed message.
        /// </summary>
        public static string Message_CreateRecordingFailedMsg {
            get {
                return ResourceManager.GetString("Message_CreateRecordingFailedMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Create user groups.
        /// </summary>
        public static string Message_CreateUserGroups {
            get {
                return ResourceManager.GetString("Message_CreateUserGroups", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Issue.
        /// </summary>
        public static string Message_CustomerDataIssueCategory {
            get {
                return ResourceManager.GetString("Message_CustomerDataIssueCategory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comments not updated..
        /// </summary>
        public static string Message_CustomerDataIssueCommentNotUpdated {
            get {
                return ResourceManager.GetString("Message_CustomerDataIssueCommentNotUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comments updated..
        /// </summary>
        public static string Message_CustomerDataIssueCommentUpdated {
            get {
                return ResourceManager.GetString("Message_CustomerDataIssueCommentUpdated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer Technical Issue.
        /// </summary>
        public static string Message_CustomerFeedback {
            get {
                return ResourceManager.GetString("Message_CustomerFeedback", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer to action.
        /// </summary>
        public static string Message_CustomerToAction {
            get {
                return ResourceManager.GetString("Message_CustomerToAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Customer to resolve.
        /// </summary>
        public static string Message_CustomerToResolve {
            get {
                return ResourceManager.GetString("Message_CustomerToResolve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom Time.
        /// </summary>
        public static string Message_CustomTime {
            get {
                return ResourceManager.GetString("Message_CustomTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Custom time has been set for the selected day..
        /// </summary>
        public static string Message_Customtimehasbeensetfortheselectedday {
            get {
                return ResourceManager.GetString("Message_Customtimehasbeensetfortheselectedday", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily % of spending visitors.
        /// </summary>
        public static string Message_Dailypercentofspendingvisitors {
            get {
                return ResourceManager.GetString("Message_Dailypercentofspendingvisitors", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Daily Report.
        /// </summary>
        public static string Message_DailyReport {
            get {
                return ResourceManager.GetString("Message_DailyReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data aggregation.
        /// </summary>
        public static string Message_DataAggregation {
            get {
                return ResourceManager.GetString("Message_DataAggregation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Aggregation Is still in process.
        /// </summary>
        public static string Message_DataAggregationInProcess {
            get {
                return ResourceManager.GetString("Message_DataAggregationInProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data are inserted into database successfully..
        /// </summary>
        public static string Message_DataAreInsertedIntoDatabaseSuccessfully {
            get {
                return ResourceManager.GetString("Message_DataAreInsertedIntoDatabaseSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data availability.
        /// </summary>
        public static string Message_DataAvailability {
            get {
                return ResourceManager.GetString("Message_DataAvailability", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data configuration.
        /// </summary>
        public static string Message_DataConfiguration {
            get {
                return ResourceManager.GetString("Message_DataConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data criteria.
        /// </summary>
        public static string Message_DataCriteria {
            get {
                return ResourceManager.GetString("Message_DataCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data format.
        /// </summary>
        public static string Message_DataFormat {
            get {
                return ResourceManager.GetString("Message_DataFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data imported successfully!.
        /// </summary>
        public static string Message_DataImportedSuccessfully {
            get {
                return ResourceManager.GetString("Message_DataImportedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data import successful..
        /// </summary>
        public static string Message_DataImportSuccessful {
            get {
                return ResourceManager.GetString("Message_DataImportSuccessful", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data inserted into database..
        /// </summary>
        public static string Message_DataInsertedIntoDatabase {
            get {
                return ResourceManager.GetString("Message_DataInsertedIntoDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data insert into database..
        /// </summary>
        public static string Message_DataInsertIntoDatabase {
            get {
                return ResourceManager.GetString("Message_DataInsertIntoDatabase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Issue.
        /// </summary>
        public static string Message_DataIssue {
            get {
                return ResourceManager.GetString("Message_DataIssue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data Issue with filled.
        /// </summary>
        public static string Message_DataIssueWithFilled {
            get {
                return ResourceManager.GetString("Message_DataIssueWithFilled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data not available due to.
        /// </summary>
        public static string Message_DataNotAvailableDueTo {
            get {
                return ResourceManager.GetString("Message_DataNotAvailableDueTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not able to retrieve data for this area in the given period. You may change the time-period or area..
        /// </summary>
        public static string Message_DataNotRetrievable {
            get {
                return ResourceManager.GetString("Message_DataNotRetrievable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data saved failed, please try again or contact support..
        /// </summary>
        public static string Message_DataSavedFailedPleaseTryAgainOrComtactFensatix {
            get {
                return ResourceManager.GetString("Message_DataSavedFailedPleaseTryAgainOrComtactFensatix", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data saved successfully..
        /// </summary>
        public static string Message_DataSavedSuccessfully {
            get {
                return ResourceManager.GetString("Message_DataSavedSuccessfully", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data to be exported.
        /// </summary>
        public static string Message_DatatobeExported {
            get {
                return ResourceManager.GetString("Message_DatatobeExported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Data will be inserted into the database if everything is valid.
        ///Please check the width and date format configuration by click Next button..
        /// </summary>
        public static string Message_DataWillBeInsertedIntoTheDatabaseIfEverythingIsValid {
            get {
                return ResourceManager.GetString("Message_DataWillBeInsertedIntoTheDatabaseIfEverythingIsValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date format required for data importing from CSV or Database..
        /// </summary>
        public static string Message_DateFormatRequired {
            get {
                return ResourceManager.GetString("Message_DateFormatRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Format used by other system for selected site.
        ///e.g: 2015-05-27  08:00:00 (yyyy-dd-MM  HH:mm:ss) or HourMin  e.g. MM/dd/yyyy HH:mm:ss.
        ///.
        /// </summary>
        public static string Message_DateFormatTT {
            get {
                return ResourceManager.GetString("Message_DateFormatTT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date format used.
        /// </summary>
        public static string Message_DateFormatUsed {
            get {
                return ResourceManager.GetString("Message_DateFormatUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date occured.
        /// </summary>
        public static string Message_DateOccured {
            get {
                return ResourceManager.GetString("Message_DateOccured", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date setting.
        /// </summary>
        public static string Message_DateSetting {
            get {
                return ResourceManager.GetString("Message_DateSetting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Date Time.
        /// </summary>
        public static string Message_DateTime {
            get {
                return ResourceManager.GetString("Message_DateTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default schedule.
        /// </summary>
        public static string Message_DefaultSchedule {
            get {
                return ResourceManager.GetString("Message_DefaultSchedule", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete.
        /// </summary>
        public static string Message_Delete {
            get {
                return ResourceManager.GetString("Message_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Area.
        /// </summary>
        public static string Message_DeleteArea {
            get {
                return ResourceManager.GetString("Message_DeleteArea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Replacement Counter.
        /// </summary>
        public static string Message_DeleteCounter {
            get {
                return ResourceManager.GetString("Message_DeleteCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete Error.
        /// </summary>
        public static string Message_DeleteError {
            get {
                return ResourceManager.GetString("Message_DeleteError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete report.
        /// </summary>
        public static string Message_DeleteReport {
            get {
                return ResourceManager.GetString("Message_DeleteReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete selected.
        /// </summary>
        public static string Message_DeleteSelected {
            get {
                return ResourceManager.GetString("Message_DeleteSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete site.
        /// </summary>
        public static string Message_DeleteSite {
            get {
                return ResourceManager.GetString("Message_DeleteSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete selected site? Please confirm to delete..
        /// </summary>
        public static string Message_DeleteSiteConfirmMsg {
            get {
                return ResourceManager.GetString("Message_DeleteSiteConfirmMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm to delete this site?.
        /// </summary>
        public static string Message_DeleteSiteMsg {
            get {
                return ResourceManager.GetString("Message_DeleteSiteMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete user?.
        /// </summary>
        public static string Message_DeleteUser {
            get {
                return ResourceManager.GetString("Message_DeleteUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delete video .
        /// </summary>
        public static string Message_DeleteVideo {
            get {
                return ResourceManager.GetString("Message_DeleteVideo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to delete the currently displayed video schedule? .
        /// </summary>
        public static string Message_DeleteVideoScheduleMsg1 {
            get {
                return ResourceManager.GetString("Message_DeleteVideoScheduleMsg1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All future scheduled data will also be deleted and cannot be recovered. .
        /// </summary>
        public static string Message_DeleteVideoScheduleMsg2 {
            get {
                return ResourceManager.GetString("Message_DeleteVideoScheduleMsg2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting....
        /// </summary>
        public static string Message_Deleting {
            get {
                return ResourceManager.GetString("Message_Deleting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting floor plan  and removing plotted counter....
        /// </summary>
        public static string Message_DeletingFloorPlanAndRemovingPlottedCounter {
            get {
                return ResourceManager.GetString("Message_DeletingFloorPlanAndRemovingPlottedCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting selected area configuration settings....
        /// </summary>
        public static string Message_DeletingSelectedAreaConfigurationSettings {
            get {
                return ResourceManager.GetString("Message_DeletingSelectedAreaConfigurationSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Demo Account.
        /// </summary>
        public static string Message_DemoAccount {
            get {
                return ResourceManager.GetString("Message_DemoAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Depth map.
        /// </summary>
        public static string Message_DepthMap {
            get {
                return ResourceManager.GetString("Message_DepthMap", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Depth Map Analysis.
        /// </summary>
        public static string Message_DepthMapAnalysis {
            get {
                return ResourceManager.GetString("Message_DepthMapAnalysis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Device cannot boot up. Please try to reboot. If it still boots not up, please report to support with job ID.
        /// </summary>
        public static string Message_DeviceCannotBootUp {
            get {
                return ResourceManager.GetString("Message_DeviceCannotBootUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The device is working now!.
        /// </summary>
        public static string Message_DeviceIsWorking {
            get {
                return ResourceManager.GetString("Message_DeviceIsWorking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Differences.
        /// </summary>
        public static string Message_Differences {
            get {
                return ResourceManager.GetString("Message_Differences", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Direct export data from counter.
        /// </summary>
        public static string Message_DirectExportDataFromCounter {
            get {
                return ResourceManager.GetString("Message_DirectExportDataFromCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disabled.
        /// </summary>
        public static string Message_Disabled {
            get {
                return ResourceManager.GetString("Message_Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disable proxy.
        /// </summary>
        public static string Message_DisableProxy {
            get {
                return ResourceManager.GetString("Message_DisableProxy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disabling counter....
        /// </summary>
        public static string Message_DisablingCounter {
            get {
                return ResourceManager.GetString("Message_DisablingCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Document invalid.
        /// </summary>
        public static string Message_DocumentInvalid {
            get {
                return ResourceManager.GetString("Message_DocumentInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to if you do not have an account please register if you wish to do so?.
        /// </summary>
        public static string Message_Donothavenaccount {
            get {
                return ResourceManager.GetString("Message_Donothavenaccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading.
        /// </summary>
        public static string Message_Downloading {
            get {
                return ResourceManager.GetString("Message_Downloading", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download report.
        /// </summary>
        public static string Message_DownloadReport {
            get {
                return ResourceManager.GetString("Message_DownloadReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download in progress exit warning?.
        /// </summary>
        public static string Message_DownloadsInProgressAreYouSureThatYouWantToExitThisWindowsAndCancelAllDownloads {
            get {
                return ResourceManager.GetString("Message_DownloadsInProgressAreYouSureThatYouWantToExitThisWindowsAndCancelAllDownl" +
                        "oads", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to add comments to your report?.
        /// </summary>
        public static string Message_DoYouWantToAddCommentsToYourReport {
            get {
                return ResourceManager.GetString("Message_DoYouWantToAddCommentsToYourReport", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to add new counter?.
        /// </summary>
        public static string Message_DoYouWantToAddNewCounter {
            get {
                return ResourceManager.GetString("Message_DoYouWantToAddNewCounter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to configure area for this site?.
        /// </summary>
        public static string Message_DoYouWantToConfigureAreaForThisSite {
            get {
                return ResourceManager.GetString("Message_DoYouWantToConfigureAreaForThisSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Do you want to remove this site?.
        /// </summary>
        public static string Message_DoYouWantToRemoveThisSite {
            get {
                return ResourceManager.GetString("Message_DoYouWantToRemoveThisSite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drag and Drop Assign Fields.
        /// </summary>
        public static string Message_DragandDropAssignFields {
            get {
                return ResourceManager.GetString("Message_DragandDropAssignFields", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drop files here.
        /// </summary>
        public static string Message_DropFIlesHere {
            get {
                return ResourceManager.GetString("Message_DropFIlesHere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Drop Files here to Upload.
        /// </summary>
        public static string Message_DropFilesHereToUpload {
            get {
                return ResourceManager.GetString("Message_DropFilesHereToUpload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dropzone already attached..
        /// </summary>
        public static string Message_DropzoneAlreadyAttached {
            get {
                return ResourceManager.GetString("Message_DropzoneAlreadyAttached", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Duplicate IP Address found between two or more counters!.
        /// </summary>
        public static string Message_DuplicateIPAddressFoundBetweenTwoOrMoreCounters {
            get {
                return ResourceManager.GetString("Message_DuplicateIPAddressFoundBetweenTwoOrMoreCounters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to During campaign.
        /// </summary>
        public static string Message_DuringCampaign {
            get {
                return ResourceManager.GetString("Message_DuringCampaign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Dwell time cannot be empty..
        /// </summary>
        public static string Message_DwellTimeCannotBeEmpty {
            get {
                return ResourceManager.GetString("Message_DwellTimeCannotBeEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit counter status.
        /// </summary>
        public static string Message_EditCounterStatus {
            get {
                return ResourceManager.GetString("Message_EditCounterStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit filename.
        /// </summary>
        public static string Message_EditFilename {
            get {
                return ResourceManager.GetString("Message_EditFilename", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit user group.
        /// </summary>
        public static string Message_EditUserGroup {
            get {
                return ResourceManager.GetString("Message_EditUserGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Edit your company info and company Logo.
        /// </summary>
        public static string Message_EdityourcompanyinfoandcompanyLogo {
            get {
                return ResourceManager.GetString("Message_EdityourcompanyinfoandcompanyLogo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to e.g Non-Pay Day.
        /// </summary>
        public static string Message_egNonPayDay {
            get {
                return ResourceManager.GetString("Message_egNonPayDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to eg. Pay Day.
        /// </summary>
        public static string Message_egPayDay {
            get {
                return ResourceManager.GetString("Message_egPayDay", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to eg. Popular branches.
        /// </summary>
        public static string Message_egPopularBranches {
            get {
                return ResourceManager.GetString("Message_egPopularBranches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to e.g. Unpopular branches.
        /// </summary>
        public static string Message_egUnpopularBranches {
            get {
                return ResourceManager.GetString("Message_egUnpopularBranches", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email field is required..
        /// </summary>
        public static string Message_Emailfieldisrequired {
            get {
                return ResourceManager.GetString("Message_Emailfieldisrequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email is not valid.
        /// </summary>
        public static string Message_EmailIsNotValid {
            get {
                return ResourceManager.GetString("Message_EmailIsNotValid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email notification field is empty.
        /// </summary>
        public static string Message_EmailNotificationFieldIsEmpty {
            get {
                return ResourceManager.GetString("Message_EmailNotificationFieldIsEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email sent..
        /// </summary>
        public static string Message_EmailSent {
            get {
                return ResourceManager.GetString("Message_EmailSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Email Server.
        /// </summary>
        public static string Message_EmailServer {
            get {
                return ResourceManager.GetString("Message_EmailServer", resourceCulture);
            }
        }
    }
}
