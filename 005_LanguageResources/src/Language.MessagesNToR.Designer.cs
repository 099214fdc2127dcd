namespace Language.Resources {
    public partial class Language {
        
        public static string Message_NoFloorPlanInformationIsAddedToThisSite {
            get {
                return Language.ResourceManager.GetString("Message_NoFloorPlanInformationIsAddedToThisSite", resourceCulture);
            }
        }
        
        public static string Message_NoFloorPlanIsUploaded {
            get {
                return Language.ResourceManager.GetString("Message_NoFloorPlanIsUploaded", resourceCulture);
            }
        }

        public static string Message_NoFloorPlanIsUploadedForThisSite {
            get {
                return Language.ResourceManager.GetString("Message_NoFloorPlanIsUploadedForThisSite", resourceCulture);
            }
        }
        
        public static string Message_NoFloorPlanIsUploadedPleaseUploadFloorPlanFirst {
            get {
                return Language.ResourceManager.GetString("Message_NoFloorPlanIsUploadedPleaseUploadFloorPlanFirst", resourceCulture);
            }
        }

        public static string Message_NoHealthCheckLogInformationAvailable {
            get {
                return Language.ResourceManager.GetString("Message_NoHealthCheckLogInformationAvailable", resourceCulture);
            }
        }

        public static string Message_Noinformationisavailable {
            get {
                return Language.ResourceManager.GetString("Message_Noinformationisavailable", resourceCulture);
            }
        }
        
        public static string Message_NoITSettingFoundForThisCounterGenerateITSettingForm {
            get {
                return Language.ResourceManager.GetString("Message_NoITSettingFoundForThisCounterGenerateITSettingForm", resourceCulture);
            }
        }

        public static string Message_NoLight {
            get {
                return Language.ResourceManager.GetString("Message_NoLight", resourceCulture);
            }
        }

        public static string Message_NoLogYet {
            get {
                return Language.ResourceManager.GetString("Message_NoLogYet", resourceCulture);
            }
        }
        
        public static string Message_NonAggregateData {
            get {
                return Language.ResourceManager.GetString("Message_NonAggregateData", resourceCulture);
            }
        }

        public static string Message_NonOperatingHour {
            get {
                return Language.ResourceManager.GetString("Message_NonOperatingHour", resourceCulture);
            }
        }

        public static string Message_NoofCounters {
            get {
                return Language.ResourceManager.GetString("Message_NoofCounters", resourceCulture);
            }
        }

        public static string Message_NoOngoingCampaign {
            get {
                return Language.ResourceManager.GetString("Message_NoOngoingCampaign", resourceCulture);
            }
        }
        
        public static string Message_NoOperatingDay {
            get {
                return Language.ResourceManager.GetString("Message_NoOperatingDay", resourceCulture);
            }
        }

        public static string Message_NoPastCampaign {
            get {
                return Language.ResourceManager.GetString("Message_NoPastCampaign", resourceCulture);
            }
        }

        public static string Message_NoSiteFoundForSelectedCompany {
            get {
                return Language.ResourceManager.GetString("Message_NoSiteFoundForSelectedCompany", resourceCulture);
            }
        }

        public static string Message_NotAccurate {
            get {
                return Language.ResourceManager.GetString("Message_NotAccurate", resourceCulture);
            }
        }
        
        public static string Message_NotConnected {
            get {
                return Language.ResourceManager.GetString("Message_NotConnected", resourceCulture);
            }
        }
        
        public static string Message_NotCounting {
            get {
                return Language.ResourceManager.GetString("Message_NotCounting", resourceCulture);
            }
        }

        public static string Message_NotFound {
            get {
                return Language.ResourceManager.GetString("Message_NotFound", resourceCulture);
            }
        }
        
        public static string Message_NothingAllocated {
            get {
                return Language.ResourceManager.GetString("Message_NothingAllocated", resourceCulture);
            }
        }
        
        public static string Message_Notifications {
            get {
                return Language.ResourceManager.GetString("Message_Notifications", resourceCulture);
            }
        }

        public static string Message_NotInUse {
            get {
                return Language.ResourceManager.GetString("Message_NotInUse", resourceCulture);
            }
        }

        public static string Message_NotProceedable {
            get {
                return Language.ResourceManager.GetString("Message_NotProceedable", resourceCulture);
            }
        }
        
        public static string Message_NotUpdated {
            get {
                return Language.ResourceManager.GetString("Message_NotUpdated", resourceCulture);
            }
        }
        
        public static string Message_NotVerified {
            get {
                return Language.ResourceManager.GetString("Message_NotVerified", resourceCulture);
            }
        }

        public static string Message_NoURLProvided {
            get {
                return Language.ResourceManager.GetString("Message_NoURLProvided", resourceCulture);
            }
        }

        public static string Message_NoUserGroup {
            get {
                return Language.ResourceManager.GetString("Message_NoUserGroup", resourceCulture);
            }
        }

        public static string Message_NoUserGroupYet {
            get {
                return Language.ResourceManager.GetString("Message_NoUserGroupYet", resourceCulture);
            }
        }
        
        public static string Message_Numberofbranchesselectedin {
            get {
                return Language.ResourceManager.GetString("Message_Numberofbranchesselectedin", resourceCulture);
            }
        }

        public static string Message_NumOfCountersUpgradePerDay {
            get {
                return Language.ResourceManager.GetString("Message_NumOfCountersUpgradePerDay", resourceCulture);
            }
        }

        public static string Message_OffDay {
            get {
                return Language.ResourceManager.GetString("Message_OffDay", resourceCulture);
            }
        }
        
        public static string Message_OfflineList {
            get {
                return Language.ResourceManager.GetString("Message_OfflineList", resourceCulture);
            }
        }

        public static string Message_OfflineSimulator {
            get {
                return Language.ResourceManager.GetString("Message_OfflineSimulator", resourceCulture);
            }
        }

        public static string Message_OK {
            get {
                return Language.ResourceManager.GetString("Message_OK", resourceCulture);
            }
        }
        
        public static string Message_OnceTheCountersDisabledWillNotBeCountingFromNowOnAndWillNotContainAnyDatDuringPeriodWhenItsDisabled {
            get {
                return Language.ResourceManager.GetString("Message_OnceTheCountersDisabledWillNotBeCountingFromNowOnAndWillNotContainAnyDatDuringPeriodWhenItsDisabled", resourceCulture);
            }
        }
        
        public static string Message_OneMoment {
            get {
                return Language.ResourceManager.GetString("Message_OneMoment", resourceCulture);
            }
        }

        public static string Message_OneOfRecordingTimeNotValidDueToEarlierThanCounterLocalDateTime {
            get {
                return Language.ResourceManager.GetString("Message_OneOfRecordingTimeNotValidDueToEarlierThanCounterLocalDateTime", resourceCulture);
            }
        }
        
        public static string Message_OneOrMoreCounterDisconnected {
            get {
                return Language.ResourceManager.GetString("Message_OneOrMoreCounterDisconnected", resourceCulture);
            }
        }
        
        public static string Message_OneOrMoreCounterIPFieldsIsEmpty {
            get {
                return Language.ResourceManager.GetString("Message_OneOrMoreCounterIPFieldsIsEmpty", resourceCulture);
            }
        }
        
        public static string Message_OneOrMoreFieldInGatewayIPIsEmpty {
            get {
                return Language.ResourceManager.GetString("Message_OneOrMoreFieldInGatewayIPIsEmpty", resourceCulture);
            }
        }
        
        public static string Message_OneOrMoreFieldInSubnetMaskIPIsEmpty {
            get {
                return Language.ResourceManager.GetString("Message_OneOrMoreFieldInSubnetMaskIPIsEmpty", resourceCulture);
            }
        }
        
        public static string Message_Oneormoreoperatinghoursisinvalid {
            get {
                return Language.ResourceManager.GetString("Message_Oneormoreoperatinghoursisinvalid", resourceCulture);
            }
        }
        
        public static string Message_OneOrMorePrimaryDNSIPFieldIsEmpty {
            get {
                return Language.ResourceManager.GetString("Message_OneOrMorePrimaryDNSIPFieldIsEmpty", resourceCulture);
            }
        }
        
        public static string Message_OneOrMoreProxyIPFieldIsEmpty {
            get {
                return Language.ResourceManager.GetString("Message_OneOrMoreProxyIPFieldIsEmpty", resourceCulture);
            }
        }

        public static string Message_OneOrMoreSecondaryDNSIPFieldIsEmpty {
            get {
                return Language.ResourceManager.GetString("Message_OneOrMoreSecondaryDNSIPFieldIsEmpty", resourceCulture);
            }
        }

        public static string Message_OnlyAllowAlphanumeric {
            get {
                return Language.ResourceManager.GetString("Message_OnlyAllowAlphanumeric", resourceCulture);
            }
        }

        public static string Message_OpeningReport {
            get {
                return Language.ResourceManager.GetString("Message_OpeningReport", resourceCulture);
            }
        }

        public static string Message_OperatingHours {
            get {
                return Language.ResourceManager.GetString("Message_OperatingHours", resourceCulture);
            }
        }

        public static string Message_Option {
            get {
                return Language.ResourceManager.GetString("Message_Option", resourceCulture);
            }
        }
        
        public static string Message_OptionProvided {
            get {
                return Language.ResourceManager.GetString("Message_OptionProvided", resourceCulture);
            }
        }

        public static string Message_OrAddComments {
            get {
                return Language.ResourceManager.GetString("Message_OrAddComments", resourceCulture);
            }
        }

        public static string Message_OrBeingVerified {
            get {
                return Language.ResourceManager.GetString("Message_OrBeingVerified", resourceCulture);
            }
        }

        public static string Message_OtherDeviceData {
            get {
                return Language.ResourceManager.GetString("Message_OtherDeviceData", resourceCulture);
            }
        }
        
        public static string Message_OtherSettings {
            get {
                return Language.ResourceManager.GetString("Message_OtherSettings", resourceCulture);
            }
        }
        
        public static string Message_OtherSystemAlert {
            get {
                return Language.ResourceManager.GetString("Message_OtherSystemAlert", resourceCulture);
            }
        }

        public static string Message_OutCannotBeEmpty {
            get {
                return Language.ResourceManager.GetString("Message_OutCannotBeEmpty", resourceCulture);
            }
        }

        public static string Message_OutCap {
            get {
                return Language.ResourceManager.GetString("Message_OutCap", resourceCulture);
            }
        }

        public static string Message_OutLine {
            get {
                return Language.ResourceManager.GetString("Message_OutLine", resourceCulture);
            }
        }
        
        public static string Message_OutOnly {
            get {
                return Language.ResourceManager.GetString("Message_OutOnly", resourceCulture);
            }
        }
        
        public static string Message_OutsideTrafficCannotBeEmpty {
            get {
                return Language.ResourceManager.GetString("Message_OutsideTrafficCannotBeEmpty", resourceCulture);
            }
        }
        
        public static string Message_OverallComments {
            get {
                return Language.ResourceManager.GetString("Message_OverallComments", resourceCulture);
            }
        }
        
        public static string Message_PageAccess {
            get {
                return Language.ResourceManager.GetString("Message_PageAccess", resourceCulture);
            }
        }
        
        public static string Message_PageBeforeConfigureZoneFloorPlan {
            get {
                return Language.ResourceManager.GetString("Message_PageBeforeConfigureZoneFloorPlan", resourceCulture);
            }
        }

        public static string Message_PageBeforePerformingAreaConfiguration {
            get {
                return Language.ResourceManager.GetString("Message_PageBeforePerformingAreaConfiguration", resourceCulture);
            }
        }
        
        public static string Message_PairingCode {
            get {
                return Language.ResourceManager.GetString("Message_PairingCode", resourceCulture);
            }
        }
        
        public static string Message_PairingCodeIsApplicableForCounterFirmwareXOrAboveOnly {
            get {
                return Language.ResourceManager.GetString("Message_PairingCodeIsApplicableForCounterFirmwareXOrAboveOnly", resourceCulture);
            }
        }
        
        public static string Message_PairingCodeMsg {
            get {
                return Language.ResourceManager.GetString("Message_PairingCodeMsg", resourceCulture);
            }
        }
        
        public static string Message_PairingCodeSuccessfullyCreated {
            get {
                return Language.ResourceManager.GetString("Message_PairingCodeSuccessfullyCreated", resourceCulture);
            }
        }
        
        public static string Message_PasswordDoesNotMatch {
            get {
                return Language.ResourceManager.GetString("Message_PasswordDoesNotMatch", resourceCulture);
            }
        }
        
        public static string Message_PasswordIncorrect {
            get {
                return Language.ResourceManager.GetString("Message_PasswordIncorrect", resourceCulture);
            }
        }
        
        public static string Message_PDFGenerator {
            get {
                return Language.ResourceManager.GetString("Message_PDFGenerator", resourceCulture);
            }
        }
        
        public static string Message_PendingCustomerFeedback {
            get {
                return Language.ResourceManager.GetString("Message_PendingCustomerFeedback", resourceCulture);
            }
        }
        
        public static string Message_PendingPleaseCheckAfter15Minutes {
            get {
                return Language.ResourceManager.GetString("Message_PendingPleaseCheckAfter15Minutes", resourceCulture);
            }
        }
        
        public static string Message_PerhapsYouMayHaveCollectedVideoWithoutAnyFootfall {
            get {
                return Language.ResourceManager.GetString("Message_PerhapsYouMayHaveCollectedVideoWithoutAnyFootfall", resourceCulture);
            }
        }
        
        public static string Message_PersonalSMTPServer {
            get {
                return Language.ResourceManager.GetString("Message_PersonalSMTPServer", resourceCulture);
            }
        }
        
        public static string Message_PleaseAddAtLeast1CounterInEitherInOrOutSection {
            get {
                return Language.ResourceManager.GetString("Message_PleaseAddAtLeast1CounterInEitherInOrOutSection", resourceCulture);
            }
        }
        
        public static string Message_PleaseCheckAgain {
            get {
                return Language.ResourceManager.GetString("Message_PleaseCheckAgain", resourceCulture);
            }
        }
        
        public static string Message_PleaseCheckFTPSettingDetailsAgain {
            get {
                return Language.ResourceManager.GetString("Message_PleaseCheckFTPSettingDetailsAgain", resourceCulture);
            }
        }
        
        public static string Message_pleaseclick {
            get {
                return Language.ResourceManager.GetString("Message_pleaseclick", resourceCulture);
            }
        }
        
        public static string Message_PleaseCloseThisWindowAndClickOnReplaceToTryAgain {
            get {
                return Language.ResourceManager.GetString("Message_PleaseCloseThisWindowAndClickOnReplaceToTryAgain", resourceCulture);
            }
        }
        
        public static string Message_Pleasecompleteeditingactionfirst {
            get {
                return Language.ResourceManager.GetString("Message_Pleasecompleteeditingactionfirst", resourceCulture);
            }
        }
        
        public static string Message_Pleasecompletethesiteinfotogetpairingcode {
            get {
                return Language.ResourceManager.GetString("Message_Pleasecompletethesiteinfotogetpairingcode", resourceCulture);
            }
        }
        
        public static string Message_PleaseContactFensaTix {
            get {
                return Language.ResourceManager.GetString("Message_PleaseContactFensaTix", resourceCulture);
            }
        }

        public static string Message_PleasecontactFensatixSupport {
            get {
                return Language.ResourceManager.GetString("Message_PleasecontactFensatixSupport", resourceCulture);
            }
        }
        
        public static string Message_PleaseContactFensatixSupportTeam {
            get {
                return Language.ResourceManager.GetString("Message_PleaseContactFensatixSupportTeam", resourceCulture);
            }
        }
        
        public static string Message_PleaseContactFensaTixSupportWithCurrentScreenshot {
            get {
                return Language.ResourceManager.GetString("Message_PleaseContactFensaTixSupportWithCurrentScreenshot", resourceCulture);
            }
        }
        
        public static string Message_PleaseCopyAndSendThisToInstaller {
            get {
                return Language.ResourceManager.GetString("Message_PleaseCopyAndSendThisToInstaller", resourceCulture);
            }
        }
        
        public static string Message_PleaseDownloadTheTextFileBelowToViewTheDetails {
            get {
                return Language.ResourceManager.GetString("Message_PleaseDownloadTheTextFileBelowToViewTheDetails", resourceCulture);
            }
        }
        
        public static string Message_PleaseEnterANewAreaName {
            get {
                return Language.ResourceManager.GetString("Message_PleaseEnterANewAreaName", resourceCulture);
            }
        }
        
        public static string Message_Pleaseenteravalidemailaddress {
            get {
                return Language.ResourceManager.GetString("Message_Pleaseenteravalidemailaddress", resourceCulture);
            }
        }
        
        public static string Message_PleaseEnterFTPDetails {
            get {
                return Language.ResourceManager.GetString("Message_PleaseEnterFTPDetails", resourceCulture);
            }
        }
        
        public static string Message_PleaseFillInAllConfigurationFields {
            get {
                return Language.ResourceManager.GetString("Message_PleaseFillInAllConfigurationFields", resourceCulture);
            }
        }
        
        public static string Message_PleaseFillInAllTheFields {
            get {
                return Language.ResourceManager.GetString("Message_PleaseFillInAllTheFields", resourceCulture);
            }
        }
        
        public static string Message_PleaseFillInNewCategoryName {
            get {
                return Language.ResourceManager.GetString("Message_PleaseFillInNewCategoryName", resourceCulture);
            }
        }
        
        public static string Message_PleaseFillInTheCommentBox {
            get {
                return Language.ResourceManager.GetString("Message_PleaseFillInTheCommentBox", resourceCulture);
            }
        }
        
        public static string Message_PleaseFillInTheDataFormatFields {
            get {
                return Language.ResourceManager.GetString("Message_PleaseFillInTheDataFormatFields", resourceCulture);
            }
        }
        
        public static string Message_PleaseFillInTheFileNamingFields {
            get {
                return Language.ResourceManager.GetString("Message_PleaseFillInTheFileNamingFields", resourceCulture);
            }
        }
        
        public static string Message_Pleasefillintherequireddetails {
            get {
                return Language.ResourceManager.GetString("Message_Pleasefillintherequireddetails", resourceCulture);
            }
        }
        
        public static string Message_PleaseFillUpITInstructionsWorkSheetIn {
            get {
                return Language.ResourceManager.GetString("Message_PleaseFillUpITInstructionsWorkSheetIn", resourceCulture);
            }
        }
        
        public static string Message_PleaseFillUpTheFormToAddSpecialOperatingHour {
            get {
                return Language.ResourceManager.GetString("Message_PleaseFillUpTheFormToAddSpecialOperatingHour", resourceCulture);
            }
        }
        
        public static string Message_Pleasefilluptheverifyby {
            get {
                return Language.ResourceManager.GetString("Message_Pleasefilluptheverifyby", resourceCulture);
            }
        }
        
        public static string Message_PleaseFixTheErrorAndTryUploadingAgain {
            get {
                return Language.ResourceManager.GetString("Message_PleaseFixTheErrorAndTryUploadingAgain", resourceCulture);
            }
        }
        
        public static string Message_PleaseKeyInLocalNTPServerAddress {
            get {
                return Language.ResourceManager.GetString("Message_PleaseKeyInLocalNTPServerAddress", resourceCulture);
            }
        }
        
        public static string Message_PleaseKeyInNewMessage {
            get {
                return Language.ResourceManager.GetString("Message_PleaseKeyInNewMessage", resourceCulture);
            }
        }
        
        public static string Message_PleaseNoteCounterWithFirmwareAboveWillUploadCounterLiveView {
            get {
                return Language.ResourceManager.GetString("Message_PleaseNoteCounterWithFirmwareAboveWillUploadCounterLiveView", resourceCulture);
            }
        }
        
        public static string Message_PleaseProceedTo {
            get {
                return Language.ResourceManager.GetString("Message_PleaseProceedTo", resourceCulture);
            }
        }
        
        public static string Message_PleaseProvideACSSSelectorAPlainHTMLElementOrAListOfThose {
            get {
                return Language.ResourceManager.GetString("Message_PleaseProvideACSSSelectorAPlainHTMLElementOrAListOfThose", resourceCulture);
            }
        }
        
        public static string Message_PleaseProvideACSSSelectorOrAPlainHTMLElement {
            get {
                return Language.ResourceManager.GetString("Message_PleaseProvideACSSSelectorOrAPlainHTMLElement", resourceCulture);
            }
        }
        
        public static string Message_PleaseProvideReplyByPersonName {
            get {
                return Language.ResourceManager.GetString("Message_PleaseProvideReplyByPersonName", resourceCulture);
            }
        }

        public static string Message_PleaseReEnter {
            get {
                return Language.ResourceManager.GetString("Message_PleaseReEnter", resourceCulture);
            }
        }

        public static string Message_PleaseRetry {
            get {
                return Language.ResourceManager.GetString("Message_PleaseRetry", resourceCulture);
            }
        }
        
        public static string Message_PleaseSaveItFirst {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSaveItFirst", resourceCulture);
            }
        }

        public static string Message_PleaseSelect {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelect", resourceCulture);
            }
        }
        
        public static string Message_PleaseSelectABranch {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelectABranch", resourceCulture);
            }
        }

        public static string Message_PleaseSelectACompany {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelectACompany", resourceCulture);
            }
        }

        public static string Message_PleaseSelectAFloorForThisCounterToBePlotted {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelectAFloorForThisCounterToBePlotted", resourceCulture);
            }
        }
        
        public static string Message_PleaseSelectAMetric {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelectAMetric", resourceCulture);
            }
        }
        
        public static string Message_PleaseSelectAPage {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelectAPage", resourceCulture);
            }
        }
        
        public static string Message_Pleaseselectatleastavideotobeincludedinthereport {
            get {
                return Language.ResourceManager.GetString("Message_Pleaseselectatleastavideotobeincludedinthereport", resourceCulture);
            }
        }
        
        public static string Message_PleaseSelectAtLeastOneOperatingDay {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelectAtLeastOneOperatingDay", resourceCulture);
            }
        }
        
        public static string Message_PleaseSelectDate_s {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelectDate_s", resourceCulture);
            }
        }
        
        public static string Message_Pleaseselectdate_s_for {
            get {
                return Language.ResourceManager.GetString("Message_Pleaseselectdate_s_for", resourceCulture);
            }
        }

        public static string Message_PleaseSelectOnlyJPGImage {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelectOnlyJPGImage", resourceCulture);
            }
        }
        
        public static string Message_PleaseselectonlyPNGimage {
            get {
                return Language.ResourceManager.GetString("Message_PleaseselectonlyPNGimage", resourceCulture);
            }
        }
        
        public static string Message_Pleaseselectotherparametertocompare {
            get {
                return Language.ResourceManager.GetString("Message_Pleaseselectotherparametertocompare", resourceCulture);
            }
        }
        
        public static string Message_Pleaseselectthecountrymarks {
            get {
                return Language.ResourceManager.GetString("Message_Pleaseselectthecountrymarks", resourceCulture);
            }
        }

        public static string Message_PleaseSelectTheCountrys {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelectTheCountrys", resourceCulture);
            }
        }
        
        public static string Message_PleaseSelectTheTimeZone {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSelectTheTimeZone", resourceCulture);
            }
        }
        
        public static string Message_Pleaseselectthetimezonemarks {
            get {
                return Language.ResourceManager.GetString("Message_Pleaseselectthetimezonemarks", resourceCulture);
            }
        }
        
        public static string Message_Pleaseselectyourreport {
            get {
                return Language.ResourceManager.GetString("Message_Pleaseselectyourreport", resourceCulture);
            }
        }
        
        public static string Message_PleaseSpecifyCompareType {
            get {
                return Language.ResourceManager.GetString("Message_PleaseSpecifyCompareType", resourceCulture);
            }
        }
        
        public static string Message_PleaseTryADifferentName {
            get {
                return Language.ResourceManager.GetString("Message_PleaseTryADifferentName", resourceCulture);
            }
        }
        
        public static string Message_PleaseTryAgain {
            get {
                return Language.ResourceManager.GetString("Message_PleaseTryAgain", resourceCulture);
            }
        }
        
        public static string Message_PleaseTryAgainLater {
            get {
                return Language.ResourceManager.GetString("Message_PleaseTryAgainLater", resourceCulture);
            }
        }
        
        public static string Message_PleaseTryAgainLaterForToday {
            get {
                return Language.ResourceManager.GetString("Message_PleaseTryAgainLaterForToday", resourceCulture);
            }
        }
        
        public static string Message_PleaseTryAnotherNewAreaName {
            get {
                return Language.ResourceManager.GetString("Message_PleaseTryAnotherNewAreaName", resourceCulture);
            }
        }
        
        public static string Message_PleaseUploadAJPGFileWithWidthAndHeight {
            get {
                return Language.ResourceManager.GetString("Message_PleaseUploadAJPGFileWithWidthAndHeight", resourceCulture);
            }
        }
        
        public static string Message_PleaseuploadaPNGfile {
            get {
                return Language.ResourceManager.GetString("Message_PleaseuploadaPNGfile", resourceCulture);
            }
        }
        
        public static string Message_PleaseUploadAPNGFileWithWidthAndHeight {
            get {
                return Language.ResourceManager.GetString("Message_PleaseUploadAPNGFileWithWidthAndHeight", resourceCulture);
            }
        }
        
        public static string Message_PleaseUseAnotherSiteCode {
            get {
                return Language.ResourceManager.GetString("Message_PleaseUseAnotherSiteCode", resourceCulture);
            }
        }
        
        public static string Message_PleaseUseTheFallbackFromBelowToUploadYourFilesLikeInTheOldenDays {
            get {
                return Language.ResourceManager.GetString("Message_PleaseUseTheFallbackFromBelowToUploadYourFilesLikeInTheOldenDays", resourceCulture);
            }
        }

        public static string Message_Pleaseverifyfirst {
            get {
                return Language.ResourceManager.GetString("Message_Pleaseverifyfirst", resourceCulture);
            }
        }

        public static string Message_PleaseWait {
            get {
                return Language.ResourceManager.GetString("Message_PleaseWait", resourceCulture);
            }
        }
        
        public static string Message_Plugin {
            get {
                return Language.ResourceManager.GetString("Message_Plugin", resourceCulture);
            }
        }
        
        public static string Message_PNGFormat {
            get {
                return Language.ResourceManager.GetString("Message_PNGFormat", resourceCulture);
            }
        }
        
        public static string Message_PossibleCableCrimpedIncorrectlyFollowStaffDiagnoseGuidelineTroubleshoot {
            get {
                return Language.ResourceManager.GetString("Message_PossibleCableCrimpedIncorrectlyFollowStaffDiagnoseGuidelineTroubleshoot", resourceCulture);
            }
        }
        
        public static string Message_PossibleGatewayIssueContactStoreIT {
            get {
                return Language.ResourceManager.GetString("Message_PossibleGatewayIssueContactStoreIT", resourceCulture);
            }
        }
        
        public static string Message_PossibleIPIssueChangeNetworkLANCable {
            get {
                return Language.ResourceManager.GetString("Message_PossibleIPIssueChangeNetworkLANCable", resourceCulture);
            }
        }
        
        public static string Message_PossibleNetworkIssueFollowITDiagnoseGuideline {
            get {
                return Language.ResourceManager.GetString("Message_PossibleNetworkIssueFollowITDiagnoseGuideline", resourceCulture);
            }
        }
        
        public static string Message_PossibleNetworkIssueReplugPinkCable {
            get {
                return Language.ResourceManager.GetString("Message_PossibleNetworkIssueReplugPinkCable", resourceCulture);
            }
        }
        
        public static string Message_PossibleServerIssueContactStoreIT {
            get {
                return Language.ResourceManager.GetString("Message_PossibleServerIssueContactStoreIT", resourceCulture);
            }
        }
        
        public static string Message_PossibleSwitchOffFollowStaffDiagnoseGuidelineTroubleshoot {
            get {
                return Language.ResourceManager.GetString("Message_PossibleSwitchOffFollowStaffDiagnoseGuidelineTroubleshoot", resourceCulture);
            }
        }
        
        public static string Message_PossibleSwitchOffReplugPowerCord {
            get {
                return Language.ResourceManager.GetString("Message_PossibleSwitchOffReplugPowerCord", resourceCulture);
            }
        }
        
        public static string Message_PossibleSystemStuckDuringBootupProvideAnydeskAccess {
            get {
                return Language.ResourceManager.GetString("Message_PossibleSystemStuckDuringBootupProvideAnydeskAccess", resourceCulture);
            }
        }
        
        public static string Message_PrimaryDNS {
            get {
                return Language.ResourceManager.GetString("Message_PrimaryDNS", resourceCulture);
            }
        }
        
        public static string Message_Processing {
            get {
                return Language.ResourceManager.GetString("Message_Processing", resourceCulture);
            }
        }
        
        public static string Message_ProcessingDroppedFiles {
            get {
                return Language.ResourceManager.GetString("Message_ProcessingDroppedFiles", resourceCulture);
            }
        }
        
        public static string Message_ProfileInfo {
            get {
                return Language.ResourceManager.GetString("Message_ProfileInfo", resourceCulture);
            }
        }
        
        public static string Message_ProxyAddress {
            get {
                return Language.ResourceManager.GetString("Message_ProxyAddress", resourceCulture);
            }
        }
        
        public static string Message_ProxyPassword {
            get {
                return Language.ResourceManager.GetString("Message_ProxyPassword", resourceCulture);
            }
        }
        
        public static string Message_ProxySettings {
            get {
                return Language.ResourceManager.GetString("Message_ProxySettings", resourceCulture);
            }
        }
        
        public static string Message_ProxyUsername {
            get {
                return Language.ResourceManager.GetString("Message_ProxyUsername", resourceCulture);
            }
        }
        
        public static string Message_ProxyUsernameIsEmpty {
            get {
                return Language.ResourceManager.GetString("Message_ProxyUsernameIsEmpty", resourceCulture);
            }
        }
        
        public static string Message_RangeSelect {
            get {
                return Language.ResourceManager.GetString("Message_RangeSelect", resourceCulture);
            }
        }
        
        public static string Message_recordedon {
            get {
                return Language.ResourceManager.GetString("Message_recordedon", resourceCulture);
            }
        }
        
        public static string Message_RecordingTime {
            get {
                return Language.ResourceManager.GetString("Message_RecordingTime", resourceCulture);
            }
        }
        
        public static string Message_RecordingType {
            get {
                return Language.ResourceManager.GetString("Message_RecordingType", resourceCulture);
            }
        }
        
        public static string Message_RecurringUntil {
            get {
                return Language.ResourceManager.GetString("Message_RecurringUntil", resourceCulture);
            }
        }
        
        public static string Message_ReducedHour {
            get {
                return Language.ResourceManager.GetString("Message_ReducedHour", resourceCulture);
            }
        }
        
        public static string Message_RegionTag {
            get {
                return Language.ResourceManager.GetString("Message_RegionTag", resourceCulture);
            }
        }
        
        public static string Message_RegisterNewCompany {
            get {
                return Language.ResourceManager.GetString("Message_RegisterNewCompany", resourceCulture);
            }
        }
        
        public static string Message_Remind {
            get {
                return Language.ResourceManager.GetString("Message_Remind", resourceCulture);
            }
        }
        
        public static string Message_RemoteAccess {
            get {
                return Language.ResourceManager.GetString("Message_RemoteAccess", resourceCulture);
            }
        }
        
        public static string Message_RemoteAccessIP {
            get {
                return Language.ResourceManager.GetString("Message_RemoteAccessIP", resourceCulture);
            }
        }
        
        public static string Message_RemoteAccessStatus {
            get {
                return Language.ResourceManager.GetString("Message_RemoteAccessStatus", resourceCulture);
            }
        }
        
        public static string Message_RemoveFile {
            get {
                return Language.ResourceManager.GetString("Message_RemoveFile", resourceCulture);
            }
        }
        
        public static string Message_RemovingCounterFromFloorPlan {
            get {
                return Language.ResourceManager.GetString("Message_RemovingCounterFromFloorPlan", resourceCulture);
            }
        }
        
        public static string Message_ReplaceCounterWillOverwriteCurrentParameterSettings {
            get {
                return Language.ResourceManager.GetString("Message_ReplaceCounterWillOverwriteCurrentParameterSettings", resourceCulture);
            }
        }
        
        public static string Message_ReplacingCounter {
            get {
                return Language.ResourceManager.GetString("Message_ReplacingCounter", resourceCulture);
            }
        }
        
        public static string Message_ReportPeriod {
            get {
                return Language.ResourceManager.GetString("Message_ReportPeriod", resourceCulture);
            }
        }
        
        public static string Message_ReportSummary {
            get {
                return Language.ResourceManager.GetString("Message_ReportSummary", resourceCulture);
            }
        }
        
        public static string Message_ReportWillBeSentDailyAt9amLocalTimeIfThereIsAnyOfflineCounter {
            get {
                return Language.ResourceManager.GetString("Message_ReportWillBeSentDailyAt9amLocalTimeIfThereIsAnyOfflineCounter", resourceCulture);
            }
        }
        
        public static string Message_ReportWillBeSentOnceAnyCounterHasGoneOfflineBetween {
            get {
                return Language.ResourceManager.GetString("Message_ReportWillBeSentOnceAnyCounterHasGoneOfflineBetween", resourceCulture);
            }
        }
    }
}
