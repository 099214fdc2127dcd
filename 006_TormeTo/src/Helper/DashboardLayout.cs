/*
 * Exposes the dashboard's confirmation prompts, download and progress text, dialog buttons and
 * dialog titles as static get-only properties. Each property forwards to one key of
 * Language.Resources.Language and reads it again on every access. Callers therefore get whatever
 * that resource property returns at the moment of reading. The class stores nothing, so the
 * properties are independent and can be read in any order.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// Static, so views can reach the text by name without creating an instance. Adding a string
    /// means adding another get-only property that points at an existing resource key.
    /// </summary>
    public static class DashboardLayout
    {
        public static string DashboardLayout_ConfirmationMessage { get { return Language.Resources.Language.Message_ConfirmationMessage; } }
        public static string DashboardLayout_DownloadReport { get { return Language.Resources.Language.Message_DownloadReport; } }
        public static string DashboardLayout_OrAddComments { get { return Language.Resources.Language.Message_OrAddComments; } }
        public static string DashboardLayout_CommentIsOnlyForPrintingPurposeAndWillNotBeSaved { get { return Language.Resources.Language.Message_CommentIsOnlyForPrintingPurposeAndWillNotBeSaved; } }
        public static string DashboardLayout_AddComment { get { return Language.Resources.Language.Message_AddComment; } }
        public static string DashboardLayout_Download { get { return Language.Resources.Language.Others_Download; } }
        public static string DashboardLayout_Cancel { get { return Language.Resources.Language.Others_Cancel; } }
        public static string DashboardLayout_Error { get { return Language.Resources.Language.Others_Error; } }
        public static string DashboardLayout_SomethingWentWrong { get { return Language.Resources.Language.Message_SomethingWentWrong; } }
        /// <summary>
        /// DashboardLayout_OK and DashboardLayout_Okay read two different keys, Others_OK and
        /// Others_Okay. Editing the text of one does not change the other.
        /// </summary>
        public static string DashboardLayout_OK { get { return Language.Resources.Language.Others_OK; } }
        public static string DashboardLayout_Info { get { return Language.Resources.Language.Others_Info; } }
        public static string DashboardLayout_Okay { get { return Language.Resources.Language.Others_Okay; } }
        public static string DashboardLayout_Yes { get { return Language.Resources.Language.Others_Yes; } }
        public static string DashboardLayout_No { get { return Language.Resources.Language.Others_No; } }
        public static string DashboardLayout_Warning { get { return Language.Resources.Language.Others_Warning; } }
        /// <summary>
        /// The member name mirrors the resource key name, but the text shown comes only from the
        /// resource. Renaming the property alone changes nothing on screen.
        /// </summary>
        public static string DashboardLayout_GeneratedByFensatixAnalyticsManagerV8 { get { return Language.Resources.Language.Message_GeneratedByFensatixAnalyticsManagerV8; } }
        public static string DashboardLayout_Downloading { get { return Language.Resources.Language.Message_Downloading; } }
        public static string DashboardLayout_Progress { get { return Language.Resources.Language.Others_Progress; } }
        public static string DashboardLayout_Completed { get { return Language.Resources.Language.Others_Completed; } }
        public static string DashboardLayout_Close { get { return Language.Resources.Language.Others_Close; } }

    }
}
