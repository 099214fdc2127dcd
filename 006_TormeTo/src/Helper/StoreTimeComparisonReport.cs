/*
 * Supplies the display text for the time comparison report as read-only static string properties.
 * Each getter reads one member of Language.Resources.Language on every call and keeps nothing, so
 * the text is always whatever that resource class currently returns. Property names are
 * StoreTimeComparisonReport_ plus a label, and the member behind a name is not always the same
 * word, as with the branch selection prompt. Members such as Others_Email, Metrics_NoofVisitor and
 * Message_GenerateComplete are shared with one or both of the other report classes, so changing
 * their text affects those reports too.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static and stateless; each getter names its resource member directly, so renaming a member
    /// without updating the getter stops the build.
    /// </summary>
    public static class StoreTimeComparisonReport
    {      
        /// <summary>
        /// egNonPayDay and egPayDay read two Message_ members, so the two example texts are
        /// translated independently.
        /// </summary>
        public static string StoreTimeComparisonReport_egNonPayDay { get { return Language.Resources.Language.Message_egNonPayDay; } }
        public static string StoreTimeComparisonReport_Apply { get { return Language.Resources.Language.Others_Apply; } }
        public static string StoreTimeComparisonReport_egPayDay { get { return Language.Resources.Language.Message_egPayDay; } }
        /// <summary>
        /// SelectReportDate, PleaseSelectDate_s and Pleaseselectdate_s_for each read their own
        /// Message_ member, so the three date prompts can be worded separately.
        /// </summary>
        public static string StoreTimeComparisonReport_SelectReportDate { get { return Language.Resources.Language.Message_SelectReportDate; } }
        /// <summary>
        /// Reads Message_SelectASite, not a member named after the property;
        /// StoreTimeComparisonReport_Branch reads Others_Branch, so the prompt and the label change
        /// separately.
        /// </summary>
        public static string StoreTimeComparisonReport_SelectBranch { get { return Language.Resources.Language.Message_SelectASite; } }
        public static string StoreTimeComparisonReport_Options { get { return Language.Resources.Language.Others_Options; } }
        public static string StoreTimeComparisonReport_Email { get { return Language.Resources.Language.Others_Email; } }
        public static string StoreTimeComparisonReport_Subjectcannotbeempty { get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; } }
        public static string StoreTimeComparisonReport_Differences { get { return Language.Resources.Language.Others_Differences; } }
        public static string StoreTimeComparisonReport_SentFailed { get { return Language.Resources.Language.ErrorMessage_SentFailed; } }
        public static string StoreTimeComparisonReport_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string StoreTimeComparisonReport_Messagenotsent { get { return Language.Resources.Language.ErrorMessage_Messagenotsent; } }
        public static string StoreTimeComparisonReport_Noinformationisavailable { get { return Language.Resources.Language.ErrorMessage_Noinformationisavailable; } }
        public static string StoreTimeComparisonReport_NoofVisitor { get { return Language.Resources.Language.Metrics_NoofVisitor; } }
        public static string StoreTimeComparisonReport_Totalvisitorsforeachmonthoftheyear { get { return Language.Resources.Language.Tooltips_Totalvisitorsforeachmonthoftheyear; } }
        /// <summary>
        /// Reads one member that already joins the label with the unit, rather than combining a
        /// duration label with a separate minutes text.
        /// </summary>
        public static string StoreTimeComparisonReport_AverageVisitDurationmins { get { return Language.Resources.Language.Metrics_AverageVisitDurationmins; } }
        public static string StoreTimeComparisonReport_Emailwillbereceiveshortly { get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; } }
        public static string StoreTimeComparisonReport_AllCounters { get { return Language.Resources.Language.Others_AllCounters; } }
        /// <summary>
        /// Percent variants such as TurnInRatepercent and SalesConversionpercent read their own
        /// members, distinct from the plain TurnInRate and SalesConversion labels.
        /// </summary>
        public static string StoreTimeComparisonReport_TurnInRatepercent { get { return Language.Resources.Language.Metrics_TurnInRatePercent; } }
        public static string StoreTimeComparisonReport_NewCustomer { get { return Language.Resources.Language.Metrics_NewCustomer; } }
        public static string StoreTimeComparisonReport_ReturningRate { get { return Language.Resources.Language.Metrics_ReturningRate; } }
        public static string StoreTimeComparisonReport_Send { get { return Language.Resources.Language.Others_Send; } }
        public static string StoreTimeComparisonReport_ReturningCustomer { get { return Language.Resources.Language.Metrics_ReturningCustomer; } }
        public static string StoreTimeComparisonReport_Branch { get { return Language.Resources.Language.Others_Branch; } }
        public static string StoreTimeComparisonReport_Emailaddressisempty { get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; } }
        public static string StoreTimeComparisonReport_Body { get { return Language.Resources.Language.Others_Body; } }
        public static string StoreTimeComparisonReport_SalesConversion { get { return Language.Resources.Language.Metrics_SalesConversion; } }
        public static string StoreTimeComparisonReport_SalesConversionpercent { get { return Language.Resources.Language.Metrics_SalesConversionpercent; } }        
        public static string StoreTimeComparisonReport_PDF { get { return Language.Resources.Language.Others_PDF; } }
        /// <summary>
        /// VisitorDuration reads Metrics_VisitorDuration while VisitDuration further down reads
        /// Metrics_VisitDuration, so these similar names point to different texts.
        /// </summary>
        public static string StoreTimeComparisonReport_VisitorDuration { get { return Language.Resources.Language.Metrics_VisitorDuration; } }
        public static string StoreTimeComparisonReport_OutsideTraffic { get { return Language.Resources.Language.Metrics_OutsideTraffic; } }
        public static string StoreTimeComparisonReport_To { get { return Language.Resources.Language.Others_To; } }
        public static string StoreTimeComparisonReport_EmailSent { get { return Language.Resources.Language.Message_EmailSent; } }
        public static string StoreTimeComparisonReport_Subject { get { return Language.Resources.Language.Others_Subject; } }
        public static string StoreTimeComparisonReport_Generate { get { return Language.Resources.Language.Others_Generate; } }
        public static string StoreTimeComparisonReport_ReportPeriod { get { return Language.Resources.Language.Others_ReportPeriod; } }
        /// <summary>
        /// KPI and Group read Others_ members that the other two report classes do not use.
        /// </summary>
        public static string StoreTimeComparisonReport_KPI { get { return Language.Resources.Language.Others_KPI; } }
        public static string StoreTimeComparisonReport_TurnInRate { get { return Language.Resources.Language.Metrics_TurnInRate; } }
        public static string StoreTimeComparisonReport_Export { get { return Language.Resources.Language.Others_Export; } }
        public static string StoreTimeComparisonReport_VisitorCount { get { return Language.Resources.Language.Metrics_VisitorCount; } }
        public static string StoreTimeComparisonReport_VisitDuration { get { return Language.Resources.Language.Metrics_VisitDuration; } }
        public static string StoreTimeComparisonReport_Pleaseselectdate_s_for { get { return Language.Resources.Language.Message_Pleaseselectdate_s_for; } }
        /// <summary>
        /// Report title; it reads ReportName_TimeComparisonReport, a member whose name lacks the
        /// class's StoreTimeComparison wording.
        /// </summary>
        public static string StoreTimeComparisonReport_TimeComparisonReport { get { return Language.Resources.Language.ReportName_TimeComparisonReport; } }
        public static string StoreTimeComparisonReport_SetuprecurringEmail { get { return Language.Resources.Language.Message_SetuprecurringEmail; } }
        public static string StoreTimeComparisonReport_Group { get { return Language.Resources.Language.Others_Group; } }
        /// <summary>
        /// Reads a Tooltips_ member although the property name has no Tooltip marker.
        /// </summary>
        public static string StoreTimeComparisonReport_HelperSiteTimeComparison { get { return Language.Resources.Language.Tooltips_HelperSiteTimeComparison; } }
        /// <summary>
        /// Reads Others_mins, unlike EffectivenessReport_mins which reads Time_mins, so minute
        /// labels can differ between the two reports.
        /// </summary>
        public static string StoreTimeComparisonReport_Mins { get { return Language.Resources.Language.Others_mins; } }
        public static string StoreTimeComparisonReport_PleaseSelectDate_s { get { return Language.Resources.Language.Message_PleaseSelectDate_s; } }
        /// <summary>
        /// GenerateComplete and GeneratePDF share their members with EffectivenessReport, so one
        /// edit changes both reports.
        /// </summary>
        public static string StoreTimeComparisonReport_GenerateComplete { get { return Language.Resources.Language.Message_GenerateComplete; } }
        public static string StoreTimeComparisonReport_GeneratePDF { get { return Language.Resources.Language.Others_GeneratePDF; } }
    }
}
