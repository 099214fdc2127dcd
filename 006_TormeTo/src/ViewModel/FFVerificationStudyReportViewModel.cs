using System.Collections.Generic;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The verification study report page of one counter: the counter, its schedules, setting
    /// and reports.
    /// </summary>
    public class FFVerificationStudyReportViewModel
    {
        public FFCamera ffcamera { get; set; }
        public FFVerificationStudyReport ffverificationstudyreport { get; set; }
        public FFCameraViewModel Camera { get; set; }
        public FFCameraSettingViewModel Setting { get; set; }
        public List<FFVideoScheduleCreateReportViewModel> VideoSchedules { get; set; }
        public List<FFVerificationStudyReport> VerificationStudyReport { get; set; }
        public List<FFVerificationStudyReportVideo> VerificationStudyReportVideo { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
    }

    /// <summary>
    /// A video schedule offered for a new study report.
    /// </summary>
    public class FFVideoScheduleCreateReportViewModel
    {
    }

    /// <summary>
    /// The report settings of a counter's verification study reports.
    /// </summary>
    public class FFVerificationStudyReportSettingVM
    {
        public long ID { get; set; }
        public long FFCameraId { get; set; }
        public string Serial { get; set; }
        public int ReportDataType { get; set; }
        public int ReportType { get; set; }
        public string VerifiedBy { get; set; }
    }
}
