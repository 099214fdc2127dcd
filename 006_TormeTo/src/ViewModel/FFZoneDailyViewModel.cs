/*
 * Daily figures for one zone, keyed by zone id and date time: outside traffic, dwell time as a
 * double, and new and returning customer counts.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFZoneDailyViewModel
    {
        
        public long ZoneId { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int OutsideTraffic { get; set; }


        public double DwellTime { get; set; }
        public int NewCustomer { get; set; }
        public int ReturningCustomer { get; set; }
    }
}
