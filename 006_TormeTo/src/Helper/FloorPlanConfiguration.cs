/*
 * Gives the floor plan configuration screens one place to read their display text. Each static
 * property returns one member of Language.Resources.Language and nothing is stored or computed
 * here, so a caller gets whatever that member yields at the moment of the read. Several entries
 * are shared with the heatmap and marketing helpers, among them Metrics_FloorPlan,
 * Message_PleaseWait, Message_Updating and Others_Success. Changing one of those shared texts
 * changes it on every screen that reads it, not just here.
 */
namespace TormeTo.Helper
{
    /// <summary>
    /// The class is static and has no fields, so there is no instance to create and no order in
    /// which properties must be read. Property names all start with FloorPlanConfiguration_. The
    /// member each one forwards to instead starts with a category prefix such as Title_, Message_,
    /// Metrics_, Others_ or Tooltips_, so the category of an entry is only visible on the
    /// right-hand side.
    /// </summary>
    public static class FloorPlanConfiguration
    {
        public static string FloorPlanConfiguration_FloorPlanConfiguration
        {
            get
            {
                // A getter body with no backing field means the value is fetched again on every
                // read rather than captured once. A caller that keeps the returned string keeps
                // that string, but a fresh read of this property goes back to
                // Language.Resources.Language.
                return Language.Resources.Language.Title_FloorPlanConfiguration;
            }
        }
        public static string FloorPlanConfiguration_SelectFloorPlan
        {
            get
            {
                return Language.Resources.Language.Title_SelectFloorPlan;
            }
        }
        /// <summary>
        /// This prompt, the one below and PleaseSelectAFloorForThisCounterToBePlotted further down
        /// are three separate entries. Nothing in this class picks between them, so the calling
        /// screen decides which one applies.
        /// </summary>
        public static string FloorPlanConfiguration_CounterHasNotBeenPlottedToAnyFloorPlan
        {
            get
            {
                return Language.Resources.Language.Message_CounterHasNotBeenPlottedToAnyFloorPlan;
            }
        }
        public static string FloorPlanConfiguration_KindlySelectAFloorPlanToPlotCounter
        {
            get
            {
                return Language.Resources.Language.Message_KindlySelectAFloorPlanToPlotCounter;
            }
        }
        /// <summary>
        /// Reads the Metrics_ entry rather than an Others_ one. HeatmapDailyReport_FloorPlan and
        /// HeatmapWeeklyReport_FloorPlan return the same entry, so the three labels cannot differ
        /// from one another.
        /// </summary>
        public static string FloorPlanConfiguration_FloorPlan
        {
            get
            {
                return Language.Resources.Language.Metrics_FloorPlan;
            }
        }
        public static string FloorPlanConfiguration_Cancel
        {
            get
            {
                return Language.Resources.Language.Others_Cancel;
            }
        }
        public static string FloorPlanConfiguration_Submit
        {
            get
            {
                return Language.Resources.Language.Others_Submit;
            }
        }
        public static string FloorPlanConfiguration_Confirmation
        {
            get
            {
                return Language.Resources.Language.Others_Confirmation;
            }
        }
        /// <summary>
        /// This warning and the ConfirmDeleteFloorPlan text below come from two different entries,
        /// so either can be reworded without touching the other.
        /// </summary>
        public static string FloorPlanConfiguration_ThisWillRemoveAllPlottedCounterFromFloorPlanAndCannotBeUndone
        {
            get
            {
                return Language.Resources.Language.Message_ThisWillRemoveAllPlottedCounterFromFloorPlanAndCannotBeUndone;
            }
        }
        public static string FloorPlanConfiguration_ConfirmDeleteFloorPlan
        {
            get
            {
                return Language.Resources.Language.Message_ConfirmDeleteFloorPlan;
            }
        }
        public static string FloorPlanConfiguration_Confirm
        {
            get
            {
                return Language.Resources.Language.Others_Confirm;
            }
        }
        /// <summary>
        /// Message_PleaseWait is also returned by HeatmapDailyReport_PleaseWait and
        /// HeatmapWeeklyReport_PleaseWait, so editing it changes all three screens.
        /// </summary>
        public static string FloorPlanConfiguration_PleaseWait
        {
            get
            {
                return Language.Resources.Language.Message_PleaseWait;
            }
        }
        public static string FloorPlanConfiguration_DeletingFloorPlanAndRemovingPlottedCounter
        {
            get
            {
                return Language.Resources.Language.Message_DeletingFloorPlanAndRemovingPlottedCounter;
            }
        }
        public static string FloorPlanConfiguration_FloorPlanDeletionFailedPleaseTryAgain
        {
            get
            {
                return Language.Resources.Language.Message_FloorPlanDeletionFailedPleaseTryAgain;
            }
        }
        /// <summary>
        /// Reads Others_Failed. The Failed properties of HeatmapDailyReport and HeatmapWeeklyReport
        /// read Message_Failed instead, so the two "failed" texts live in different entries and can
        /// drift apart.
        /// </summary>
        public static string FloorPlanConfiguration_Failed
        {
            get
            {
                return Language.Resources.Language.Others_Failed;
            }
        }
        public static string FloorPlanConfiguration_FloorOrder
        {
            get
            {
                return Language.Resources.Language.Others_FloorOrder;
            }
        }
        /// <summary>
        /// This message and the lowest-floor messages below and near the end of the class are
        /// independent entries. Choosing the case (adding on top of other floors, only one level
        /// present, or no earlier upload) is left to the caller.
        /// </summary>
        public static string FloorPlanConfiguration_SelectingThisWillAddTheFloorPlanOnTopOfTheRestOfFloors
        {
            get
            {
                return Language.Resources.Language.Message_SelectingThisWillAddTheFloorPlanOnTopOfTheRestOfFloors;
            }
        }
        public static string FloorPlanConfiguration_ThisFloorPlanWillOnlyBeOnLowestFloorAsThereIsOnlyOneFloorLevelAdded
        {
            get
            {
                return Language.Resources.Language.Message_ThisFloorPlanWillOnlyBeOnLowestFloorAsThereIsOnlyOneFloorLevelAdded;
            }
        }
        /// <summary>
        /// NewFloor reads Others_NewFloor, while NewFloorPlan near the end reads
        /// Message_NewFloorPlan. They are separate entries despite the similar names.
        /// </summary>
        public static string FloorPlanConfiguration_NewFloor
        {
            get
            {
                return Language.Resources.Language.Others_NewFloor;
            }
        }
        public static string FloorPlanConfiguration_FloorLevel
        {
            get
            {
                return Language.Resources.Language.Others_FloorLevel;
            }
        }
        public static string FloorPlanConfiguration_FloorName
        {
            get
            {
                return Language.Resources.Language.Others_FloorName;
            }
        }
        public static string FloorPlanConfiguration_FloorPlanName
        {
            get
            {
                return Language.Resources.Language.Others_FloorPlanName;
            }
        }
        public static string FloorPlanConfiguration_EditFloorPlan
        {
            get
            {
                return Language.Resources.Language.Others_EditFloorPlan;
            }
        }
        public static string FloorPlanConfiguration_IncompleteFloorInformationKindlyFillInAllInfo
        {
            get
            {
                return Language.Resources.Language.Message_IncompleteFloorInformationKindlyFillInAllInfo;
            }
        }
        public static string FloorPlanConfiguration_Notice
        {
            get
            {
                return Language.Resources.Language.Others_Notice;
            }
        }
        /// <summary>
        /// Message_Updating is shared with the Updating properties of both heatmap report classes.
        /// </summary>
        public static string FloorPlanConfiguration_Updating
        {
            get
            {
                return Language.Resources.Language.Message_Updating;
            }
        }
        /// <summary>
        /// The update outcome texts here are floor-plan specific entries, unlike the generic
        /// Message_Updated and Message_UpdateFailed the heatmap report classes return.
        /// </summary>
        public static string FloorPlanConfiguration_FloorPlanUpdated
        {
            get
            {
                return Language.Resources.Language.Message_FloorPlanUpdated;
            }
        }
        public static string FloorPlanConfiguration_FloorPlanUpdateFailed
        {
            get
            {
                return Language.Resources.Language.Message_FloorPlanUpdateFailed;
            }
        }
        /// <summary>
        /// Others_Success is the same entry HeatmapDailyReport_Success and
        /// HeatmapWeeklyReport_Success return.
        /// </summary>
        public static string FloorPlanConfiguration_Success
        {
            get
            {
                return Language.Resources.Language.Others_Success;
            }
        }
        /// <summary>
        /// NoFloorPlanIsUploadedForThisSite, NoFloorPlanIsUploadedPleaseUploadFloorPlanFirst,
        /// NoFloorPlanIsUploaded and NoFloorPlanInformationIsAddedToThisSite are four distinct
        /// entries. A wording change to one does not reach the others.
        /// </summary>
        public static string FloorPlanConfiguration_NoFloorPlanIsUploadedForThisSite
        {
            get
            {
                return Language.Resources.Language.Message_NoFloorPlanIsUploadedForThisSite;
            }
        }
        public static string FloorPlanConfiguration_NoFloorPlanIsUploadedPleaseUploadFloorPlanFirst
        {
            get
            {
                return Language.Resources.Language.Message_NoFloorPlanIsUploadedPleaseUploadFloorPlanFirst;
            }
        }
        public static string FloorPlanConfiguration_Close
        {
            get
            {
                return Language.Resources.Language.Others_Close;
            }
        }
        public static string FloorPlanConfiguration_PleaseSaveItFirst
        {
            get
            {
                return Language.Resources.Language.Message_PleaseSaveItFirst;
            }
        }
        public static string FloorPlanConfiguration_YouHaveUnsavedCounterCoordinate
        {
            get
            {
                return Language.Resources.Language.Message_YouHaveUnsavedCounterCoordinate;
            }
        }
        public static string FloorPlanConfiguration_UnpinCounterFromFloorPlan
        {
            get
            {
                return Language.Resources.Language.Message_UnpinCounterFromFloorPlan;
            }
        }
        public static string FloorPlanConfiguration_ThisWillRemoveCounterFromFloorPlanCannotUndoneConfirm
        {
            get
            {
                return Language.Resources.Language.Message_ThisWillRemoveCounterFromFloorPlanCannotUndoneConfirm;
            }
        }
        public static string FloorPlanConfiguration_RemovingCounterFromFloorPlan
        {
            get
            {
                return Language.Resources.Language.Message_RemovingCounterFromFloorPlan;
            }
        }
        public static string FloorPlanConfiguration_CounterRemovedFromFloorPlan
        {
            get
            {
                return Language.Resources.Language.Message_CounterRemovedFromFloorPlan;
            }
        }
        public static string FloorPlanConfiguration_CounterRemovedFailedPleaseTryAgain
        {
            get
            {
                return Language.Resources.Language.Message_CounterRemovedFailedPleaseTryAgain;
            }
        }
        public static string FloorPlanConfiguration_NoCounterHasBeenAllocatedToThisSite
        {
            get
            {
                return Language.Resources.Language.Message_NoCounterHasBeenAllocatedToThisSite;
            }
        }
        /// <summary>
        /// Undo reads a Tooltips_ entry. Save, in the next property, reads Message_SaveChanges,
        /// while MarketingTrackerReportPage_SaveChanges reads Others_SaveChanges, so the save texts
        /// on the two screens are separate.
        /// </summary>
        public static string FloorPlanConfiguration_UndoChanges
        {
            get
            {
                return Language.Resources.Language.Tooltips_UndoChanges;
            }
        }
        public static string FloorPlanConfiguration_SaveChanges
        {
            get
            {
                return Language.Resources.Language.Message_SaveChanges;
            }
        }
        public static string FloorPlanConfiguration_PleaseSelectAFloorForThisCounterToBePlotted
        {
            get
            {
                return Language.Resources.Language.Message_PleaseSelectAFloorForThisCounterToBePlotted;
            }
        }
        /// <summary>
        /// The property name repeats the member name DropFIlesHere exactly. Renaming the member in
        /// Language.Resources.Language alone makes this line fail to compile until it is changed
        /// too.
        /// </summary>
        public static string FloorPlanConfiguration_DropFIlesHere
        {
            get
            {
                return Language.Resources.Language.Message_DropFIlesHere;
            }
        }
        public static string FloorPlanConfiguration_SelectFiles
        {
            get
            {
                return Language.Resources.Language.Others_SelectFiles;
            }
        }
        public static string FloorPlanConfiguration_Upload
        {
            get
            {
                return Language.Resources.Language.Others_Upload;
            }
        }
        public static string FloorPlanConfiguration_ProcessingDroppedFiles
        {
            get
            {
                return Language.Resources.Language.Message_ProcessingDroppedFiles;
            }
        }
        public static string FloorPlanConfiguration_EditFilename
        {
            get
            {
                return Language.Resources.Language.Message_EditFilename;
            }
        }
        public static string FloorPlanConfiguration_Retry
        {
            get
            {
                return Language.Resources.Language.Others_Retry;
            }
        }
        /// <summary>
        /// Delete reads Message_Delete, not an Others_ entry like the neighbouring No, Yes and OK
        /// buttons.
        /// </summary>
        public static string FloorPlanConfiguration_Delete
        {
            get
            {
                return Language.Resources.Language.Message_Delete;
            }
        }
        public static string FloorPlanConfiguration_No
        {
            get
            {
                return Language.Resources.Language.Others_No;
            }
        }
        public static string FloorPlanConfiguration_Yes
        {
            get
            {
                return Language.Resources.Language.Others_Yes;
            }
        }
        public static string FloorPlanConfiguration_OK
        {
            get
            {
                return Language.Resources.Language.Others_OK;
            }
        }
        public static string FloorPlanConfiguration_Site
        {
            get
            {
                return Language.Resources.Language.Others_Site;
            }
        }
        public static string FloorPlanConfiguration_Counter
        {
            get
            {
                return Language.Resources.Language.Others_Counter;
            }
        }
        /// <summary>
        /// This and the two following properties read Tooltips_ entries.
        /// </summary>
        public static string FloorPlanConfiguration_ClickOnCounterToPlotPositionOnFloorPlan
        {
            get
            {
                return Language.Resources.Language.Tooltips_ClickOnCounterToPlotPositionOnFloorPlan;
            }
        }
        public static string FloorPlanConfiguration_UploadedFloorPlanForSelectedSite
        {
            get
            {
                return Language.Resources.Language.Tooltips_UploadedFloorPlanForSelectedSite;
            }
        }
        public static string FloorPlanConfiguration_ClickOnTheFloorPlanToGoStraightToTheFloorPlan
        {
            get
            {
                return Language.Resources.Language.Tooltips_ClickOnTheFloorPlanToGoStraightToTheFloorPlan;
            }
        }
        /// <summary>
        /// The extra space between string and the property name has no effect on the declaration.
        /// </summary>
        public static string  FloorPlanConfiguration_Level
        {
            get
            {
                return Language.Resources.Language.Others_Level;
            }
        }
        public static string FloorPlanConfiguration_Name
        {
            get
            {
                return Language.Resources.Language.Others_Name;
            }
        }
        public static string FloorPlanConfiguration_NoFloorPlanIsUploaded
        {
            get
            {
                return Language.Resources.Language.Message_NoFloorPlanIsUploaded;
            }
        }
        /// <summary>
        /// UploadFloorPlan reads a Title_ entry, the same category as the FloorPlanConfiguration
        /// and SelectFloorPlan titles at the top of the class.
        /// </summary>
        public static string FloorPlanConfiguration_UploadFloorPlan
        {
            get
            {
                return Language.Resources.Language.Title_UploadFloorPlan;
            }
        }
        /// <summary>
        /// This is the third lowest-floor message, for a site with no floor plan uploaded before.
        /// As with the other two, nothing here decides when it is shown.
        /// </summary>
        public static string FloorPlanConfiguration_ThisWillAddTheFloorPlanForLowestFloorAsThereIsNoFloorPlanBeingUploadedOnThisSitePreviously
        {
            get
            {
                return Language.Resources.Language.Message_ThisWillAddTheFloorPlanForLowestFloorAsThereIsNoFloorPlanBeingUploadedOnThisSitePreviously;
            }
        }
        public static string FloorPlanConfiguration_NewFloorPlan
        {
            get
            {
                return Language.Resources.Language.Message_NewFloorPlan;
            }
        }
        public static string FloorPlanConfiguration_NoFloorPlanInformationIsAddedToThisSite
        {
            get
            {
                return Language.Resources.Language.Message_NoFloorPlanInformationIsAddedToThisSite;
            }
        }
    }
}
