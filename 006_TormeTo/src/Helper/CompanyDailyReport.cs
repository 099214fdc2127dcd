/*
 * Exposes the texts used by the company daily report as static, read-only string properties, each
 * forwarding to one member of Language.Resources.Language. No state is held here: every read goes
 * straight to the resource class, so callers get whatever that class returns at the moment of the
 * read. Properties carry the CompanyDailyReport_ prefix so report code can reach its labels,
 * tooltips, messages and error texts under one name, while the resource members keep their own
 * category prefixes such as Day_, Metrics_, Time_, Others_ and ErrorMessage_.
 */
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Declared static, so it cannot be instantiated; callers read members directly, as in
    /// CompanyDailyReport.CompanyDailyReport_Send.
    /// </summary>
    public static class CompanyDailyReport
    {
        /// <summary>
        /// Getters are used rather than static readonly fields. A field would capture the text
        /// once, when the type initializes, whereas each getter looks the value up again on every
        /// access, so any change in what the resource class returns shows on the next read. Nothing
        /// is cached, checked or defaulted here: whatever the resource member returns, null
        /// included, is passed on unchanged.
        /// </summary>
        public static string CompanyDailyReport_Note { get { return Language.Resources.Language.Others_Note; } }
        public static string CompanyDailyReport_NotAvailable { get { return Language.Resources.Language.Others_NotAvailable; } }
        /// <summary>
        /// The property name and the resource member name differ, and the prefix changes from
        /// CompanyDailyReport_ to Message_. Searching by property name will not find the resource
        /// entry, so follow the getter to locate it.
        /// </summary>
        public static string CompanyDailyReport_CompareLastWeekDataNote { get { return Language.Resources.Language.Message_CompareLastWeekData; } }
        public static string CompanyDailyReport_To { get { return Language.Resources.Language.Others_To; } }
        public static string CompanyDailyReport_Email { get { return Language.Resources.Language.Others_Email; } }
        /// <summary>
        /// Time_min and Time_minutes are separate resource members, read here and by the
        /// CompanyDailyReport_minutes property, so an abbreviated and a full unit label can differ;
        /// callers choose which one to show.
        /// </summary>
        public static string CompanyDailyReport_Min { get { return Language.Resources.Language.Time_min; } }
        public static string CompanyDailyReport_VisitDurationminutes { get { return Language.Resources.Language.Metrics_VisitDurationminutes; } }
        /// <summary>
        /// Day names are exposed one per property, Monday through Sunday, but they are declared in
        /// no week order here, so callers that list days in sequence must arrange them themselves.
        /// </summary>
        public static string CompanyDailyReport_Friday { get { return Language.Resources.Language.Day_Friday; } }
        public static string CompanyDailyReport_CompanyDailyReportVisitorCount { get { return Language.Resources.Language.Tooltips_CompanyDailyReportVisitorCount; } }
        public static string CompanyDailyReport_Subjectcannotbeempty { get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; } }
        public static string CompanyDailyReport_DailyReport { get { return Language.Resources.Language.Message_DailyReport; } }
        public static string CompanyDailyReport_Wednesday { get { return Language.Resources.Language.Day_Wednesday; } }
        public static string CompanyDailyReport_SentFailed { get { return Language.Resources.Language.ErrorMessage_SentFailed; } }
        public static string CompanyDailyReport_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string CompanyDailyReport_Messagenotsent { get { return Language.Resources.Language.ErrorMessage_Messagenotsent; } }
        public static string CompanyDailyReport_VisitorCounts { get { return Language.Resources.Language.Metrics_VisitorCounts; } }
        public static string CompanyDailyReport_TotalVisitors { get { return Language.Resources.Language.Metrics_TotalVisitors; } }
        public static string CompanyDailyReport_minutes { get { return Language.Resources.Language.Time_minutes; } }
        public static string CompanyDailyReport_NoofVisitor { get { return Language.Resources.Language.Metrics_NoofVisitor; } }
        /// <summary>
        /// This getter reads Time_Hour, while the CompanyDailyReport_Hour_s property reads
        /// Time_hour_s. C# identifiers are case-sensitive, so each getter must keep the exact
        /// spelling of its own member or the class will not compile.
        /// </summary>
        public static string CompanyDailyReport_Hour { get { return Language.Resources.Language.Time_Hour; } }
        public static string CompanyDailyReport_ThisWeek { get { return Language.Resources.Language.Date_ThisWeek; } }
        public static string CompanyDailyReport_LastWeek { get { return Language.Resources.Language.Date_LastWeek; } }
        public static string CompanyDailyReport_Emailwillbereceiveshortly { get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; } }
        /// <summary>
        /// The property ends in lowercase percent, while the resource member is
        /// Metrics_TurnInRatePercent. Only the member reference inside the getter has to match the
        /// resource class; the property name is free.
        /// </summary>
        public static string CompanyDailyReport_TurnInRatepercent { get { return Language.Resources.Language.Metrics_TurnInRatePercent; } }
        public static string CompanyDailyReport_NoChanges { get { return Language.Resources.Language.Others_NoChanges; } }
        public static string CompanyDailyReport_Thursday { get { return Language.Resources.Language.Day_Thursday; } }
        public static string CompanyDailyReport_ReturningRate { get { return Language.Resources.Language.Metrics_ReturningRate; } }
        public static string CompanyDailyReport_Send { get { return Language.Resources.Language.Others_Send; } }
        public static string CompanyDailyReport_Saturday { get { return Language.Resources.Language.Day_Saturday; } }
        public static string CompanyDailyReport_Emailaddressisempty { get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; } }
        public static string CompanyDailyReport_Body { get { return Language.Resources.Language.Others_Body; } }
        public static string CompanyDailyReport_SalesConversion { get { return Language.Resources.Language.Metrics_SalesConversion; } }
        public static string CompanyDailyReport_CompanyDailyReport { get { return Language.Resources.Language.ReportName_CompanyDailyReport; } }
        public static string CompanyDailyReport_PDF { get { return Language.Resources.Language.Others_PDF; } }
        public static string CompanyDailyReport_Sunday { get { return Language.Resources.Language.Day_Sunday; } }
        public static string CompanyDailyReport_HelperCompanyDailyReport { get { return Language.Resources.Language.Tooltips_HelperCompanyDailyReport; } }
        public static string CompanyDailyReport_OutsideTraffic { get { return Language.Resources.Language.Metrics_OutsideTraffic; } }
        public static string CompanyDailyReport_Branches { get { return Language.Resources.Language.Others_Branches; } }
        public static string CompanyDailyReport_EmailSent { get { return Language.Resources.Language.Message_EmailSent; } }
        public static string CompanyDailyReport_Subject { get { return Language.Resources.Language.Others_Subject; } }
        public static string CompanyDailyReport_TransactionQuantity { get { return Language.Resources.Language.Metrics_TransactionQuantity; } }
        public static string CompanyDailyReport_Generate { get { return Language.Resources.Language.Others_Generate; } }
        public static string CompanyDailyReport_TurnInRate { get { return Language.Resources.Language.Metrics_TurnInRate; } }
        public static string CompanyDailyReport_Export { get { return Language.Resources.Language.Others_Export; } }
        public static string CompanyDailyReport_Monday { get { return Language.Resources.Language.Day_Monday; } }
        public static string CompanyDailyReport_Nodataduetocounteroffline { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }
        /// <summary>
        /// The property and its resource member both use the spelling precent. Renaming the
        /// property alone changes nothing about the lookup, but the member reference must still
        /// match the resource class exactly.
        /// </summary>
        public static string CompanyDailyReport_ReturningRateprecent { get { return Language.Resources.Language.Metrics_ReturningRateprecent; } }
        public static string CompanyDailyReport_VisitDuration { get { return Language.Resources.Language.Metrics_VisitDuration; } }
        public static string CompanyDailyReport_SetuprecurringEmail { get { return Language.Resources.Language.Message_SetuprecurringEmail; } }
        public static string CompanyDailyReport_Tuesday { get { return Language.Resources.Language.Day_Tuesday; } }
        public static string CompanyDailyReport_Test { get { return Language.Resources.Language.Others_Test; } }
        public static string CompanyDailyReport_NoDataDueToDayOff { get { return Language.Resources.Language.Message_NoDataDueToDayOff; } }
        public static string CompanyDailyReport_ErrorReasonSalesConversion { get { return Language.Resources.Language.ErrorMessage_ErrorReasonSalesConversion; } }
        public static string CompanyDailyReport_Noinformationisavailable { get { return Language.Resources.Language.ErrorMessage_Noinformationisavailable; } }
        public static string CompanyDailyReport_NoDataYet { get { return Language.Resources.Language.ErrorMessage_NoDataYet; } }
        /// <summary>
        /// Unlike its neighbours, this getter reads a resource member with no category prefix, and
        /// it still sits under the CompanyDailyReport_ name.
        /// </summary>
        public static string CompanyDailyReport_MallMonthlyDataErrorText { get { return Language.Resources.Language.MallMonthlyDataErrorText; } }
        public static string CompanyDailyReport_GeneratePDF { get { return Language.Resources.Language.Others_GeneratePDF; } }
        public static string CompanyDailyReport_Previous { get { return Language.Resources.Language.Others_Previous; } }
        public static string CompanyDailyReport_Next { get { return Language.Resources.Language.Others_Next; } }
        public static string CompanyDailyReport_ReportIsNotAvailable { get { return Language.Resources.Language.Others_ReportIsNotAvailable; } }
        /// <summary>
        /// ERR107 and ERR108 are exposed under their codes only; the text shown for each comes
        /// entirely from the resource class.
        /// </summary>
        public static string CompanyDailyReport_ERR107 { get { return Language.Resources.Language.ErrorMessage_ERR107; } }
        public static string CompanyDailyReport_ERR108 { get { return Language.Resources.Language.ErrorMessage_ERR108; } }
        /// <summary>
        /// Kept separate from CompanyDailyReport_Hour because it reads a different resource member,
        /// so the two can hold different texts, for example a singular and a plural unit form.
        /// </summary>
        public static string CompanyDailyReport_Hour_s { get { return Language.Resources.Language.Time_hour_s; } }
    }
}
