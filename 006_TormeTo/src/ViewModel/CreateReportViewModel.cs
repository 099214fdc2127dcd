using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The create-report page of one camera: the camera and its video schedules.
    /// </summary>
    public class CreateReportViewModel
    {
        public FFCameraViewModel Camera { get; set; }
        public List<FFVideoScheduleCreateReportViewModel> VideoSchedules { get; set; }
    }

    /// <summary>
    /// The answer to saving a report: whether it was saved and the new report's ID.
    /// </summary>
    public class SaveReportViewModel
    {
        public bool Valid { get; set; }
        public long ReportId { get; set; }
    }
}
