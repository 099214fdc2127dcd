/*
 * Supplies the text for the company-level data integrity report screen as read-only static
 * properties, and each one returns one entry of Language.Resources.Language. Nothing is stored or
 * computed: every read calls the resource getter again and passes its value through unchanged,
 * null included, and any exception it throws reaches the caller. The properties share no state and
 * need no call order. The class is static, so it has no instances. The name after the
 * DataIntegrityReportViewer_ prefix usually matches the resource key after its group prefix, but
 * not always, so find a renamed key by the key itself.
 */
namespace TormeTo.Helper
{
	/// <summary>
	/// The class name and its property prefix differ, so callers write
	/// CompanyDataIntegrityReport.DataIntegrityReportViewer_X. A property with the same name in
	/// DataIntegrityReportViewer is a separate member, told apart only by the class qualifier.
	/// </summary>
	public static class CompanyDataIntegrityReport
	{
		/// <summary>
		/// Report titles come from the ReportName_ group, while most labels come from Others_ or
		/// Message_. The group prefix is part of the key, so moving an entry to another group means
		/// editing this getter too.
		/// </summary>
		public static string DataIntegrityReportViewer_CompanyDataIntegrityReport { get { return Language.Resources.Language.ReportName_CompanyDataIntegrityReport; } }

		public static string DataIntegrityReportViewer_DataIntegrityReport { get { return Language.Resources.Language.ReportName_DataIntegrityReport; } }

		public static string DataIntegrityReportViewer_Counter { get { return Language.Resources.Language.Others_Counter; } }

		public static string DataIntegrityReportViewer_Branch { get { return Language.Resources.Language.Others_Branch; } }

		/// <summary>
		/// The property is spelled LastHeartbeat and the key Message_LastHeartBeat. The lookup uses
		/// only the key written in the getter, so the casing of the property name has no effect on
		/// the text returned.
		/// </summary>
		public static string DataIntegrityReportViewer_LastHeartbeat { get { return Language.Resources.Language.Message_LastHeartBeat; } }

		public static string DataIntegrityReportViewer_FFCFeedback { get { return Language.Resources.Language.Message_FFCFeedback; } }

		public static string DataIntegrityReportViewer_CustomerFeedback { get { return Language.Resources.Language.Message_CustomerFeedback; } }

		public static string DataIntegrityReportViewer_CompanySerial { get { return Language.Resources.Language.Message_CompanySerial; } }

		public static string DataIntegrityReportViewer_Serial { get { return Language.Resources.Language.Others_Serial; } }

		public static string DataIntegrityReportViewer_SiteName { get { return Language.Resources.Language.Message_SiteName; } }

		public static string DataIntegrityReportViewer_BranchCode { get { return Language.Resources.Language.Others_BranchCode; } }

		/// <summary>
		/// RetuningList keeps the same spelling in the property and the key. If the resource member
		/// is renamed, this getter stops compiling instead of quietly returning other text.
		/// </summary>
		public static string DataIntegrityReportViewer_RetuningList { get { return Language.Resources.Language.Message_RetuningList; } }

		public static string DataIntegrityReportViewer_TuningList { get { return Language.Resources.Language.Message_TuningList; } }

		public static string DataIntegrityReportViewer_AccuracyIssueList { get { return Language.Resources.Language.Message_AccuracyIssueList; } }

		public static string DataIntegrityReportViewer_OfflineList { get { return Language.Resources.Language.Message_OfflineList; } }

		/// <summary>
		/// From NotInUse through NetworkIssue come the status labels. Most have a Tooltip getter
		/// further down that reads the Tooltips_ group. A label and its tooltip are independent
		/// getters, so a new status needs both written for the pair to stay in step.
		/// </summary>
		public static string DataIntegrityReportViewer_NotInUse { get { return Language.Resources.Language.Message_NotInUse; } }

		public static string DataIntegrityReportViewer_FFCInvestigating { get { return Language.Resources.Language.Message_FFCInvestigating; } }

		public static string DataIntegrityReportViewer_DeviceIsWorking { get { return Language.Resources.Language.Message_DeviceIsWorking; } }

		public static string DataIntegrityReportViewer_RetuningInProgress { get { return Language.Resources.Language.Message_RetuningInProgress; } }

		/// <summary>
		/// Tuning reads Others_Tuning, while TuningInProgress and its tooltip read Message_ and
		/// Tooltips_ keys. The names are similar but the keys, and so the texts, are separate.
		/// </summary>
		public static string DataIntegrityReportViewer_Tuning { get { return Language.Resources.Language.Others_Tuning; } }

		public static string DataIntegrityReportViewer_SalesConversionIssue { get { return Language.Resources.Language.Message_SalesConversionIssue; } }

		public static string DataIntegrityReportViewer_MissingData { get { return Language.Resources.Language.Message_MissingData; } }

		public static string DataIntegrityReportViewer_NotAccurate { get { return Language.Resources.Language.Message_NotAccurate; } }

		public static string DataIntegrityReportViewer_CannotImproveFurther { get { return Language.Resources.Language.Message_CannotImproveFurther; } }

		public static string DataIntegrityReportViewer_CustomerToResolve { get { return Language.Resources.Language.Message_CustomerToResolve; } }

		public static string DataIntegrityReportViewer_SiteVisitRequired { get { return Language.Resources.Language.Message_SiteVisitRequired; } }

		public static string DataIntegrityReportViewer_AccuracyIssue { get { return Language.Resources.Language.Message_AccuracyIssue; } }

		public static string DataIntegrityReportViewer_PendingCustomerFeedback { get { return Language.Resources.Language.Message_PendingCustomerFeedback; } }

		public static string DataIntegrityReportViewer_DeviceCannotBootUp { get { return Language.Resources.Language.Message_DeviceCannotBootUp; } }

		/// <summary>
		/// CableIssue (singular) pairs with CableIssuesTooltip (plural), which reads
		/// Tooltips_CableIssues. NetworkIssue and SalesConversionIssue split the same way, so a
		/// rename has to search both spellings.
		/// </summary>
		public static string DataIntegrityReportViewer_CableIssue { get { return Language.Resources.Language.Message_CableIssue; } }

		public static string DataIntegrityReportViewer_NetworkIssue { get { return Language.Resources.Language.Message_NetworkIssue; } }

		public static string DataIntegrityReportViewer_Responsible { get { return Language.Resources.Language.Others_Responsible; } }

		public static string DataIntegrityReportViewer_NoLight { get { return Language.Resources.Language.Message_NoLight; } }

		/// <summary>
		/// Customer reads Others_Customer, a separate key from Message_CustomerFeedback and from
		/// the CustomerToResolve texts.
		/// </summary>
		public static string DataIntegrityReportViewer_Customer { get { return Language.Resources.Language.Others_Customer; } }

		public static string DataIntegrityReportViewer_Issues { get { return Language.Resources.Language.Others_Issues; } }

		public static string DataIntegrityReportViewer_Categories { get { return Language.Resources.Language.Others_Categories; } }

		public static string DataIntegrityReportViewer_NoofCounters { get { return Language.Resources.Language.Message_NoofCounters; } }

		public static string DataIntegrityReportViewer_TuningInProgress { get { return Language.Resources.Language.Message_TuningInProgress; } }

		public static string DataIntegrityReportViewer_Offline { get { return Language.Resources.Language.Others_Offline; } }

		public static string DataIntegrityReportViewer_CompanyLevelSummary { get { return Language.Resources.Language.Message_CompanyLevelSummary; } }

		public static string DataIntegrityReportViewer_DataAvailability { get { return Language.Resources.Language.Message_DataAvailability; } }

		public static string DataIntegrityReportViewer_AggregateData { get { return Language.Resources.Language.Message_AggregateData; } }

		public static string DataIntegrityReportViewer_NonAggregateData { get { return Language.Resources.Language.Message_NonAggregateData; } }

		/// <summary>
		/// Every getter from here through RetuningInProgressTooltip reads the Tooltips_ group. Each
		/// one's suffix names the status label it goes with.
		/// </summary>
		public static string DataIntegrityReportViewer_DeviceIsWorkingTooltip { get { return Language.Resources.Language.Tooltips_DeviceIsWorking; } }

		public static string DataIntegrityReportViewer_NetworkIssuesTooltip { get { return Language.Resources.Language.Tooltips_NetworkIssues; } }

		public static string DataIntegrityReportViewer_CableIssuesTooltip { get { return Language.Resources.Language.Tooltips_CableIssues; } }

		public static string DataIntegrityReportViewer_DeviceCannotBootUpTooltip { get { return Language.Resources.Language.Tooltips_DeviceCannotBootUp; } }

		public static string DataIntegrityReportViewer_NotInUseTooltip { get { return Language.Resources.Language.Tooltips_NotInUse; } }

		public static string DataIntegrityReportViewer_NoLightTooltip { get { return Language.Resources.Language.Tooltips_NoLight; } }

		public static string DataIntegrityReportViewer_PendingCustomerFeedbackTooltip { get { return Language.Resources.Language.Tooltips_PendingCustomerFeedback; } }

		public static string DataIntegrityReportViewer_CustomerToResolveTooltip { get { return Language.Resources.Language.Tooltips_CustomerToResolve; } }

		public static string DataIntegrityReportViewer_SiteVisitRequiredTooltip { get { return Language.Resources.Language.Tooltips_SiteVisitRequired; } }

		public static string DataIntegrityReportViewer_FFCInvestigatingTooltip { get { return Language.Resources.Language.Tooltips_FFCInvestigating; } }

		public static string DataIntegrityReportViewer_CannotImproveFurtherTooltip { get { return Language.Resources.Language.Tooltips_CannotImproveFurther; } }

		public static string DataIntegrityReportViewer_NotAccurateTooltip { get { return Language.Resources.Language.Tooltips_NotAccurate; } }

		public static string DataIntegrityReportViewer_MissingDataTooltip { get { return Language.Resources.Language.Tooltips_MissingData; } }

		public static string DataIntegrityReportViewer_SalesConversionIssuesTooltip { get { return Language.Resources.Language.Tooltips_SalesConversionIssues; } }

		public static string DataIntegrityReportViewer_TuningInProgressTooltip { get { return Language.Resources.Language.Tooltips_TuningInProgress; } }

		public static string DataIntegrityReportViewer_RetuningInProgressTooltip { get { return Language.Resources.Language.Tooltips_RetuningInProgress; } }

		/// <summary>
		/// PleaseSelectACompany and SelectACompany read two different Message_ keys, so the two
		/// prompts can show different wording.
		/// </summary>
		public static string DataIntegrityReportViewer_PleaseSelectACompany { get { return Language.Resources.Language.Message_PleaseSelectACompany; } }

		public static string DataIntegrityReportViewer_OK { get { return Language.Resources.Language.Others_OK; } }

		/// <summary>
		/// CounterStatus is a second report title from the ReportName_ group, next to the two at
		/// the top of the class.
		/// </summary>
		public static string DataIntegrityReportViewer_CounterStatus { get { return Language.Resources.Language.ReportName_CounterStatus; } }

		public static string DataIntegrityReportViewer_Company { get { return Language.Resources.Language.Others_Company; } }

		/// <summary>
		/// Reads Date_Date, the same key that
		/// DataIntegrityReportViewer.DataIntegrityReportViewer_Date reads, so both properties
		/// return identical text.
		/// </summary>
		public static string DataIntegrityReportViewer_Date { get { return Language.Resources.Language.Date_Date; } }

		public static string DataIntegrityReportViewer_Check { get { return Language.Resources.Language.Others_Check; } }

		public static string DataIntegrityReportViewer_DateTime { get { return Language.Resources.Language.Date_DateTime; } }

		/// <summary>
		/// VisitorIn and VisitorOut read Metrics_ keys. The NoOfVisitorIn and NoOfVisitorOut texts
		/// in DataIntegrityReportViewer come from separate Others_ keys.
		/// </summary>
		public static string DataIntegrityReportViewer_VisitorIn { get { return Language.Resources.Language.Metrics_VisitorIn; } }

		public static string DataIntegrityReportViewer_VisitorOut { get { return Language.Resources.Language.Metrics_VisitorOut; } }

		public static string DataIntegrityReportViewer_Aggregated { get { return Language.Resources.Language.Others_Aggregated; } }

		public static string DataIntegrityReportViewer_PowerLog { get { return Language.Resources.Language.Others_PowerLog; } }

		public static string DataIntegrityReportViewer_Server { get { return Language.Resources.Language.Others_Server; } }

		/// <summary>
		/// SelectAServer, SelectACompany and SelectASite are plain prompt texts. No selection is
		/// checked or stored here.
		/// </summary>
		public static string DataIntegrityReportViewer_SelectAServer { get { return Language.Resources.Language.Message_SelectAServer; } }

		public static string DataIntegrityReportViewer_SelectACompany { get { return Language.Resources.Language.Message_SelectACompany; } }

		public static string DataIntegrityReportViewer_Apply { get { return Language.Resources.Language.Others_Apply; } }

		public static string DataIntegrityReportViewer_SelectASite { get { return Language.Resources.Language.Message_SelectASite; } }

		/// <summary>
		/// NoCompanyFoundForSelectedServer, CompanysLoaded and FailedToRetrievedCompanyListTryAgain
		/// are result messages for loading a company list. They carry no count or server name, so
		/// any such detail has to be added by the caller.
		/// </summary>
		public static string DataIntegrityReportViewer_NoCompanyFoundForSelectedServer { get { return Language.Resources.Language.Message_NoCompanyFoundForSelectedServer; } }

		public static string DataIntegrityReportViewer_Information { get { return Language.Resources.Language.Others_Information; } }

		public static string DataIntegrityReportViewer_CompanysLoaded { get { return Language.Resources.Language.Message_CompanysLoaded; } }

		/// <summary>
		/// The property and key keep the spelling FailedToRetrievedCompanyListTryAgain as it
		/// stands. Editing either alone stops this getter from compiling.
		/// </summary>
		public static string DataIntegrityReportViewer_FailedToRetrievedCompanyListTryAgain { get { return Language.Resources.Language.Message_FailedToRetrievedCompanyListTryAgain; } }

		/// <summary>
		/// Failed reads Message_Failed from the Message_ group. The failure texts in
		/// DataIntegrityReportViewer read ErrorMessage_ keys, so the two classes draw failure
		/// wording from different groups.
		/// </summary>
		public static string DataIntegrityReportViewer_Failed { get { return Language.Resources.Language.Message_Failed; } }
	}
}
