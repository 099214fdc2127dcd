/*
 * Exposes the display strings of the mall weekly report viewer as static read-only properties,
 * each forwarding to one member of Language.Resources.Language. Nothing is stored here: every get
 * re-reads the resource member, so the text always matches whatever that member returns at the
 * moment of the call. Several properties resolve to the same resource entry, both inside this
 * class and across PathTrackingReportViewer, so editing one entry changes every label bound to it.
 * The class holds no state and needs no setup or call order.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Being static with no fields, the class is read as MallWeeklyReportViewer.X without any
    /// instance. Property names carry the viewer prefix, while the resource members keep their own
    /// group prefixes such as Day_, Metrics_, Time_, Date_, Title_ or ErrorMessage_.
    /// </summary>
    public static class MallWeeklyReportViewer
    {
        /// <summary>
        /// There is no setter, so callers cannot replace the text. To change the wording, edit the
        /// Others_Email entry, which PathTrackingReportViewer_Email reads as well.
        /// </summary>
        public static string MallWeeklyReportViewer_Email
        {
            get
            {
                return Language.Resources.Language.Others_Email;
            }
        }

        /// <summary>
        /// Resolves to the same entry as MallWeeklyReportViewer_Nodataduetocounteroffline further
        /// down, so both names always show identical text. Giving them different wording would need
        /// a separate resource entry.
        /// </summary>
        public static string MallWeeklyReportViewer_NoDataYet
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline;
            }
        }

        /// <summary>
        /// This is one of seven day-name properties, Monday through Sunday, scattered through the
        /// class in no calendar order. Each maps one-to-one onto a Day_ entry, and Day_Day
        /// separately backs the generic Day label.
        /// </summary>
        public static string MallWeeklyReportViewer_Friday
        {
            get
            {
                return Language.Resources.Language.Day_Friday;
            }
        }

        /// <summary>
        /// No check is made here. The property only returns the message text for an empty subject,
        /// and the test for emptiness must be done by whoever shows it.
        /// </summary>
        public static string MallWeeklyReportViewer_Subjectcannotbeempty
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty;
            }
        }

        /// <summary>
        /// Reads ReportName_DailyReport, so the weekly viewer carries three distinct report-name
        /// strings: this one, ReportTitle and WeeklyReport. The daily label of
        /// PathTrackingReportViewer reads a different entry.
        /// </summary>
        public static string MallWeeklyReportViewer_DailyReport
        {
            get
            {
                return Language.Resources.Language.ReportName_DailyReport;
            }
        }

        public static string MallWeeklyReportViewer_Wednesday
        {
            get
            {
                return Language.Resources.Language.Day_Wednesday;
            }
        }

        public static string MallWeeklyReportViewer_Visitor
        {
            get
            {
                return Language.Resources.Language.Metrics_Visitor;
            }
        }

        /// <summary>
        /// ErrorMessage_SentFailed and ErrorMessage_Messagenotsent, used a few properties below,
        /// are independent entries. Rewording one leaves the other unchanged.
        /// </summary>
        public static string MallWeeklyReportViewer_SentFailed
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_SentFailed;
            }
        }

        public static string MallWeeklyReportViewer_Cancel
        {
            get
            {
                return Language.Resources.Language.Others_Cancel;
            }
        }

        public static string MallWeeklyReportViewer_Messagenotsent
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Messagenotsent;
            }
        }

        /// <summary>
        /// Visitor, VisitorCounts, NoofVisitor and TotalVisitors read four different Metrics_
        /// entries, so each visitor label can be reworded on its own without affecting the others.
        /// </summary>
        public static string MallWeeklyReportViewer_VisitorCounts
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitorCounts;
            }
        }

        /// <summary>
        /// Both the property and the resource member keep the lowercase spelling. C# names are
        /// case-sensitive, so a rename must match the generated resource member exactly or the
        /// class will not compile.
        /// </summary>
        public static string MallWeeklyReportViewer_minutes
        {
            get
            {
                return Language.Resources.Language.Time_minutes;
            }
        }

        public static string MallWeeklyReportViewer_NoofVisitor
        {
            get
            {
                return Language.Resources.Language.Metrics_NoofVisitor;
            }
        }

        public static string MallWeeklyReportViewer_Hour
        {
            get
            {
                return Language.Resources.Language.Time_Hour;
            }
        }

        public static string MallWeeklyReportViewer_LastWeek
        {
            get
            {
                return Language.Resources.Language.Date_LastWeek;
            }
        }

        public static string MallWeeklyReportViewer_Emailwillbereceiveshortly
        {
            get
            {
                return Language.Resources.Language.Message_Emailwillbereceiveshortly;
            }
        }

        public static string MallWeeklyReportViewer_AllCounters
        {
            get
            {
                return Language.Resources.Language.Others_AllCounters;
            }
        }

        /// <summary>
        /// The property spells "percent" in lowercase, while the resource member spells it
        /// "Percent". Both must stay exactly as written for the reference to resolve.
        /// </summary>
        public static string MallWeeklyReportViewer_TurnInRatepercent
        {
            get
            {
                return Language.Resources.Language.Metrics_TurnInRatePercent;
            }
        }

        public static string MallWeeklyReportViewer_NoChanges
        {
            get
            {
                return Language.Resources.Language.Message_NoChanges;
            }
        }

        public static string MallWeeklyReportViewer_Thursday
        {
            get
            {
                return Language.Resources.Language.Day_Thursday;
            }
        }

        public static string MallWeeklyReportViewer_Send
        {
            get
            {
                return Language.Resources.Language.Others_Send;
            }
        }

        public static string MallWeeklyReportViewer_Saturday
        {
            get
            {
                return Language.Resources.Language.Day_Saturday;
            }
        }

        public static string MallWeeklyReportViewer_Emailaddressisempty
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Emailaddressisempty;
            }
        }

        public static string MallWeeklyReportViewer_Body
        {
            get
            {
                return Language.Resources.Language.Others_Body;
            }
        }

        public static string MallWeeklyReportViewer_SalesConversion
        {
            get
            {
                return Language.Resources.Language.Metrics_SalesConversion;
            }
        }

        public static string MallWeeklyReportViewer_Week
        {
            get
            {
                return Language.Resources.Language.Others_Week;
            }
        }

        public static string MallWeeklyReportViewer_Day
        {
            get
            {
                return Language.Resources.Language.Day_Day;
            }
        }

        /// <summary>
        /// Others_PDF is a separate entry from Others_GeneratePDF, which backs
        /// MallWeeklyReportViewer_GeneratePDF. A format label and a button caption can therefore
        /// differ.
        /// </summary>
        public static string MallWeeklyReportViewer_PDF
        {
            get
            {
                return Language.Resources.Language.Others_PDF;
            }
        }

        public static string MallWeeklyReportViewer_Sunday
        {
            get
            {
                return Language.Resources.Language.Day_Sunday;
            }
        }

        public static string MallWeeklyReportViewer_OutsideTraffic
        {
            get
            {
                return Language.Resources.Language.Metrics_OutsideTraffic;
            }
        }

        /// <summary>
        /// Others_To and the Others_to1 entry, read by MallWeeklyReportViewer_to1, are two distinct
        /// entries that differ in case and suffix. Callers pick whichever text fits the sentence
        /// being built.
        /// </summary>
        public static string MallWeeklyReportViewer_To
        {
            get
            {
                return Language.Resources.Language.Others_To;
            }
        }

        public static string MallWeeklyReportViewer_EmailSent
        {
            get
            {
                return Language.Resources.Language.Message_EmailSent;
            }
        }

        public static string MallWeeklyReportViewer_Subject
        {
            get
            {
                return Language.Resources.Language.Others_Subject;
            }
        }

        public static string MallWeeklyReportViewer_TransactionQuantity
        {
            get
            {
                return Language.Resources.Language.Metrics_TransactionQuantity;
            }
        }

        public static string MallWeeklyReportViewer_Generate
        {
            get
            {
                return Language.Resources.Language.Others_Generate;
            }
        }

        public static string MallWeeklyReportViewer_Export
        {
            get
            {
                return Language.Resources.Language.Others_Export;
            }
        }

        public static string MallWeeklyReportViewer_Monday
        {
            get
            {
                return Language.Resources.Language.Day_Monday;
            }
        }

        /// <summary>
        /// Same resource entry as MallWeeklyReportViewer_NoDataYet, so both names return the same
        /// string.
        /// </summary>
        public static string MallWeeklyReportViewer_Nodataduetocounteroffline
        {
            get
            {
                return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline;
            }
        }

        public static string MallWeeklyReportViewer_SetuprecurringEmail
        {
            get
            {
                return Language.Resources.Language.Message_SetuprecurringEmail;
            }
        }

        public static string MallWeeklyReportViewer_Time
        {
            get
            {
                return Language.Resources.Language.Time_Time;
            }
        }

        public static string MallWeeklyReportViewer_Tuesday
        {
            get
            {
                return Language.Resources.Language.Day_Tuesday;
            }
        }

        public static string MallWeeklyReportViewer_to1
        {
            get
            {
                return Language.Resources.Language.Others_to1;
            }
        }

        public static string MallWeeklyReportViewer_Test
        {
            get
            {
                return Language.Resources.Language.Others_Test;
            }
        }

        /// <summary>
        /// Section headings of the weekly report come from Title_ entries: this one and
        /// DailyFootfallTrend, WeeklyFootfallTrend, WeeklyTrafficCorridors, WeeklyOverview and
        /// WeeklyDataPerAreaTag. ShoppingMallOverview and DailyFootfallTrend are shared with
        /// PathTrackingReportViewer.
        /// </summary>
        public static string MallWeeklyReportViewer_ShoppingMallOverview
        {
            get
            {
                return Language.Resources.Language.Title_ShoppingMallOverview;
            }
        }

        public static string MallWeeklyReportViewer_DailyFootfallTrend
        {
            get
            {
                return Language.Resources.Language.Title_DailyFootfallTrend;
            }
        }

        public static string MallWeeklyReportViewer_TotalVisitors
        {
            get
            {
                return Language.Resources.Language.Metrics_TotalVisitors;
            }
        }

        public static string MallWeeklyReportViewer_VisitDuration
        {
            get
            {
                return Language.Resources.Language.Metrics_VisitDuration;
            }
        }

        public static string MallWeeklyReportViewer_ReturningCustomer
        {
            get
            {
                return Language.Resources.Language.Metrics_ReturningCustomer;
            }
        }

        /// <summary>
        /// The weekly viewer labels its peak with Others_PeakDay. PathTrackingReportViewer uses the
        /// separate Others_PeakHour entry for its hourly view.
        /// </summary>
        public static string MallWeeklyReportViewer_PeakDay
        {
            get
            {
                return Language.Resources.Language.Others_PeakDay;
            }
        }

        public static string MallWeeklyReportViewer_Date
        {
            get
            {
                return Language.Resources.Language.Date_Date;
            }
        }

        public static string MallWeeklyReportViewer_WeeklyFootfallTrend
        {
            get
            {
                return Language.Resources.Language.Title_WeeklyFootfallTrend;
            }
        }

        public static string MallWeeklyReportViewer_WeeklyTrafficCorridors
        {
            get
            {
                return Language.Resources.Language.Title_WeeklyTrafficCorridors;
            }
        }

        /// <summary>
        /// Reads the mall-specific ReportName_MallWeeklyReport. WeeklyReport just below reads the
        /// generic ReportName_WeeklyReport, so the two can show different titles.
        /// </summary>
        public static string MallWeeklyReportViewer_ReportTitle
        {
            get
            {
                return Language.Resources.Language.ReportName_MallWeeklyReport;
            }
        }

        public static string MallWeeklyReportViewer_WeeklyReport
        {
            get
            {
                return Language.Resources.Language.ReportName_WeeklyReport;
            }
        }

        public static string MallWeeklyReportViewer_ReportPeriod
        {
            get
            {
                return Language.Resources.Language.Message_ReportPeriod;
            }
        }

        /// <summary>
        /// Period labels come from Date_ entries: ThisYear, LastYear and ThisWeek here, and
        /// LastWeek earlier in the class. Each is an independent entry.
        /// </summary>
        public static string MallWeeklyReportViewer_ThisYear
        {
            get
            {
                return Language.Resources.Language.Date_ThisYear;
            }
        }

        public static string MallWeeklyReportViewer_LastYear
        {
            get
            {
                return Language.Resources.Language.Date_LastYear;
            }
        }

        public static string MallWeeklyReportViewer_ThisWeek
        {
            get
            {
                return Language.Resources.Language.Date_ThisWeek;
            }
        }

        /// <summary>
        /// This is the only property in the class that reads from the Ranking_ group.
        /// </summary>
        public static string MallWeeklyReportViewer_Rank
        {
            get
            {
                return Language.Resources.Language.Ranking_Rank;
            }
        }

        public static string MallWeeklyReportViewer_Changes
        {
            get
            {
                return Language.Resources.Language.Others_Changes;
            }
        }

        public static string MallWeeklyReportViewer_Corridor
        {
            get
            {
                return Language.Resources.Language.Others_Corridor;
            }
        }

        public static string MallWeeklyReportViewer_GeneratePDF
        {
            get
            {
                return Language.Resources.Language.Others_GeneratePDF;
            }
        }

        public static string MallWeeklyReportViewer_GenerateCSV
        {
            get
            {
                return Language.Resources.Language.Others_GenerateCSV;
            }
        }

        public static string MallWeeklyReportViewer_Previous
        {
            get
            {
                return Language.Resources.Language.Others_Previous;
            }
        }

        public static string MallWeeklyReportViewer_Next
        {
            get
            {
                return Language.Resources.Language.Others_Next;
            }
        }

        public static string MallWeeklyReportViewer_WeeklyOverview
        {
            get
            {
                return Language.Resources.Language.Title_WeeklyOverview;
            }
        }

        /// <summary>
        /// WeeklyTrend and DailyTrend read Trend_ entries, which are different from the Title_
        /// entries used by the footfall-trend headings.
        /// </summary>
        public static string MallWeeklyReportViewer_WeeklyTrend
        {
            get
            {
                return Language.Resources.Language.Trend_WeeklyTrend;
            }
        }

        /// <summary>
        /// Each Tooltip_ property pairs with the title property of the same suffix but reads a
        /// Mall-prefixed Tooltips_ entry. The tooltip text is therefore specific to this viewer
        /// even when the title entry is shared.
        /// </summary>
        public static string MallWeeklyReportViewer_Tooltip_WeeklyOverview
        {
            get
            {
                return Language.Resources.Language.Tooltips_MallWeeklyOverview;
            }
        }

        public static string MallWeeklyReportViewer_Tooltip_WeeklyTrend
        {
            get
            {
                return Language.Resources.Language.Tooltips_MallWeeklyTrend;
            }
        }

        public static string MallWeeklyReportViewer_DailyTrend
        {
            get
            {
                return Language.Resources.Language.Trend_DailyTrend;
            }
        }

        public static string MallWeeklyReportViewer_Tooltip_DailyTrend
        {
            get
            {
                return Language.Resources.Language.Tooltips_MallDailyTrend;
            }
        }

        public static string MallWeeklyReportViewer_WeeklyDataPerAreaTag
        {
            get
            {
                return Language.Resources.Language.Title_WeeklyDataPerAreaTag;
            }
        }

        /// <summary>
        /// The resource name drops "DataPer", becoming Tooltips_MallWeeklyAreaTag, so searching the
        /// resources for the property's full suffix will not find it.
        /// </summary>
        public static string MallWeeklyReportViewer_Tooltip_WeeklyDataPerAreaTag
        {
            get
            {
                return Language.Resources.Language.Tooltips_MallWeeklyAreaTag;
            }
        }

        public static string MallWeeklyReportViewer_AreaTag
        {
            get
            {
                return Language.Resources.Language.Metrics_AreaTag;
            }
        }

        /// <summary>
        /// The Others_Counter entry also backs PathTrackingReportViewer_Counter. AllCounters reads
        /// a separate Others_AllCounters entry.
        /// </summary>
        public static string MallWeeklyReportViewer_Counter
        {
            get
            {
                return Language.Resources.Language.Others_Counter;
            }
        }
    }
}
