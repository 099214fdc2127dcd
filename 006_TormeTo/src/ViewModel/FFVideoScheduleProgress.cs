using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// Progress report of a video schedule, found by its session key; 0 means "unchanged".
    /// </summary>
    public class FFVideoScheduleProgress
    {
        public Guid SessionKey { get; set; }
        public int progress { get; set; }
        public int status { get; set; }
    }
}
