/*
 * Exposes a fixed set of read-only display texts for the daily site sales conversion report view,
 * each one a static property whose getter forwards to a property of Language.Resources.Language.
 * The class holds no fields and no state of its own, so its members can be read in any order, by
 * any caller, without setup. Each getter does its lookup on every read instead of storing the
 * result, so the caller gets whatever the resource class returns at that moment. Member names
 * follow the pattern class name, underscore, label, while the resource property behind each one
 * carries its own group prefix such as Day_, Metrics_ or ErrorMessage_.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Declared static, so it is never instantiated and callers reach each label through the type
    /// name. Adding a label means adding one more property whose getter returns the matching
    /// resource property.
    /// </summary>
    public static class SiteSalesConversionDailyReportViewer
    {
        /// <summary>
        /// The member suffix and the resource key differ here: the branch selection prompt reads
        /// Message_SelectASite. Renaming either side means updating this mapping by hand.
        /// </summary>
        public static string SiteSalesConversionDailyReportViewer_SelectBranch { get { return Language.Resources.Language.Message_SelectASite; } }
        public static string SiteSalesConversionDailyReportViewer_SalesConversion { get { return Language.Resources.Language.Metrics_SalesConversion; } }
        public static string SiteSalesConversionDailyReportViewer_Branch { get { return Language.Resources.Language.Others_Branch; } }
        public static string SiteSalesConversionDailyReportViewer_Counter { get { return Language.Resources.Language.Others_Counter; } }
        public static string SiteSalesConversionDailyReportViewer_SelectDay { get { return Language.Resources.Language.Message_SelectDay; } }
        public static string SiteSalesConversionDailyReportViewer_Options { get { return Language.Resources.Language.Others_Options; } }
        public static string SiteSalesConversionDailyReportViewer_Apply { get { return Language.Resources.Language.Others_Apply; } }
        public static string SiteSalesConversionDailyReportViewer_Email { get { return Language.Resources.Language.Others_Email; } }
        /// <summary>
        /// The seven full weekday names, Monday to Sunday, are spread through the class rather than
        /// grouped, and each maps to the Day_ key with the same name. The weekly report class reads
        /// the same seven keys, so changing one of those resource texts changes it in both reports.
        /// </summary>
        public static string SiteSalesConversionDailyReportViewer_Friday { get { return Language.Resources.Language.Day_Friday; } }
        /// <summary>
        /// Error texts for the email form come from the ErrorMessage_ group, while the matching
        /// success texts, such as EmailSent and Emailwillbereceiveshortly, come from the Message_
        /// group. Keep that split in mind when searching for a string.
        /// </summary>
        public static string SiteSalesConversionDailyReportViewer_Subjectcannotbeempty { get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; } }
        public static string SiteSalesConversionDailyReportViewer_DailyReport { get { return Language.Resources.Language.ReportName_DailyReport; } }
        public static string SiteSalesConversionDailyReportViewer_Wednesday { get { return Language.Resources.Language.Day_Wednesday; } }
        public static string SiteSalesConversionDailyReportViewer_Visitor { get { return Language.Resources.Language.Metrics_Visitor; } }
        public static string SiteSalesConversionDailyReportViewer_SentFailed { get { return Language.Resources.Language.ErrorMessage_SentFailed; } }
        public static string SiteSalesConversionDailyReportViewer_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string SiteSalesConversionDailyReportViewer_Messagenotsent { get { return Language.Resources.Language.ErrorMessage_Messagenotsent; } }
        public static string SiteSalesConversionDailyReportViewer_VisitorCounts { get { return Language.Resources.Language.Metrics_VisitorCounts; } }
        /// <summary>
        /// The lowercase suffix matches the resource key Time_minutes exactly. C# identifiers are
        /// case-sensitive, so a key spelled Time_Minutes would be a different member and this
        /// getter would not compile against it.
        /// </summary>
        public static string SiteSalesConversionDailyReportViewer_minutes { get { return Language.Resources.Language.Time_minutes; } }
        public static string SiteSalesConversionDailyReportViewer_NoofVisitor { get { return Language.Resources.Language.Metrics_NoofVisitor; } }
        public static string SiteSalesConversionDailyReportViewer_Hour { get { return Language.Resources.Language.Time_Hour; } }
        public static string SiteSalesConversionDailyReportViewer_LastWeek { get { return Language.Resources.Language.Date_LastWeek; } }
        public static string SiteSalesConversionDailyReportViewer_Emailwillbereceiveshortly { get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; } }
        public static string SiteSalesConversionDailyReportViewer_AllCounters { get { return Language.Resources.Language.Others_AllCounters; } }
        public static string SiteSalesConversionDailyReportViewer_NoChanges { get { return Language.Resources.Language.Message_NoChanges; } }
        public static string SiteSalesConversionDailyReportViewer_Thursday { get { return Language.Resources.Language.Day_Thursday; } }
        public static string SiteSalesConversionDailyReportViewer_Send { get { return Language.Resources.Language.Others_Send; } }
        public static string SiteSalesConversionDailyReportViewer_Saturday { get { return Language.Resources.Language.Day_Saturday; } }
        public static string SiteSalesConversionDailyReportViewer_Emailaddressisempty { get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; } }
        public static string SiteSalesConversionDailyReportViewer_Body { get { return Language.Resources.Language.Others_Body; } }
        public static string SiteSalesConversionDailyReportViewer_Week { get { return Language.Resources.Language.Others_Week; } }
        public static string SiteSalesConversionDailyReportViewer_PDF { get { return Language.Resources.Language.Others_PDF; } }
        public static string SiteSalesConversionDailyReportViewer_Sunday { get { return Language.Resources.Language.Day_Sunday; } }
        public static string SiteSalesConversionDailyReportViewer_OutsideTraffic { get { return Language.Resources.Language.Metrics_OutsideTraffic; } }
        public static string SiteSalesConversionDailyReportViewer_To { get { return Language.Resources.Language.Others_To; } }
        public static string SiteSalesConversionDailyReportViewer_EmailSent { get { return Language.Resources.Language.Message_EmailSent; } }
        public static string SiteSalesConversionDailyReportViewer_Subject { get { return Language.Resources.Language.Others_Subject; } }
        public static string SiteSalesConversionDailyReportViewer_TransactionQuantity { get { return Language.Resources.Language.Metrics_TransactionQuantity; } }
        public static string SiteSalesConversionDailyReportViewer_Generate { get { return Language.Resources.Language.Others_Generate; } }
        public static string SiteSalesConversionDailyReportViewer_Export { get { return Language.Resources.Language.Others_Export; } }
        public static string SiteSalesConversionDailyReportViewer_Monday { get { return Language.Resources.Language.Day_Monday; } }
        public static string SiteSalesConversionDailyReportViewer_Nodataduetocounteroffline { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }
        public static string SiteSalesConversionDailyReportViewer_SetuprecurringEmail { get { return Language.Resources.Language.Message_SetuprecurringEmail; } }
        public static string SiteSalesConversionDailyReportViewer_Time { get { return Language.Resources.Language.Time_Time; } }
        /// <summary>
        /// SalesConversionDailyReport reads ReportName_StoreSalesConversionReport. The weekly
        /// report class exposes the same key as StoreSalesConversionReport, so both labels change
        /// together if that resource text changes.
        /// </summary>
        public static string SiteSalesConversionDailyReportViewer_SalesConversionDailyReport { get { return Language.Resources.Language.ReportName_StoreSalesConversionReport; } }
        public static string SiteSalesConversionDailyReportViewer_Tuesday { get { return Language.Resources.Language.Day_Tuesday; } }
        public static string SiteSalesConversionDailyReportViewer_to1 { get { return Language.Resources.Language.Others_to1; } }
        public static string SiteSalesConversionDailyReportViewer_Test { get { return Language.Resources.Language.Others_Test; } }
        /// <summary>
        /// The member spells the suffix with a lowercase p, while the resource key is
        /// TurnInRatePercent, so callers must use the member spelling. It sits next to TurnInRate,
        /// which reads a separate key.
        /// </summary>
        public static string SiteSalesConversionDailyReportViewer_TurnInRatepercent { get { return Language.Resources.Language.Metrics_TurnInRatePercent; } }
        public static string SiteSalesConversionDailyReportViewer_TurnInRate { get { return Language.Resources.Language.Metrics_TurnInRate; } }
        public static string SiteSalesConversionDailyReportViewer_TotalVisitors { get { return Language.Resources.Language.Metrics_TotalVisitors; } }
        public static string SiteSalesConversionDailyReportViewer_DailyTrend { get { return Language.Resources.Language.Trend_DailyTrend; } }
        public static string SiteSalesConversionDailyReportViewer_ErrorReasonSalesConversion { get { return Language.Resources.Language.ErrorMessage_ErrorReasonSalesConversion; } }
        public static string SiteSalesConversionDailyReportViewer_Note { get { return Language.Resources.Language.Others_Note; } }
        public static string SiteSalesConversionDailyReportViewer_VarienceVersusLastWeek { get { return Language.Resources.Language.Message_VarienceVersusLastWeek; } }
        /// <summary>
        /// ReportTooltip reads Tooltips_DailyStoreSalesConversionReportTitle, so the tooltip text
        /// is tied to that title tooltip key and not to a key named after this member.
        /// </summary>
        public static string SiteSalesConversionDailyReportViewer_ReportTooltip { get { return Language.Resources.Language.Tooltips_DailyStoreSalesConversionReportTitle; } }
        public static string SiteSalesConversionDailyReportViewer_NoDataDueToDayOff { get { return Language.Resources.Language.Message_NoDataDueToDayOff; } }
        public static string SiteSalesConversionDailyReportViewer_Noinformationisavailable { get { return Language.Resources.Language.ErrorMessage_Noinformationisavailable; } }
        public static string SiteSalesConversionDailyReportViewer_NoDataYet { get { return Language.Resources.Language.ErrorMessage_NoDataYet; } }
        /// <summary>
        /// MallMonthlyDataErrorText is the only key in this class with no group prefix, so it is
        /// not found by searching the ErrorMessage_ names.
        /// </summary>
        public static string SiteSalesConversionDailyReportViewer_MallMonthlyDataErrorText { get { return Language.Resources.Language.MallMonthlyDataErrorText; } }
        public static string SiteSalesConversionDailyReportViewer_GeneratePDF { get { return Language.Resources.Language.Others_GeneratePDF; } }
        public static string SiteSalesConversionDailyReportViewer_GenerateCSV { get { return Language.Resources.Language.Others_GenerateCSV; } }
        public static string SiteSalesConversionDailyReportViewer_Previous { get { return Language.Resources.Language.Others_Previous; } }
        public static string SiteSalesConversionDailyReportViewer_Next { get { return Language.Resources.Language.Others_Next; } }
        public static string SiteSalesConversionDailyReportViewer_ReportIsNotAvailable { get { return Language.Resources.Language.Others_ReportIsNotAvailable; } }
        /// <summary>
        /// Nothing depends on declaration order, so new members can go anywhere in the class. Each
        /// new getter compiles only if the resource property it names exists on
        /// Language.Resources.Language.
        /// </summary>
        public static string SiteSalesConversionDailyReportViewer_AverageTransactionValue { get { return Language.Resources.Language.Metrics_AverageTransactionValue; } }
    }
}
