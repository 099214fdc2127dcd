using System;

namespace TormeTo.Helper
{
    /// <summary>
    /// Date forms the data manager calls on a value: the week of the year (as Utility counts it),
    /// a local time of the given zone turned back into UTC, and the first and last tick of a day.
    /// </summary>
    public static partial class VariableExtension
    {
        public static int GetWeekOfYear(this DateTime date)
        {
            return Utility.GetWeekOfYear(date);
        }

        public static DateTime ConvertTimezoneToUTC(this DateTime localDateTime, TimeZoneInfo timeZone)
        {
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(localDateTime, DateTimeKind.Unspecified), timeZone ?? TimeZoneInfo.Utc);
        }

        public static DateTime BeginningOfDay(this DateTime date)
        {
            return date.Date;
        }

        public static DateTime EndOfDay(this DateTime date)
        {
            return date.Date.AddDays(1).AddTicks(-1);
        }
    }
}
