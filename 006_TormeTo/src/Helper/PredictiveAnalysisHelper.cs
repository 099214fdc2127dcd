/*
 * Exposes localized display text for several report and verification-study screens as read-only
 * static string properties, with one static class per screen. Every getter reads a static member
 * of Language.Resources.Language each time it is called and stores nothing, so the classes hold no
 * state and need no setup or call order. Many properties in different classes, and a few within
 * one class, read the same resource member, so one resource entry often feeds several screens at
 * once. Each property name carries its class name as a prefix, so properties with the same suffix
 * in different classes still have different names.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.Helper;
using TormeTo.Models;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.Eventing.Reader;
using System.Net.Configuration;
using System.Reflection.Emit;
using System.Security.Cryptography;
using System.Windows.Media.Media3D;
using static log4net.Appender.RollingFileAppender;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.ToolTip;

namespace TormeTo.Helper
{
    /// <summary>
    /// Labels, weekday names, messages and button captions for the predictive analysis report
    /// screen. There is no backing field, so each read returns whatever the resource member yields
    /// at that moment rather than a value captured at startup.
    /// </summary>
    public static class PredictiveAnalysisReportViewerView
    {
        /// <summary>
        /// Reads Metrics_TransactionCount, a different member from the Metrics_TransactionQuantity
        /// read by TransactionQuantity below, so the two labels can show different text.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_TransactionCount { 
            get { return Language.Resources.Language.Metrics_TransactionCount; }
        }

        
        /// <summary>
        /// Reads Trend_DailyTrend; MallDailyReportViewer gets its daily trend heading from
        /// Title_DailyFootfallTrend instead, so the two screens' headings do not change together.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_DailyTrend { 
            get { return Language.Resources.Language.Trend_DailyTrend; }
        }

        
        /// <summary>
        /// Reads Others_Report, which is separate from the ReportName_ members behind DailyReport
        /// and PredictiveAnalysisReport in this class.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Report { 
            get { return Language.Resources.Language.Others_Report; }
        }

        
        /// <summary>
        /// The text comes from Message_SelectASite, not from a member with Branch in its name, so
        /// searching the resources for "Branch" will not find what this property shows.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_SelectBranch { 
            get { return Language.Resources.Language.Message_SelectASite; }
        }

        
        /// <summary>
        /// Others_Apply is also read by CounterDailyReportViewer_Apply, so editing that entry
        /// changes the caption on both screens.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Apply { 
            get { return Language.Resources.Language.Others_Apply; }
        }

        
        /// <summary>
        /// Others_Branch is read here and by the Branch properties of CounterDailyReportViewer,
        /// VerificationStudy and ViewVerifyStudyRemark, so one entry serves four screens.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Branch { 
            get { return Language.Resources.Language.Others_Branch; }
        }

        
        /// <summary>
        /// Message_SelectDay is shared with CounterDailyReportViewer_SelectDay;
        /// MallDailyReportViewer has no day-selection text.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_SelectDay { 
            get { return Language.Resources.Language.Message_SelectDay; }
        }

        
        /// <summary>
        /// Others_Options is shared with CounterDailyReportViewer_Options only.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Options { 
            get { return Language.Resources.Language.Others_Options; }
        }

        
        /// <summary>
        /// Same member as MallDailyReportViewer_Email and CounterDailyReportViewer_Email, so the
        /// Email caption always matches across the three report screens.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Email { 
            get { return Language.Resources.Language.Others_Email; }
        }

        
        /// <summary>
        /// Each of the seven weekday properties maps one day to its own Day_ member, and
        /// MallDailyReportViewer and CounterDailyReportViewer repeat the same seven mappings, so a
        /// weekday name changes on all three screens together. They are declared out of weekday
        /// order, which has no effect on lookup.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Friday { 
            get { return Language.Resources.Language.Day_Friday; }
        }

        
        /// <summary>
        /// One of this class's four ErrorMessage_ texts, alongside Emailaddressisempty, SentFailed
        /// and Messagenotsent; each reads its own member.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Subjectcannotbeempty { 
            get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; }
        }

        
        /// <summary>
        /// ReportName_DailyReport is read by the DailyReport property of all three report classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_DailyReport { 
            get { return Language.Resources.Language.ReportName_DailyReport; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Wednesday { 
            get { return Language.Resources.Language.Day_Wednesday; }
        }

        
        /// <summary>
        /// Visitor, VisitorCounts, NoofVisitor and PredictedNoOfVisitor each read a different
        /// Metrics_ member, so none of them falls back to another's text.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Visitor { 
            get { return Language.Resources.Language.Metrics_Visitor; }
        }

        
        /// <summary>
        /// Reads ErrorMessage_SentFailed, separate from Messagenotsent below even though both
        /// describe an unsent message.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_SentFailed { 
            get { return Language.Resources.Language.ErrorMessage_SentFailed; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Cancel { 
            get { return Language.Resources.Language.Others_Cancel; }
        }

        
        /// <summary>
        /// Reads ErrorMessage_Messagenotsent; a change to SentFailed's text does not reach this
        /// one.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Messagenotsent { 
            get { return Language.Resources.Language.ErrorMessage_Messagenotsent; }
        }

        
        public static string PredictiveAnalysisReportViewerView_VisitorCounts { 
            get { return Language.Resources.Language.Metrics_VisitorCounts; }
        }

        
        /// <summary>
        /// The member name is Time_minutes with a lowercase ending; C# identifiers are
        /// case-sensitive, so a resource member with another casing would not compile against this
        /// getter.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_minutes { 
            get { return Language.Resources.Language.Time_minutes; }
        }

        
        public static string PredictiveAnalysisReportViewerView_NoofVisitor { 
            get { return Language.Resources.Language.Metrics_NoofVisitor; }
        }

        
        /// <summary>
        /// Time_Hour and Time_Time, read by Hour and Time, are distinct members in the same Time_
        /// group.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Hour { 
            get { return Language.Resources.Language.Time_Hour; }
        }

        
        /// <summary>
        /// Reads from the Date_ group, while the Last14Days and Next14Days labels further down come
        /// from Others_.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_LastWeek { 
            get { return Language.Resources.Language.Date_LastWeek; }
        }

        
        /// <summary>
        /// Message_Emailwillbereceiveshortly is read by the same-named property in all three report
        /// classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Emailwillbereceiveshortly { 
            get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; }
        }

        
        /// <summary>
        /// Others_AllCounters is shared with the Mall and Counter classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_AllCounters { 
            get { return Language.Resources.Language.Others_AllCounters; }
        }

        
        /// <summary>
        /// The property ends in "percent" but the member is Metrics_TurnInRatePercent with a
        /// capital P; the two names are matched only by this getter, not by spelling.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_TurnInRatepercent { 
            get { return Language.Resources.Language.Metrics_TurnInRatePercent; }
        }

        
        /// <summary>
        /// Message_NoChanges appears in all three report classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_NoChanges { 
            get { return Language.Resources.Language.Message_NoChanges; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Thursday { 
            get { return Language.Resources.Language.Day_Thursday; }
        }

        
        /// <summary>
        /// Send, Test and Generate read three separate Others_ members, so their captions can be
        /// set independently.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Send { 
            get { return Language.Resources.Language.Others_Send; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Saturday { 
            get { return Language.Resources.Language.Day_Saturday; }
        }

        
        /// <summary>
        /// Message_RetrievingResults is read only by this class.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_RetrievingResults { 
            get { return Language.Resources.Language.Message_RetrievingResults; }
        }

        
        /// <summary>
        /// Reads ErrorMessage_Emailaddressisempty, shared with the Mall and Counter classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Emailaddressisempty { 
            get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Body { 
            get { return Language.Resources.Language.Others_Body; }
        }

        
        /// <summary>
        /// Metrics_SalesConversion is shared with the Mall and Counter classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_SalesConversion { 
            get { return Language.Resources.Language.Metrics_SalesConversion; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Week { 
            get { return Language.Resources.Language.Others_Week; }
        }

        
        /// <summary>
        /// Others_PDF and the Others_GeneratePDF read by GeneratePDF are different members, so the
        /// short label and the button caption can differ.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_PDF { 
            get { return Language.Resources.Language.Others_PDF; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Sunday { 
            get { return Language.Resources.Language.Day_Sunday; }
        }

        
        /// <summary>
        /// Metrics_OutsideTraffic is read by the same-named property in all three report classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_OutsideTraffic { 
            get { return Language.Resources.Language.Metrics_OutsideTraffic; }
        }

        
        /// <summary>
        /// To reads Others_To and to1 reads Others_to1; these are two separate members, so the two
        /// properties can return different text despite the similar names.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_To { 
            get { return Language.Resources.Language.Others_To; }
        }

        
        /// <summary>
        /// Message_EmailSent is in the Message_ group, not the ErrorMessage_ group used by
        /// SentFailed.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_EmailSent { 
            get { return Language.Resources.Language.Message_EmailSent; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Subject { 
            get { return Language.Resources.Language.Others_Subject; }
        }

        
        /// <summary>
        /// Reads Metrics_TransactionQuantity, the counterpart of the Metrics_TransactionCount read
        /// at the top of the class.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_TransactionQuantity { 
            get { return Language.Resources.Language.Metrics_TransactionQuantity; }
        }

        
        /// <summary>
        /// Others_Generate is a plain caption; the format-specific captions GeneratePDF and
        /// GenerateCSV read their own members.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Generate { 
            get { return Language.Resources.Language.Others_Generate; }
        }

        
        /// <summary>
        /// Others_Export is shared with the Mall and Counter classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Export { 
            get { return Language.Resources.Language.Others_Export; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Monday { 
            get { return Language.Resources.Language.Day_Monday; }
        }

        
        /// <summary>
        /// ErrorMessage_Nodataduetocounteroffline is read by five properties in total: this one,
        /// plus NoDataYet and Nodataduetocounteroffline in both the Mall and Counter classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Nodataduetocounteroffline { 
            get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; }
        }

        
        /// <summary>
        /// Message_SetuprecurringEmail is shared with the Mall and Counter classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_SetuprecurringEmail { 
            get { return Language.Resources.Language.Message_SetuprecurringEmail; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Time { 
            get { return Language.Resources.Language.Time_Time; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Tuesday { 
            get { return Language.Resources.Language.Day_Tuesday; }
        }

        
        public static string PredictiveAnalysisReportViewerView_to1 { 
            get { return Language.Resources.Language.Others_to1; }
        }

        
        /// <summary>
        /// Others_Test appears in all three report classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Test { 
            get { return Language.Resources.Language.Others_Test; }
        }

        
        /// <summary>
        /// ReportName_PredictiveAnalysisReport is read only here; the Mall and Counter screens take
        /// their titles from Title_ members.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_PredictiveAnalysisReport { 
            get { return Language.Resources.Language.ReportName_PredictiveAnalysisReport; }
        }

        
        /// <summary>
        /// Last14Days and Next14Days return label text only; nothing in this class works out a date
        /// range.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Last14Days { 
            get { return Language.Resources.Language.Others_Last14Days; }
        }

        
        public static string PredictiveAnalysisReportViewerView_Next14Days { 
            get { return Language.Resources.Language.Others_Next14Days; }
        }

        
        /// <summary>
        /// The tooltip text comes from Tooltips_PredictiveAnalysisTitle, in the Tooltips_ group,
        /// not from a member named after this property.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_TitleTooltip { 
            get { return Language.Resources.Language.Tooltips_PredictiveAnalysisTitle; }
        }

        
        /// <summary>
        /// The "Msg" suffix appears only in the property name; the member read is
        /// Message_InsufficientData.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_InsufficientDataMsg { 
            get { return Language.Resources.Language.Message_InsufficientData; }
        }

        /// <summary>
        /// Message_GenerateComplete is read only by this class.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_GenerateComplete
        {
            get { return Language.Resources.Language.Message_GenerateComplete; }
        }

        /// <summary>
        /// Others_GeneratePDF is shared with the Mall and Counter classes.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_GeneratePDF
        {
            get { return Language.Resources.Language.Others_GeneratePDF; }
        }

        /// <summary>
        /// Others_GenerateCSV is shared with CounterDailyReportViewer only; MallDailyReportViewer
        /// has no CSV caption.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_GenerateCSV
        {
            get { return Language.Resources.Language.Others_GenerateCSV; }
        }
        /// <summary>
        /// Day_Day is a generic day label, separate from the seven weekday members in the same Day_
        /// group.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_Day
        {
            get { return Language.Resources.Language.Day_Day; }
        }
        /// <summary>
        /// Metrics_PredictedNoOfVisitor is distinct from the Metrics_NoofVisitor behind
        /// NoofVisitor, so predicted and actual counts are labelled separately.
        /// </summary>
        public static string PredictiveAnalysisReportViewerView_PredictedNoOfVisitor
        {
            get { return Language.Resources.Language.Metrics_PredictedNoOfVisitor;}
        }


    }

    /// <summary>
    /// Text for the mall daily report screen. It has no Options, Branch, SelectDay or Apply
    /// entries, unlike the other two report classes, and adds mall-specific Title_ headings with
    /// their tooltips.
    /// </summary>
    public static class MallDailyReportViewer
    {
        public static string MallDailyReportViewer_Email
        {
            get { return Language.Resources.Language.Others_Email; }
        }


        /// <summary>
        /// Reads the same member as MallDailyReportViewer_Nodataduetocounteroffline further down,
        /// so both always return identical text; pointing one at another member leaves the other
        /// unchanged.
        /// </summary>
        public static string MallDailyReportViewer_NoDataYet
        {
            get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; }
        }


        public static string MallDailyReportViewer_Friday
        {
            get { return Language.Resources.Language.Day_Friday; }
        }


        public static string MallDailyReportViewer_Subjectcannotbeempty
        {
            get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; }
        }


        /// <summary>
        /// ReportName_DailyReport is a different member from the Title_MallDailyReport read by
        /// MallDailyReport, so the generic and mall-specific titles are set separately.
        /// </summary>
        public static string MallDailyReportViewer_DailyReport
        {
            get { return Language.Resources.Language.ReportName_DailyReport; }
        }

        public static string MallDailyReportViewer_Wednesday
        {
            get { return Language.Resources.Language.Day_Wednesday; }
        }


        /// <summary>
        /// This class has Visitor, VisitorCounts, NoofVisitor and TotalVisitors, each on its own
        /// Metrics_ member; it has no predicted-visitor label.
        /// </summary>
        public static string MallDailyReportViewer_Visitor
        {
            get { return Language.Resources.Language.Metrics_Visitor; }
        }


        public static string MallDailyReportViewer_SentFailed
        {
            get { return Language.Resources.Language.ErrorMessage_SentFailed; }
        }


        public static string MallDailyReportViewer_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }


        public static string MallDailyReportViewer_Messagenotsent
        {
            get { return Language.Resources.Language.ErrorMessage_Messagenotsent; }
        }


        public static string MallDailyReportViewer_VisitorCounts
        {
            get { return Language.Resources.Language.Metrics_VisitorCounts; }
        }


        public static string MallDailyReportViewer_minutes
        {
            get { return Language.Resources.Language.Time_minutes; }
        }


        public static string MallDailyReportViewer_NoofVisitor
        {
            get { return Language.Resources.Language.Metrics_NoofVisitor; }
        }


        public static string MallDailyReportViewer_Hour
        {
            get { return Language.Resources.Language.Time_Hour; }
        }


        /// <summary>
        /// Shares Date_LastWeek with the other two report classes.
        /// </summary>
        public static string MallDailyReportViewer_LastWeek
        {
            get { return Language.Resources.Language.Date_LastWeek; }
        }


        public static string MallDailyReportViewer_Emailwillbereceiveshortly
        {
            get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; }
        }


        public static string MallDailyReportViewer_AllCounters
        {
            get { return Language.Resources.Language.Others_AllCounters; }
        }


        /// <summary>
        /// As in the predictive class, the getter pairs a lowercase "percent" property name with
        /// the Metrics_TurnInRatePercent member.
        /// </summary>
        public static string MallDailyReportViewer_TurnInRatepercent
        {
            get { return Language.Resources.Language.Metrics_TurnInRatePercent; }
        }


        public static string MallDailyReportViewer_NoChanges
        {
            get { return Language.Resources.Language.Message_NoChanges; }
        }


        public static string MallDailyReportViewer_Thursday
        {
            get { return Language.Resources.Language.Day_Thursday; }
        }



        public static string MallDailyReportViewer_Send
        {
            get { return Language.Resources.Language.Others_Send; }
        }


        public static string MallDailyReportViewer_Saturday
        {
            get { return Language.Resources.Language.Day_Saturday; }
        }

        public static string MallDailyReportViewer_Emailaddressisempty
        {
            get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; }
        }


        public static string MallDailyReportViewer_Body
        {
            get { return Language.Resources.Language.Others_Body; }
        }


        public static string MallDailyReportViewer_SalesConversion
        {
            get { return Language.Resources.Language.Metrics_SalesConversion; }
        }


        public static string MallDailyReportViewer_Week
        {
            get { return Language.Resources.Language.Others_Week; }
        }


        /// <summary>
        /// Others_PDF is separate from the Others_GeneratePDF read by GeneratePDF in this class.
        /// </summary>
        public static string MallDailyReportViewer_PDF
        {
            get { return Language.Resources.Language.Others_PDF; }
        }


        public static string MallDailyReportViewer_Sunday
        {
            get { return Language.Resources.Language.Day_Sunday; }
        }


        public static string MallDailyReportViewer_OutsideTraffic
        {
            get { return Language.Resources.Language.Metrics_OutsideTraffic; }
        }

        /// <summary>
        /// Like the predictive class, this class has both To (Others_To) and to1 (Others_to1),
        /// reading separate members.
        /// </summary>
        public static string MallDailyReportViewer_To
        {
            get { return Language.Resources.Language.Others_To; }
        }



        public static string MallDailyReportViewer_EmailSent
        {
            get { return Language.Resources.Language.Message_EmailSent; }
        }

        public static string MallDailyReportViewer_Subject
        {
            get { return Language.Resources.Language.Others_Subject; }
        }


        public static string MallDailyReportViewer_TransactionQuantity
        {
            get { return Language.Resources.Language.Metrics_TransactionQuantity; }
        }


        public static string MallDailyReportViewer_Generate
        {
            get { return Language.Resources.Language.Others_Generate; }
        }


        public static string MallDailyReportViewer_Export
        {
            get { return Language.Resources.Language.Others_Export; }
        }


        public static string MallDailyReportViewer_Monday
        {
            get { return Language.Resources.Language.Day_Monday; }
        }


        public static string MallDailyReportViewer_Nodataduetocounteroffline
        {
            get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; }
        }


        public static string MallDailyReportViewer_SetuprecurringEmail
        {
            get { return Language.Resources.Language.Message_SetuprecurringEmail; }
        }


        public static string MallDailyReportViewer_Time
        {
            get { return Language.Resources.Language.Time_Time; }
        }

        public static string MallDailyReportViewer_Tuesday
        {
            get { return Language.Resources.Language.Day_Tuesday; }
        }

        public static string MallDailyReportViewer_to1
        {
            get { return Language.Resources.Language.Others_to1; }
        }


        public static string MallDailyReportViewer_Test
        {
            get { return Language.Resources.Language.Others_Test; }
        }


        /// <summary>
        /// This is the first of the mall headings read from the Title_ group; each heading below
        /// reads its own Title_ member, so none shares text with another.
        /// </summary>
        public static string MallDailyReportViewer_ShoppingMallOverview
        {
            get { return Language.Resources.Language.Title_ShoppingMallOverview; }
        }


        public static string MallDailyReportViewer_TodaysHourlyFootfallTrend
        {
            get { return Language.Resources.Language.Title_TodaysHourlyFootfallTrend; }
        }



        /// <summary>
        /// Title_DailyFootfallTrend is separate from the Title_Last30DaysTrend used by
        /// Last30DaysTrend, even though both name daily trends.
        /// </summary>
        public static string MallDailyReportViewer_DailyFootfallTrend
        {
            get { return Language.Resources.Language.Title_DailyFootfallTrend; }
        }


        /// <summary>
        /// Corridor, zone, area and area-tag headings read four separate Title_ members.
        /// </summary>
        public static string MallDailyReportViewer_HourlyFootfallPerCorridor
        {
            get { return Language.Resources.Language.Title_HourlyFootfallPerCorridor; }
        }


        public static string MallDailyReportViewer_HourlyTrafficPerZone
        {
            get { return Language.Resources.Language.Title_HourlyTrafficPerZone; }
        }


        /// <summary>
        /// Metrics_TotalVisitors is separate from the Metrics_Visitor behind Visitor.
        /// </summary>
        public static string MallDailyReportViewer_TotalVisitors
        {
            get { return Language.Resources.Language.Metrics_TotalVisitors; }
        }


        public static string MallDailyReportViewer_VisitDuration
        {
            get { return Language.Resources.Language.Metrics_VisitDuration; }
        }

        public static string MallDailyReportViewer_ReturningCustomer
        {
            get { return Language.Resources.Language.Metrics_ReturningCustomer; }
        }


        /// <summary>
        /// The peak-hour label comes from the Others_ group rather than Time_.
        /// </summary>
        public static string MallDailyReportViewer_PeakHour
        {
            get { return Language.Resources.Language.Others_PeakHour; }
        }


        /// <summary>
        /// Date_Date is shared with VerificationStudy and ViewVerifyStudyRemark.
        /// </summary>
        public static string MallDailyReportViewer_Date
        {
            get { return Language.Resources.Language.Date_Date; }
        }


        public static string MallDailyReportViewer_HourlyFootfallPerArea
        {
            get { return Language.Resources.Language.Title_HourlyFootfallPerArea; }
        }


        /// <summary>
        /// This reads Message_NoDataDueToDayOff; it is a different member from the ErrorMessage_
        /// text behind NoDataYet, so the screen has two separate no-data messages.
        /// </summary>
        public static string MallDailyReportViewer_NoDataDueToDayOff
        {
            get { return Language.Resources.Language.Message_NoDataDueToDayOff; }
        }


        /// <summary>
        /// Title_MallDailyReport is read only here.
        /// </summary>
        public static string MallDailyReportViewer_MallDailyReport
        {
            get { return Language.Resources.Language.Title_MallDailyReport; }
        }


        public static string MallDailyReportViewer_GeneratePDF
        {
            get { return Language.Resources.Language.Others_GeneratePDF; }
        }


        /// <summary>
        /// Others_Next and Others_Previous are shared with CounterDailyReportViewer.
        /// </summary>
        public static string MallDailyReportViewer_Next
        {
            get { return Language.Resources.Language.Others_Next; }
        }


        public static string MallDailyReportViewer_Previous
        {
            get { return Language.Resources.Language.Others_Previous; }
        }

        /// <summary>
        /// Others_In and Others_Out are read by this class, VerificationStudy and
        /// ViewVerifyStudyRemark.
        /// </summary>
        public static string MallDailyReportViewer_In
        {
            get { return Language.Resources.Language.Others_In; }
        }
        public static string MallDailyReportViewer_Out
        {
            get { return Language.Resources.Language.Others_Out; }
        }

        /// <summary>
        /// Its tooltip is the Tooltips_MallDailyOverview read by Tooltips_MallDailyOverview below;
        /// the heading and the tooltip are separate members.
        /// </summary>
        public static string MallDailyReportViewer_DailyOverview
        {
            get { return Language.Resources.Language.Title_DailyOverview; }
        }


        /// <summary>
        /// Trend_HourlyTrend comes from the Trend_ group, and its tooltip pair reads
        /// Tooltips_MallHourlyTrend.
        /// </summary>
        public static string MallDailyReportViewer_HourlyTrend
        {
            get { return Language.Resources.Language.Trend_HourlyTrend; }
        }

        public static string MallDailyReportViewer_Tooltips_MallDailyOverview
        {
            get { return Language.Resources.Language.Tooltips_MallDailyOverview; }
        }

        public static string MallDailyReportViewer_Tooltips_MallHourlyTrend
        {
            get { return Language.Resources.Language.Tooltips_MallHourlyTrend; }
        }

        public static string MallDailyReportViewer_Last30DaysTrend
        {
            get { return Language.Resources.Language.Title_Last30DaysTrend; }
        }

        /// <summary>
        /// The tooltip for the 30-day heading reads Tooltips_MallDailyTrend, so the heading and
        /// tooltip are paired only through these property names, not through matching member names.
        /// </summary>
        public static string MallDailyReportViewer_Tooltips_Last30DaysTrend
        {
            get { return Language.Resources.Language.Tooltips_MallDailyTrend; }
        }

        public static string MallDailyReportViewer_HourlyDataPerAreaTag
        {
            get { return Language.Resources.Language.Title_HourlyDataPerAreaTag; }
        }

        /// <summary>
        /// Reads Tooltips_MallHourlyAreaTag, whose name differs from the Title_HourlyDataPerAreaTag
        /// heading it accompanies.
        /// </summary>
        public static string MallDailyReportViewer_Tooltips_HourlyDataPerAreaTag
        {
            get { return Language.Resources.Language.Tooltips_MallHourlyAreaTag; }
        }
    }

    /// <summary>
    /// Text for the counter daily report screen. It repeats most of the generic entries of the
    /// other report classes, adds selection captions and Excel, CSV and PDF export captions, and
    /// has per-camera labels such as CameraName, CompanySerial and Total.
    /// </summary>
    public static class CounterDailyReportViewer
    {
        public static string CounterDailyReportViewer_Options
        {
            get { return Language.Resources.Language.Others_Options; }
        }

        public static string CounterDailyReportViewer_SelectDay
        {
            get { return Language.Resources.Language.Message_SelectDay; }
        }

        public static string CounterDailyReportViewer_Branch
        {
            get { return Language.Resources.Language.Others_Branch; }
        }

        public static string CounterDailyReportViewer_AllCounters
        {
            get { return Language.Resources.Language.Others_AllCounters; }
        }

        public static string CounterDailyReportViewer_Apply
        {
            get { return Language.Resources.Language.Others_Apply; }
        }

        public static string CounterDailyReportViewer_Email
        {
            get { return Language.Resources.Language.Others_Email; }
        }


        /// <summary>
        /// Like the Mall class, NoDataYet and Nodataduetocounteroffline here read the same member
        /// and return identical text.
        /// </summary>
        public static string CounterDailyReportViewer_NoDataYet
        {
            get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; }
        }


        public static string CounterDailyReportViewer_Friday
        {
            get { return Language.Resources.Language.Day_Friday; }
        }


        public static string CounterDailyReportViewer_Subjectcannotbeempty
        {
            get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; }
        }


        public static string CounterDailyReportViewer_DailyReport
        {
            get { return Language.Resources.Language.ReportName_DailyReport; }
        }

        public static string CounterDailyReportViewer_Wednesday
        {
            get { return Language.Resources.Language.Day_Wednesday; }
        }


        public static string CounterDailyReportViewer_Visitor
        {
            get { return Language.Resources.Language.Metrics_Visitor; }
        }


        public static string CounterDailyReportViewer_SentFailed
        {
            get { return Language.Resources.Language.ErrorMessage_SentFailed; }
        }


        public static string CounterDailyReportViewer_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }


        public static string CounterDailyReportViewer_Messagenotsent
        {
            get { return Language.Resources.Language.ErrorMessage_Messagenotsent; }
        }


        public static string CounterDailyReportViewer_VisitorCounts
        {
            get { return Language.Resources.Language.Metrics_VisitorCounts; }
        }


        public static string CounterDailyReportViewer_minutes
        {
            get { return Language.Resources.Language.Time_minutes; }
        }


        public static string CounterDailyReportViewer_NoofVisitor
        {
            get { return Language.Resources.Language.Metrics_NoofVisitor; }
        }


        public static string CounterDailyReportViewer_Hour
        {
            get { return Language.Resources.Language.Time_Hour; }
        }


        public static string CounterDailyReportViewer_LastWeek
        {
            get { return Language.Resources.Language.Date_LastWeek; }
        }


        public static string CounterDailyReportViewer_Emailwillbereceiveshortly
        {
            get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; }
        }



        /// <summary>
        /// Same casing difference between property and member as in the other two report classes.
        /// </summary>
        public static string CounterDailyReportViewer_TurnInRatepercent
        {
            get { return Language.Resources.Language.Metrics_TurnInRatePercent; }
        }


        public static string CounterDailyReportViewer_NoChanges
        {
            get { return Language.Resources.Language.Message_NoChanges; }
        }


        public static string CounterDailyReportViewer_Thursday
        {
            get { return Language.Resources.Language.Day_Thursday; }
        }



        public static string CounterDailyReportViewer_Send
        {
            get { return Language.Resources.Language.Others_Send; }
        }


        public static string CounterDailyReportViewer_Saturday
        {
            get { return Language.Resources.Language.Day_Saturday; }
        }

        public static string CounterDailyReportViewer_Emailaddressisempty
        {
            get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; }
        }


        public static string CounterDailyReportViewer_Body
        {
            get { return Language.Resources.Language.Others_Body; }
        }


        public static string CounterDailyReportViewer_SalesConversion
        {
            get { return Language.Resources.Language.Metrics_SalesConversion; }
        }


        public static string CounterDailyReportViewer_Week
        {
            get { return Language.Resources.Language.Others_Week; }
        }


        public static string CounterDailyReportViewer_PDF
        {
            get { return Language.Resources.Language.Others_PDF; }
        }


        public static string CounterDailyReportViewer_Sunday
        {
            get { return Language.Resources.Language.Day_Sunday; }
        }


        public static string CounterDailyReportViewer_OutsideTraffic
        {
            get { return Language.Resources.Language.Metrics_OutsideTraffic; }
        }

        public static string CounterDailyReportViewer_To
        {
            get { return Language.Resources.Language.Others_To; }
        }



        public static string CounterDailyReportViewer_EmailSent
        {
            get { return Language.Resources.Language.Message_EmailSent; }
        }

        public static string CounterDailyReportViewer_Subject
        {
            get { return Language.Resources.Language.Others_Subject; }
        }


        public static string CounterDailyReportViewer_TransactionQuantity
        {
            get { return Language.Resources.Language.Metrics_TransactionQuantity; }
        }


        public static string CounterDailyReportViewer_Generate
        {
            get { return Language.Resources.Language.Others_Generate; }
        }


        public static string CounterDailyReportViewer_Export
        {
            get { return Language.Resources.Language.Others_Export; }
        }


        public static string CounterDailyReportViewer_Monday
        {
            get { return Language.Resources.Language.Day_Monday; }
        }


        public static string CounterDailyReportViewer_Nodataduetocounteroffline
        {
            get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; }
        }


        public static string CounterDailyReportViewer_SetuprecurringEmail
        {
            get { return Language.Resources.Language.Message_SetuprecurringEmail; }
        }


        public static string CounterDailyReportViewer_Time
        {
            get { return Language.Resources.Language.Time_Time; }
        }

        public static string CounterDailyReportViewer_Tuesday
        {
            get { return Language.Resources.Language.Day_Tuesday; }
        }

        public static string CounterDailyReportViewer_to1
        {
            get { return Language.Resources.Language.Others_to1; }
        }


        public static string CounterDailyReportViewer_Test
        {
            get { return Language.Resources.Language.Others_Test; }
        }


        /// <summary>
        /// Title_CounterDailyReport is read only here; DailyReport in this class still reads the
        /// shared ReportName_DailyReport.
        /// </summary>
        public static string CounterDailyReportViewer_CounterDailyReport
        {
            get { return Language.Resources.Language.Title_CounterDailyReport; }
        }


        /// <summary>
        /// CounterDailyReportViewer_GenerateExcel is the only property in the three report classes
        /// that reads Others_GenerateExcel.
        /// </summary>
        public static string CounterDailyReportViewer_GenerateExcel
        {
            get { return Language.Resources.Language.Others_GenerateExcel; }
        }


        public static string CounterDailyReportViewer_GenerateCSV
        {
            get { return Language.Resources.Language.Others_GenerateCSV; }
        }


        public static string CounterDailyReportViewer_GeneratePDF
        {
            get { return Language.Resources.Language.Others_GeneratePDF; }
        }


        public static string CounterDailyReportViewer_Next
        {
            get { return Language.Resources.Language.Others_Next; }
        }


        public static string CounterDailyReportViewer_Previous
        {
            get { return Language.Resources.Language.Others_Previous; }
        }


        /// <summary>
        /// Others_CameraName is separate from the Others_Camera and Others_CAM members used by the
        /// verification-study classes.
        /// </summary>
        public static string CounterDailyReportViewer_CameraName
        {
            get { return Language.Resources.Language.Others_CameraName; }
        }


        /// <summary>
        /// Message_CompanySerial is read only here.
        /// </summary>
        public static string CounterDailyReportViewer_CompanySerial
        {
            get { return Language.Resources.Language.Message_CompanySerial; }
        }


        public static string CounterDailyReportViewer_Total
        {
            get { return Language.Resources.Language.Others_Total; }
        }

        /// <summary>
        /// The property says Tooltip while the member is in the Tooltips_ group, and the member
        /// name refers to a mall counter daily report.
        /// </summary>
        public static string CounterDailyReportViewer_Tooltip_MallCounterDailyReport
        {
            get { return Language.Resources.Language.Tooltips_MallCounterDailyReport; }
        }
    }

    /// <summary>
    /// Text for the verification study screen: confirmation prompts, in/out counts, remarks and
    /// leave warnings. Several members are shared with ViewVerifyStudyRemark, so editing one of
    /// those entries changes both screens.
    /// </summary>
    public static class VerificationStudy
    {
        /// <summary>
        /// Others_Cancel is read here and by all three report classes.
        /// </summary>
        public static string VerificationStudy_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }

        /// <summary>
        /// Confirm, Confirmation and Confirmverificationstudy read three separate members, so each
        /// prompt is set on its own.
        /// </summary>
        public static string VerificationStudy_Confirm
        {
            get { return Language.Resources.Language.Others_Confirm; }
        }

        public static string VerificationStudy_Confirmation
        {
            get { return Language.Resources.Language.Others_Confirmation; }
        }

        public static string VerificationStudy_OverallComments
        {
            get { return Language.Resources.Language.Message_OverallComments; }
        }

        public static string VerificationStudy_Remarks
        {
            get { return Language.Resources.Language.Others_Remarks; }
        }

        /// <summary>
        /// Out and In read the Others_ members shared with the Mall class, while InCap and OutCap
        /// below read separate Message_ members.
        /// </summary>
        public static string VerificationStudy_Out
        {
            get { return Language.Resources.Language.Others_Out; }
        }

        public static string VerificationStudy_In
        {
            get { return Language.Resources.Language.Others_In; }
        }

        public static string VerificationStudy_Branch
        {
            get { return Language.Resources.Language.Others_Branch; }
        }

        public static string VerificationStudy_Time
        {
            get { return Language.Resources.Language.Time_Time; }
        }

        public static string VerificationStudy_Date
        {
            get { return Language.Resources.Language.Date_Date; }
        }

        /// <summary>
        /// Others_Duration is shared with ViewVerifyStudyRemark_Duration.
        /// </summary>
        public static string VerificationStudy_Duration
        {
            get { return Language.Resources.Language.Others_Duration; }
        }

        /// <summary>
        /// Message_ScheduleBy is shared with ViewVerifyStudyRemark_ScheduleBy.
        /// </summary>
        public static string VerificationStudy_ScheduleBy
        {
            get { return Language.Resources.Language.Message_ScheduleBy; }
        }


        public static string VerificationStudy_OK
        {
            get { return Language.Resources.Language.Others_OK; }
        }

        public static string VerificationStudy_Summary
        {
            get { return Language.Resources.Language.Others_Summary; }
        }

        /// <summary>
        /// Message_DemoAccount is read only by this class.
        /// </summary>
        public static string VerificationStudy_DemoAccount
        {
            get { return Language.Resources.Language.Message_DemoAccount; }
        }

        public static string VerificationStudy_Pleasecompleteeditingactionfirst
        {
            get { return Language.Resources.Language.Message_Pleasecompleteeditingactionfirst; }
        }

        public static string VerificationStudy_Yousureyouwanttoleave
        {
            get { return Language.Resources.Language.Messsage_Yousureyouwanttoleave; }
        }

        public static string VerificationStudy_Successful
        {
            get { return Language.Resources.Language.Others_Successful; }
        }

        /// <summary>
        /// Others_CAM is shared with ViewVerifyStudyRemark_CAM and is distinct from the
        /// Others_Camera that class reads for Camera.
        /// </summary>
        public static string VerificationStudy_CAM
        {
            get { return Language.Resources.Language.Others_CAM; }
        }


        /// <summary>
        /// TotalSystemCount, SystemCount, ManualCount and AccuracyCount each read their own
        /// Message_ member.
        /// </summary>
        public static string VerificationStudy_TotalSystemCount
        {
            get { return Language.Resources.Language.Message_TotalSystemCount; }
        }

        public static string VerificationStudy_InCap
        {
            get { return Language.Resources.Language.Message_InCap; }
        }

        public static string VerificationStudy_OutCap
        {
            get { return Language.Resources.Language.Message_OutCap; }
        }

        public static string VerificationStudy_SystemCount
        {
            get { return Language.Resources.Language.Message_SystemCount; }
        }

        public static string VerificationStudy_ManualCount
        {
            get { return Language.Resources.Language.Message_ManualCount; }
        }

        public static string VerificationStudy_AccuracyCount
        {
            get { return Language.Resources.Language.Message_AccuracyCount; }
        }
        /// <summary>
        /// Message_AllLogs is shared with ViewVerifyStudyRemark_AllLogs.
        /// </summary>
        public static string VerificationStudy_AllLogs
        {
            get { return Language.Resources.Language.Message_AllLogs; }
        }

        /// <summary>
        /// Message_AddRemarks is separate from the Others_Remarks behind Remarks.
        /// </summary>
        public static string VerificationStudy_AddRemarks
        {
            get { return Language.Resources.Language.Message_AddRemarks; }
        }

        public static string VerificationStudy_Confirmverificationstudy
        {
            get { return Language.Resources.Language.Message_Confirmverificationstudy; }
        }

        public static string VerificationStudy_Usearroworkeyboardtocontrol
        {
            get { return Language.Resources.Language.Message_Usearroworkeyboardtocontrol; }
        }

        /// <summary>
        /// CompleteVerificationStudy and VerificationStudy read separate Message_ members.
        /// </summary>
        public static string VerificationStudy_CompleteVerificationStudy
        {
            get { return Language.Resources.Language.Message_CompleteVerificationStudy; }
        }

        /// <summary>
        /// This heading reads Message_VerificationStudy, while
        /// ViewVerifyStudyRemark_VerificationStudy reads ReportName_VerificationStudy, so the two
        /// screens' headings are set independently.
        /// </summary>
        public static string VerificationStudy_VerificationStudy
        {
            get { return Language.Resources.Language.Message_VerificationStudy; }
        }
    }

    /// <summary>
    /// Text for the remark view of a verification study. It reads mostly the same members as
    /// VerificationStudy, plus Camera and SystemRecord, which only it uses.
    /// </summary>
    public static class ViewVerifyStudyRemark
    {
        public static string ViewVerifyStudyRemark_Branch
        {
            get { return Language.Resources.Language.Others_Branch; }
        }
        /// <summary>
        /// Others_Camera is separate from the Others_CAM read by CAM in this class.
        /// </summary>
        public static string ViewVerifyStudyRemark_Camera
        {
            get { return Language.Resources.Language.Others_Camera; }
        }
        public static string ViewVerifyStudyRemark_Time
        {
            get { return Language.Resources.Language.Time_Time; }
        }

        public static string ViewVerifyStudyRemark_Date
        {
            get { return Language.Resources.Language.Date_Date; }
        }

        public static string ViewVerifyStudyRemark_Remarks
        {
            get { return Language.Resources.Language.Others_Remarks; }
        }

        public static string ViewVerifyStudyRemark_In
        {
            get { return Language.Resources.Language.Others_In; }
        }

        public static string ViewVerifyStudyRemark_Out
        {
            get { return Language.Resources.Language.Others_Out; }
        }

        public static string ViewVerifyStudyRemark_Duration
        {
            get { return Language.Resources.Language.Others_Duration; }
        }

        public static string ViewVerifyStudyRemark_CAM
        {
            get { return Language.Resources.Language.Others_CAM; }
        }

        public static string ViewVerifyStudyRemark_ScheduleBy
        {
            get { return Language.Resources.Language.Message_ScheduleBy; }
        }

        public static string ViewVerifyStudyRemark_AllLogs
        {
            get { return Language.Resources.Language.Message_AllLogs; }
        }

        /// <summary>
        /// Message_OverallComments is shared with VerificationStudy_OverallComments.
        /// </summary>
        public static string ViewVerifyStudyRemark_OverallComments
        {
            get { return Language.Resources.Language.Message_OverallComments; }
        }

        /// <summary>
        /// Reads from the ReportName_ group, not the Message_ group that VerificationStudy uses for
        /// its own heading.
        /// </summary>
        public static string ViewVerifyStudyRemark_VerificationStudy
        {
            get { return Language.Resources.Language.ReportName_VerificationStudy; }
        }

        /// <summary>
        /// Others_SystemRecord is read only by this class.
        /// </summary>
        public static string ViewVerifyStudyRemark_SystemRecord
        {
            get { return Language.Resources.Language.Others_SystemRecord; }
        }
    }
}
