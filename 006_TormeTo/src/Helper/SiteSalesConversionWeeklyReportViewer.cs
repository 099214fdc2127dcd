/*
 * Supplies the display texts for the weekly site sales conversion report view as read-only static
 * properties, each getter forwarding to one property of Language.Resources.Language. Nothing is
 * stored: each read performs the lookup again, so the returned text is whatever that resource
 * property yields at the time of the read. Members may be read in any order without
 * initialisation. Beyond the weekday names and email form texts it shares with the daily report
 * class, it adds short day names, trend and tooltip labels, and texts named for ranks, ranges and
 * highest or lowest values.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Declared static, so it cannot be instantiated or hold instance fields. A new label is one
    /// more property whose getter returns the matching resource property.
    /// </summary>
    public static class SiteSalesConversionWeeklyReportViewer
    {
        /// <summary>
        /// Short day names come from the Day_ keys with three-letter suffixes: Mon, Tue, Wed, Thu,
        /// Fri, Sat and Sun. These are separate resource properties from the full names such as
        /// Day_Monday, so editing one form leaves the other unchanged.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_Mon { get { return Language.Resources.Language.Day_Mon; } }
        public static string SiteSalesConversionWeeklyReportViewer_To { get { return Language.Resources.Language.Others_To; } }
        public static string SiteSalesConversionWeeklyReportViewer_Email { get { return Language.Resources.Language.Others_Email; } }
        public static string SiteSalesConversionWeeklyReportViewer_Week { get { return Language.Resources.Language.Others_Week; } }
        public static string SiteSalesConversionWeeklyReportViewer_Friday { get { return Language.Resources.Language.Day_Friday; } }
        /// <summary>
        /// This member name mirrors
        /// ErrorMessage_Salesdatahastobeprovidedinordertogeneratethisreport word for word. It
        /// appears only in this weekly class, not in the daily one.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_Salesdatahastobeprovidedinordertogeneratethisreport { get { return Language.Resources.Language.ErrorMessage_Salesdatahastobeprovidedinordertogeneratethisreport; } }
        /// <summary>
        /// The three trend labels, WeeklyTrend here plus MonthlyTrend and DailyTrend below, read
        /// Trend_ keys. DailyTrend reads the same key as the daily report class, and each trend
        /// label has a separate tooltip member near the end of the class.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_WeeklyTrend { get { return Language.Resources.Language.Trend_WeeklyTrend; } }
        public static string SiteSalesConversionWeeklyReportViewer_Day { get { return Language.Resources.Language.Day_Day; } }
        public static string SiteSalesConversionWeeklyReportViewer_Weekdays { get { return Language.Resources.Language.Day_Weekdays; } }
        public static string SiteSalesConversionWeeklyReportViewer_Subjectcannotbeempty { get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; } }
        public static string SiteSalesConversionWeeklyReportViewer_Wednesday { get { return Language.Resources.Language.Day_Wednesday; } }
        public static string SiteSalesConversionWeeklyReportViewer_SentFailed { get { return Language.Resources.Language.ErrorMessage_SentFailed; } }
        public static string SiteSalesConversionWeeklyReportViewer_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string SiteSalesConversionWeeklyReportViewer_Messagenotsent { get { return Language.Resources.Language.ErrorMessage_Messagenotsent; } }
        public static string SiteSalesConversionWeeklyReportViewer_MonthlyTrend { get { return Language.Resources.Language.Trend_MonthlyTrend; } }
        public static string SiteSalesConversionWeeklyReportViewer_Sat { get { return Language.Resources.Language.Day_Sat; } }
        public static string SiteSalesConversionWeeklyReportViewer_NoofVisitor { get { return Language.Resources.Language.Metrics_NoofVisitor; } }
        public static string SiteSalesConversionWeeklyReportViewer_Sun { get { return Language.Resources.Language.Day_Sun; } }
        public static string SiteSalesConversionWeeklyReportViewer_Wed { get { return Language.Resources.Language.Day_Wed; } }
        /// <summary>
        /// CloseonWeekends and CloseonWeekdays read two different Message_ keys and are not derived
        /// from each other. Weekends itself comes from the Date_ group, while Weekdays comes from
        /// the Day_ group.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_CloseonWeekends { get { return Language.Resources.Language.Message_CloseonWeekends; } }
        public static string SiteSalesConversionWeeklyReportViewer_Hour { get { return Language.Resources.Language.Time_Hour; } }
        public static string SiteSalesConversionWeeklyReportViewer_LastWeek { get { return Language.Resources.Language.Date_LastWeek; } }
        public static string SiteSalesConversionWeeklyReportViewer_Emailwillbereceiveshortly { get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; } }
        public static string SiteSalesConversionWeeklyReportViewer_AllCounters { get { return Language.Resources.Language.Others_AllCounters; } }
        public static string SiteSalesConversionWeeklyReportViewer_CloseonWeekdays { get { return Language.Resources.Language.Message_CloseonWeekdays; } }
        /// <summary>
        /// TurnInRatepercent uses a lowercase p in the member but reads Metrics_TurnInRatePercent.
        /// The daily class has a member with the same suffix reading the same key, and TurnInRate
        /// further down reads a separate key.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_TurnInRatepercent { get { return Language.Resources.Language.Metrics_TurnInRatePercent; } }
        public static string SiteSalesConversionWeeklyReportViewer_NoChanges { get { return Language.Resources.Language.Message_NoChanges; } }
        public static string SiteSalesConversionWeeklyReportViewer_Tue { get { return Language.Resources.Language.Day_Tue; } }
        public static string SiteSalesConversionWeeklyReportViewer_Thursday { get { return Language.Resources.Language.Day_Thursday; } }
        public static string SiteSalesConversionWeeklyReportViewer_Send { get { return Language.Resources.Language.Others_Send; } }
        public static string SiteSalesConversionWeeklyReportViewer_Saturday { get { return Language.Resources.Language.Day_Saturday; } }
        public static string SiteSalesConversionWeeklyReportViewer_DailyTrend { get { return Language.Resources.Language.Trend_DailyTrend; } }
        public static string SiteSalesConversionWeeklyReportViewer_Emailaddressisempty { get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; } }
        public static string SiteSalesConversionWeeklyReportViewer_Body { get { return Language.Resources.Language.Others_Body; } }
        public static string SiteSalesConversionWeeklyReportViewer_SalesConversion { get { return Language.Resources.Language.Metrics_SalesConversion; } }
        public static string SiteSalesConversionWeeklyReportViewer_Fri { get { return Language.Resources.Language.Day_Fri; } }
        public static string SiteSalesConversionWeeklyReportViewer_Total { get { return Language.Resources.Language.Others_Total; } }
        public static string SiteSalesConversionWeeklyReportViewer_Thu { get { return Language.Resources.Language.Day_Thu; } }
        public static string SiteSalesConversionWeeklyReportViewer_PDF { get { return Language.Resources.Language.Others_PDF; } }
        public static string SiteSalesConversionWeeklyReportViewer_Sunday { get { return Language.Resources.Language.Day_Sunday; } }
        public static string SiteSalesConversionWeeklyReportViewer_OutsideTraffic { get { return Language.Resources.Language.Metrics_OutsideTraffic; } }
        public static string SiteSalesConversionWeeklyReportViewer_Weekends { get { return Language.Resources.Language.Date_Weekends; } }
        public static string SiteSalesConversionWeeklyReportViewer_EmailSent { get { return Language.Resources.Language.Message_EmailSent; } }
        public static string SiteSalesConversionWeeklyReportViewer_Subject { get { return Language.Resources.Language.Others_Subject; } }
        public static string SiteSalesConversionWeeklyReportViewer_Generate { get { return Language.Resources.Language.Others_Generate; } }
        public static string SiteSalesConversionWeeklyReportViewer_ReportPeriod { get { return Language.Resources.Language.Others_ReportPeriod; } }
        /// <summary>
        /// SalesVolume and TransactionCount exist only in this class. The daily class reads
        /// Metrics_TransactionQuantity instead, so the two reports use different keys for their
        /// transaction labels.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_SalesVolume { get { return Language.Resources.Language.Metrics_SalesVolume; } }
        public static string SiteSalesConversionWeeklyReportViewer_Export { get { return Language.Resources.Language.Others_Export; } }
        public static string SiteSalesConversionWeeklyReportViewer_Monday { get { return Language.Resources.Language.Day_Monday; } }
        public static string SiteSalesConversionWeeklyReportViewer_Nodataduetocounteroffline { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }
        public static string SiteSalesConversionWeeklyReportViewer_Conversion { get { return Language.Resources.Language.Others_Conversion; } }
        /// <summary>
        /// StoreSalesConversionReport reads ReportName_StoreSalesConversionReport, the same key the
        /// daily class exposes as SalesConversionDailyReport. The weekly title is read separately,
        /// through SiteSalesConversionWeeklyReport, from Title_SiteSalesConversionWeeklyReport.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_StoreSalesConversionReport { get { return Language.Resources.Language.ReportName_StoreSalesConversionReport; } }
        public static string SiteSalesConversionWeeklyReportViewer_SetuprecurringEmail { get { return Language.Resources.Language.Message_SetuprecurringEmail; } }
        public static string SiteSalesConversionWeeklyReportViewer_Tuesday { get { return Language.Resources.Language.Day_Tuesday; } }
        public static string SiteSalesConversionWeeklyReportViewer_to1 { get { return Language.Resources.Language.Others_to1; } }
        public static string SiteSalesConversionWeeklyReportViewer_Test { get { return Language.Resources.Language.Others_Test; } }
        public static string SiteSalesConversionWeeklyReportViewer_Month { get { return Language.Resources.Language.Date_Month; } }
        /// <summary>
        /// StoreSalesConversion reads Metrics_StoreSalesConversion, which is a different key from
        /// the one SalesConversion reads (Metrics_SalesConversion). The two are not interchangeable
        /// when a label is moved.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_StoreSalesConversion { get { return Language.Resources.Language.Metrics_StoreSalesConversion; } }
        public static string SiteSalesConversionWeeklyReportViewer_TransactionCount { get { return Language.Resources.Language.Metrics_TransactionCount; } }
        public static string SiteSalesConversionWeeklyReportViewer_BestPerformDay { get { return Language.Resources.Language.Message_BestPerformDay; } }
        public static string SiteSalesConversionWeeklyReportViewer_ThisWeek { get { return Language.Resources.Language.Date_ThisWeek; } }
        public static string SiteSalesConversionWeeklyReportViewer_Changes { get { return Language.Resources.Language.Others_Changes; } }
        public static string SiteSalesConversionWeeklyReportViewer_ErrorReasonSalesConversion { get { return Language.Resources.Language.ErrorMessage_ErrorReasonSalesConversion; } }
        public static string SiteSalesConversionWeeklyReportViewer_VisitorProfile { get { return Language.Resources.Language.Metrics_VisitorProfile; } }
        public static string SiteSalesConversionWeeklyReportViewer_LeagueStatistics { get { return Language.Resources.Language.Message_LeagueStatistics; } }
        public static string SiteSalesConversionWeeklyReportViewer_TurnInRate { get { return Language.Resources.Language.Metrics_TurnInRate; } }
        /// <summary>
        /// VisitorCount reads Metrics_VisitorCount, while the daily class has VisitorCounts reading
        /// Metrics_VisitorCounts. The singular and plural are separate resource properties.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_VisitorCount { get { return Language.Resources.Language.Metrics_VisitorCount; } }
        public static string SiteSalesConversionWeeklyReportViewer_Note { get { return Language.Resources.Language.Others_Note; } }
        public static string SiteSalesConversionWeeklyReportViewer_VarienceVersusLastWeek { get { return Language.Resources.Language.Message_VarienceVersusLastWeek; } }
        public static string SiteSalesConversionWeeklyReportViewer_WeeklyConversion { get { return Language.Resources.Language.Message_WeeklyConversion; } }
        /// <summary>
        /// Company, ThisStore, CoRank, Range, Average, Lowest and Highest all read Others_ keys
        /// whose names match the member suffixes, so each can be traced to its resource by name
        /// alone.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_Company { get { return Language.Resources.Language.Others_Company; } }
        public static string SiteSalesConversionWeeklyReportViewer_ThisStore { get { return Language.Resources.Language.Others_ThisStore; } }
        public static string SiteSalesConversionWeeklyReportViewer_CoRank { get { return Language.Resources.Language.Others_CoRank; } }
        public static string SiteSalesConversionWeeklyReportViewer_Range { get { return Language.Resources.Language.Others_Range; } }
        public static string SiteSalesConversionWeeklyReportViewer_Average { get { return Language.Resources.Language.Others_Average; } }
        public static string SiteSalesConversionWeeklyReportViewer_Lowest { get { return Language.Resources.Language.Others_Lowest; } }
        public static string SiteSalesConversionWeeklyReportViewer_Highest { get { return Language.Resources.Language.Others_Highest; } }
        /// <summary>
        /// TitleTooltip reads Tooltips_SiteWeeklySalesConversionTitle. The daily class calls its
        /// tooltip member ReportTooltip, so the two cannot be found by one common suffix.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_TitleTooltip { get { return Language.Resources.Language.Tooltips_SiteWeeklySalesConversionTitle; } }
        public static string SiteSalesConversionWeeklyReportViewer_NoDataDueToDayOff { get { return Language.Resources.Language.Message_NoDataDueToDayOff; } }
        public static string SiteSalesConversionWeeklyReportViewer_Noinformationisavailable { get { return Language.Resources.Language.ErrorMessage_Noinformationisavailable; } }
        public static string SiteSalesConversionWeeklyReportViewer_NoDataYet { get { return Language.Resources.Language.ErrorMessage_NoDataYet; } }
        /// <summary>
        /// The key has no group prefix, unlike the ErrorMessage_ texts around it, so a search by
        /// prefix will not find it.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_MallMonthlyDataErrorText { get { return Language.Resources.Language.MallMonthlyDataErrorText; } }
        public static string SiteSalesConversionWeeklyReportViewer_GeneratePDF { get { return Language.Resources.Language.Others_GeneratePDF; } }
        public static string SiteSalesConversionWeeklyReportViewer_GenerateCSV { get { return Language.Resources.Language.Others_GenerateCSV; } }
        public static string SiteSalesConversionWeeklyReportViewer_Previous { get { return Language.Resources.Language.Others_Previous; } }
        public static string SiteSalesConversionWeeklyReportViewer_Next { get { return Language.Resources.Language.Others_Next; } }
        /// <summary>
        /// The suffix repeats the class name, giving the doubled member name. It reads from the
        /// Title_ group, which no other member in either class uses.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_SiteSalesConversionWeeklyReport { get { return Language.Resources.Language.Title_SiteSalesConversionWeeklyReport; } }
        public static string SiteSalesConversionWeeklyReportViewer_ReportIsNotAvailable { get { return Language.Resources.Language.Others_ReportIsNotAvailable; } }
        /// <summary>
        /// The four Tooltip_ members read Tooltips_SalesConversion keys for the monthly, weekly and
        /// daily trends and the visitor profile. Each pairs with the plain label of the same
        /// suffix, such as MonthlyTrend or VisitorProfile, which reads a separate Trend_ or
        /// Metrics_ key.
        /// </summary>
        public static string SiteSalesConversionWeeklyReportViewer_Tooltip_MonthlyTrend { get { return Language.Resources.Language.Tooltips_SalesConversionMonthlyTrend; } }
        public static string SiteSalesConversionWeeklyReportViewer_Tooltip_WeeklyTrend { get { return Language.Resources.Language.Tooltips_SalesConversionWeeklyTrend; } }
        public static string SiteSalesConversionWeeklyReportViewer_Tooltip_DailyTrend { get { return Language.Resources.Language.Tooltips_SalesConversionDailyTrend; } }
        public static string SiteSalesConversionWeeklyReportViewer_Tooltip_VisitorProfile { get { return Language.Resources.Language.Tooltips_SalesConversionVisitorProfile; } }
    }
}
