using System;
using TormeTo.Helper;

namespace TormeTo.Reports
{
    /// <summary>Week numbers of the weekly reports (weeks start on Monday, the first has four days).</summary>
    public static class WeekReport
    {
        public static int GetYearWeek(DateTime date)
        {
            return Utility.GetWeekOfYear(date);
        }
    }
}
