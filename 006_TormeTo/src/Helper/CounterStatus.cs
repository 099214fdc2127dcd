/*
 * Exposes the text for a counter status screen as static string properties, each of which forwards
 * to one member of Language.Resources.Language. The class holds no state and needs no setup. Every
 * getter reads its resource member again on each access, so callers get whatever that member
 * returns at that moment rather than a copy taken earlier. Property names all carry the
 * CounterStatus_ prefix, while the keys they map to come from several groups: Others_, Message_,
 * Tooltips_, ReportName_ and ErrorMessage_.
 */
using System.Web;

namespace TormeTo.Helper
{
    /// <summary>
    /// Static, so it is never instantiated; callers reference members as
    /// CounterStatus.CounterStatus_X.
    /// </summary>
    public static class CounterStatus
    {
        /// <summary>
        /// Reads Others_Followthe on every access; renaming or removing that resource member stops
        /// this getter from compiling, and the same holds for every property below.
        /// </summary>
        public static string CounterStatus_Followthe { get { return Language.Resources.Language.Others_Followthe; } }
        /// <summary>
        /// The heading comes from the ReportName_ group, so it shares its value with any other
        /// reader of ReportName_CounterStatus.
        /// </summary>
        public static string CounterStatus_CounterStatus { get { return Language.Resources.Language.ReportName_CounterStatus; } }
        /// <summary>
        /// Tooltip text for the LED light colour field, from the Tooltips_ group.
        /// </summary>
        public static string CounterStatus_FillInTheLEDLightColor { get { return Language.Resources.Language.Tooltips_FillInTheLEDLightColor; } }
        public static string CounterStatus_CounterCheckingForm { get { return Language.Resources.Language.Message_CounterCheckingForm; } }
        public static string CounterStatus_ToDiagnoseTheCounterIssue { get { return Language.Resources.Language.Message_ToDiagnoseTheCounterIssue; } }
        public static string CounterStatus_Online { get { return Language.Resources.Language.Others_Online; } }
        public static string CounterStatus_Offline { get { return Language.Resources.Language.Others_Offline; } }
        /// <summary>
        /// The four colour names Blue, Green, Yellow and Red each map one-to-one to the Others_ key
        /// with the same suffix.
        /// </summary>
        public static string CounterStatus_Blue { get { return Language.Resources.Language.Others_Blue; } }
        public static string CounterStatus_Green { get { return Language.Resources.Language.Others_Green; } }
        public static string CounterStatus_Yellow { get { return Language.Resources.Language.Others_Yellow; } }
        public static string CounterStatus_Red { get { return Language.Resources.Language.Others_Red; } }
        /// <summary>
        /// The property is spelled NotinUse and the key is spelled Message_NotInUse, so search for
        /// both spellings when tracing usages.
        /// </summary>
        public static string CounterStatus_NotinUse { get { return Language.Resources.Language.Message_NotInUse; } }
        public static string CounterStatus_Status { get { return Language.Resources.Language.Others_Status; } }
        public static string CounterStatus_BranchName { get { return Language.Resources.Language.Message_BranchName; } }
        public static string CounterStatus_CounterName { get { return Language.Resources.Language.Message_CounterName; } }
        public static string CounterStatus_Serial { get { return Language.Resources.Language.Others_Serial; } }
        public static string CounterStatus_Firmware { get { return Language.Resources.Language.Others_Firmware; } }
        public static string CounterStatus_CounterLED { get { return Language.Resources.Language.Message_CounterLED; } }
        public static string CounterStatus_Action { get { return Language.Resources.Language.Others_Action; } }
        public static string CounterStatus_Remarks { get { return Language.Resources.Language.Others_Remarks; } }
        public static string CounterStatus_ServerAddress { get { return Language.Resources.Language.Message_ServerAddress; } }
        /// <summary>
        /// This is the only error text in this class, and it comes from the ErrorMessage_ group.
        /// </summary>
        public static string CounterStatus_ServerError { get { return Language.Resources.Language.ErrorMessage_ServerError; } }
        public static string CounterStatus_Save { get { return Language.Resources.Language.Others_Save; } }
        public static string CounterStatus_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string CounterStatus_AddComment { get { return Language.Resources.Language.Message_AddComment; } }
        /// <summary>
        /// The three action choices NoActionNeeded, FFCToAction and CustomerToAction each map to
        /// the Message_ key with the same suffix.
        /// </summary>
        public static string CounterStatus_NoActionNeeded { get { return Language.Resources.Language.Message_NoActionNeeded; } }
        public static string CounterStatus_FFCToAction { get { return Language.Resources.Language.Message_FFCToAction; } }
        public static string CounterStatus_CustomerToAction { get { return Language.Resources.Language.Message_CustomerToAction; } }
        public static string CounterStatus_LastHeartBeat { get { return Language.Resources.Language.Message_LastHeartBeat; } }
        public static string CounterStatus_SafeMode { get { return Language.Resources.Language.Message_SafeMode; } }
        public static string CounterStatus_Select { get { return Language.Resources.Language.Others_Select; } }
    }
}
