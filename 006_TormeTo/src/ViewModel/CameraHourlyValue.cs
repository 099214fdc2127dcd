using System;

namespace TormeTo.ViewModel
{
    /// <summary>The counts of several cameras at one time, summed.</summary>
    public class CameraHourlyValue
    {
        public DateTime ReferenceDateTime { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
    }
}
