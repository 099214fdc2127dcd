/*
 * Hands the knowledge center page its titles, table labels, download prompts and category and
 * reseller messages. It does this through static getters that forward to the Language class in
 * Language.Resources. Each read goes back to that class, so nothing is held here between calls.
 * Keys come from the Title_, Tooltips_, Others_, Message_ and Date_ groups. Several of them, such
 * as Others_Name, Others_Site, Others_Edit and Others_Close, are shared with other helper classes.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    public static class KnowledgeCenter
    {

        /// <summary>
        /// Both this member and DocumentList read Title_ keys.
        /// </summary>
        public static string KnowledgeCenter_KnowledgeCenter
        {
            get { return Language.Resources.Language.Title_KnowledgeCenter; }
        }

        public static string KnowledgeCenter_DocumentList
        {
            get { return Language.Resources.Language.Title_DocumentList; }
        }

        /// <summary>
        /// DownloadSelectedFileAsZIP reads a Tooltips_ key, while DownloadSelectedFile below reads
        /// an Others_ key, so the two are worded apart.
        /// </summary>
        public static string KnowledgeCenter_DownloadSelectedFileAsZIP
        {
            get { return Language.Resources.Language.Tooltips_DownloadSelectedFileAsZIP; }
        }

        public static string KnowledgeCenter_DownloadSelectedFile
        {
            get { return Language.Resources.Language.Others_DownloadSelectedFile; }
        }


        public static string KnowledgeCenter_NoFileUploadedYet
        {
            get { return Language.Resources.Language.Message_NoFileUploadedYet; }
        }

        public static string KnowledgeCenter_GettingFileList
        {
            get { return Language.Resources.Language.Message_GettingFileList; }
        }


        /// <summary>
        /// Category reads a Message_ key, unlike the neighbouring Name, Site, Type and Action
        /// members, which read Others_ keys.
        /// </summary>
        public static string KnowledgeCenter_Category
        {
            get { return Language.Resources.Language.Message_Category; }
        }


        public static string KnowledgeCenter_Name
        {
            get { return Language.Resources.Language.Others_Name; }
        }


        /// <summary>
        /// This is the one member in this class taken from the Date_ group.
        /// </summary>
        public static string KnowledgeCenter_Date
        {
            get { return Language.Resources.Language.Date_Date; }
        }

        /// <summary>
        /// Others_Site is also read by AreaConfiguration_Site and ZoneConfiguration_Site.
        /// </summary>
        public static string KnowledgeCenter_Site
        {
            get { return Language.Resources.Language.Others_Site; }
        }

        public static string KnowledgeCenter_Type
        {
            get { return Language.Resources.Language.Others_Type; }
        }

        public static string KnowledgeCenter_Action
        {
            get { return Language.Resources.Language.Others_Action; }
        }

        public static string KnowledgeCenter_DownloadsInProgressAreYouSureThatYouWantToExitThisWindowsAndCancelAllDownloads
        {
            get { return Language.Resources.Language.Message_DownloadsInProgressAreYouSureThatYouWantToExitThisWindowsAndCancelAllDownloads; }
        }

        public static string KnowledgeCenter_PleaseWait
        {
            get { return Language.Resources.Language.Message_PleaseWait; }
        }

        public static string KnowledgeCenter_GettingFilesReady
        {
            get { return Language.Resources.Language.Message_GettingFilesReady; }
        }

        /// <summary>
        /// Message_Failed is the same entry that EditZone_Failed reads.
        /// </summary>
        public static string KnowledgeCenter_Failed
        {
            get { return Language.Resources.Language.Message_Failed; }
        }

        public static string KnowledgeCenter_Edit
        {
            get { return Language.Resources.Language.Others_Edit; }
        }

        /// <summary>
        /// Delete reads Message_Delete, shared with EditAreaConfiguration_Delete, while Edit and
        /// Download read Others_ keys.
        /// </summary>
        public static string KnowledgeCenter_Delete
        {
            get { return Language.Resources.Language.Message_Delete; }
        }

        public static string KnowledgeCenter_Download
        {
            get { return Language.Resources.Language.Others_Download; }
        }

        /// <summary>
        /// Others_Error is shared with DashboardLayoutTelerik_Error and
        /// EditAreaConfiguration_Error. ServerError further down is a separate Message_ key.
        /// </summary>
        public static string KnowledgeCenter_Error
        {
            get { return Language.Resources.Language.Others_Error; }
        }

        public static string KnowledgeCenter_PleaseFillInNewCategoryName
        {
            get { return Language.Resources.Language.Message_PleaseFillInNewCategoryName; }
        }

        public static string KnowledgeCenter_Close
        {
            get { return Language.Resources.Language.Others_Close; }
        }

        public static string KnowledgeCenter_CategoryNameUpdated
        {
            get { return Language.Resources.Language.Message_CategoryNameUpdated; }
        }

        /// <summary>
        /// Others_Success is also read by EditAreaConfiguration_Success and EditZone_Success.
        /// </summary>
        public static string KnowledgeCenter_Success
        {
            get { return Language.Resources.Language.Others_Success; }
        }

        public static string KnowledgeCenter_ServerError
        {
            get { return Language.Resources.Language.Message_ServerError; }
        }

        public static string KnowledgeCenter_UnableToUpdateCategoryName
        {
            get { return Language.Resources.Language.Message_UnableToUpdateCategoryName; }
        }

        /// <summary>
        /// This is the second Tooltips_ key in this class, after DownloadSelectedFileAsZIP. The
        /// reseller error below it is a Message_ key.
        /// </summary>
        public static string KnowledgeCenter_SelectReseller
        {
            get { return Language.Resources.Language.Tooltips_SelectReseller; }
        }

        public static string KnowledgeCenter_ErrorWhileRetrievingResellerList
        {
            get { return Language.Resources.Language.Message_ErrorWhileRetrievingResellerList; }
        }


    }
}
