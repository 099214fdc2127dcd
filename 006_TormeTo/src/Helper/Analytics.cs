/*
 * Exposes the labels, prompts, error messages and tooltips of the analytics screens as static
 * get-only properties, each forwarding to one entry of Language.Resources.Language. No property
 * stores a value or takes input, so every read repeats the lookup and returns whatever that entry
 * yields at the moment of the call. Callers depend only on these property names, so the entry
 * behind a name can change without touching them. The properties share no state and can be read in
 * any order.
 */
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static, so it is never instantiated and is reached through the class name; adding a label
    /// means adding another get-only property of the same shape that returns one resource entry.
    /// </summary>
    public static class Analytics
    {
        #region Analytcis_Language
        /// <summary>
        /// The site, search, company and region labels each return the matching Others_ entry
        /// unchanged; with no setter and no backing field, a caller cannot override the text here,
        /// and nothing is cached between reads.
        /// </summary>
        public static string Analytics_Site
        {
            get { return Language.Resources.Language.Others_Site; }
        }
        public static string Analytics_Search
        {
            get { return Language.Resources.Language.Others_Search; }
        }
        public static string Analytics_Company
        {
            get { return Language.Resources.Language.Others_Company; }
        }
        /// <summary>
        /// Reads a Message_ entry rather than Others_Site, so changing the plain site label does
        /// not change this prompt, and the reverse holds too.
        /// </summary>
        public static string Analytics_SelectASite
        {
            get { return Language.Resources.Language.Message_SelectASite; }
        }
        public static string Analytics_Region
        {
            get { return Language.Resources.Language.Others_Region; }
        }
        public static string Analytics_PleaseSelectAMetric
        {
            get { return Language.Resources.Language.Message_PleaseSelectAMetric; }
        }
        /// <summary>
        /// Cancel and Apply are plain Others_ entries; the button actions they label are handled
        /// elsewhere, as nothing here reacts to them.
        /// </summary>
        public static string Analytics_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }
        public static string Analytics_Apply
        {
            get { return Language.Resources.Language.Others_Apply; }
        }
        /// <summary>
        /// The hour, day and week granularity labels come from three different groups, Time_Hour,
        /// Day_Day and Others_Week, so changing how the granularity choices read means editing
        /// entries in all three groups.
        /// </summary>
        public static string Analytics_Hour
        {
            get { return Language.Resources.Language.Time_Hour; }
        }
        public static string Analytics_Day
        {
            get { return Language.Resources.Language.Day_Day; }
        }
        public static string Analytics_Week
        {
            get { return Language.Resources.Language.Others_Week; }
        }
        /// <summary>
        /// The compare label and the metric names after it read Others_Compare and then Metrics_
        /// entries, one entry per property, with the property suffix matching the entry suffix in
        /// each case up to Analytics_TransactionCount.
        /// </summary>
        public static string Analytics_Compare
        {
            get { return Language.Resources.Language.Others_Compare; }
        }
        public static string Analytics_VisitorCount
        {
            get { return Language.Resources.Language.Metrics_VisitorCount; }
        }
        public static string Analytics_VisitorOut
        {
            get { return Language.Resources.Language.Metrics_VisitorOut; }
        }
        public static string Analytics_TurnInRate
        {
            get { return Language.Resources.Language.Metrics_TurnInRate; }
        }
        public static string Analytics_OutsideTraffic
        {
            get { return Language.Resources.Language.Metrics_OutsideTraffic; }
        }
        public static string Analytics_VisitDuration
        {
            get { return Language.Resources.Language.Metrics_VisitDuration; }
        }
        public static string Analytics_AverageVisitDuration
        {
            get { return Language.Resources.Language.Metrics_AverageVisitDuration; }
        }
        public static string Analytics_TotalSalesVolume
        {
            get { return Language.Resources.Language.Metrics_TotalSalesVolume; }
        }
        public static string Analytics_AverageSalesVolume
        {
            get { return Language.Resources.Language.Metrics_AverageSalesVolume; }
        }
        public static string Analytics_SalesConversion
        {
            get { return Language.Resources.Language.Metrics_SalesConversion; }
        }
        public static string Analytics_TransactionCount
        {
            get { return Language.Resources.Language.Metrics_TransactionCount; }
        }
        public static string Analytics_TotalTransactionCount
        {
            get { return Language.Resources.Language.Metrics_TransactionCount; }
        }
        /// <summary>
        /// Analytics_Metrics reads Metrics_Metrics, the heading for the metric list rather than a
        /// metric itself.
        /// </summary>
        public static string Analytics_Metrics
        {
            get { return Language.Resources.Language.Metrics_Metrics; }
        }
        /// <summary>
        /// The date range heading reads Date_DateRange; the connecting word placed between the two
        /// dates is a separate property below.
        /// </summary>
        public static string Analytics_DateRange
        {
            get { return Language.Resources.Language.Date_DateRange; }
        }
        /// <summary>
        /// The property name ends in "to" but the entry is Others_to1, so a search for Others_to
        /// will not find the entry this property uses; AnalyticsMall reads the same entry.
        /// </summary>
        public static string Analytics_to
        {
            get { return Language.Resources.Language.Others_to1; }
        }
        /// <summary>
        /// The preset period labels mix the Day_ and Date_ groups: Today, Yesterday, Last7Days and
        /// Last30Days come from Day_, while ThisWeek, LastWeek, ThisMonth and LastMonth come from
        /// Date_, so both groups must be edited to change the full preset list.
        /// </summary>
        public static string Analytics_Today
        {
            get { return Language.Resources.Language.Day_Today; }
        }
        public static string Analytics_Last30Days
        {
            get { return Language.Resources.Language.Day_Last30Days; }
        }
        public static string Analytics_ThisMonth
        {
            get { return Language.Resources.Language.Date_ThisMonth; }
        }
        public static string Analytics_LastWeek
        {
            get { return Language.Resources.Language.Date_LastWeek; }
        }
        public static string Analytics_Last7Days
        {
            get { return Language.Resources.Language.Day_Last7Days; }
        }
        public static string Analytics_ThisWeek
        {
            get { return Language.Resources.Language.Date_ThisWeek; }
        }
        public static string Analytics_Yesterday
        {
            get { return Language.Resources.Language.Day_Yesterday; }
        }
        public static string Analytics_LastMonth
        {
            get { return Language.Resources.Language.Date_LastMonth; }
        }
        /// <summary>
        /// Analytics_Custom names the free choice next to the fixed presets; it is an ordinary
        /// Others_ entry with no date logic attached here.
        /// </summary>
        public static string Analytics_Custom
        {
            get { return Language.Resources.Language.Others_Custom; }
        }
        /// <summary>
        /// Counter, area and options labels read Others_ entries whose suffix matches the property
        /// name exactly.
        /// </summary>
        public static string Analytics_Counter
        {
            get { return Language.Resources.Language.Others_Counter; }
        }
        public static string Analytics_Area
        {
            get { return Language.Resources.Language.Others_Area; }
        }
        public static string Analytics_Options
        {
            get { return Language.Resources.Language.Others_Options; }
        }
        /// <summary>
        /// The customer split labels and the day total read Metrics_ entries, the same entries the
        /// AnalyticsMall properties of the same suffix return.
        /// </summary>
        public static string Analytics_NewCustomer
        {
            get { return Language.Resources.Language.Metrics_NewCustomer; }
        }
        public static string Analytics_ReturningCustomer
        {
            get { return Language.Resources.Language.Metrics_ReturningCustomer; }
        }
        public static string Analytics_DayTotal
        {
            get { return Language.Resources.Language.Metrics_DayTotal; }
        }
        /// <summary>
        /// Reads Time_mins, whose suffix is lower case; the entry name must be written that way
        /// wherever it is defined, or the property will not find it.
        /// </summary>
        public static string Analytics_Mins
        {
            get { return Language.Resources.Language.Time_mins; }
        }
        /// <summary>
        /// Closed, Total, Average, Date, Next and Previous each return a single entry with no
        /// formatting, so any number or date shown next to them is added by the caller.
        /// </summary>
        public static string Analytics_Closed
        {
            get { return Language.Resources.Language.Others_Closed; }
        }
        public static string Analytics_Total
        {
            get { return Language.Resources.Language.Others_Total; }
        }
        public static string Analytics_Average
        {
            get { return Language.Resources.Language.Others_Average; }
        }
        public static string Analytics_Date
        {
            get { return Language.Resources.Language.Date_Date; }
        }
        public static string Analytics_Next
        {
            get { return Language.Resources.Language.Others_Next; }
        }
        public static string Analytics_Previous
        {
            get { return Language.Resources.Language.Others_Previous; }
        }
        /// <summary>
        /// The time range mismatch text comes from Message_, while the longer three date version
        /// below comes from ErrorMessage_; they are separate entries, and editing one leaves the
        /// other unchanged.
        /// </summary>
        public static string Analytics_TimeRangeNotMatch
        {
            get { return Language.Resources.Language.Message_TimeRangeNotMatch; }
        }
        public static string Analytics_AddtoDashboard
        {
            get { return Language.Resources.Language.Message_AddtoDashboard; }
        }
        /// <summary>
        /// No-data error text comes from the ErrorMessage_ group; the sales-specific no-data
        /// message further down is a different entry.
        /// </summary>
        public static string Analytics_AnalyticNoDataErrorMsg
        {
            get { return Language.Resources.Language.ErrorMessage_AnalyticNoDataErrorMsg; }
        }
        /// <summary>
        /// Analytics_Analytics reads ReportName_Analytics, the report title, not a generic Others_
        /// label.
        /// </summary>
        public static string Analytics_Analytics
        {
            get { return Language.Resources.Language.ReportName_Analytics; }
        }
        public static string Analytics_CreatenewDashboard
        {
            get { return Language.Resources.Language.Message_CreatenewDashboard; }
        }
        public static string Analytics_PleaseSelectThesametimerangeforallthe3date
        {
            get { return Language.Resources.Language.ErrorMessage_PleaseSelectThesametimerangeforallthe3date; }
        }
        public static string Analytics_AllCounters
        {
            get { return Language.Resources.Language.Others_AllCounters; }
        }
        /// <summary>
        /// This label comes from the Option_ group, unlike every other property in this class, so
        /// it is defined under a different prefix than the neighbouring All* labels.
        /// </summary>
        public static string Analytics_AllAreas
        {
            get { return Language.Resources.Language.Option_AllAreas; }
        }
        /// <summary>
        /// Two separate not-comparable messages exist,
        /// ErrorMessage_Theselectedparameterisnotcomparable here and
        /// ErrorMessage_ParameterNotComparable below; they are distinct entries and can hold
        /// different text.
        /// </summary>
        public static string Analytics_Theselectedparameterisnotcomparable
        {
            get { return Language.Resources.Language.ErrorMessage_Theselectedparameterisnotcomparable; }
        }
        public static string Analytics_Pleaseselectotherparametertocompare
        {
            get { return Language.Resources.Language.Message_Pleaseselectotherparametertocompare; }
        }
        public static string Analytics_PDF
        {
            get { return Language.Resources.Language.Others_PDF; }
        }
        public static string Analytics_Nosalesdatatodisplay
        {
            get { return Language.Resources.Language.ErrorMessage_Nosalesdatatodisplay; }
        }
        public static string Analytics_Generate
        {
            get { return Language.Resources.Language.Others_Generate; }
        }
        public static string Analytics_ParameterNotComparable
        {
            get { return Language.Resources.Language.ErrorMessage_ParameterNotComparable; }
        }
        /// <summary>
        /// Reads Others_ReportPeriod, whereas AnalyticsMall_ReportPeriod reads
        /// Message_ReportPeriod, so the two classes can show different text under the same suffix.
        /// </summary>
        public static string Analytics_ReportPeriod
        {
            get { return Language.Resources.Language.Others_ReportPeriod; }
        }
        public static string Analytics_Export
        {
            get { return Language.Resources.Language.Others_Export; }
        }
        /// <summary>
        /// The helper text reads a Tooltips_ entry, so its wording is kept with the tooltip entries
        /// rather than the labels.
        /// </summary>
        public static string Analytics_HelperAnalytics
        {
            get { return Language.Resources.Language.Tooltips_HelperAnalytics; }
        }
        /// <summary>
        /// The company, region and counter selection prompts each read a Message_ entry, matching
        /// Analytics_SelectASite above.
        /// </summary>
        public static string Analytics_SelectACompany
        {
            get { return Language.Resources.Language.Message_SelectACompany; }
        }
        public static string Analytics_SelectARegion
        {
            get { return Language.Resources.Language.Message_SelectARegion; }
        }
        public static string Analytics_SelectACounter
        {
            get { return Language.Resources.Language.Message_SelectACounter; }
        }
        /// <summary>
        /// The All* choice labels return Others_ entries; the matching all-areas label above comes
        /// from Option_ instead.
        /// </summary>
        public static string Analytics_AllCompanies
        {
            get { return Language.Resources.Language.Others_AllCompanies; }
        }
        public static string Analytics_AllRegionOrSite
        {
            get { return Language.Resources.Language.Others_AllRegionOrSite; }
        }
        public static string Analytics_AllSites
        {
            get { return Language.Resources.Language.Others_AllSites; }
        }
        public static string Analytics_NoCounterFound
        {
            get { return Language.Resources.Language.Others_NoCounterFound; }
        }
        public static string Analytics_NoAreaFound
        {
            get { return Language.Resources.Language.Message_NoAreaFound; }
        }
        /// <summary>
        /// The PDF progress texts are two separate Message_ entries; nothing here joins them into
        /// one string.
        /// </summary>
        public static string Analytics_GeneratingPDF
        {
            get { return Language.Resources.Language.Message_GeneratingPDF; }
        }
        public static string Analytics_PDFGenerator
        {
            get { return Language.Resources.Language.Message_PDFGenerator; }
        }
        public static string Analytics_ConfirmAddToDashboard
        {
            get { return Language.Resources.Language.Message_ConfirmAddToDashboard; }
        }
        public static string Analytics_Add
        {
            get { return Language.Resources.Language.Others_Add; }
        }
        public static string Analytics_Close
        {
            get { return Language.Resources.Language.Others_Close; }
        }
        /// <summary>
        /// Guidance shown when a site lacks counters is split over several entries, a sentence, a
        /// question and a page name; nothing in this class joins them.
        /// </summary>
        public static string Analytics_NoCounterRegisteredUnderSelectedSite
        {
            get { return Language.Resources.Language.Message_NoCounterRegisteredUnderSelectedSite; }
        }
        public static string Analytics_DoYouWantToAddNewCounter
        {
            get { return Language.Resources.Language.Message_DoYouWantToAddNewCounter; }
        }
        public static string Analytics_DoYouWantToRemoveThisSite
        {
            get { return Language.Resources.Language.Message_DoYouWantToRemoveThisSite; }
        }
        public static string Analytics_ToAddNewCounterGoTo
        {
            get { return Language.Resources.Language.Message_ToAddNewCounterGoTo; }
        }
        public static string Analytics_ToRemoveGoTo
        {
            get { return Language.Resources.Language.Message_ToRemoveGoTo; }
        }
        public static string Analytics_AddCounterPage
        {
            get { return Language.Resources.Language.Others_AddCounterPage; }
        }
        public static string Analytics_ConfigureSitePage
        {
            get { return Language.Resources.Language.Others_ConfigureSitePage; }
        }
        /// <summary>
        /// Loading, the invalid-selection message and the counter-not-found message are separate
        /// entries, so each can be reworded on its own.
        /// </summary>
        public static string Analytics_Loading
        {
            get { return Language.Resources.Language.Others_Loading; }
        }
        public static string Analytics_InvalidSelection
        {
            get { return Language.Resources.Language.Message_InvalidSelection; }
        }
        public static string Analytics_CounterNotFoundInSelectedSite
        {
            get { return Language.Resources.Language.Message_CounterNotFoundInSelectedSite; }
        }
        public static string Analytics_LoadingData
        {
            get { return Language.Resources.Language.Message_LoadingData; }
        }
        public static string Analytics_PleaseWait
        {
            get { return Language.Resources.Language.Message_PleaseWait; }
        }
        public static string Analytics_GeneratePDF
        {
            get { return Language.Resources.Language.Others_GeneratePDF; }
        }
        /// <summary>
        /// The CSV and PDF generate labels are separate entries, so each export choice has its own
        /// text.
        /// </summary>
        public static string Analytics_GenerateCSV
        {
            get { return Language.Resources.Language.Others_GenerateCSV; }
        }
        public static string Analytics_Alert
        {
            get { return Language.Resources.Language.Others_Alert; }
        }
        /// <summary>
        /// Comes from the Tooltips_ group, like Analytics_HelperAnalytics, not from the Message_
        /// group the neighbouring prompts use.
        /// </summary>
        public static string Analytics_OptionIsAlreadySelected
        {
            get { return Language.Resources.Language.Tooltips_OptionIsAlreadySelected; }
        }
        /// <summary>
        /// The area configuration guidance mirrors the counter guidance above: a sentence, a
        /// question, a lead-in and a page name, each its own entry.
        /// </summary>
        public static string Analytics_ThisSiteIsNotConfiguredWithAnyArea
        {
            get { return Language.Resources.Language.Message_ThisSiteIsNotConfiguredWithAnyArea; }
        }
        public static string Analytics_DoYouWantToConfigureAreaForThisSite
        {
            get { return Language.Resources.Language.Message_DoYouWantToConfigureAreaForThisSite; }
        }
        public static string Analytics_ToConfigureAreaGoTo
        {
            get { return Language.Resources.Language.Message_ToConfigureAreaGoTo; }
        }
        /// <summary>
        /// The closing page-name label reads Others_ConfigureAreaPage; the lead-in text above reads
        /// Message_ToConfigureAreaGoTo, and nothing in this class joins the two.
        /// </summary>
        public static string Analytics_ConfigureAreaPage
        {
            get { return Language.Resources.Language.Others_ConfigureAreaPage; }
        }
        #endregion
    }
}
