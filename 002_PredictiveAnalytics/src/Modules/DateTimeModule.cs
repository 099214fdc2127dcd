/*
 * Converts between epoch seconds and DateTime values and derives the zero-based calendar numbers
 * that the feature extractor stores for each day.
 */
using System;

namespace PredictiveAnalytics.Modules
{
    static class DateTimeModule
    {
        public static class CONSTANTS
        {
            public const uint SECONDS_PER_HOUR = 3600;
            /// <summary>
            /// Equals 86400; a const may refer to HOURS_PER_DAY even though that is declared
            /// further down.
            /// </summary>
            public const uint SECONDS_PER_DAY = SECONDS_PER_HOUR * HOURS_PER_DAY;

            public const ushort HOURS_PER_DAY = 24;
            public const ushort DAYS_PER_WEEK = 7;
            public const ushort DAYS_PER_MONTH = 30;
            public const ushort MONTHS_PER_QUARTER = 3;
            public const ushort MONTHS_PER_YEAR = 12;
        }

        /// <summary>
        /// Values match System.DayOfWeek numbering, Sunday = 0 through Saturday = 6.
        /// </summary>
        public enum DAYS : ushort
        {
            SUNDAY,
            MONDAY,
            TUESDAY,
            WEDNESDAY,
            THURSDAY,
            FRIDAY,
            SATURDAY
        }

        /// <summary>
        /// Counts seconds from midnight at the start of 1970 with no time-zone conversion; the
        /// result has Unspecified kind.
        /// </summary>
        public static DateTime ConvertToDateTime(ulong epochClock)
        {
            return new DateTime(year: 1970, month: 1, day: 1).AddSeconds(epochClock);
        }

        /// <summary>
        /// Inverse of ConvertToDateTime. The subtraction uses the value's own wall-clock time
        /// whatever its Kind, and the cast drops fractional seconds.
        /// </summary>
        public static ulong ConvertToEpochClock(DateTime dateTime)
        {
            return (ulong)(dateTime - new DateTime(year: 1970, month: 1, day: 1)).TotalSeconds;
        }

        public static ushort GetDayOfWeek(DateTime dateTime)
        {
            switch (dateTime.DayOfWeek)
            {
                case System.DayOfWeek.Sunday:
                    return (ushort)DAYS.SUNDAY;
                case System.DayOfWeek.Monday:
                    return (ushort)DAYS.MONDAY;
                case System.DayOfWeek.Tuesday:
                    return (ushort)DAYS.TUESDAY;
                case System.DayOfWeek.Wednesday:
                    return (ushort)DAYS.WEDNESDAY;
                case System.DayOfWeek.Thursday:
                    return (ushort)DAYS.THURSDAY;
                case System.DayOfWeek.Friday:
                    return (ushort)DAYS.FRIDAY;
                case System.DayOfWeek.Saturday:
                    return (ushort)DAYS.SATURDAY;
                default:
                    return (ushort)DAYS.SUNDAY;
            }
        }

        /// <summary>
        /// Days 1–7 give 0, days 8–14 give 1, and days 29–31 give 4.
        /// </summary>
        public static ushort GetWeekOfMonth(DateTime dateTime)
        {
            return (ushort)((dateTime.Day - 1) / CONSTANTS.DAYS_PER_WEEK);
        }

        public static ushort GetWeekOfYear(DateTime dateTime)
        {
            return (ushort)0;
        }

        public static ushort GetQuarterOfYear(DateTime dateTime)
        {
            // Months 1–3 give 0; May gives (5-1)/3 = 1; December gives 3.
            return (ushort)((dateTime.Month - 1) / 3);
        }

        public static ushort GetTotalWeeksOfYear(ushort year)
        {
            return (ushort)0;
        }
    }
}
