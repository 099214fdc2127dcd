/*
 * Supplies the data integrity report viewer's text as read-only static properties: weekday names,
 * metric labels, email prompts and errors, export buttons and period captions. Each property
 * returns one entry of Language.Resources.Language. The class keeps no state and computes nothing.
 * Each read goes back to the resource getter and returns its value as it is, null included. The
 * members follow no grouping or order, so nothing can rely on their sequence.
 */
namespace TormeTo.Helper
{
	/// <summary>
	/// Uses the same DataIntegrityReportViewer_ prefix as CompanyDataIntegrityReport. Only Date
	/// appears in both classes, and both versions read Date_Date.
	/// </summary>
	public static class DataIntegrityReportViewer
	{
		/// <summary>
		/// The seven Day_ getters, Monday through Sunday, are scattered through the class in no
		/// calendar order. Code that needs weekday order must build it itself.
		/// </summary>
		public static string DataIntegrityReportViewer_Friday { get { return Language.Resources.Language.Day_Friday; } }

		/// <summary>
		/// Subjectcannotbeempty, Emailaddressisempty, SentFailed and Messagenotsent only return
		/// ErrorMessage_ texts. No subject, address or send result is checked here.
		/// </summary>
		public static string DataIntegrityReportViewer_Subjectcannotbeempty { get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; } }

		public static string DataIntegrityReportViewer_DailyReport { get { return Language.Resources.Language.ReportName_DailyReport; } }

		public static string DataIntegrityReportViewer_Wednesday { get { return Language.Resources.Language.Day_Wednesday; } }

		public static string DataIntegrityReportViewer_Visitor { get { return Language.Resources.Language.Metrics_Visitor; } }

		public static string DataIntegrityReportViewer_SentFailed { get { return Language.Resources.Language.ErrorMessage_SentFailed; } }

		public static string DataIntegrityReportViewer_Cancel { get { return Language.Resources.Language.Others_Cancel; } }

		public static string DataIntegrityReportViewer_Messagenotsent { get { return Language.Resources.Language.ErrorMessage_Messagenotsent; } }

		public static string DataIntegrityReportViewer_VisitorCounts { get { return Language.Resources.Language.Metrics_VisitorCounts; } }

		/// <summary>
		/// The property is named minutes in lower case, as it stands, and reads Time_minutes. Hour
		/// reads Time_Hour.
		/// </summary>
		public static string DataIntegrityReportViewer_minutes { get { return Language.Resources.Language.Time_minutes; } }

		public static string DataIntegrityReportViewer_NoofVisitor { get { return Language.Resources.Language.Metrics_NoofVisitor; } }

		public static string DataIntegrityReportViewer_Hour { get { return Language.Resources.Language.Time_Hour; } }

		public static string DataIntegrityReportViewer_LastWeek { get { return Language.Resources.Language.Date_LastWeek; } }

		public static string DataIntegrityReportViewer_Emailwillbereceiveshortly { get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; } }

		public static string DataIntegrityReportViewer_AllCounters { get { return Language.Resources.Language.Others_AllCounters; } }

		/// <summary>
		/// The property spells TurnInRatepercent and the key Metrics_TurnInRatePercent. Only the
		/// key in the getter decides the text.
		/// </summary>
		public static string DataIntegrityReportViewer_TurnInRatepercent { get { return Language.Resources.Language.Metrics_TurnInRatePercent; } }

		public static string DataIntegrityReportViewer_NoChanges { get { return Language.Resources.Language.Message_NoChanges; } }

		public static string DataIntegrityReportViewer_Thursday { get { return Language.Resources.Language.Day_Thursday; } }

		public static string DataIntegrityReportViewer_Send { get { return Language.Resources.Language.Others_Send; } }

		public static string DataIntegrityReportViewer_Saturday { get { return Language.Resources.Language.Day_Saturday; } }

		public static string DataIntegrityReportViewer_Emailaddressisempty { get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; } }

		public static string DataIntegrityReportViewer_Body { get { return Language.Resources.Language.Others_Body; } }

		public static string DataIntegrityReportViewer_SalesConversion { get { return Language.Resources.Language.Metrics_SalesConversion; } }

		public static string DataIntegrityReportViewer_Week { get { return Language.Resources.Language.Others_Week; } }

		public static string DataIntegrityReportViewer_PDF { get { return Language.Resources.Language.Others_PDF; } }

		public static string DataIntegrityReportViewer_Sunday { get { return Language.Resources.Language.Day_Sunday; } }

		public static string DataIntegrityReportViewer_OutsideTraffic { get { return Language.Resources.Language.Metrics_OutsideTraffic; } }

		public static string DataIntegrityReportViewer_To { get { return Language.Resources.Language.Others_To; } }

		public static string DataIntegrityReportViewer_EmailSent { get { return Language.Resources.Language.Message_EmailSent; } }

		public static string DataIntegrityReportViewer_Subject { get { return Language.Resources.Language.Others_Subject; } }

		public static string DataIntegrityReportViewer_TransactionQuantity { get { return Language.Resources.Language.Metrics_TransactionQuantity; } }

		public static string DataIntegrityReportViewer_Generate { get { return Language.Resources.Language.Others_Generate; } }

		public static string DataIntegrityReportViewer_Export { get { return Language.Resources.Language.Others_Export; } }

		public static string DataIntegrityReportViewer_Monday { get { return Language.Resources.Language.Day_Monday; } }

		public static string DataIntegrityReportViewer_Nodataduetocounteroffline { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }

		/// <summary>
		/// SetuprecurringEmail, Send, Cancel and the Subject, Body and To labels are static
		/// captions. None of them holds or checks any value entered for an email.
		/// </summary>
		public static string DataIntegrityReportViewer_SetuprecurringEmail { get { return Language.Resources.Language.Message_SetuprecurringEmail; } }

		public static string DataIntegrityReportViewer_Time { get { return Language.Resources.Language.Time_Time; } }

		public static string DataIntegrityReportViewer_Tuesday { get { return Language.Resources.Language.Day_Tuesday; } }

		/// <summary>
		/// to1 reads Others_to1, a separate key from Others_To read by To, so the two may return
		/// different text.
		/// </summary>
		public static string DataIntegrityReportViewer_to1 { get { return Language.Resources.Language.Others_to1; } }

		public static string DataIntegrityReportViewer_Test { get { return Language.Resources.Language.Others_Test; } }

		public static string DataIntegrityReportViewer_SiteLevel { get { return Language.Resources.Language.Others_SiteLevel; } }

		public static string DataIntegrityReportViewer_CounterLevel { get { return Language.Resources.Language.Others_CounterLevel; } }

		/// <summary>
		/// The day counts in these names (14, 120 and 7 here, 90 further down) exist only in the
		/// names and the resource text. Nothing here computes a date range from them, so a changed
		/// report period leaves these captions unchanged until the resource text is edited.
		/// </summary>
		public static string DataIntegrityReportViewer_SiteSummaryForTheLast14Days { get { return Language.Resources.Language.Message_SiteSummaryForTheLast14Days; } }

		public static string DataIntegrityReportViewer_SiteDetailForTheLast14Days { get { return Language.Resources.Language.Message_SiteDetailForTheLast14Days; } }

		public static string DataIntegrityReportViewer_SiteSummaryForTheLast120Days { get { return Language.Resources.Language.Message_SiteSummaryForTheLast120Days; } }

		public static string DataIntegrityReportViewer_SiteHourlyForTheLast7Days { get { return Language.Resources.Language.Message_SiteHourlyForTheLast7Days; } }

		/// <summary>
		/// GeneratePDF and GenerateCSV read their own keys. They are not built from Generate and
		/// PDF, so changing those two texts leaves these unchanged.
		/// </summary>
		public static string DataIntegrityReportViewer_GeneratePDF { get { return Language.Resources.Language.Others_GeneratePDF; } }

		public static string DataIntegrityReportViewer_GenerateCSV { get { return Language.Resources.Language.Others_GenerateCSV; } }

		public static string DataIntegrityReportViewer_Previous { get { return Language.Resources.Language.Others_Previous; } }

		public static string DataIntegrityReportViewer_Next { get { return Language.Resources.Language.Others_Next; } }

		public static string DataIntegrityReportViewer_OffDay { get { return Language.Resources.Language.Message_OffDay; } }

		public static string DataIntegrityReportViewer_CounterSerial { get { return Language.Resources.Language.Others_CounterSerial; } }

		public static string DataIntegrityReportViewer_LastVerifiedDate { get { return Language.Resources.Language.Others_LastVerifiedDate; } }

		/// <summary>
		/// The counter captions read Others_ keys, while the site captions above read Message_
		/// keys. Both groups need editing to reword all the period captions.
		/// </summary>
		public static string DataIntegrityReportViewer_CounterDailyForLast90Days { get { return Language.Resources.Language.Others_CounterDailyForLast90Days; } }

		public static string DataIntegrityReportViewer_NoDataAvailableForThisPeriod { get { return Language.Resources.Language.Message_NoDataAvailableForThisPeriod; } }

		public static string DataIntegrityReportViewer_CounterHourlyForLast7Days { get { return Language.Resources.Language.Others_CounterHourlyForLast7Days; } }

		public static string DataIntegrityReportViewer_CounterPowerLogHourlyForLast7Days { get { return Language.Resources.Language.Others_CounterPowerLogHourlyForLast7Days; } }

		public static string DataIntegrityReportViewer_CounterLiveViewPhotos { get { return Language.Resources.Language.Others_CounterLiveViewPhotos; } }

		public static string DataIntegrityReportViewer_LastVerifiedLiveView { get { return Language.Resources.Language.Others_LastVerifiedLiveView; } }

		/// <summary>
		/// Returns the same Date_Date text as CompanyDataIntegrityReport's Date property.
		/// </summary>
		public static string DataIntegrityReportViewer_Date { get { return Language.Resources.Language.Date_Date; } }

		/// <summary>
		/// NoOfVisitorIn and NoOfVisitorOut read Others_ keys. They are separate from the
		/// Metrics_VisitorIn and Metrics_VisitorOut texts used by the company report class.
		/// </summary>
		public static string DataIntegrityReportViewer_NoOfVisitorIn { get { return Language.Resources.Language.Others_NoOfVisitorIn; } }

		public static string DataIntegrityReportViewer_NoOfVisitorOut { get { return Language.Resources.Language.Others_NoOfVisitorOut; } }

		/// <summary>
		/// OnlineStatus reads Others_OnlineStatus. It returns only a heading text and does not look
		/// up or report any counter's status.
		/// </summary>
		public static string DataIntegrityReportViewer_OnlineStatus { get { return Language.Resources.Language.Others_OnlineStatus; } }
	}
}
