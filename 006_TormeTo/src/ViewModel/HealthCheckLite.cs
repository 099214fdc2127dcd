/*
 * Compact sensor row with store code and name, sensor name, IP, a date, and in and out counts.
 */
using System;

namespace TormeTo.ViewModel
{
    public class HealthCheckLite
    {
        public string StoreCode { get; set; }
        public string StoreName { get; set; }
        public string SensorName { get; set; }
        public string IP { get; set; }
        public DateTime Date { get; set; }
        public int In { get; set; }
        public int Out { get; set; }
    }
}
