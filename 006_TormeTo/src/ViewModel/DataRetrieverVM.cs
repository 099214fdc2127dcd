using TormeTo.Enums;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// What raw data to fetch: the source (DataMetric), the level (DataGranularity) and the
    /// interval. The named presets are the combinations the aggregated-data services ask for.
    /// </summary>
    public class DataRetrieverVM
    {
        public DataRetrievalMetric DataMetric { get; set; }
        public DataRetrievalLevel DataGranularity { get; set; }
        public DataRetrievalInterval DataInterval { get; set; }

        public static DataRetrieverVM BranchQueueServeLive => Preset(DataRetrievalMetric.QueueServe, DataRetrievalLevel.Branch);
        public static DataRetrieverVM CameraQueueServeLive => Preset(DataRetrievalMetric.QueueServe, DataRetrievalLevel.Camera);
        public static DataRetrieverVM BranchCountingLive => Preset(DataRetrievalMetric.CountingAndWifi, DataRetrievalLevel.Branch);
        public static DataRetrieverVM CameraCountingLive => Preset(DataRetrievalMetric.CountingAndWifi, DataRetrievalLevel.Camera);

        private static DataRetrieverVM Preset(DataRetrievalMetric metric, DataRetrievalLevel level)
        {
            return new DataRetrieverVM { DataMetric = metric, DataGranularity = level, DataInterval = DataRetrievalInterval.Live };
        }
    }

    /// <summary>
    /// A raw-data request whose rows are of type T.
    /// </summary>
    public class DataRetrieverVM<T> : DataRetrieverVM
    {
    }
}
