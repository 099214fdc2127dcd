/*
 * Gives the dashboard layout its dialog and comment-prompt texts through static getters. Each
 * getter forwards to one entry of the Language class in Language.Resources on every read. Nothing
 * is cached, so the returned text follows whatever that class supplies at call time.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    public static class DashboardLayoutTelerik
    {

        public static string DashboardLayoutTelerik_Info
        {
            get { return Language.Resources.Language.Others_Info; }
        }

        /// <summary>
        /// Okay and OK read two different keys, Others_Okay and Others_OK, so they can carry
        /// different wording. Check which member a dialog reads before changing either entry.
        /// </summary>
        public static string DashboardLayoutTelerik_Okay
        {
            get { return Language.Resources.Language.Others_Okay; }
        }

        /// <summary>
        /// Yes and No read the same entries as EditAreaConfiguration_Yes and
        /// EditAreaConfiguration_No.
        /// </summary>
        public static string DashboardLayoutTelerik_Yes
        {
            get { return Language.Resources.Language.Others_Yes; }
        }

        public static string DashboardLayoutTelerik_No
        {
            get { return Language.Resources.Language.Others_No; }
        }

        public static string DashboardLayoutTelerik_Warning
        {
            get { return Language.Resources.Language.Others_Warning; }
        }

        /// <summary>
        /// Others_Error is also read by EditAreaConfiguration_Error and KnowledgeCenter_Error.
        /// SomethingWentWrong below is a separate Message_ key.
        /// </summary>
        public static string DashboardLayoutTelerik_Error
        {
            get { return Language.Resources.Language.Others_Error; }
        }

        public static string DashboardLayoutTelerik_SomethingWentWrong
        {
            get { return Language.Resources.Language.Message_SomethingWentWrong; }
        }

        public static string DashboardLayoutTelerik_OK
        {
            get { return Language.Resources.Language.Others_OK; }
        }

        public static string DashboardLayoutTelerik_AddComment
        {
            get { return Language.Resources.Language.Message_AddComment; }
        }

        public static string DashboardLayoutTelerik_DoYouWantToAddCommentsToYourReport
        {
            get { return Language.Resources.Language.Message_DoYouWantToAddCommentsToYourReport; }
        }

        public static string DashboardLayoutTelerik_CommentIsOnlyForPrintingPurposeAndWillNotBeSaved
        {
            get { return Language.Resources.Language.Message_CommentIsOnlyForPrintingPurposeAndWillNotBeSaved; }
        }

        public static string DashboardLayoutTelerik_DownloadReport
        {
            get { return Language.Resources.Language.Message_DownloadReport; }
        }

        /// <summary>
        /// Others_Cancel is shared with EditAreaConfiguration_Cancel.
        /// </summary>
        public static string DashboardLayoutTelerik_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }

        public static string DashboardLayoutTelerik_PleaseFillInTheCommentBox
        {
            get { return Language.Resources.Language.Message_PleaseFillInTheCommentBox; }
        }


    }
}
