/*
 * Supplies the display strings for the mall analytics screens as static get-only properties, each
 * returning one entry of Language.Resources.Language. Nothing is cached or combined, so every read
 * repeats the lookup and returns whatever that entry yields when the getter runs. Many properties
 * read the same entries as the Analytics_ properties with the same suffix, so editing a shared
 * entry changes both classes at once, while a few use different entries or groups. The properties
 * hold no state of their own and need no call order.
 */
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static with get-only members, so it is never instantiated and callers cannot replace any
    /// text through it; a new label is added as one more property returning one resource entry.
    /// </summary>
    public static class AnalyticsMall
    {
        #region Analytcis_Language
        /// <summary>
        /// The range selection prompt comes from Message_RangeSelect, an entry the Analytics class
        /// does not read.
        /// </summary>
        public static string AnalyticsMall_RangeSelect
        {
            get { return Language.Resources.Language.Message_RangeSelect; }
        }
        /// <summary>
        /// AnalyticsMall_to1 and AnalyticsMall_to further down both read Others_to1, so they return
        /// the same text on every read; Analytics_to reads it as well.
        /// </summary>
        public static string AnalyticsMall_to1
        {
            get { return Language.Resources.Language.Others_to1; }
        }
        public static string AnalyticsMall_Type
        {
            get { return Language.Resources.Language.Others_Type; }
        }
        /// <summary>
        /// Branch and type labels are plain Others_ entries.
        /// </summary>
        public static string AnalyticsMall_Branch
        {
            get { return Language.Resources.Language.Others_Branch; }
        }
        /// <summary>
        /// Reads Metrics_AreaTag, the same entry as AnalyticsMall_AreaTag, so the corridor label
        /// and the area tag label always show the same text; rewording one rewords both.
        /// </summary>
        public static string AnalyticsMall_Corridor
        {
            get { return Language.Resources.Language.Metrics_AreaTag; }
        }
        /// <summary>
        /// Zone reads Others_Zone, while the zone count metric further down reads
        /// Metrics_ZoneCount, a separate entry.
        /// </summary>
        public static string AnalyticsMall_Zone
        {
            get { return Language.Resources.Language.Others_Zone; }
        }
        /// <summary>
        /// The date range heading and the preset period labels read the same Date_ and Day_ entries
        /// as the Analytics class, so a change to any of these entries shows in both classes.
        /// </summary>
        public static string AnalyticsMall_DateRange
        {
            get { return Language.Resources.Language.Date_DateRange; }
        }
        public static string AnalyticsMall_to
        {
            get { return Language.Resources.Language.Others_to1; }
        }
        public static string AnalyticsMall_Today
        {
            get { return Language.Resources.Language.Day_Today; }
        }
        public static string AnalyticsMall_Last30Days
        {
            get { return Language.Resources.Language.Day_Last30Days; }
        }
        public static string AnalyticsMall_ThisMonth
        {
            get { return Language.Resources.Language.Date_ThisMonth; }
        }
        public static string AnalyticsMall_LastWeek
        {
            get { return Language.Resources.Language.Date_LastWeek; }
        }
        public static string AnalyticsMall_Last7Days
        {
            get { return Language.Resources.Language.Day_Last7Days; }
        }
        public static string AnalyticsMall_ThisWeek
        {
            get { return Language.Resources.Language.Date_ThisWeek; }
        }
        public static string AnalyticsMall_Yesterday
        {
            get { return Language.Resources.Language.Day_Yesterday; }
        }
        public static string AnalyticsMall_LastMonth
        {
            get { return Language.Resources.Language.Date_LastMonth; }
        }
        public static string AnalyticsMall_Custom
        {
            get { return Language.Resources.Language.Others_Custom; }
        }
        /// <summary>
        /// Counter and options labels are Others_ entries shared with Analytics.
        /// </summary>
        public static string AnalyticsMall_Counter
        {
            get { return Language.Resources.Language.Others_Counter; }
        }
        public static string AnalyticsMall_Options
        {
            get { return Language.Resources.Language.Others_Options; }
        }
        /// <summary>
        /// The customer split and day total labels read the Metrics_ entries that Analytics also
        /// uses.
        /// </summary>
        public static string AnalyticsMall_NewCustomer
        {
            get { return Language.Resources.Language.Metrics_NewCustomer; }
        }
        public static string AnalyticsMall_ReturningCustomer
        {
            get { return Language.Resources.Language.Metrics_ReturningCustomer; }
        }
        public static string AnalyticsMall_DayTotal
        {
            get { return Language.Resources.Language.Metrics_DayTotal; }
        }
        /// <summary>
        /// Reads Time_mins with its lower case suffix, the same entry Analytics_Mins returns.
        /// </summary>
        public static string AnalyticsMall_Mins
        {
            get { return Language.Resources.Language.Time_mins; }
        }
        public static string AnalyticsMall_Closed
        {
            get { return Language.Resources.Language.Others_Closed; }
        }
        public static string AnalyticsMall_Total
        {
            get { return Language.Resources.Language.Others_Total; }
        }
        public static string AnalyticsMall_Average
        {
            get { return Language.Resources.Language.Others_Average; }
        }
        public static string AnalyticsMall_Date
        {
            get { return Language.Resources.Language.Date_Date; }
        }
        /// <summary>
        /// The site, region and metric prompts come from Message_ entries, while Cancel and Apply
        /// come from Others_, matching the Analytics properties with the same suffix.
        /// </summary>
        public static string AnalyticsMall_SelectASite
        {
            get { return Language.Resources.Language.Message_SelectASite; }
        }
        public static string AnalyticsMall_Region
        {
            get { return Language.Resources.Language.Others_Region; }
        }
        public static string AnalyticsMall_PleaseSelectAMetric
        {
            get { return Language.Resources.Language.Message_PleaseSelectAMetric; }
        }
        public static string AnalyticsMall_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }
        public static string AnalyticsMall_Apply
        {
            get { return Language.Resources.Language.Others_Apply; }
        }
        /// <summary>
        /// The granularity labels are spread over Time_, Day_ and Others_, so changing all three
        /// means editing entries in three groups.
        /// </summary>
        public static string AnalyticsMall_Hour
        {
            get { return Language.Resources.Language.Time_Hour; }
        }
        public static string AnalyticsMall_Day
        {
            get { return Language.Resources.Language.Day_Day; }
        }
        public static string AnalyticsMall_Week
        {
            get { return Language.Resources.Language.Others_Week; }
        }
        public static string AnalyticsMall_Compare
        {
            get { return Language.Resources.Language.Others_Compare; }
        }
        /// <summary>
        /// The metric names read the same Metrics_ entries as the matching Analytics properties,
        /// one entry per property.
        /// </summary>
        public static string AnalyticsMall_VisitorCount
        {
            get { return Language.Resources.Language.Metrics_VisitorCount; }
        }
        public static string AnalyticsMall_VisitorOut
        {
            get { return Language.Resources.Language.Metrics_VisitorOut; }
        }
        public static string AnalyticsMall_TurnInRate
        {
            get { return Language.Resources.Language.Metrics_TurnInRate; }
        }
        public static string AnalyticsMall_OutsideTraffic
        {
            get { return Language.Resources.Language.Metrics_OutsideTraffic; }
        }
        public static string AnalyticsMall_VisitDuration
        {
            get { return Language.Resources.Language.Metrics_VisitDuration; }
        }
        public static string AnalyticsMall_AverageVisitDuration
        {
            get { return Language.Resources.Language.Metrics_AverageVisitDuration; }
        }
        public static string AnalyticsMall_TotalSalesVolume
        {
            get { return Language.Resources.Language.Metrics_TotalSalesVolume; }
        }
        public static string AnalyticsMall_AverageSalesVolume
        {
            get { return Language.Resources.Language.Metrics_AverageSalesVolume; }
        }
        public static string AnalyticsMall_SalesConversion
        {
            get { return Language.Resources.Language.Metrics_SalesConversion; }
        }
        public static string AnalyticsMall_TransactionCount
        {
            get { return Language.Resources.Language.Metrics_TransactionCount; }
        }
        public static string AnalyticsMall_TotalTransactionCount
        {
            get { return Language.Resources.Language.Metrics_TransactionCount; }
        }
        public static string AnalyticsMall_Metrics
        {
            get { return Language.Resources.Language.Metrics_Metrics; }
        }
        /// <summary>
        /// This ErrorMessage_ entry and the Message_ entry on the next property are separate, so
        /// the two time range messages can differ in wording.
        /// </summary>
        public static string AnalyticsMall_PleaseSelectThesametimerangeforallthe3date
        {
            get { return Language.Resources.Language.ErrorMessage_PleaseSelectThesametimerangeforallthe3date; }
        }
        public static string AnalyticsMall_TimeRangeNotMatch
        {
            get { return Language.Resources.Language.Message_TimeRangeNotMatch; }
        }

        public static string AnalyticsMall_AllCounters {
            get { return Language.Resources.Language.Others_AllCounters; }
        }

        /// <summary>
        /// The two compare-related messages come from different groups, Message_ for this one and
        /// ErrorMessage_ for the next.
        /// </summary>
        public static string AnalyticsMall_Pleaseselectotherparametertocompare
        {
            get { return Language.Resources.Language.Message_Pleaseselectotherparametertocompare; }
        }
        public static string AnalyticsMall_Theselectedparameterisnotcomparable
        {
            get { return Language.Resources.Language.ErrorMessage_Theselectedparameterisnotcomparable; }
        }

        public static string AnalyticsMall_AddtoDashboard
        {
            get { return Language.Resources.Language.Message_AddtoDashboard; }
        }

        /// <summary>
        /// Reads ReportName_Analytics, the same title entry as Analytics_Analytics.
        /// </summary>
        public static string AnalyticsMall_Analytics
        {
            get { return Language.Resources.Language.ReportName_Analytics; }
        }

        /// <summary>
        /// Others_NorthCourt is an ordinary label entry; the property returns it unchanged.
        /// </summary>
        public static string AnalyticsMall_NorthCourt
        {
            get { return Language.Resources.Language.Others_NorthCourt; }
        }
        /// <summary>
        /// The saved labour hour text and the counter status text come from Message_ entries that
        /// Analytics does not read.
        /// </summary>
        public static string AnalyticsMall_Totalexpectedsavedlabourhour
        {
            get { return Language.Resources.Language.Message_Totalexpectedsavedlabourhour; }
        }

        public static string AnalyticsMall_EditCounterStatus
        {
            get { return Language.Resources.Language.Message_EditCounterStatus; }
        }
        /// <summary>
        /// The last year visitor label reads a Metrics_ entry that has no counterpart in the
        /// Analytics class.
        /// </summary>
        public static string AnalyticsMall_LastYearVisitor
        {
            get { return Language.Resources.Language.Metrics_LastYearVisitor; }
        }
        public static string AnalyticsMall_PDF
        {
            get { return Language.Resources.Language.Others_PDF; }
        }
        public static string AnalyticsMall_Nosalesdatatodisplay
        {
            get { return Language.Resources.Language.ErrorMessage_Nosalesdatatodisplay; }
        }
        public static string AnalyticsMall_Generate
        {
            get { return Language.Resources.Language.Others_Generate; }
        }
        /// <summary>
        /// Nodatatodisplay and Nosalesdatatodisplay are separate ErrorMessage_ entries, so the
        /// generic and the sales no-data messages can differ.
        /// </summary>
        public static string AnalyticsMall_Nodatatodisplay
        {
            get { return Language.Resources.Language.ErrorMessage_Nodatatodisplay; }
        }
        public static string AnalyticsMall_ParameterNotComparable
        {
            get { return Language.Resources.Language.ErrorMessage_ParameterNotComparable; }
        }
        /// <summary>
        /// Reads Message_ReportPeriod, while Analytics_ReportPeriod reads Others_ReportPeriod, so
        /// the two classes can show different report period text.
        /// </summary>
        public static string AnalyticsMall_ReportPeriod
        {
            get { return Language.Resources.Language.Message_ReportPeriod; }
        }
        public static string AnalyticsMall_Export
        {
            get { return Language.Resources.Language.Others_Export; }
        }
        public static string AnalyticsMall_HelperAnalytics
        {
            get { return Language.Resources.Language.Tooltips_HelperAnalytics; }
        }
        /// <summary>
        /// Metrics_ZoneCount is separate from the Others_Zone label above, so the metric name and
        /// the filter label are edited independently.
        /// </summary>
        public static string AnalyticsMall_ZoneCount
        {
            get { return Language.Resources.Language.Metrics_ZoneCount; }
        }
        /// <summary>
        /// The graph loading text comes from its own Message_ entry, apart from the PDF progress
        /// messages below.
        /// </summary>
        public static string AnalyticsMall_GraphIsLoading
        {
            get { return Language.Resources.Language.Message_GraphIsLoading; }
        }
        public static string AnalyticsMall_OptionIsAlreadySelected
        {
            get { return Language.Resources.Language.Tooltips_OptionIsAlreadySelected; }
        }
        /// <summary>
        /// Line1 and Line2 are two separate Others_ entries returned as they are; nothing in this
        /// class combines them.
        /// </summary>
        public static string AnalyticsMall_Line1
        {
            get { return Language.Resources.Language.Others_Line1; }
        }
        public static string AnalyticsMall_Line2
        {
            get { return Language.Resources.Language.Others_Line2; }
        }
        /// <summary>
        /// The wait and PDF progress messages and the two export labels read the same entries as
        /// the Analytics properties with the same suffixes.
        /// </summary>
        public static string AnalyticsMall_PleaseWait
        {
            get { return Language.Resources.Language.Message_PleaseWait; }
        }
        public static string AnalyticsMall_GeneratingPDF
        {
            get { return Language.Resources.Language.Message_GeneratingPDF; }
        }
        public static string AnalyticsMall_GeneratePDF
        {
            get { return Language.Resources.Language.Others_GeneratePDF; }
        }
        public static string AnalyticsMall_GenerateCSV
        {
            get { return Language.Resources.Language.Others_GenerateCSV; }
        }
        public static string AnalyticsMall_Previous
        {
            get { return Language.Resources.Language.Others_Previous; }
        }
        public static string AnalyticsMall_Next
        {
            get { return Language.Resources.Language.Others_Next; }
        }
        /// <summary>
        /// Dashboard confirmation, close and add labels read the same entries as Analytics, so a
        /// wording change there shows here too.
        /// </summary>
        public static string AnalyticsMall_ConfirmAddToDashboard
        {
            get { return Language.Resources.Language.Message_ConfirmAddToDashboard; }
        }
        public static string AnalyticsMall_Close
        {
            get { return Language.Resources.Language.Others_Close; }
        }
        public static string AnalyticsMall_Add
        {
            get { return Language.Resources.Language.Others_Add; }
        }
        /// <summary>
        /// The compare error label comes from Others_, while the following prompt to choose a
        /// compare type comes from Message_.
        /// </summary>
        public static string AnalyticsMall_CompareException
        {
            get { return Language.Resources.Language.Others_CompareException; }
        } 
        public static string AnalyticsMall_PleaseSpecifyCompareType
        {
            get { return Language.Resources.Language.Message_PleaseSpecifyCompareType; }
        }
        /// <summary>
        /// The selection prompts read one Message_ entry each; the corridor prompt reads
        /// Message_SelectAreaTag, matching how the corridor label reads the area tag entry.
        /// </summary>
        public static string AnalyticsMall_SelectACounter
        {
            get { return Language.Resources.Language.Message_SelectACounter; }
        }
        public static string AnalyticsMall_SelectACorridor
        {
            get { return Language.Resources.Language.Message_SelectAreaTag; }
        }
        public static string AnalyticsMall_SelectAZone
        {
            get { return Language.Resources.Language.Message_SelectAZone; }
        }
        public static string AnalyticsMall_AreaTag
        {
            get { return Language.Resources.Language.Metrics_AreaTag; }
        }
        /// <summary>
        /// In and Out read Metrics_In and Metrics_Out, which are separate from the visitor count
        /// and visitor out metric names above.
        /// </summary>
        public static string AnalyticsMall_In
        {
            get { return Language.Resources.Language.Metrics_In; }
        }
        public static string AnalyticsMall_Out
        {
            get { return Language.Resources.Language.Metrics_Out; }
        }
        /// <summary>
        /// The area prompt comes from Message_ and the area label from Others_; the label entry is
        /// the same one Analytics_Area returns.
        /// </summary>
        public static string AnalyticsMall_SelectAnArea
        {
            get { return Language.Resources.Language.Message_SelectAnArea; }
        }
        public static string AnalyticsMall_Area
        {
            get { return Language.Resources.Language.Others_Area; }
        }




        /// <summary>
        /// Engaged customer reads a Metrics_ entry that Analytics has no property for.
        /// </summary>
        public static string AnalyticsMall_EngagedCustomer
        {
            get { return Language.Resources.Language.Metrics_EngagedCustomer; }
        }
        #endregion

    }
}
