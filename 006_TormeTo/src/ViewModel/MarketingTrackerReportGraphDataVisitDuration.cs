/*
 * Series for a visit duration graph, shaped like the other tracker graphs: date labels, current
 * and previous values, and before, during and after averages.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class MarketingTrackerReportGraphDataVisitDuration
    {
        public List<string> Date { get; set; }
        public List<double> count { get; set; }
        public List<double> prevCount { get; set; }
        public double avgBefore { get; set; }
        public double avgDuring { get; set; }
        public double avgAfter { get; set; }
    }
}
