using TormeTo.Enums;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One entry of Content/MetricCodeJSON.json: for a metric code at an interval and level, the
    /// data source, the property read and how it is aggregated.
    /// </summary>
    public class MetricCodeBinderVM
    {
        public string MetricCode { get; set; }
        public DataRetrievalInterval DataRetrievalIntervalType { get; set; }
        public DataRetrievalLevel DataRetrievalGranularityType { get; set; }
        public DataRetrievalMetric? DataRetrievalMetricType { get; set; }
        public string PropertyName { get; set; }
        public string AggregationType { get; set; }
    }
}
