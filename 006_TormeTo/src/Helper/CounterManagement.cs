/*
 * Exposes localized display strings for the counter management screens as read-only static
 * properties, each forwarding to one entry of the Language.Resources.Language resource class.
 * Callers read a property such as CounterManagement_Save instead of naming the resource key
 * themselves, so screen code depends only on this prefixed set of names. No property holds state:
 * every getter is an expression body that re-reads its resource entry on each access, so this
 * class adds no caching and returns whatever the resource class yields at that moment. Many
 * properties point at general keys from the Others_, Message_, Time_ and Title_ groups, so one
 * translation can serve several labels.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static, so it cannot be instantiated and every member is reached through the type name.
    /// Adding a string means adding one more property of the same one-line form that names an
    /// existing resource key; the key is a compile-time member reference, so an unknown key stops
    /// the build rather than failing at run time.
    /// </summary>
    public static class CounterManagement
    {
        /// <summary>
        /// Each property spells out the full path Language.Resources.Language because a namespace
        /// and a class share the name Language, and the full path is what reaches the resource
        /// class. The getter runs on every read, so a caller that stores the returned string keeps
        /// that text even if the resource class later returns something else.
        /// </summary>
        public static string CounterManagement_SearchCounters => Language.Resources.Language.CounterManagement_SearchCounters;
        public static string CounterManagement_SearchSites => Language.Resources.Language.CounterManagement_SearchSites;
        /// <summary>
        /// Property names and key names do not have to match: LoadingData reads a Message_ key
        /// here, and similar renamings occur further down. To trace a visible string back to its
        /// translation, follow the right-hand side rather than the property name.
        /// </summary>
        public static string CounterManagement_LoadingData => Language.Resources.Language.Message_LoadingData;
        public static string CounterManagement_Loading => Language.Resources.Language.Others_Loading;
        public static string CounterManagement_Of => Language.Resources.Language.Others_Of;
        public static string CounterManagement_Showing_Sites => Language.Resources.Language.CounterManagement_Showing_Sites;
        public static string CounterManagement_Showing_Counters => Language.Resources.Language.CounterManagement_Showing_Counters;
        public static string CounterManagement_Disabled => Language.Resources.Language.Message_Disabled;
        public static string CounterManagement_Page => Language.Resources.Language.Others_Page;
        public static string CounterManagement_HealthCheck => Language.Resources.Language.Others_HealthCheck;
        public static string CounterManagement_Active => Language.Resources.Language.Others_Active;
        public static string CounterManagement_AccAudit => Language.Resources.Language.Others_Accuracy_Audit;
        /// <summary>
        /// The counter label is borrowed from the selector key set for server, company, site and
        /// counter, so editing that one translation changes this label and every other reader of
        /// that key together.
        /// </summary>
        public static string CounterManagement_Counter => Language.Resources.Language.ServerCompanySiteCounterSelectors_Counter;
        public static string CounterManagement_Group => Language.Resources.Language.Others_Group;
        /// <summary>
        /// The four Total_ properties read widget keys. The open-tickets key is spelled with a
        /// different prefix from the RMA, Untuned and Offline keys, so a text search on the shared
        /// prefix of the other three will not find it.
        /// </summary>
        public static string CounterManagement_Total_OT => Language.Resources.Language.CounterMangement_Widget_OpenTickets;
        public static string CounterManagement_Total_RMA => Language.Resources.Language.CounterManagement_Widget_RMA;
        public static string CounterManagement_Total_Untuned => Language.Resources.Language.CounterManagement_Widget_Untuned;
        public static string CounterManagement_Total_Offline => Language.Resources.Language.CounterManagement_Widget_Offline;
        /// <summary>
        /// Allocated_Counter and UnAllocated_Counter read separate keys, so the two states can be
        /// worded independently per language rather than one being formed from the other.
        /// </summary>
        public static string CounterManagement_Allocated_Counter => Language.Resources.Language.CounterManagement_Allocated_Counter;
        public static string CounterManagement_UnAllocated_Counter => Language.Resources.Language.CounterManagement_UnAllocated_Counter;
        public static string CounterManagement_Info => Language.Resources.Language.Others_Info;
        public static string CounterManagement_Settings => Language.Resources.Language.Others_Settings;
        public static string CounterManagement_AddSite => Language.Resources.Language.Message_AddSite;
        public static string CounterManagement_AddCounter => Language.Resources.Language.Message_AddCounter;
        public static string CounterManagement_Hour => Language.Resources.Language.Time_Hour;
        public static string CounterManagement_CounterList => Language.Resources.Language.Others_CounterList;
        public static string CounterManagement_AllCounters => Language.Resources.Language.Others_AllCounters;
        public static string CounterManagement_Total => Language.Resources.Language.Others_Total;
        public static string CounterManagement_NotVerified => Language.Resources.Language.Message_NotVerified;
        public static string CounterManagement_Company => Language.Resources.Language.Others_Company;
        public static string CounterManagement_Details => Language.Resources.Language.Others_Details;
        public static string CounterManagement_Site => Language.Resources.Language.Others_Site;
        public static string CounterManagement_Counters => Language.Resources.Language.Others_Counters;
        public static string CounterManagement_Verified => Language.Resources.Language.Others_Verified;
        /// <summary>
        /// The page title comes from the report name group, so any other reader of
        /// ReportName_CounterManagement shows the same text as this screen.
        /// </summary>
        public static string CounterManagement_CounterManagement => Language.Resources.Language.ReportName_CounterManagement;
        public static string CounterManagement_SelectCompany => Language.Resources.Language.Message_SelectACompany;
        public static string CounterManagement_ExportITSettings => Language.Resources.Language.Others_ExportITSettings;
        public static string CounterManagement_FAQ_AddCounter => Language.Resources.Language.FAQ_AddCounter;
        public static string CounterManagement_FAQ_ChangeCounterName => Language.Resources.Language.FAQ_ChangeCounterName;
        public static string CounterManagement_FAQ_UpgradeFirmware => Language.Resources.Language.FAQ_UpgradeFirmware;
        public static string CounterManagement_FAQ_CounterRelocation => Language.Resources.Language.FAQ_CounterRelocation;
        public static string CounterManagement_InputSerial => Language.Resources.Language.Others_InputSerial;
        public static string CounterManagement_Save => Language.Resources.Language.Others_Save;
        public static string CounterManagement_Add => Language.Resources.Language.Others_Add;
        public static string CounterManagement_InputCounterName => Language.Resources.Language.Others_InputCounterName;
        public static string CounterManagement_FirmwareVersion => Language.Resources.Language.Others_FirmwareVersion;
        public static string CounterManagement_Upgrade => Language.Resources.Language.Others_Upgrade;
        public static string CounterManagement_InputNumber => Language.Resources.Language.Others_InputNumber;
        public static string CounterManagement_CompanySetting => Language.Resources.Language.Message_CompanySetting;
        public static string CounterManagement_FirmwareUpdate => Language.Resources.Language.Title_FirmwareUpdate;
        public static string CounterManagement_DeleteCounter => Language.Resources.Language.Message_DeleteCounter;
        public static string CounterManagement_UnallocatedCounterSerial => Language.Resources.Language.Message_UnallocatedCounterSerial;
        public static string CounterManagement_Search => Language.Resources.Language.Others_Search;
        /// <summary>
        /// The three-day span in these two labels is fixed text inside the translations; nothing
        /// here computes or passes the number of days, so changing the span means editing the
        /// resource text for every language.
        /// </summary>
        public static string CounterManagement_OnlineWithinLast3Days => Language.Resources.Language.Others_OnlineWithinLast3Days;
        public static string CounterManagement_OnlineOverPast3Days => Language.Resources.Language.Others_OnlineOverPast3Days;
        public static string CounterManagement_AllocateToSite => Language.Resources.Language.Title_AllocateToSite;
        public static string CounterManagement_Serial => Language.Resources.Language.Others_Serial;
        public static string CounterManagement_CompanyName => Language.Resources.Language.Message_CompanyName;
        public static string CounterManagement_SiteName => Language.Resources.Language.Message_SiteName;
        public static string CounterManagement_CounterName => Language.Resources.Language.Message_CounterName;
        /// <summary>
        /// SiteCode shows the branch code translation, so the label a user sees for a site code is
        /// whatever Others_BranchCode holds.
        /// </summary>
        public static string CounterManagement_SiteCode => Language.Resources.Language.Others_BranchCode;
        public static string CounterManagement_Allocated => Language.Resources.Language.Others_Allocated;
        public static string CounterManagement_Allocate => Language.Resources.Language.Others_Allocate;
        public static string CounterManagement_Close => Language.Resources.Language.Others_Close;
        /// <summary>
        /// The properties from ReplaceCounter through Replace all draw on replace-counter wording:
        /// a title, old and new counter labels, an overwrite warning, a question, a progress
        /// message and the action text. Keeping them adjacent makes it easier to find and adjust
        /// them as a set.
        /// </summary>
        public static string CounterManagement_ReplaceCounter => Language.Resources.Language.Title_ReplaceCounter;
        public static string CounterManagement_OldCounter => Language.Resources.Language.Others_OldCounter;
        public static string CounterManagement_NewCounter => Language.Resources.Language.Others_NewCounter;
        public static string CounterManagement_ReplaceCounterWillOverwriteCurrentParameterSettings => Language.Resources.Language.Message_ReplaceCounterWillOverwriteCurrentParameterSettings;
        public static string CounterManagement_SureToReplaceIt => Language.Resources.Language.Message_SureToReplaceIt;
        public static string CounterManagement_ReplacingCounter => Language.Resources.Language.Message_ReplacingCounter;
        public static string CounterManagement_Replace => Language.Resources.Language.Others_Replace;
        public static string CounterManagement_Export => Language.Resources.Language.Others_Export;
        public static string CounterManagement_IP => Language.Resources.Language.Others_IP;
        public static string CounterManagement_Server => Language.Resources.Language.Others_Server;
        public static string CounterManagement_LastOnline => Language.Resources.Language.Others_LastOnline;
        public static string CounterManagement_Action => Language.Resources.Language.Others_Action;
        public static string CounterManagement_PleaseWait => Language.Resources.Language.Message_PleaseWait;
        public static string CounterManagement_GettingResult => Language.Resources.Language.Message_GettingResult;
        public static string CounterManagement_OneMoment => Language.Resources.Language.Message_OneMoment;
        public static string CounterManagement_LatestFirmware => Language.Resources.Language.Others_LatestFirmware;
        /// <summary>
        /// Counter_s and Site_s read keys separate from Counter and Site, so these forms are
        /// translated on their own and are never derived by appending a suffix to the singular
        /// text.
        /// </summary>
        public static string CounterManagement_Counter_s => Language.Resources.Language.Others_Counter_s;
        public static string CounterManagement_Site_s => Language.Resources.Language.Others_Site_s;
        public static string CounterManagement_TotalSite => Language.Resources.Language.Others_TotalSite;
        public static string CounterManagement_TotalCounters => Language.Resources.Language.Message_TotalCounters;
        /// <summary>
        /// OfflineSince comes from the tooltip group; only the label text lives here, and any time
        /// or date shown beside it has to be supplied by the code that builds the tooltip.
        /// </summary>
        public static string CounterManagement_OfflineSince => Language.Resources.Language.Tooltips_OfflineSince;
        public static string CounterManagement_NoCompanyFoundForSelectedServer => Language.Resources.Language.Message_NoCompanyFoundForSelectedServer;
        public static string CounterManagement_CounterSwapped => Language.Resources.Language.Others_CounterSwapped;
        public static string CounterManagement_CounterSwappingFailed => Language.Resources.Language.Others_CounterSwappingFailed;
        /// <summary>
        /// The properties from Confirmation through Okay read keys for confirm, progress, success
        /// and notice wording; several, such as Confirm, Cancel and Okay, come from the general
        /// Others_ group and so show the same text as any other screen that reads those keys.
        /// </summary>
        public static string CounterManagement_Confirmation => Language.Resources.Language.Others_Confirmation;
        public static string CounterManagement_ConfirmAllocateCounterToThisSite => Language.Resources.Language.Message_ConfirmAllocateCounterToThisSite;
        public static string CounterManagement_AllocatingPleaseWait => Language.Resources.Language.Message_AllocatingPleaseWait;
        public static string CounterManagement_CounterAllocatedSuccessfully => Language.Resources.Language.Message_CounterAllocatedSuccessfully;
        public static string CounterManagement_Confirm => Language.Resources.Language.Others_Confirm;
        public static string CounterManagement_Cancel => Language.Resources.Language.Others_Cancel;
        public static string CounterManagement_Notice => Language.Resources.Language.Others_Notice;
        public static string CounterManagement_Success => Language.Resources.Language.Others_Success;
        public static string CounterManagement_Okay => Language.Resources.Language.Others_Okay;
        /// <summary>
        /// ExportingITSettings and FailedToExportITSettings pair with ExportITSettings above,
        /// giving separate keys for the action, its progress message and its failure message.
        /// </summary>
        public static string CounterManagement_ExportingITSettings => Language.Resources.Language.Message_ExportingITSettings;
        public static string CounterManagement_FailedToExportITSettings => Language.Resources.Language.Message_FailedToExportITSettings;
        public static string CounterManagement_Error => Language.Resources.Language.Others_Error;
        public static string CounterManagement_PleaseTryAgainLater => Language.Resources.Language.Message_PleaseTryAgainLater;
        /// <summary>
        /// The property name repeats its key name word for word, including its spelling, so
        /// renaming the key in the resource class breaks this reference at compile time until the
        /// right-hand side is updated to match.
        /// </summary>
        public static string CounterManagement_IfProblemPersistPleaseContactFensaTixForAssitance => Language.Resources.Language.Message_IfProblemPersistPleaseContactFensaTixForAssitance;
    }
}
