/*
 * Groups read-only string properties under the Export_ prefix, each reading one property of
 * Language.Resources.Language at every access and returning it unchanged. No state is kept, and
 * the order of calls does not matter. Many sources here are also read by the other helper classes,
 * for example Others_Status, Others_Site, Others_AllSites, Others_Warning, Others_Company and
 * Others_Email, so editing one source changes several helper properties at once.
 */
using Language.Resources;
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static, with only get-only properties. In a call such as Export.Export_Apply, the first
    /// Export is the class name and the second is part of the member's own prefix.
    /// </summary>
    public static class Export
    {
        /// <summary>
        /// Like every member here, this is an expression-bodied getter: the source is read at each
        /// access rather than cached, and a null from it is returned as null.
        /// </summary>
        public static string Export_ExportMethod => Language.Resources.Language.Message_ExportMethod;
        /// <summary>
        /// Date_Date and Others_Counter are the same sources as ConfigureAutomateExportSetting_Date
        /// and ConfigureAutomateExportSetting_Counter.
        /// </summary>
        public static string Export_Date => Language.Resources.Language.Date_Date;
        public static string Export_Counter => Language.Resources.Language.Others_Counter;
        public static string Export_Out => Language.Resources.Language.Others_Out;
        public static string Export_Action => Language.Resources.Language.Others_Action;
        public static string Export_AutomateExportViaFTP => Language.Resources.Language.Message_AutomateExportViaFTP;
        public static string Export_ExportDataBySelected => Language.Resources.Language.Tooltips_ExportDataBySelected;
        /// <summary>
        /// Reads ReportName_Configurations, as FTPSetting_Configurations does.
        /// </summary>
        public static string Export_Configurations => Language.Resources.Language.ReportName_Configurations;
        public static string Export_Apply => Language.Resources.Language.Others_Apply;
        public static string Export_LastExport => Language.Resources.Language.Message_LastExport;
        public static string Export_Manual => Language.Resources.Language.Others_Manual;
        public static string Export_Daily => Language.Resources.Language.Others_Daily;
        public static string Export_Monthly => Language.Resources.Language.Others_Monthly;
        public static string Export_Automate => Language.Resources.Language.Others_Automate;
        public static string Export_DateFormat => Language.Resources.Language.Others_DateFormat;
        public static string Export_Data => Language.Resources.Language.Others_Data;
        /// <summary>
        /// Returns label text only. Nothing in this class checks how many digits a code has.
        /// </summary>
        public static string Export_ChipsetCode8Digits => Language.Resources.Language.Others_ChipsetCode8Digits;
        public static string Export_AllCounters => Language.Resources.Language.Others_AllCounters;
        public static string Export_Status => Language.Resources.Language.Others_Status;
        /// <summary>
        /// NewCustomer, FootfallTrend, ValueIn, ReturningCustomer, SalesConversion, OutsideTraffic,
        /// TurnInRate, VisitorCount and VisitDuration all come from the Metrics_ group.
        /// Metrics_ValueIn is shared with FTPSetting_ValueIn.
        /// </summary>
        public static string Export_NewCustomer => Language.Resources.Language.Metrics_NewCustomer;
        public static string Export_FootfallTrend => Language.Resources.Language.Metrics_FootfallTrend;
        public static string Export_Send => Language.Resources.Language.Others_Send;
        public static string Export_ValueIn => Language.Resources.Language.Metrics_ValueIn;
        public static string Export_Featurethatexportcustomdataschoosebyuser => Language.Resources.Language.Message_Featurethatexportcustomdataschoosebyuser;
        public static string Export_PostRequest => Language.Resources.Language.Others_PostRequest;
        public static string Export_AccountCreation => Language.Resources.Language.Message_AccountCreation;
        public static string Export_ReturningCustomer => Language.Resources.Language.Metrics_ReturningCustomer;
        public static string Export_SalesConversion => Language.Resources.Language.Metrics_SalesConversion;
        public static string Export_Configure => Language.Resources.Language.Others_Configure;
        public static string Export_YouMayDownloadThe => Language.Resources.Language.Message_YouMayDownloadThe;
        public static string Export_OutsideTraffic => Language.Resources.Language.Metrics_OutsideTraffic;
        /// <summary>
        /// StartEndDate and StartEndTime read separate Message_ properties, while DateRange and
        /// TimeRange below read the Date_ group.
        /// </summary>
        public static string Export_StartEndDateOfDataToBeExported => Language.Resources.Language.Message_StartEndDateOfDataToBeExported;
        public static string Export_StartEndTimeOfDataToBeExported => Language.Resources.Language.Message_StartEndTimeOfDataToBeExported;
        public static string Export_Company => Language.Resources.Language.Others_Company;
        public static string Export_Hourly => Language.Resources.Language.Time_Hourly;
        public static string Export_Minute => Language.Resources.Language.Time_Minute;
        public static string Export_Remind => Language.Resources.Language.Others_Remind;
        /// <summary>
        /// SelectDate and SelectTime are named differently from their sources,
        /// Message_SelectDateFormatExport and Message_SelectTimeFormatExport, so trace these texts
        /// by the source names.
        /// </summary>
        public static string Export_SelectDate => Language.Resources.Language.Message_SelectDateFormatExport;
        public static string Export_SelectTime => Language.Resources.Language.Message_SelectTimeFormatExport;
        public static string Export_ExportCentre => Language.Resources.Language.ReportName_ExportCentre;
        public static string Export_TurnInRate => Language.Resources.Language.Metrics_TurnInRate;
        public static string Export_Export => Language.Resources.Language.Others_Export;
        public static string Export_VisitorCount => Language.Resources.Language.Metrics_VisitorCount;
        public static string Export_DataConfiguration => Language.Resources.Language.Message_DataConfiguration;
        public static string Export_GenerateLink => Language.Resources.Language.Message_GenerateLink;
        public static string Export_VisitDuration => Language.Resources.Language.Metrics_VisitDuration;
        public static string Export_Site => Language.Resources.Language.Others_Site;
        public static string Export_For => Language.Resources.Language.Others_For;
        public static string Export_DatatobeExported => Language.Resources.Language.Message_DatatobeExported;
        public static string Export_URLWillBeGenerated => Language.Resources.Language.Message_URLWillBeGenerated;
        public static string Export_MetricsToBeExported => Language.Resources.Language.Message_MetricsToBeExported;
        public static string Export_Time => Language.Resources.Language.Time_Time;
        /// <summary>
        /// ByUpperCase, ByCounter and BySite read the same sources as the
        /// ConfigureAutomateExportSetting properties with those names.
        /// </summary>
        public static string Export_ByUpperCase => Language.Resources.Language.Others_ByUpperCase;
        public static string Export_DateFormatUsed => Language.Resources.Language.Message_DateFormatUsed;
        public static string Export_Frequency => Language.Resources.Language.Others_Frequency;
        /// <summary>
        /// Reads Others_to1, and the property keeps that name.
        /// </summary>
        public static string Export_to1 => Language.Resources.Language.Others_to1;
        public static string Export_Aggregation => Language.Resources.Language.Others_Aggregation;
        public static string Export_SelectAggregation => Language.Resources.Language.Message_SelectAggregation;
        public static string Export_DateRange => Language.Resources.Language.Date_DateRange;
        public static string Export_TimeRange => Language.Resources.Language.Date_TimeRange;
        public static string Export_SelectDataPeriodHourlyOrDaily => Language.Resources.Language.Message_SelectDataPeriodHourlyOrDaily;
        public static string Export_Warning => Language.Resources.Language.Others_Warning;
        public static string Export_ThereIsNoLinkGenerated => Language.Resources.Language.Message_ThereIsNoLinkGenerated;
        public static string Export_Notification => Language.Resources.Language.Other_Notification;
        public static string Export_UrlCopied => Language.Resources.Language.Message_UrlCopied;
        /// <summary>
        /// Reads a Message_ source, whereas ConfigureAutomateExportSetting_TimeAggregationEmpty
        /// reads an ErrorMessage_ one, so the two texts for a missing time aggregation come from
        /// different entries.
        /// </summary>
        public static string Export_TimeAggregationIsNotSelected => Language.Resources.Language.Message_TimeAggregationIsNotSelected;
        public static string Export_ManualExport => Language.Resources.Language.Others_ManualExport;
        public static string Export_AutomateExport => Language.Resources.Language.Others_AutomateExport;
        public static string Export_DataAggregation => Language.Resources.Language.Message_DataAggregation;
        public static string Export_AllSites => Language.Resources.Language.Others_AllSites;
        public static string Export_ExportFrequency => Language.Resources.Language.Others_ExportFrequency;
        /// <summary>
        /// SampleAPICode and InCSharpFormat give label text only. No code sample is built here.
        /// </summary>
        public static string Export_SampleAPICode => Language.Resources.Language.Others_SampleAPICode;
        public static string Export_InCSharpFormat => Language.Resources.Language.Others_InCSharpFormat;
        public static string Export_ByCounter => Language.Resources.Language.Others_ByCounter;
        public static string Export_BySite => Language.Resources.Language.Others_BySite;
        public static string Export_TimeAggregation => Language.Resources.Language.Message_TimeAggregation;
        public static string Export_APIURL => Language.Resources.Language.Others_APIURL;
        public static string Export_Select => Language.Resources.Language.Others_Select;
        public static string Export_Selected => Language.Resources.Language.Others_Selected;
        public static string Export_Search => Language.Resources.Language.Others_Search;
        /// <summary>
        /// The success text here and the connection-error text on the next line are separate
        /// entries, and this class does not choose between them.
        /// </summary>
        public static string Export_FTPSettingTestSuccess => Language.Resources.Language.Message_FTPSettingTestSuccess;
        public static string Export_ConnectionerrormakesureyourFTPsettingiscorrect => Language.Resources.Language.ErrorMessage_ConnectionerrormakesureyourFTPsettingiscorrect;
        public static string Export_ExportSettingsConfiguredSuccessfully => Language.Resources.Language.Message_ExportSettingsConfiguredSuccessfully;
        /// <summary>
        /// Returns text only. This class does not detect a frequency that has already been
        /// assigned.
        /// </summary>
        public static string Export_ExportFrequencyHasBeenAssignedBefore => Language.Resources.Language.Message_ExportFrequencyHasBeenAssignedBefore;
        public static string Export_Okay => Language.Resources.Language.Others_Okay;
        /// <summary>
        /// One of three ErrorMessage_ sources in this class, along with the connection error above
        /// and DateFormatNotSelected below.
        /// </summary>
        public static string Export_NoDataYet => Language.Resources.Language.ErrorMessage_NoDataYet;
        public static string Export_Weekly => Language.Resources.Language.Others_Weekly;
        public static string Export_New => Language.Resources.Language.Others_New;
        public static string Export_Success => Language.Resources.Language.Others_Success;
        public static string Export_Failed => Language.Resources.Language.Message_Failed;
        public static string Export_Email => Language.Resources.Language.Others_Email;
        public static string Export_NotFound => Language.Resources.Language.Message_NotFound;
        public static string Export_Edit => Language.Resources.Language.Others_Edit;
        /// <summary>
        /// Same source as ConfigureAutomateExportSetting_DateFormatNotSelected.
        /// </summary>
        public static string Export_DateFormatNotSelected => Language.Resources.Language.ErrorMessage_DateFormatNotSelected;
    }
}
