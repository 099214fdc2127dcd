/*
 * Centralizes user-facing status, confirmation, prompt and error texts behind static string
 * properties. Each is an expression-bodied getter that returns a member of
 * Language.Resources.Language at the moment it is read. The class holds no state and needs no
 * setup, so callers can use any property in any order, and the resource class alone decides what
 * text comes back. Most properties keep the resource member's name, but several read keys from
 * other groups such as ErrorMessage_, Others_ and Tooltips_. The property name alone therefore
 * does not always tell which resource entry is shown.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    /// <summary>
    /// Every property is get-only, so callers cannot replace a text at runtime; any wording change
    /// has to be made in the resource class.
    /// </summary>
    public static class LanguageMessage
    {
        /// <summary>
        /// Every getter spells out Language.Resources.Language in full. At the global level the
        /// namespace called Language is found before the type the using directive imports, so a
        /// bare Language would name the namespace rather than the resource class.
        /// </summary>
        public static string Message_GenerateComplete => Language.Resources.Language.Message_GenerateComplete;
        public static string Message_OffDay => Language.Resources.Language.Message_OffDay;
        public static string Message_NoDataAvailableForThisPeriod => Language.Resources.Language.Message_NoDataAvailableForThisPeriod;
        public static string Message_CounterFound => Language.Resources.Language.Message_CounterFound;
        /// <summary>
        /// Identifiers on the right-hand side are copied character for character from the resource
        /// class exactly as spelled there. Changing the spelling on one side alone stops that line
        /// from compiling.
        /// </summary>
        public static string Message_ErrorWhileRetrieveingData => Language.Resources.Language.Message_ErrorWhileRetrieveingData;
        /// <summary>
        /// Each Possible... property reads its own resource entry, one per suspected cause. Adding
        /// a new cause means adding both a resource member and a property here. Nothing in this
        /// class links a hint to a diagnosis; the caller picks the property by name.
        /// </summary>
        public static string Message_PossibleSwitchOffFollowStaffDiagnoseGuidelineTroubleshoot => Language.Resources.Language.Message_PossibleSwitchOffFollowStaffDiagnoseGuidelineTroubleshoot;
        public static string Message_PossibleCableCrimpedIncorrectlyFollowStaffDiagnoseGuidelineTroubleshoot => Language.Resources.Language.Message_PossibleCableCrimpedIncorrectlyFollowStaffDiagnoseGuidelineTroubleshoot;
        public static string Message_PossibleNetworkIssueFollowITDiagnoseGuideline => Language.Resources.Language.Message_PossibleNetworkIssueFollowITDiagnoseGuideline;
        public static string Message_PossibleSystemStuckDuringBootupProvideAnydeskAccess => Language.Resources.Language.Message_PossibleSystemStuckDuringBootupProvideAnydeskAccess;
        public static string Message_PossibleSwitchOffReplugPowerCord => Language.Resources.Language.Message_PossibleSwitchOffReplugPowerCord;
        public static string Message_PossibleNetworkIssueReplugPinkCable => Language.Resources.Language.Message_PossibleNetworkIssueReplugPinkCable;
        public static string Message_PossibleIPIssueChangeNetworkLANCable => Language.Resources.Language.Message_PossibleIPIssueChangeNetworkLANCable;
        public static string Message_PossibleGatewayIssueContactStoreIT => Language.Resources.Language.Message_PossibleGatewayIssueContactStoreIT;
        public static string Message_PossibleServerIssueContactStoreIT => Language.Resources.Language.Message_PossibleServerIssueContactStoreIT;
        public static string Message_PleaseWait => Language.Resources.Language.Message_PleaseWait;
        public static string Message_GeneratingExcelFile => Language.Resources.Language.Message_GeneratingExcelFile;
        public static string Message_SiteVerified => Language.Resources.Language.Message_SiteVerified;
        public static string Message_OneOrMoreCounterDisconnected => Language.Resources.Language.Message_OneOrMoreCounterDisconnected;
        public static string Message_ExpectedAccuracySLADate => Language.Resources.Language.Message_ExpectedAccuracySLADate;
        public static string Message_Disabled => Language.Resources.Language.Message_Disabled;
        public static string Message_InternalReason => Language.Resources.Language.Message_InternalReason;
        public static string Message_Category => Language.Resources.Language.Message_Category;
        public static string Message_VerificationReportOnlyOnClientServer => Language.Resources.Language.Message_VerificationReportOnlyOnClientServer;
        public static string Message_SelectTunerPerformVerification => Language.Resources.Language.Message_SelectTunerPerformVerification;
        public static string Message_RetrievingCounterLiveViewScreenshot => Language.Resources.Language.Message_RetrievingCounterLiveViewScreenshot;
        public static string Message_InternalRemark => Language.Resources.Language.Message_InternalRemark;
        public static string Message_IncompleteInput => Language.Resources.Language.Message_IncompleteInput;
        public static string Message_RequestGenerateReportRemotelySuccess => Language.Resources.Language.Message_RequestGenerateReportRemotelySuccess;
        public static string Message_OpeningReport => Language.Resources.Language.Message_OpeningReport;
        public static string Message_RequestFailed => Language.Resources.Language.Message_RequestFailed;
        public static string Message_Updating => Language.Resources.Language.Message_Updating;
        /// <summary>
        /// Comment-updated and comment-not-updated texts for the two issue kinds are four
        /// independent keys. Each outcome has to be routed to its own property by the caller.
        /// </summary>
        public static string Message_CustomerDataIssueCommentUpdated => Language.Resources.Language.Message_CustomerDataIssueCommentUpdated;
        public static string Message_FFCFeedbackCommentUpdated => Language.Resources.Language.Message_FFCFeedbackCommentUpdated;
        public static string Message_Updated => Language.Resources.Language.Message_Updated;
        public static string Message_SupportLineChangedSelectSupportPerson => Language.Resources.Language.Message_SupportLineChangedSelectSupportPerson;
        public static string Message_ReverificationTuner => Language.Resources.Language.Message_ReverificationTuner;
        public static string Message_FollowUpDateSaved => Language.Resources.Language.Message_FollowUpDateSaved;
        public static string Message_CustomerDataIssueCategory => Language.Resources.Language.Message_CustomerDataIssueCategory;
        public static string Message_NotUpdated => Language.Resources.Language.Message_NotUpdated;
        /// <summary>
        /// Message_RequestFailed, Message_NotUpdated and the three PleaseTryAgain variants read
        /// separate entries. Picking the wrong one still compiles and still shows text, so the
        /// chosen property name is the only thing deciding which wording appears.
        /// </summary>
        public static string Message_PleaseTryAgain => Language.Resources.Language.Message_PleaseTryAgain;
        public static string Message_CustomerDataIssueCommentNotUpdated => Language.Resources.Language.Message_CustomerDataIssueCommentNotUpdated;
        public static string Message_FFCFeedbackCategory => Language.Resources.Language.Message_FFCFeedbackCategory;
        public static string Message_FFCFeedbackCommentNotUpdated => Language.Resources.Language.Message_FFCFeedbackCommentNotUpdated;
        public static string Message_CategoryExistedInDatabase => Language.Resources.Language.Message_CategoryExistedInDatabase;
        public static string Message_NewDataIssueCategory => Language.Resources.Language.Message_NewDataIssueCategory;
        public static string Message_NewFFCFeedbackCategory => Language.Resources.Language.Message_NewFFCFeedbackCategory;
        public static string Message_SelectAServer => Language.Resources.Language.Message_SelectAServer;
        public static string Message_SelectACompany => Language.Resources.Language.Message_SelectACompany;
        public static string Message_NoSiteFoundForSelectedCompany => Language.Resources.Language.Message_NoSiteFoundForSelectedCompany;
        public static string Message_SitesLoaded => Language.Resources.Language.Message_SitesLoaded;
        public static string Message_FailedToRetrieveSiteListTryAgain => Language.Resources.Language.Message_FailedToRetrieveSiteListTryAgain;
        public static string Message_FailedToRetrievedCompanyListTryAgain => Language.Resources.Language.Message_FailedToRetrievedCompanyListTryAgain;
        public static string Message_CompanysLoaded => Language.Resources.Language.Message_CompanysLoaded;
        public static string Message_NoCompanyFoundForSelectedServer => Language.Resources.Language.Message_NoCompanyFoundForSelectedServer;
        /// <summary>
        /// Only the text is returned; reading this property has no side effects and does not
        /// navigate anywhere.
        /// </summary>
        public static string Message_CompanyIsDeletedReturnLoginPage => Language.Resources.Language.Message_CompanyIsDeletedReturnLoginPage;
        public static string Message_ConfigurationsSaved => Language.Resources.Language.Message_ConfigurationsSaved;
        public static string Message_FailedToSaveConfiguration => Language.Resources.Language.Message_FailedToSaveConfiguration;
        public static string Message_AddCounter => Language.Resources.Language.Message_AddCounter;
        public static string Message_CompanySetting => Language.Resources.Language.Message_CompanySetting;
        public static string Message_DeleteCounter => Language.Resources.Language.Message_DeleteCounter;
        public static string Message_UnallocatedCounterSerial => Language.Resources.Language.Message_UnallocatedCounterSerial;
        public static string Message_CompanyName => Language.Resources.Language.Message_CompanyName;
        public static string Message_SiteName => Language.Resources.Language.Message_SiteName;
        public static string Message_CounterName => Language.Resources.Language.Message_CounterName;
        /// <summary>
        /// Returns warning text only; reading it replaces nothing and overwrites no settings.
        /// </summary>
        public static string Message_ReplaceCounterWillOverwriteCurrentParameterSettings => Language.Resources.Language.Message_ReplaceCounterWillOverwriteCurrentParameterSettings;
        public static string Message_SureToReplaceIt => Language.Resources.Language.Message_SureToReplaceIt;
        public static string Message_ReplacingCounter => Language.Resources.Language.Message_ReplacingCounter;
        public static string Message_GettingResult => Language.Resources.Language.Message_GettingResult;
        public static string Message_OneMoment => Language.Resources.Language.Message_OneMoment;
        public static string Message_NotVerified => Language.Resources.Language.Message_NotVerified;
        /// <summary>
        /// Message_NoCompanyFoundForSelectedServer and Message_NoCompanyFoundFromSelectedServer
        /// read two distinct resource entries. Their texts can differ per language, so the two are
        /// not interchangeable even though the names are close.
        /// </summary>
        public static string Message_NoCompanyFoundFromSelectedServer => Language.Resources.Language.Message_NoCompanyFoundFromSelectedServer;
        public static string Message_ConfirmAllocateCounterToThisSite => Language.Resources.Language.Message_ConfirmAllocateCounterToThisSite;
        public static string Message_AllocatingPleaseWait => Language.Resources.Language.Message_AllocatingPleaseWait;
        public static string Message_CounterAllocatedSuccessfully => Language.Resources.Language.Message_CounterAllocatedSuccessfully;
        public static string Message_ExportingITSettings => Language.Resources.Language.Message_ExportingITSettings;
        public static string Message_FailedToExportITSettings => Language.Resources.Language.Message_FailedToExportITSettings;
        public static string Message_PleaseTryAgainLater => Language.Resources.Language.Message_PleaseTryAgainLater;
        public static string Message_IfProblemPersistPleaseContactFensaTixForAssitance => Language.Resources.Language.Message_IfProblemPersistPleaseContactFensaTixForAssitance;
        public static string Message_DataAggregationInProcess => Language.Resources.Language.Message_DataAggregationInProcess;
        public static string Message_PleaseTryAgainLaterForToday => Language.Resources.Language.Message_PleaseTryAgainLaterForToday;
        public static string Message_InvalidSelection => Language.Resources.Language.Message_InvalidSelection;
        public static string Message_CounterNotFoundInSelectedSite => Language.Resources.Language.Message_CounterNotFoundInSelectedSite;
        public static string Message_LoadingData => Language.Resources.Language.Message_LoadingData;
        public static string Message_GeneratingPDF => Language.Resources.Language.Message_GeneratingPDF;
        public static string Message_ConfirmAddToDashboard => Language.Resources.Language.Message_ConfirmAddToDashboard;
        public static string Message_NoCounterRegisteredUnderSelectedSite => Language.Resources.Language.Message_NoCounterRegisteredUnderSelectedSite;
        public static string Message_DoYouWantToAddNewCounter => Language.Resources.Language.Message_DoYouWantToAddNewCounter;
        public static string Message_DoYouWantToRemoveThisSite => Language.Resources.Language.Message_DoYouWantToRemoveThisSite;
        public static string Message_ToAddNewCounterGoTo => Language.Resources.Language.Message_ToAddNewCounterGoTo;
        public static string Message_ToRemoveGoTo => Language.Resources.Language.Message_ToRemoveGoTo;
        public static string Message_PleaseSelectDate_s => Language.Resources.Language.Message_PleaseSelectDate_s;
        public static string Message_CounterLiveViewNotUploadedToServer => Language.Resources.Language.Message_CounterLiveViewNotUploadedToServer;
        public static string Message_PleaseNoteCounterWithFirmwareAboveWillUploadCounterLiveView => Language.Resources.Language.Message_PleaseNoteCounterWithFirmwareAboveWillUploadCounterLiveView;
        public static string Message_PleaseSelect => Language.Resources.Language.Message_PleaseSelect;
        public static string Message_PleaseKeyInNewMessage => Language.Resources.Language.Message_PleaseKeyInNewMessage;
        public static string Message_PleaseProvideReplyByPersonName => Language.Resources.Language.Message_PleaseProvideReplyByPersonName;
        public static string Message_ToFollowUp => Language.Resources.Language.Message_ToFollowUp;
        public static string Message_ThisWillResetAllSelectedFilterConfirm => Language.Resources.Language.Message_ThisWillResetAllSelectedFilterConfirm;
        public static string Message_PleaseEnterFTPDetails => Language.Resources.Language.Message_PleaseEnterFTPDetails;
        public static string Message_Remind => Language.Resources.Language.Message_Remind;
        /// <summary>
        /// The PleaseFillIn... prompts differ by scope: all configuration fields, file naming, data
        /// format and all fields. Each is a separate entry, and the caller chooses the one that
        /// matches the section that failed.
        /// </summary>
        public static string Message_PleaseFillInAllConfigurationFields => Language.Resources.Language.Message_PleaseFillInAllConfigurationFields;
        public static string Message_PleaseFillInTheFileNamingFields => Language.Resources.Language.Message_PleaseFillInTheFileNamingFields;
        public static string Message_PleaseFillInTheDataFormatFields => Language.Resources.Language.Message_PleaseFillInTheDataFormatFields;
        public static string Message_PleaseFillInAllTheFields => Language.Resources.Language.Message_PleaseFillInAllTheFields;
        public static string Message_TotalCounters => Language.Resources.Language.Message_TotalCounters;
        public static string Message_GettingCounterVerificationFileList => Language.Resources.Language.Message_GettingCounterVerificationFileList;
        public static string Message_ErrorWhileRetrievingFileList => Language.Resources.Language.Message_ErrorWhileRetrievingFileList;
        public static string Message_GeneratingReport => Language.Resources.Language.Message_GeneratingReport;
        public static string Message_DataNotAvailableDueTo => Language.Resources.Language.Message_DataNotAvailableDueTo;
        public static string Message_NoDataDueToDayOff => Language.Resources.Language.Message_NoDataDueToDayOff;
        /// <summary>
        /// From here several properties carry a Message_ name but read other groups.
        /// Message_Nodataduetocounteroffline, Message_ErrorReasonSalesConversion,
        /// Message_Noinformationisavailable and Message_NoDataYet read ErrorMessage_ keys, and
        /// Message_MallMonthlyDataErrorText reads a key with no group prefix at all. When looking
        /// for these texts in the resource file, search by the right-hand name.
        /// </summary>
        public static string Message_Nodataduetocounteroffline => Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline;
        public static string Message_ErrorReasonSalesConversion => Language.Resources.Language.ErrorMessage_ErrorReasonSalesConversion;
        public static string Message_Noinformationisavailable => Language.Resources.Language.ErrorMessage_Noinformationisavailable;
        public static string Message_NoDataYet => Language.Resources.Language.ErrorMessage_NoDataYet;
        public static string Message_MallMonthlyDataErrorText => Language.Resources.Language.MallMonthlyDataErrorText;
        public static string Message_Noinformationisavailableforthisreportduetothereason => Language.Resources.Language.ErrorMessage_Noinformationisavailableforthisreportduetothereason;
        public static string Message_Nodataforthepast4weeks => Language.Resources.Language.ErrorMessage_Nodataforthepast4weeks;
        /// <summary>
        /// This is distinct from Message_OffDay and Message_NoDataDueToDayOff above. Three keys
        /// cover day-off wording, and each caller picks one by name.
        /// </summary>
        public static string Message_Theselecteddayisanoffday => Language.Resources.Language.Message_Theselecteddayisanoffday;
        public static string Message_Nooperatinghourissetfortheselectedbranch => Language.Resources.Language.ErrorMessage_Nooperatinghourissetfortheselectedbranch;
        /// <summary>
        /// These three properties read from three resource groups: Message_, Others_ and Tooltips_.
        /// Text built by joining them depends on all three entries being translated consistently
        /// for each language.
        /// </summary>
        public static string Message_pleaseclick => Language.Resources.Language.Message_pleaseclick;
        public static string Message_here => Language.Resources.Language.Others_here;
        public static string Message_forsettingoperatinghourofthisbranch => Language.Resources.Language.Tooltips_forsettingoperatinghourofthisbranch;
        /// <summary>
        /// ErrorMessage_ERR109 to ErrorMessage_ERR120 are read as opaque keys. This class attaches
        /// no meaning to the numbers, and each property returns only the text stored under its
        /// code.
        /// </summary>
        public static string ErrorMessage_ERR109 => Language.Resources.Language.ErrorMessage_ERR109;
        public static string ErrorMessage_ERR110 => Language.Resources.Language.ErrorMessage_ERR110;
        public static string ErrorMessage_ERR111 => Language.Resources.Language.ErrorMessage_ERR111;
        public static string ErrorMessage_ERR112 => Language.Resources.Language.ErrorMessage_ERR112;
        /// <summary>
        /// Message_SalesDataNotAvailableDueTo sits between ERR112 and ERR113 but is an ordinary
        /// message key. The order of properties has no effect, since each getter resolves its
        /// member by name.
        /// </summary>
        public static string Message_SalesDataNotAvailableDueTo => Language.Resources.Language.Message_SalesDataNotAvailableDueTo;
        public static string ErrorMessage_ERR113 => Language.Resources.Language.ErrorMessage_ERR113;
        public static string ErrorMessage_ERR114 => Language.Resources.Language.ErrorMessage_ERR114;
        public static string ErrorMessage_ERR115 => Language.Resources.Language.ErrorMessage_ERR115;
        public static string ErrorMessage_ERR116 => Language.Resources.Language.ErrorMessage_ERR116;
        public static string ErrorMessage_ERR117 => Language.Resources.Language.ErrorMessage_ERR117;
        public static string ErrorMessage_ERR118 => Language.Resources.Language.ErrorMessage_ERR118;
        public static string ErrorMessage_ERR119 => Language.Resources.Language.ErrorMessage_ERR119;
        public static string ErrorMessage_ERR120 => Language.Resources.Language.ErrorMessage_ERR120;
        public static string Message_SystemCount => Language.Resources.Language.Message_SystemCount;

        /// <summary>
        /// Message_YourScheduledVideoSIsOutOfOperatingHours and
        /// Message_YouHaveScheduledVideoOutOfOperatingHours are two separate entries with close
        /// wording. Message_OperatingHours between them is a third, so a caller showing a full
        /// notice reads each one by name.
        /// </summary>
        public static string Message_YourScheduledVideoSIsOutOfOperatingHours => Language.Resources.Language.Message_YourScheduledVideoSIsOutOfOperatingHours;
        public static string Message_OperatingHours => Language.Resources.Language.Message_OperatingHours;
        public static string Message_YouHaveScheduledVideoOutOfOperatingHours => Language.Resources.Language.Message_YouHaveScheduledVideoOutOfOperatingHours;
        public static string Message_PerhapsYouMayHaveCollectedVideoWithoutAnyFootfall => Language.Resources.Language.Message_PerhapsYouMayHaveCollectedVideoWithoutAnyFootfall;
        /// <summary>
        /// This text and the local-date-time tooltip in LanguageTooltips both speak of the
        /// counter's local date time but read separate resource entries. Editing one wording leaves
        /// the other unchanged.
        /// </summary>
        public static string Message_OneOfRecordingTimeNotValidDueToEarlierThanCounterLocalDateTime => Language.Resources.Language.Message_OneOfRecordingTimeNotValidDueToEarlierThanCounterLocalDateTime;
    }
}
