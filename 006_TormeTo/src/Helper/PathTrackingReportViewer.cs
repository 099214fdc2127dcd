/*
 * Provides the display strings of the path tracking report viewer as static read-only properties,
 * each returning one member of Language.Resources.Language. No value is cached, so every read
 * reflects what the resource member yields at that moment. Many labels share resource entries with
 * MallWeeklyReportViewer, and a few names here point at entries whose names differ from the
 * property, so the resource name, not the property name, decides the text. The class has no state
 * and no required call order.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static and field-free, so callers read labels directly without constructing anything, and no
    /// instance state can drift between uses.
    /// </summary>
    public static class PathTrackingReportViewer
    {
        /// <summary>
        /// Reads Trend_HourlyTrend. In the same way, the mall viewer's weekly and daily trend
        /// labels come from the Trend_ group.
        /// </summary>
        public static string PathTrackingReportViewer_HourlyTrend
        {
            get
            {
                return Language.Resources.Language.Trend_HourlyTrend;
            }
        }

        public static string PathTrackingReportViewer_HourlyDetails
        {
            get
            {
                return Language.Resources.Language.Title_HourlyDetails;
            }
        }

        /// <summary>
        /// Reads Title_PathTrackingHourly, a heading entry distinct from Title_PathTrackingReport
        /// used for the report name further down.
        /// </summary>
        public static string PathTrackingReportViewer_PathTrackingHourlyTitle
        {
            get
            {
                return Language.Resources.Language.Title_PathTrackingHourly;
            }
        }

        /// <summary>
        /// Returns only the prompt text. Nothing here records or checks which day is chosen.
        /// </summary>
        public static string PathTrackingReportViewer_SelectDay
        {
            get
            {
                return Language.Resources.Language.Message_SelectDay;
            }
        }

        /// <summary>
        /// Despite the property name, the text comes from Others_Site. Rewording this label means
        /// editing that entry.
        /// </summary>
        public static string PathTrackingReportViewer_Branch
        {
            get
            {
                return Language.Resources.Language.Others_Site;
            }
        }

        /// <summary>
        /// This entry is shared with MallWeeklyReportViewer_Counter, so changing Others_Counter
        /// updates both viewers.
        /// </summary>
        public static string PathTrackingReportViewer_Counter
        {
            get
            {
                return Language.Resources.Language.Others_Counter;
            }
        }

        public static string PathTrackingReportViewer_Email
        {
            get
            {
                return Language.Resources.Language.Others_Email;
            }
        }

        /// <summary>
        /// Same entry as PathTrackingReportViewer_Nodataduetocounteroffline further down, so both
        /// names return identical text.
        /// </summary>
        public static string PathTrackingReportViewer_NoDataYet
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline;
            }
        }

        public static string PathTrackingReportViewer_Friday
        {
            get
            {
                return Language.Resources.Language.Day_Friday;
            }
        }

        public static string PathTrackingReportViewer_Subjectcannotbeempty
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty;
            }
        }

        /// <summary>
        /// Reads Title_PathTrackingReport, the same entry as
        /// PathTrackingReportViewer_PathTrackingReport. Unlike the mall viewer's DailyReport, it
        /// does not use ReportName_DailyReport.
        /// </summary>
        public static string PathTrackingReportViewer_DailyReport
        {
            get
            {
                return Language.Resources.Language.Title_PathTrackingReport;
            }
        }

        /// <summary>
        /// The seven day names, Monday through Sunday, appear out of calendar order and each maps
        /// onto its own Day_ entry shared with the mall viewer.
        /// </summary>
        public static string PathTrackingReportViewer_Wednesday
        {
            get
            {
                return Language.Resources.Language.Day_Wednesday;
            }
        }

        public static string PathTrackingReportViewer_Visitor
        {
            get
            {
                return Language.Resources.Language.Metrics_Visitor;
            }
        }

        public static string PathTrackingReportViewer_SentFailed
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_SentFailed;
            }
        }

        public static string PathTrackingReportViewer_Cancel
        {
            get
            {
                return Language.Resources.Language.Others_Cancel;
            }
        }

        public static string PathTrackingReportViewer_Messagenotsent
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Messagenotsent;
            }
        }

        /// <summary>
        /// Visitor, VisitorCounts, NoofVisitor and TotalVisitors each read a different Metrics_
        /// entry, the same four used by the mall viewer.
        /// </summary>
        public static string PathTrackingReportViewer_VisitorCounts
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitorCounts;
            }
        }

        /// <summary>
        /// The lowercase name matches the lowercase Time_minutes member. Because C# is
        /// case-sensitive, a rename has to follow the generated member exactly.
        /// </summary>
        public static string PathTrackingReportViewer_minutes
        {
            get
            {
                return Language.Resources.Language.Time_minutes;
            }
        }

        public static string PathTrackingReportViewer_NoofVisitor
        {
            get
            {
                return Language.Resources.Language.Metrics_NoofVisitor;
            }
        }

        public static string PathTrackingReportViewer_Hour
        {
            get
            {
                return Language.Resources.Language.Time_Hour;
            }
        }

        public static string PathTrackingReportViewer_LastWeek
        {
            get
            {
                return Language.Resources.Language.Date_LastWeek;
            }
        }

        public static string PathTrackingReportViewer_Emailwillbereceiveshortly
        {
            get
            {
                return Language.Resources.Language.Message_Emailwillbereceiveshortly;
            }
        }

        public static string PathTrackingReportViewer_AllCounters
        {
            get
            {
                return Language.Resources.Language.Others_AllCounters;
            }
        }

        /// <summary>
        /// The lowercase "percent" in the property name differs from the "Percent" in the resource
        /// member. Both spellings must be kept as they are.
        /// </summary>
        public static string PathTrackingReportViewer_TurnInRatepercent
        {
            get
            {
                return Language.Resources.Language.Metrics_TurnInRatePercent;
            }
        }

        public static string PathTrackingReportViewer_NoChanges
        {
            get
            {
                return Language.Resources.Language.Message_NoChanges;
            }
        }

        public static string PathTrackingReportViewer_Thursday
        {
            get
            {
                return Language.Resources.Language.Day_Thursday;
            }
        }

        public static string PathTrackingReportViewer_Send
        {
            get
            {
                return Language.Resources.Language.Others_Send;
            }
        }

        public static string PathTrackingReportViewer_Saturday
        {
            get
            {
                return Language.Resources.Language.Day_Saturday;
            }
        }

        public static string PathTrackingReportViewer_Emailaddressisempty
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Emailaddressisempty;
            }
        }

        public static string PathTrackingReportViewer_Body
        {
            get
            {
                return Language.Resources.Language.Others_Body;
            }
        }

        public static string PathTrackingReportViewer_SalesConversion
        {
            get
            {
                return Language.Resources.Language.Metrics_SalesConversion;
            }
        }

        public static string PathTrackingReportViewer_Week
        {
            get
            {
                return Language.Resources.Language.Others_Week;
            }
        }

        /// <summary>
        /// Others_PDF is independent of Others_GeneratePDF, which backs
        /// PathTrackingReportViewer_GeneratePDF near the end.
        /// </summary>
        public static string PathTrackingReportViewer_PDF
        {
            get
            {
                return Language.Resources.Language.Others_PDF;
            }
        }

        public static string PathTrackingReportViewer_Sunday
        {
            get
            {
                return Language.Resources.Language.Day_Sunday;
            }
        }

        public static string PathTrackingReportViewer_OutsideTraffic
        {
            get
            {
                return Language.Resources.Language.Metrics_OutsideTraffic;
            }
        }

        /// <summary>
        /// Others_To and Others_to1 are separate entries, and PathTrackingReportViewer_to1 reads
        /// the latter.
        /// </summary>
        public static string PathTrackingReportViewer_To
        {
            get
            {
                return Language.Resources.Language.Others_To;
            }
        }

        public static string PathTrackingReportViewer_EmailSent
        {
            get
            {
                return Language.Resources.Language.Message_EmailSent;
            }
        }

        public static string PathTrackingReportViewer_Subject
        {
            get
            {
                return Language.Resources.Language.Others_Subject;
            }
        }

        public static string PathTrackingReportViewer_TransactionQuantity
        {
            get
            {
                return Language.Resources.Language.Metrics_TransactionQuantity;
            }
        }

        public static string PathTrackingReportViewer_Generate
        {
            get
            {
                return Language.Resources.Language.Others_Generate;
            }
        }

        public static string PathTrackingReportViewer_Export
        {
            get
            {
                return Language.Resources.Language.Others_Export;
            }
        }

        public static string PathTrackingReportViewer_Monday
        {
            get
            {
                return Language.Resources.Language.Day_Monday;
            }
        }

        /// <summary>
        /// Returns the same entry as PathTrackingReportViewer_NoDataYet.
        /// </summary>
        public static string PathTrackingReportViewer_Nodataduetocounteroffline
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline;
            }
        }

        public static string PathTrackingReportViewer_SetuprecurringEmail
        {
            get
            {
                return Language.Resources.Language.Message_SetuprecurringEmail;
            }
        }

        public static string PathTrackingReportViewer_Time
        {
            get
            {
                return Language.Resources.Language.Time_Time;
            }
        }

        public static string PathTrackingReportViewer_Tuesday
        {
            get
            {
                return Language.Resources.Language.Day_Tuesday;
            }
        }

        public static string PathTrackingReportViewer_to1
        {
            get
            {
                return Language.Resources.Language.Others_to1;
            }
        }

        public static string PathTrackingReportViewer_Test
        {
            get
            {
                return Language.Resources.Language.Others_Test;
            }
        }

        /// <summary>
        /// This heading reads the same Title_ entry as the mall viewer, so both reports show the
        /// same overview title.
        /// </summary>
        public static string PathTrackingReportViewer_ShoppingMallOverview
        {
            get
            {
                return Language.Resources.Language.Title_ShoppingMallOverview;
            }
        }

        /// <summary>
        /// Among the classes here, only this viewer reads the Title_TodaysHourlyFootfallTrend
        /// heading.
        /// </summary>
        public static string PathTrackingReportViewer_TodaysHourlyFootfallTrend
        {
            get
            {
                return Language.Resources.Language.Title_TodaysHourlyFootfallTrend;
            }
        }

        public static string PathTrackingReportViewer_DailyFootfallTrend
        {
            get
            {
                return Language.Resources.Language.Title_DailyFootfallTrend;
            }
        }

        /// <summary>
        /// HourlyFootfallPerCorridor, HourlyTrafficPerZone and HourlyFootfallPerArea read three
        /// separate Title_ entries, so corridor, zone and area headings can be worded
        /// independently.
        /// </summary>
        public static string PathTrackingReportViewer_HourlyFootfallPerCorridor
        {
            get
            {
                return Language.Resources.Language.Title_HourlyFootfallPerCorridor;
            }
        }

        public static string PathTrackingReportViewer_HourlyTrafficPerZone
        {
            get
            {
                return Language.Resources.Language.Title_HourlyTrafficPerZone;
            }
        }

        public static string PathTrackingReportViewer_TotalVisitors
        {
            get
            {
                return Language.Resources.Language.Metrics_TotalVisitors;
            }
        }

        public static string PathTrackingReportViewer_VisitDuration
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitDuration;
            }
        }

        public static string PathTrackingReportViewer_ReturningCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_ReturningCustomer;
            }
        }

        /// <summary>
        /// Reads Others_PeakHour. This matches the hourly focus of the view, where the mall weekly
        /// viewer uses Others_PeakDay instead.
        /// </summary>
        public static string PathTrackingReportViewer_PeakHour
        {
            get
            {
                return Language.Resources.Language.Others_PeakHour;
            }
        }

        public static string PathTrackingReportViewer_Date
        {
            get
            {
                return Language.Resources.Language.Date_Date;
            }
        }

        public static string PathTrackingReportViewer_HourlyFootfallPerArea
        {
            get
            {
                return Language.Resources.Language.Title_HourlyFootfallPerArea;
            }
        }

        /// <summary>
        /// Among the viewers here, only this class reads Others_Options.
        /// </summary>
        public static string PathTrackingReportViewer_Options
        {
            get
            {
                return Language.Resources.Language.Others_Options;
            }
        }

        /// <summary>
        /// This is the same entry that PathTrackingReportViewer_DailyReport returns, so the two
        /// properties always give the same text.
        /// </summary>
        public static string PathTrackingReportViewer_PathTrackingReport
        {
            get
            {
                return Language.Resources.Language.Title_PathTrackingReport;
            }
        }

        /// <summary>
        /// GeneratePDF and GenerateCSV read separate Others_ entries from the plain Generate and
        /// Export labels above.
        /// </summary>
        public static string PathTrackingReportViewer_GeneratePDF
        {
            get
            {
                return Language.Resources.Language.Others_GeneratePDF;
            }
        }

        public static string PathTrackingReportViewer_GenerateCSV
        {
            get
            {
                return Language.Resources.Language.Others_GenerateCSV;
            }
        }

        /// <summary>
        /// Previous and Next read the same Others_ entries as the mall viewer's paging labels.
        /// </summary>
        public static string PathTrackingReportViewer_Previous
        {
            get
            {
                return Language.Resources.Language.Others_Previous;
            }
        }

        public static string PathTrackingReportViewer_Next
        {
            get
            {
                return Language.Resources.Language.Others_Next;
            }
        }
    }
}
