/*
 * Provides hover-text strings through static properties that read Language.Resources.Language on
 * every access and add nothing to the returned text.
 */
using System.Web;

namespace TormeTo.Helper
{
    public static class LanguageTooltips
    {
        public static string Tooltips_CompanyID => Language.Resources.Language.Tooltips_CompanyID;
        public static string Tooltips_CompanyCode => Language.Resources.Language.Tooltips_CompanyCode;
        public static string Tooltips_OfflineSince => Language.Resources.Language.Tooltips_OfflineSince;
        public static string Tooltips_CounterMarkedForReverification => Language.Resources.Language.Tooltips_CounterMarkedForReverification;
        public static string Tooltips_ClickViewCounterLiveViewScreenshot => Language.Resources.Language.Tooltips_ClickViewCounterLiveViewScreenshot;
        /// <summary>
        /// These two properties read mirror-image keys that differ in which party's feedback is
        /// filled and which is not. Swapping them compiles fine but shows the opposite tooltip.
        /// </summary>
        public static string Tooltips_CustomerFeedbackFilledFensaTixFeedbackNotFilled => Language.Resources.Language.Tooltips_CustomerFeedbackFilledFensaTixFeedbackNotFilled;
        public static string Tooltips_FensaTixFeedbackFilledCustomerFeedbackNotFilled => Language.Resources.Language.Tooltips_FensaTixFeedbackFilledCustomerFeedbackNotFilled;
        public static string Tooltips_OptionIsAlreadySelected => Language.Resources.Language.Tooltips_OptionIsAlreadySelected;
        /// <summary>
        /// This property returns wording only and performs no calculation, so the text it shows is
        /// not checked against any formula in code.
        /// </summary>
        public static string Tooltips_SalesConversionFormula => Language.Resources.Language.Tooltips_SalesConversionFormula;
        public static string Tooltips_ThisIsLocalDateTimeOfCountAnyVideoSchedulePassedThisTimeWillNotBeRecorded => Language.Resources.Language.Tooltips_ThisIsLocalDateTimeOfCountAnyVideoSchedulePassedThisTimeWillNotBeRecorded;


    }
}
