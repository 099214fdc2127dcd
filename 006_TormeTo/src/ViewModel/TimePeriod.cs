using System;

namespace TormeTo.ViewModel
{
    /// <summary>A span of time, both ends included.</summary>
    public class TimePeriod
    {
        public TimePeriod(DateTime start, DateTime end)
        {
            Start = start;
            End = end;
        }

        public DateTime Start { get; }
        public DateTime End { get; }

        public bool IntersectsWith(DateTime moment)
        {
            return Start <= moment && moment <= End;
        }
    }
}
