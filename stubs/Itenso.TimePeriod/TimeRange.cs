// Stand-in for Itenso.TimePeriod's TimeRange (the library is not served): a period between two
// moments, with the overlap test and the widening that the operating-hour merge calls.
using System;

namespace Itenso.TimePeriod
{
    public class TimeRange
    {
        public TimeRange(DateTime start, DateTime end)
        {
            // A range given back to front is turned round, so Start never lies after End.
            Start = start <= end ? start : end;
            End = start <= end ? end : start;
        }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        public TimeSpan Duration => End - Start;

        /// <summary>True when the two ranges share some time; ranges that only touch do not overlap.</summary>
        public bool OverlapsWith(TimeRange other)
        {
            return Start < other.End && other.Start < End;
        }

        /// <summary>Widens this range so that it also covers the other one.</summary>
        public void ExpandTo(TimeRange other)
        {
            if (other.Start < Start) Start = other.Start;
            if (other.End > End) End = other.End;
        }
    }
}
