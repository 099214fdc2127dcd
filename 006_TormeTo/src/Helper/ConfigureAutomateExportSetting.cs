/*
 * Gathers read-only string properties under one static class, each forwarding to one property of
 * Language.Resources.Language and returning that value unchanged. Nothing is stored or computed
 * here, so the properties can be read in any order. The source properties fall into prefix groups
 * such as Others_, Message_, ErrorMessage_, Tooltips_, Day_, Time_, Title_ and ReportName_. Many
 * of them are also read by the Export, FTPSetting and UserList classes, so editing one source
 * changes the text of every property that reads it.
 */
using Language.Resources;
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static, so it cannot be instantiated and holds no fields. Callers write
    /// ConfigureAutomateExportSetting.ConfigureAutomateExportSetting_Save and the like. Because
    /// every member name repeats the class name as a prefix, words such as Save or Date that also
    /// appear in other helper classes stay distinct even when several of these classes are imported
    /// with using static.
    /// </summary>
    public static class ConfigureAutomateExportSetting
    {
        /// <summary>
        /// Expression-bodied getter: Others_on is read anew on each access rather than captured
        /// once, so the caller gets whatever that property returns at the time, and a null from it
        /// comes back as null with no fallback. The full path is written out because a bare
        /// Language here binds to the top-level namespace Language, not to the class inside
        /// Language.Resources.
        /// </summary>
        public static string ConfigureAutomateExportSetting_on => Language.Resources.Language.Others_on;
        public static string ConfigureAutomateExportSetting_OK => Language.Resources.Language.Message_OK;
        public static string ConfigureAutomateExportSetting_SettingsDeleted =>  Language.Resources.Language.Message_SettingsDeleted;
        public static string ConfigureAutomateExportSetting_Remind => Language.Resources.Language.Others_Remind;
        public static string ConfigureAutomateExportSetting_Cancel =>  Language.Resources.Language.Others_Cancel;
        public static string ConfigureAutomateExportSetting_Delete =>  Language.Resources.Language.Message_Delete;
        /// <summary>
        /// The confirmation texts here, together with Delete, Cancel, SettingsDeleted and the
        /// DeleteSettings title at the end, read separate source properties. This class does not
        /// combine them into one prompt.
        /// </summary>
        public static string ConfigureAutomateExportSetting_areYouSureDelete =>  Language.Resources.Language.Message_areYouSureDelete;
        public static string ConfigureAutomateExportSetting_Settings => Language.Resources.Language.Others_Settings;
        /// <summary>
        /// Date_Date and Time_Time are also read by Export_Date, Export_Time and FTPSetting_Time,
        /// so the same text appears under all of them.
        /// </summary>
        public static string ConfigureAutomateExportSetting_Date => Language.Resources.Language.Date_Date;
        public static string ConfigureAutomateExportSetting_Time => Language.Resources.Language.Time_Time;
        public static string ConfigureAutomateExportSetting_Status =>  Language.Resources.Language.Others_Status;
        public static string ConfigureAutomateExportSetting_ExportHistoryLog =>  Language.Resources.Language.Message_ExportHistoryLog;
        public static string ConfigureAutomateExportSetting_Save =>  Language.Resources.Language.Others_Save;
        public static string ConfigureAutomateExportSetting_Directory =>  Language.Resources.Language.Others_Directory;
        public static string ConfigureAutomateExportSetting_Test => Language.Resources.Language.Others_Test;
        public static string ConfigureAutomateExportSetting_Port => Language.Resources.Language.Others_Port;
        public static string ConfigureAutomateExportSetting_Server =>  Language.Resources.Language.Others_Server;
        /// <summary>
        /// Others_Password and Others_Username are shared with FTPSetting_Password and
        /// FTPSetting_Username.
        /// </summary>
        public static string ConfigureAutomateExportSetting_Password => Language.Resources.Language.Others_Password;
        public static string ConfigureAutomateExportSetting_Username =>  Language.Resources.Language.Others_Username;
        public static string ConfigureAutomateExportSetting_YourFTPDetails =>  Language.Resources.Language.Message_YourFTPDetails;
        public static string ConfigureAutomateExportSetting_FTPDetailsToReceiveExportedFile =>  Language.Resources.Language.Message_FTPDetailsToReceiveExportedFile;
        public static string ConfigureAutomateExportSetting_CreateUserGroups =>  Language.Resources.Language.Message_CreateUserGroups;
        public static string ConfigureAutomateExportSetting_Recipient => Language.Resources.Language.Others_Recipient;
        public static string ConfigureAutomateExportSetting_TurnonScheduleEmail =>  Language.Resources.Language.Message_TurnonScheduleEmail;
        public static string ConfigureAutomateExportSetting_Export =>  Language.Resources.Language.Others_Export;
        /// <summary>
        /// Reads a ReportName_ source rather than an Others_ one, as the
        /// ConfigureAutomateExportSetting_ConfigureAutomateExportSetting property further down also
        /// does.
        /// </summary>
        public static string ConfigureAutomateExportSetting_EmailScheduler => Language.Resources.Language.ReportName_EmailScheduler;
        public static string ConfigureAutomateExportSetting_Email => Language.Resources.Language.Others_Email;
        public static string ConfigureAutomateExportSetting_ExportType =>  Language.Resources.Language.Message_ExportType;
        public static string ConfigureAutomateExportSetting_AllExportFormatTypes =>  Language.Resources.Language.Message_AllExportFormatTypes;
        /// <summary>
        /// The seven day names run from Sunday to Saturday in this file. Each one reads its own
        /// Day_ property and carries only text, with no numeric weekday attached.
        /// </summary>
        public static string ConfigureAutomateExportSetting_Sunday => Language.Resources.Language.Day_Sunday;
        public static string ConfigureAutomateExportSetting_Monday => Language.Resources.Language.Day_Monday;
        public static string ConfigureAutomateExportSetting_Tuesday => Language.Resources.Language.Day_Tuesday;
        public static string ConfigureAutomateExportSetting_Wednesday => Language.Resources.Language.Day_Wednesday;
        public static string ConfigureAutomateExportSetting_Thursday => Language.Resources.Language.Day_Thursday;
        public static string ConfigureAutomateExportSetting_Friday => Language.Resources.Language.Day_Friday;
        public static string ConfigureAutomateExportSetting_Saturday => Language.Resources.Language.Day_Saturday;
        /// <summary>
        /// Weekly, Monthly and Daily here, and Hourly below, are text only and carry no schedule
        /// value of their own.
        /// </summary>
        public static string ConfigureAutomateExportSetting_Weekly => Language.Resources.Language.Others_Weekly;
        public static string ConfigureAutomateExportSetting_Monthly => Language.Resources.Language.Others_Monthly;
        public static string ConfigureAutomateExportSetting_Daily => Language.Resources.Language.Others_Daily;
        public static string ConfigureAutomateExportSetting_Frequency => Language.Resources.Language.Others_Frequency;
        public static string ConfigureAutomateExportSetting_DateFormatUsed => Language.Resources.Language.Message_DateFormatUsed;
        public static string ConfigureAutomateExportSetting_DateFormat => Language.Resources.Language.Others_DateFormat;
        /// <summary>
        /// Hourly reads from the Time_ group, unlike the Others_ frequencies above it.
        /// Export_Hourly reads the same source.
        /// </summary>
        public static string ConfigureAutomateExportSetting_Hourly => Language.Resources.Language.Time_Hourly;
        public static string ConfigureAutomateExportSetting_SelectDataPeriodHourlyOrDaily =>  Language.Resources.Language.Message_SelectDataPeriodHourlyOrDaily;
        public static string ConfigureAutomateExportSetting_TimeAggregation => Language.Resources.Language.Message_TimeAggregation;
        public static string ConfigureAutomateExportSetting_AllCounters =>  Language.Resources.Language.Others_AllCounters;
        public static string ConfigureAutomateExportSetting_For => Language.Resources.Language.Others_For;
        public static string ConfigureAutomateExportSetting_ByUpperCase =>  Language.Resources.Language.Others_ByUpperCase;
        public static string ConfigureAutomateExportSetting_Site => Language.Resources.Language.Others_Site;
        public static string ConfigureAutomateExportSetting_Counter =>  Language.Resources.Language.Others_Counter;
        public static string ConfigureAutomateExportSetting_DataConfiguration =>  Language.Resources.Language.Message_DataConfiguration;
        /// <summary>
        /// The name keeps its prefix before ConfigureAutomateExportSetting because C# rejects a
        /// member whose name is exactly that of its enclosing class.
        /// </summary>
        public static string ConfigureAutomateExportSetting_ConfigureAutomateExportSetting =>  Language.Resources.Language.ReportName_ConfigureAutomateExportSetting;
        /// <summary>
        /// From here, ErrorMessage_ sources mixed with a few Message_ ones give validation texts,
        /// such as those for an empty username, password or FTP field. These getters return text
        /// only and run no check.
        /// </summary>
        public static string ConfigureAutomateExportSetting_ErrorDeleteSetting => Language.Resources.Language.ErrorMessage_ErrorDeleteSetting;
        public static string ConfigureAutomateExportSetting_UsernameIsEmpty => Language.Resources.Language.ErrorMessage_UsernameIsEmpty;
        public static string ConfigureAutomateExportSetting_PasswordIsEmpty => Language.Resources.Language.ErrorMessage_PasswordIsEmpty;
        public static string ConfigureAutomateExportSetting_NoUserGroup => Language.Resources.Language.Message_NoUserGroup;
        /// <summary>
        /// Shares Tooltips_ExportDataBySelected with Export.Export_ExportDataBySelected.
        /// </summary>
        public static string ConfigureAutomateExportSetting_ExportDataBySelected =>  Language.Resources.Language.Tooltips_ExportDataBySelected;
        public static string ConfigureAutomateExportSetting_DataAggregation => Language.Resources.Language.Message_DataAggregation;
        public static string ConfigureAutomateExportSetting_Every => Language.Resources.Language.Others_Every;
        public static string ConfigureAutomateExportSetting_FTPIsEmpty => Language.Resources.Language.ErrorMessage_FTPIsEmpty;
        /// <summary>
        /// AggregateTypeNotSelected through ExportFormatTypeNotSelected each read a separate
        /// ErrorMessage_ property, so each unselected field has its own text.
        /// </summary>
        public static string ConfigureAutomateExportSetting_AggregateTypeNotSelected => Language.Resources.Language.ErrorMessage_AggregateTypeNotSelected;
        public static string ConfigureAutomateExportSetting_TimeAggregationEmpty => Language.Resources.Language.ErrorMessage_TimeAggregationEmpty;
        /// <summary>
        /// The same source is read by Export.Export_DateFormatNotSelected.
        /// </summary>
        public static string ConfigureAutomateExportSetting_DateFormatNotSelected => Language.Resources.Language.ErrorMessage_DateFormatNotSelected;
        public static string ConfigureAutomateExportSetting_ExportFrequencyNotSelected => Language.Resources.Language.ErrorMessage_ExportFrequencyNotSelected;
        public static string ConfigureAutomateExportSetting_ExportTypeNotSelected => Language.Resources.Language.ErrorMessage_ExportTypeNotSelected;
        public static string ConfigureAutomateExportSetting_ExportFormatTypeNotSelected => Language.Resources.Language.ErrorMessage_ExportFormatTypeNotSelected;
        public static string ConfigureAutomateExportSetting_TimeSelectInvalid => Language.Resources.Language.ErrorMessage_TimeSelectInvalid;
        /// <summary>
        /// This comes from a Message_ source, not an ErrorMessage_ one. Whatever time limit the
        /// text states is not enforced in this class.
        /// </summary>
        public static string ConfigureAutomateExportSetting_SelectTimeAfter6AM => Language.Resources.Language.Message_SelectTimeAfter6AM;
        /// <summary>
        /// The property name ends in Tooltips, but its source is Tooltips_ExportCenterEmailLabel,
        /// so searching by the property name will not find the source entry.
        /// </summary>
        public static string ConfigureAutomateExportSetting_ExportCenterEmailTooltips => Language.Resources.Language.Tooltips_ExportCenterEmailLabel;
        public static string ConfigureAutomateExportSetting_ExportHistoryLogTooltips => Language.Resources.Language.Tooltips_ExportHistoryLog;
        public static string ConfigureAutomateExportSetting_EmailNotificationFieldIsEmpty => Language.Resources.Language.Message_EmailNotificationFieldIsEmpty;
        public static string ConfigureAutomateExportSetting_ByCounter => Language.Resources.Language.Others_ByCounter;
        public static string ConfigureAutomateExportSetting_BySite => Language.Resources.Language.Others_BySite;
        public static string ConfigureAutomateExportSetting_AllSites => Language.Resources.Language.Others_AllSites;
        /// <summary>
        /// ExportFrequency, ExportTime, ExportTimeEvery and ExportFirstDayMonth each read a
        /// separate Others_ property.
        /// </summary>
        public static string ConfigureAutomateExportSetting_ExportFrequency => Language.Resources.Language.Others_ExportFrequency;
        public static string ConfigureAutomateExportSetting_ExportTime => Language.Resources.Language.Others_ExportTime;
        public static string ConfigureAutomateExportSetting_ExportTimeEvery => Language.Resources.Language.Others_ExportTimeEvery;
        public static string ConfigureAutomateExportSetting_ExportFirstDayMonth => Language.Resources.Language.Others_ExportFirstDayMonth;
        public static string ConfigureAutomateExportSetting_ServerAddress => Language.Resources.Language.Message_ServerAddress;
        public static string ConfigureAutomateExportSetting_AdvancedSettings => Language.Resources.Language.Others_AdvancedSettings;
        /// <summary>
        /// EncryptionMode and the three choices None, Implicit and Explicit below are labels only.
        /// Nothing in this class ties them to a connection setting.
        /// </summary>
        public static string ConfigureAutomateExportSetting_EncryptionMode => Language.Resources.Language.Others_EncryptionMode;
        public static string ConfigureAutomateExportSetting_None => Language.Resources.Language.Others_None;
        public static string ConfigureAutomateExportSetting_Implicit => Language.Resources.Language.Others_Implicit;
        public static string ConfigureAutomateExportSetting_Explicit => Language.Resources.Language.Others_Explicit;
        /// <summary>
        /// These last two read the Title_ group.
        /// </summary>
        public static string ConfigureAutomateExportSetting_ConnectionType => Language.Resources.Language.Title_ConnectionType;
        public static string ConfigureAutomateExportSetting_DeleteSettings => Language.Resources.Language.Title_DeleteSettings;
    }
}
