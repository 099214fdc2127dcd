/*
 * Supplies the zone configuration page's labels and alert texts as static getters. Each getter
 * forwards to one entry of the Language class in Language.Resources on every read. From
 * PleaseProceedTo to the end, every member except PageBeforeConfigureZoneFloorPlan reads the same
 * key as the like-named member of AreaConfiguration. The alert and floor plan upload messages are
 * therefore worded identically on both pages unless new keys are added.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    public static class ZoneConfiguration
    {

        public static string ZoneConfiguration_ZoneConfiguration
        {
            get { return Language.Resources.Language.Title_ZoneConfiguration; }
        }

        /// <summary>
        /// Others_Company has no counterpart in AreaConfiguration.
        /// </summary>
        public static string ZoneConfiguration_Company
        {
            get { return Language.Resources.Language.Others_Company; }
        }

        /// <summary>
        /// TotalSites reads Message_TotalSites and TotalZones reads Others_TotalZones.
        /// AreaConfiguration_TotalSiteCount uses yet another key, Others_TotalSiteCount.
        /// </summary>
        public static string ZoneConfiguration_TotalSites
        {
            get { return Language.Resources.Language.Message_TotalSites; }
        }

        public static string ZoneConfiguration_TotalZones
        {
            get { return Language.Resources.Language.Others_TotalZones; }
        }

        public static string ZoneConfiguration_Site
        {
            get { return Language.Resources.Language.Others_Site; }
        }

        /// <summary>
        /// Others_Floor_s differs from the Others_Floor that EditAreaConfiguration_Floor reads.
        /// </summary>
        public static string ZoneConfiguration_Floor_s
        {
            get { return Language.Resources.Language.Others_Floor_s; }
        }

        /// <summary>
        /// Others_UnallocatedZones differs from EditZone's Others_UnallocatedZone_s. Entrance, just
        /// below, shares Others_Entrance with EditZone_Entrance.
        /// </summary>
        public static string ZoneConfiguration_UnallocatedZones
        {
            get { return Language.Resources.Language.Others_UnallocatedZones; }
        }

        public static string ZoneConfiguration_Entrance
        {
            get { return Language.Resources.Language.Others_Entrance; }
        }

        public static string ZoneConfiguration_PleaseProceedTo
        {
            get { return Language.Resources.Language.Message_PleaseProceedTo; }
        }

        /// <summary>
        /// This reads the ReportName_ group rather than Message_, the same entry as
        /// AreaConfiguration_CounterManagement.
        /// </summary>
        public static string ZoneConfiguration_CounterManagement
        {
            get { return Language.Resources.Language.ReportName_CounterManagement; }
        }

        /// <summary>
        /// This is the page-specific message in the proceed block. Changing its text does not
        /// affect AreaConfiguration, which reads Message_PageBeforePerformingAreaConfiguration.
        /// </summary>
        public static string ZoneConfiguration_PageBeforeConfigureZoneFloorPlan
        {
            get { return Language.Resources.Language.Message_PageBeforeConfigureZoneFloorPlan; }
        }

        public static string ZoneConfiguration_AlertHeader
        {
            get { return Language.Resources.Language.Message_AlertHeader; }
        }

        public static string ZoneConfiguration_YouHaveSelected
        {
            get { return Language.Resources.Language.Message_YouHaveSelected; }
        }

        /// <summary>
        /// Others_Close is the same entry read by the Close member of five other helper classes in
        /// this namespace.
        /// </summary>
        public static string ZoneConfiguration_Close
        {
            get { return Language.Resources.Language.Others_Close; }
        }

        public static string ZoneConfiguration_Checkbox_S
        {
            get { return Language.Resources.Language.Message_Checkbox_S; }
        }

        public static string ZoneConfiguration_InvalidFloorPlan
        {
            get { return Language.Resources.Language.Message_InvalidFloorPlan; }
        }

        public static string ZoneConfiguration_SelectedFloorPlanSelectedIsInvalid
        {
            get { return Language.Resources.Language.Message_SelectedFloorPlanSelectedIsInvalid; }
        }

        /// <summary>
        /// This reads the same screenshot support entry as the same-suffixed AreaConfiguration and
        /// EditZone members.
        /// </summary>
        public static string ZoneConfiguration_PleaseContactFensaTixSupportWithCurrentScreenshot
        {
            get { return Language.Resources.Language.Message_PleaseContactFensaTixSupportWithCurrentScreenshot; }
        }

        public static string ZoneConfiguration_UploadFailed
        {
            get { return Language.Resources.Language.Message_UploadFailed; }
        }

        public static string ZoneConfiguration_UnableToUploadFloorPlan
        {
            get { return Language.Resources.Language.Message_UnableToUploadFloorPlan; }
        }

        public static string ZoneConfiguration_Unauthorized
        {
            get { return Language.Resources.Language.Message_Unauthorized; }
        }

        public static string ZoneConfiguration_YouAreNotAuthorizedToViewThisFloorPlan
        {
            get { return Language.Resources.Language.Message_YouAreNotAuthorizedToViewThisFloorPlan; }
        }


    }
}
