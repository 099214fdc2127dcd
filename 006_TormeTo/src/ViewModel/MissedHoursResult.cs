using System;
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    /// <summary>The hours the report server treats as missed.</summary>
    public class MissedHoursResult
    {
        public List<DateTime?> missedHourly { get; set; }
    }
}
