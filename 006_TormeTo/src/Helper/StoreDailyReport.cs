/*
 * Supplies the captions, prompts and error texts of the store daily report as read-only static
 * string properties, each forwarding to one member of Language.Resources.Language without storing
 * or changing it. Many of the members read here are the same ones NewWeeklyStandardReport reads,
 * such as Others_Options, Message_SelectASite and ErrorMessage_Nodataduetocounteroffline, so a
 * single resource edit changes both reports. There is no state and no required call order.
 */
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// A static class with no fields; every property is computed on access.
    /// </summary>
    public static class StoreDailyReport
    {
        /// <summary>
        /// Others_Note is read fresh on every access, as with each getter in this class.
        /// </summary>
        public static string StoreDailyReport_Note
        {
            get
            {
                return Language.Resources.Language.Others_Note;
            }
        }

        /// <summary>
        /// Others_NotAvailable and Others_ReportIsNotAvailable, read by
        /// StoreDailyReport_ReportIsNotAvailable, are two separate texts.
        /// </summary>
        public static string StoreDailyReport_NotAvailable
        {
            get
            {
                return Language.Resources.Language.Others_NotAvailable;
            }
        }

        /// <summary>
        /// The Note suffix exists only on the property; the member read is
        /// Message_CompareLastWeekData.
        /// </summary>
        public static string StoreDailyReport_CompareLastWeekDataNote
        {
            get
            {
                return Language.Resources.Language.Message_CompareLastWeekData;
            }
        }

        public static string StoreDailyReport_Options
        {
            get
            {
                return Language.Resources.Language.Others_Options;
            }
        }

        /// <summary>
        /// Day-picking prompt, specific to this helper; the weekly helper reads Message_SelectWeek
        /// instead.
        /// </summary>
        public static string StoreDailyReport_SelectDay
        {
            get
            {
                return Language.Resources.Language.Message_SelectDay;
            }
        }

        public static string StoreDailyReport_Branch
        {
            get
            {
                return Language.Resources.Language.Others_Branch;
            }
        }

        public static string StoreDailyReport_SelectBranch
        {
            get
            {
                return Language.Resources.Language.Message_SelectASite;
            }
        }

        public static string StoreDailyReport_Apply
        {
            get
            {
                return Language.Resources.Language.Others_Apply;
            }
        }

        public static string StoreDailyReport_To
        {
            get
            {
                return Language.Resources.Language.Others_To;
            }
        }

        public static string StoreDailyReport_Email
        {
            get
            {
                return Language.Resources.Language.Others_Email;
            }
        }

        public static string StoreDailyReport_Visitor
        {
            get
            {
                return Language.Resources.Language.Metrics_Visitor;
            }
        }

        /// <summary>
        /// Full day names only: all seven days appear here, but none of the short Day_Mon style
        /// forms that the weekly helper has.
        /// </summary>
        public static string StoreDailyReport_Friday
        {
            get
            {
                return Language.Resources.Language.Day_Friday;
            }
        }

        public static string StoreDailyReport_Subjectcannotbeempty
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty;
            }
        }

        /// <summary>
        /// ReportName_DailyReport and ReportName_StoreDailyReport, read by
        /// StoreDailyReport_StoreDailyReport, are two separate report titles.
        /// </summary>
        public static string StoreDailyReport_DailyReport
        {
            get
            {
                return Language.Resources.Language.ReportName_DailyReport;
            }
        }

        public static string StoreDailyReport_Wednesday
        {
            get
            {
                return Language.Resources.Language.Day_Wednesday;
            }
        }

        public static string StoreDailyReport_SentFailed
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_SentFailed;
            }
        }

        public static string StoreDailyReport_Cancel
        {
            get
            {
                return Language.Resources.Language.Others_Cancel;
            }
        }

        public static string StoreDailyReport_Messagenotsent
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Messagenotsent;
            }
        }

        public static string StoreDailyReport_VisitorCounts
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitorCounts;
            }
        }

        public static string StoreDailyReport_TotalVisitors
        {
            get
            {
                return Language.Resources.Language.Metrics_TotalVisitors;
            }
        }

        public static string StoreDailyReport_minutes
        {
            get
            {
                return Language.Resources.Language.Time_minutes;
            }
        }

        public static string StoreDailyReport_NoofVisitor
        {
            get
            {
                return Language.Resources.Language.Metrics_NoofVisitor;
            }
        }

        /// <summary>
        /// Time_Hour and Time_hour_s, read by StoreDailyReport_Hour_s, are separate members; note
        /// the lower-case hour in the latter.
        /// </summary>
        public static string StoreDailyReport_Hour
        {
            get
            {
                return Language.Resources.Language.Time_Hour;
            }
        }

        public static string StoreDailyReport_LastWeek
        {
            get
            {
                return Language.Resources.Language.Date_LastWeek;
            }
        }

        public static string StoreDailyReport_Emailwillbereceiveshortly
        {
            get
            {
                return Language.Resources.Language.Message_Emailwillbereceiveshortly;
            }
        }

        /// <summary>
        /// Others_AllCounters has no counterpart in the weekly helper.
        /// </summary>
        public static string StoreDailyReport_AllCounters
        {
            get
            {
                return Language.Resources.Language.Others_AllCounters;
            }
        }

        /// <summary>
        /// Reads Metrics_TurnInRatePercent, while StoreDailyReport_TurnInRate reads
        /// Metrics_TurnInRate; the two labels are independent.
        /// </summary>
        public static string StoreDailyReport_TurnInRatepercent
        {
            get
            {
                return Language.Resources.Language.Metrics_TurnInRatePercent;
            }
        }

        public static string StoreDailyReport_NoChanges
        {
            get
            {
                return Language.Resources.Language.Message_NoChanges;
            }
        }

        public static string StoreDailyReport_Thursday
        {
            get
            {
                return Language.Resources.Language.Day_Thursday;
            }
        }

        public static string StoreDailyReport_ReturningRate
        {
            get
            {
                return Language.Resources.Language.Metrics_ReturningRate;
            }
        }

        public static string StoreDailyReport_Send
        {
            get
            {
                return Language.Resources.Language.Others_Send;
            }
        }

        public static string StoreDailyReport_Saturday
        {
            get
            {
                return Language.Resources.Language.Day_Saturday;
            }
        }

        public static string StoreDailyReport_Emailaddressisempty
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Emailaddressisempty;
            }
        }

        public static string StoreDailyReport_Body
        {
            get
            {
                return Language.Resources.Language.Others_Body;
            }
        }

        public static string StoreDailyReport_SalesConversion
        {
            get
            {
                return Language.Resources.Language.Metrics_SalesConversion;
            }
        }

        public static string StoreDailyReport_PDF
        {
            get
            {
                return Language.Resources.Language.Others_PDF;
            }
        }

        public static string StoreDailyReport_Sunday
        {
            get
            {
                return Language.Resources.Language.Day_Sunday;
            }
        }

        /// <summary>
        /// HelperSiteDailyReport and HelperStoreDailyReport read two different Tooltips_ members.
        /// </summary>
        public static string StoreDailyReport_HelperSiteDailyReport
        {
            get
            {
                return Language.Resources.Language.Tooltips_HelperSiteDailyReport;
            }
        }

        public static string StoreDailyReport_OutsideTraffic
        {
            get
            {
                return Language.Resources.Language.Metrics_OutsideTraffic;
            }
        }

        public static string StoreDailyReport_EmailSent
        {
            get
            {
                return Language.Resources.Language.Message_EmailSent;
            }
        }

        public static string StoreDailyReport_Subject
        {
            get
            {
                return Language.Resources.Language.Others_Subject;
            }
        }

        /// <summary>
        /// Metrics_TransactionQuantity is used here, whereas the weekly helper reads
        /// Metrics_NumberofTransaction.
        /// </summary>
        public static string StoreDailyReport_TransactionQuantity
        {
            get
            {
                return Language.Resources.Language.Metrics_TransactionQuantity;
            }
        }

        public static string StoreDailyReport_Generate
        {
            get
            {
                return Language.Resources.Language.Others_Generate;
            }
        }

        public static string StoreDailyReport_TurnInRate
        {
            get
            {
                return Language.Resources.Language.Metrics_TurnInRate;
            }
        }

        public static string StoreDailyReport_Export
        {
            get
            {
                return Language.Resources.Language.Others_Export;
            }
        }
        public static string StoreDailyReport_Monday
        {
            get
            {
                return Language.Resources.Language.Day_Monday;
            }
        }

        /// <summary>
        /// One of several no-data texts: counter offline, day off, no data yet and no information
        /// each read their own member, so the caller picks the case.
        /// </summary>
        public static string StoreDailyReport_Nodataduetocounteroffline
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline;
            }
        }

        public static string StoreDailyReport_StoreDailyReport
        {
            get
            {
                return Language.Resources.Language.ReportName_StoreDailyReport;
            }
        }

        public static string StoreDailyReport_VisitDuration
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitDuration;
            }
        }

        public static string StoreDailyReport_SetuprecurringEmail
        {
            get
            {
                return Language.Resources.Language.Message_SetuprecurringEmail;
            }
        }

        /// <summary>
        /// Time_Time is read only by this helper.
        /// </summary>
        public static string StoreDailyReport_Time
        {
            get
            {
                return Language.Resources.Language.Time_Time;
            }
        }

        public static string StoreDailyReport_Tuesday
        {
            get
            {
                return Language.Resources.Language.Day_Tuesday;
            }
        }

        public static string StoreDailyReport_Test
        {
            get
            {
                return Language.Resources.Language.Others_Test;
            }
        }

        public static string StoreDailyReport_HelperStoreDailyReport
        {
            get
            {
                return Language.Resources.Language.Tooltips_HelperStoreDailyReport;
            }
        }

        /// <summary>
        /// Message_NoDataDueToDayOff comes from the Message_ group, unlike the other no-data texts,
        /// which are ErrorMessage_ members.
        /// </summary>
        public static string StoreDailyReport_NoDataDueToDayOff
        {
            get
            {
                return Language.Resources.Language.Message_NoDataDueToDayOff;
            }
        }

        /// <summary>
        /// Reads ErrorMessage_ErrorReasonSalesConversion, the error text tied to the sales
        /// conversion metric read by StoreDailyReport_SalesConversion.
        /// </summary>
        public static string StoreDailyReport_ErrorReasonSalesConversion
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_ErrorReasonSalesConversion;
            }
        }


        public static string StoreDailyReport_Noinformationisavailable
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Noinformationisavailable;
            }
        }


        public static string StoreDailyReport_NoDataYet
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_NoDataYet;
            }
        }

        /// <summary>
        /// MallMonthlyDataErrorText is the only member here read without a category prefix.
        /// </summary>
        public static string StoreDailyReport_MallMonthlyDataErrorText
        {
            get
            {
                return Language.Resources.Language.MallMonthlyDataErrorText;
            }
        }

        public static string StoreDailyReport_GeneratePDF
        {
            get
            {
                return Language.Resources.Language.Others_GeneratePDF;
            }
        }

        /// <summary>
        /// Others_GenerateCSV has no counterpart in the weekly helper, which offers only
        /// GeneratePDF.
        /// </summary>
        public static string StoreDailyReport_GenerateCSV
        {
            get
            {
                return Language.Resources.Language.Others_GenerateCSV;
            }
        }

        /// <summary>
        /// Previous and Next read Others_ members, returned as is.
        /// </summary>
        public static string StoreDailyReport_Previous
        {
            get
            {
                return Language.Resources.Language.Others_Previous;
            }
        }

        public static string StoreDailyReport_Next
        {
            get
            {
                return Language.Resources.Language.Others_Next;
            }
        }

        public static string StoreDailyReport_ReportIsNotAvailable
        {
            get
            {
                return Language.Resources.Language.Others_ReportIsNotAvailable;
            }
        }

        /// <summary>
        /// Reads ErrorMessage_ERR107; StoreDailyReport_ERR108 reads a separate member, so the two
        /// texts are independent.
        /// </summary>
        public static string StoreDailyReport_ERR107
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_ERR107;
            }
        }

        public static string StoreDailyReport_ERR108
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_ERR108;
            }
        }

        /// <summary>
        /// Maps to Time_hour_s, with lower-case hour, so the member name differs in case from the
        /// property.
        /// </summary>
        public static string StoreDailyReport_Hour_s
        {
            get
            {
                return Language.Resources.Language.Time_hour_s;
            }
        }
    }
}
