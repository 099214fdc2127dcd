/*
 * Collects the texts the area editing page pulls from the resource layer: titles, field labels,
 * confirmation prompts, progress notes and validation errors. Each is a static getter that
 * forwards to one entry of the Language class in Language.Resources whenever it is read. No value
 * is stored here, so a change to a resource entry shows up on the next read. Many keys are shared
 * with AreaConfiguration, DashboardLayoutTelerik, KnowledgeCenter and other helpers, so editing
 * one entry can change several pages. Search for the key before rewording it.
 */
using Language.Resources;

namespace TormeTo.Helper
{
    /// <summary>
    /// The class is static and getter-only, so it holds no state and callers cannot swap a text
    /// here. A new member needs a matching member on the Language class, or the build fails.
    /// </summary>
    public static class EditAreaConfiguration
    {

        /// <summary>
        /// The property is named AreaConfiguration but reads Title_EditAreaConfiguration, not the
        /// Title_AreaConfiguration that AreaConfiguration_AreaConfiguration uses. The two pages can
        /// therefore carry different titles.
        /// </summary>
        public static string EditAreaConfiguration_AreaConfiguration
        {
            get { return Language.Resources.Language.Title_EditAreaConfiguration; }
        }

        public static string EditAreaConfiguration_Back
        {
            get { return Language.Resources.Language.Others_Back; }
        }

        /// <summary>
        /// This reads the same Message_SiteName entry as AreaConfiguration_SiteName.
        /// </summary>
        public static string EditAreaConfiguration_SiteName
        {
            get { return Language.Resources.Language.Message_SiteName; }
        }

        /// <summary>
        /// TotalAllocatedCount reads its own Others_ key. TotalAreaCount below shares
        /// Others_TotalAreaCount with AreaConfiguration_TotalAreaCount.
        /// </summary>
        public static string EditAreaConfiguration_TotalAllocatedCount
        {
            get { return Language.Resources.Language.Others_TotalAllocatedCount; }
        }

        public static string EditAreaConfiguration_TotalAreaCount
        {
            get { return Language.Resources.Language.Others_TotalAreaCount; }
        }

        public static string EditAreaConfiguration_AddNewArea
        {
            get { return Language.Resources.Language.Others_AddNewArea; }
        }

        /// <summary>
        /// Others_Information is a different key from the Others_Info that
        /// DashboardLayoutTelerik_Info reads.
        /// </summary>
        public static string EditAreaConfiguration_Information
        {
            get { return Language.Resources.Language.Others_Information; }
        }

        /// <summary>
        /// This message and the members pleaseclick, here and ToConfigureANewArea are separate
        /// entries. This class returns each piece on its own, so any joining of them happens
        /// outside this class.
        /// </summary>
        public static string EditAreaConfiguration_ThisSiteIsNotConfiguredWithAnyArea
        {
            get { return Language.Resources.Language.Message_ThisSiteIsNotConfiguredWithAnyArea; }
        }

        /// <summary>
        /// Both the member and its key, Message_pleaseclick, start in lower case after the prefix.
        /// C# names are case-sensitive, so the Language member must keep exactly that casing.
        /// </summary>
        public static string EditAreaConfiguration_pleaseclick
        {
            get { return Language.Resources.Language.Message_pleaseclick; }
        }

        /// <summary>
        /// Others_here is shared with AreaConfiguration_here.
        /// </summary>
        public static string EditAreaConfiguration_here
        {
            get { return Language.Resources.Language.Others_here; }
        }

        public static string EditAreaConfiguration_ToConfigureANewArea
        {
            get { return Language.Resources.Language.Message_ToConfigureANewArea; }
        }

        public static string EditAreaConfiguration_NewAreaName
        {
            get { return Language.Resources.Language.Others_NewAreaName; }
        }

        /// <summary>
        /// ChooseInCounter_s and ChooseOutCounter_s are two keys, so the In and Out prompts can be
        /// worded independently.
        /// </summary>
        public static string EditAreaConfiguration_ChooseInCounter_s
        {
            get { return Language.Resources.Language.Others_ChooseInCounter_s; }
        }

        public static string EditAreaConfiguration_ChooseOutCounter_s
        {
            get { return Language.Resources.Language.Others_ChooseOutCounter_s; }
        }

        public static string EditAreaConfiguration_Add
        {
            get { return Language.Resources.Language.Others_Add; }
        }

        public static string EditAreaConfiguration_Cancel
        {
            get { return Language.Resources.Language.Others_Cancel; }
        }

        public static string EditAreaConfiguration_AddNewZone
        {
            get { return Language.Resources.Language.Others_AddNewZone; }
        }

        public static string EditAreaConfiguration_FloorPlanName
        {
            get { return Language.Resources.Language.Others_FloorPlanName; }
        }

        /// <summary>
        /// This is the one member in this class taken from the Tooltips_ group. The floor plan
        /// labels around it read Others_ keys.
        /// </summary>
        public static string EditAreaConfiguration_SpacingIsNotAllowed
        {
            get { return Language.Resources.Language.Tooltips_SpacingIsNotAllowed; }
        }

        public static string EditAreaConfiguration_FloorPlanAbbreviation
        {
            get { return Language.Resources.Language.Others_FloorPlanAbbreviation; }
        }

        public static string EditAreaConfiguration_FloorPlanImage
        {
            get { return Language.Resources.Language.Others_FloorPlanImage; }
        }

        public static string EditAreaConfiguration_Close
        {
            get { return Language.Resources.Language.Others_Close; }
        }

        public static string EditAreaConfiguration_Floor
        {
            get { return Language.Resources.Language.Others_Floor; }
        }

        public static string EditAreaConfiguration_CounterSelect
        {
            get { return Language.Resources.Language.Message_CounterSelect; }
        }

        public static string EditAreaConfiguration_Colour
        {
            get { return Language.Resources.Language.Others_Colour; }
        }

        public static string EditAreaConfiguration_Submit
        {
            get { return Language.Resources.Language.Others_Submit; }
        }

        /// <summary>
        /// Saving reads a Title_ key, while the later progress labels Deleting and Updating read
        /// Message_ keys.
        /// </summary>
        public static string EditAreaConfiguration_Saving
        {
            get { return Language.Resources.Language.Title_Saving; }
        }

        /// <summary>
        /// Yes and No share Others_Yes and Others_No with the DashboardLayoutTelerik members of the
        /// same names.
        /// </summary>
        public static string EditAreaConfiguration_Yes
        {
            get { return Language.Resources.Language.Others_Yes; }
        }

        public static string EditAreaConfiguration_No
        {
            get { return Language.Resources.Language.Others_No; }
        }

        /// <summary>
        /// Delete reads Message_Delete, the same entry as KnowledgeCenter_Delete. Edit just after
        /// it reads Others_Edit.
        /// </summary>
        public static string EditAreaConfiguration_Delete
        {
            get { return Language.Resources.Language.Message_Delete; }
        }

        public static string EditAreaConfiguration_Edit
        {
            get { return Language.Resources.Language.Others_Edit; }
        }

        public static string EditAreaConfiguration_Reset
        {
            get { return Language.Resources.Language.Others_Reset; }
        }

        public static string EditAreaConfiguration_Save
        {
            get { return Language.Resources.Language.Others_Save; }
        }

        /// <summary>
        /// In and Out share Others_In and Others_Out with AreaConfiguration_In and
        /// AreaConfiguration_Out.
        /// </summary>
        public static string EditAreaConfiguration_In
        {
            get { return Language.Resources.Language.Others_In; }
        }

        public static string EditAreaConfiguration_Out
        {
            get { return Language.Resources.Language.Others_Out; }
        }

        public static string EditAreaConfiguration_CountingIntoThisArea
        {
            get { return Language.Resources.Language.Message_CountingIntoThisArea; }
        }

        public static string EditAreaConfiguration_AddCounter
        {
            get { return Language.Resources.Language.Message_AddCounter; }
        }

        public static string EditAreaConfiguration_NoCounterAssigned
        {
            get { return Language.Resources.Language.Message_NoCounterAssigned; }
        }

        public static string EditAreaConfiguration_Counter
        {
            get { return Language.Resources.Language.Others_Counter; }
        }

        /// <summary>
        /// Line and SelectLine read Message_ keys. EmptyLineSelectionFound further down is a
        /// separate key, so its wording does not follow them.
        /// </summary>
        public static string EditAreaConfiguration_Line
        {
            get { return Language.Resources.Language.Message_Line; }
        }

        public static string EditAreaConfiguration_CountingOutFromThisArea
        {
            get { return Language.Resources.Language.Message_CountingOutFromThisArea; }
        }

        public static string EditAreaConfiguration_SelectAll
        {
            get { return Language.Resources.Language.Others_SelectAll; }
        }

        public static string EditAreaConfiguration_ClearAll
        {
            get { return Language.Resources.Language.Others_ClearAll; }
        }

        public static string EditAreaConfiguration_SelectCounter
        {
            get { return Language.Resources.Language.Message_SelectCounter; }
        }

        /// <summary>
        /// PleaseEnterANewAreaName and NewAreaNameCannotBeEmpty read different keys, so changing
        /// one leaves the other as it was.
        /// </summary>
        public static string EditAreaConfiguration_PleaseEnterANewAreaName
        {
            get { return Language.Resources.Language.Message_PleaseEnterANewAreaName; }
        }

        /// <summary>
        /// ExistingAreaNameFound and PleaseTryAnotherNewAreaName are two separate entries rather
        /// than one combined message.
        /// </summary>
        public static string EditAreaConfiguration_ExistingAreaNameFound
        {
            get { return Language.Resources.Language.Message_ExistingAreaNameFound; }
        }

        public static string EditAreaConfiguration_PleaseTryAnotherNewAreaName
        {
            get { return Language.Resources.Language.Message_PleaseTryAnotherNewAreaName; }
        }

        public static string EditAreaConfiguration_SelectLine
        {
            get { return Language.Resources.Language.Message_SelectLine; }
        }

        public static string EditAreaConfiguration_DeleteArea
        {
            get { return Language.Resources.Language.Message_DeleteArea; }
        }

        public static string EditAreaConfiguration_AreYouSureYouWantToDeleteThisArea
        {
            get { return Language.Resources.Language.Message_AreYouSureYouWantToDeleteThisArea; }
        }

        /// <summary>
        /// Deleting, DeletingSelectedAreaConfigurationSettings, Success and
        /// SuccessfullyDeletedTheSelectedAreaConfiguration are four independent entries. The save
        /// and update groups below follow the same split.
        /// </summary>
        public static string EditAreaConfiguration_Deleting
        {
            get { return Language.Resources.Language.Message_Deleting; }
        }

        public static string EditAreaConfiguration_DeletingSelectedAreaConfigurationSettings
        {
            get { return Language.Resources.Language.Message_DeletingSelectedAreaConfigurationSettings; }
        }

        /// <summary>
        /// Others_Success is also read by EditZone_Success and KnowledgeCenter_Success.
        /// </summary>
        public static string EditAreaConfiguration_Success
        {
            get { return Language.Resources.Language.Others_Success; }
        }

        public static string EditAreaConfiguration_SuccessfullyDeletedTheSelectedAreaConfiguration
        {
            get { return Language.Resources.Language.Message_SuccessfullyDeletedTheSelectedAreaConfiguration; }
        }

        /// <summary>
        /// Others_Error is shared with DashboardLayoutTelerik_Error and KnowledgeCenter_Error.
        /// ErrorOccured below is its own Message_ key.
        /// </summary>
        public static string EditAreaConfiguration_Error
        {
            get { return Language.Resources.Language.Others_Error; }
        }

        public static string EditAreaConfiguration_ErrorOccured
        {
            get { return Language.Resources.Language.Message_ErrorOccured; }
        }

        /// <summary>
        /// This is a different key from the screenshot support message that AreaConfiguration,
        /// EditZone and ZoneConfiguration read, so the two support texts are worded separately.
        /// </summary>
        public static string EditAreaConfiguration_PleaseContactFensaTix
        {
            get { return Language.Resources.Language.Message_PleaseContactFensaTix; }
        }

        /// <summary>
        /// Cancel confirmation and reset confirmation are separate keys. ResetFields and
        /// AreYouSureYouWantToResetTheFields below are two entries as well.
        /// </summary>
        public static string EditAreaConfiguration_AreYouSureYouWantToCancel
        {
            get { return Language.Resources.Language.Message_AreYouSureYouWantToCancel; }
        }

        public static string EditAreaConfiguration_ResetFields
        {
            get { return Language.Resources.Language.Message_ResetFields; }
        }

        public static string EditAreaConfiguration_AreYouSureYouWantToResetTheFields
        {
            get { return Language.Resources.Language.Message_AreYouSureYouWantToResetTheFields; }
        }

        public static string EditAreaConfiguration_SavingsAreaConfigurationSettings
        {
            get { return Language.Resources.Language.Message_SavingsAreaConfigurationSettings; }
        }

        public static string EditAreaConfiguration_SuccessfullySavedTheNewAreaConfiguration
        {
            get { return Language.Resources.Language.Message_SuccessfullySavedTheNewAreaConfiguration; }
        }

        public static string EditAreaConfiguration_Updating
        {
            get { return Language.Resources.Language.Message_Updating; }
        }

        public static string EditAreaConfiguration_UpdatingAreaConfigurationSettings
        {
            get { return Language.Resources.Language.Message_UpdatingAreaConfigurationSettings; }
        }

        public static string EditAreaConfiguration_SuccessfullyUpdatedTheAreaConfiguration
        {
            get { return Language.Resources.Language.Message_SuccessfullyUpdatedTheAreaConfiguration; }
        }

        /// <summary>
        /// Each validation message from here to the end of the class reads its own Message_ key.
        /// TheFollowingErrorsFound is likewise separate from the individual errors.
        /// </summary>
        public static string EditAreaConfiguration_NewAreaNameCannotBeEmpty
        {
            get { return Language.Resources.Language.Message_NewAreaNameCannotBeEmpty; }
        }

        public static string EditAreaConfiguration_EmptyCounterSelectionFound
        {
            get { return Language.Resources.Language.Message_EmptyCounterSelectionFound; }
        }

        public static string EditAreaConfiguration_EmptyLineSelectionFound
        {
            get { return Language.Resources.Language.Message_EmptyLineSelectionFound; }
        }

        public static string EditAreaConfiguration_PleaseAddAtLeast1CounterInEitherInOrOutSection
        {
            get { return Language.Resources.Language.Message_PleaseAddAtLeast1CounterInEitherInOrOutSection; }
        }

        public static string EditAreaConfiguration_TheFollowingErrorsFound
        {
            get { return Language.Resources.Language.Message_TheFollowingErrorsFound; }
        }


    }
}
