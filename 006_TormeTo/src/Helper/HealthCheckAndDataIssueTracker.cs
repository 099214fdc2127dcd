/*
 * Exposes a flat set of static, read-only string properties, and each one forwards to one member
 * of Language.Resources.Language and returns it unchanged. There is no shared state, no
 * constructor work and no required call order: every getter evaluates its source member afresh on
 * each read, so nothing is held or cached in this class. Property names are built by adding the
 * HealthCheckAndDataIssueTracker_ prefix to the source member's name after dropping that member's
 * group prefix (Others_, Message_, Tooltips_, Title_, ReportName_, ErrorMessage_ or Date_). Two
 * entries depart from that scheme and are noted where they occur.
 */
using System.Web;
using System.Resources;


namespace TormeTo.Helper
{
    /// <summary>
    /// Declared static, so it has no instances and no constructor logic, and every member is
    /// reached through the type name. The HealthCheckAndDataIssueTracker_ prefix repeated on each
    /// member is part of its public name, so renaming or removing a property changes the name that
    /// any referring code must use. A new entry needs only another get-only static property of the
    /// same shape, because nothing in the class lists or registers its members.
    /// </summary>
    public static class HealthCheckAndDataIssueTracker
    {
        //HealthCheck

        public static string HealthCheckAndDataIssueTracker_Apply
        {
            // Each getter body is a single member read with no null check, fallback or formatting,
            // so the caller receives exactly what Language.Resources.Language.Others_Apply yields
            // at that moment. Being get-only, the property cannot be assigned.
            get { return Language.Resources.Language.Others_Apply; }
        }
        /// <summary>
        /// The Message_ prefix of the source member is dropped in the property name, so
        /// Message_ConsiderLoadingLesserIfSlow becomes
        /// HealthCheckAndDataIssueTracker_ConsiderLoadingLesserIfSlow, the same rule Others_Apply
        /// followed above.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_ConsiderLoadingLesserIfSlow
        {
            get { return Language.Resources.Language.Message_ConsiderLoadingLesserIfSlow; }
        }
        public static string HealthCheckAndDataIssueTracker_IncludingCountersWithoutIssue
        {
            get { return Language.Resources.Language.Message_IncludingCountersWithoutIssue; }
        }
        /// <summary>
        /// TORTELIO is kept in upper case exactly as in the source member, and C# names are
        /// case-sensitive, so any reference to this property or to Message_TORTELIOFeedbackFilled
        /// must match that casing.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_TORTELIOFeedbackFilled
        {
            get { return Language.Resources.Language.Message_TORTELIOFeedbackFilled; }
        }
        public static string HealthCheckAndDataIssueTracker_DataIssueWithFilled
        {
            get { return Language.Resources.Language.Message_DataIssueWithFilled; }
        }
        /// <summary>
        /// This class stores no page size or count of its own; it only returns the text of
        /// Message_ItemPerPage.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_ItemPerPage
        {
            get { return Language.Resources.Language.Message_ItemPerPage; }
        }
        public static string HealthCheckAndDataIssueTracker_LastOnlineDate
        {
            get { return Language.Resources.Language.Message_LastOnlineDate; }
        }
        /// <summary>
        /// Sort comes from the Others_ group while the neighbouring ShowAll comes from Message_.
        /// The property names hide that difference, so the getter body is the only place that shows
        /// which group a string is read from.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_Sort
        {
            get { return Language.Resources.Language.Others_Sort; }
        }
        public static string HealthCheckAndDataIssueTracker_ShowAll
        {
            get { return Language.Resources.Language.Message_ShowAll; }
        }
        public static string HealthCheckAndDataIssueTracker_TORTELIOFeedback
        {
            get { return Language.Resources.Language.Message_TORTELIOFeedback; }
        }
        public static string HealthCheckAndDataIssueTracker_DataIssue
        {
            get { return Language.Resources.Language.Message_DataIssue; }
        }
        public static string HealthCheckAndDataIssueTracker_Filter
        {
            get { return Language.Resources.Language.Others_Filter; }
        }
        /// <summary>
        /// Offline (Others_Offline) is a separate member from TotalOffline (Message_TotalOffline)
        /// and OfflineSince (Tooltips_OfflineSince) further down, and each property reads only its
        /// own member.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_Offline
        {
            get { return Language.Resources.Language.Others_Offline; }
        }
        /// <summary>
        /// SelectASite and SelectAnArea here, and SelectAServer, SelectACompany and
        /// SelectAMagicMirror later, each read their own Message_ member, so changing the text of
        /// one does not affect the others.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_SelectASite
        {
            get { return Language.Resources.Language.Message_SelectASite; }
        }
        public static string HealthCheckAndDataIssueTracker_SelectAnArea
        {
            get { return Language.Resources.Language.Message_SelectAnArea; }
        }
        public static string HealthCheckAndDataIssueTracker_NoAreaFound
        {
            get { return Language.Resources.Language.Message_NoAreaFound; }
        }
        public static string HealthCheckAndDataIssueTracker_Site
        {
            get { return Language.Resources.Language.Others_Site; }
        }
        public static string HealthCheckAndDataIssueTracker_Area
        {
            get { return Language.Resources.Language.Others_Area; }
        }
        public static string HealthCheckAndDataIssueTracker_SearchTerm
        {
            get { return Language.Resources.Language.Others_SearchTerm; }
        }
        public static string HealthCheckAndDataIssueTracker_Search
        {
            get { return Language.Resources.Language.Others_Search; }
        }
        /// <summary>
        /// The source member ReportName_HealthCheckAndDataIssueTracker shares its base name with
        /// this class, so once the ReportName_ prefix is dropped the property name repeats the
        /// class name twice. It is read like any other entry.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_HealthCheckAndDataIssueTracker
        {
            get { return Language.Resources.Language.ReportName_HealthCheckAndDataIssueTracker; }
        }
        /// <summary>
        /// A run of colour-named texts starts here. The compound entries (NoLight, FlashingGreen,
        /// the four Magenta entries and NotInUse) come from Message_, while the plain colours
        /// Green, Yellow, Red and Blue come from Others_.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_NoLight
        {
            get { return Language.Resources.Language.Message_NoLight; }
        }
        public static string HealthCheckAndDataIssueTracker_FlashingGreen
        {
            get { return Language.Resources.Language.Message_FlashingGreen; }
        }
        public static string HealthCheckAndDataIssueTracker_MagentaCyan
        {
            get { return Language.Resources.Language.Message_MagentaCyan; }
        }
        public static string HealthCheckAndDataIssueTracker_MagentaWhite
        {
            get { return Language.Resources.Language.Message_MagentaWhite; }
        }
        public static string HealthCheckAndDataIssueTracker_MagentaYellow
        {
            get { return Language.Resources.Language.Message_MagentaYellow; }
        }
        public static string HealthCheckAndDataIssueTracker_MagentaGreen
        {
            get { return Language.Resources.Language.Message_MagentaGreen; }
        }
        public static string HealthCheckAndDataIssueTracker_NotInUse
        {
            get { return Language.Resources.Language.Message_NotInUse; }
        }
        /// <summary>
        /// The plain colour names are independent members. This class does not map a colour to a
        /// state or a state to a colour, so any such pairing has to be made by the code that reads
        /// these properties.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_Green
        {
            get { return Language.Resources.Language.Others_Green; }
        }
        public static string HealthCheckAndDataIssueTracker_Yellow
        {
            get { return Language.Resources.Language.Others_Yellow; }
        }
        public static string HealthCheckAndDataIssueTracker_Red
        {
            get { return Language.Resources.Language.Others_Red; }
        }
        public static string HealthCheckAndDataIssueTracker_Blue
        {
            get { return Language.Resources.Language.Others_Blue; }
        }
        public static string HealthCheckAndDataIssueTracker_CounterLED
        {
            get { return Language.Resources.Language.Message_CounterLED; }
        }
        public static string HealthCheckAndDataIssueTracker_SiteName
        {
            get { return Language.Resources.Language.Message_SiteName; }
        }
        /// <summary>
        /// Fensatix here is written with a lower-case t, while later members such as
        /// Others_FensaTixToAction use FensaTix. Because C# names are case-sensitive, each
        /// reference must repeat the exact casing shown for that entry.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_FensatixFeedback
        {
            get { return Language.Resources.Language.Message_FensatixFeedback; }
        }
        public static string HealthCheckAndDataIssueTracker_CustomerFeedback
        {
            get { return Language.Resources.Language.Message_CustomerFeedback; }
        }
        /// <summary>
        /// Although it sits among Message_ entries, CounterStatus reads ReportName_CounterStatus.
        /// Only the ReportName_ prefix is dropped, following the same rule as the
        /// HealthCheckAndDataIssueTracker entry above.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_CounterStatus
        {
            get { return Language.Resources.Language.ReportName_CounterStatus; }
        }
        public static string HealthCheckAndDataIssueTracker_ScheduledReportSentStatus
        {
            get { return Language.Resources.Language.Message_ScheduledReportSentStatus; }
        }
        public static string HealthCheckAndDataIssueTracker_ImportedSalesData
        {
            get { return Language.Resources.Language.Message_ImportedSalesData; }
        }
        public static string HealthCheckAndDataIssueTracker_FTPStatus
        {
            get { return Language.Resources.Language.Message_FTPStatus; }
        }
        /// <summary>
        /// TotalUnverified, TotalOffline, TotalCounters and TotalSites return label text only; no
        /// totals are counted or held here.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_TotalUnverified
        {
            get { return Language.Resources.Language.Message_TotalUnverified; }
        }
        public static string HealthCheckAndDataIssueTracker_ServerAddress
        {
            get { return Language.Resources.Language.Message_ServerAddress; }
        }
        public static string HealthCheckAndDataIssueTracker_TotalOffline
        {
            get { return Language.Resources.Language.Message_TotalOffline; }
        }
        public static string HealthCheckAndDataIssueTracker_TotalCounters
        {
            get { return Language.Resources.Language.Message_TotalCounters; }
        }
        public static string HealthCheckAndDataIssueTracker_TotalSites
        {
            get { return Language.Resources.Language.Message_TotalSites; }
        }
        public static string HealthCheckAndDataIssueTracker_Company
        {
            get { return Language.Resources.Language.Others_Company; }
        }
        public static string HealthCheckAndDataIssueTracker_ToDiagnoseTheCounterIssue
        {
            get { return Language.Resources.Language.Message_ToDiagnoseTheCounterIssue; }
        }
        /// <summary>
        /// ServerError is the only entry here that reads from the ErrorMessage_ group. Error
        /// further down reads a different member, Others_Error, so the two can carry different
        /// text.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_ServerError
        {
            get { return Language.Resources.Language.ErrorMessage_ServerError; }
        }
        /// <summary>
        /// FillInTheLEDLightColor reads a Tooltips_ member. That prefix is dropped like the others,
        /// so nothing in the property name shows that this text comes from the tooltip group.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_FillInTheLEDLightColor
        {
            get { return Language.Resources.Language.Tooltips_FillInTheLEDLightColor; }
        }
        public static string HealthCheckAndDataIssueTracker_CounterCheckingForm
        {
            get { return Language.Resources.Language.Message_CounterCheckingForm; }
        }
        /// <summary>
        /// Followthe keeps the lower-case "the" of Others_Followthe exactly, because the property
        /// name is the member name unchanged apart from its prefix.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_Followthe
        {
            get { return Language.Resources.Language.Others_Followthe; }
        }

        //Issue Tracker
        public static string HealthCheckAndDataIssueTracker_IssueTracker
        {
            // IssueTracker draws from the Title_ group. Its prefix can be dropped because no other
            // IssueTracker member exists here to clash with, unlike DataIntegrity further down.
            get { return Language.Resources.Language.Title_IssueTracker; }
        }
        public static string HealthCheckAndDataIssueTracker_ExportToExcelFile
        {
            get { return Language.Resources.Language.Others_ExportToExcelFile; }
        }
        /// <summary>
        /// RowIndicatedWithRed, RowIndicatedWithBlue and RowIndicatedWithYellow are three separate
        /// Others_ members. This class attaches no colour value to them, only text.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_RowIndicatedWithRed
        {
            get { return Language.Resources.Language.Others_RowIndicatedWithRed; }
        }
        public static string HealthCheckAndDataIssueTracker_RowIndicatedWithBlue
        {
            get { return Language.Resources.Language.Others_RowIndicatedWithBlue; }
        }
        public static string HealthCheckAndDataIssueTracker_RowIndicatedWithYellow
        {
            get { return Language.Resources.Language.Others_RowIndicatedWithYellow; }
        }
        public static string HealthCheckAndDataIssueTracker_InstructionToUseFilter
        {
            get { return Language.Resources.Language.Others_InstructionToUseFilter; }
        }
        public static string HealthCheckAndDataIssueTracker_ServerID
        {
            get { return Language.Resources.Language.Others_ServerID; }
        }
        public static string HealthCheckAndDataIssueTracker_TotalIssueRaised
        {
            get { return Language.Resources.Language.Others_TotalIssueRaised; }
        }
        /// <summary>
        /// FensaTixToAction comes from Others_ while the matching CustomerToAction below comes from
        /// Message_, so the two halves of that pair are read from different groups of the source
        /// class.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_FensaTixToAction
        {
            get { return Language.Resources.Language.Others_FensaTixToAction; }
        }
        public static string HealthCheckAndDataIssueTracker_CustomerToAction
        {
            get { return Language.Resources.Language.Message_CustomerToAction; }
        }
        public static string HealthCheckAndDataIssueTracker_Counter
        {
            get { return Language.Resources.Language.Others_Counter; }
        }
        public static string HealthCheckAndDataIssueTracker_InternalWorkspace
        {
            get { return Language.Resources.Language.Others_InternalWorkspace; }
        }
        public static string HealthCheckAndDataIssueTracker_SystemMessage
        {
            get { return Language.Resources.Language.Others_SystemMessage; }
        }
        public static string HealthCheckAndDataIssueTracker_Alert
        {
            get { return Language.Resources.Language.Others_Alert; }
        }
        public static string HealthCheckAndDataIssueTracker_RMARemark
        {
            get { return Language.Resources.Language.Others_RMARemark; }
        }
        public static string HealthCheckAndDataIssueTracker_Reason
        {
            get { return Language.Resources.Language.Others_Reason; }
        }
        public static string HealthCheckAndDataIssueTracker_InternalNote
        {
            get { return Language.Resources.Language.Others_InternalNote; }
        }
        public static string HealthCheckAndDataIssueTracker_Action
        {
            get { return Language.Resources.Language.Others_Action; }
        }
        public static string HealthCheckAndDataIssueTracker_ReplyBy
        {
            get { return Language.Resources.Language.Others_ReplyBy; }
        }
        public static string HealthCheckAndDataIssueTracker_NewMessage
        {
            get { return Language.Resources.Language.Others_NewMessage; }
        }
        public static string HealthCheckAndDataIssueTracker_OldMessage
        {
            get { return Language.Resources.Language.Others_OldMessage; }
        }
        public static string HealthCheckAndDataIssueTracker_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }
        public static string HealthCheckAndDataIssueTracker_Submit
        {
            get { return Language.Resources.Language.Others_Submit; }
        }
        /// <summary>
        /// The property name repeats the spelling of Others_TunerForReveerification exactly. Since
        /// the getter names that member directly, renaming the member means editing this getter
        /// too, and renaming the property changes the public name for any code that reads it.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_TunerForReveerification
        {
            get { return Language.Resources.Language.Others_TunerForReveerification; }
        }
        public static string HealthCheckAndDataIssueTracker_Tuner
        {
            get { return Language.Resources.Language.Others_Tuner; }
        }
        public static string HealthCheckAndDataIssueTracker_FollowUpDate
        {
            get { return Language.Resources.Language.Others_FollowUpDate; }
        }
        /// <summary>
        /// Date reads Date_Date, the only entry from the Date_ group. With Date_ dropped, the
        /// property ends in Date alone; it sits next to FollowUpDate but reads a separate member.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_Date
        {
            get { return Language.Resources.Language.Date_Date; }
        }
        /// <summary>
        /// The Possible entries from here to PossibleServerIssueContactStoreIT are nine separate
        /// Message_ members, each returned whole. This class selects none of them, so choosing
        /// which one applies to a given case is left to the code that reads them.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_PossibleSwitchOffFollowStaffDiagnoseGuidelineTroubleshoot
        {
            get { return Language.Resources.Language.Message_PossibleSwitchOffFollowStaffDiagnoseGuidelineTroubleshoot; }
        }
        public static string HealthCheckAndDataIssueTracker_PossibleCableCrimpedIncorrectlyFollowStaffDiagnoseGuidelineTroubleshoot
        {
            get { return Language.Resources.Language.Message_PossibleCableCrimpedIncorrectlyFollowStaffDiagnoseGuidelineTroubleshoot; }
        }
        public static string HealthCheckAndDataIssueTracker_PossibleNetworkIssueFollowITDiagnoseGuideline
        {
            get { return Language.Resources.Language.Message_PossibleNetworkIssueFollowITDiagnoseGuideline; }
        }
        public static string HealthCheckAndDataIssueTracker_PossibleSystemStuckDuringBootupProvideAnydeskAccess
        {
            get { return Language.Resources.Language.Message_PossibleSystemStuckDuringBootupProvideAnydeskAccess; }
        }
        public static string HealthCheckAndDataIssueTracker_PossibleSwitchOffReplugPowerCord
        {
            get { return Language.Resources.Language.Message_PossibleSwitchOffReplugPowerCord; }
        }
        public static string HealthCheckAndDataIssueTracker_PossibleNetworkIssueReplugPinkCable
        {
            get { return Language.Resources.Language.Message_PossibleNetworkIssueReplugPinkCable; }
        }
        public static string HealthCheckAndDataIssueTracker_PossibleIPIssueChangeNetworkLANCable
        {
            get { return Language.Resources.Language.Message_PossibleIPIssueChangeNetworkLANCable; }
        }
        public static string HealthCheckAndDataIssueTracker_PossibleGatewayIssueContactStoreIT
        {
            get { return Language.Resources.Language.Message_PossibleGatewayIssueContactStoreIT; }
        }
        public static string HealthCheckAndDataIssueTracker_PossibleServerIssueContactStoreIT
        {
            get { return Language.Resources.Language.Message_PossibleServerIssueContactStoreIT; }
        }
        public static string HealthCheckAndDataIssueTracker_PleaseWait
        {
            get { return Language.Resources.Language.Message_PleaseWait; }
        }
        public static string HealthCheckAndDataIssueTracker_GeneratingExcelFile
        {
            get { return Language.Resources.Language.Message_GeneratingExcelFile; }
        }
        public static string HealthCheckAndDataIssueTracker_CounterFound
        {
            get { return Language.Resources.Language.Message_CounterFound; }
        }
        public static string HealthCheckAndDataIssueTracker_Information
        {
            get { return Language.Resources.Language.Others_Information; }
        }
        /// <summary>
        /// ErrorWhileRetrieveingData carries the spelling of its source member
        /// Message_ErrorWhileRetrieveingData unchanged, as the naming rule requires.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_ErrorWhileRetrieveingData
        {
            get { return Language.Resources.Language.Message_ErrorWhileRetrieveingData; }
        }
        /// <summary>
        /// CompanyID and CompanyCode read Tooltips_ members, so although their names look like data
        /// fields they return text, not an identifier or code value.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_CompanyID
        {
            get { return Language.Resources.Language.Tooltips_CompanyID; }
        }
        public static string HealthCheckAndDataIssueTracker_CompanyCode
        {
            get { return Language.Resources.Language.Tooltips_CompanyCode; }
        }
        /// <summary>
        /// Site_s and Counter_s keep the trailing _s of Others_Site_s and Others_Counter_s. They
        /// are distinct from the Site and Counter properties, which read Others_Site and
        /// Others_Counter.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_Site_s
        {
            get { return Language.Resources.Language.Others_Site_s; }
        }
        public static string HealthCheckAndDataIssueTracker_Counter_s
        {
            get { return Language.Resources.Language.Others_Counter_s; }
        }
        public static string HealthCheckAndDataIssueTracker_SiteConfiguration
        {
            get { return Language.Resources.Language.Others_SiteConfiguration; }
        }
        /// <summary>
        /// DataIntegrity reads Others_DataIntegrity. A second member with the same base name,
        /// Title_DataIntegrity, is exposed further down as
        /// HealthCheckAndDataIssueTracker_Title_DataIntegrity and keeps its prefix, because
        /// dropping it would give two properties the same name.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_DataIntegrity
        {
            get { return Language.Resources.Language.Others_DataIntegrity; }
        }
        /// <summary>
        /// SiteCode is the one property here whose base name differs from its source, because it
        /// returns Others_BranchCode. Searching this class for a BranchCode property finds nothing,
        /// and a change to Others_BranchCode shows up through SiteCode.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_SiteCode
        {
            get { return Language.Resources.Language.Others_BranchCode; }
        }
        public static string HealthCheckAndDataIssueTracker_SiteVerified
        {
            get { return Language.Resources.Language.Message_SiteVerified; }
        }
        public static string HealthCheckAndDataIssueTracker_OneOrMoreCounterDisconnected
        {
            get { return Language.Resources.Language.Message_OneOrMoreCounterDisconnected; }
        }
        /// <summary>
        /// ExpectedAccuracySLADate, Day_s and SLA return label text only; no date arithmetic or day
        /// count happens in this class.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_ExpectedAccuracySLADate
        {
            get { return Language.Resources.Language.Message_ExpectedAccuracySLADate; }
        }
        public static string HealthCheckAndDataIssueTracker_Day_s
        {
            get { return Language.Resources.Language.Others_Day_s; }
        }
        public static string HealthCheckAndDataIssueTracker_SLA
        {
            get { return Language.Resources.Language.Others_SLA; }
        }
        public static string HealthCheckAndDataIssueTracker_OfflineSince
        {
            get { return Language.Resources.Language.Tooltips_OfflineSince; }
        }
        public static string HealthCheckAndDataIssueTracker_Video
        {
            get { return Language.Resources.Language.Others_Video; }
        }
        public static string HealthCheckAndDataIssueTracker_Report
        {
            get { return Language.Resources.Language.Others_Report; }
        }
        public static string HealthCheckAndDataIssueTracker_CounterMarkedForReverification
        {
            get { return Language.Resources.Language.Tooltips_CounterMarkedForReverification; }
        }
        public static string HealthCheckAndDataIssueTracker_ClickViewCounterLiveViewScreenshot
        {
            get { return Language.Resources.Language.Tooltips_ClickViewCounterLiveViewScreenshot; }
        }
        /// <summary>
        /// Reverify (Others_), CounterMarkedForReverification (Tooltips_) and ReverificationTuner
        /// (Message_) are read from three different groups, so their related texts are edited in
        /// three separate source members.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_Reverify
        {
            get { return Language.Resources.Language.Others_Reverify; }
        }
        public static string HealthCheckAndDataIssueTracker_Disabled
        {
            get { return Language.Resources.Language.Message_Disabled; }
        }
        public static string HealthCheckAndDataIssueTracker_Message
        {
            get { return Language.Resources.Language.Others_Message; }
        }
        public static string HealthCheckAndDataIssueTracker_LastUpdated
        {
            get { return Language.Resources.Language.Others_LastUpdated; }
        }
        public static string HealthCheckAndDataIssueTracker_InternalReason
        {
            get { return Language.Resources.Language.Message_InternalReason; }
        }
        public static string HealthCheckAndDataIssueTracker_Category
        {
            get { return Language.Resources.Language.Message_Category; }
        }
        public static string HealthCheckAndDataIssueTracker_CloseCaseInvestigated
        {
            get { return Language.Resources.Language.Others_CloseCaseInvestigated; }
        }
        public static string HealthCheckAndDataIssueTracker_Others
        {
            get { return Language.Resources.Language.Others_Others; }
        }
        public static string HealthCheckAndDataIssueTracker_Close
        {
            get { return Language.Resources.Language.Others_Close; }
        }
        public static string HealthCheckAndDataIssueTracker_Notice
        {
            get { return Language.Resources.Language.Others_Notice; }
        }
        public static string HealthCheckAndDataIssueTracker_VerificationReportOnlyOnClientServer
        {
            get { return Language.Resources.Language.Message_VerificationReportOnlyOnClientServer; }
        }
        public static string HealthCheckAndDataIssueTracker_Error
        {
            get { return Language.Resources.Language.Others_Error; }
        }
        public static string HealthCheckAndDataIssueTracker_SelectTunerPerformVerification
        {
            get { return Language.Resources.Language.Message_SelectTunerPerformVerification; }
        }
        public static string HealthCheckAndDataIssueTracker_RetrievingCounterLiveViewScreenshot
        {
            get { return Language.Resources.Language.Message_RetrievingCounterLiveViewScreenshot; }
        }
        public static string HealthCheckAndDataIssueTracker_CounterLiveViewNotUploadedToServer
        {
            get { return Language.Resources.Language.Message_CounterLiveViewNotUploadedToServer; }
        }
        public static string HealthCheckAndDataIssueTracker_PleaseNoteCounterWithFirmwareAboveWillUploadCounterLiveView
        {
            get { return Language.Resources.Language.Message_PleaseNoteCounterWithFirmwareAboveWillUploadCounterLiveView; }
        }
        public static string HealthCheckAndDataIssueTracker_InternalRemark
        {
            get { return Language.Resources.Language.Message_InternalRemark; }
        }
        /// <summary>
        /// IncompleteInput, PleaseSelect, PleaseKeyInNewMessage and PleaseProvideReplyByPersonName
        /// return prompt text only; no input is checked here.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_IncompleteInput
        {
            get { return Language.Resources.Language.Message_IncompleteInput; }
        }
        public static string HealthCheckAndDataIssueTracker_PleaseSelect
        {
            get { return Language.Resources.Language.Message_PleaseSelect; }
        }
        public static string HealthCheckAndDataIssueTracker_PleaseKeyInNewMessage
        {
            get { return Language.Resources.Language.Message_PleaseKeyInNewMessage; }
        }
        public static string HealthCheckAndDataIssueTracker_PleaseProvideReplyByPersonName
        {
            get { return Language.Resources.Language.Message_PleaseProvideReplyByPersonName; }
        }
        public static string HealthCheckAndDataIssueTracker_Okay
        {
            get { return Language.Resources.Language.Others_Okay; }
        }
        /// <summary>
        /// This property keeps the Title_ prefix in its name, unlike IssueTracker above, because
        /// HealthCheckAndDataIssueTracker_DataIntegrity already names the Others_ member with the
        /// same base name.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_Title_DataIntegrity
        {
            get { return Language.Resources.Language.Title_DataIntegrity; }
        }
        public static string HealthCheckAndDataIssueTracker_RequestGenerateReportRemotelySuccess
        {
            get { return Language.Resources.Language.Message_RequestGenerateReportRemotelySuccess; }
        }
        public static string HealthCheckAndDataIssueTracker_OpeningReport
        {
            get { return Language.Resources.Language.Message_OpeningReport; }
        }
        public static string HealthCheckAndDataIssueTracker_RequestFailed
        {
            get { return Language.Resources.Language.Message_RequestFailed; }
        }
        /// <summary>
        /// Success and Failed are generic Others_ members, separate from Message_ texts such as
        /// RequestFailed and NotUpdated, so changing one does not change the others.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_Success
        {
            get { return Language.Resources.Language.Others_Success; }
        }
        public static string HealthCheckAndDataIssueTracker_Failed
        {
            get { return Language.Resources.Language.Others_Failed; }
        }
        public static string HealthCheckAndDataIssueTracker_ToFollowUp
        {
            get { return Language.Resources.Language.Message_ToFollowUp; }
        }
        public static string HealthCheckAndDataIssueTracker_Updating
        {
            get { return Language.Resources.Language.Message_Updating; }
        }
        public static string HealthCheckAndDataIssueTracker_CustomerDataIssueCommentUpdated
        {
            get { return Language.Resources.Language.Message_CustomerDataIssueCommentUpdated; }
        }
        public static string HealthCheckAndDataIssueTracker_TORTELIOFeedbackCommentUpdated
        {
            get { return Language.Resources.Language.Message_TORTELIOFeedbackCommentUpdated; }
        }
        /// <summary>
        /// Updated and NotUpdated form a Message_ pair, and the CustomerDataIssueComment and
        /// TORTELIOFeedbackComment entries each have their own Updated and NotUpdated members as
        /// well, giving six separate texts for this kind of outcome.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_Updated
        {
            get { return Language.Resources.Language.Message_Updated; }
        }
        public static string HealthCheckAndDataIssueTracker_SupportLineChangedSelectSupportPerson
        {
            get { return Language.Resources.Language.Message_SupportLineChangedSelectSupportPerson; }
        }
        public static string HealthCheckAndDataIssueTracker_ReverificationTuner
        {
            get { return Language.Resources.Language.Message_ReverificationTuner; }
        }
        public static string HealthCheckAndDataIssueTracker_FollowUpDateSaved
        {
            get { return Language.Resources.Language.Message_FollowUpDateSaved; }
        }
        public static string HealthCheckAndDataIssueTracker_CustomerDataIssueCategory
        {
            get { return Language.Resources.Language.Message_CustomerDataIssueCategory; }
        }
        public static string HealthCheckAndDataIssueTracker_NotUpdated
        {
            get { return Language.Resources.Language.Message_NotUpdated; }
        }
        public static string HealthCheckAndDataIssueTracker_PleaseTryAgain
        {
            get { return Language.Resources.Language.Message_PleaseTryAgain; }
        }
        public static string HealthCheckAndDataIssueTracker_CustomerDataIssueCommentNotUpdated
        {
            get { return Language.Resources.Language.Message_CustomerDataIssueCommentNotUpdated; }
        }
        public static string HealthCheckAndDataIssueTracker_TORTELIOFeedbackCategory
        {
            get { return Language.Resources.Language.Message_TORTELIOFeedbackCategory; }
        }
        public static string HealthCheckAndDataIssueTracker_TORTELIOFeedbackCommentNotUpdated
        {
            get { return Language.Resources.Language.Message_TORTELIOFeedbackCommentNotUpdated; }
        }
        /// <summary>
        /// CategoryExistedInDatabase returns text only; this class performs no lookup or comparison
        /// against stored categories.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_CategoryExistedInDatabase
        {
            get { return Language.Resources.Language.Message_CategoryExistedInDatabase; }
        }
        public static string HealthCheckAndDataIssueTracker_Add
        {
            get { return Language.Resources.Language.Others_Add; }
        }
        public static string HealthCheckAndDataIssueTracker_NewDataIssueCategory
        {
            get { return Language.Resources.Language.Message_NewDataIssueCategory; }
        }
        public static string HealthCheckAndDataIssueTracker_NewTORTELIOFeedbackCategory
        {
            get { return Language.Resources.Language.Message_NewTORTELIOFeedbackCategory; }
        }
        public static string HealthCheckAndDataIssueTracker_Warning
        {
            get { return Language.Resources.Language.Others_Warning; }
        }
        /// <summary>
        /// This entry is text only, and no filter state is held or reset here. The Reset, Warning
        /// and Confirm entries nearby are likewise plain Others_ reads.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_ThisWillResetAllSelectedFilterConfirm
        {
            get { return Language.Resources.Language.Message_ThisWillResetAllSelectedFilterConfirm; }
        }
        public static string HealthCheckAndDataIssueTracker_Confirm
        {
            get { return Language.Resources.Language.Others_Confirm; }
        }
        public static string HealthCheckAndDataIssueTracker_Options
        {
            get { return Language.Resources.Language.Others_Options; }
        }
        public static string HealthCheckAndDataIssueTracker_Server
        {
            get { return Language.Resources.Language.Others_Server; }
        }
        public static string HealthCheckAndDataIssueTracker_SelectAServer
        {
            get { return Language.Resources.Language.Message_SelectAServer; }
        }
        public static string HealthCheckAndDataIssueTracker_SelectACompany
        {
            get { return Language.Resources.Language.Message_SelectACompany; }
        }
        /// <summary>
        /// CustomerFeedbackFilledFensaTixFeedbackNotFilled and
        /// FensaTixFeedbackFilledCustomerFeedbackNotFilled are two Tooltips_ members whose name
        /// parts are swapped. Reading the wrong one returns the opposite text, so the exact order
        /// of the name parts matters.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_CustomerFeedbackFilledFensaTixFeedbackNotFilled
        {
            get { return Language.Resources.Language.Tooltips_CustomerFeedbackFilledFensaTixFeedbackNotFilled; }
        }
        public static string HealthCheckAndDataIssueTracker_New
        {
            get { return Language.Resources.Language.Others_New; }
        }
        public static string HealthCheckAndDataIssueTracker_RMACounter
        {
            get { return Language.Resources.Language.Others_RMACounter; }
        }
        public static string HealthCheckAndDataIssueTracker_FensaTixFeedbackFilledCustomerFeedbackNotFilled
        {
            get { return Language.Resources.Language.Tooltips_FensaTixFeedbackFilledCustomerFeedbackNotFilled; }
        }
        public static string HealthCheckAndDataIssueTracker_Reset
        {
            get { return Language.Resources.Language.Others_Reset; }
        }
        public static string HealthCheckAndDataIssueTracker_NoCompanyFoundForSelectedServer
        {
            get { return Language.Resources.Language.Message_NoCompanyFoundForSelectedServer; }
        }
        /// <summary>
        /// Each name follows its source member letter for letter, so CompanysLoaded here and the
        /// site-list entries below must be referenced exactly as written.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_CompanysLoaded
        {
            get { return Language.Resources.Language.Message_CompanysLoaded; }
        }
        public static string HealthCheckAndDataIssueTracker_FailedToRetrievedCompanyListTryAgain
        {
            get { return Language.Resources.Language.Message_FailedToRetrievedCompanyListTryAgain; }
        }
        public static string HealthCheckAndDataIssueTracker_NoSiteFoundForSelectedCompany
        {
            get { return Language.Resources.Language.Message_NoSiteFoundForSelectedCompany; }
        }
        public static string HealthCheckAndDataIssueTracker_SitesLoaded
        {
            get { return Language.Resources.Language.Message_SitesLoaded; }
        }
        public static string HealthCheckAndDataIssueTracker_FailedToRetrieveSiteListTryAgain
        {
            get { return Language.Resources.Language.Message_FailedToRetrieveSiteListTryAgain; }
        }
        /// <summary>
        /// SuppoerLineIsEmpty and the long UseTogetherWithFensaTixToAction entry both read
        /// Tooltips_ members and are spelled exactly as those members are.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_SuppoerLineIsEmpty
        {
            get { return Language.Resources.Language.Tooltips_SuppoerLineIsEmpty; }
        }
        public static string HealthCheckAndDataIssueTracker_UseTogetherWithFensaTixToActionToRetrieveCounterWithoutSupportLine
        {
            get { return Language.Resources.Language.Tooltips_UseTogetherWithFensaTixToActionToRetrieveCounterWithoutSupportLine; }
        }
        /// <summary>
        /// MagicMirror and SelectAMagicMirror close the class. Like every entry above, they return
        /// their source member's text directly with no caching here, so a change in what
        /// Language.Resources.Language returns is seen on the next read.
        /// </summary>
        public static string HealthCheckAndDataIssueTracker_MagicMirror
        {
            get { return Language.Resources.Language.Others_MagicMirror; }
        }
        public static string HealthCheckAndDataIssueTracker_SelectAMagicMirror
        {
            get { return Language.Resources.Language.Message_SelectAMagicMirror; }
        }
    }
}
