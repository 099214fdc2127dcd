/*
 * Supplies the display text for the campaign effectiveness report as read-only static string
 * properties. Every getter forwards to one member of Language.Resources.Language on each read and
 * keeps nothing, so callers get whatever text that resource class returns at that moment. Property
 * names are EffectivenessReport_ plus a label, while the resource members carry category prefixes
 * such as Others_, Metrics_, Message_, ErrorMessage_, Formula_, Tooltips_ and ReportName_. Many of
 * those members are also read by StoreHourReport and StoreTimeComparisonReport, so editing one
 * shared text changes every report that uses it. The properties do not depend on each other and
 * can be read in any order.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Declared static, so it cannot be instantiated and holds no state; each getter names its
    /// resource member directly, so renaming or removing that member breaks the build here rather
    /// than failing at run time.
    /// </summary>
    public static class EffectivenessReport
    {
        /// <summary>
        /// Others_Email is shared with StoreHourReport_Email and StoreTimeComparisonReport_Email,
        /// so new wording for it has to suit all three reports.
        /// </summary>
        public static string EffectivenessReport_Email { get { return Language.Resources.Language.Others_Email; } }
        /// <summary>
        /// Reads Metrics_TurnInRate; EffectivenessReport_TurnInRatepercent further down reads the
        /// separate Metrics_TurnInRatePercent, so the plain and percent labels can be worded
        /// differently.
        /// </summary>
        public static string EffectivenessReport_TurnInRate { get { return Language.Resources.Language.Metrics_TurnInRate; } }
        public static string EffectivenessReport_End { get { return Language.Resources.Language.Others_End; } }
        /// <summary>
        /// Only the message text comes from here; no date range is checked in this class, so
        /// deciding when a range is invalid stays with the caller.
        /// </summary>
        public static string EffectivenessReport_InvalidDateRange { get { return Language.Resources.Language.ErrorMessage_InvalidDateRange; } }
        public static string EffectivenessReport_Day { get { return Language.Resources.Language.Day_Day; } }
        public static string EffectivenessReport_Subjectcannotbeempty { get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; } }
        public static string EffectivenessReport_SentFailed { get { return Language.Resources.Language.ErrorMessage_SentFailed; } }
        public static string EffectivenessReport_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string EffectivenessReport_Messagenotsent { get { return Language.Resources.Language.ErrorMessage_Messagenotsent; } }
        /// <summary>
        /// Each formula property here reads a member whose name doubles the prefix, as
        /// Formula_Formula_ plus the label, so the member name is not simply the property name with
        /// EffectivenessReport_ swapped for Formula_.
        /// </summary>
        public static string EffectivenessReport_Formula_NumberOfNewVisitorsDivideByTotalNumberOfWifiDevices { get { return Language.Resources.Language.Formula_Formula_NumberOfNewVisitorsDivideByTotalNumberOfWifiDevices; } }
        /// <summary>
        /// Time_mins here and Time_min read by EffectivenessReport_min are separate members, so the
        /// plural and singular unit are translated independently; StoreTimeComparisonReport_Mins
        /// reads Others_mins instead, so the two reports' minute labels can differ.
        /// </summary>
        public static string EffectivenessReport_mins { get { return Language.Resources.Language.Time_mins; } }
        public static string EffectivenessReport_NoofVisitor { get { return Language.Resources.Language.Metrics_NoofVisitor; } }
        /// <summary>
        /// AfterCampaign, BeforeCampaign and DuringCampaign each read their own Message_ member, so
        /// every campaign period label is translated on its own.
        /// </summary>
        public static string EffectivenessReport_AfterCampaign { get { return Language.Resources.Language.Message_AfterCampaign; } }
        public static string EffectivenessReport_Weather { get { return Language.Resources.Language.Others_Weather; } }
        /// <summary>
        /// Report title; EffectivenessReport_MarketingEffectivenessReports reads a different
        /// ReportName_ member, so the two titles are kept apart.
        /// </summary>
        public static string EffectivenessReport_CampaignEffectivenessReport { get { return Language.Resources.Language.ReportName_CampaignEffectivenessReport;  } }
        public static string EffectivenessReport_BeforeCampaign { get { return Language.Resources.Language.Message_BeforeCampaign; } }
        public static string EffectivenessReport_Emailwillbereceiveshortly { get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; } }
        public static string EffectivenessReport_AllCounters { get { return Language.Resources.Language.Others_AllCounters; } }
        public static string EffectivenessReport_TurnInRatepercent { get { return Language.Resources.Language.Metrics_TurnInRatePercent; } }
        /// <summary>
        /// LastYearVisitor and ThisYearVisitor read Metrics_ members, while LastYear and ThisYear
        /// further down read Date_ members, so the visitor labels and the bare year labels change
        /// independently.
        /// </summary>
        public static string EffectivenessReport_LastYearVisitor { get { return Language.Resources.Language.Metrics_LastYearVisitor; } }
        public static string EffectivenessReport_ReturningRate { get { return Language.Resources.Language.Metrics_ReturningRate; } }
        public static string EffectivenessReport_Send { get { return Language.Resources.Language.Others_Send; } }
        public static string EffectivenessReport_min { get { return Language.Resources.Language.Time_min; } }
        public static string EffectivenessReport_ReturningCustomer { get { return Language.Resources.Language.Metrics_ReturningCustomer; } }
        public static string EffectivenessReport_Emailaddressisempty { get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; } }
        public static string EffectivenessReport_Body { get { return Language.Resources.Language.Others_Body; } }
        public static string EffectivenessReport_SalesConversion { get { return Language.Resources.Language.Metrics_SalesConversion; } }
        public static string EffectivenessReport_AverageVisitDuration { get { return Language.Resources.Language.Metrics_AverageVisitDuration; } }
        public static string EffectivenessReport_Changes { get { return Language.Resources.Language.Others_Changes; } }
        public static string EffectivenessReport_PDF { get { return Language.Resources.Language.Others_PDF; } }
        public static string EffectivenessReport_MarketingEffectivenessReports { get { return Language.Resources.Language.ReportName_MarketingEffectivenessReports; } }
        public static string EffectivenessReport_Formula_TotalInDivideByOutsideTrafficWithinOperatingHourPlusTotalIn { get { return Language.Resources.Language.Formula_Formula_TotalInDivideByOutsideTrafficWithinOperatingHourPlusTotalIn; } }
        public static string EffectivenessReport_OutsideTraffic { get { return Language.Resources.Language.Metrics_OutsideTraffic; } }
        public static string EffectivenessReport_To { get { return Language.Resources.Language.Others_To; } }
        public static string EffectivenessReport_EmailSent { get { return Language.Resources.Language.Message_EmailSent; } }
        public static string EffectivenessReport_Subject { get { return Language.Resources.Language.Others_Subject; } }
        public static string EffectivenessReport_Formula_TimeInMinusTimeOut { get { return Language.Resources.Language.Formula_Formula_TimeInMinusTimeOut; } }
        public static string EffectivenessReport_Generate { get { return Language.Resources.Language.Others_Generate; } }
        public static string EffectivenessReport_Start { get { return Language.Resources.Language.Others_Start; } }
        public static string EffectivenessReport_ReportPeriod { get { return Language.Resources.Language.Others_ReportPeriod; } }
        public static string EffectivenessReport_SalesVolume { get { return Language.Resources.Language.Metrics_SalesVolume; } }
        /// <summary>
        /// Supplies only the notice text; nothing in this class shortens a date range, so the
        /// wording has to be kept in step with whatever limit the caller applies.
        /// </summary>
        public static string EffectivenessReport_Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod { get { return Language.Resources.Language.Message_Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod; } }
        public static string EffectivenessReport_Export { get { return Language.Resources.Language.Others_Export; } }
        /// <summary>
        /// Shares ErrorMessage_Nodataduetocounteroffline with
        /// StoreHourReport_Nodataduetocounteroffline, so both reports always show the same offline
        /// notice.
        /// </summary>
        public static string EffectivenessReport_Nodataduetocounteroffline { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }
        public static string EffectivenessReport_VisitorCount { get { return Language.Resources.Language.Metrics_VisitorCount; } }
        /// <summary>
        /// Reads a Tooltips_ member although the property name has no Tooltip suffix, so the
        /// category is visible only on the member side.
        /// </summary>
        public static string EffectivenessReport_Reportformarketingmanagertoevaluatetheeffectivenesspreandpostmarketingevent { get { return Language.Resources.Language.Tooltips_Reportformarketingmanagertoevaluatetheeffectivenesspreandpostmarketingevent; } }
        public static string EffectivenessReport_VisitorCountandOutsideTraffic { get { return Language.Resources.Language.Metrics_VisitorCountandOutsideTraffic; } }
        public static string EffectivenessReport_VisitDuration { get { return Language.Resources.Language.Metrics_VisitDuration; } }
        public static string EffectivenessReport_Formula_NumberOfTransactionsDivideByNumberOfInVisitors { get { return Language.Resources.Language.Formula_Formula_NumberOfTransactionsDivideByNumberOfInVisitors; } }
        public static string EffectivenessReport_ThisYearVisitor { get { return Language.Resources.Language.Metrics_ThisYearVisitor; } }
        public static string EffectivenessReport_Averageperday { get { return Language.Resources.Language.Message_Averageperday; } }
        public static string EffectivenessReport_SetuprecurringEmail { get { return Language.Resources.Language.Message_SetuprecurringEmail; } }
        public static string EffectivenessReport_DuringCampaign { get { return Language.Resources.Language.Message_DuringCampaign; } }
        public static string EffectivenessReport_Test { get { return Language.Resources.Language.Others_Test; } }
        public static string EffectivenessReport_LastYear { get { return Language.Resources.Language.Date_LastYear; } }
        public static string EffectivenessReport_ThisYear { get { return Language.Resources.Language.Date_ThisYear; } }
        /// <summary>
        /// The three properties ending in Tooltip read Tooltips_ members; this one reads
        /// Tooltips_ME_TurnInRate, whose name differs from the property's, so trace its text by the
        /// member name.
        /// </summary>
        public static string EffectivenessReport_TurnInRateTooltip { get { return Language.Resources.Language.Tooltips_ME_TurnInRate; } }
        public static string EffectivenessReport_VisitDurationTooltip { get { return Language.Resources.Language.Tooltips_VisitDuration; } }
        public static string EffectivenessReport_ReturningCustomerTooltip { get { return Language.Resources.Language.Tooltips_ReturningCustomer; } }
        /// <summary>
        /// GenerateComplete and GeneratePDF are also read by StoreTimeComparisonReport, and
        /// GeneratePDF by StoreHourReport too, so those reports share one wording.
        /// </summary>
        public static string EffectivenessReport_GenerateComplete { get { return Language.Resources.Language.Message_GenerateComplete; } }
        public static string EffectivenessReport_GeneratePDF { get { return Language.Resources.Language.Others_GeneratePDF; } }
    }
}
