/*
 * Supplies the display text for the store opening and closing time analysis report as read-only
 * static string properties. Each getter reads one member of Language.Resources.Language every time
 * it is called and keeps nothing, so the text always comes straight from that resource class.
 * Property names are StoreHourReport_ plus a label; the members they read mostly carry category
 * prefixes such as Day_, Others_, Tooltips_, Message_ and ErrorMessage_, and a property's label
 * does not always match its member's name. Shared members such as Others_Email and Others_Send are
 * read by the other report classes too, so editing their text affects those reports as well.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static and stateless; since every getter names its member directly, a resource member that
    /// is renamed or removed stops the build at the getter that uses it.
    /// </summary>
    public static class StoreHourReport
    {  
        public static string StoreHourReport_Email { get { return Language.Resources.Language.Others_Email; } }
        public static string StoreHourReport_Week { get { return Language.Resources.Language.Others_Week; } }
        /// <summary>
        /// Getters that would run long are split across two lines but still return a single member
        /// unchanged.
        /// </summary>
        public static string StoreHourReport_SuggestedTimeBasedOnBigDataAnalysis 
        { get { return Language.Resources.Language.Tooltips_SuggestedTimeBasedOnBigDataAnalysis; } }
        /// <summary>
        /// Full day names read Day_Monday through Day_Sunday and short forms read Day_Mon through
        /// Day_Sun, so each form is translated separately; neither set is declared in weekday
        /// order, so find a day by name rather than position.
        /// </summary>
        public static string StoreHourReport_Friday { get { return Language.Resources.Language.Day_Friday; } }
        public static string StoreHourReport_here { get { return Language.Resources.Language.Others_here; } }
        /// <summary>
        /// Reads Tooltips_WeekdaysAverageOT, the same member as StoreHourReport_WeekdaysAverageOT
        /// further down, so these two properties always return identical text and one edit changes
        /// both.
        /// </summary>
        public static string StoreHourReport_AveragenumberofpeoplepassingMondaytoFriday 
        { get { return Language.Resources.Language.Tooltips_WeekdaysAverageOT; } }
        public static string StoreHourReport_Day { get { return Language.Resources.Language.Day_Day; } }
        /// <summary>
        /// Weekdays reads Day_Weekdays but StoreHourReport_Weekends reads Date_Weekends, so the two
        /// labels live under different categories in the resources.
        /// </summary>
        public static string StoreHourReport_Weekdays { get { return Language.Resources.Language.Day_Weekdays; } }
        public static string StoreHourReport_Subjectcannotbeempty { get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; } }
        /// <summary>
        /// Unlike its weekday counterpart, this weekend tooltip reads a member named after the
        /// property.
        /// </summary>
        public static string StoreHourReport_AveragenumberofpeoplepassingSaturdayandSunday 
        { get { return Language.Resources.Language.Tooltips_AveragenumberofpeoplepassingSaturdayandSunday; } }
        public static string StoreHourReport_ExpectedIncreaseInFootfall { get { return Language.Resources.Language.Tooltips_ExpectedIncreaseInFootfall; } }
        public static string StoreHourReport_Wednesday { get { return Language.Resources.Language.Day_Wednesday; } }
        public static string StoreHourReport_Visitor { get { return Language.Resources.Language.Metrics_Visitor; } }
        public static string StoreHourReport_SentFailed { get { return Language.Resources.Language.ErrorMessage_SentFailed; } }
        public static string StoreHourReport_Mon { get { return Language.Resources.Language.Day_Mon; } }
        public static string StoreHourReport_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string StoreHourReport_Messagenotsent { get { return Language.Resources.Language.ErrorMessage_Messagenotsent; } }
        public static string StoreHourReport_Noinformationisavailable { get { return Language.Resources.Language.ErrorMessage_Noinformationisavailable; } }
        public static string StoreHourReport_Sat { get { return Language.Resources.Language.Day_Sat; } }
        public static string StoreHourReport_NoofVisitor { get { return Language.Resources.Language.Metrics_NoofVisitor; } }
        public static string StoreHourReport_OpeningTime { get { return Language.Resources.Language.Others_OpeningTime; } }
        public static string StoreHourReport_Sun { get { return Language.Resources.Language.Day_Sun; } }
        public static string StoreHourReport_Wed { get { return Language.Resources.Language.Day_Wed; } }
        /// <summary>
        /// CloseonWeekends and CloseonWeekdays read two separate Message_ members, so each wording
        /// can be changed without touching the other.
        /// </summary>
        public static string StoreHourReport_CloseonWeekends { get { return Language.Resources.Language.Message_CloseonWeekends; } }
        public static string StoreHourReport_Hour { get { return Language.Resources.Language.Time_Hour; } }
        public static string StoreHourReport_Finetunethecounteraccuracysetting { get { return Language.Resources.Language.Tooltips_Finetunethecounteraccuracysetting; } }
        public static string StoreHourReport_Emailwillbereceiveshortly { get { return Language.Resources.Language.Message_Emailwillbereceiveshortly; } }
        public static string StoreHourReport_CloseonWeekdays { get { return Language.Resources.Language.Message_CloseonWeekdays; } }
        public static string StoreHourReport_Tue { get { return Language.Resources.Language.Day_Tue; } }
        public static string StoreHourReport_Thursday { get { return Language.Resources.Language.Day_Thursday; } }
        public static string StoreHourReport_Send { get { return Language.Resources.Language.Others_Send; } }
        public static string StoreHourReport_Saturday { get { return Language.Resources.Language.Day_Saturday; } }
        public static string StoreHourReport_Emailaddressisempty { get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; } }
        public static string StoreHourReport_Body { get { return Language.Resources.Language.Others_Body; } }
        public static string StoreHourReport_Fri { get { return Language.Resources.Language.Day_Fri; } }
        public static string StoreHourReport_ClosingTime { get { return Language.Resources.Language.Others_ClosingTime; } }
        /// <summary>
        /// Reads a Tooltips_ member although the property name carries no Tooltip marker.
        /// </summary>
        public static string StoreHourReport_HelperCompanyTimeAnalysis { get { return Language.Resources.Language.Tooltips_HelperCompanyTimeAnalysis; } }
        public static string StoreHourReport_Thu { get { return Language.Resources.Language.Day_Thu; } }
        public static string StoreHourReport_Current { get { return Language.Resources.Language.Others_Current; } }
        public static string StoreHourReport_PDF { get { return Language.Resources.Language.Others_PDF; } }
        /// <summary>
        /// Reads Message_HourExtended; ExpectedSavedLabourHour reads a Message_ member while
        /// ExpectedIncreaseInFootfall reads a Tooltips_ member, so these labels sit in different
        /// categories.
        /// </summary>
        public static string StoreHourReport_HourExtended { get { return Language.Resources.Language.Message_HourExtended; } }
        public static string StoreHourReport_Sunday { get { return Language.Resources.Language.Day_Sunday; } }
        public static string StoreHourReport_StoreOpeningandClosingTimeAnalysis { get { return Language.Resources.Language.ReportName_StoreOpeningandClosingTimeAnalysis; } }
        public static string StoreHourReport_OutsideTraffic { get { return Language.Resources.Language.Metrics_OutsideTraffic; } }
        /// <summary>
        /// Others_To here and Others_to1 read by StoreHourReport_to1 are distinct members, so the
        /// two can be translated differently.
        /// </summary>
        public static string StoreHourReport_To { get { return Language.Resources.Language.Others_To; } }
        public static string StoreHourReport_Weekends { get { return Language.Resources.Language.Date_Weekends; } }
        public static string StoreHourReport_EmailSent { get { return Language.Resources.Language.Message_EmailSent; } }
        public static string StoreHourReport_Subject { get { return Language.Resources.Language.Others_Subject; } }
        public static string StoreHourReport_Generate { get { return Language.Resources.Language.Others_Generate; } }
        public static string StoreHourReport_ReportPeriod { get { return Language.Resources.Language.Others_ReportPeriod; } }
        public static string StoreHourReport_Suggested { get { return Language.Resources.Language.Others_Suggested; } }
        public static string StoreHourReport_Export { get { return Language.Resources.Language.Others_Export; } }
        public static string StoreHourReport_Monday { get { return Language.Resources.Language.Day_Monday; } }
        public static string StoreHourReport_ExpectedSavedLabourHour { get { return Language.Resources.Language.Message_ExpectedSavedLabourHour; } }
        public static string StoreHourReport_SetuprecurringEmail { get { return Language.Resources.Language.Message_SetuprecurringEmail; } }
        public static string StoreHourReport_Tuesday { get { return Language.Resources.Language.Day_Tuesday; } }
        public static string StoreHourReport_to1 { get { return Language.Resources.Language.Others_to1; } }
        public static string StoreHourReport_Test { get { return Language.Resources.Language.Others_Test; } }
        public static string StoreHourReport_WeekdaysAverageOT { get { return Language.Resources.Language.Tooltips_WeekdaysAverageOT; } }
        /// <summary>
        /// OffDay and NoDataDueToDayOff read separate Message_ members, while the offline and
        /// no-data notices below read ErrorMessage_ members.
        /// </summary>
        public static string StoreHourReport_OffDay { get { return Language.Resources.Language.Message_OffDay; } }
        public static string StoreHourReport_NoDataDueToDayOff { get { return Language.Resources.Language.Message_NoDataDueToDayOff; } }
        /// <summary>
        /// ErrorMessage_Nodataduetocounteroffline is the same member read by
        /// EffectivenessReport_Nodataduetocounteroffline, so both reports share the offline
        /// wording.
        /// </summary>
        public static string StoreHourReport_Nodataduetocounteroffline { get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; } }
        /// <summary>
        /// Reads ErrorMessage_ErrorReasonSalesConversion; this class has no sales conversion label
        /// of its own, only this error reason.
        /// </summary>
        public static string StoreHourReport_ErrorReasonSalesConversion { get { return Language.Resources.Language.ErrorMessage_ErrorReasonSalesConversion; } }
        public static string StoreHourReport_NoDataYet { get { return Language.Resources.Language.ErrorMessage_NoDataYet; } }
        /// <summary>
        /// The only getter in this class whose member has no category prefix, so it must be looked
        /// up by the bare name MallMonthlyDataErrorText.
        /// </summary>
        public static string StoreHourReport_MallMonthlyDataErrorText { get { return Language.Resources.Language.MallMonthlyDataErrorText; } }
        public static string StoreHourReport_GeneratePDF { get { return Language.Resources.Language.Others_GeneratePDF; } }
        /// <summary>
        /// ReportIsNotAvailable and Remain read Others_ members that neither of the other two
        /// report classes uses.
        /// </summary>
        public static string StoreHourReport_ReportIsNotAvailable {get { return Language.Resources.Language.Others_ReportIsNotAvailable; } }
        public static string StoreHourReport_Remain { get { return Language.Resources.Language.Others_Remain; } }
    }
}
