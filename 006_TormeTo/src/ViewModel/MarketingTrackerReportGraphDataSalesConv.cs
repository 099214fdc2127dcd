/*
 * Series for a sales conversion graph: date labels, current and previous values as lists read by
 * position, and three averages for before, during and after.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class MarketingTrackerReportGraphDataSalesConv
    {
        public List<string> Date { get; set; }
        public List<double> count { get; set; }
        public List<double> prevCount { get; set; }
        public double avgBefore { get; set; }
        public double avgDuring { get; set; }
        public double avgAfter { get; set; }
    }
}
