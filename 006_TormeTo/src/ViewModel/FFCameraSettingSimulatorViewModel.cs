using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>A camera, its simulator setting and its recorded video schedules, for the simulator pages.</summary>
    public class FFCameraSettingSimulatorViewModel
    {
        public FFCameraViewModel Camera { get; set; }
        public FFCameraSettingViewModel Setting { get; set; }
        public List<FFVideoScheduleViewModel> VideoSchedules { get; set; }
    }
}
