/*
 * Exposes the display strings of the company-wide weekly report as static read-only properties,
 * each forwarding to a member of Language.Resources.Language under a name with a report-specific
 * prefix. No state is held: every getter is expression-bodied, so the target member is read again
 * on each access and not captured once when the class is first touched. Callers need no setup and
 * no call order, because reading a property is the whole interaction.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// The class is static, so it cannot be instantiated and has no setters. To add a string, add
    /// another forwarding property. Each target is reached by direct member access rather than by a
    /// string key, so a target that is renamed or removed breaks the build instead of failing at
    /// runtime. The targets are grouped by prefix (Time_, Day_, Others_, Metrics_, Message_,
    /// Ranking_, Trend_, Tooltips_, ErrorMessage_, Formula_, ReportName_, Date_, Title_). The
    /// wrapper names drop that prefix, so the group cannot be told from the wrapper name alone.
    /// </summary>
    public static class NewCompanyWideWeeklyStandardReport
    {
        /// <summary>
        /// There is no caching and no fallback here: the getter returns exactly what the target
        /// returns on that read, including null. If the target's value depends on the current
        /// culture, a culture change shows up on the next read without restarting anything.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_Hour => Language.Resources.Language.Time_Hour;
        /// <summary>
        /// Short and full day names are separate targets: this maps to Day_Mon, while
        /// NewCompanyWideWeeklyStandardReport_Monday maps to Day_Monday. All seven short forms (Mon
        /// to Sun) and all seven full forms (Monday to Sunday) are present. Changing one form
        /// leaves the other untouched.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_Mon => Language.Resources.Language.Day_Mon;
        public static string NewCompanyWideWeeklyStandardReport_Week => Language.Resources.Language.Others_Week;
        public static string NewCompanyWideWeeklyStandardReport_Email => Language.Resources.Language.Others_Email;
        /// <summary>
        /// This and NewCompanyWideWeeklyStandardReport_to1 read two distinct targets, Others_To and
        /// Others_to1. Editing one does not change the other.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_To => Language.Resources.Language.Others_To;
        public static string NewCompanyWideWeeklyStandardReport_Visitor => Language.Resources.Language.Metrics_Visitor;
        public static string NewCompanyWideWeeklyStandardReport_Apply => Language.Resources.Language.Others_Apply;
        public static string NewCompanyWideWeeklyStandardReport_Region => Language.Resources.Language.Others_Region;
        public static string NewCompanyWideWeeklyStandardReport_SelectWeek => Language.Resources.Language.Message_SelectWeek;
        /// <summary>
        /// The wrapper name is singular but the target is the plural Others_Options. A search for
        /// the target by wrapper name needs that extra letter.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_Option => Language.Resources.Language.Others_Options;
        /// <summary>
        /// There are two different "ten best" strings. This one reads
        /// Ranking_tenbestperformingstores, and
        /// NewCompanyWideWeeklyStandardReport_10BestPerformingStores reads
        /// Title_10BestPerformingStores. The worst-performing pair is split the same way.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_tenbestperformingstores => Language.Resources.Language.Ranking_tenbestperformingstores;
        public static string NewCompanyWideWeeklyStandardReport_Friday => Language.Resources.Language.Day_Friday;
        public static string NewCompanyWideWeeklyStandardReport_WeeklyTrend => Language.Resources.Language.Trend_WeeklyTrend;
        /// <summary>
        /// The Monday-to-Friday and Saturday-and-Sunday tooltip texts come as separate properties
        /// for each metric (passing traffic, hourly visitors, percent of visitors, spending
        /// visitors). A change to one period's wording has to be repeated on its counterpart if
        /// both should match.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_AveragenumberofpeoplepassingMondaytoFriday => Language.Resources.Language.Tooltips_AveragenumberofpeoplepassingMondaytoFriday;
        public static string NewCompanyWideWeeklyStandardReport_Day => Language.Resources.Language.Day_Day;
        public static string NewCompanyWideWeeklyStandardReport_Weekdays => Language.Resources.Language.Day_Weekdays;
        /// <summary>
        /// The validation and failure texts (Subjectcannotbeempty, SentFailed, Messagenotsent,
        /// Emailaddressisempty) come from the ErrorMessage_ group. The success texts EmailSent and
        /// Emailwillbereceiveshortly come from Message_ instead.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_Subjectcannotbeempty => Language.Resources.Language.ErrorMessage_Subjectcannotbeempty;
        public static string NewCompanyWideWeeklyStandardReport_HourlyAverageOfOutsideTraffic => Language.Resources.Language.Tooltips_HourlyAverageOfOutsideTraffic;
        public static string NewCompanyWideWeeklyStandardReport_FootfallPerRegion => Language.Resources.Language.Metrics_FootfallPerRegion;
        public static string NewCompanyWideWeeklyStandardReport_AveragenumberofpeoplepassingSaturdayandSunday => Language.Resources.Language.Tooltips_AveragenumberofpeoplepassingSaturdayandSunday;
        public static string NewCompanyWideWeeklyStandardReport_LastYearReturningRate => Language.Resources.Language.Metrics_LastYearReturningRate;
        public static string NewCompanyWideWeeklyStandardReport_Wednesday => Language.Resources.Language.Day_Wednesday;
        public static string NewCompanyWideWeeklyStandardReport_ThisYearReturningRate => Language.Resources.Language.Metrics_ThisYearReturningRate;
        /// <summary>
        /// Reads ErrorMessage_SentFailed, which is a different target from Messagenotsent. The two
        /// are not aliases.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_SentFailed => Language.Resources.Language.ErrorMessage_SentFailed;
        public static string NewCompanyWideWeeklyStandardReport_TrafficProfile => Language.Resources.Language.Metrics_TrafficProfile;
        public static string NewCompanyWideWeeklyStandardReport_AverageHourlyNumberOfVisitorsInWeekdaysAndWeekends => Language.Resources.Language.Tooltips_AverageHourlyNumberOfVisitorsInWeekdaysAndWeekends;
        public static string NewCompanyWideWeeklyStandardReport_Totalvisitorsforeachweekoftheyear => Language.Resources.Language.Tooltips_Totalvisitorsforeachweekoftheyear;
        public static string NewCompanyWideWeeklyStandardReport_Averagetimeofvisitinminutes => Language.Resources.Language.Tooltips_Averagetimeofvisitinminutes;
        public static string NewCompanyWideWeeklyStandardReport_BranchesCompareWithLastWeek => Language.Resources.Language.Tooltips_BranchesCompareWithLastWeek;
        public static string NewCompanyWideWeeklyStandardReport_Cancel => Language.Resources.Language.Others_Cancel;
        public static string NewCompanyWideWeeklyStandardReport_Messagenotsent => Language.Resources.Language.ErrorMessage_Messagenotsent;
        /// <summary>
        /// The target carries the group prefix twice (Formula_Formula_), while the wrapper keeps
        /// only one "Formula_" after its own prefix. Swapping the wrapper prefix for a group prefix
        /// therefore does not give the target name. The same holds for the Formula_ property
        /// further down.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_Formula_NumberOfNewVisitorsDivideByTotalNumberOfWifiDevices => Language.Resources.Language.Formula_Formula_NumberOfNewVisitorsDivideByTotalNumberOfWifiDevices;
        public static string NewCompanyWideWeeklyStandardReport_VisitorCounts => Language.Resources.Language.Metrics_VisitorCounts;
        public static string NewCompanyWideWeeklyStandardReport_TotalVisitors => Language.Resources.Language.Metrics_TotalVisitors;
        public static string NewCompanyWideWeeklyStandardReport_Noinformationisavailable => Language.Resources.Language.Message_Noinformationisavailable;
        public static string NewCompanyWideWeeklyStandardReport_MonthlyTrend => Language.Resources.Language.Trend_MonthlyTrend;
        /// <summary>
        /// Minutes appear as two targets: Time_minutes here and Time_min for
        /// NewCompanyWideWeeklyStandardReport_min. They can hold different text.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_minutes => Language.Resources.Language.Time_minutes;
        public static string NewCompanyWideWeeklyStandardReport_spendingvisitorsforeachweek => Language.Resources.Language.Tooltips_spendingvisitorsforeachweek;
        /// <summary>
        /// Despite sitting among the visit-duration strings, this target belongs to the Formula_
        /// group, not Tooltips_.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_WeeklyCompanyVisitDurationTT => Language.Resources.Language.Formula_WeeklyCompanyVisitDurationTT;
        public static string NewCompanyWideWeeklyStandardReport_Sat => Language.Resources.Language.Day_Sat;
        /// <summary>
        /// The report title reads ReportName_CompanyWideWeeklyReport. Its tooltip is a separate
        /// property that reads Tooltips_CompanyWideWeeklyReportTitle.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_CompanyWideWeeklyReport => Language.Resources.Language.ReportName_CompanyWideWeeklyReport;
        public static string NewCompanyWideWeeklyStandardReport_NoofVisitor => Language.Resources.Language.Metrics_NoofVisitor;
        public static string NewCompanyWideWeeklyStandardReport_BranchlocationandFootfallcounting => Language.Resources.Language.Message_BranchlocationandFootfallcounting;
        public static string NewCompanyWideWeeklyStandardReport_Sun => Language.Resources.Language.Day_Sun;
        public static string NewCompanyWideWeeklyStandardReport_Totalvisitorsforeachmonthoftheyear => Language.Resources.Language.Tooltips_Totalvisitorsforeachmonthoftheyear;
        public static string NewCompanyWideWeeklyStandardReport_Wed => Language.Resources.Language.Day_Wed;
        public static string NewCompanyWideWeeklyStandardReport_CloseonWeekends => Language.Resources.Language.Message_CloseonWeekends;
        public static string NewCompanyWideWeeklyStandardReport_ThisWeek => Language.Resources.Language.Date_ThisWeek;
        /// <summary>
        /// Visit duration has several sources. This reads Time_AverageVisitDurationmins.
        /// NewCompanyWideWeeklyStandardReport_AverageVisitDuration and _VisitDuration read Metrics_
        /// targets, and _VisitDurationTooltips reads Tooltips_VisitDuration.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_AverageVisitDurationmins => Language.Resources.Language.Time_AverageVisitDurationmins;
        public static string NewCompanyWideWeeklyStandardReport_RevenuePerVisitor => Language.Resources.Language.Metrics_RevenuePerVisitor;
        public static string NewCompanyWideWeeklyStandardReport_TotalUniqueWiFiDetected => Language.Resources.Language.Tooltips_TotalUniqueWiFiDetected;
        public static string NewCompanyWideWeeklyStandardReport_Dailypercentofspendingvisitors => Language.Resources.Language.Tooltips_Dailypercentofspendingvisitors;
        /// <summary>
        /// The drop and rise labels come from different groups: this reads Message_HighestDrop,
        /// while NewCompanyWideWeeklyStandardReport_HighestRise reads Ranking_HighestRise.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_HighestDrop => Language.Resources.Language.Message_HighestDrop;
        public static string NewCompanyWideWeeklyStandardReport_returningcustomerwithinlast7days => Language.Resources.Language.Tooltips_returningcustomerwithinlast7days;
        /// <summary>
        /// The week labels LastWeek and ThisWeek come from Date_.
        /// NewCompanyWideWeeklyStandardReport_ThisWeekAverage comes from Message_ instead.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_LastWeek => Language.Resources.Language.Date_LastWeek;
        public static string NewCompanyWideWeeklyStandardReport_Emailwillbereceiveshortly => Language.Resources.Language.Message_Emailwillbereceiveshortly;
        public static string NewCompanyWideWeeklyStandardReport_WeeklyReportdesignedforheadquatertoshowvisitoranalyticsforallbranches => Language.Resources.Language.Tooltips_WeeklyReportdesignedforheadquatertoshowvisitoranalyticsforallbranches;
        public static string NewCompanyWideWeeklyStandardReport_AverageNoofVisitor => Language.Resources.Language.Metrics_AverageNoofVisitor;
        public static string NewCompanyWideWeeklyStandardReport_CloseonWeekdays => Language.Resources.Language.Message_CloseonWeekdays;
        public static string NewCompanyWideWeeklyStandardReport_PercentageOfNewCustomerAgainstReturningCustomer => Language.Resources.Language.Tooltips_PercentageOfNewCustomerAgainstReturningCustomer;
        public static string NewCompanyWideWeeklyStandardReport_AveragehourlyvisitorsSaturdayandSunday => Language.Resources.Language.Tooltips_AveragehourlyvisitorsSaturdayandSunday;
        /// <summary>
        /// The casing differs between the wrapper (lowercase "percent") and the target
        /// (Metrics_TurnInRatePercent). An exact-case search for one name will not find the other.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_TurnInRatepercent => Language.Resources.Language.Metrics_TurnInRatePercent;
        public static string NewCompanyWideWeeklyStandardReport_AveragepercentofvisitorsMondaytoFriday => Language.Resources.Language.Tooltips_AveragepercentofvisitorsMondaytoFriday;
        public static string NewCompanyWideWeeklyStandardReport_NoChanges => Language.Resources.Language.Others_NoChanges;
        public static string NewCompanyWideWeeklyStandardReport_customerreturninginthepast7days => Language.Resources.Language.Tooltips_customerreturninginthepast7days;
        public static string NewCompanyWideWeeklyStandardReport_Tue => Language.Resources.Language.Day_Tue;
        public static string NewCompanyWideWeeklyStandardReport_NewCustomer => Language.Resources.Language.Metrics_NewCustomer;
        public static string NewCompanyWideWeeklyStandardReport_Averagevisittimeinmins => Language.Resources.Language.Tooltips_Averagevisittimeinmins;
        public static string NewCompanyWideWeeklyStandardReport_Thursday => Language.Resources.Language.Day_Thursday;
        public static string NewCompanyWideWeeklyStandardReport_ReturningRate => Language.Resources.Language.Metrics_ReturningRate;
        public static string NewCompanyWideWeeklyStandardReport_Send => Language.Resources.Language.Others_Send;
        public static string NewCompanyWideWeeklyStandardReport_HourlyAverageOfTurnInRate => Language.Resources.Language.Tooltips_HourlyAverageOfTurnInRate;
        /// <summary>
        /// The turn-in rate strings are spread over several targets. They are Metrics_TurnInRate,
        /// Metrics_TurnInRatePercent, Metrics_AverageTurnInRate, Tooltips_TurnInRate,
        /// Tooltips_HourlyAverageOfTurnInRate, and the Ranking_ highest and lowest entries. Each
        /// one is read independently.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_AverageTurnInRate => Language.Resources.Language.Metrics_AverageTurnInRate;
        public static string NewCompanyWideWeeklyStandardReport_Saturday => Language.Resources.Language.Day_Saturday;
        public static string NewCompanyWideWeeklyStandardReport_DailyTrend => Language.Resources.Language.Trend_DailyTrend;
        public static string NewCompanyWideWeeklyStandardReport_HighestTurnInRate => Language.Resources.Language.Ranking_HighestTurnInRate;
        /// <summary>
        /// Reads Time_min, which is distinct from the Time_minutes target used by
        /// NewCompanyWideWeeklyStandardReport_minutes.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_min => Language.Resources.Language.Time_min;
        public static string NewCompanyWideWeeklyStandardReport_AveragehourlyvisitorsMondaytoFriday => Language.Resources.Language.Tooltips_AveragehourlyvisitorsMondaytoFriday;
        public static string NewCompanyWideWeeklyStandardReport_ReturningCustomer => Language.Resources.Language.Metrics_ReturningCustomer;
        public static string NewCompanyWideWeeklyStandardReport_Emailaddressisempty => Language.Resources.Language.ErrorMessage_Emailaddressisempty;
        public static string NewCompanyWideWeeklyStandardReport_Body => Language.Resources.Language.Others_Body;
        public static string NewCompanyWideWeeklyStandardReport_SalesConversion => Language.Resources.Language.Metrics_SalesConversion;
        /// <summary>
        /// Reads Metrics_AverageVisitDuration. This is not the same target as the Time_ one behind
        /// NewCompanyWideWeeklyStandardReport_AverageVisitDurationmins.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_AverageVisitDuration => Language.Resources.Language.Metrics_AverageVisitDuration;
        public static string NewCompanyWideWeeklyStandardReport_HourlyaveragepercentofspendingvisitorsforSaturdayandSunday => Language.Resources.Language.Tooltips_HourlyaveragepercentofspendingvisitorsforSaturdayandSunday;
        public static string NewCompanyWideWeeklyStandardReport_Fri => Language.Resources.Language.Day_Fri;
        public static string NewCompanyWideWeeklyStandardReport_moneyspendingvisitorsforeachweek => Language.Resources.Language.Tooltips_moneyspendingvisitorsforeachweek;
        public static string NewCompanyWideWeeklyStandardReport_HourlyTrend => Language.Resources.Language.Trend_HourlyTrend;
        public static string NewCompanyWideWeeklyStandardReport_Changes => Language.Resources.Language.Others_Changes;
        public static string NewCompanyWideWeeklyStandardReport_Thu => Language.Resources.Language.Day_Thu;
        public static string NewCompanyWideWeeklyStandardReport_PDF => Language.Resources.Language.Others_PDF;
        public static string NewCompanyWideWeeklyStandardReport_Sunday => Language.Resources.Language.Day_Sunday;
        public static string NewCompanyWideWeeklyStandardReport_spendingvisitorsforeachhour => Language.Resources.Language.Tooltips_spendingvisitorsforeachhour;
        public static string NewCompanyWideWeeklyStandardReport_Totalpercentageofvisitorscominginfromoutsideinthemonth => Language.Resources.Language.Tooltips_Totalpercentageofvisitorscominginfromoutsideinthemonth;
        public static string NewCompanyWideWeeklyStandardReport_Monthlypercentofspendingvisitors => Language.Resources.Language.Tooltips_Monthlypercentofspendingvisitors;
        /// <summary>
        /// Reads from the Ranking_ group, unlike its counterpart HighestDrop, which reads
        /// Message_HighestDrop.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_HighestRise => Language.Resources.Language.Ranking_HighestRise;
        public static string NewCompanyWideWeeklyStandardReport_ViewReport => Language.Resources.Language.Message_ViewReport;
        /// <summary>
        /// The target again has the doubled Formula_Formula_ prefix, so the wrapper name and the
        /// target name differ by more than the group prefix.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_Formula_TotalInDivideByOutsideTrafficWithinOperatingHourPlusTotalIn => Language.Resources.Language.Formula_Formula_TotalInDivideByOutsideTrafficWithinOperatingHourPlusTotalIn;
        public static string NewCompanyWideWeeklyStandardReport_OutsideTraffic => Language.Resources.Language.Metrics_OutsideTraffic;
        public static string NewCompanyWideWeeklyStandardReport_Branches => Language.Resources.Language.Others_Branches;
        public static string NewCompanyWideWeeklyStandardReport_tenworstperformingstores => Language.Resources.Language.Ranking_tenworstperformingstores;
        public static string NewCompanyWideWeeklyStandardReport_Weekends => Language.Resources.Language.Day_Weekends;
        public static string NewCompanyWideWeeklyStandardReport_EmailSent => Language.Resources.Language.Message_EmailSent;

        /// <summary>
        /// The outside-traffic strings come from three targets: Metrics_AverageOutsideTraffic here,
        /// Metrics_OutsideTraffic, and the tooltip Tooltips_HourlyAverageOfOutsideTraffic. Each one
        /// is read separately.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_AverageOutsideTraffic =>
            Language.Resources.Language.Metrics_AverageOutsideTraffic;
        /// <summary>
        /// Subject and Body both read from the Others_ group, and the matching empty-subject text
        /// comes from ErrorMessage_Subjectcannotbeempty.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_Subject => Language.Resources.Language.Others_Subject;
        public static string NewCompanyWideWeeklyStandardReport_Rank => Language.Resources.Language.Ranking_Rank;
        public static string NewCompanyWideWeeklyStandardReport_AveragepercentofvisitorsSaturdayandSunday => Language.Resources.Language.Tooltips_AveragepercentofvisitorsSaturdayandSunday;
        public static string NewCompanyWideWeeklyStandardReport_Generate => Language.Resources.Language.Others_Generate;
        public static string NewCompanyWideWeeklyStandardReport_Totalvisitorsforeachday => Language.Resources.Language.Tooltips_Totalvisitorsforeachday;
        public static string NewCompanyWideWeeklyStandardReport_ReportPeriod => Language.Resources.Language.Message_ReportPeriod;
        public static string NewCompanyWideWeeklyStandardReport_SalesVolume => Language.Resources.Language.Metrics_SalesVolume;
        public static string NewCompanyWideWeeklyStandardReport_Totalvisitorsofthehoursforeachdayoftheselectedweek => Language.Resources.Language.Tooltips_Totalvisitorsofthehoursforeachdayoftheselectedweek;
        /// <summary>
        /// This reads Metrics_TurnInRate. The percent form, the average form and the tooltip form
        /// are separate properties reading separate targets.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_TurnInRate => Language.Resources.Language.Metrics_TurnInRate;
        public static string NewCompanyWideWeeklyStandardReport_Export => Language.Resources.Language.Others_Export;
        /// <summary>
        /// Reads the full-name target Day_Monday, which is distinct from Day_Mon behind
        /// NewCompanyWideWeeklyStandardReport_Mon.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_Monday => Language.Resources.Language.Day_Monday;
        /// <summary>
        /// The spelling "precent" is carried over unchanged from the target
        /// Metrics_ReturningRateprecent. Correcting it in only one place breaks the match between
        /// wrapper and target names.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_ReturningRateprecent => Language.Resources.Language.Metrics_ReturningRateprecent;
        public static string NewCompanyWideWeeklyStandardReport_NewVisitors => Language.Resources.Language.Metrics_NewVisitors;
        public static string NewCompanyWideWeeklyStandardReport_VisitDuration => Language.Resources.Language.Metrics_VisitDuration;
        public static string NewCompanyWideWeeklyStandardReport_ThisWeekAverage => Language.Resources.Language.Message_ThisWeekAverage;
        public static string NewCompanyWideWeeklyStandardReport_Dailypercentageofreturningcustomerforthisweek => Language.Resources.Language.Tooltips_Dailypercentageofreturningcustomerforthisweek;
        public static string NewCompanyWideWeeklyStandardReport_Monthlyofrevenuepervisitor => Language.Resources.Language.Tooltips_Monthlyofrevenuepervisitor;
        public static string NewCompanyWideWeeklyStandardReport_Conversion => Language.Resources.Language.Others_Conversion;
        public static string NewCompanyWideWeeklyStandardReport_LowestTurnInRate => Language.Resources.Language.Ranking_LowestTurnInRate;
        public static string NewCompanyWideWeeklyStandardReport_Numberofpeoplepassingbyhourlyofeachdayforthepreviousweek => Language.Resources.Language.Tooltips_Numberofpeoplepassingbyhourlyofeachdayforthepreviousweek;
        public static string NewCompanyWideWeeklyStandardReport_SetuprecurringEmail => Language.Resources.Language.Message_SetuprecurringEmail;
        public static string NewCompanyWideWeeklyStandardReport_Tuesday => Language.Resources.Language.Day_Tuesday;
        /// <summary>
        /// Reads Others_to1, a separate target from the Others_To used by
        /// NewCompanyWideWeeklyStandardReport_To.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_to1 => Language.Resources.Language.Others_to1;
        public static string NewCompanyWideWeeklyStandardReport_Test => Language.Resources.Language.Others_Test;
        public static string NewCompanyWideWeeklyStandardReport_Average => Language.Resources.Language.Others_Average;
        public static string NewCompanyWideWeeklyStandardReport_Month => Language.Resources.Language.Date_Month;
        public static string NewCompanyWideWeeklyStandardReport_Total => Language.Resources.Language.Others_Total;
        public static string NewCompanyWideWeeklyStandardReport_ThisYear => Language.Resources.Language.Date_ThisYear;
        public static string NewCompanyWideWeeklyStandardReport_LastYear => Language.Resources.Language.Date_LastYear;
        public static string NewCompanyWideWeeklyStandardReport_HourlyaveragepercentofspendingvisitorsfromMondaytoFriday => Language.Resources.Language.Tooltips_HourlyaveragepercentofspendingvisitorsfromMondaytoFriday;
        /// <summary>
        /// The wrapper name ends in "Tooltip" but the target is
        /// Tooltips_CompanyWideWeeklyReportTitle. The wrapper and the target describe the entry
        /// with different words.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_CompanyWideWeeklyReportTooltip => Language.Resources.Language.Tooltips_CompanyWideWeeklyReportTitle;
        /// <summary>
        /// The properties from here through the visitor-count one put "Tooltips" or "Tooltip" as a
        /// suffix on the wrapper, while the target uses Tooltips_ as a prefix. The singular and
        /// plural forms of the suffix are mixed across these properties.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_TurnInRateTooltips => Language.Resources.Language.Tooltips_TurnInRate;
        public static string NewCompanyWideWeeklyStandardReport_VisitDurationTooltips => Language.Resources.Language.Tooltips_VisitDuration;
        public static string NewCompanyWideWeeklyStandardReport_ReturningCustomerTooltips => Language.Resources.Language.Tooltips_ReturningCustomer;
        public static string NewCompanyWideWeeklyStandardReport_VisitorCountTooltip => Language.Resources.Language.Tooltips_VisitorCount;
        /// <summary>
        /// GeneratePDF is its own target, Others_GeneratePDF. It is not built from the separate
        /// Generate and PDF properties, so changing either of those does not alter it.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_GeneratePDF => Language.Resources.Language.Others_GeneratePDF;
        /// <summary>
        /// Reads from the Title_ group and is distinct from the Ranking_ text behind
        /// NewCompanyWideWeeklyStandardReport_tenbestperformingstores.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_10BestPerformingStores =>
            Language.Resources.Language.Title_10BestPerformingStores;
        /// <summary>
        /// Title_ counterpart of the Ranking_tenworstperformingstores target used by
        /// NewCompanyWideWeeklyStandardReport_tenworstperformingstores. The two are read
        /// independently.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_10WorstPerformingStores =>
            Language.Resources.Language.Title_10WorstPerformingStores;
        /// <summary>
        /// The completion text comes from the Message_ group, alongside the other status texts such
        /// as EmailSent.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_GenerateComplete => Language.Resources.Language.Message_GenerateComplete;
        /// <summary>
        /// Reads Others_AllRegionOrSite. This is a separate target from the Others_Region text used
        /// by NewCompanyWideWeeklyStandardReport_Region.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_AllRegionOrSite => Language.Resources.Language.Others_AllRegionOrSite;

        /// <summary>
        /// The period labels Last12Months and LastYearSameMonth come from the Metrics_ group.
        /// LastYear, ThisYear and Month come from Date_, so related period texts live in two
        /// groups.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_Last12Months => Language.Resources.Language.Metrics_Last12Months;
        /// <summary>
        /// Like Last12Months, this reads a Metrics_ target rather than a Date_ one, even though it
        /// names a period.
        /// </summary>
        public static string NewCompanyWideWeeklyStandardReport_LastYearSameMonth => Language.Resources.Language.Metrics_LastYearSameMonth;
    }
}
