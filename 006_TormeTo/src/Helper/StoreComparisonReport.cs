/*
 * Gives the store comparison report its labels, date range choices, metric names and email and
 * error messages as read-only static string properties. Each property forwards to one property of
 * Language.Resources.Language. There is no state or setup: each read evaluates the target property
 * anew. Many keys are also read by the other report helpers, so editing a resource text affects
 * those reports too.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// The member name sets how callers refer to the text, and the key after =&gt; sets which
    /// resource is returned.
    /// </summary>
    public static class StoreComparisonReport
    {
        public static string StoreComparisonReport_Apply { get => Language.Resources.Language.Others_Apply; }
        public static string StoreComparisonReport_SelectBranchesfor { get => Language.Resources.Language.Message_SelectBranchesfor; }
        /// <summary>
        /// PopularBranch and UnpopularBranch read Message_egPopularBranches and
        /// Message_egUnpopularBranches. Those key names differ from the member names, so search by
        /// the key to find the text.
        /// </summary>
        public static string StoreComparisonReport_PopularBranch { get => Language.Resources.Language.Message_egPopularBranches; }
        public static string StoreComparisonReport_UnpopularBranch { get => Language.Resources.Language.Message_egUnpopularBranches; }
        /// <summary>
        /// The date range members that follow read a mix of Date_, Day_ and Others_ keys. ThisWeek
        /// and LastWeek share their keys with CompanySalesConversionSummary.
        /// </summary>
        public static string StoreComparisonReport_DateRange { get => Language.Resources.Language.Date_DateRange; }
        public static string StoreComparisonReport_to1 { get => Language.Resources.Language.Others_to1; }
        public static string StoreComparisonReport_ThisWeek { get => Language.Resources.Language.Date_ThisWeek; }
        public static string StoreComparisonReport_Last7Days { get => Language.Resources.Language.Day_Last7Days; }
        public static string StoreComparisonReport_LastWeek { get => Language.Resources.Language.Date_LastWeek; }
        public static string StoreComparisonReport_ThisMonth { get => Language.Resources.Language.Date_ThisMonth; }
        public static string StoreComparisonReport_Last30Days { get => Language.Resources.Language.Day_Last30Days; }
        public static string StoreComparisonReport_LastMonth { get => Language.Resources.Language.Date_LastMonth; }
        public static string StoreComparisonReport_Custom { get => Language.Resources.Language.Others_Custom; }
        public static string StoreComparisonReport_Date { get => Language.Resources.Language.Date_Date; }
        public static string StoreComparisonReport_OK { get => Language.Resources.Language.Message_OK; }
        /// <summary>
        /// Returns the message only; no date range is checked in this class.
        /// </summary>
        public static string StoreComparisonReport_InvalidDateRange { get => Language.Resources.Language.ErrorMessage_InvalidDateRange; }
        public static string StoreComparisonReport_Day { get => Language.Resources.Language.Day_Day; }
        public static string StoreComparisonReport_Subjectcannotbeempty { get => Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; }
        public static string StoreComparisonReport_Differences { get => Language.Resources.Language.Message_Differences; }
        public static string StoreComparisonReport_SentFailed { get => Language.Resources.Language.ErrorMessage_SentFailed; }
        public static string StoreComparisonReport_Cancel { get => Language.Resources.Language.Others_Cancel; }
        public static string StoreComparisonReport_Messagenotsent { get => Language.Resources.Language.ErrorMessage_Messagenotsent; }
        public static string StoreComparisonReport_Noinformationisavailable { get => Language.Resources.Language.ErrorMessage_Noinformationisavailable; }
        public static string StoreComparisonReport_mins { get => Language.Resources.Language.Others_mins; }
        public static string StoreComparisonReport_or { get => Language.Resources.Language.Others_or; }
        public static string StoreComparisonReport_NoofVisitor { get => Language.Resources.Language.Metrics_NoofVisitor; }
        /// <summary>
        /// Like the rest, this passes through whatever the lookup yields, null included.
        /// </summary>
        public static string StoreComparisonReport_Noinformationisavailableduetoonlyonesiteavailable { get => Language.Resources.Language.ErrorMessage_Noinformationisavailableduetoonlyonesiteavailable; }
        public static string StoreComparisonReport_AverageVisitDurationmins { get => Language.Resources.Language.Metrics_AverageVisitDurationmins; }
        public static string StoreComparisonReport_CompanyStoreComparisonReport { get => Language.Resources.Language.ReportName_CompanyStoreComparisonReport; }
        public static string StoreComparisonReport_Emailwillbereceiveshortly { get => Language.Resources.Language.Message_Emailwillbereceiveshortly; }
        /// <summary>
        /// TurnInRatepercent reads Metrics_TurnInRatePercent, whose casing differs from the member
        /// name. TurnInRate further down reads a separate key, Metrics_TurnInRate.
        /// </summary>
        public static string StoreComparisonReport_TurnInRatepercent { get => Language.Resources.Language.Metrics_TurnInRatePercent; }
        public static string StoreComparisonReport_Numberofbranchesselectedin { get => Language.Resources.Language.Message_Numberofbranchesselectedin; }
        public static string StoreComparisonReport_NewCustomer { get => Language.Resources.Language.Metrics_NewCustomer; }
        public static string StoreComparisonReport_ReturningRate { get => Language.Resources.Language.Metrics_ReturningRate; }

        public static string StoreComparisonReport_Send { get => Language.Resources.Language.Others_Send; }
        public static string StoreComparisonReport_Nobranchisselectedin { get => Language.Resources.Language.ErrorMessage_Nobranchisselectedin; }
        public static string StoreComparisonReport_Email { get => Language.Resources.Language.Others_Email; }
        public static string StoreComparisonReport_ReturningCustomer { get => Language.Resources.Language.Metrics_ReturningCustomer; }
        public static string StoreComparisonReport_Branch { get => Language.Resources.Language.Others_Branch; }
        public static string StoreComparisonReport_Emailaddressisempty { get => Language.Resources.Language.ErrorMessage_Emailaddressisempty; }
        public static string StoreComparisonReport_Body { get => Language.Resources.Language.Others_Body; }
        /// <summary>
        /// SalesConversion and SalesConversionpercent read two separate Metrics_ keys, so the two
        /// texts can be edited independently.
        /// </summary>
        public static string StoreComparisonReport_SalesConversion { get => Language.Resources.Language.Metrics_SalesConversion; }
        public static string StoreComparisonReport_SalesConversionpercent { get => Language.Resources.Language.Metrics_SalesConversionpercent; }
        public static string StoreComparisonReport_StoreComparisonTooltip { get => Language.Resources.Language.Tooltips_StoreComparisonTooltip; }
        public static string StoreComparisonReport_PDF { get => Language.Resources.Language.Others_PDF; }
        /// <summary>
        /// VisitorDuration and VisitDuration further down read different keys,
        /// Metrics_VisitorDuration and Metrics_VisitDuration. NoofVisitor and VisitorCount likewise
        /// read different keys.
        /// </summary>
        public static string StoreComparisonReport_VisitorDuration { get => Language.Resources.Language.Metrics_VisitorDuration; }
        /// <summary>
        /// Only the message text comes from here; no branch count is checked in this class.
        /// </summary>
        public static string StoreComparisonReport_cannotexceed5branches { get => Language.Resources.Language.ErrorMessage_cannotexceed5branches; }
        public static string StoreComparisonReport_OutsideTraffic { get => Language.Resources.Language.Metrics_OutsideTraffic; }
        public static string StoreComparisonReport_To { get => Language.Resources.Language.Others_To; }
        public static string StoreComparisonReport_EmailSent { get => Language.Resources.Language.Message_EmailSent; }
        public static string StoreComparisonReport_Subject { get => Language.Resources.Language.Others_Subject; }
        public static string StoreComparisonReport_Generate { get => Language.Resources.Language.Others_Generate; }
        public static string StoreComparisonReport_ReportPeriod { get => Language.Resources.Language.Others_ReportPeriod; }
        public static string StoreComparisonReport_KPI { get => Language.Resources.Language.Others_KPI; }
        public static string StoreComparisonReport_TurnInRate { get => Language.Resources.Language.Metrics_TurnInRate; }
        /// <summary>
        /// Only the tooltip text is returned; no date range is adjusted in this class.
        /// </summary>
        public static string StoreComparisonReport_Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod { get => Language.Resources.Language.Tooltips_Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod; }
        public static string StoreComparisonReport_Export { get => Language.Resources.Language.Others_Export; }
        public static string StoreComparisonReport_VisitorCount { get => Language.Resources.Language.Metrics_VisitorCount; }
        public static string StoreComparisonReport_VisitDuration { get => Language.Resources.Language.Metrics_VisitDuration; }
        /// <summary>
        /// StoreComparisonReport and CompanyStoreComparisonReport read separate ReportName_ keys,
        /// so the two report titles can differ.
        /// </summary>
        public static string StoreComparisonReport_StoreComparisonReport { get => Language.Resources.Language.ReportName_StoreComparisonReport; }
        public static string StoreComparisonReport_SetuprecurringEmail { get => Language.Resources.Language.Message_SetuprecurringEmail; }
        public static string StoreComparisonReport_Group { get => Language.Resources.Language.Others_Group; }
        public static string StoreComparisonReport_Test { get => Language.Resources.Language.Others_Test; }
        public static string StoreComparisonReport_GenerateComplete { get => Language.Resources.Language.Message_GenerateComplete; }
        public static string StoreComparisonReport_GeneratePDF { get => Language.Resources.Language.Others_GeneratePDF; }
        /// <summary>
        /// SelectBranchesForGroup1 and SelectBranchesForGroup2 read two keys that differ only in
        /// the trailing digit. Removing either member breaks, at compile time, each caller that
        /// names it.
        /// </summary>
        public static string StoreComparisonReport_SelectBranchesForGroup1 { get => Language.Resources.Language.Others_SelectBranchesForGroup1; }
        public static string StoreComparisonReport_SelectBranchesForGroup2 { get => Language.Resources.Language.Others_SelectBranchesForGroup2; }
    }
}
