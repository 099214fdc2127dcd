using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// The counting text file of a video schedule, as JSON: the in and out counts per timestamp.
    /// </summary>
    public class VideoScheduleTXTViewModel
    {
        public List<VideoScheduleCountingData> countingData { get; set; }
    }

    /// <summary>
    /// One entry of the counting file; time is filled in by the log remark pages as the local HH:mm:ss.
    /// </summary>
    public class VideoScheduleCountingData
    {
        public long timestamp { get; set; }
        public int inCount { get; set; }
        public int outCount { get; set; }
        public string time { get; set; }
    }
}
