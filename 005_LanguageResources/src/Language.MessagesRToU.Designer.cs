namespace Language.Resources {
    public partial class Language {
        
        public static string Message_ReportWillBeSentOnceTheCounterIsSuccessfullyInstalledAndAddedToServer {
            get {
                return ResourceManager.GetString("Message_ReportWillBeSentOnceTheCounterIsSuccessfullyInstalledAndAddedToServer", resourceCulture);
            }
        }
        
        public static string Message_ReportWillBeSentOnceTheVerificationStudyIsDone {
            get {
                return ResourceManager.GetString("Message_ReportWillBeSentOnceTheVerificationStudyIsDone", resourceCulture);
            }
        }
        
        public static string Message_ReportWillBeSentWhenThereIsAnAutoExportImportFailure {
            get {
                return ResourceManager.GetString("Message_ReportWillBeSentWhenThereIsAnAutoExportImportFailure", resourceCulture);
            }
        }
        
        public static string Message_RequestFailed {
            get {
                return ResourceManager.GetString("Message_RequestFailed", resourceCulture);
            }
        }
        
        public static string Message_RequestGenerateReportRemotelySuccess {
            get {
                return ResourceManager.GetString("Message_RequestGenerateReportRemotelySuccess", resourceCulture);
            }
        }
        
        public static string Message_RequiredFields {
            get {
                return ResourceManager.GetString("Message_RequiredFields", resourceCulture);
            }
        }
        
        public static string Message_ResellerID {
            get {
                return ResourceManager.GetString("Message_ResellerID", resourceCulture);
            }
        }
        
        public static string Message_ResellerIDValid {
            get {
                return ResourceManager.GetString("Message_ResellerIDValid", resourceCulture);
            }
        }
        
        public static string Message_ResetData {
            get {
                return ResourceManager.GetString("Message_ResetData", resourceCulture);
            }
        }
        
        public static string Message_ResetFields {
            get {
                return ResourceManager.GetString("Message_ResetFields", resourceCulture);
            }
        }
        
        public static string Message_RetrievingCounterLiveViewScreenshot {
            get {
                return ResourceManager.GetString("Message_RetrievingCounterLiveViewScreenshot", resourceCulture);
            }
        }
        
        public static string Message_RetrievingResults {
            get {
                return ResourceManager.GetString("Message_RetrievingResults", resourceCulture);
            }
        }
        
        public static string Message_RetuningInProgress {
            get {
                return ResourceManager.GetString("Message_RetuningInProgress", resourceCulture);
            }
        }
        
        public static string Message_RetuningList {
            get {
                return ResourceManager.GetString("Message_RetuningList", resourceCulture);
            }
        }
        
        public static string Message_ReturningCustomerCannotBeEmpty {
            get {
                return ResourceManager.GetString("Message_ReturningCustomerCannotBeEmpty", resourceCulture);
            }
        }
        
        public static string Message_ReverificationTuner {
            get {
                return ResourceManager.GetString("Message_ReverificationTuner", resourceCulture);
            }
        }
        
        public static string Message_RowOfDataIsUnableToBeProcessed {
            get {
                return ResourceManager.GetString("Message_RowOfDataIsUnableToBeProcessed", resourceCulture);
            }
        }
        
        public static string Message_SafeMode {
            get {
                return ResourceManager.GetString("Message_SafeMode", resourceCulture);
            }
        }
        
        public static string Message_SalesConversionIssue {
            get {
                return ResourceManager.GetString("Message_SalesConversionIssue", resourceCulture);
            }
        }
        
        public static string Message_SalesDataNotAvailableDueTo {
            get {
                return ResourceManager.GetString("Message_SalesDataNotAvailableDueTo", resourceCulture);
            }
        }
        
        public static string Message_SampleSize {
            get {
                return ResourceManager.GetString("Message_SampleSize", resourceCulture);
            }
        }
        
        public static string Message_SaveasPDF {
            get {
                return ResourceManager.GetString("Message_SaveasPDF", resourceCulture);
            }
        }
        
        public static string Message_SaveChanges {
            get {
                return ResourceManager.GetString("Message_SaveChanges", resourceCulture);
            }
        }
        
        public static string Message_SavedSuccessfully {
            get {
                return ResourceManager.GetString("Message_SavedSuccessfully", resourceCulture);
            }
        }
        
        public static string Message_SaveProfile {
            get {
                return ResourceManager.GetString("Message_SaveProfile", resourceCulture);
            }
        }
        
        public static string Message_SaveSuccess {
            get {
                return ResourceManager.GetString("Message_SaveSuccess", resourceCulture);
            }
        }
        
        public static string Message_SavingChanges {
            get {
                return ResourceManager.GetString("Message_SavingChanges", resourceCulture);
            }
        }
        
        public static string Message_SavingPleaseWait {
            get {
                return ResourceManager.GetString("Message_SavingPleaseWait", resourceCulture);
            }
        }
        
        public static string Message_SavingsAreaConfigurationSettings {
            get {
                return ResourceManager.GetString("Message_SavingsAreaConfigurationSettings", resourceCulture);
            }
        }
        
        public static string Message_ScalingFactor {
            get {
                return ResourceManager.GetString("Message_ScalingFactor", resourceCulture);
            }
        }
        
        public static string Message_ScheduleBy {
            get {
                return ResourceManager.GetString("Message_ScheduleBy", resourceCulture);
            }
        }
        
        public static string Message_ScheduledReportSentStatus {
            get {
                return ResourceManager.GetString("Message_ScheduledReportSentStatus", resourceCulture);
            }
        }
        
        public static string Message_ScheduleRecording {
            get {
                return ResourceManager.GetString("Message_ScheduleRecording", resourceCulture);
            }
        }
        
        public static string Message_ScheduleTime {
            get {
                return ResourceManager.GetString("Message_ScheduleTime", resourceCulture);
            }
        }
        
        public static string Message_SecondaryDNS {
            get {
                return ResourceManager.GetString("Message_SecondaryDNS", resourceCulture);
            }
        }
        
        public static string Message_SelectACompany {
            get {
                return ResourceManager.GetString("Message_SelectACompany", resourceCulture);
            }
        }
        
        public static string Message_SelectACompanyFor {
            get {
                return ResourceManager.GetString("Message_SelectACompanyFor", resourceCulture);
            }
        }
        
        public static string Message_SelectACorridor {
            get {
                return ResourceManager.GetString("Message_SelectACorridor", resourceCulture);
            }
        }
        
        public static string Message_SelectACounter {
            get {
                return ResourceManager.GetString("Message_SelectACounter", resourceCulture);
            }
        }
        
        public static string Message_SelectAggregation {
            get {
                return ResourceManager.GetString("Message_SelectAggregation", resourceCulture);
            }
        }
        
        public static string Message_SelectAMagicMirror {
            get {
                return ResourceManager.GetString("Message_SelectAMagicMirror", resourceCulture);
            }
        }
        
        public static string Message_SelectAnArea {
            get {
                return ResourceManager.GetString("Message_SelectAnArea", resourceCulture);
            }
        }
        
        public static string Message_SelectAreaTag {
            get {
                return ResourceManager.GetString("Message_SelectAreaTag", resourceCulture);
            }
        }
        
        public static string Message_SelectARegion {
            get {
                return ResourceManager.GetString("Message_SelectARegion", resourceCulture);
            }
        }
        
        public static string Message_SelectAServer {
            get {
                return ResourceManager.GetString("Message_SelectAServer", resourceCulture);
            }
        }
        
        public static string Message_SelectASite {
            get {
                return ResourceManager.GetString("Message_SelectASite", resourceCulture);
            }
        }
        
        public static string Message_SelectAtLeast1SiteToBeAccessByThisUser {
            get {
                return ResourceManager.GetString("Message_SelectAtLeast1SiteToBeAccessByThisUser", resourceCulture);
            }
        }
        
        public static string Message_SelectAZone {
            get {
                return ResourceManager.GetString("Message_SelectAZone", resourceCulture);
            }
        }
        
        public static string Message_SelectBranchesfor {
            get {
                return ResourceManager.GetString("Message_SelectBranchesfor", resourceCulture);
            }
        }
        
        public static string Message_SelectCounter {
            get {
                return ResourceManager.GetString("Message_SelectCounter", resourceCulture);
            }
        }
        
        public static string Message_SelectDataPeriodHourlyOrDaily {
            get {
                return ResourceManager.GetString("Message_SelectDataPeriodHourlyOrDaily", resourceCulture);
            }
        }
        
        public static string Message_SelectDateFormat {
            get {
                return ResourceManager.GetString("Message_SelectDateFormat", resourceCulture);
            }
        }
        
        public static string Message_SelectDateFormatExport {
            get {
                return ResourceManager.GetString("Message_SelectDateFormatExport", resourceCulture);
            }
        }
        
        public static string Message_SelectDay {
            get {
                return ResourceManager.GetString("Message_SelectDay", resourceCulture);
            }
        }
        
        public static string Message_SelectedFloorPlanSelectedIsInvalid {
            get {
                return ResourceManager.GetString("Message_SelectedFloorPlanSelectedIsInvalid", resourceCulture);
            }
        }
        
        public static string Message_Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod {
            get {
                return ResourceManager.GetString("Message_Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod", resourceCulture);
            }
        }
        
        public static string Message_SelectingThisWillAddTheFloorPlanOnTopOfTheRestOfFloors {
            get {
                return ResourceManager.GetString("Message_SelectingThisWillAddTheFloorPlanOnTopOfTheRestOfFloors", resourceCulture);
            }
        }
        
        public static string Message_SelectLine {
            get {
                return ResourceManager.GetString("Message_SelectLine", resourceCulture);
            }
        }
        
        public static string Message_SelectMonth {
            get {
                return ResourceManager.GetString("Message_SelectMonth", resourceCulture);
            }
        }
        
        public static string Message_Selectmultiplevideotocreateaccuracyreport {
            get {
                return ResourceManager.GetString("Message_Selectmultiplevideotocreateaccuracyreport", resourceCulture);
            }
        }
        
        public static string Message_SelectReportDate {
            get {
                return ResourceManager.GetString("Message_SelectReportDate", resourceCulture);
            }
        }
        
        public static string Message_SelectSite {
            get {
                return ResourceManager.GetString("Message_SelectSite", resourceCulture);
            }
        }
        
        public static string Message_SelectTimeAfter6AM {
            get {
                return ResourceManager.GetString("Message_SelectTimeAfter6AM", resourceCulture);
            }
        }
        
        public static string Message_SelectTimeFormatExport {
            get {
                return ResourceManager.GetString("Message_SelectTimeFormatExport", resourceCulture);
            }
        }
        
        public static string Message_SelectTunerPerformVerification {
            get {
                return ResourceManager.GetString("Message_SelectTunerPerformVerification", resourceCulture);
            }
        }
        
        public static string Message_SelectWeek {
            get {
                return ResourceManager.GetString("Message_SelectWeek", resourceCulture);
            }
        }
        
        public static string Message_SendITInstruction {
            get {
                return ResourceManager.GetString("Message_SendITInstruction", resourceCulture);
            }
        }
        
        public static string Message_SendPairingCode {
            get {
                return ResourceManager.GetString("Message_SendPairingCode", resourceCulture);
            }
        }
        
        public static string Message_SendReportAfterOfflineFor {
            get {
                return ResourceManager.GetString("Message_SendReportAfterOfflineFor", resourceCulture);
            }
        }
        
        public static string Message_SentFailed {
            get {
                return ResourceManager.GetString("Message_SentFailed", resourceCulture);
            }
        }
        
        public static string Message_SentOnDaily9am {
            get {
                return ResourceManager.GetString("Message_SentOnDaily9am", resourceCulture);
            }
        }
        
        public static string Message_SerialNumber {
            get {
                return ResourceManager.GetString("Message_SerialNumber", resourceCulture);
            }
        }
        
        public static string Message_ServerAddress {
            get {
                return ResourceManager.GetString("Message_ServerAddress", resourceCulture);
            }
        }
        
        public static string Message_ServerAddressIsEmpty {
            get {
                return ResourceManager.GetString("Message_ServerAddressIsEmpty", resourceCulture);
            }
        }
        
        public static string Message_ServerDateTime {
            get {
                return ResourceManager.GetString("Message_ServerDateTime", resourceCulture);
            }
        }
        
        public static string Message_ServerError {
            get {
                return ResourceManager.GetString("Message_ServerError", resourceCulture);
            }
        }
        
        public static string Message_ServerErrorPleaseTryAgain {
            get {
                return ResourceManager.GetString("Message_ServerErrorPleaseTryAgain", resourceCulture);
            }
        }
        
        public static string Message_ServerPasswordDoesNotMatchTheConfirmPassword {
            get {
                return ResourceManager.GetString("Message_ServerPasswordDoesNotMatchTheConfirmPassword", resourceCulture);
            }
        }
        
        public static string Message_ServerRespondedWith {
            get {
                return ResourceManager.GetString("Message_ServerRespondedWith", resourceCulture);
            }
        }
        
        public static string Message_ServerSettings {
            get {
                return ResourceManager.GetString("Message_ServerSettings", resourceCulture);
            }
        }
        
        public static string Message_SetSchedule {
            get {
                return ResourceManager.GetString("Message_SetSchedule", resourceCulture);
            }
        }
        
        public static string Message_SettingsApplied {
            get {
                return ResourceManager.GetString("Message_SettingsApplied", resourceCulture);
            }
        }
        
        public static string Message_SettingsDeleted {
            get {
                return ResourceManager.GetString("Message_SettingsDeleted", resourceCulture);
            }
        }
        
        public static string Message_SetuprecurringEmail {
            get {
                return ResourceManager.GetString("Message_SetuprecurringEmail", resourceCulture);
            }
        }
        
        public static string Message_ShopFloorSize {
            get {
                return ResourceManager.GetString("Message_ShopFloorSize", resourceCulture);
            }
        }
        
        public static string Message_Shoulderwidth {
            get {
                return ResourceManager.GetString("Message_Shoulderwidth", resourceCulture);
            }
        }
        
        public static string Message_ShowAll {
            get {
                return ResourceManager.GetString("Message_ShowAll", resourceCulture);
            }
        }
        
        public static string Message_ShowPending {
            get {
                return ResourceManager.GetString("Message_ShowPending", resourceCulture);
            }
        }
        
        public static string Message_SingleEmail {
            get {
                return ResourceManager.GetString("Message_SingleEmail", resourceCulture);
            }
        }
        
        public static string Message_SiteDetailForTheLast14Days {
            get {
                return ResourceManager.GetString("Message_SiteDetailForTheLast14Days", resourceCulture);
            }
        }
        
        public static string Message_SiteDetailsCSVTemplate {
            get {
                return ResourceManager.GetString("Message_SiteDetailsCSVTemplate", resourceCulture);
            }
        }
        
        public static string Message_SiteHourlyForTheLast7Days {
            get {
                return ResourceManager.GetString("Message_SiteHourlyForTheLast7Days", resourceCulture);
            }
        }
        
        public static string Message_SiteInfo {
            get {
                return ResourceManager.GetString("Message_SiteInfo", resourceCulture);
            }
        }
        
        public static string Message_SiteName {
            get {
                return ResourceManager.GetString("Message_SiteName", resourceCulture);
            }
        }
        
        public static string Message_SiteOperatingHour {
            get {
                return ResourceManager.GetString("Message_SiteOperatingHour", resourceCulture);
            }
        }
        
        public static string Message_SitesLoaded {
            get {
                return ResourceManager.GetString("Message_SitesLoaded", resourceCulture);
            }
        }
        
        public static string Message_SiteSummaryForTheLast120Days {
            get {
                return ResourceManager.GetString("Message_SiteSummaryForTheLast120Days", resourceCulture);
            }
        }
        
        public static string Message_SiteSummaryForTheLast14Days {
            get {
                return ResourceManager.GetString("Message_SiteSummaryForTheLast14Days", resourceCulture);
            }
        }
        
        public static string Message_SiteSummaryForTheLast90Days {
            get {
                return ResourceManager.GetString("Message_SiteSummaryForTheLast90Days", resourceCulture);
            }
        }
        
        public static string Message_SiteVerified {
            get {
                return ResourceManager.GetString("Message_SiteVerified", resourceCulture);
            }
        }
        
        public static string Message_SiteVisitRequired {
            get {
                return ResourceManager.GetString("Message_SiteVisitRequired", resourceCulture);
            }
        }
        
        public static string Message_SomethingWentWrong {
            get {
                return ResourceManager.GetString("Message_SomethingWentWrong", resourceCulture);
            }
        }
        
        public static string Message_StartDateIsRequired {
            get {
                return ResourceManager.GetString("Message_StartDateIsRequired", resourceCulture);
            }
        }
        
        public static string Message_StartEndDateOfDataToBeExported {
            get {
                return ResourceManager.GetString("Message_StartEndDateOfDataToBeExported", resourceCulture);
            }
        }
        
        public static string Message_StartEndTimeOfDataToBeExported {
            get {
                return ResourceManager.GetString("Message_StartEndTimeOfDataToBeExported", resourceCulture);
            }
        }
        
        public static string Message_StartofFinancialWeek {
            get {
                return ResourceManager.GetString("Message_StartofFinancialWeek", resourceCulture);
            }
        }
        
        public static string Message_StartTimeOrEndTimeIsNotSelected {
            get {
                return ResourceManager.GetString("Message_StartTimeOrEndTimeIsNotSelected", resourceCulture);
            }
        }
        
        public static string Message_StaticIP {
            get {
                return ResourceManager.GetString("Message_StaticIP", resourceCulture);
            }
        }
        
        public static string Message_Storesforextendedhour {
            get {
                return ResourceManager.GetString("Message_Storesforextendedhour", resourceCulture);
            }
        }
        
        public static string Message_Storesforreducedhour {
            get {
                return ResourceManager.GetString("Message_Storesforreducedhour", resourceCulture);
            }
        }
        
        public static string Message_StoreType {
            get {
                return ResourceManager.GetString("Message_StoreType", resourceCulture);
            }
        }
        
        public static string Message_SubnetMask {
            get {
                return ResourceManager.GetString("Message_SubnetMask", resourceCulture);
            }
        }
        
        public static string Message_subscribebetaRelease {
            get {
                return ResourceManager.GetString("Message_subscribebetaRelease", resourceCulture);
            }
        }
        
        public static string Message_SuccessfullyDeletedTheSelectedAreaConfiguration {
            get {
                return ResourceManager.GetString("Message_SuccessfullyDeletedTheSelectedAreaConfiguration", resourceCulture);
            }
        }
        
        public static string Message_SuccessfullySavedTheNewAreaConfiguration {
            get {
                return ResourceManager.GetString("Message_SuccessfullySavedTheNewAreaConfiguration", resourceCulture);
            }
        }
        
        public static string Message_SuccessfullyUpdateCounterStatus {
            get {
                return ResourceManager.GetString("Message_SuccessfullyUpdateCounterStatus", resourceCulture);
            }
        }
        
        public static string Message_SuccessfullyUpdatedTheAreaConfiguration {
            get {
                return ResourceManager.GetString("Message_SuccessfullyUpdatedTheAreaConfiguration", resourceCulture);
            }
        }
        
        public static string Message_SuggestedExtendedHour {
            get {
                return ResourceManager.GetString("Message_SuggestedExtendedHour", resourceCulture);
            }
        }
        
        public static string Message_SupportLineChangedSelectSupportPerson {
            get {
                return ResourceManager.GetString("Message_SupportLineChangedSelectSupportPerson", resourceCulture);
            }
        }
        
        public static string Message_SureToReplaceIt {
            get {
                return ResourceManager.GetString("Message_SureToReplaceIt", resourceCulture);
            }
        }
        
        public static string Message_SynchronizewithInternetNTPserver {
            get {
                return ResourceManager.GetString("Message_SynchronizewithInternetNTPserver", resourceCulture);
            }
        }
        
        public static string Message_SynchronizewithlocalNTPserver {
            get {
                return ResourceManager.GetString("Message_SynchronizewithlocalNTPserver", resourceCulture);
            }
        }
        
        public static string Message_SystemCount {
            get {
                return ResourceManager.GetString("Message_SystemCount", resourceCulture);
            }
        }
        
        public static string Message_TextCopiedToClipboard {
            get {
                return ResourceManager.GetString("Message_TextCopiedToClipboard", resourceCulture);
            }
        }
        
        public static string Message_Thefoldermustbeexistedintheserver {
            get {
                return ResourceManager.GetString("Message_Thefoldermustbeexistedintheserver", resourceCulture);
            }
        }
        
        public static string Message_TheFollowingErrorsFound {
            get {
                return ResourceManager.GetString("Message_TheFollowingErrorsFound", resourceCulture);
            }
        }
        
        public static string Message_ThereIsNoFTPConnectionCreated {
            get {
                return ResourceManager.GetString("Message_ThereIsNoFTPConnectionCreated", resourceCulture);
            }
        }
        
        public static string Message_ThereIsNoLinkGenerated {
            get {
                return ResourceManager.GetString("Message_ThereIsNoLinkGenerated", resourceCulture);
            }
        }
        
        public static string Message_Theselecteddayisanoffday {
            get {
                return ResourceManager.GetString("Message_Theselecteddayisanoffday", resourceCulture);
            }
        }
        
        public static string Message_Thisactioncannotbeundone {
            get {
                return ResourceManager.GetString("Message_Thisactioncannotbeundone", resourceCulture);
            }
        }
        
        public static string Message_ThisFileCantBeQueuedBecauseItHasAlreadyBeenProcessedOrWasRejected {
            get {
                return ResourceManager.GetString("Message_ThisFileCantBeQueuedBecauseItHasAlreadyBeenProcessedOrWasRejected", resourceCulture);
            }
        }
        
        public static string Message_ThisFloorPlanWillOnlyBeOnLowestFloorAsThereIsOnlyOneFloorLevelAdded {
            get {
                return ResourceManager.GetString("Message_ThisFloorPlanWillOnlyBeOnLowestFloorAsThereIsOnlyOneFloorLevelAdded", resourceCulture);
            }
        }
        
        public static string Message_ThisIsProbablyBecauseYoureTryingToAccessItBeforeDropzoneHasTheTimeToInitialize {
            get {
                return ResourceManager.GetString("Message_ThisIsProbablyBecauseYoureTryingToAccessItBeforeDropzoneHasTheTimeToInitialize", resourceCulture);
            }
        }
        
        public static string Message_ThisSiteIsNotConfiguredWithAnyArea {
            get {
                return ResourceManager.GetString("Message_ThisSiteIsNotConfiguredWithAnyArea", resourceCulture);
            }
        }
        
        public static string Message_ThisWeekAverage {
            get {
                return ResourceManager.GetString("Message_ThisWeekAverage", resourceCulture);
            }
        }
        
        public static string Message_ThisWillAddTheFloorPlanForLowestFloorAsThereIsNoFloorPlanBeingUploadedOnThisSitePreviously {
            get {
                return ResourceManager.GetString("Message_ThisWillAddTheFloorPlanForLowestFloorAsThereIsNoFloorPlanBeingUploadedOnThisSitePreviously", resourceCulture);
            }
        }
        
        public static string Message_ThisWillRemoveAllPlottedCounterFromFloorPlanAndCannotBeUndone {
            get {
                return ResourceManager.GetString("Message_ThisWillRemoveAllPlottedCounterFromFloorPlanAndCannotBeUndone", resourceCulture);
            }
        }
        
        public static string Message_ThisWillRemoveCounterFromFloorPlanCannotUndoneConfirm {
            get {
                return ResourceManager.GetString("Message_ThisWillRemoveCounterFromFloorPlanCannotUndoneConfirm", resourceCulture);
            }
        }
        
        public static string Message_ThisWillResetAllSelectedFilterConfirm {
            get {
                return ResourceManager.GetString("Message_ThisWillResetAllSelectedFilterConfirm", resourceCulture);
            }
        }
        
        public static string Message_TimeAggregation {
            get {
                return ResourceManager.GetString("Message_TimeAggregation", resourceCulture);
            }
        }
        
        public static string Message_TimeAggregationIsNotSelected {
            get {
                return ResourceManager.GetString("Message_TimeAggregationIsNotSelected", resourceCulture);
            }
        }
        
        public static string Message_TimeRangeNotMatch {
            get {
                return ResourceManager.GetString("Message_TimeRangeNotMatch", resourceCulture);
            }
        }
        
        public static string Message_TimeServer {
            get {
                return ResourceManager.GetString("Message_TimeServer", resourceCulture);
            }
        }
        
        public static string Message_TimeSlotIgnoreMessage1 {
            get {
                return ResourceManager.GetString("Message_TimeSlotIgnoreMessage1", resourceCulture);
            }
        }
        
        public static string Message_TimeSlotIgnoreMessage2 {
            get {
                return ResourceManager.GetString("Message_TimeSlotIgnoreMessage2", resourceCulture);
            }
        }
        
        public static string Message_TimeSlotIgnoreMessage3 {
            get {
                return ResourceManager.GetString("Message_TimeSlotIgnoreMessage3", resourceCulture);
            }
        }
        
        public static string Message_ToAddNewCounterGoTo {
            get {
                return ResourceManager.GetString("Message_ToAddNewCounterGoTo", resourceCulture);
            }
        }
        
        public static string Message_ToAreaIsRequired {
            get {
                return ResourceManager.GetString("Message_ToAreaIsRequired", resourceCulture);
            }
        }
        
        public static string Message_ToConfigureANewArea {
            get {
                return ResourceManager.GetString("Message_ToConfigureANewArea", resourceCulture);
            }
        }
        
        public static string Message_ToConfigureAreaGoTo {
            get {
                return ResourceManager.GetString("Message_ToConfigureAreaGoTo", resourceCulture);
            }
        }
        
        public static string Message_ToConfigureForThisSiteClick {
            get {
                return ResourceManager.GetString("Message_ToConfigureForThisSiteClick", resourceCulture);
            }
        }
        
        public static string Message_ToDiagnoseTheCounterIssue {
            get {
                return ResourceManager.GetString("Message_ToDiagnoseTheCounterIssue", resourceCulture);
            }
        }
        
        public static string Message_ToFollowUp {
            get {
                return ResourceManager.GetString("Message_ToFollowUp", resourceCulture);
            }
        }
        
        public static string Message_ToRemoveGoTo {
            get {
                return ResourceManager.GetString("Message_ToRemoveGoTo", resourceCulture);
            }
        }
        
        public static string Message_TotalCounters {
            get {
                return ResourceManager.GetString("Message_TotalCounters", resourceCulture);
            }
        }
        
        public static string Message_Totalexpectedsavedlabourhour {
            get {
                return ResourceManager.GetString("Message_Totalexpectedsavedlabourhour", resourceCulture);
            }
        }
        
        public static string Message_TotalOffline {
            get {
                return ResourceManager.GetString("Message_TotalOffline", resourceCulture);
            }
        }
        
        public static string Message_TotalSites {
            get {
                return ResourceManager.GetString("Message_TotalSites", resourceCulture);
            }
        }
        
        public static string Message_TotalSystemCount {
            get {
                return ResourceManager.GetString("Message_TotalSystemCount", resourceCulture);
            }
        }
        
        public static string Message_TotalUnverified {
            get {
                return ResourceManager.GetString("Message_TotalUnverified", resourceCulture);
            }
        }
        
        public static string Message_TunedButNotVerified {
            get {
                return ResourceManager.GetString("Message_TunedButNotVerified", resourceCulture);
            }
        }
        
        public static string Message_TuningInProgress {
            get {
                return ResourceManager.GetString("Message_TuningInProgress", resourceCulture);
            }
        }
        
        public static string Message_TuningList {
            get {
                return ResourceManager.GetString("Message_TuningList", resourceCulture);
            }
        }
        
        public static string Message_TurnInrateCannotBeEmpty {
            get {
                return ResourceManager.GetString("Message_TurnInrateCannotBeEmpty", resourceCulture);
            }
        }
        
        public static string Message_TurnonScheduleEmail {
            get {
                return ResourceManager.GetString("Message_TurnonScheduleEmail", resourceCulture);
            }
        }
        
        public static string Message_twentyFourHoursOperation {
            get {
                return ResourceManager.GetString("Message_twentyFourHoursOperation", resourceCulture);
            }
        }
        
        public static string Message_TypeKeywordToSearch {
            get {
                return ResourceManager.GetString("Message_TypeKeywordToSearch", resourceCulture);
            }
        }
        
        public static string Message_TypeOfCrossShopper {
            get {
                return ResourceManager.GetString("Message_TypeOfCrossShopper", resourceCulture);
            }
        }
        
        public static string Message_UnableToDisableCounter {
            get {
                return ResourceManager.GetString("Message_UnableToDisableCounter", resourceCulture);
            }
        }
        
        public static string Message_UnableToUpdateCategoryName {
            get {
                return ResourceManager.GetString("Message_UnableToUpdateCategoryName", resourceCulture);
            }
        }
        
        public static string Message_UnableToUploadFloorPlan {
            get {
                return ResourceManager.GetString("Message_UnableToUploadFloorPlan", resourceCulture);
            }
        }
        
        public static string Message_UnallocatedCounterSerial {
            get {
                return ResourceManager.GetString("Message_UnallocatedCounterSerial", resourceCulture);
            }
        }
        
        public static string Message_Unauthorized {
            get {
                return ResourceManager.GetString("Message_Unauthorized", resourceCulture);
            }
        }
        
        public static string Message_UnpinCounterFromFloorPlan {
            get {
                return ResourceManager.GetString("Message_UnpinCounterFromFloorPlan", resourceCulture);
            }
        }
        
        public static string Message_Updated {
            get {
                return ResourceManager.GetString("Message_Updated", resourceCulture);
            }
        }
        
        public static string Message_UpdateFailed {
            get {
                return ResourceManager.GetString("Message_UpdateFailed", resourceCulture);
            }
        }
        
        public static string Message_UpdateSuccess {
            get {
                return ResourceManager.GetString("Message_UpdateSuccess", resourceCulture);
            }
        }
        
        public static string Message_Updating {
            get {
                return ResourceManager.GetString("Message_Updating", resourceCulture);
            }
        }
        
        public static string Message_UpdatingAreaConfigurationSettings {
            get {
                return ResourceManager.GetString("Message_UpdatingAreaConfigurationSettings", resourceCulture);
            }
        }
        
        public static string Message_UpgradeAvailable {
            get {
                return ResourceManager.GetString("Message_UpgradeAvailable", resourceCulture);
            }
        }
        
        public static string Message_UpgradeDescription {
            get {
                return ResourceManager.GetString("Message_UpgradeDescription", resourceCulture);
            }
        }
        
        public static string Message_UploadCanceled {
            get {
                return ResourceManager.GetString("Message_UploadCanceled", resourceCulture);
            }
        }
        
        public static string Message_UploadFailed {
            get {
                return ResourceManager.GetString("Message_UploadFailed", resourceCulture);
            }
        }
        
        public static string Message_UploadFile {
            get {
                return ResourceManager.GetString("Message_UploadFile", resourceCulture);
            }
        }
        
        public static string Message_UploadFiletoImportData {
            get {
                return ResourceManager.GetString("Message_UploadFiletoImportData", resourceCulture);
            }
        }
        
        public static string Message_UploadSampleFile {
            get {
                return ResourceManager.GetString("Message_UploadSampleFile", resourceCulture);
            }
        }
        
        public static string Message_UpperLimit {
            get {
                return ResourceManager.GetString("Message_UpperLimit", resourceCulture);
            }
        }
        
        public static string Message_UrlCopied {
            get {
                return ResourceManager.GetString("Message_UrlCopied", resourceCulture);
            }
        }
        
        public static string Message_URLWillBeGenerated {
            get {
                return ResourceManager.GetString("Message_URLWillBeGenerated", resourceCulture);
            }
        }
        
        public static string Message_Usearroworkeyboardtocontrol {
            get {
                return ResourceManager.GetString("Message_Usearroworkeyboardtocontrol", resourceCulture);
            }
        }
        
        public static string Message_UseITheInitOptionToSetupAnyAdditionalObserversOnYourDropzone {
            get {
                return ResourceManager.GetString("Message_UseITheInitOptionToSetupAnyAdditionalObserversOnYourDropzone", resourceCulture);
            }
        }
        
        public static string Message_UserAccounts {
            get {
                return ResourceManager.GetString("Message_UserAccounts", resourceCulture);
            }
        }
        
        public static string Message_UserAdded {
            get {
                return ResourceManager.GetString("Message_UserAdded", resourceCulture);
            }
        }
        
        public static string Message_UserGroupName {
            get {
                return ResourceManager.GetString("Message_UserGroupName", resourceCulture);
            }
        }
        
        public static string Message_UserGroups {
            get {
                return ResourceManager.GetString("Message_UserGroups", resourceCulture);
            }
        }
        
        public static string Message_UsernameAndPasswordIncorrect {
            get {
                return ResourceManager.GetString("Message_UsernameAndPasswordIncorrect", resourceCulture);
            }
        }
    }
}
