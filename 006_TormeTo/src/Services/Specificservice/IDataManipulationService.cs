/*
 * Contract for camera patch data. GetPreviewData builds an FFCameraPatch from FFCameraPatchVM
 * settings, and the computation methods return FFCameraPatchData lists.
 */
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Services.SpecificService
{
    public interface IDataManipulationService
    {
        FFCameraPatch GetPreviewData(FFCameraPatchVM PreviewDataConfig);
        List<FFCameraPatchData> AutoCalculateDataToBePatched(FFCameraPatch PatchConfig);
        /// <summary>
        /// Returns nothing, while PatchCounterData returns a ResponseVM.
        /// </summary>
        void ManualPatchCameraHourlyData(FFCameraPatch PatchConfig);
        List<FFCameraPatchData> SplitDailyDataIntoHourly(FFCameraPatch PatchConfig);
        List<FFCameraPatchData> SplitBranchToCamera(FFCameraPatch PatchConfig);
        /// <summary>
        /// The only list-returning member that takes FFCameraPatchVM rather than FFCameraPatch.
        /// </summary>
        List<FFCameraPatchData> ResetData(FFCameraPatchVM PatchConfig);
        ResponseVM PatchCounterData(FFCameraPatch PatchConfig);
    }
}
