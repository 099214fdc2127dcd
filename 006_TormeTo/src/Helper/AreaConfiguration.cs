/*
 * Gives the area configuration screen its display texts through read-only static accessors. Each
 * getter forwards straight to one property of the Language class in the Language.Resources
 * namespace. Nothing is cached or computed here, so every read goes back to that class and returns
 * whatever it supplies at the moment of the call. Many entries are the same resource keys that
 * ZoneConfiguration, EditAreaConfiguration and other helpers in this namespace read. Editing one
 * resource entry therefore changes the text on each of those screens at once.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    /// <summary>
    /// The class is static and every member has only a getter, so it holds no state and callers
    /// cannot replace a text from outside. A new label needs a new property here and a matching
    /// member on the Language class, or the build fails.
    /// </summary>
    public static class AreaConfiguration
    {

        /// <summary>
        /// The page title reads a Title_ entry. Every other member in this class reads a Message_,
        /// Others_ or ReportName_ entry, and the property suffix drops that group prefix.
        /// </summary>
        public static string AreaConfiguration_AreaConfiguration
        {
            get
            {
                return Language.Resources.Language.Title_AreaConfiguration;
            }
        }

        /// <summary>
        /// Message_SiteName is also read by EditAreaConfiguration_SiteName, so both pages show the
        /// same site label.
        /// </summary>
        public static string AreaConfiguration_SiteName
        {
            get { return Language.Resources.Language.Message_SiteName; }
        }

        /// <summary>
        /// This reads Others_TotalSiteCount. ZoneConfiguration_TotalSites reads a different key,
        /// Message_TotalSites, so the two site counts can be worded separately.
        /// </summary>
        public static string AreaConfiguration_TotalSiteCount
        {
            get { return Language.Resources.Language.Others_TotalSiteCount; }
        }

        /// <summary>
        /// This shares the Others_TotalAreaCount entry with EditAreaConfiguration_TotalAreaCount.
        /// </summary>
        public static string AreaConfiguration_TotalAreaCount
        {
            get { return Language.Resources.Language.Others_TotalAreaCount; }
        }

        public static string AreaConfiguration_Site
        {
            get { return Language.Resources.Language.Others_Site; }
        }

        /// <summary>
        /// Others_Area_s is a separate entry from the Others_Area that AreaDailyReport_Area reads,
        /// so changing one leaves the other as it was.
        /// </summary>
        public static string AreaConfiguration_Area_s
        {
            get { return Language.Resources.Language.Others_Area_s; }
        }

        public static string AreaConfiguration_Edit
        {
            get { return Language.Resources.Language.Others_Edit; }
        }

        /// <summary>
        /// In and Out read the same Others_In and Others_Out entries as the matching
        /// EditAreaConfiguration members.
        /// </summary>
        public static string AreaConfiguration_In
        {
            get { return Language.Resources.Language.Others_In; }
        }

        public static string AreaConfiguration_Out
        {
            get { return Language.Resources.Language.Others_Out; }
        }

        public static string AreaConfiguration_NothingAllocated
        {
            get { return Language.Resources.Language.Message_NothingAllocated; }
        }

        public static string AreaConfiguration_NoAreaConfiguredInThisSite
        {
            get { return Language.Resources.Language.Message_NoAreaConfiguredInThisSite; }
        }

        public static string AreaConfiguration_ToConfigureForThisSiteClick
        {
            get { return Language.Resources.Language.Message_ToConfigureForThisSiteClick; }
        }

        /// <summary>
        /// Others_here is shared with EditAreaConfiguration_here. This class returns it on its own,
        /// so any joining with the neighbouring message texts happens outside this class.
        /// </summary>
        public static string AreaConfiguration_here
        {
            get { return Language.Resources.Language.Others_here; }
        }

        public static string AreaConfiguration_PleaseProceedTo
        {
            get { return Language.Resources.Language.Message_PleaseProceedTo; }
        }

        /// <summary>
        /// This reads the ReportName_ group rather than Message_.
        /// ZoneConfiguration_CounterManagement reads the same entry.
        /// </summary>
        public static string AreaConfiguration_CounterManagement
        {
            get { return Language.Resources.Language.ReportName_CounterManagement; }
        }

        /// <summary>
        /// From PleaseProceedTo to the end of the class, this is the one member whose key differs
        /// from ZoneConfiguration's list. ZoneConfiguration reads
        /// Message_PageBeforeConfigureZoneFloorPlan instead.
        /// </summary>
        public static string AreaConfiguration_PageBeforePerformingAreaConfiguration
        {
            get { return Language.Resources.Language.Message_PageBeforePerformingAreaConfiguration; }
        }

        /// <summary>
        /// This member and every one after it read the same keys as the same-suffixed
        /// ZoneConfiguration members. The alert and floor plan upload texts cannot differ between
        /// the two pages without new keys.
        /// </summary>
        public static string AreaConfiguration_AlertHeader
        {
            get { return Language.Resources.Language.Message_AlertHeader; }
        }

        public static string AreaConfiguration_YouHaveSelected
        {
            get { return Language.Resources.Language.Message_YouHaveSelected; }
        }

        /// <summary>
        /// Others_Close is the same entry read by the Close member of five other helper classes in
        /// this namespace.
        /// </summary>
        public static string AreaConfiguration_Close
        {
            get { return Language.Resources.Language.Others_Close; }
        }

        public static string AreaConfiguration_Checkbox_S
        {
            get { return Language.Resources.Language.Message_Checkbox_S; }
        }

        public static string AreaConfiguration_InvalidFloorPlan
        {
            get { return Language.Resources.Language.Message_InvalidFloorPlan; }
        }

        public static string AreaConfiguration_SelectedFloorPlanSelectedIsInvalid
        {
            get { return Language.Resources.Language.Message_SelectedFloorPlanSelectedIsInvalid; }
        }

        public static string AreaConfiguration_PleaseContactFensaTixSupportWithCurrentScreenshot
        {
            get { return Language.Resources.Language.Message_PleaseContactFensaTixSupportWithCurrentScreenshot; }
        }

        public static string AreaConfiguration_UploadFailed
        {
            get { return Language.Resources.Language.Message_UploadFailed; }
        }

        public static string AreaConfiguration_UnableToUploadFloorPlan
        {
            get { return Language.Resources.Language.Message_UnableToUploadFloorPlan; }
        }

        public static string AreaConfiguration_Unauthorized
        {
            get { return Language.Resources.Language.Message_Unauthorized; }
        }

        public static string AreaConfiguration_YouAreNotAuthorizedToViewThisFloorPlan
        {
            get { return Language.Resources.Language.Message_YouAreNotAuthorizedToViewThisFloorPlan; }
        }




    }
}
