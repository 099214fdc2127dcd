/*
 * Exposes general-purpose texts as static get-only string properties. Each getter returns one
 * static property of Language.Resources.Language with no caching, so every read reflects what the
 * resource class returns at that moment. Most wrappers share their key's exact name, but a few
 * read a key from another group. Several keys here (Others_Company, Others_Site, Others_Options,
 * Others_AllRegionOrSite) are also read by CompanyOverview. Because keys are named in code, a
 * removed or renamed resource key breaks the build here instead of showing a blank text later. The
 * properties are independent and can be read in any order.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// The class holds no fields. Adding a text means adding one more getter that names an existing
    /// resource property, and the resource entry must exist first or the class will not compile.
    /// </summary>
    public static class LanguageOthers
    {
        /// <summary>
        /// Others_ReportIsNotAvailable, Others_GeneratePDF and Others_GenerateCSV only return
        /// texts; nothing here builds a report or a file.
        /// </summary>
        public static string Others_ReportIsNotAvailable
        {
            get { return Language.Resources.Language.Others_ReportIsNotAvailable; }
        }

        public static string Others_GeneratePDF
        {
            get { return Language.Resources.Language.Others_GeneratePDF; }
        }

        public static string Others_GenerateCSV
        {
            get { return Language.Resources.Language.Others_GenerateCSV; }
        }

        public static string Others_AllSites
        {
            get { return Language.Resources.Language.Others_AllSites; }
        }

        /// <summary>
        /// Reads the same entry as CompanyOverview.CompanyOverview_AllRegionOrSite, so the two
        /// always match. Others_AllSites above is a separate entry.
        /// </summary>
        public static string Others_AllRegionOrSite
        {
            get { return Language.Resources.Language.Others_AllRegionOrSite; }
        }

        public static string Others_CounterSerial
        {
            get { return Language.Resources.Language.Others_CounterSerial; }
        }

        public static string Others_LastVerifiedDate
        {
            get { return Language.Resources.Language.Others_LastVerifiedDate; }
        }

        /// <summary>
        /// The 90-day and 7-day periods are part of the key names, not parameters. Nothing here
        /// inserts a number, so changing a period means changing or adding a resource entry.
        /// </summary>
        public static string Others_CounterDailyForLast90Days
        {
            get { return Language.Resources.Language.Others_CounterDailyForLast90Days; }
        }

        public static string Others_CounterHourlyForLast7Days
        {
            get { return Language.Resources.Language.Others_CounterHourlyForLast7Days; }
        }

        public static string Others_CounterPowerLogHourlyForLast7Days
        {
            get { return Language.Resources.Language.Others_CounterPowerLogHourlyForLast7Days; }
        }

        public static string Others_CounterLiveViewPhotos
        {
            get { return Language.Resources.Language.Others_CounterLiveViewPhotos; }
        }

        public static string Others_LastVerifiedLiveView
        {
            get { return Language.Resources.Language.Others_LastVerifiedLiveView; }
        }

        /// <summary>
        /// Visitor in and visitor out use two entries, as do Others_Line1/Others_Line2 and
        /// Others_Path1/Others_Path2 below. Each numbered text is fixed, so a third line or path
        /// would need its own entry and getter.
        /// </summary>
        public static string Others_NoOfVisitorIn
        {
            get { return Language.Resources.Language.Others_NoOfVisitorIn; }
        }

        public static string Others_NoOfVisitorOut
        {
            get { return Language.Resources.Language.Others_NoOfVisitorOut; }
        }

        public static string Others_OnlineStatus
        {
            get { return Language.Resources.Language.Others_OnlineStatus; }
        }

        public static string Others_Line1
        {
            get { return Language.Resources.Language.Others_Line1; }
        }

        public static string Others_Line2
        {
            get { return Language.Resources.Language.Others_Line2; }
        }

        public static string Others_Path1
        {
            get { return Language.Resources.Language.Others_Path1; }
        }

        public static string Others_Path2
        {
            get { return Language.Resources.Language.Others_Path2; }
        }

        public static string Others_Count
        {
            get { return Language.Resources.Language.Others_Count; }
        }

        public static string Others_ReportPeriod
        {
            get { return Language.Resources.Language.Others_ReportPeriod; }
        }

        public static string Others_Remain
        {
            get { return Language.Resources.Language.Others_Remain; }
        }

        public static string Others_Others
        {
            get { return Language.Resources.Language.Others_Others; }
        }

        public static string Others_ExportToExcelFile
        {
            get { return Language.Resources.Language.Others_ExportToExcelFile; }
        }

        /// <summary>
        /// The colour names are part of each key, so the red, blue and yellow notes are separate
        /// entries. Nothing here links them to the colours actually used when rows are drawn.
        /// </summary>
        public static string Others_RowIndicatedWithRed
        {
            get { return Language.Resources.Language.Others_RowIndicatedWithRed; }
        }

        public static string Others_RowIndicatedWithBlue
        {
            get { return Language.Resources.Language.Others_RowIndicatedWithBlue; }
        }

        public static string Others_RowIndicatedWithYellow
        {
            get { return Language.Resources.Language.Others_RowIndicatedWithYellow; }
        }

        public static string Others_InstructionToUseFilter
        {
            get { return Language.Resources.Language.Others_InstructionToUseFilter; }
        }

        public static string Others_ServerID
        {
            get { return Language.Resources.Language.Others_ServerID; }
        }

        public static string Others_TotalIssueRaised
        {
            get { return Language.Resources.Language.Others_TotalIssueRaised; }
        }

        public static string Others_FensaTixToAction
        {
            get { return Language.Resources.Language.Others_FensaTixToAction; }
        }

        /// <summary>
        /// The wrapper name and the key group differ: Others_CustomerToAction reads
        /// Message_CustomerToAction, so its text is edited under the Message_ entries, not the
        /// Others_ ones.
        /// </summary>
        public static string Others_CustomerToAction
        {
            get { return Language.Resources.Language.Message_CustomerToAction; }
        }

        public static string Others_InternalWorkspace
        {
            get { return Language.Resources.Language.Others_InternalWorkspace; }
        }

        public static string Others_Counter
        {
            get { return Language.Resources.Language.Others_Counter; }
        }

        public static string Others_SystemMessage
        {
            get { return Language.Resources.Language.Others_SystemMessage; }
        }

        public static string Others_Alert
        {
            get { return Language.Resources.Language.Others_Alert; }
        }

        public static string Others_RMARemark
        {
            get { return Language.Resources.Language.Others_RMARemark; }
        }

        public static string Others_Reason
        {
            get { return Language.Resources.Language.Others_Reason; }
        }

        public static string Others_InternalNote
        {
            get { return Language.Resources.Language.Others_InternalNote; }
        }

        public static string Others_Action
        {
            get { return Language.Resources.Language.Others_Action; }
        }

        public static string Others_ReplyBy
        {
            get { return Language.Resources.Language.Others_ReplyBy; }
        }

        public static string Others_NewMessage
        {
            get { return Language.Resources.Language.Others_NewMessage; }
        }

        public static string Others_OldMessage
        {
            get { return Language.Resources.Language.Others_OldMessage; }
        }

        public static string Others_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }

        public static string Others_Submit
        {
            get { return Language.Resources.Language.Others_Submit; }
        }

        public static string Others_TunerForReveerification
        {
            get { return Language.Resources.Language.Others_TunerForReveerification; }
        }

        public static string Others_Tuner
        {
            get { return Language.Resources.Language.Others_Tuner; }
        }

        public static string Others_FollowUpDate
        {
            get { return Language.Resources.Language.Others_FollowUpDate; }
        }

        /// <summary>
        /// Others_Site_s, Others_Counter_s and Others_Day_s are their own entries, separate from
        /// Others_Site, Others_Counter and the Day_ keys, so they can be worded differently.
        /// Nothing here picks between them by count.
        /// </summary>
        public static string Others_Site_s
        {
            get { return Language.Resources.Language.Others_Site_s; }
        }

        public static string Others_Counter_s
        {
            get { return Language.Resources.Language.Others_Counter_s; }
        }

        public static string Others_SiteConfiguration
        {
            get { return Language.Resources.Language.Others_SiteConfiguration; }
        }

        public static string Others_DataIntegrity
        {
            get { return Language.Resources.Language.Others_DataIntegrity; }
        }

        /// <summary>
        /// Others_SiteCode returns the Others_BranchCode entry, and no Others_SiteCode key is read
        /// here. Editing this text therefore means editing the branch code entry.
        /// </summary>
        public static string Others_SiteCode
        {
            get { return Language.Resources.Language.Others_BranchCode; }
        }

        public static string Others_Day_s
        {
            get { return Language.Resources.Language.Others_Day_s; }
        }

        public static string Others_SLA
        {
            get { return Language.Resources.Language.Others_SLA; }
        }

        public static string Others_Video
        {
            get { return Language.Resources.Language.Others_Video; }
        }

        public static string Others_Report
        {
            get { return Language.Resources.Language.Others_Report; }
        }

        /// <summary>
        /// Others_Reverify is a separate entry from Others_TunerForReveerification above. The
        /// getter for that one must keep its key spelling exactly as declared to compile.
        /// </summary>
        public static string Others_Reverify
        {
            get { return Language.Resources.Language.Others_Reverify; }
        }

        public static string Others_Message
        {
            get { return Language.Resources.Language.Others_Message; }
        }

        public static string Others_LastUpdated
        {
            get { return Language.Resources.Language.Others_LastUpdated; }
        }

        public static string Others_CloseCaseInvestigated
        {
            get { return Language.Resources.Language.Others_CloseCaseInvestigated; }
        }

        public static string Others_Notice
        {
            get { return Language.Resources.Language.Others_Notice; }
        }

        public static string Others_Close
        {
            get { return Language.Resources.Language.Others_Close; }
        }

        /// <summary>
        /// Others_Error, Others_Success, Others_Information, Others_Failed and, further down,
        /// Others_Warning are separate entries. Choosing which one to show for a given outcome is
        /// left to the caller.
        /// </summary>
        public static string Others_Error
        {
            get { return Language.Resources.Language.Others_Error; }
        }

        public static string Others_Success
        {
            get { return Language.Resources.Language.Others_Success; }
        }

        public static string Others_Information
        {
            get { return Language.Resources.Language.Others_Information; }
        }

        public static string Others_Failed
        {
            get { return Language.Resources.Language.Others_Failed; }
        }

        public static string Others_Add
        {
            get { return Language.Resources.Language.Others_Add; }
        }

        public static string Others_Server
        {
            get { return Language.Resources.Language.Others_Server; }
        }

        public static string Others_New
        {
            get { return Language.Resources.Language.Others_New; }
        }

        public static string Others_RMACounter
        {
            get { return Language.Resources.Language.Others_RMACounter; }
        }

        /// <summary>
        /// Also read by CompanyOverview.CompanyOverview_Options.
        /// </summary>
        public static string Others_Options 
        {
            get { return Language.Resources.Language.Others_Options; }
        }

        public static string Others_DeleteCompany {
            get { return Language.Resources.Language.Others_DeleteCompany; }
        }

        /// <summary>
        /// The SMTP getters from here to Others_SMTPUseSSL only return whatever the resource
        /// entries hold. This class does not read, store or apply any mail settings.
        /// </summary>
        public static string Others_SMTPServer {
            get { return Language.Resources.Language.Others_SMTPServer; }
        }

        public static string Others_SMTPPort
        {
            get { return Language.Resources.Language.Others_SMTPPort; }
        }

        public static string Others_SMTPAuthentication
        {
            get { return Language.Resources.Language.Others_SMTPAuthentication; }
        }

        public static string Others_SMTPUsername
        {
            get { return Language.Resources.Language.Others_SMTPUsername; }
        }

        public static string Others_SMTPPassword
        {
            get { return Language.Resources.Language.Others_SMTPPassword; }
        }

        public static string Others_SMTPFrom
        {
            get { return Language.Resources.Language.Others_SMTPFrom; }
        }

        public static string Others_SMTPUseSSL
        {
            get { return Language.Resources.Language.Others_SMTPUseSSL; }
        }

        /// <summary>
        /// Enable and disable FTP are two entries rather than one toggled text, so each state's
        /// wording is set on its own.
        /// </summary>
        public static string Others_EnableFTP
        {
            get { return Language.Resources.Language.Others_EnableFTP; }
        }

        public static string Others_DisableFTP
        {
            get { return Language.Resources.Language.Others_DisableFTP; }
        }

        public static string Others_FTPConfigurations
        {
            get { return Language.Resources.Language.Others_FTPConfigurations; }
        }

        public static string Others_DefaultFileNameWillBeUsed
        {
            get { return Language.Resources.Language.Others_DefaultFileNameWillBeUsed; }
        }

        public static string Others_FileFormat
        {
            get { return Language.Resources.Language.Others_FileFormat; }
        }

        public static string Others_DefaultDataFormat
        {
            get { return Language.Resources.Language.Others_DefaultDataFormat; }
        }

        public static string Others_ExportITSettings
        {
            get { return Language.Resources.Language.Others_ExportITSettings; }
        }

        /// <summary>
        /// Others_CounterManagement reads ReportName_CounterManagement, so this text shares its
        /// entry with every reader of that report-name key rather than coming from an Others_ key.
        /// </summary>
        public static string Others_CounterManagement
        {
            get { return Language.Resources.Language.ReportName_CounterManagement; }
        }

        public static string Others_InputSerial
        {
            get { return Language.Resources.Language.Others_InputSerial; }
        }

        public static string Others_Save
        {
            get { return Language.Resources.Language.Others_Save; }
        }

        public static string Others_Details
        {
            get { return Language.Resources.Language.Others_Details; }
        }

        public static string Others_InputCounterName
        {
            get { return Language.Resources.Language.Others_InputCounterName; }
        }

        public static string Others_FirmwareVersion
        {
            get { return Language.Resources.Language.Others_FirmwareVersion; }
        }

        public static string Others_Upgrade
        {
            get { return Language.Resources.Language.Others_Upgrade; }
        }

        public static string Others_InputNumber
        {
            get { return Language.Resources.Language.Others_InputNumber; }
        }

        public static string Others_Search
        {
            get { return Language.Resources.Language.Others_Search; }
        }

        /// <summary>
        /// Both 3-day texts carry the period in their key names; nothing here computes or inserts
        /// the number of days.
        /// </summary>
        public static string Others_OnlineWithinLast3Days
        {
            get { return Language.Resources.Language.Others_OnlineWithinLast3Days; }
        }

        public static string Others_OnlineOverPast3Days
        {
            get { return Language.Resources.Language.Others_OnlineOverPast3Days; }
        }

        public static string Others_Serial
        {
            get { return Language.Resources.Language.Others_Serial; }
        }

        /// <summary>
        /// Same entry as CompanyOverview.CompanyOverview_Site.
        /// </summary>
        public static string Others_Site
        {
            get { return Language.Resources.Language.Others_Site; }
        }

        public static string Others_Allocated
        {
            get { return Language.Resources.Language.Others_Allocated; }
        }

        public static string Others_Allocate
        {
            get { return Language.Resources.Language.Others_Allocate; }
        }

        public static string Others_OldCounter
        {
            get { return Language.Resources.Language.Others_OldCounter; }
        }

        public static string Others_NewCounter
        {
            get { return Language.Resources.Language.Others_NewCounter; }
        }

        public static string Others_Replace
        {
            get { return Language.Resources.Language.Others_Replace; }
        }

        /// <summary>
        /// Same entry as CompanyOverview.CompanyOverview_Company.
        /// </summary>
        public static string Others_Company
        {
            get { return Language.Resources.Language.Others_Company; }
        }

        public static string Others_Export { 
            get { return Language.Resources.Language.Others_Export; }
        }

        public static string Others_IP
        {
            get { return Language.Resources.Language.Others_IP; }
        }

        public static string Others_LastOnline
        {
            get { return Language.Resources.Language.Others_LastOnline; }
        }

        public static string Others_LatestFirmware
        {
            get { return Language.Resources.Language.Others_LatestFirmware; }
        }

        /// <summary>
        /// Swap success and swap failure are separate entries, as are Others_Confirmation,
        /// Others_Confirm and Others_Okay below, so each can be worded on its own.
        /// </summary>
        public static string Others_CounterSwapped
        {
            get { return Language.Resources.Language.Others_CounterSwapped; }
        }

        public static string Others_CounterSwappingFailed
        {
            get { return Language.Resources.Language.Others_CounterSwappingFailed; }
        }

        public static string Others_Confirmation
        {
            get { return Language.Resources.Language.Others_Confirmation; }
        }

        public static string Others_Confirm
        {
            get { return Language.Resources.Language.Others_Confirm; }
        }

        public static string Others_Okay
        {
            get { return Language.Resources.Language.Others_Okay; }
        }

        public static string Others_Loading
        {
            get { return Language.Resources.Language.Others_Loading; }
        }

        public static string Others_AddCounterPage
        {
            get { return Language.Resources.Language.Others_AddCounterPage; }
        }

        public static string Others_ConfigureSitePage
        {
            get { return Language.Resources.Language.Others_ConfigureSitePage; }
        }

        public static string Others_Previous
        {
            get { return Language.Resources.Language.Others_Previous; }
        }

        public static string Others_Next
        {
            get { return Language.Resources.Language.Others_Next; }
        }

        /// <summary>
        /// Group1 and Group2 are fixed in the key names; nothing here supports further groups or
        /// takes a group number.
        /// </summary>
        public static string Others_SelectBranchesForGroup1
        {
            get { return Language.Resources.Language.Others_SelectBranchesForGroup1; }
        }

        public static string Others_SelectBranchesForGroup2
        {
            get { return Language.Resources.Language.Others_SelectBranchesForGroup2; }
        }

        public static string Others_Weather
        {
            get { return Language.Resources.Language.Others_Weather; }
        }

        public static string Others_Temperature
        {
            get { return Language.Resources.Language.Others_Temperature; }
        }

        public static string Others_Warning
        {
            get { return Language.Resources.Language.Others_Warning; }
        }

        public static string Others_Reset
        {
            get { return Language.Resources.Language.Others_Reset; }
        }

        public static string Others_TotalSite
        {
            get { return Language.Resources.Language.Others_TotalSite; }
        }

        public static string Others_VideoSchedule
        {
            get { return Language.Resources.Language.Others_VideoSchedule; }
        }

        /// <summary>
        /// Only a label is returned here; no date, time or time zone handling takes place in this
        /// class.
        /// </summary>
        public static string Others_CounterLocalDateTime
        {
            get { return Language.Resources.Language.Others_CounterLocalDateTime; }
        }

        /// <summary>
        /// Like every other getter in this class, Others_OfflineSim and Others_SystemRecord return
        /// the resource value directly, without checking it for null or empty.
        /// </summary>
        public static string Others_OfflineSim
        {
            get { return Language.Resources.Language.Others_OfflineSim; }
        }

        public static string Others_SystemRecord
        {
            get { return Language.Resources.Language.Others_SystemRecord; }
        }
    }
}
