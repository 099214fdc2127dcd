using System.Collections.Generic;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The magic mirror camera settings page: the branches, the option lists for each setting
    /// (AE mode, aperture, shutter, ISO) and the stored settings (MMCameraSettingCompositeService).
    /// </summary>
    public class MMCameraSettingViewModel
    {
        public IEnumerable<MMBranch> mmBranchList { get; set; }
        public IEnumerable<MMCameraSettingAEMode> mmCameraSettingAEModeList { get; set; }
        public IEnumerable<MMCameraSettingAV> mmCameraSettingAVList { get; set; }
        public IEnumerable<MMCameraSettingTV> mmCameraSettingTVList { get; set; }
        public IEnumerable<MMCameraSettingISO> mmCameraSettingISOList { get; set; }
        public IEnumerable<MMCameraSetting> mmCameraSettingList { get; set; }
        public IEnumerable<CameraSettingImageViewModel> cameraSettingImageViewModelList { get; set; }
    }
}
