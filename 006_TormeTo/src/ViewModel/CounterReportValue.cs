using System;

namespace TormeTo.ViewModel
{
    /// <summary>One line of a counter report; the calculated figures are the counted ones.</summary>
    public class CounterReportValue
    {
        public DateTime DateTime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OTTotalSum { get; set; }
        public int RealCalculatedIN => ValueIn;
        public int RealCalculatedOT => OTTotalSum;
    }
}
