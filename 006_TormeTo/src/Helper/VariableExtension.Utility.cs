using System;

namespace TormeTo.Helper
{
    /// <summary>
    /// The Utility members the code also calls on a value, as in timestamp.ConvertToDateTime() or
    /// ex.log4netUniqueIdentifier(); each hands on to Utility.
    /// </summary>
    public static partial class VariableExtension
    {
        public static DateTime ConvertToDateTime(this long timestamp)
        {
            return Utility.ConvertToDateTime(timestamp);
        }

        public static DateTime ConvertToDateTime(this int timestamp)
        {
            return Utility.ConvertToDateTime(timestamp);
        }

        public static long ConvertToTimestamp(this DateTime value)
        {
            return Utility.ConvertToTimestamp(value);
        }

        public static DateTime ConvertUtcToTimeZone(this DateTime utcDateTime, TimeZoneInfo timeZone)
        {
            return Utility.ConvertUtcToTimeZone(utcDateTime, timeZone);
        }

        /// <summary>The same moment in Malaysia's time (UTC+8, no daylight saving).</summary>
        public static DateTime ToMalaysiaTime(this DateTime value)
        {
            return DateTime.SpecifyKind(value.ToUniversalTime().AddHours(8), DateTimeKind.Unspecified);
        }

        /// <summary>The day of the time, at midnight.</summary>
        public static DateTime ClearTime(this DateTime value)
        {
            return value.Date;
        }

        public static T ReadJson<T>(this string json)
        {
            return Utility.ReadJson<T>(json);
        }

        public static DateTime GetFirstDayOfWeekDate(this DateTime date, DayOfWeek firstDayOfWeek)
        {
            return Utility.GetFirstDayOfWeekDate(date, firstDayOfWeek);
        }

        public static bool IsCounterOnline(this long lastHeartBeat, long thresholdMinutes = 60)
        {
            return Utility.IsCounterOnline(lastHeartBeat, thresholdMinutes);
        }

        public static string ConvertModelToString(this object model, bool HideNull = false)
        {
            return Utility.ConvertModelToString(model, HideNull);
        }

        public static string ReturnValueIfNotNullOrEmpty(this string value, string defaultValue = "")
        {
            return Utility.ReturnValueIfNotNullOrEmpty(value, defaultValue);
        }

        public static string ProcessExceptionDetails(this Exception ex)
        {
            return Utility.ProcessExceptionDetails(ex);
        }

        public static string log4netUniqueIdentifier(this Exception ex)
        {
            return Utility.log4netUniqueIdentifier(ex);
        }
    }
}
