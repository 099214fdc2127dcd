/*
 * Exposes a set of report texts as read-only static string properties, each of which returns one
 * property of Language.Resources.Language unchanged. The class holds no fields. Every getter reads
 * its resource property again on each access, so a caller gets whatever that class returns at that
 * moment, and nothing is cached here. The properties do not depend on one another, so they can be
 * read in any order and need no setup call. Many of the same resource keys are also read by
 * CompanySalesConversionDailyReportViewer, so editing one of those shared entries changes the text
 * in both classes.
 */
using System.Web;
using Language.Resources;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static and stateless, so concurrent readers share nothing owned by this class. Each property
    /// name repeats the class name as a prefix, so a call reads as
    /// CompanyEffectivenessReport.CompanyEffectivenessReport_Branch. Renaming a property breaks its
    /// callers even though the text stays the same.
    /// </summary>
    public static class CompanyEffectivenessReport
    {
        /// <summary>
        /// Every property below follows this pattern: a getter with no setter that hands back the
        /// resource value as is. A null, an empty string or an exception from the resource getter
        /// reaches the caller untouched, because nothing here checks, catches or substitutes a
        /// value.
        /// </summary>
        public static string CompanyEffectivenessReport_Branch
        {
            // The full path is written out because the root namespace Language exists, as the
            // using directive shows. At the top level, the bare name Language binds to that
            // namespace before the imported class is considered, so Language.Others_Branch would
            // not compile.
            get { return Language.Resources.Language.Others_Branch; }
        }
        public static string CompanyEffectivenessReport_Apply
        {
            get { return Language.Resources.Language.Others_Apply; }
        }
        public static string CompanyEffectivenessReport_Region
        {
            get { return Language.Resources.Language.Others_Region; }
        }
        public static string CompanyEffectivenessReport_Options
        {
            get { return Language.Resources.Language.Others_Options; }
        }
        /// <summary>
        /// The resource key prefixes (Day_, Date_, Others_, Metrics_ and so on) group the keys in
        /// the resource class. The property name keeps only the part after the prefix, so look up
        /// the getter body to find the key that supplies the text.
        /// </summary>
        public static string CompanyEffectivenessReport_Last30Days
        {
            get { return Language.Resources.Language.Day_Last30Days; }
        }
        public static string CompanyEffectivenessReport_ThisMonth
        {
            get { return Language.Resources.Language.Date_ThisMonth; }
        }
        public static string CompanyEffectivenessReport_LastMonth
        {
            get { return Language.Resources.Language.Date_LastMonth; }
        }
        public static string CompanyEffectivenessReport_Custom
        {
            get { return Language.Resources.Language.Others_Custom; }
        }
        /// <summary>
        /// Others_to1 and Others_To (read by CompanyEffectivenessReport_To below) are separate
        /// keys. Changing one does not change the other.
        /// </summary>
        public static string CompanyEffectivenessReport_to1
        {
            get { return Language.Resources.Language.Others_to1; }
        }
        public static string CompanyEffectivenessReport_CampaignPeriod
        {
            get { return Language.Resources.Language.Message_CampaignPeriod; }
        }
        public static string CompanyEffectivenessReport_Email
        {
            get { return Language.Resources.Language.Others_Email; }
        }
        /// <summary>
        /// This is the metric label. The tooltip for the same metric comes from a different key,
        /// read by CompanyEffectivenessReport_TurnInRateTooltip further down.
        /// </summary>
        public static string CompanyEffectivenessReport_TurnInRate
        {
            get { return Language.Resources.Language.Metrics_TurnInRate; }
        }
        public static string CompanyEffectivenessReport_End
        {
            get { return Language.Resources.Language.Others_End; }
        }
        public static string CompanyEffectivenessReport_InvalidDateRange
        {
            get { return Language.Resources.Language.ErrorMessage_InvalidDateRange; }
        }
        public static string CompanyEffectivenessReport_Subjectcannotbeempty
        {
            get { return Language.Resources.Language.ErrorMessage_Subjectcannotbeempty; }
        }
        public static string CompanyEffectivenessReport_SentFailed
        {
            get { return Language.Resources.Language.ErrorMessage_SentFailed; }
        }
        public static string CompanyEffectivenessReport_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }
        public static string CompanyEffectivenessReport_Messagenotsent
        {
            get { return Language.Resources.Language.ErrorMessage_Messagenotsent; }
        }
        /// <summary>
        /// The Formula_ properties only return descriptive text. No visitor, traffic or transaction
        /// figures are computed in this class, so changing the wording of a formula has no effect
        /// on any calculation.
        /// </summary>
        public static string CompanyEffectivenessReport_Formula_NumberOfNewVisitorsDivideByTotalNumberOfWifiDevices
        {
            get { return Language.Resources.Language.Formula_NumberOfNewVisitorsDivideByTotalNumberOfWifiDevices; }
        }
        public static string CompanyEffectivenessReport_mins
        {
            get { return Language.Resources.Language.Others_mins; }
        }
        public static string CompanyEffectivenessReport_NoofVisitor
        {
            get { return Language.Resources.Language.Metrics_NoofVisitor; }
        }
        public static string CompanyEffectivenessReport_AfterCampaign
        {
            get { return Language.Resources.Language.Message_AfterCampaign; }
        }
        /// <summary>
        /// Three report-title texts come from three different keys:
        /// ReportName_CampaignEffectivenessReport here, ReportName_MarketingEffectivenessReports
        /// below, and Title_CompanyMarketingEffectivenessReports near the end. They are not
        /// interchangeable.
        /// </summary>
        public static string CompanyEffectivenessReport_CampaignEffectivenessReport
        {
            get { return Language.Resources.Language.ReportName_CampaignEffectivenessReport; }
        }
        public static string CompanyEffectivenessReport_BeforeCampaign
        {
            get { return Language.Resources.Language.Message_BeforeCampaign; }
        }
        public static string CompanyEffectivenessReport_Features
        {
            get { return Language.Resources.Language.Others_Features; }
        }
        public static string CompanyEffectivenessReport_AveragehourlyvisitorsSaturdayandSunday
        {
            get { return Language.Resources.Language.Tooltips_AveragehourlyvisitorsSaturdayandSunday; }
        }
        public static string CompanyEffectivenessReport_DateFormatRequired
        {
            get { return Language.Resources.Language.Message_DateFormatRequired; }
        }
        public static string CompanyEffectivenessReport_AddScheduledTT
        {
            get { return Language.Resources.Language.Tooltips_AddScheduledTT; }
        }
        public static string CompanyEffectivenessReport_ExportMethod
        {
            get { return Language.Resources.Language.Message_ExportMethod; }
        }
        public static string CompanyEffectivenessReport_DailyTrend
        {
            get { return Language.Resources.Language.Trend_DailyTrend; }
        }
        public static string CompanyEffectivenessReport_ReturningCustomer
        {
            get { return Language.Resources.Language.Metrics_ReturningCustomer; }
        }
        public static string CompanyEffectivenessReport_Emailaddressisempty
        {
            get { return Language.Resources.Language.ErrorMessage_Emailaddressisempty; }
        }
        public static string CompanyEffectivenessReport_Body
        {
            get { return Language.Resources.Language.Others_Body; }
        }
        public static string CompanyEffectivenessReport_SalesConversion
        {
            get { return Language.Resources.Language.Metrics_SalesConversion; }
        }
        public static string CompanyEffectivenessReport_AverageVisitDuration
        {
            get { return Language.Resources.Language.Metrics_AverageVisitDuration; }
        }
        public static string CompanyEffectivenessReport_Week
        {
            get { return Language.Resources.Language.Others_Week; }
        }
        /// <summary>
        /// The property name is plural but the key it reads is Others_Change. The key alone decides
        /// the text, so keep the key if the property is renamed.
        /// </summary>
        public static string CompanyEffectivenessReport_Changes
        {
            get { return Language.Resources.Language.Others_Change; }
        }
        public static string CompanyEffectivenessReport_PDF
        {
            get { return Language.Resources.Language.Others_PDF; }
        }
        public static string CompanyEffectivenessReport_MarketingEffectivenessReports
        {
            get { return Language.Resources.Language.ReportName_MarketingEffectivenessReports; }
        }
        /// <summary>
        /// This is another text-only formula label. Its name describes a ratio, but no ratio is
        /// evaluated here.
        /// </summary>
        public static string CompanyEffectivenessReport_Formula_TotalInDivideByOutsideTrafficWithinOperatingHourPlusTotalIn
        {
            get { return Language.Resources.Language.Formula_TotalInDivideByOutsideTrafficWithinOperatingHourPlusTotalIn; }
        }
        public static string CompanyEffectivenessReport_OutsideTraffic
        {
            get { return Language.Resources.Language.Metrics_OutsideTraffic; }
        }
        public static string CompanyEffectivenessReport_Company
        {
            get { return Language.Resources.Language.Others_Company; }
        }
        public static string CompanyEffectivenessReport_To
        {
            get { return Language.Resources.Language.Others_To; }
        }
        public static string CompanyEffectivenessReport_EmailSent
        {
            get { return Language.Resources.Language.Message_EmailSent; }
        }
        public static string CompanyEffectivenessReport_Subject
        {
            get { return Language.Resources.Language.Others_Subject; }
        }
        public static string CompanyEffectivenessReport_Formula_TimeInMinusTimeOut
        {
            get { return Language.Resources.Language.Formula_TimeInMinusTimeOut; }
        }
        public static string CompanyEffectivenessReport_Generate
        {
            get { return Language.Resources.Language.Others_Generate; }
        }
        public static string CompanyEffectivenessReport_Start
        {
            get { return Language.Resources.Language.Others_Start; }
        }
        public static string CompanyEffectivenessReport_ReportPeriod
        {
            get { return Language.Resources.Language.Message_ReportPeriod; }
        }
        public static string CompanyEffectivenessReport_SalesVolume
        {
            get { return Language.Resources.Language.Metrics_SalesVolume; }
        }
        /// <summary>
        /// This only supplies the message text. No date range is measured or shortened by this
        /// class, so the 30-day figure in the name is not enforced here.
        /// </summary>
        public static string CompanyEffectivenessReport_Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod
        {
            get { return Language.Resources.Language.Selectedreportdaterangeistoolongtoviewinreport_Autoadjustedto30daysperiod; }
        }
        public static string CompanyEffectivenessReport_Export
        {
            get { return Language.Resources.Language.Others_Export; }
        }
        /// <summary>
        /// This key is also read by
        /// CompanySalesConversionDailyReportViewer_Nodataduetocounteroffline, so both report views
        /// show the same offline text.
        /// </summary>
        public static string CompanyEffectivenessReport_Nodataduetocounteroffline
        {
            get { return Language.Resources.Language.ErrorMessage_Nodataduetocounteroffline; }
        }
        public static string CompanyEffectivenessReport_VisitorCount
        {
            get { return Language.Resources.Language.Metrics_VisitorCount; }
        }
        public static string CompanyEffectivenessReport_Reportformarketingmanagertoevaluatetheeffectivenesspreandpostmarketingevent
        {
            get { return Language.Resources.Language.Tooltips_Reportformarketingmanagertoevaluatetheeffectivenesspreandpostmarketingevent; }
        }
        public static string CompanyEffectivenessReport_VisitorCountandOutsideTraffic
        {
            get { return Language.Resources.Language.Metrics_VisitorCountandOutsideTraffic; }
        }
        public static string CompanyEffectivenessReport_VisitDuration
        {
            get { return Language.Resources.Language.Metrics_VisitDuration; }
        }
        public static string CompanyEffectivenessReport_Formula_NumberOfTransactionsDivideByNumberOfInVisitors
        {
            get { return Language.Resources.Language.Formula_NumberOfTransactionsDivideByNumberOfInVisitors; }
        }
        public static string CompanyEffectivenessReport_ThisYearVisitor
        {
            get { return Language.Resources.Language.Metrics_ThisYearVisitor; }
        }
        public static string CompanyEffectivenessReport_Averageperday
        {
            get { return Language.Resources.Language.Message_Averageperday; }
        }
        public static string CompanyEffectivenessReport_SetuprecurringEmail
        {
            get { return Language.Resources.Language.Message_SetuprecurringEmail; }
        }
        public static string CompanyEffectivenessReport_DuringCampaign
        {
            get { return Language.Resources.Language.Message_DuringCampaign; }
        }
        public static string CompanyEffectivenessReport_Test
        {
            get { return Language.Resources.Language.Others_Test; }
        }
        public static string CompanyEffectivenessReport_LastYear
        {
            get { return Language.Resources.Language.Date_LastYear; }
        }
        public static string CompanyEffectivenessReport_ThisYear
        {
            get { return Language.Resources.Language.Date_ThisYear; }
        }
        /// <summary>
        /// The key read here, Message_MarkeingEffectiveness_ReportInstruction, is spelled
        /// differently from the property name. Copy the key exactly as it stands when moving or
        /// duplicating this getter.
        /// </summary>
        public static string CompanyEffectivenessReport_ReportTooltip
        {
            get { return Language.Resources.Language.Message_MarkeingEffectiveness_ReportInstruction; }
        }
        /// <summary>
        /// This getter reads Tooltips_ME_TurnInRate, which is separate from Metrics_TurnInRate read
        /// by CompanyEffectivenessReport_TurnInRate. Editing the tooltip resource leaves the metric
        /// label unchanged.
        /// </summary>
        public static string CompanyEffectivenessReport_TurnInRateTooltip
        {
            get { return Language.Resources.Language.Tooltips_ME_TurnInRate; }
        }
        public static string CompanyEffectivenessReport_VisitDurationTooltip
        {
            get { return Language.Resources.Language.Tooltips_VisitDuration; }
        }
        public static string CompanyEffectivenessReport_ReturningCustomerTooltip
        {
            get { return Language.Resources.Language.Tooltips_ReturningCustomer; }
        }
        /// <summary>
        /// This text comes from the Title_ category, unlike the two report names above, which come
        /// from ReportName_.
        /// </summary>
        public static string CompanyEffectivenessReport_CompanyMarketingEffectivenessReports
        {
            get { return Language.Resources.Language.Title_CompanyMarketingEffectivenessReports; }
        }
        public static string CompanyEffectivenessReport_GenerateComplete
        {
            get { return Language.Resources.Language.Message_GenerateComplete; }
        }
        public static string CompanyEffectivenessReport_GeneratePDF
        {
            get { return Language.Resources.Language.Others_GeneratePDF; }
        }
        /// <summary>
        /// This key is also read by CompanySalesConversionDailyReportViewer_AllRegionOrSite, so a
        /// change to it shows up in both classes.
        /// </summary>
        public static string CompanyEffectivenessReport_AllRegionOrSite
        {
            get { return Language.Resources.Language.Others_AllRegionOrSite; }
        }
    }
}
