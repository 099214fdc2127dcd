/*
 * Gathers the display text for a company sales conversion weekly report into static read-only
 * string properties. Each property forwards to exactly one property of
 * Language.Resources.Language. The class keeps no state: every getter goes back to the resource
 * class on each read, so the caller gets whatever that class returns at the moment of the call. No
 * setup or call order is needed, and the members can be read independently in any sequence. Each
 * public name is the class name, an underscore and a label, while the resource key it reads
 * carries its own category prefix such as Metrics_, Tooltips_, Day_ or ErrorMessage_.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static and without fields, so it cannot be instantiated and holds no per-report data. A new
    /// label is added as one more getter in the same form. Renaming a property here changes the
    /// name that code must use to reach the text, even though the resource key stays the same.
    /// </summary>
    public static class CompanySalesConversionWeeklyReportViewer
    {
        /// <summary>
        /// The two ranking list labels read Ranking_ keys, as does the Rank label further down.
        /// Declaration order in this class has no effect on lookup, so the bottom list coming
        /// before the top list means nothing at run time.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Bottom15Stores
        {
            get => Language.Resources.Language.Ranking_Bottom15Stores;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Top15Stores
        {
            get => Language.Resources.Language.Ranking_Top15Stores;
        }
        /// <summary>
        /// Branch statistics reads a Message_ key, while the branch code label further down reads
        /// an Others_ key. The prefix of a key cannot be inferred from the wording of the property
        /// name, so check each getter before renaming a resource.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_BranchStatistics
        {
            get => Language.Resources.Language.Message_BranchStatistics;
        }
        /// <summary>
        /// TotalVisitors, Visitor, NoofVisitor and AverageNoofVisitor each read their own Metrics_
        /// key. Editing the text of one of them leaves the others unchanged.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_TotalVisitors
        {
            get => Language.Resources.Language.Metrics_TotalVisitors;
        }
        public static string CompanySalesConversionWeeklyReportViewer_BestPerformDay
        {
            get => Language.Resources.Language.Message_BestPerformDay;
        }
        public static string CompanySalesConversionWeeklyReportViewer_LeagueStatistics
        {
            get => Language.Resources.Language.Message_LeagueStatistics;
        }
        public static string CompanySalesConversionWeeklyReportViewer_VisitorProfile
        {
            get => Language.Resources.Language.Metrics_VisitorProfile;
        }
        /// <summary>
        /// ChangesfromLastWeek reads a Message_ key, Changes reads an Others_ key and NoChanges
        /// reads another Message_ key. These are three separate resources, not one text reused.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_ChangesfromLastWeek
        {
            get => Language.Resources.Language.Message_ChangesfromLastWeek;
        }
        public static string CompanySalesConversionWeeklyReportViewer_TransactionCount
        {
            get => Language.Resources.Language.Metrics_TransactionCount;
        }
        public static string CompanySalesConversionWeeklyReportViewer_BranchCode
        {
            get => Language.Resources.Language.Others_BranchCode;
        }
        public static string CompanySalesConversionWeeklyReportViewer_BranchName
        {
            get => Language.Resources.Language.Message_BranchName;
        }
        /// <summary>
        /// The chart title labels SevenDayTrend, DailyTrend, WeeklyTrend, MonthlyTrend and
        /// HourlyTrend all read Trend_ keys. The Tooltip_ variants near the end of the class read
        /// Tooltips_SalesConversion keys instead, so a title and its tooltip are edited in
        /// different resources.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_SevenDayTrend
        {
            get => Language.Resources.Language.Trend_SevenDayTrend;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Rank
        {
            get => Language.Resources.Language.Ranking_Rank;
        }
        public static string CompanySalesConversionWeeklyReportViewer_SalesConversion
        {
            get => Language.Resources.Language.Metrics_SalesConversion;
        }
        public static string CompanySalesConversionWeeklyReportViewer_DailyTrend
        {
            get => Language.Resources.Language.Trend_DailyTrend;
        }
        /// <summary>
        /// All seven three-letter day names (Mon to Sun) and all seven full names (Monday to
        /// Sunday) are exposed as separate Day_ properties. They are scattered through the class
        /// out of calendar order, so any caller that needs a week in sequence has to order them
        /// itself.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Mon
        {
            get => Language.Resources.Language.Day_Mon;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Tue
        {
            get => Language.Resources.Language.Day_Tue;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Wed
        {
            get => Language.Resources.Language.Day_Wed;
        }
        /// <summary>
        /// The property name wording differs from the key it reads,
        /// Tooltips_AveragehourlyvisitorsSaturdayandSunday. When tracing where a text comes from,
        /// search by the key rather than by this name.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_AverageHourlyWeekendsVisitor
        {
            get => Language.Resources.Language.Tooltips_AveragehourlyvisitorsSaturdayandSunday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_NewCustomer
        {
            get => Language.Resources.Language.Metrics_NewCustomer;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Hour
        {
            get => Language.Resources.Language.Time_Hour;
        }
        /// <summary>
        /// The e-mail labels (Email, To, Subject, Body, Send, Cancel) are spread through the class
        /// rather than grouped. Each reads its own Others_ key.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Email
        {
            get => Language.Resources.Language.Others_Email;
        }
        /// <summary>
        /// To reads Others_To, while to1 further down reads Others_to1. These are distinct keys and
        /// can hold different text, so they are not interchangeable.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_To
        {
            get => Language.Resources.Language.Others_To;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Week
        {
            get => Language.Resources.Language.Others_Week;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Friday
        {
            get => Language.Resources.Language.Day_Friday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_WeeklyTrend
        {
            get => Language.Resources.Language.Trend_WeeklyTrend;
        }
        /// <summary>
        /// The property name describes Monday to Friday, while the key it reads is
        /// Tooltips_WeekdaysAverageOT. The matching Saturday-and-Sunday property below reads a key
        /// worded like its own name, so the two are not built from one naming pattern.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_AveragenumberofpeoplepassingMondaytoFriday
        {
            get => Language.Resources.Language.Tooltips_WeekdaysAverageOT;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Day
        {
            get => Language.Resources.Language.Day_Day;
        }
        /// <summary>
        /// Weekdays reads Day_Weekdays, but Weekends further down reads Date_Weekends. The two
        /// halves of the week sit under different prefixes.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Weekdays
        {
            get => Language.Resources.Language.Day_Weekdays;
        }
        /// <summary>
        /// Only the message text is returned here. No check of a subject or e-mail address happens
        /// in this class; any validation that shows this text is done by the caller.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Subjectcannotbeempty
        {
            get => Language.Resources.Language.ErrorMessage_Subjectcannotbeempty;
        }
        public static string CompanySalesConversionWeeklyReportViewer_AveragenumberofpeoplepassingSaturdayandSunday
        {
            get => Language.Resources.Language.Tooltips_AveragenumberofpeoplepassingSaturdayandSunday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_LastYearReturningRate
        {
            get => Language.Resources.Language.Metrics_LastYearReturningRate;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Wednesday
        {
            get => Language.Resources.Language.Day_Wednesday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Visitor
        {
            get => Language.Resources.Language.Metrics_Visitor;
        }
        public static string CompanySalesConversionWeeklyReportViewer_ThisYearReturningRate
        {
            get => Language.Resources.Language.Metrics_ThisYearReturningRate;
        }
        /// <summary>
        /// SentFailed, Messagenotsent, EmailSent, Messagehasbeensentsuccessfully and
        /// Emailwillbereceiveshortly are five independent resources across the ErrorMessage_ and
        /// Message_ groups. Changing the wording of one outcome does not touch the others.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_SentFailed
        {
            get => Language.Resources.Language.ErrorMessage_SentFailed;
        }
        /// <summary>
        /// The weekly-per-year tooltip here and TotalVisitorForEachMthofTheYear further down are
        /// the week and month counterparts of the same wording. Each reads its own Tooltips_ key.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Totalvisitorsforeachweekoftheyear
        {
            get => Language.Resources.Language.Tooltips_Totalvisitorsforeachweekoftheyear;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Averagetimeofvisitinminutes
        {
            get => Language.Resources.Language.Tooltips_Averagetimeofvisitinminutes;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Cancel
        {
            get => Language.Resources.Language.Others_Cancel;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Messagenotsent
        {
            get => Language.Resources.Language.ErrorMessage_Messagenotsent;
        }
        public static string CompanySalesConversionWeeklyReportViewer_MonthlyTrend
        {
            get => Language.Resources.Language.Trend_MonthlyTrend;
        }
        /// <summary>
        /// minutes reads Time_minutes, and min further down reads Time_min. These are separate
        /// resources, so a short and a long unit label can differ.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_minutes
        {
            get => Language.Resources.Language.Time_minutes;
        }
        /// <summary>
        /// spendingvisitorsforeachweek and moneyspendingvisitorsforeachweek read two different
        /// Tooltips_ keys with similar wording. spendingvisitorsforeachhour is a third, hourly one.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_spendingvisitorsforeachweek
        {
            get => Language.Resources.Language.Tooltips_spendingvisitorsforeachweek;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Sat
        {
            get => Language.Resources.Language.Day_Sat;
        }
        public static string CompanySalesConversionWeeklyReportViewer_NoofVisitor
        {
            get => Language.Resources.Language.Metrics_NoofVisitor;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Sun
        {
            get => Language.Resources.Language.Day_Sun;
        }
        /// <summary>
        /// Footfall reads a Metrics_ key, but ExpectedFootfall just below reads a Message_ key.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Footfall
        {
            get => Language.Resources.Language.Metrics_Footfall;
        }
        public static string CompanySalesConversionWeeklyReportViewer_HelperSiteTimeComparison
        {
            get => Language.Resources.Language.Tooltips_HelperSiteTimeComparison;
        }
        public static string CompanySalesConversionWeeklyReportViewer_ExpectedFootfall
        {
            get => Language.Resources.Language.Message_ExpectedFootfall;
        }
        public static string CompanySalesConversionWeeklyReportViewer_ThisWeek
        {
            get => Language.Resources.Language.Date_ThisWeek;
        }
        /// <summary>
        /// The tooltip getters in this stretch (ConfigureUserGroupForReport,
        /// TotalUniqueWiFiDetected, tosetthesiteoperatinghour) return only text. Nothing here
        /// configures groups or hours.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_ConfigureUserGroupForReport
        {
            get => Language.Resources.Language.Tooltips_ConfigureUserGroupForReport;
        }
        public static string CompanySalesConversionWeeklyReportViewer_TotalUniqueWiFiDetected
        {
            get => Language.Resources.Language.Tooltips_TotalUniqueWiFiDetected;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Messagehasbeensentsuccessfully
        {
            get => Language.Resources.Language.Message_Messagehasbeensentsuccessfully;
        }
        public static string CompanySalesConversionWeeklyReportViewer_tosetthesiteoperatinghour
        {
            get => Language.Resources.Language.Tooltips_tosetthesiteoperatinghour;
        }
        public static string CompanySalesConversionWeeklyReportViewer_LastWeek
        {
            get => Language.Resources.Language.Date_LastWeek;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Emailwillbereceiveshortly
        {
            get => Language.Resources.Language.Message_Emailwillbereceiveshortly;
        }
        public static string CompanySalesConversionWeeklyReportViewer_In
        {
            get => Language.Resources.Language.Others_In;
        }
        /// <summary>
        /// CounterManagement reads a ReportName_ key. It is in the same group as the
        /// CompanySalesConversion and WeeklyReport labels further down.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_CounterManagement
        {
            get => Language.Resources.Language.ReportName_CounterManagement;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Schedule
        {
            get => Language.Resources.Language.Others_Schedule;
        }
        /// <summary>
        /// TurnInRatepercent reads Metrics_TurnInRatePercent, whose casing differs from the
        /// property name. TurnInRate and AverageTurnInRate are separate Metrics_ keys.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_TurnInRatepercent
        {
            get => Language.Resources.Language.Metrics_TurnInRatePercent;
        }
        public static string CompanySalesConversionWeeklyReportViewer_forsettingoperatinghourofthisbranch
        {
            get => Language.Resources.Language.Tooltips_forsettingoperatinghourofthisbranch;
        }
        public static string CompanySalesConversionWeeklyReportViewer_NoChanges
        {
            get => Language.Resources.Language.Message_NoChanges;
        }
        /// <summary>
        /// This error and Pleaseselectotherparametertocompare below read keys from different
        /// groups, ErrorMessage_ and Message_. One can be edited without the other.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Theselectedparameterisnotcomparable
        {
            get => Language.Resources.Language.ErrorMessage_Theselectedparameterisnotcomparable;
        }
        public static string CompanySalesConversionWeeklyReportViewer_customerreturninginthepast7days
        {
            get => Language.Resources.Language.Tooltips_customerreturninginthepast7days;
        }
        /// <summary>
        /// Apart from its prefix, the key repeats the property name word for word. A text search on
        /// the long name finds both sides of the mapping.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Averagehourlynumberofvisitorsinweekdaysandweekendsinpastthreeweeksandtheselectedweek
        {
            get => Language.Resources.Language.Tooltips_Averagehourlynumberofvisitorsinweekdaysandweekendsinpastthreeweeksandtheselectedweek;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Pleaseselectotherparametertocompare
        {
            get => Language.Resources.Language.Message_Pleaseselectotherparametertocompare;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Thursday
        {
            get => Language.Resources.Language.Day_Thursday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Send
        {
            get => Language.Resources.Language.Others_Send;
        }
        /// <summary>
        /// ChipsetCode reads an Others_ key and has no counterpart elsewhere in the class.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_ChipsetCode
        {
            get => Language.Resources.Language.Others_ChipsetCode;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Saturday
        {
            get => Language.Resources.Language.Day_Saturday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_DateRange
        {
            get => Language.Resources.Language.Date_DateRange;
        }
        public static string CompanySalesConversionWeeklyReportViewer_min
        {
            get => Language.Resources.Language.Time_min;
        }
        public static string CompanySalesConversionWeeklyReportViewer_AveragehourlyvisitorsMondaytoFriday
        {
            get => Language.Resources.Language.Tooltips_AveragehourlyvisitorsMondaytoFriday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_ReturningCustomer
        {
            get => Language.Resources.Language.Metrics_ReturningCustomer;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Emailaddressisempty
        {
            get => Language.Resources.Language.ErrorMessage_Emailaddressisempty;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Body
        {
            get => Language.Resources.Language.Others_Body;
        }
        /// <summary>
        /// AverageVisitDuration and AverageVisitDurationMins further down read different Metrics_
        /// keys. The second key ends in lowercase mins.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_AverageVisitDuration
        {
            get => Language.Resources.Language.Metrics_AverageVisitDuration;
        }
        public static string CompanySalesConversionWeeklyReportViewer_HourlyaveragepercentofspendingvisitorsforSaturdayandSunday
        {
            get => Language.Resources.Language.Tooltips_HourlyaveragepercentofspendingvisitorsforSaturdayandSunday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Fri
        {
            get => Language.Resources.Language.Day_Fri;
        }
        public static string CompanySalesConversionWeeklyReportViewer_moneyspendingvisitorsforeachweek
        {
            get => Language.Resources.Language.Tooltips_moneyspendingvisitorsforeachweek;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Total
        {
            get => Language.Resources.Language.Others_Total;
        }
        public static string CompanySalesConversionWeeklyReportViewer_HourlyTrend
        {
            get => Language.Resources.Language.Trend_HourlyTrend;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Changes
        {
            get => Language.Resources.Language.Others_Changes;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Thu
        {
            get => Language.Resources.Language.Day_Thu;
        }
        /// <summary>
        /// PDF, Export, Generate, GeneratePDF and GenerateCSV are five separate Others_ resources.
        /// A button label and its format-specific variant are not derived from one another.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_PDF
        {
            get => Language.Resources.Language.Others_PDF;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Sunday
        {
            get => Language.Resources.Language.Day_Sunday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_spendingvisitorsforeachhour
        {
            get => Language.Resources.Language.Tooltips_spendingvisitorsforeachhour;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Totalpercentageofvisitorscominginfromoutsideinthemonth
        {
            get => Language.Resources.Language.Tooltips_Totalpercentageofvisitorscominginfromoutsideinthemonth;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Monthlypercentofspendingvisitors
        {
            get => Language.Resources.Language.Tooltips_Monthlypercentofspendingvisitors;
        }
        public static string CompanySalesConversionWeeklyReportViewer_ErrorReasonSalesConversion
        {
            get => Language.Resources.Language.ErrorMessage_ErrorReasonSalesConversion;
        }
        public static string CompanySalesConversionWeeklyReportViewer_ViewReport
        {
            get => Language.Resources.Language.Message_ViewReport;
        }
        /// <summary>
        /// OutsideTraffic and AverageOutsideTraffic read separate Metrics_ keys. The monthly
        /// outside-visitor tooltip above reads a Tooltips_ key.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_OutsideTraffic
        {
            get => Language.Resources.Language.Metrics_OutsideTraffic;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Weekends
        {
            get => Language.Resources.Language.Date_Weekends;
        }
        public static string CompanySalesConversionWeeklyReportViewer_EmailSent
        {
            get => Language.Resources.Language.Message_EmailSent;
        }
        public static string CompanySalesConversionWeeklyReportViewer_AverageOutsideTraffic
        {
            get => Language.Resources.Language.Metrics_AverageOutsideTraffic;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Subject
        {
            get => Language.Resources.Language.Others_Subject;
        }
        public static string CompanySalesConversionWeeklyReportViewer_AveragepercentofvisitorsSaturdayandSunday
        {
            get => Language.Resources.Language.Tooltips_AveragepercentofvisitorsSaturdayandSunday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Generate
        {
            get => Language.Resources.Language.Others_Generate;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Totalvisitorsforeachday
        {
            get => Language.Resources.Language.Tooltips_Totalvisitorsforeachday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_ReportPeriod
        {
            get => Language.Resources.Language.Others_ReportPeriod;
        }
        public static string CompanySalesConversionWeeklyReportViewer_SalesVolume
        {
            get => Language.Resources.Language.Metrics_SalesVolume;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Totalvisitorsofthehoursforeachdayoftheselectedweek
        {
            get => Language.Resources.Language.Tooltips_Totalvisitorsofthehoursforeachdayoftheselectedweek;
        }
        public static string CompanySalesConversionWeeklyReportViewer_TurnInRate
        {
            get => Language.Resources.Language.Metrics_TurnInRate;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Export
        {
            get => Language.Resources.Language.Others_Export;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Monday
        {
            get => Language.Resources.Language.Day_Monday;
        }
        /// <summary>
        /// The property and its key share the same suffix, ReturningRateprecent. A rename has to
        /// change both, or the getter will no longer compile against the resource class.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_ReturningRateprecent
        {
            get => Language.Resources.Language.Metrics_ReturningRateprecent;
        }
        public static string CompanySalesConversionWeeklyReportViewer_ThisWeekAverage
        {
            get => Language.Resources.Language.Message_ThisWeekAverage;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Dailypercentageofreturningcustomerforthisweek
        {
            get => Language.Resources.Language.Tooltips_Dailypercentageofreturningcustomerforthisweek;
        }
        /// <summary>
        /// Monthlyofrevenuepervisitor and RevenuePerVisitor further down read two distinct Metrics_
        /// keys.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Monthlyofrevenuepervisitor
        {
            get => Language.Resources.Language.Metrics_Monthlyofrevenuepervisitor;
        }
        /// <summary>
        /// CompanySalesConversion reads a ReportName_ key. It is separate from the SalesConversion
        /// metric label and the Conversion label in the Others_ group.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_CompanySalesConversion
        {
            get => Language.Resources.Language.ReportName_CompanySalesConversion;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Conversion
        {
            get => Language.Resources.Language.Others_Conversion;
        }
        public static string CompanySalesConversionWeeklyReportViewer_WeeklyReport
        {
            get => Language.Resources.Language.ReportName_WeeklyReport;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Numberofpeoplepassingbyhourlyofeachdayforthepreviousweek
        {
            get => Language.Resources.Language.Tooltips_Numberofpeoplepassingbyhourlyofeachdayforthepreviousweek;
        }
        public static string CompanySalesConversionWeeklyReportViewer_SetuprecurringEmail
        {
            get => Language.Resources.Language.Message_SetuprecurringEmail;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Tuesday
        {
            get => Language.Resources.Language.Day_Tuesday;
        }
        /// <summary>
        /// to1 is a separate Others_ key from the earlier To label. Callers choose between them by
        /// property name only.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_to1
        {
            get => Language.Resources.Language.Others_to1;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Test
        {
            get => Language.Resources.Language.Others_Test;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Average
        {
            get => Language.Resources.Language.Others_Average;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Month
        {
            get => Language.Resources.Language.Date_Month;
        }
        /// <summary>
        /// ThisYear and LastYear read Date_ keys. The returning-rate labels for this year and last
        /// year read Metrics_ keys.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_ThisYear
        {
            get => Language.Resources.Language.Date_ThisYear;
        }
        public static string CompanySalesConversionWeeklyReportViewer_LastYear
        {
            get => Language.Resources.Language.Date_LastYear;
        }
        /// <summary>
        /// The key is Message_CloseonWeekdays, with a lowercase o, while the property uses
        /// CloseOnWeekdays. The weekend getter below follows the same mapping.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_CloseOnWeekdays
        {
            get => Language.Resources.Language.Message_CloseonWeekdays;
        }
        public static string CompanySalesConversionWeeklyReportViewer_CloseOnWeekends
        {
            get => Language.Resources.Language.Message_CloseonWeekends;
        }
        public static string CompanySalesConversionWeeklyReportViewer_RevenuePerVisitor
        {
            get => Language.Resources.Language.Metrics_RevenuePerVisitor;
        }
        public static string CompanySalesConversionWeeklyReportViewer_AverageNoofVisitor
        {
            get => Language.Resources.Language.Metrics_AverageNoofVisitor;
        }
        public static string CompanySalesConversionWeeklyReportViewer_AverageTurnInRate
        {
            get => Language.Resources.Language.Metrics_AverageTurnInRate;
        }
        public static string CompanySalesConversionWeeklyReportViewer_AverageVisitDurationMins
        {
            get => Language.Resources.Language.Metrics_AverageVisitDurationmins;
        }
        /// <summary>
        /// This property reads Tooltips_returningcustomerwithinlast7days. The earlier
        /// customerreturninginthepast7days property reads a differently worded key, so these are
        /// two texts on a similar subject.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Last7DaysReturningCust
        {
            get => Language.Resources.Language.Tooltips_returningcustomerwithinlast7days;
        }
        /// <summary>
        /// The abbreviated property name maps to Tooltips_Totalvisitorsforeachmonthoftheyear, the
        /// monthly counterpart of the weekly-per-year tooltip.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_TotalVisitorForEachMthofTheYear
        {
            get => Language.Resources.Language.Tooltips_Totalvisitorsforeachmonthoftheyear;
        }
        public static string CompanySalesConversionWeeklyReportViewer_HourlyaveragepercentofspendingvisitorsfromMondaytoFriday
        {
            get => Language.Resources.Language.Tooltips_HourlyaveragepercentofspendingvisitorsfromMondaytoFriday;
        }
        public static string CompanySalesConversionWeeklyReportViewer_WeeklyreportshowsFootfallVSsalesconversiontrendinhourly
        {
            get => Language.Resources.Language.Tooltips_WeeklyreportshowsFootfallVSsalesconversiontrendinhourly;
        }
        public static string CompanySalesConversionWeeklyReportViewer_AveragepercentofvisitorsMondaytoFriday
        {
            get => Language.Resources.Language.Tooltips_AveragepercentofvisitorsMondaytoFriday;
        }
        /// <summary>
        /// Dailypercentofspendingvisitors reads a Message_ key, while DailySpendingVisitors below
        /// reads Tooltips_Dailypercentofspendingvisitors. Same suffix, two different resources.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Dailypercentofspendingvisitors
        {
            get => Language.Resources.Language.Message_Dailypercentofspendingvisitors;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Note
        {
            get => Language.Resources.Language.Others_Note;
        }

        /// <summary>
        /// Only the label is returned here. No comparison with the same day of the previous week is
        /// computed in this class.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_VarienceVersusSameDayLastWeek
        {
            get => Language.Resources.Language.Message_VarienceVersusSameDayLastWeek;
        }

        /// <summary>
        /// The key names the ratio of transactions to entering visitors. For example, 30
        /// transactions against 600 visitors reads as 30 / 600 = 0.05, or 5 percent. This getter
        /// returns only the wording of that formula and computes nothing.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_SalesConversionFormula
        {
            get => Language.Resources.Language.Formula_NumberOfTransactionsDivideByNumberOfInVisitors;
        }

        /// <summary>
        /// WeeklySpendingVisitors reads Tooltips_Weeklypercentofspendingvisitors. It pairs with the
        /// daily tooltip just below and with the Monthlypercentofspendingvisitors tooltip above.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_WeeklySpendingVisitors
        {
            get => Language.Resources.Language.Tooltips_Weeklypercentofspendingvisitors;
        }
        public static string CompanySalesConversionWeeklyReportViewer_DailySpendingVisitors
        {
            get => Language.Resources.Language.Tooltips_Dailypercentofspendingvisitors;
        }
        /// <summary>
        /// Among the keys read here, only this one names a company weekly traffic profile directly.
        /// The property name follows the general tooltip wording instead.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_TrafficProfileTooltip
        {
            get => Language.Resources.Language.Tooltips_CompanyWeeklySCTrafficProfile;
        }
        /// <summary>
        /// NoDataDueToDayOff reads a Message_ key, while the offline, no-information and
        /// no-data-yet texts below read ErrorMessage_ keys. These empty-state texts span two
        /// groups.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_NoDataDueToDayOff
        {
            get => Language.Resources.Language.Message_NoDataDueToDayOff;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Nodataduetocounteroffline
        {
            get => Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Noinformationisavailable
        {
            get => Language.Resources.Language.ErrorMessage_Noinformationisavailable;
        }
        public static string CompanySalesConversionWeeklyReportViewer_NoDataYet
        {
            get => Language.Resources.Language.ErrorMessage_NoDataYet;
        }
        /// <summary>
        /// This is the only getter in the class whose key has no category prefix,
        /// MallMonthlyDataErrorText. A search by prefix will miss it.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_MallMonthlyDataErrorText
        {
            get => Language.Resources.Language.MallMonthlyDataErrorText;
        }
        public static string CompanySalesConversionWeeklyReportViewer_GeneratePDF
        {
            get => Language.Resources.Language.Others_GeneratePDF;
        }
        public static string CompanySalesConversionWeeklyReportViewer_GenerateCSV
        {
            get => Language.Resources.Language.Others_GenerateCSV;
        }
        /// <summary>
        /// Previous, Next and ReportIsNotAvailable read Others_ keys. They return text only and
        /// hold no position or report state.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Previous
        {
            get => Language.Resources.Language.Others_Previous;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Next
        {
            get => Language.Resources.Language.Others_Next;
        }
        public static string CompanySalesConversionWeeklyReportViewer_ReportIsNotAvailable
        {
            get => Language.Resources.Language.Others_ReportIsNotAvailable;
        }
        /// <summary>
        /// NumberofTransaction and the earlier TransactionCount read different Metrics_ keys.
        /// SalesAmount and SalesVolume are also two separate resources.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_NumberofTransaction
        {
            get => Language.Resources.Language.Metrics_NumberofTransaction;
        }
        public static string CompanySalesConversionWeeklyReportViewer_SalesAmount
        {
            get => Language.Resources.Language.Metrics_SalesAmount;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Hourly
        {
            get => Language.Resources.Language.Time_Hourly;
        }
        /// <summary>
        /// The four Tooltip_ properties add an extra Tooltip_ segment to the name and read
        /// Tooltips_SalesConversion keys. Each is separate from the plain title of the same chart,
        /// such as MonthlyTrend or VisitorProfile.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Tooltip_MonthlyTrend
        {
            get => Language.Resources.Language.Tooltips_SalesConversionMonthlyTrend;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Tooltip_WeeklyTrend
        {
            get => Language.Resources.Language.Tooltips_SalesConversionWeeklyTrend;
        }
        public static string CompanySalesConversionWeeklyReportViewer_Tooltip_DailyTrend
        {
            get => Language.Resources.Language.Tooltips_SalesConversionDailyTrend;
        }
        /// <summary>
        /// VisitorProfile reads Metrics_VisitorProfile, and this tooltip reads
        /// Tooltips_SalesConversionVisitorProfile. The title and tooltip of that section are
        /// independent texts.
        /// </summary>
        public static string CompanySalesConversionWeeklyReportViewer_Tooltip_VisitorProfile
        {
            get => Language.Resources.Language.Tooltips_SalesConversionVisitorProfile;
        }
    }
}
