/*
 * Supplies the text for the mall monthly report viewer as read-only static string properties, each
 * forwarding to one property of Language.Resources.Language and re-reading it on every access,
 * with no stored state and no call order. Several keys are shared with ControlPanelSettingPage
 * (Others_Cancel, Others_Counter, Time_Time, Metrics_TurnInRatePercent), so editing one of those
 * resources changes both pages. Property names usually drop the key's category prefix, but a few
 * differ in spelling or wording from their keys, so take the key from the getter.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static, so members are read through the type name, and each carries the
    /// MallMonthlyReportViewer_ prefix so it stays distinct from same-named text in the settings
    /// page class.
    /// </summary>
    public static class MallMonthlyReportViewer
    {
            /// <summary>
            /// The twelve month abbreviations each read their own Date_ key; they are declared from
            /// Dec down to Jan, which has no effect, since callers reach each property by name.
            /// </summary>
            public static string MallMonthlyReportViewer_Dec { get { return Language.Resources.Language.Date_Dec; } }
            
            public static string MallMonthlyReportViewer_Nov { get { return Language.Resources.Language.Date_Nov; } }
            
            public static string MallMonthlyReportViewer_Oct { get { return Language.Resources.Language.Date_Oct; } }
            
            public static string MallMonthlyReportViewer_Sep { get { return Language.Resources.Language.Date_Sep; } }
            
            public static string MallMonthlyReportViewer_Aug { get { return Language.Resources.Language.Date_Aug; } }
            
            public static string MallMonthlyReportViewer_Jul { get { return Language.Resources.Language.Date_Jul; } }
            
            public static string MallMonthlyReportViewer_Jun { get { return Language.Resources.Language.Date_Jun; } }
            
            public static string MallMonthlyReportViewer_May { get { return Language.Resources.Language.Date_May; } }
            
            public static string MallMonthlyReportViewer_Apr { get { return Language.Resources.Language.Date_Apr; } }
            
            public static string MallMonthlyReportViewer_Mar { get { return Language.Resources.Language.Date_Mar; } }
            
            public static string MallMonthlyReportViewer_Feb { get { return Language.Resources.Language.Date_Feb; } }
            
            public static string MallMonthlyReportViewer_Jan { get { return Language.Resources.Language.Date_Jan; } }
            
            public static string MallMonthlyReportViewer_Email { get { return Language.Resources.Language.Others_Email; } }
            
            /// <summary>
            /// NoDataYet reads ErrorMessage_Nodataduetocounteroffline, the same key
            /// Nodataduetocounteroffline reads further down, so the two always return identical
            /// text; giving one its own wording means pointing its getter at a different key.
            /// </summary>
            public static string MallMonthlyReportViewer_NoDataYet { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }
            
            /// <summary>
            /// The email validation and failure messages (this one, SentFailed, Messagenotsent,
            /// Emailaddressisempty) all come from the ErrorMessage_ category.
            /// </summary>
            public static string MallMonthlyReportViewer_Subjectcannotbeempty { get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; } }
            
            public static string MallMonthlyReportViewer_DailyReport { get { return Language.Resources.Language.ReportName_DailyReport; } }
            
            public static string MallMonthlyReportViewer_Visitor { get { return Language.Resources.Language.Metrics_Visitor; } }
            
            public static string MallMonthlyReportViewer_SentFailed { get { return Language.Resources.Language.ErrorMessage_SentFailed; } }
            
            /// <summary>
            /// Reads Others_Cancel, the same key ControlPanelSettingPage_Cancel reads.
            /// </summary>
            public static string MallMonthlyReportViewer_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
            
            public static string MallMonthlyReportViewer_Messagenotsent { get { return Language.Resources.Language.ErrorMessage_Messagenotsent; } }
            
            public static string MallMonthlyReportViewer_VisitorCounts { get { return Language.Resources.Language.Metrics_VisitorCounts; } }
            
            public static string MallMonthlyReportViewer_minutes { get { return Language.Resources.Language.Time_minutes; } }
            
            public static string MallMonthlyReportViewer_NoofVisitor { get { return Language.Resources.Language.Metrics_NoofVisitor; } }
            
            public static string MallMonthlyReportViewer_Hour { get { return Language.Resources.Language.Time_Hour; } }
            
            public static string MallMonthlyReportViewer_LastWeek { get { return Language.Resources.Language.Date_LastWeek; } }
            
            /// <summary>
            /// Success texts for sending email come from Message_ keys, unlike the ErrorMessage_
            /// texts for failures.
            /// </summary>
            public static string MallMonthlyReportViewer_Emailwillbereceiveshortly { get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; } }
            
            public static string MallMonthlyReportViewer_AllCounters { get { return Language.Resources.Language.Others_AllCounters; } }
            
            /// <summary>
            /// Reads Metrics_TurnInRatePercent, shared with the settings page; note "percent" in
            /// lower case in the name and "Percent" in the key.
            /// </summary>
            public static string MallMonthlyReportViewer_TurnInRatepercent { get { return Language.Resources.Language.Metrics_TurnInRatePercent; } }
            
            public static string MallMonthlyReportViewer_NoChanges { get { return Language.Resources.Language.Message_NoChanges; } }
            
            public static string MallMonthlyReportViewer_Send { get { return Language.Resources.Language.Others_Send; } }
            
            public static string MallMonthlyReportViewer_Emailaddressisempty { get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; } }
            
            public static string MallMonthlyReportViewer_Body { get { return Language.Resources.Language.Others_Body; } }
            
            public static string MallMonthlyReportViewer_SalesConversion { get { return Language.Resources.Language.Metrics_SalesConversion; } }
            
            public static string MallMonthlyReportViewer_Week { get { return Language.Resources.Language.Others_Week; } }
            
            public static string MallMonthlyReportViewer_PDF { get { return Language.Resources.Language.Others_PDF; } }
            
            public static string MallMonthlyReportViewer_OutsideTraffic { get { return Language.Resources.Language.Metrics_OutsideTraffic; } }
            
            /// <summary>
            /// To and to1 read two distinct keys, Others_To and Others_to1, so their text can
            /// differ.
            /// </summary>
            public static string MallMonthlyReportViewer_To { get { return Language.Resources.Language.Others_To; } }
            
            public static string MallMonthlyReportViewer_EmailSent { get { return Language.Resources.Language.Message_EmailSent; } }
            
            public static string MallMonthlyReportViewer_Subject { get { return Language.Resources.Language.Others_Subject; } }

            public static string MallMonthlyReportViewer_TransactionQuantity { get { return Language.Resources.Language.Metrics_TransactionQuantity; } }
            
            public static string MallMonthlyReportViewer_Generate { get { return Language.Resources.Language.Others_Generate; } }
            
            public static string MallMonthlyReportViewer_Export { get { return Language.Resources.Language.Others_Export; } }
            
            public static string MallMonthlyReportViewer_Nodataduetocounteroffline { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }
            
            public static string MallMonthlyReportViewer_SetuprecurringEmail { get { return Language.Resources.Language.Message_SetuprecurringEmail; } }
            
            public static string MallMonthlyReportViewer_Time { get { return Language.Resources.Language.Time_Time; } }
            
            public static string MallMonthlyReportViewer_to1 { get { return Language.Resources.Language.Others_to1; } }
            
            public static string MallMonthlyReportViewer_Test { get { return Language.Resources.Language.Others_Test; } }
            
            /// <summary>
            /// The report section headings here and below read the Title_ category, while
            /// MonthlyTrend reads Trend_MonthlyTrend.
            /// </summary>
            public static string MallMonthlyReportViewer_ShoppingMallOverview { get { return Language.Resources.Language.Title_ShoppingMallOverview; } }
            
            public static string MallMonthlyReportViewer_MonthlyTrafficCounters { get { return Language.Resources.Language.Title_MonthlyTrafficCounters; } }
            
            public static string MallMonthlyReportViewer_MonthlyTrafficCorridors { get { return Language.Resources.Language.Title_MonthlyTrafficCorridors; } }
            
            public static string MallMonthlyReportViewer_TotalVisitors { get { return Language.Resources.Language.Metrics_TotalVisitors; } }
            
            public static string MallMonthlyReportViewer_VisitDuration { get { return Language.Resources.Language.Metrics_VisitDuration; } }
            
            public static string MallMonthlyReportViewer_BusiestCounter { get { return Language.Resources.Language.Others_BusiestCounter; } }
            
            /// <summary>
            /// The property is spelled BusiestCorrider while its key is Others_BusiestCorridor, so
            /// a search by one spelling will not find the other.
            /// </summary>
            public static string MallMonthlyReportViewer_BusiestCorrider { get { return Language.Resources.Language.Others_BusiestCorridor; } }
            
            /// <summary>
            /// Reads Others_Counter, the same key ControlPanelSettingPage_Counter reads.
            /// </summary>
            public static string MallMonthlyReportViewer_Counter { get { return Language.Resources.Language.Others_Counter; } }
            
            public static string MallMonthlyReportViewer_Rank { get { return Language.Resources.Language.Ranking_Rank; } }
            
            public static string MallMonthlyReportViewer_ChangesPercentage { get { return Language.Resources.Language.Metrics_ChangesPercentage; } }
            
            public static string MallMonthlyReportViewer_MallMonthlyReport { get { return Language.Resources.Language.Title_MallMonthlyReport; } }
            
            public static string MallMonthlyReportViewer_SelectMonth { get { return Language.Resources.Language.Others_SelectMonth; } }
            
            public static string MallMonthlyReportViewer_GeneratePDF { get { return Language.Resources.Language.Others_GeneratePDF; } }
            
            public static string MallMonthlyReportViewer_GenerateCSV { get { return Language.Resources.Language.Others_GenerateCSV; } }
            
            public static string MallMonthlyReportViewer_Next { get { return Language.Resources.Language.Others_Next; } }
            
            public static string MallMonthlyReportViewer_Previous { get { return Language.Resources.Language.Others_Previous; } }
            
            public static string MallMonthlyReportViewer_MonthlyOverview { get { return Language.Resources.Language.Title_MonthlyOverview; } }
            
            /// <summary>
            /// The Tooltip_ properties read Tooltips_MallMonthly… keys; the area tag tooltip
            /// further down is named Tooltip_MonthlyDataPerAreaTag but reads
            /// Tooltips_MallMonthlyAreaTag.
            /// </summary>
            public static string MallMonthlyReportViewer_Tooltip_MonthlyOverview { get { return Language.Resources.Language.Tooltips_MallMonthlyOverview; } }
            
            public static string MallMonthlyReportViewer_ReturningCustomer { get { return Language.Resources.Language.Metrics_ReturningCustomer; } }
            
            public static string MallMonthlyReportViewer_PeakDate { get { return Language.Resources.Language.Others_PeakDate; } }
            
            public static string MallMonthlyReportViewer_MonthlyTrend { get { return Language.Resources.Language.Trend_MonthlyTrend; } }
            
            public static string MallMonthlyReportViewer_Tooltip_MonthlyTrend { get { return Language.Resources.Language.Tooltips_MallMonthlyTrend; } }
            
            public static string MallMonthlyReportViewer_MonthlyDataPerAreaTag { get { return Language.Resources.Language.Title_MonthlyDataPerAreaTag; } }
            
            public static string MallMonthlyReportViewer_Tooltip_MonthlyDataPerAreaTag { get { return Language.Resources.Language.Tooltips_MallMonthlyAreaTag; } }
            
            public static string MallMonthlyReportViewer_AreaTag { get { return Language.Resources.Language.Metrics_AreaTag; } }
            
            /// <summary>
            /// The two comparison-period labels read Metrics_ keys; this class only supplies their
            /// text and computes no period itself.
            /// </summary>
            public static string MallMonthlyReportViewer_Last12Months { get { return Language.Resources.Language.Metrics_Last12Months; } }
            
            public static string MallMonthlyReportViewer_LastYearSameMonth { get { return Language.Resources.Language.Metrics_LastYearSameMonth; } }
    }
}
