/*
 * Extension methods that turn a counter health-check record or its view model into the counter's
 * current local time, by adding an hour offset parsed from CounterTimeZoneOffset to
 * DateTime.UtcNow.
 */
using System;
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public static class CHCService
    {
        public static DateTime GetCounterLocalDateTime(this CounterHealthCheck chc)
        {
            DateTime CounterLocalDateTime = DateTime.UtcNow;
            if (!chc.IsNull())
            {
                double TimeZoneHour = (chc.CounterTimeZoneOffset ?? "").Contains("tmz") == true ? Convert.ToDouble(chc.CounterTimeZoneOffset.Replace("tmz", "")) : 0.0;
                CounterLocalDateTime = CounterLocalDateTime.AddHours(TimeZoneHour);
            }
            return CounterLocalDateTime;
        }
        public static DateTime GetCounterLocalDateTime(this CounterHealthCheckViewModel chc)
        {
            DateTime CounterLocalDateTime = DateTime.UtcNow;
            if (!chc.IsNull())
            {
                // Same parsing as the model overload, so both return the same time for the same
                // offset text.
                double TimeZoneHour = (chc.CounterTimeZoneOffset ?? "").Contains("tmz") == true ? Convert.ToDouble(chc.CounterTimeZoneOffset.Replace("tmz", "")) : 0.0;
                CounterLocalDateTime = CounterLocalDateTime.AddHours(TimeZoneHour);
            }
            return CounterLocalDateTime;
        }
    }
}
