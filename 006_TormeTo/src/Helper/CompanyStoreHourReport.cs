/*
 * Supplies the text for the opening and closing time analysis reports as read-only static string
 * properties that forward, one to one, to properties of Language.Resources.Language. Nothing is
 * stored or cached: each read evaluates the target property again, so the class has no state, no
 * initialisation and no required call order. Several members share a key with the other report
 * helpers or with each other. A change to one resource text can therefore show up under more than
 * one name.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// The member name and the key name often differ in wording or spelling. Search by the key on
    /// the right of each getter when locating the resource text.
    /// </summary>
    public static class CompanyStoreHourReport
    {
        public static string CompanyStoreHourReport_To { get => Language.Resources.Language.Others_To; }
        public static string CompanyStoreHourReport_Email { get => Language.Resources.Language.Others_Email; }
        public static string CompanyStoreHourReport_Branch { get => Language.Resources.Language.Others_Branch; }
        /// <summary>
        /// Day names come from Day_ keys. The members are not in week order, and nothing here
        /// depends on their order, so new members can go anywhere in the class.
        /// </summary>
        public static string CompanyStoreHourReport_Friday { get => Language.Resources.Language.Day_Friday; }

        public static string CompanyStoreHourReport_Noinformationisavailableforthisreportduetothereason { get => Language.Resources.Language.ErrorMessage_Noinformationisavailableforthisreportduetothereason; }
        public static string CompanyStoreHourReport_here { get => Language.Resources.Language.Others_here; }
        public static string CompanyStoreHourReport_Note { get => Language.Resources.Language.Others_Note; }
        /// <summary>
        /// The member name speaks of a note, but it reads the tooltip key
        /// Tooltips_MissingOpprtunity. That key, spelled as written, decides the text, not the
        /// member name.
        /// </summary>
        public static string CompanyStoreHourReport_Note_MissingOpportunityisusedtorepresentextended { get => Language.Resources.Language.Tooltips_MissingOpprtunity; }

        public static string CompanyStoreHourReport_Subjectcannotbeempty { get => Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; }
        public static string CompanyStoreHourReport_Wednesday { get => Language.Resources.Language.Day_Wednesday; }
        public static string CompanyStoreHourReport_Storesforreducedhour { get => Language.Resources.Language.Message_Storesforreducedhour; }
        public static string CompanyStoreHourReport_SentFailed { get => Language.Resources.Language.ErrorMessage_SentFailed; }
        public static string CompanyStoreHourReport_ReducedHour { get => Language.Resources.Language.Message_ReducedHour; }
        public static string CompanyStoreHourReport_Cancel { get => Language.Resources.Language.Others_Cancel; }
        public static string CompanyStoreHourReport_Messagenotsent { get => Language.Resources.Language.ErrorMessage_Messagenotsent; }
        /// <summary>
        /// This member, OpeningandClosingTimeAnalysis and OpeningAndClosingTimeAnalysis read three
        /// separate keys, two with the ReportName_ prefix and one with Title_. Their texts can
        /// differ even though the member names are close.
        /// </summary>
        public static string CompanyStoreHourReport_CompanyOpeningandClosingTimeAnalysis { get => Language.Resources.Language.ReportName_CompanyOpeningandClosingTimeAnalysis; }

        public static string CompanyStoreHourReport_SuggestedExtendedHour { get => Language.Resources.Language.Message_SuggestedExtendedHour; }
        public static string CompanyStoreHourReport_Noinformationisavailable { get => Language.Resources.Language.ErrorMessage_Noinformationisavailable; }
        public static string CompanyStoreHourReport_OpeningandClosingTimeAnalysis { get => Language.Resources.Language.ReportName_OpeningandClosingTimeAnalysis; }
        public static string CompanyStoreHourReport_Nositeoperatinghourisset { get => Language.Resources.Language.ErrorMessage_Nositeoperatinghourisset; }
        /// <summary>
        /// hours reads Time_hours, while hour1 and HourLower both read Time_hour1. Those two
        /// members therefore give identical text.
        /// </summary>
        public static string CompanyStoreHourReport_hours { get => Language.Resources.Language.Time_hours; }
        public static string CompanyStoreHourReport_Storesforextendedhour { get => Language.Resources.Language.Message_Storesforextendedhour; }
        public static string CompanyStoreHourReport_hour1 { get => Language.Resources.Language.Time_hour1; }
        public static string CompanyStoreHourReport_OperatingHour { get => Language.Resources.Language.Others_OperatingHour; }
        public static string CompanyStoreHourReport_Rename { get => Language.Resources.Language.Others_Rename; }
        public static string CompanyStoreHourReport_Data { get => Language.Resources.Language.Others_Data; }
        public static string CompanyStoreHourReport_Verified { get => Language.Resources.Language.Others_Verified; }
        public static string CompanyStoreHourReport_DataImportNotSuccessful { get => Language.Resources.Language.ErrorMessage_DataImportNotSuccessful; }
        public static string CompanyStoreHourReport_Emailwillbereceiveshortly { get => Language.Resources.Language.Message_Emailwillbereceiveshortly; }
        public static string CompanyStoreHourReport_RevenuePerVistior { get => Language.Resources.Language.Metrics_RevenuePerVistior; }
        /// <summary>
        /// Only the message text is returned; nothing in this class checks the dates or time ranges
        /// the message refers to.
        /// </summary>
        public static string CompanyStoreHourReport_PleaseSelectThesametimerangeforallthe3date { get => Language.Resources.Language.ErrorMessage_PleaseSelectThesametimerangeforallthe3date; }
        public static string CompanyStoreHourReport_CentreCourt { get => Language.Resources.Language.Others_CentreCourt; }
        public static string CompanyStoreHourReport_Thursday { get => Language.Resources.Language.Day_Thursday; }
        public static string CompanyStoreHourReport_Send { get => Language.Resources.Language.Others_Send; }
        public static string CompanyStoreHourReport_Saturday { get => Language.Resources.Language.Day_Saturday; }
        public static string CompanyStoreHourReport_Emailaddressisempty { get => Language.Resources.Language.ErrorMessage_Emailaddressisempty; }
        public static string CompanyStoreHourReport_Body { get => Language.Resources.Language.Others_Body; }
        /// <summary>
        /// Like every member here, this returns whatever the Language class yields, null included,
        /// with no fallback text.
        /// </summary>
        public static string CompanyStoreHourReport_Nodataforthepast4weeks { get => Language.Resources.Language.ErrorMessage_Nodataforthepast4weeks; }
        public static string CompanyStoreHourReport_Theselecteddayisanoffday { get => Language.Resources.Language.Message_Theselecteddayisanoffday; }
        /// <summary>
        /// Tooltips_ keys are read by four members: this one, the missing opportunity note,
        /// forsettingoperatinghourofthisbranch and tosetthesiteoperatinghour.
        /// </summary>
        public static string CompanyStoreHourReport_HelperCompanyTimeAnalysis { get => Language.Resources.Language.Tooltips_HelperCompanyTimeAnalysis; }
        public static string CompanyStoreHourReport_PDF { get => Language.Resources.Language.Others_PDF; }
        public static string CompanyStoreHourReport_HourExtended { get => Language.Resources.Language.Message_HourExtended; }
        public static string CompanyStoreHourReport_Sunday { get => Language.Resources.Language.Day_Sunday; }
        public static string CompanyStoreHourReport_MissedOpportunity { get => Language.Resources.Language.Message_MissedOpportunity; }
        public static string CompanyStoreHourReport_Branches { get => Language.Resources.Language.Others_Branches; }
        public static string CompanyStoreHourReport_EmailSent { get => Language.Resources.Language.Message_EmailSent; }
        public static string CompanyStoreHourReport_Subject { get => Language.Resources.Language.Others_Subject; }
        public static string CompanyStoreHourReport_NonOperatingHour { get => Language.Resources.Language.Message_NonOperatingHour; }
        /// <summary>
        /// pleaseclick and here read separate keys, Message_pleaseclick and Others_here. This class
        /// returns each piece on its own and joins nothing.
        /// </summary>
        public static string CompanyStoreHourReport_pleaseclick { get => Language.Resources.Language.Message_pleaseclick; }
        public static string CompanyStoreHourReport_Generate { get => Language.Resources.Language.Others_Generate; }
        public static string CompanyStoreHourReport_Export { get => Language.Resources.Language.Others_Export; }
        public static string CompanyStoreHourReport_Monday { get => Language.Resources.Language.Day_Monday; }
        public static string CompanyStoreHourReport_ExpectedSavedLabourHour { get => Language.Resources.Language.Message_ExpectedSavedLabourHour; }
        public static string CompanyStoreHourReport_SetuprecurringEmail { get => Language.Resources.Language.Message_SetuprecurringEmail; }
        public static string CompanyStoreHourReport_Tuesday { get => Language.Resources.Language.Day_Tuesday; }
        public static string CompanyStoreHourReport_Messagehasbeensentsuccessfully { get => Language.Resources.Language.Message_Messagehasbeensentsuccessfully; }
        public static string CompanyStoreHourReport_forsettingoperatinghourofthisbranch { get => Language.Resources.Language.Tooltips_forsettingoperatinghourofthisbranch; }
        /// <summary>
        /// This member and Nositeoperatinghourisset read two different ErrorMessage_ keys, so the
        /// branch-level and site-level texts are kept apart.
        /// </summary>
        public static string CompanyStoreHourReport_Nooperatinghourissetfortheselectedbranch { get => Language.Resources.Language.ErrorMessage_Nooperatinghourissetfortheselectedbranch; }
        public static string CompanyStoreHourReport_tosetthesiteoperatinghour { get => Language.Resources.Language.Tooltips_tosetthesiteoperatinghour; }
        public static string CompanyStoreHourReport_AverageexpectedincreaseinFootfall { get => Language.Resources.Language.Message_AverageexpectedincreaseinFootfall; }
        public static string CompanyStoreHourReport_Totalexpectedsavedlabourhour { get => Language.Resources.Language.Message_Totalexpectedsavedlabourhour; }
        public static string CompanyStoreHourReport_ExpectedFootfall { get => Language.Resources.Language.Message_ExpectedFootfall; }
        /// <summary>
        /// GenerateComplete, GeneratePDF, Generate and Export read keys shared with
        /// StoreComparisonReport. When those resources change, the text changes in that report as
        /// well.
        /// </summary>
        public static string CompanyStoreHourReport_GenerateComplete { get => Language.Resources.Language.Message_GenerateComplete; }
        public static string CompanyStoreHourReport_GeneratePDF { get => Language.Resources.Language.Others_GeneratePDF; }
        public static string CompanyStoreHourReport_Day { get => Language.Resources.Language.Day_Day; }
        public static string CompanyStoreHourReport_OpeningAndClosingTimeAnalysis { get => Language.Resources.Language.Title_OpeningAndClosingTimeAnalysis; }
        public static string CompanyStoreHourReport_Remain { get => Language.Resources.Language.Others_Remain; }
        /// <summary>
        /// ReportIsNotAvailable reads an Others_ key. The Noinformationisavailable texts in this
        /// class read ErrorMessage_ keys instead.
        /// </summary>
        public static string CompanyStoreHourReport_ReportIsNotAvailable { get => Language.Resources.Language.Others_ReportIsNotAvailable; }
        public static string CompanyStoreHourReport_OffDay { get => Language.Resources.Language.Message_OffDay; }
        public static string CompanyStoreHourReport_Site_s { get => Language.Resources.Language.Others_Site_s; }
        /// <summary>
        /// Reads the same Time_hour1 key as hour1, so either member can be used and both track that
        /// single resource.
        /// </summary>
        public static string CompanyStoreHourReport_HourLower { get => Language.Resources.Language.Time_hour1; }

    }
}
