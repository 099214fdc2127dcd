/*
 * Collects, as static get-only string properties, the texts used under the CompanyOverview_ names.
 * Each getter returns one static property of Language.Resources.Language and does nothing else.
 * Nothing is stored or cached, so every read goes back to the resource class and yields whatever
 * it returns at that moment. The properties can be read in any order and by any number of callers.
 * Because each key is named in code rather than passed as a string, a renamed or removed resource
 * key stops this class compiling instead of failing at runtime. Several keys read here are also
 * read by other helper classes, so one resource edit shows up in all of them.
 */
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Being static, the class has no instances and no state of its own. Every member follows the
    /// same pattern, so a new text is added by writing one more getter that names an existing
    /// resource property.
    /// </summary>
    public static class CompanyOverview
    {
        public static string CompanyOverview_VisitDurationMins
        {
            get { return Language.Resources.Language.Metrics_VisitDurationMins; }
        }

        /// <summary>
        /// The Day_Friday, Day_Saturday, Day_Sunday and Day_Monday keys read in this class are also
        /// read by RegisterNewCompany, so both classes return the same resource entry for those
        /// weekdays.
        /// </summary>
        public static string CompanyOverview_Friday
        {
            get { return Language.Resources.Language.Day_Friday; }
        }

        public static string CompanyOverview_TransactionCount
        {
            get { return Language.Resources.Language.Metrics_TransactionCount; }
        }

        public static string CompanyOverview_Day
        {
            get { return Language.Resources.Language.Day_Day; }
        }

        /// <summary>
        /// Ranking_Top5 and Ranking_Rank (read by CompanyOverview_Rank) are the only Ranking_ keys
        /// here. CompanyOverview_Top reads Others_Top instead, so the two "top" texts are edited in
        /// different entries.
        /// </summary>
        public static string CompanyOverview_Top5
        {
            get { return Language.Resources.Language.Ranking_Top5; }
        }

        public static string CompanyOverview_Duration
        {
            get { return Language.Resources.Language.Others_Duration; }
        }

        public static string CompanyOverview_Wednesday
        {
            get { return Language.Resources.Language.Day_Wednesday; }
        }

        public static string CompanyOverview_Average
        {
            get { return Language.Resources.Language.Others_Average; }
        }

        public static string CompanyOverview_Tuesday
        {
            get { return Language.Resources.Language.Day_Tuesday; }
        }

        /// <summary>
        /// The Message_ keys in this class (sent failed, message not sent, email sent, email will
        /// be received shortly) are separate entries, so each text can be changed without touching
        /// the others.
        /// </summary>
        public static string CompanyOverview_SentFailed
        {
            get { return Language.Resources.Language.Message_SentFailed; }
        }

        public static string CompanyOverview_DailySumVisitorAllSite
        {
            get { return Language.Resources.Language.Tooltips_DailySumVisitorAllSite; }
        }

        public static string CompanyOverview_MessageNotSent
        {
            get { return Language.Resources.Language.Message_MessageNotSent; }
        }

        public static string CompanyOverview_NoofVisitor
        {
            get { return Language.Resources.Language.Metrics_NoofVisitor; }
        }

        public static string CompanyOverview_Footfall
        {
            get { return Language.Resources.Language.Metrics_Footfall; }
        }

        public static string CompanyOverview_Dashboard
        {
            get { return Language.Resources.Language.Tooltips_Dashboard; }
        }

        public static string CompanyOverview_Hour
        {
            get { return Language.Resources.Language.Time_Hour; }
        }

        public static string CompanyOverview_OutsideOpportunity
        {
            get { return Language.Resources.Language.Metrics_OutsideOpportunity; }
        }

        /// <summary>
        /// Tooltips_ChangesBetweenLastweekAndThisWeek is a separate entry from Date_LastWeek and
        /// Date_ThisWeek, which are read further down, so editing those labels does not alter this
        /// text.
        /// </summary>
        public static string CompanyOverview_ChangesBetweenLastweekAndThisWeek {
            get { return Language.Resources.Language.Tooltips_ChangesBetweenLastweekAndThisWeek; }
        }

        public static string CompanyOverview_Date
        {
            get { return Language.Resources.Language.Date_Date; }
        }

        public static string CompanyOverview_Emailwillbereceiveshortly {
            get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; }
        }

        public static string CompanyOverview_ReturningCustomer {
            get { return Language.Resources.Language.Metrics_ReturningCustomer; }
        }

        public static string CompanyOverview_NoChanges {
            get { return Language.Resources.Language.Message_NoChanges; }
        }

        public static string CompanyOverview_NewCustomer
        {
            get { return Language.Resources.Language.Metrics_NewCustomer; }
        }

        /// <summary>
        /// The getter names the key character for character, including the _V ending. Keep it that
        /// way when editing, since a misspelt key is a compile error here rather than a missing
        /// text at runtime.
        /// </summary>
        public static string CompanyOverview_Top5StoresLisitorcountStoresStores_V {
            get { return Language.Resources.Language.Tooltips_Top5StoresLisitorcountStoresStores_V; }
        }

        public static string CompanyOverview_Thursday {
            get { return Language.Resources.Language.Day_Thursday; }
        }

        public static string CompanyOverview_TurnInRatePercent {
            get { return Language.Resources.Language.Metrics_TurnInRatePercent; }
        }

        /// <summary>
        /// Unlike CompanyOverview_TodaysAverageFootfall and CompanyOverview_TodaysTotalVisitors,
        /// which read Title_ keys, this wrapper reads a Formula_ key, so its text lives in a
        /// different resource group and is edited separately.
        /// </summary>
        public static string CompanyOverview_TodaysAverageVisitor {
            get { return Language.Resources.Language.Formula_TodaysAverageVisitor; }
        }

        public static string CompanyOverview_SalesConversion {
            get { return Language.Resources.Language.Metrics_SalesConversion; }
        }

        public static string CompanyOverview_Saturday {
            get { return Language.Resources.Language.Day_Saturday; }
        }

        /// <summary>
        /// This is the only ErrorMessage_ key read in this class; the other notices here come from
        /// Message_ keys.
        /// </summary>
        public static string CompanyOverview_Nodataduetocounteroffline {
            get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; }
        }

        public static string CompanyOverview_Top5SiteSalesConversion {
            get { return Language.Resources.Language.Tooltips_Top5SiteSalesConversion; }
        }

        public static string CompanyOverview_Hourly {
            get { return Language.Resources.Language.Trend_Hourly; }
        }

        public static string CompanyOverview_Changes {
            get { return Language.Resources.Language.Others_Changes; }
        }

        /// <summary>
        /// The wrapper name and the key name differ: CompanyOverview_Overview returns the
        /// SideBar_MyDashboard text. Changing that resource entry changes this text and every other
        /// reader of the same key, while renaming this property leaves the resource untouched.
        /// </summary>
        public static string CompanyOverview_Overview
        {
            get { return Language.Resources.Language.SideBar_MyDashboard; }
        }

        public static string CompanyOverview_by {
            get { return Language.Resources.Language.Others_by; }
        }

        public static string CompanyOverview_Summary {
            get { return Language.Resources.Language.Others_Summary; }
        }

        public static string CompanyOverview_Sunday {
            get { return Language.Resources.Language.Day_Sunday; }
        }

        public static string CompanyOverview_OutsideTraffic {
            get { return Language.Resources.Language.Metrics_OutsideTraffic; }
        }

        public static string CompanyOverview_Branches
        {
            get { return Language.Resources.Language.Others_Branches; }
        }

        /// <summary>
        /// Others_Company is also returned by LanguageOthers.Others_Company, so both wrappers read
        /// the same entry and cannot drift apart.
        /// </summary>
        public static string CompanyOverview_Company
        {
            get { return Language.Resources.Language.Others_Company; }
        }

        public static string CompanyOverview_EmailSent {
            get { return Language.Resources.Language.Message_EmailSent; }
        }

        public static string CompanyOverview_Rank {
            get { return Language.Resources.Language.Ranking_Rank; }
        }

        public static string CompanyOverview_HourlyTrendForToday {
            get { return Language.Resources.Language.Tooltips_HourlyTrendForToday; }
        }

        public static string CompanyOverview_LastWeek {
            get { return Language.Resources.Language.Date_LastWeek; }
        }

        public static string CompanyOverview_Top
        {
            get { return Language.Resources.Language.Others_Top; }
        }

        public static string CompanyOverview_Monday
        {
            get { return Language.Resources.Language.Day_Monday; }
        }

        public static string CompanyOverview_TotalVisitors
        {
            get { return Language.Resources.Language.Metrics_TotalVisitors; }
        }

        public static string CompanyOverview_VisitorCounts
        {
            get { return Language.Resources.Language.Metrics_VisitorCounts; }
        }

        public static string CompanyOverview_Last7Days
        {
            get { return Language.Resources.Language.Day_Last7Days; }
        }

        public static string CompanyOverview_ReturningRate
        {
            get { return Language.Resources.Language.Metrics_ReturningRate; }
        }

        /// <summary>
        /// Shares the Others_Site entry with LanguageOthers.Others_Site, so both names return the
        /// same text.
        /// </summary>
        public static string CompanyOverview_Site
        {
            get { return Language.Resources.Language.Others_Site; }
        }

        public static string CompanyOverview_Today
        {
            get { return Language.Resources.Language.Day_Today; }
        }

        /// <summary>
        /// This key ends in Allsite with a lower-case s, while Tooltips_DailySumVisitorAllSite ends
        /// in AllSite. Each getter must use the spelling as declared, since C# member names are
        /// case-sensitive.
        /// </summary>
        public static string CompanyOverview_Last7DaysSumVisitorAllsite
        {
            get { return Language.Resources.Language.Tooltips_Last7DaysSumVisitorAllsite; }
        }

        public static string CompanyOverview_Time
        {
            get { return Language.Resources.Language.Time_Time; }
        }

        public static string CompanyOverview_ThisWeek {
            get { return Language.Resources.Language.Date_ThisWeek; }
        }

        /// <summary>
        /// Time_minutes keeps its lower-case suffix in both the wrapper and the key. It is a
        /// separate entry from Metrics_VisitDurationMins at the top of the class.
        /// </summary>
        public static string CompanyOverview_minutes
        {
            get { return Language.Resources.Language.Time_minutes; }
        }

        public static string CompanyOverview_SelectDay
        {
            get { return Language.Resources.Language.Message_SelectDay; }
        }

        /// <summary>
        /// Also read by LanguageOthers.Others_Options.
        /// </summary>
        public static string CompanyOverview_Options
        {
            get { return Language.Resources.Language.Others_Options; }
        }

        public static string CompanyOverview_Region
        {
            get { return Language.Resources.Language.Others_Region; }
        }

        public static string CompanyOverview_Apply
        {
            get { return Language.Resources.Language.Others_Apply; }
        }

        public static string CompanyOverview_FootfallSummary
        {
            get { return Language.Resources.Language.Metrics_FootfallSummary; }
        }

        public static string CompanyOverview_DailyAverageFootfall
        {
            get { return Language.Resources.Language.Tooltips_DailyAverageFootfall; }
        }

        public static string CompanyOverview_HourlyVisitorCountHeatmap
        {
            get { return Language.Resources.Language.Tooltips_HourlyVisitorCountHeatmap; }
        }

        /// <summary>
        /// Message_DataAggregationInProcess and Message_PleaseTryAgainLaterForToday are two
        /// entries. Nothing here combines texts, so any caller that shows them together has to join
        /// them itself.
        /// </summary>
        public static string CompanyOverview_DataAggregationInProcess
        {
            get { return Language.Resources.Language.Message_DataAggregationInProcess; }
        }

        public static string CompanyOverview_PleaseTryAgainLaterForToday
        {
            get { return Language.Resources.Language.Message_PleaseTryAgainLaterForToday; }
        }

        /// <summary>
        /// The Title_ keys from here on are separate entries from the similarly named Metrics_ and
        /// Tooltips_ keys above, for example Title_CompanyFootfallSummary versus
        /// Metrics_FootfallSummary, so each can be worded differently.
        /// </summary>
        public static string CompanyOverview_TodaysTotalVisitors {
            get { return Language.Resources.Language.Title_TodaysTotalVisitors; }
        }

        public static string CompanyOverview_Last7DaysTotalVisitors {
            get { return Language.Resources.Language.Title_Last7DaysTotalVisitors; }
        }

        public static string CompanyOverview_TodaysAverageFootfall
        {
            get { return Language.Resources.Language.Title_TodaysAverageFootfall; }
        }

        public static string CompanyOverview_CompanyFootfallSummary {
            get { return Language.Resources.Language.Title_CompanyFootfallSummary; }
        }

        public static string CompanyOverview_Top5VisitorCounts {
            get { return Language.Resources.Language.Title_Top5VisitorCounts; }
        }

        public static string CompanyOverview_Top5SalesConversion {
            get { return Language.Resources.Language.Title_Top5SalesConversion; }
        }

        public static string CompanyOverview_VisitorCountsByHour {
            get { return Language.Resources.Language.Title_VisitorCountsByHour; }
        }

        /// <summary>
        /// Reads the same Others_AllRegionOrSite entry as LanguageOthers.Others_AllRegionOrSite.
        /// </summary>
        public static string CompanyOverview_AllRegionOrSite {
            get { return Language.Resources.Language.Others_AllRegionOrSite; }
        }
    }
}
