/*
 * Supplies the text for a statistics page whose labels cover generating, exporting and emailing
 * footfall reports. Each static property forwards to Language.Resources.Language and reads it
 * fresh on each call. The members draw on several resource groups: Date_ for period choices,
 * Metrics_ for summary and trend titles, and ErrorMessage_ for send and validation failures.
 * Others_ and Message_ cover buttons, labels and confirmations. Nothing is stored, so the class
 * needs no setup.
 */
using Language.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static; callers reference members as Statistics.Statistics_X.
    /// </summary>
    public static class Statistics
    {
        public static string Statistics_Note { get { return Language.Resources.Language.Others_Note; } }
        public static string Statistics_Subjectcannotbeempty { get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; } }
        /// <summary>
        /// SentFailed and Messagenotsent (two lines down) read two separate ErrorMessage_ keys, so
        /// each can carry its own text.
        /// </summary>
        public static string Statistics_SentFailed { get { return Language.Resources.Language.ErrorMessage_SentFailed; } }
        public static string Statistics_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string Statistics_Messagenotsent { get { return Language.Resources.Language.ErrorMessage_Messagenotsent; } }
        /// <summary>
        /// The period choices YeartoDate, ThisWeek, LastWeek, Lasttwoweek, Lastweek1 and
        /// MonthtoDate each map to the Date_ key with the same suffix.
        /// </summary>
        public static string Statistics_YeartoDate { get { return Language.Resources.Language.Date_YeartoDate; } }
        public static string Statistics_SummaryReport { get { return Language.Resources.Language.ReportName_SummaryReport; } }
        public static string Statistics_ThisWeek { get { return Language.Resources.Language.Date_ThisWeek; } }
        public static string Statistics_LastWeek { get { return Language.Resources.Language.Date_LastWeek; } }
        public static string Statistics_Emailwillbereceiveshortly { get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; } }
        public static string Statistics_Error { get { return Language.Resources.Language.Others_Error; } }
        public static string Statistics_FootfallTrend { get { return Language.Resources.Language.Metrics_FootfallTrend; } }
        public static string Statistics_Send { get { return Language.Resources.Language.Others_Send; } }
        public static string Statistics_Emailaddressisempty { get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; } }
        public static string Statistics_Body { get { return Language.Resources.Language.Others_Body; } }
        public static string Statistics_Week { get { return Language.Resources.Language.Others_Week; } }
        public static string Statistics_Lasttwoweek { get { return Language.Resources.Language.Date_Lasttwoweek; } }
        /// <summary>
        /// Statistics_LastWeek reads Date_LastWeek, while this property reads a separate key,
        /// Date_Lastweek1, so the two can hold different text.
        /// </summary>
        public static string Statistics_Lastweek1 { get { return Language.Resources.Language.Date_Lastweek1; } }
        public static string Statistics_PDF { get { return Language.Resources.Language.Others_PDF; } }
        /// <summary>
        /// Tooltip text from the Tooltips_ group.
        /// </summary>
        public static string Statistics_HelperFootfallSummary { get { return Language.Resources.Language.Tooltips_HelperFootfallSummary; } }
        public static string Statistics_Branches { get { return Language.Resources.Language.Others_Branches; } }
        public static string Statistics_To { get { return Language.Resources.Language.Others_To; } }
        public static string Statistics_AddComment { get { return Language.Resources.Language.Message_AddComment; } }
        public static string Statistics_EmailSent { get { return Language.Resources.Language.Message_EmailSent; } }
        public static string Statistics_FootfallSummary { get { return Language.Resources.Language.Metrics_FootfallSummary; } }
        public static string Statistics_Subject { get { return Language.Resources.Language.Others_Subject; } }
        public static string Statistics_Generate { get { return Language.Resources.Language.Others_Generate; } }
        public static string Statistics_ReportPeriod { get { return Language.Resources.Language.Others_ReportPeriod; } }
        public static string Statistics_TrafficDataIN { get { return Language.Resources.Language.Metrics_TrafficDataIN; } }
        public static string Statistics_Export { get { return Language.Resources.Language.Others_Export; } }
        /// <summary>
        /// This is the same ErrorMessage_Nodataduetocounteroffline key that QueueDailyReport and
        /// StoreCrossShopReportViewer expose under the name NoDataYet.
        /// </summary>
        public static string Statistics_Nodataduetocounteroffline { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }
        public static string Statistics_Submit { get { return Language.Resources.Language.Others_Submit; } }
        public static string Statistics_MonthtoDate { get { return Language.Resources.Language.Date_MonthtoDate; } }
        public static string Statistics_SetuprecurringEmail { get { return Language.Resources.Language.Message_SetuprecurringEmail; } }
        /// <summary>
        /// Statistics_To and Statistics_to1 read two distinct keys, Others_To and Others_to1, which
        /// differ in both case and suffix.
        /// </summary>
        public static string Statistics_to1 { get { return Language.Resources.Language.Others_to1; } }
    }
}
