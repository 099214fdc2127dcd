using System;

namespace TormeTo
{
    /// <summary>Date forms of the report layer.</summary>
    public static class Global
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1);

        /// <summary>Milliseconds from 1970-01-01 to the time.</summary>
        public static double ConvertDateTimeToMiliseconds(DateTime time)
        {
            return (time - Epoch).TotalMilliseconds;
        }

        /// <summary>The Monday of the year's week, numbered as Reports.WeekReport numbers them.</summary>
        public static DateTime GetMondayDateByWeekNumber(int year, int week)
        {
            var january4 = new DateTime(year, 1, 4);
            var mondayOfWeek1 = january4.AddDays(-(((int)january4.DayOfWeek + 6) % 7));
            return mondayOfWeek1.AddDays((week - 1) * 7);
        }
    }
}
