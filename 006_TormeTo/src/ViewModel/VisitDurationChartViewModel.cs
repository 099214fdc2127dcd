/*
 * Chart payload for visit duration, holding categories, a tick interval, date labels and a list of
 * series. The generic series type carries T-typed lists for duration bands, subtotals and average
 * dwell.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class VisitDurationChartViewModel
    {
        public List<string> categories { get; set; }
        public int tickInterval { get; set; }
        public List<VisitDurationSeriesVM> series { get; set; }
        public List<string> date { get; set; }
        public string background { get; set; }
        public double ratio { get; set; }
        /// <summary>
        /// Starts with an empty series list so callers can add series straight away; the other
        /// lists stay null.
        /// </summary>
        public VisitDurationChartViewModel ()
        {
            series = new List<VisitDurationSeriesVM>();
        }
    }

    public class VisitDurationSeriesVM
    {
        public string type { get; set; }
        public string name { get; set; }
        public string color { get; set; }
        public string fillColor { get; set; }
        public int yAxis { get; set; }
        public long Date { get; set; }
        public string DateString { get; set; }
    }

    /// <summary>
    /// The non-generic base holds only type, name, colour, axis and date fields, so instances of
    /// this subclass can go into the base-typed series list.
    /// </summary>
    public class VisitDurationSeriesVM<T> : VisitDurationSeriesVM
    {
        public List<T> data { get; set; }
        public List<T> TotalCount { get; set; }
        public List<T> LessThan15mins { get; set; }
        public List<T> Between15Till30mins { get; set; }
        public List<T> LargerThan30mins { get; set; }
        public List<T> subTotal { get; set; }
        public List<T> AverageDwellTime { get; set; }
    }
}
