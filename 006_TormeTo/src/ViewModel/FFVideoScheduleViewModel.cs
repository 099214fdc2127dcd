using System;
using System.Collections.Generic;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A video schedule as the RetailCam and verification-study pages post it: the camera picked,
    /// the recording slot, and the verification report being opened or deleted.
    /// </summary>
    public class FFVideoScheduleViewModel
    {
        public int BranchId { get; set; }
        public int CameraId { get; set; }
        public int Duration { get; set; }
        public DateTime ScheduleDateTimeInDateTime { get; set; }
        public string VerifyBy { get; set; }
        public FFVideoSchedule ffVideoSchedule { get; set; }
        public FFCamera ffcamera { get; set; }
        public List<FFCameraViewModel> cameras { get; set; }
        public VerificationReportIds VerificationReport { get; set; }

        /// <summary>The camera and the two schedule ids a verification-study form carries.</summary>
        public class VerificationReportIds
        {
            public long ffcameraid { get; set; }
            public long id1 { get; set; }
            public long id2 { get; set; }
        }
    }
}
