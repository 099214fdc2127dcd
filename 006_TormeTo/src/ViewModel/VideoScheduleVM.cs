using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The verification schedule form: the date range (dd/MM/yyyy) and up to three daily recordings,
    /// each a start hour, start minute and duration, with the recording type and the counter's local time
    /// (only recordings after it are scheduled).
    /// </summary>
    public class VideoScheduleVM
    {
        public string recordingStartDate { get; set; }
        public string recordingEndDate { get; set; }
        public VideoScheduleRecording recordingOne { get; set; }
        public VideoScheduleRecording recordingTwo { get; set; }
        public VideoScheduleRecording recordingThree { get; set; }
        public int recordingType { get; set; }
        public DateTime counterLocalTime { get; set; }
    }

    /// <summary>
    /// One daily recording of VideoScheduleVM.
    /// </summary>
    public class VideoScheduleRecording
    {
        public int StartTime { get; set; }
        public int StartTime_Min { get; set; }
        public int Duration { get; set; }
    }
}
