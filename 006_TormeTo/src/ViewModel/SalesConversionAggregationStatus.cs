/*
 * Pairs branch and aggregated status strings with a time held both as DateTime and as separate
 * text.
 */
namespace TormeTo.ViewModel
{
    public class SalesConversionAggregationStatus
    {
        public string branchStatus { get; set; }

        public string aggregatedStatus { get; set; }

        public System.DateTime dateTime { get; set; }

        public string dateTimeString { get; set; }
    }
}
