/*
 * Exposes the text for a company-wide daily sales-conversion report view as read-only static
 * string properties, each of which returns one property of Language.Resources.Language unchanged.
 * There are no fields, and every getter reads its resource value again on each call, so nothing is
 * cached or copied. The properties do not depend on one another and have no required call order.
 * Many keys, such as Others_Options, Others_Region and ErrorMessage_Nodataduetocounteroffline, are
 * also read by CompanyEffectivenessReport, so editing one of those resource entries changes both
 * classes. The weekday, paging and export labels are only texts; no day selection, paging or file
 * generation happens here.
 */
using System.Web;
using Language.Resources;

namespace TormeTo.Helper
{
    /// <summary>
    /// Stateless and static. Every property's name starts with the class name, and that prefix is
    /// part of the name callers depend on.
    /// </summary>
    public static class CompanySalesConversionDailyReportViewer
    {
        /// <summary>
        /// Every getter returns the resource value without checks, so a null, an empty string or an
        /// exception from the resource class reaches the caller as is. The full
        /// Language.Resources.Language path is required because the bare name Language binds to the
        /// root namespace first.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_Options
        {
            get { return Language.Resources.Language.Others_Options; }
        }
        public static string CompanySalesConversionDailyReportViewer_SelectDay
        {
            get { return Language.Resources.Language.Message_SelectDay; }
        }
        public static string CompanySalesConversionDailyReportViewer_Region
        {
            get { return Language.Resources.Language.Others_Region; }
        }
        public static string CompanySalesConversionDailyReportViewer_Apply
        {
            get { return Language.Resources.Language.Others_Apply; }
        }
        /// <summary>
        /// The seven weekday properties appear in no particular order in this class. Declaration
        /// order has no effect, since each getter is read by name and maps to its own Day_ key.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_Saturday
        {
            get { return Language.Resources.Language.Day_Saturday; }
        }
        public static string CompanySalesConversionDailyReportViewer_Thursday
        {
            get { return Language.Resources.Language.Day_Thursday; }
        }
        public static string CompanySalesConversionDailyReportViewer_ThisWeek
        {
            get { return Language.Resources.Language.Date_ThisWeek; }
        }
        public static string CompanySalesConversionDailyReportViewer_LastWeek
        {
            get { return Language.Resources.Language.Date_LastWeek; }
        }
        public static string CompanySalesConversionDailyReportViewer_DailyReport
        {
            get { return Language.Resources.Language.Message_DailyReport; }
        }
        /// <summary>
        /// This reads from the Time_ category, and the rank label below reads from Ranking_. The
        /// prefix belongs to the key, not to the property, so look at the getter to find the entry.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_Hour
        {
            get { return Language.Resources.Language.Time_Hour; }
        }
        public static string CompanySalesConversionDailyReportViewer_Rank
        {
            get { return Language.Resources.Language.Ranking_Rank; }
        }
        public static string CompanySalesConversionDailyReportViewer_BranchName
        {
            get { return Language.Resources.Language.Message_BranchName; }
        }
        public static string CompanySalesConversionDailyReportViewer_BranchCode
        {
            get { return Language.Resources.Language.Others_BranchCode; }
        }
        public static string CompanySalesConversionDailyReportViewer_TotalVisitors
        {
            get { return Language.Resources.Language.Metrics_TotalVisitors; }
        }
        public static string CompanySalesConversionDailyReportViewer_TurnInRate
        {
            get { return Language.Resources.Language.Metrics_TurnInRate; }
        }
        public static string CompanySalesConversionDailyReportViewer_ErrorReasonSalesConversion
        {
            get { return Language.Resources.Language.ErrorMessage_ErrorReasonSalesConversion; }
        }
        /// <summary>
        /// Metrics_VisitDurationminutes and Time_minutes, read by
        /// CompanySalesConversionDailyReportViewer_minutes, are separate keys. A combined label and
        /// a bare unit word are edited independently.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_VisitDurationminutes
        {
            get { return Language.Resources.Language.Metrics_VisitDurationminutes; }
        }
        public static string CompanySalesConversionDailyReportViewer_Friday
        {
            get { return Language.Resources.Language.Day_Friday; }
        }
        public static string CompanySalesConversionDailyReportViewer_Subjectcannotbeempty
        {
            get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; }
        }
        public static string CompanySalesConversionDailyReportViewer_Wednesday
        {
            get { return Language.Resources.Language.Day_Wednesday; }
        }
        public static string CompanySalesConversionDailyReportViewer_CompanyDailySalesConversion
        {
            get { return Language.Resources.Language.Message_CompanyDailySalesConversion; }
        }
        public static string CompanySalesConversionDailyReportViewer_SentFailed
        {
            get { return Language.Resources.Language.ErrorMessage_SentFailed; }
        }
        public static string CompanySalesConversionDailyReportViewer_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }
        public static string CompanySalesConversionDailyReportViewer_Messagenotsent
        {
            get { return Language.Resources.Language.ErrorMessage_Messagenotsent; }
        }
        public static string CompanySalesConversionDailyReportViewer_VisitorCounts
        {
            get { return Language.Resources.Language.Metrics_VisitorCounts; }
        }
        public static string CompanySalesConversionDailyReportViewer_minutes
        {
            get { return Language.Resources.Language.Time_minutes; }
        }
        public static string CompanySalesConversionDailyReportViewer_CompanyWideDailySalesConversion
        {
            get { return Language.Resources.Language.ReportName_CompanyWideDailySalesConversion; }
        }
        public static string CompanySalesConversionDailyReportViewer_NoofVisitor
        {
            get { return Language.Resources.Language.Metrics_NoofVisitor; }
        }
        /// <summary>
        /// This property returns message text only. Nothing in this class checks weekends or
        /// opening hours.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_CloseonWeekends
        {
            get { return Language.Resources.Language.Message_CloseonWeekends; }
        }
        public static string CompanySalesConversionDailyReportViewer_Counters
        {
            get { return Language.Resources.Language.Others_Counters; }
        }
        public static string CompanySalesConversionDailyReportViewer_Nooperatinghourissetfortheselectedbranch
        {
            get { return Language.Resources.Language.ErrorMessage_Nooperatinghourissetfortheselectedbranch; }
        }
        public static string CompanySalesConversionDailyReportViewer_Emailwillbereceiveshortly
        {
            get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; }
        }
        /// <summary>
        /// The property ends in "percent" while the key is Metrics_TurnInRatePercent. Keep the key
        /// casing exactly as written, because resource property names are matched by the compiler.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_TurnInRatepercent
        {
            get { return Language.Resources.Language.Metrics_TurnInRatePercent; }
        }
        public static string CompanySalesConversionDailyReportViewer_AveragepercentofvisitorsMondaytoFriday
        {
            get { return Language.Resources.Language.Tooltips_AveragepercentofvisitorsMondaytoFriday; }
        }
        /// <summary>
        /// This is only the message text for an empty password. This class validates no input.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_PasswordIsEmpty
        {
            get { return Language.Resources.Language.ErrorMessage_PasswordIsEmpty; }
        }
        public static string CompanySalesConversionDailyReportViewer_Send
        {
            get { return Language.Resources.Language.Others_Send; }
        }
        public static string CompanySalesConversionDailyReportViewer_Email
        {
            get { return Language.Resources.Language.Others_Email; }
        }
        public static string CompanySalesConversionDailyReportViewer_Emailaddressisempty
        {
            get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; }
        }
        public static string CompanySalesConversionDailyReportViewer_Body
        {
            get { return Language.Resources.Language.Others_Body; }
        }
        public static string CompanySalesConversionDailyReportViewer_SalesConversion
        {
            get { return Language.Resources.Language.Metrics_SalesConversion; }
        }
        public static string CompanySalesConversionDailyReportViewer_PDF
        {
            get { return Language.Resources.Language.Others_PDF; }
        }
        public static string CompanySalesConversionDailyReportViewer_Sunday
        {
            get { return Language.Resources.Language.Day_Sunday; }
        }
        public static string CompanySalesConversionDailyReportViewer_OutsideTraffic
        {
            get { return Language.Resources.Language.Metrics_OutsideTraffic; }
        }
        public static string CompanySalesConversionDailyReportViewer_Branches
        {
            get { return Language.Resources.Language.Others_Branches; }
        }
        public static string CompanySalesConversionDailyReportViewer_To
        {
            get { return Language.Resources.Language.Others_To; }
        }
        public static string CompanySalesConversionDailyReportViewer_EmailSent
        {
            get { return Language.Resources.Language.Message_EmailSent; }
        }
        public static string CompanySalesConversionDailyReportViewer_Subject
        {
            get { return Language.Resources.Language.Others_Subject; }
        }
        public static string CompanySalesConversionDailyReportViewer_TransactionQuantity
        {
            get { return Language.Resources.Language.Metrics_TransactionQuantity; }
        }
        public static string CompanySalesConversionDailyReportViewer_Generate
        {
            get { return Language.Resources.Language.Others_Generate; }
        }
        public static string CompanySalesConversionDailyReportViewer_Export
        {
            get { return Language.Resources.Language.Others_Export; }
        }
        public static string CompanySalesConversionDailyReportViewer_Monday
        {
            get { return Language.Resources.Language.Day_Monday; }
        }
        /// <summary>
        /// The key name is used exactly as it stands, Metrics_ReturningRateprecent, and must match
        /// the resource entry character for character.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_ReturningRateprecent
        {
            get { return Language.Resources.Language.Metrics_ReturningRateprecent; }
        }
        public static string CompanySalesConversionDailyReportViewer_SetuprecurringEmail
        {
            get { return Language.Resources.Language.Message_SetuprecurringEmail; }
        }
        public static string CompanySalesConversionDailyReportViewer_Tuesday
        {
            get { return Language.Resources.Language.Day_Tuesday; }
        }
        public static string CompanySalesConversionDailyReportViewer_Test
        {
            get { return Language.Resources.Language.Others_Test; }
        }
        public static string CompanySalesConversionDailyReportViewer_NoChanges
        {
            get { return Language.Resources.Language.Others_NoChanges; }
        }
        public static string CompanySalesConversionDailyReportViewer_Note
        {
            get { return Language.Resources.Language.Others_Note; }
        }
        /// <summary>
        /// The key is Message_VarienceVersusSameDayLastWeek, spelled as shown. Renaming either the
        /// property or the key requires matching changes at the other end.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_VarienceVersusSameDayLastWeek
        {
            get { return Language.Resources.Language.Message_VarienceVersusSameDayLastWeek; }
        }
        /// <summary>
        /// The property name says tooltip but the key is Tooltips_CompanyDailySCReportTitle. The
        /// getter, not the name, decides which text appears.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_ReportTooltip
        {
            get { return Language.Resources.Language.Tooltips_CompanyDailySCReportTitle; }
        }
        /// <summary>
        /// The four no-data messages from here on come from distinct keys (day off, counter
        /// offline, no information, no data yet). Each can be reworded without touching the others.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_NoDataDueToDayOff
        {
            get { return Language.Resources.Language.Message_NoDataDueToDayOff; }
        }
        public static string CompanySalesConversionDailyReportViewer_Nodataduetocounteroffline
        {
            get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; }
        }
        public static string CompanySalesConversionDailyReportViewer_Noinformationisavailable
        {
            get { return Language.Resources.Language.ErrorMessage_Noinformationisavailable; }
        }
        public static string CompanySalesConversionDailyReportViewer_NoDataYet
        {
            get { return Language.Resources.Language.ErrorMessage_NoDataYet; }
        }
        /// <summary>
        /// This key has no category prefix, unlike most keys read here, so search the resource
        /// class for MallMonthlyDataErrorText as written.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_MallMonthlyDataErrorText
        {
            get { return Language.Resources.Language.MallMonthlyDataErrorText; }
        }
        /// <summary>
        /// The PDF and CSV labels are separate keys. This class generates no file; it only supplies
        /// the button or menu text.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_GeneratePDF
        {
            get { return Language.Resources.Language.Others_GeneratePDF; }
        }
        public static string CompanySalesConversionDailyReportViewer_GenerateCSV
        {
            get { return Language.Resources.Language.Others_GenerateCSV; }
        }
        /// <summary>
        /// The Previous and Next labels are plain texts. No paging state is kept in this class.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_Previous
        {
            get { return Language.Resources.Language.Others_Previous; }
        }
        public static string CompanySalesConversionDailyReportViewer_Next
        {
            get { return Language.Resources.Language.Others_Next; }
        }
        public static string CompanySalesConversionDailyReportViewer_AllRegionOrSite
        {
            get { return Language.Resources.Language.Others_AllRegionOrSite; }
        }
        public static string CompanySalesConversionDailyReportViewer_ReportIsNotAvailable
        {
            get { return Language.Resources.Language.Others_ReportIsNotAvailable; }
        }
        /// <summary>
        /// The amount and average-value labels read Metrics_ keys that CompanyEffectivenessReport
        /// does not use, so edits to them affect only this class among the two.
        /// </summary>
        public static string CompanySalesConversionDailyReportViewer_TotalSalesAmount
        {
            get { return Language.Resources.Language.Metrics_TotalSalesAmount; }
        }
        public static string CompanySalesConversionDailyReportViewer_AverageTransactionValue
        {
            get { return Language.Resources.Language.Metrics_AverageTransactionValue; }
        }
    }
}
