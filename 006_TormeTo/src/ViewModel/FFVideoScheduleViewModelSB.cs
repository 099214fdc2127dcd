using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// A counter's verification video schedule in progress (status 1 or 4).
    /// </summary>
    public class FFVideoScheduleViewModelSB
    {
        public long FFCameraFFCameraIDKey { get; set; }
        public string Serial { get; set; }
        public DateTime ScheduleDateTime { get; set; }
        public int Duration { get; set; }
        public int Status { get; set; }
        public bool IsOffline { get; set; }
        public int isDepthMap { get; set; }
        public string FileName { get; set; }
        public int SystemCountIn { get; set; }
        public int SystemCountOut { get; set; }
        public int ManualCountIn { get; set; }
        public int ManualCountOut { get; set; }
        public decimal AccuracyIn { get; set; }
        public decimal AccuracyOut { get; set; }
        public string VerifyBy { get; set; }
    }
}
