/*
 * Hourly zone data held either as single values or as sequences of traffic, date times and date
 * time strings. Nothing here keeps those sequences the same length. DwellTime is an int here,
 * unlike the daily double.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFZoneHourlyViewModel
    {
        public long ZoneId { get; set; }
        public int Outsidetraffic { get; set; }
        public IEnumerable<int> Outsidetraffics { get; set; }
        public int DwellTime { get; set; }
        public DateTime ValueDateTime { get; set; }

        public IEnumerable<DateTime> ValueDateTimes { get; set; }
        public IEnumerable<string> ValueDateTimeListString { get; set; }
    }
}
