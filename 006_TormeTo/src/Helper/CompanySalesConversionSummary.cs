/*
 * Exposes the text of the sales conversion summary report as read-only static string properties.
 * Each property forwards to one property of Language.Resources.Language and adds nothing of its
 * own. No state is held, and no setup or call order is needed: every read evaluates the target
 * property again, so callers get whatever that class returns at the moment of the read. Several
 * keys here are also read by the other report helpers.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static, so it cannot be instantiated. Each member name is the class name, an underscore and
    /// a suffix. The key it reads instead carries a category prefix such as Others_, ErrorMessage_,
    /// Metrics_, Date_ or Message_.
    /// </summary>
    public static class CompanySalesConversionSummary
    {
        /// <summary>
        /// Reads the same key, Others_Note, as CompanyStoreHourReport_Note, so editing that
        /// resource text changes the note in both reports.
        /// </summary>
        public static string CompanySalesConversionSummary_Note { get => Language.Resources.Language.Others_Note; }
        /// <summary>
        /// No getter here has a fallback: whatever the lookup yields, null included, is passed
        /// straight to the caller.
        /// </summary>
        public static string CompanySalesConversionSummary_Salesdatahastobeprovidedinordertogeneratethisreport { get => Language.Resources.Language.ErrorMessage_Salesdatahastobeprovidedinordertogeneratethisreport; }
        public static string CompanySalesConversionSummary_Subjectcannotbeempty { get => Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; }
        public static string CompanySalesConversionSummary_SalesConversionbyWeek { get => Language.Resources.Language.Metrics_SalesConversionbyWeek; }
        public static string CompanySalesConversionSummary_Visitor { get => Language.Resources.Language.Metrics_Visitor; }
        public static string CompanySalesConversionSummary_SentFailed { get => Language.Resources.Language.ErrorMessage_SentFailed; }
        public static string CompanySalesConversionSummary_Cancel { get => Language.Resources.Language.Others_Cancel; }
        public static string CompanySalesConversionSummary_Messagenotsent { get => Language.Resources.Language.ErrorMessage_Messagenotsent; }
        public static string CompanySalesConversionSummary_StoreSalesConversion { get => Language.Resources.Language.Metrics_StoreSalesConversion; }
        /// <summary>
        /// ThisWeek and LastWeek read Date_ThisWeek and Date_LastWeek, the same keys
        /// StoreComparisonReport uses for its matching members.
        /// </summary>
        public static string CompanySalesConversionSummary_ThisWeek { get => Language.Resources.Language.Date_ThisWeek; }
        public static string CompanySalesConversionSummary_LastWeek { get => Language.Resources.Language.Date_LastWeek; }
        public static string CompanySalesConversionSummary_Emailwillbereceiveshortly { get => Language.Resources.Language.Message_Emailwillbereceiveshortly; }

        public static string CompanySalesConversionSummary_AverageexpectedincreaseinFootfall { get => Language.Resources.Language.Message_AverageexpectedincreaseinFootfall; }
        public static string CompanySalesConversionSummary_ReturningRate { get => Language.Resources.Language.Metrics_ReturningRate; }
        public static string CompanySalesConversionSummary_Send { get => Language.Resources.Language.Others_Send; }
        public static string CompanySalesConversionSummary_Emailaddressisempty { get => Language.Resources.Language.ErrorMessage_Emailaddressisempty; }
        public static string CompanySalesConversionSummary_Body { get => Language.Resources.Language.Others_Body; }
        public static string CompanySalesConversionSummary_Week { get => Language.Resources.Language.Others_Week; }
        /// <summary>
        /// Lasttwoweek and Lastweek1 read their own keys. Date_Lastweek1 is a different key from
        /// the Date_LastWeek read by LastWeek above, so the two members can hold different text.
        /// </summary>
        public static string CompanySalesConversionSummary_Lasttwoweek { get => Language.Resources.Language.Date_Lasttwoweek; }
        public static string CompanySalesConversionSummary_Lastweek1 { get => Language.Resources.Language.Date_Lastweek1; }
        public static string CompanySalesConversionSummary_PDF { get => Language.Resources.Language.Others_PDF; }
        public static string CompanySalesConversionSummary_Branches { get => Language.Resources.Language.Others_Branches; }
        /// <summary>
        /// To and to1 read two separate keys, Others_To and Others_to1, that differ in case and
        /// suffix. StoreComparisonReport reads the same pair, so pick the one whose resource text
        /// suits the place it is shown.
        /// </summary>
        public static string CompanySalesConversionSummary_To { get => Language.Resources.Language.Others_To; }
        public static string CompanySalesConversionSummary_AddComment { get => Language.Resources.Language.Message_AddComment; }
        public static string CompanySalesConversionSummary_EmailSent { get => Language.Resources.Language.Message_EmailSent; }
        public static string CompanySalesConversionSummary_Subject { get => Language.Resources.Language.Others_Subject; }
        public static string CompanySalesConversionSummary_Generate { get => Language.Resources.Language.Others_Generate; }
        public static string CompanySalesConversionSummary_ReportPeriod { get => Language.Resources.Language.Others_ReportPeriod; }
        /// <summary>
        /// A new member must name a key that exists as a property of Language.Resources.Language,
        /// or the getter will not compile. The member name itself can be anything.
        /// </summary>
        public static string CompanySalesConversionSummary_SalesVolume { get => Language.Resources.Language.Metrics_SalesVolume; }
        public static string CompanySalesConversionSummary_Export { get => Language.Resources.Language.Others_Export; }
        public static string CompanySalesConversionSummary_Nodataduetocounteroffline { get => Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; }
        public static string CompanySalesConversionSummary_Submit { get => Language.Resources.Language.Others_Submit; }
        public static string CompanySalesConversionSummary_SetuprecurringEmail { get => Language.Resources.Language.Message_SetuprecurringEmail; }
        /// <summary>
        /// Renaming a member breaks, at compile time, each caller that names it. Changing only the
        /// key it reads changes the text returned and leaves callers untouched.
        /// </summary>
        public static string CompanySalesConversionSummary_to1 { get => Language.Resources.Language.Others_to1; }
    }
}
