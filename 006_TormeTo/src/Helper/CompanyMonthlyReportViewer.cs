/*
 * Supplies the display text for a monthly company report view as read-only static properties, each
 * forwarding to one member of Language.Resources.Language. Nothing is stored here. Every property
 * is an expression-bodied getter, so each read evaluates its resource member again instead of
 * capturing a value once. Callers need no setup or call order, and whatever the resource member
 * returns on that read, including any language-dependent variation, is what they receive.
 */
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// The class is static and stateless, so there is no instance to create and no shared mutable
    /// data. Adding a label means adding one more forwarding property that names an existing
    /// resource member, and a misspelled member name is caught at compile time.
    /// </summary>
    public static class CompanyMonthlyReportViewer
    {
        /// <summary>
        /// The twelve month names run from December down to January here. Each property is resolved
        /// by name and never by position, so code that needs calendar order must build that order
        /// itself.
        /// </summary>
        public static string CompanyMonthlyReportViewer_Dec => Language.Resources.Language.Date_Dec;
        public static string CompanyMonthlyReportViewer_Nov => Language.Resources.Language.Date_Nov;
        public static string CompanyMonthlyReportViewer_Oct => Language.Resources.Language.Date_Oct;
        public static string CompanyMonthlyReportViewer_Sep => Language.Resources.Language.Date_Sep;
        public static string CompanyMonthlyReportViewer_Aug => Language.Resources.Language.Date_Aug;
        public static string CompanyMonthlyReportViewer_Jul => Language.Resources.Language.Date_Jul;
        public static string CompanyMonthlyReportViewer_Jun => Language.Resources.Language.Date_Jun;
        public static string CompanyMonthlyReportViewer_May => Language.Resources.Language.Date_May;
        public static string CompanyMonthlyReportViewer_Apr => Language.Resources.Language.Date_Apr;
        public static string CompanyMonthlyReportViewer_Mar => Language.Resources.Language.Date_Mar;
        public static string CompanyMonthlyReportViewer_Feb => Language.Resources.Language.Date_Feb;
        public static string CompanyMonthlyReportViewer_Jan => Language.Resources.Language.Date_Jan;
        /// <summary>
        /// Many labels read general resource sections such as Others_, Metrics_, Time_ and Date_
        /// rather than report-specific entries. Editing one of those resource strings changes the
        /// text here and anywhere else that reads the same member.
        /// </summary>
        public static string CompanyMonthlyReportViewer_Email => Language.Resources.Language.Others_Email;
        /// <summary>
        /// NoDataYet and Nodataduetocounteroffline both return
        /// ErrorMessage_Nodataduetocounteroffline, so they always give identical text. Pointing one
        /// of them at another resource leaves the other unchanged.
        /// </summary>
        public static string CompanyMonthlyReportViewer_NoDataYet => Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline;
        public static string CompanyMonthlyReportViewer_Subjectcannotbeempty => Language.Resources.Language.ErrorMessage_Subjectcannotbeempty;
        public static string CompanyMonthlyReportViewer_DailyReport => Language.Resources.Language.ReportName_DailyReport;
        public static string CompanyMonthlyReportViewer_Visitor => Language.Resources.Language.Metrics_Visitor;
        public static string CompanyMonthlyReportViewer_SentFailed => Language.Resources.Language.ErrorMessage_SentFailed;
        public static string CompanyMonthlyReportViewer_Cancel => Language.Resources.Language.Others_Cancel;
        public static string CompanyMonthlyReportViewer_Messagenotsent => Language.Resources.Language.ErrorMessage_Messagenotsent;
        public static string CompanyMonthlyReportViewer_VisitorCounts => Language.Resources.Language.Metrics_VisitorCounts;
        public static string CompanyMonthlyReportViewer_minutes => Language.Resources.Language.Time_minutes;
        public static string CompanyMonthlyReportViewer_NoofVisitor => Language.Resources.Language.Metrics_NoofVisitor;
        public static string CompanyMonthlyReportViewer_Hour => Language.Resources.Language.Time_Hour;
        public static string CompanyMonthlyReportViewer_LastWeek => Language.Resources.Language.Date_LastWeek;
        public static string CompanyMonthlyReportViewer_Emailwillbereceiveshortly => Language.Resources.Language.Message_Emailwillbereceiveshortly;
        public static string CompanyMonthlyReportViewer_AllCounters => Language.Resources.Language.Others_AllCounters;
        public static string CompanyMonthlyReportViewer_TurnInRatepercent => Language.Resources.Language.Metrics_TurnInRatePercent;
        public static string CompanyMonthlyReportViewer_NoChanges => Language.Resources.Language.Message_NoChanges;
        public static string CompanyMonthlyReportViewer_Send => Language.Resources.Language.Others_Send;
        public static string CompanyMonthlyReportViewer_Emailaddressisempty => Language.Resources.Language.ErrorMessage_Emailaddressisempty;
        public static string CompanyMonthlyReportViewer_Body => Language.Resources.Language.Others_Body;
        public static string CompanyMonthlyReportViewer_SalesConversion => Language.Resources.Language.Metrics_SalesConversion;
        public static string CompanyMonthlyReportViewer_Week => Language.Resources.Language.Others_Week;
        public static string CompanyMonthlyReportViewer_PDF => Language.Resources.Language.Others_PDF;
        public static string CompanyMonthlyReportViewer_OutsideTraffic => Language.Resources.Language.Metrics_OutsideTraffic;
        public static string CompanyMonthlyReportViewer_To => Language.Resources.Language.Others_To;
        public static string CompanyMonthlyReportViewer_EmailSent => Language.Resources.Language.Message_EmailSent;
        public static string CompanyMonthlyReportViewer_Subject => Language.Resources.Language.Others_Subject;
        public static string CompanyMonthlyReportViewer_TransactionQuantity => Language.Resources.Language.Metrics_TransactionQuantity;
        public static string CompanyMonthlyReportViewer_Generate => Language.Resources.Language.Others_Generate;
        public static string CompanyMonthlyReportViewer_Export => Language.Resources.Language.Others_Export;
        public static string CompanyMonthlyReportViewer_Nodataduetocounteroffline => Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline;
        public static string CompanyMonthlyReportViewer_SetuprecurringEmail => Language.Resources.Language.Message_SetuprecurringEmail;
        public static string CompanyMonthlyReportViewer_Time => Language.Resources.Language.Time_Time;
        /// <summary>
        /// To and to1 forward to two separate resources, Others_To and Others_to1, so their text
        /// may differ. A layout that needs one should not be given the other.
        /// </summary>
        public static string CompanyMonthlyReportViewer_to1 => Language.Resources.Language.Others_to1;
        public static string CompanyMonthlyReportViewer_Test => Language.Resources.Language.Others_Test;
        public static string CompanyMonthlyReportViewer_ShoppingMallOverview => Language.Resources.Language.Title_ShoppingMallOverview;
        /// <summary>
        /// MonthlyTrafficCounters and MonthlyTrafficCorridors read distinct Title_ resources, and
        /// BusiestCounter and BusiestCorrider read separate Others_ resources. This lets the
        /// counter and corridor sections carry different headings.
        /// </summary>
        public static string CompanyMonthlyReportViewer_MonthlyTrafficCounters => Language.Resources.Language.Title_MonthlyTrafficCounters;
        public static string CompanyMonthlyReportViewer_MonthlyTrafficCorridors => Language.Resources.Language.Title_MonthlyTrafficCorridors;
        public static string CompanyMonthlyReportViewer_TotalVisitors => Language.Resources.Language.Metrics_TotalVisitors;
        public static string CompanyMonthlyReportViewer_VisitDuration => Language.Resources.Language.Metrics_VisitDuration;
        public static string CompanyMonthlyReportViewer_BusiestCounter => Language.Resources.Language.Others_BusiestCounter;
        public static string CompanyMonthlyReportViewer_BusiestCorrider => Language.Resources.Language.Others_BusiestCorridor;
        public static string CompanyMonthlyReportViewer_Counter => Language.Resources.Language.Others_Counter;
        public static string CompanyMonthlyReportViewer_Rank => Language.Resources.Language.Ranking_Rank;
        public static string CompanyMonthlyReportViewer_ChangesPercentage => Language.Resources.Language.Metrics_ChangesPercentage;
        /// <summary>
        /// CompanyMonthlyReport reads a ReportName_ resource, while MonthlyReport reads a Title_
        /// resource. They are separate entries, so renaming one leaves the other as it was.
        /// </summary>
        public static string CompanyMonthlyReportViewer_CompanyMonthlyReport => Language.Resources.Language.ReportName_CompanyMonthlyReport;
        public static string CompanyMonthlyReportViewer_SelectMonth => Language.Resources.Language.Others_SelectMonth;
        public static string CompanyMonthlyReportViewer_GeneratePDF => Language.Resources.Language.Others_GeneratePDF;
        public static string CompanyMonthlyReportViewer_GenerateCSV => Language.Resources.Language.Others_GenerateCSV;
        public static string CompanyMonthlyReportViewer_Next => Language.Resources.Language.Others_Next;
        public static string CompanyMonthlyReportViewer_Previous => Language.Resources.Language.Others_Previous;
        public static string CompanyMonthlyReportViewer_ThisYear => Language.Resources.Language.Date_ThisYear;
        /// <summary>
        /// Last12Months and LastYearSameMonth come from the Metrics_ section rather than Date_, so
        /// their text is maintained with the metric labels. ThisYear, just above, is a Date_ entry.
        /// </summary>
        public static string CompanyMonthlyReportViewer_Last12Months => Language.Resources.Language.Metrics_Last12Months;
        public static string CompanyMonthlyReportViewer_LastYearSameMonth => Language.Resources.Language.Metrics_LastYearSameMonth;
        public static string CompanyMonthlyReportViewer_MonthlyReport => Language.Resources.Language.Title_MonthlyReport;
        public static string CompanyMonthlyReportViewer_MonthlySiteSummary => Language.Resources.Language.Title_MonthlySiteSummary;
        public static string CompanyMonthlyReportViewer_HighestVisitors => Language.Resources.Language.Metrics_HighestVisitors;
        public static string CompanyMonthlyReportViewer_ReportIsNotAvailable => Language.Resources.Language.Others_ReportIsNotAvailable;
        public static string CompanyMonthlyReportViewer_SiteName => Language.Resources.Language.Message_SiteName;
        /// <summary>
        /// TotalVisitorCount and TotalVisitors read different Metrics_ resources, so the two labels
        /// can differ even though both name a visitor total. The same holds for Visitor,
        /// VisitorCounts and NoofVisitor, which are three separate entries.
        /// </summary>
        public static string CompanyMonthlyReportViewer_TotalVisitorCount => Language.Resources.Language.Metrics_TotalVisitorCount;
    }
}
