/*
 * Supplies the captions, tooltips, prompts and error texts of the weekly standard report as
 * read-only static string properties, each forwarding to one member of
 * Language.Resources.Language. No property stores, caches or changes a value: every read goes back
 * to the resource class, so a caller gets whatever that member yields at that moment, null
 * included. The properties do not depend on one another and need no call order. Many members read
 * here are also read by StoreDailyReport, so editing one resource text changes labels in both
 * report helpers.
 */
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// A static class with no fields, so there is nothing to initialise or reset before a property
    /// is read, and any thread may read any property.
    /// </summary>
    public static class NewWeeklyStandardReport
    {
        /// <summary>
        /// Reads Metrics_CrossShopper on every access and returns it untouched, which is the
        /// pattern every getter in this class follows.
        /// </summary>
        public static string NewWeeklyStandardReport_CrossShopper
        {
            get
            {
                return Language.Resources.Language.Metrics_CrossShopper;
            }
        }

        /// <summary>
        /// Metrics_VisitorCount is a separate member from Metrics_VisitorCounts, Metrics_Visitor,
        /// Metrics_NoofVisitor and Metrics_TotalVisitors read further down, so these five labels
        /// can carry different texts and must be edited one by one.
        /// </summary>
        public static string NewWeeklyStandardReport_VisitorCount
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitorCount;
            }
        }

        /// <summary>
        /// Others_Apply is also read by StoreDailyReport_Apply, so both reports show the same
        /// button text.
        /// </summary>
        public static string NewWeeklyStandardReport_Apply
        {
            get
            {
                return Language.Resources.Language.Others_Apply;
            }
        }

        /// <summary>
        /// The name says Branch but the member read is Message_SelectASite;
        /// StoreDailyReport_SelectBranch reads the same member.
        /// </summary>
        public static string NewWeeklyStandardReport_SelectBranch
        {
            get
            {
                return Language.Resources.Language.Message_SelectASite;
            }
        }

        public static string NewWeeklyStandardReport_Branch
        {
            get
            {
                return Language.Resources.Language.Others_Branch;
            }
        }

        /// <summary>
        /// Week-picking prompt; the daily helper has its own day prompt, Message_SelectDay,
        /// instead.
        /// </summary>
        public static string NewWeeklyStandardReport_SelectWeek
        {
            get
            {
                return Language.Resources.Language.Message_SelectWeek;
            }
        }

        public static string NewWeeklyStandardReport_Options
        {
            get
            {
                return Language.Resources.Language.Others_Options;
            }
        }

        /// <summary>
        /// Time_min and Time_minutes, read by NewWeeklyStandardReport_minutes, are distinct
        /// members, so the short and long forms of the unit change independently.
        /// </summary>
        public static string NewWeeklyStandardReport_min
        {
            get
            {
                return Language.Resources.Language.Time_min;
            }
        }

        /// <summary>
        /// NorthCourt, SouthCourt, CentreCourt, EastEntrance and WestEntrance all read fixed
        /// Others_ texts; nothing in this class links them to any data, it only supplies their
        /// captions.
        /// </summary>
        public static string NewWeeklyStandardReport_NorthCourt
        {
            get
            {
                return Language.Resources.Language.Others_NorthCourt;
            }
        }

        public static string NewWeeklyStandardReport_Zone
        {
            get
            {
                return Language.Resources.Language.Others_Zone;
            }
        }

        /// <summary>
        /// Others_To and Others_to1, read by NewWeeklyStandardReport_to1, are two members, so the
        /// property a caller picks decides which text appears.
        /// </summary>
        public static string NewWeeklyStandardReport_To
        {
            get
            {
                return Language.Resources.Language.Others_To;
            }
        }

        public static string NewWeeklyStandardReport_Email
        {
            get
            {
                return Language.Resources.Language.Others_Email;
            }
        }

        /// <summary>
        /// Short day name; the class also has the full forms, and all seven days exist here in both
        /// short and full form.
        /// </summary>
        public static string NewWeeklyStandardReport_Mon
        {
            get
            {
                return Language.Resources.Language.Day_Mon;
            }
        }

        /// <summary>
        /// ThisWeek, LastWeek, ThisYear, LastYear, Month and Weekends read Date_ members, while
        /// Week reads Others_Week and Weekdays reads Day_Weekdays.
        /// </summary>
        public static string NewWeeklyStandardReport_ThisWeek
        {
            get
            {
                return Language.Resources.Language.Date_ThisWeek;
            }
        }

        /// <summary>
        /// Time_Hour is also read by StoreDailyReport_Hour.
        /// </summary>
        public static string NewWeeklyStandardReport_Hour
        {
            get
            {
                return Language.Resources.Language.Time_Hour;
            }
        }

        public static string NewWeeklyStandardReport_Week
        {
            get
            {
                return Language.Resources.Language.Others_Week;
            }
        }

        public static string NewWeeklyStandardReport_Friday
        {
            get
            {
                return Language.Resources.Language.Day_Friday;
            }
        }

        public static string NewWeeklyStandardReport_EastEntrance
        {
            get
            {
                return Language.Resources.Language.Others_EastEntrance;
            }
        }

        /// <summary>
        /// WeeklyTrend, MonthlyTrend, DailyTrend and HourlyTrend form the Trend_ group of members.
        /// </summary>
        public static string NewWeeklyStandardReport_WeeklyTrend
        {
            get
            {
                return Language.Resources.Language.Trend_WeeklyTrend;
            }
        }

        /// <summary>
        /// The property name spells out a Monday to Friday average, but the member read is
        /// Tooltips_WeekdaysAverageOT, so a search for the resource by the property's wording will
        /// not find it.
        /// </summary>
        public static string NewWeeklyStandardReport_AveragenumberofpeoplepassingMondaytoFriday
        {
            get
            {
                return Language.Resources.Language.Tooltips_WeekdaysAverageOT;
            }
        }

        public static string NewWeeklyStandardReport_Day
        {
            get
            {
                return Language.Resources.Language.Day_Day;
            }
        }

        /// <summary>
        /// Day_Weekdays sits under the Day_ prefix while its counterpart
        /// NewWeeklyStandardReport_Weekends reads Date_Weekends, so the two labels live in
        /// different resource groups.
        /// </summary>
        public static string NewWeeklyStandardReport_Weekdays
        {
            get
            {
                return Language.Resources.Language.Day_Weekdays;
            }
        }

        /// <summary>
        /// Empty-subject error text, also read by StoreDailyReport_Subjectcannotbeempty.
        /// </summary>
        public static string NewWeeklyStandardReport_Subjectcannotbeempty
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty;
            }
        }

        public static string NewWeeklyStandardReport_AveragenumberofpeoplepassingSaturdayandSunday
        {
            get
            {
                return Language.Resources.Language.Tooltips_AveragenumberofpeoplepassingSaturdayandSunday;
            }
        }

        public static string NewWeeklyStandardReport_Wednesday
        {
            get
            {
                return Language.Resources.Language.Day_Wednesday;
            }
        }

        public static string NewWeeklyStandardReport_Visitor
        {
            get
            {
                return Language.Resources.Language.Metrics_Visitor;
            }
        }

        /// <summary>
        /// The member is reached by compile-time member access, so renaming it in the resource
        /// class without changing this line fails the build rather than failing at run time.
        /// </summary>
        public static string NewWeeklyStandardReport_Weeklyreporttoseedeepinsightforaparticularstorefortheirvisitorcountvisitorbehavior
        {
            get
            {
                return Language.Resources.Language.Tooltips_Weeklyreporttoseedeepinsightforaparticularstorefortheirvisitorcountvisitorbehavior;
            }
        }

        /// <summary>
        /// SentFailed and Messagenotsent read two different ErrorMessage_ members, so the two
        /// failure texts are independent.
        /// </summary>
        public static string NewWeeklyStandardReport_SentFailed
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_SentFailed;
            }
        }

        public static string NewWeeklyStandardReport_TrafficProfile
        {
            get
            {
                return Language.Resources.Language.Metrics_TrafficProfile;
            }
        }

        public static string NewWeeklyStandardReport_Totalvisitorsforeachweekoftheyear
        {
            get
            {
                return Language.Resources.Language.Tooltips_Totalvisitorsforeachweekoftheyear;
            }
        }

        public static string NewWeeklyStandardReport_Averagetimeofvisitinminutes
        {
            get
            {
                return Language.Resources.Language.Tooltips_Averagetimeofvisitinminutes;
            }
        }

        public static string NewWeeklyStandardReport_Cancel
        {
            get
            {
                return Language.Resources.Language.Others_Cancel;
            }
        }

        public static string NewWeeklyStandardReport_Messagenotsent
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Messagenotsent;
            }
        }

        /// <summary>
        /// The member name carries the Formula_ prefix twice while the property has it once; any
        /// edit to this line must keep the doubled prefix for the access to compile.
        /// </summary>
        public static string NewWeeklyStandardReport_Formula_NumberOfNewVisitorsDivideByTotalNumberOfWifiDevices
        {
            get
            {
                return Language.Resources.Language.Formula_Formula_NumberOfNewVisitorsDivideByTotalNumberOfWifiDevices;
            }
        }

        public static string NewWeeklyStandardReport_VisitorCounts
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitorCounts;
            }
        }

        public static string NewWeeklyStandardReport_TotalVisitors
        {
            get
            {
                return Language.Resources.Language.Metrics_TotalVisitors;
            }
        }

        public static string NewWeeklyStandardReport_MonthlyTrend
        {
            get
            {
                return Language.Resources.Language.Trend_MonthlyTrend;
            }
        }

        public static string NewWeeklyStandardReport_minutes
        {
            get
            {
                return Language.Resources.Language.Time_minutes;
            }
        }

        /// <summary>
        /// Tooltips_spendingvisitorsforeachweek and Tooltips_moneyspendingvisitorsforeachweek, read
        /// by NewWeeklyStandardReport_moneyspendingvisitorsforeachweek, are separate members.
        /// </summary>
        public static string NewWeeklyStandardReport_spendingvisitorsforeachweek
        {
            get
            {
                return Language.Resources.Language.Tooltips_spendingvisitorsforeachweek;
            }
        }

        public static string NewWeeklyStandardReport_Sat
        {
            get
            {
                return Language.Resources.Language.Day_Sat;
            }
        }

        public static string NewWeeklyStandardReport_NoofVisitor
        {
            get
            {
                return Language.Resources.Language.Metrics_NoofVisitor;
            }
        }

        public static string NewWeeklyStandardReport_Sun
        {
            get
            {
                return Language.Resources.Language.Day_Sun;
            }
        }

        public static string NewWeeklyStandardReport_Totalvisitorsforeachmonthoftheyear
        {
            get
            {
                return Language.Resources.Language.Tooltips_Totalvisitorsforeachmonthoftheyear;
            }
        }

        public static string NewWeeklyStandardReport_Wed
        {
            get
            {
                return Language.Resources.Language.Day_Wed;
            }
        }
        /// <summary>
        /// CloseonWeekends and CloseonWeekdays read two Message_ members, one for each part of the
        /// week.
        /// </summary>
        public static string NewWeeklyStandardReport_CloseonWeekends
        {
            get
            {
                return Language.Resources.Language.Message_CloseonWeekends;
            }
        }

        /// <summary>
        /// AverageVisitDurationmins, AverageVisitDuration and VisitDuration read three different
        /// Metrics_ members, so the label with the minutes unit and the plain labels can differ.
        /// </summary>
        public static string NewWeeklyStandardReport_AverageVisitDurationmins
        {
            get
            {
                return Language.Resources.Language.Metrics_AverageVisitDurationmins;
            }
        }

        /// <summary>
        /// RevenuePerVisitor and Monthlyofrevenuepervisitor both read Metrics_ members but are
        /// separate texts.
        /// </summary>
        public static string NewWeeklyStandardReport_RevenuePerVisitor
        {
            get
            {
                return Language.Resources.Language.Metrics_RevenuePerVisitor;
            }
        }

        /// <summary>
        /// Named like the tooltips around it, yet the text comes from
        /// Message_Dailypercentofspendingvisitors, not from a Tooltips_ member.
        /// </summary>
        public static string NewWeeklyStandardReport_Dailypercentofspendingvisitors
        {
            get
            {
                return Language.Resources.Language.Message_Dailypercentofspendingvisitors;
            }
        }

        public static string NewWeeklyStandardReport_returningcustomerwithinlast7days
        {
            get
            {
                return Language.Resources.Language.Tooltips_returningcustomerwithinlast7days;
            }
        }

        public static string NewWeeklyStandardReport_LastWeek
        {
            get
            {
                return Language.Resources.Language.Date_LastWeek;
            }
        }

        public static string NewWeeklyStandardReport_Emailwillbereceiveshortly
        {
            get
            {
                return Language.Resources.Language.Message_Emailwillbereceiveshortly;
            }
        }

        /// <summary>
        /// User and Installer both read Others_ members, returned as is.
        /// </summary>
        public static string NewWeeklyStandardReport_User
        {
            get
            {
                return Language.Resources.Language.Others_User;
            }
        }

        public static string NewWeeklyStandardReport_CloseonWeekdays
        {
            get
            {
                return Language.Resources.Language.Message_CloseonWeekdays;
            }
        }

        public static string NewWeeklyStandardReport_AveragehourlyvisitorsSaturdayandSunday
        {
            get
            {
                return Language.Resources.Language.Tooltips_AveragehourlyvisitorsSaturdayandSunday;
            }
        }

        /// <summary>
        /// The member's capital P in Metrics_TurnInRatePercent differs from the property name;
        /// TurnInRate and TurnInRateTooltip read two further members, giving three separate texts.
        /// </summary>
        public static string NewWeeklyStandardReport_TurnInRatepercent
        {
            get
            {
                return Language.Resources.Language.Metrics_TurnInRatePercent;
            }
        }

        /// <summary>
        /// Returned as a plain string; this class does no formatting on it.
        /// </summary>
        public static string NewWeeklyStandardReport_InvalidDataforTotalTransVal
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_InvalidDataforTotalTransVal;
            }
        }

        public static string NewWeeklyStandardReport_AveragepercentofvisitorsMondaytoFriday
        {
            get
            {
                return Language.Resources.Language.Tooltips_AveragepercentofvisitorsMondaytoFriday;
            }
        }

        /// <summary>
        /// Message_NoChanges and Others_Changes, read by NewWeeklyStandardReport_Changes, are
        /// unrelated members despite the shared word.
        /// </summary>
        public static string NewWeeklyStandardReport_NoChanges
        {
            get
            {
                return Language.Resources.Language.Message_NoChanges;
            }
        }

        public static string NewWeeklyStandardReport_Tue
        {
            get
            {
                return Language.Resources.Language.Day_Tue;
            }
        }

        public static string NewWeeklyStandardReport_Installer
        {
            get
            {
                return Language.Resources.Language.Others_Installer;
            }
        }

        /// <summary>
        /// NewCustomer and ReturningCustomer read Metrics_ members; ReturningRate and
        /// ReturningRateprecent read two more.
        /// </summary>
        public static string NewWeeklyStandardReport_NewCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_NewCustomer;
            }
        }

        public static string NewWeeklyStandardReport_Averagevisittimeinmins
        {
            get
            {
                return Language.Resources.Language.Tooltips_Averagevisittimeinmins;
            }
        }

        public static string NewWeeklyStandardReport_Thursday
        {
            get
            {
                return Language.Resources.Language.Day_Thursday;
            }
        }

        /// <summary>
        /// Others_Send is the action label, while Message_EmailSent, read by
        /// NewWeeklyStandardReport_EmailSent, is the result text.
        /// </summary>
        public static string NewWeeklyStandardReport_Send
        {
            get
            {
                return Language.Resources.Language.Others_Send;
            }
        }

        public static string NewWeeklyStandardReport_Saturday
        {
            get
            {
                return Language.Resources.Language.Day_Saturday;
            }
        }

        public static string NewWeeklyStandardReport_LastYear
        {
            get
            {
                return Language.Resources.Language.Date_LastYear;
            }
        }

        public static string NewWeeklyStandardReport_DailyTrend
        {
            get
            {
                return Language.Resources.Language.Trend_DailyTrend;
            }
        }

        public static string NewWeeklyStandardReport_AverageHourlySalesVolumeAndNumberOfVisitors
        {
            get
            {
                return Language.Resources.Language.Tooltips_AverageHourlySalesVolumeAndNumberOfVisitors;
            }
        }


        public static string NewWeeklyStandardReport_AveragehourlyvisitorsMondaytoFriday
        {
            get
            {
                return Language.Resources.Language.Tooltips_AveragehourlyvisitorsMondaytoFriday;
            }
        }

        public static string NewWeeklyStandardReport_ReturningCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_ReturningCustomer;
            }
        }

        public static string NewWeeklyStandardReport_Emailaddressisempty
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Emailaddressisempty;
            }
        }

        /// <summary>
        /// Body and Subject read Others_ members that the daily helper reads as well.
        /// </summary>
        public static string NewWeeklyStandardReport_Body
        {
            get
            {
                return Language.Resources.Language.Others_Body;
            }
        }

        public static string NewWeeklyStandardReport_SalesConversion
        {
            get
            {
                return Language.Resources.Language.Metrics_SalesConversion;
            }
        }

        public static string NewWeeklyStandardReport_AverageVisitDuration
        {
            get
            {
                return Language.Resources.Language.Metrics_AverageVisitDuration;
            }
        }

        public static string NewWeeklyStandardReport_HourlyaveragepercentofspendingvisitorsforSaturdayandSunday
        {
            get
            {
                return Language.Resources.Language.Tooltips_HourlyaveragepercentofspendingvisitorsforSaturdayandSunday;
            }
        }

        public static string NewWeeklyStandardReport_Fri
        {
            get
            {
                return Language.Resources.Language.Day_Fri;
            }
        }

        /// <summary>
        /// StoreWeeklyReport, WeeklyReport and ZoneAnalytic read ReportName_ members, which are
        /// report titles rather than metric labels.
        /// </summary>
        public static string NewWeeklyStandardReport_StoreWeeklyReport
        {
            get
            {
                return Language.Resources.Language.ReportName_StoreWeeklyReport;
            }
        }

        public static string NewWeeklyStandardReport_moneyspendingvisitorsforeachweek
        {
            get
            {
                return Language.Resources.Language.Tooltips_moneyspendingvisitorsforeachweek;
            }
        }


        public static string NewWeeklyStandardReport_Total
        {
            get
            {
                return Language.Resources.Language.Others_Total;
            }
        }

        public static string NewWeeklyStandardReport_HourlyTrend
        {
            get
            {
                return Language.Resources.Language.Trend_HourlyTrend;
            }
        }

        public static string NewWeeklyStandardReport_Changes
        {
            get
            {
                return Language.Resources.Language.Others_Changes;
            }
        }

        public static string NewWeeklyStandardReport_Thu
        {
            get
            {
                return Language.Resources.Language.Day_Thu;
            }
        }

        public static string NewWeeklyStandardReport_PDF
        {
            get
            {
                return Language.Resources.Language.Others_PDF;
            }
        }

        public static string NewWeeklyStandardReport_Sunday
        {
            get
            {
                return Language.Resources.Language.Day_Sunday;
            }
        }

        public static string NewWeeklyStandardReport_StaffRatio
        {
            get
            {
                return Language.Resources.Language.Metrics_StaffRatio;
            }
        }

        /// <summary>
        /// Others_AMTD and Others_AYTD, read by NewWeeklyStandardReport_AYTD, are returned
        /// unchanged; this class gives them no other meaning.
        /// </summary>
        public static string NewWeeklyStandardReport_AMTD
        {
            get
            {
                return Language.Resources.Language.Others_AMTD;
            }
        }

        public static string NewWeeklyStandardReport_Totalpercentageofvisitorscominginfromoutsideinthemonth
        {
            get
            {
                return Language.Resources.Language.Tooltips_Totalpercentageofvisitorscominginfromoutsideinthemonth;
            }
        }

        public static string NewWeeklyStandardReport_Monthlypercentofspendingvisitors
        {
            get
            {
                return Language.Resources.Language.Tooltips_Monthlypercentofspendingvisitors;
            }
        }

        public static string NewWeeklyStandardReport_VisitorBehaviorOverview
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitorBehaviorOverview;
            }
        }

        /// <summary>
        /// The second formula text, again with the doubled Formula_ prefix in the member name.
        /// </summary>
        public static string NewWeeklyStandardReport_Formula_TotalInDivideByOutsideTrafficWithinOperatingHourPlusTotalIn
        {
            get
            {
                return Language.Resources.Language.Formula_Formula_TotalInDivideByOutsideTrafficWithinOperatingHourPlusTotalIn;
            }
        }
        /// <summary>
        /// Metrics_OutsideTraffic is the metric label; the hourly average wording comes from
        /// Tooltips_AverageHourlyOutsideTraffic.
        /// </summary>
        public static string NewWeeklyStandardReport_OutsideTraffic
        {
            get
            {
                return Language.Resources.Language.Metrics_OutsideTraffic;
            }
        }

        public static string NewWeeklyStandardReport_SouthCourt
        {
            get
            {
                return Language.Resources.Language.Others_SouthCourt;
            }
        }
        public static string NewWeeklyStandardReport_Weekends
        {
            get
            {
                return Language.Resources.Language.Date_Weekends;
            }
        }

        public static string NewWeeklyStandardReport_EmailSent
        {
            get
            {
                return Language.Resources.Language.Message_EmailSent;
            }
        }

        public static string NewWeeklyStandardReport_Subject
        {
            get
            {
                return Language.Resources.Language.Others_Subject;
            }
        }

        public static string NewWeeklyStandardReport_AveragepercentofvisitorsSaturdayandSunday
        {
            get
            {
                return Language.Resources.Language.Tooltips_AveragepercentofvisitorsSaturdayandSunday;
            }
        }

        /// <summary>
        /// The third formula text, with the same doubled Formula_ prefix.
        /// </summary>
        public static string NewWeeklyStandardReport_Formula_TimeInMinusTimeOut
        {
            get
            {
                return Language.Resources.Language.Formula_Formula_TimeInMinusTimeOut;
            }
        }

        public static string NewWeeklyStandardReport_Generate
        {
            get
            {
                return Language.Resources.Language.Others_Generate;
            }
        }

        public static string NewWeeklyStandardReport_Totalvisitorsforeachday
        {
            get
            {
                return Language.Resources.Language.Tooltips_Totalvisitorsforeachday;
            }
        }

        public static string NewWeeklyStandardReport_ReportPeriod
        {
            get
            {
                return Language.Resources.Language.Others_ReportPeriod;
            }
        }

        /// <summary>
        /// SalesVolume and NumberofTransaction read Metrics_ members; the daily helper uses
        /// Metrics_TransactionQuantity instead of the latter.
        /// </summary>
        public static string NewWeeklyStandardReport_SalesVolume
        {
            get
            {
                return Language.Resources.Language.Metrics_SalesVolume;
            }
        }

        public static string NewWeeklyStandardReport_Totalvisitorsofthehoursforeachdayoftheselectedweek
        {
            get
            {
                return Language.Resources.Language.Tooltips_Totalvisitorsofthehoursforeachdayoftheselectedweek;
            }
        }

        public static string NewWeeklyStandardReport_TurnInRate
        {
            get
            {
                return Language.Resources.Language.Metrics_TurnInRate;
            }
        }

        public static string NewWeeklyStandardReport_Export
        {
            get
            {
                return Language.Resources.Language.Others_Export;
            }
        }
        public static string NewWeeklyStandardReport_Monday
        {
            get
            {
                return Language.Resources.Language.Day_Monday;
            }
        }

        /// <summary>
        /// Counter-offline message, shared with StoreDailyReport_Nodataduetocounteroffline.
        /// </summary>
        public static string NewWeeklyStandardReport_Nodataduetocounteroffline
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline;
            }
        }

        public static string NewWeeklyStandardReport_ZoneAnalytic
        {
            get
            {
                return Language.Resources.Language.ReportName_ZoneAnalytic;
            }
        }

        public static string NewWeeklyStandardReport_WestEntrance
        {
            get
            {
                return Language.Resources.Language.Others_WestEntrance;
            }
        }

        public static string NewWeeklyStandardReport_AverageHourlyOutsideTraffic
        {
            get
            {
                return Language.Resources.Language.Tooltips_AverageHourlyOutsideTraffic;
            }
        }

        /// <summary>
        /// The spelling precent matches the member Metrics_ReturningRateprecent exactly; changing
        /// it on one side only breaks the build.
        /// </summary>
        public static string NewWeeklyStandardReport_ReturningRateprecent
        {
            get
            {
                return Language.Resources.Language.Metrics_ReturningRateprecent;
            }
        }

        public static string NewWeeklyStandardReport_VisitDuration
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitDuration;
            }
        }

        /// <summary>
        /// Message_ThisWeekAverage is read from the Message_ group, not Date_ like ThisWeek.
        /// </summary>
        public static string NewWeeklyStandardReport_ThisWeekAverage
        {
            get
            {
                return Language.Resources.Language.Message_ThisWeekAverage;
            }
        }

        public static string NewWeeklyStandardReport_Dailypercentageofreturningcustomerforthisweek
        {
            get
            {
                return Language.Resources.Language.Tooltips_Dailypercentageofreturningcustomerforthisweek;
            }
        }

        public static string NewWeeklyStandardReport_ThisYear
        {
            get
            {
                return Language.Resources.Language.Date_ThisYear;
            }
        }

        public static string NewWeeklyStandardReport_Monthlyofrevenuepervisitor
        {
            get
            {
                return Language.Resources.Language.Metrics_Monthlyofrevenuepervisitor;
            }
        }

        public static string NewWeeklyStandardReport_Conversion
        {
            get
            {
                return Language.Resources.Language.Others_Conversion;
            }
        }

        public static string NewWeeklyStandardReport_WeeklyReport
        {
            get
            {
                return Language.Resources.Language.ReportName_WeeklyReport;
            }
        }

        public static string NewWeeklyStandardReport_AYTD
        {
            get
            {
                return Language.Resources.Language.Others_AYTD;
            }
        }

        public static string NewWeeklyStandardReport_Numberofpeoplepassingbyhourlyofeachdayforthepreviousweek
        {
            get
            {
                return Language.Resources.Language.Tooltips_Numberofpeoplepassingbyhourlyofeachdayforthepreviousweek;
            }
        }

        public static string NewWeeklyStandardReport_SetuprecurringEmail
        {
            get
            {
                return Language.Resources.Language.Message_SetuprecurringEmail;
            }
        }

        public static string NewWeeklyStandardReport_NumberofTransaction
        {
            get
            {
                return Language.Resources.Language.Metrics_NumberofTransaction;
            }
        }

        public static string NewWeeklyStandardReport_Tuesday
        {
            get
            {
                return Language.Resources.Language.Day_Tuesday;
            }
        }

        /// <summary>
        /// Others_to1 is a separate member from Others_To.
        /// </summary>
        public static string NewWeeklyStandardReport_to1
        {
            get
            {
                return Language.Resources.Language.Others_to1;
            }
        }

        public static string NewWeeklyStandardReport_Average
        {
            get
            {
                return Language.Resources.Language.Others_Average;
            }
        }

        public static string NewWeeklyStandardReport_Month
        {
            get
            {
                return Language.Resources.Language.Date_Month;
            }
        }

        public static string NewWeeklyStandardReport_AverageHourlyTurnInRate
        {
            get
            {
                return Language.Resources.Language.Tooltips_AverageHourlyTurnInRate;
            }
        }


        /// <summary>
        /// Tooltips_TotalUniqueWiFiDetected is a tooltip text; there is no matching Metrics_ label
        /// in this class.
        /// </summary>
        public static string NewWeeklyStandardReport_TotalUniqueWiFiDetected
        {
            get
            {
                return Language.Resources.Language.Tooltips_TotalUniqueWiFiDetected;
            }
        }

        public static string NewWeeklyStandardReport_Traffic
        {
            get
            {
                return Language.Resources.Language.Metrics_Traffic;
            }
        }

        public static string NewWeeklyStandardReport_CentreCourt
        {
            get
            {
                return Language.Resources.Language.Others_CentreCourt;
            }
        }

        public static string NewWeeklyStandardReport_ReturningRate
        {
            get
            {
                return Language.Resources.Language.Metrics_ReturningRate;
            }
        }

        public static string NewWeeklyStandardReport_Test
        {
            get
            {
                return Language.Resources.Language.Others_Test;
            }
        }

        public static string NewWeeklyStandardReport_HourlyaveragepercentofspendingvisitorsfromMondaytoFriday
        {
            get
            {
                return Language.Resources.Language.Tooltips_HourlyaveragepercentofspendingvisitorsfromMondaytoFriday;
            }
        }

        /// <summary>
        /// The longest tooltip name; the property name is the member name after the Tooltips_
        /// prefix, as with most tooltips here.
        /// </summary>
        public static string NewWeeklyStandardReport_Averagehourlynumberofvisitorsinweekdaysandweekendsinpastthreeweeksandtheselectedweek
        {
            get
            {
                return Language.Resources.Language.Tooltips_Averagehourlynumberofvisitorsinweekdaysandweekendsinpastthreeweeksandtheselectedweek;
            }
        }

        /// <summary>
        /// The Tooltip suffix sets this apart from NewWeeklyStandardReport_TurnInRate, which reads
        /// the Metrics_ label; this one reads Tooltips_TurnInRate.
        /// </summary>
        public static string NewWeeklyStandardReport_TurnInRateTooltip
        {
            get
            {
                return Language.Resources.Language.Tooltips_TurnInRate;
            }
        }
        /// <summary>
        /// Weather and Temperature read Others_ members, returned as is.
        /// </summary>
        public static string NewWeeklyStandardReport_Weather
        {
            get
            {
                return Language.Resources.Language.Others_Weather;
            }
        }

        public static string NewWeeklyStandardReport_Temperature
        {
            get
            {
                return Language.Resources.Language.Others_Temperature;
            }
        }


        /// <summary>
        /// GenerateComplete reads a Message_ member, while GeneratePDF reads Others_GeneratePDF,
        /// like Generate and PDF.
        /// </summary>
        public static string NewWeeklyStandardReport_GenerateComplete
        {
            get
            {
                return Language.Resources.Language.Message_GenerateComplete;
            }
        }

        public static string NewWeeklyStandardReport_GeneratePDF
        {
            get
            {
                return Language.Resources.Language.Others_GeneratePDF;
            }
        }

        /// <summary>
        /// Tooltips_SalesConversionFormula differs from Metrics_SalesConversion, read by
        /// NewWeeklyStandardReport_SalesConversion.
        /// </summary>
        public static string NewWeeklyStandardReport_SalesConversionFormula
        {
            get
            {
                return Language.Resources.Language.Tooltips_SalesConversionFormula;
            }
        }

        /// <summary>
        /// EmailSending and EmailSendAttempt read members named with the NewWeeklyStandardReport_
        /// prefix rather than a category prefix such as Message_, so property and member names are
        /// identical.
        /// </summary>
        public static string NewWeeklyStandardReport_EmailSending
        {
            get
            {
                return Language.Resources.Language.NewWeeklyStandardReport_EmailSending;
            }
        }

        public static string NewWeeklyStandardReport_EmailSendAttempt
        {
            get
            {
                return Language.Resources.Language.NewWeeklyStandardReport_EmailSendAttempt;
            }
        }

        /// <summary>
        /// Last12Months and LastYearSameMonth read Metrics_ members, not Date_ ones like LastYear
        /// and ThisYear.
        /// </summary>
        public static string NewWeeklyStandardReport_Last12Months
        {
            get
            {
                return Language.Resources.Language.Metrics_Last12Months;
            }
        }

        public static string NewWeeklyStandardReport_LastYearSameMonth
        {
            get
            {
                return Language.Resources.Language.Metrics_LastYearSameMonth;
            }
        }
    }
}
