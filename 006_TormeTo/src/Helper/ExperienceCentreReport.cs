/*
 * Supplies the captions, section titles, metric labels, unit words and no-data messages for a
 * report on visitor, customer, queue, campaign and sales figures. Each static property forwards to
 * one key of Language.Resources.Language. Nothing is cached: every read goes back to the resource
 * property, so the text follows whatever that property yields when it is read. The properties
 * share no state and can be read in any order or not at all.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    /// <summary>
    /// Every member carries the ExperienceCentreReport_ prefix, while the resource keys use
    /// category prefixes such as Metrics_, Title_, Others_, Time_, ErrorMessage_, Message_ and
    /// Option_. The key therefore cannot be derived from the property name and has to be read from
    /// each getter.
    /// </summary>
    public static class ExperienceCentreReport
    {
        public static string ExperienceCentreReport_VisitorRate { get { return Language.Resources.Language.Metrics_VisitorRate; } }
        public static string ExperienceCentreReport_VisitorCount { get { return Language.Resources.Language.Metrics_VisitorCount; } }
        public static string ExperienceCentreReport_ReturningCustomer { get { return Language.Resources.Language.Metrics_ReturningCustomer; } }
        /// <summary>
        /// The key Time_mins is spelled with a lower-case m, and C# member names are
        /// case-sensitive, so the getter must keep that exact spelling to bind to the resource.
        /// </summary>
        public static string ExperienceCentreReport_Mins { get { return Language.Resources.Language.Time_mins; } }
        public static string ExperienceCentreReport_VisitDuration { get { return Language.Resources.Language.Metrics_VisitDuration; } }
        public static string ExperienceCentreReport_Location { get { return Language.Resources.Language.Others_Location; } }
        public static string ExperienceCentreReport_Week { get { return Language.Resources.Language.Others_Week; } }
        public static string ExperienceCentreReport_NoofVisitor { get { return Language.Resources.Language.Metrics_NoofVisitor; } }
        public static string ExperienceCentreReport_SalesConversion { get { return Language.Resources.Language.Metrics_SalesConversion; } }
        public static string ExperienceCentreReport_AreaCategory { get { return Language.Resources.Language.Others_AreaCategory; } }
        public static string ExperienceCentreReport_AvgVisitorCount { get { return Language.Resources.Language.Metrics_AvgVisitorCount; } }
        public static string ExperienceCentreReport_AvgVisitDuration { get { return Language.Resources.Language.Metrics_AvgVisitDuration; } }
        /// <summary>
        /// No-data messages come from the ErrorMessage_ group, kept apart from the metric labels.
        /// There is one message for each of five metrics: visitor rate, returning customer, new
        /// customer, visitor count and visit duration.
        /// </summary>
        public static string ExperienceCentreReport_NoVisitorRateData { get { return Language.Resources.Language.ErrorMessage_NoVisitorRateData; } }
        public static string ExperienceCentreReport_NewCustomer { get { return Language.Resources.Language.Metrics_NewCustomer; } }
        public static string ExperienceCentreReport_NoReturningCustomerData { get { return Language.Resources.Language.ErrorMessage_NoReturningCustomerData; } }
        public static string ExperienceCentreReport_AvgReturningCustomer { get { return Language.Resources.Language.Metrics_AvgReturningCustomer; } }
        public static string ExperienceCentreReport_NoNewCustomerData { get { return Language.Resources.Language.ErrorMessage_NoNewCustomerData; } }
        public static string ExperienceCentreReport_AvgNewCustomer { get { return Language.Resources.Language.Metrics_AvgNewCustomer; } }
        public static string ExperienceCentreReport_NoVisitorCountData { get { return Language.Resources.Language.ErrorMessage_NoVisitorCountData; } }
        public static string ExperienceCentreReport_NoVisitDurationData { get { return Language.Resources.Language.ErrorMessage_NoVisitDurationData; } }
        public static string ExperienceCentreReport_ExperienceCentre { get { return Language.Resources.Language.Title_ExperienceCentre; } }
        public static string ExperienceCentreReport_MonthlyReport { get { return Language.Resources.Language.Title_MonthlyReport; } }
        public static string ExperienceCentreReport_Options { get { return Language.Resources.Language.Others_Options; } }
        public static string ExperienceCentreReport_SelectMonth { get { return Language.Resources.Language.Message_SelectMonth; } }
        public static string ExperienceCentreReport_SelectReportDate { get { return Language.Resources.Language.Message_SelectReportDate; } }
        public static string ExperienceCentreReport_Apply { get { return Language.Resources.Language.Others_Apply; } }
        /// <summary>
        /// Title_ keys supply the section headings, kept separate from the Metrics_ keys that label
        /// individual values.
        /// </summary>
        public static string ExperienceCentreReport_OverallSiteSummary { get { return Language.Resources.Language.Title_OverallSiteSummary; } } 
        public static string ExperienceCentreReport_AreaSummary { get { return Language.Resources.Language.Title_AreaSummary; } }
        public static string ExperienceCentreReport_AreaCategoryAnalysis { get { return Language.Resources.Language.Title_AreaCategoryAnalysis; } }
        public static string ExperienceCentreReport_SiteTrendAnalysis { get { return Language.Resources.Language.Title_SiteTrendAnalysis; } }
        public static string ExperienceCentreReport_ByMonth { get { return Language.Resources.Language.Others_ByMonth; } } 
        public static string ExperienceCentreReport_TurnInRate { get { return Language.Resources.Language.Metrics_TurnInRate; } }
        public static string ExperienceCentreReport_SalesVolume { get { return Language.Resources.Language.Metrics_SalesVolume; } }
        /// <summary>
        /// The property name says NumberOfTransaction, while the key is Metrics_NumberofTransaction
        /// with a lower-case o. Both spellings must stay exactly as written for the getter to bind.
        /// </summary>
        public static string ExperienceCentreReport_NumberOfTransaction { get { return Language.Resources.Language.Metrics_NumberofTransaction; } }
        public static string ExperienceCentreReport_CampaignName { get { return Language.Resources.Language.Message_CampaignName; } }
        public static string ExperienceCentreReport_CampaignDuration { get { return Language.Resources.Language.Others_CampaignDuration; } }
        public static string ExperienceCentreReport_Sales { get { return Language.Resources.Language.Metrics_Sales; } }
        public static string ExperienceCentreReport_ReportPeriod { get { return Language.Resources.Language.Others_ReportPeriod; } }
        /// <summary>
        /// Only the word itself comes from the resource. Any dates or spacing placed around it are
        /// not part of this text.
        /// </summary>
        public static string ExperienceCentreReport_To { get { return Language.Resources.Language.Others_To; } }
        public static string ExperienceCentreReport_CampaignConfiguration { get { return Language.Resources.Language.Option_CampaignConfiguration; } }
        public static string ExperienceCentreReport_VisitorCountTarget { get { return Language.Resources.Language.Title_VisitorCountTarget; } }
        public static string ExperienceCentreReport_AvgQueueDuration { get { return Language.Resources.Language.Metrics_AvgQueueDuration; } }
        public static string ExperienceCentreReport_QueueDuration { get { return Language.Resources.Language.Metrics_QueueDuration; } }
        /// <summary>
        /// Returns only the seconds unit word, the counterpart of ExperienceCentreReport_Mins. The
        /// number it qualifies is not part of this string.
        /// </summary>
        public static string ExperienceCentreReport_Secs { get { return Language.Resources.Language.Time_Secs; } }
        public static string ExperienceCentreReport_ComparedPeriod { get { return Language.Resources.Language.Others_ComparedPeriod; } }
    }
}
