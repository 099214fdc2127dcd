/*
 * Provides the zone editing page with its titles, buttons and result messages as static getters.
 * Each getter reads one entry of the Language class in Language.Resources on every access, with
 * nothing cached here. Several entries, among them Others_Entrance, Others_Save, Others_Close,
 * Others_Success and Message_Failed, are shared with other helper classes. A rewording therefore
 * reaches each page that reads them.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    public static class EditZone
    {

        /// <summary>
        /// EditZone, ZoneCounterAllocation and CreateNewZone read Title_ keys, and every other
        /// member here reads an Others_ or Message_ key.
        /// </summary>
        public static string EditZone_EditZone
        {
            get { return Language.Resources.Language.Title_EditZone; }
        }

        public static string EditZone_AddZone
        {
            get { return Language.Resources.Language.Others_AddZone; }
        }

        /// <summary>
        /// Others_Entrance is shared with ZoneConfiguration_Entrance.
        /// </summary>
        public static string EditZone_Entrance
        {
            get { return Language.Resources.Language.Others_Entrance; }
        }

        /// <summary>
        /// Others_UnallocatedZone_s is a different key from the Others_UnallocatedZones that
        /// ZoneConfiguration_UnallocatedZones reads.
        /// </summary>
        public static string EditZone_UnallocatedZone_s
        {
            get { return Language.Resources.Language.Others_UnallocatedZone_s; }
        }

        public static string EditZone_ZoneCounterAllocation
        {
            get { return Language.Resources.Language.Title_ZoneCounterAllocation; }
        }

        public static string EditZone_ChooseAZone
        {
            get { return Language.Resources.Language.Message_ChooseAZone; }
        }

        public static string EditZone_SelectZone
        {
            get { return Language.Resources.Language.Others_SelectZone; }
        }

        /// <summary>
        /// Others_Save is shared with EditAreaConfiguration_Save.
        /// </summary>
        public static string EditZone_Save
        {
            get { return Language.Resources.Language.Others_Save; }
        }

        public static string EditZone_CreateNewZone
        {
            get { return Language.Resources.Language.Title_CreateNewZone; }
        }

        public static string EditZone_ZoneName
        {
            get { return Language.Resources.Language.Others_ZoneName; }
        }

        public static string EditZone_Create
        {
            get { return Language.Resources.Language.Others_Create; }
        }

        public static string EditZone_Close
        {
            get { return Language.Resources.Language.Others_Close; }
        }

        /// <summary>
        /// Message_Failed is the same entry that KnowledgeCenter_Failed reads.
        /// </summary>
        public static string EditZone_Failed
        {
            get { return Language.Resources.Language.Message_Failed; }
        }

        /// <summary>
        /// The failure text and the success text at the end of the class are separate keys, so
        /// rewording one leaves the other untouched.
        /// </summary>
        public static string EditZone_ZoneAndFloorPlanHasNotBeenUpdatedSuccessfully
        {
            get { return Language.Resources.Language.Message_ZoneAndFloorPlanHasNotBeenUpdatedSuccessfully; }
        }

        /// <summary>
        /// This reads the same screenshot support entry as the same-suffixed AreaConfiguration and
        /// ZoneConfiguration members.
        /// </summary>
        public static string EditZone_PleaseContactFensaTixSupportWithCurrentScreenshot
        {
            get { return Language.Resources.Language.Message_PleaseContactFensaTixSupportWithCurrentScreenshot; }
        }

        public static string EditZone_Success
        {
            get { return Language.Resources.Language.Others_Success; }
        }

        public static string EditZone_ZoneAndFloorPlanHasBeenUpdatedSuccessfully
        {
            get { return Language.Resources.Language.Message_ZoneAndFloorPlanHasBeenUpdatedSuccessfully; }
        }


    }
}
