using TormeTo.Enums;
using TormeTo.Helper;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One request to the data manager: which metric, for which IDs at which level, over which
    /// period and interval. The data manager fills in the derived fields (metric source, property,
    /// aggregation, parent level and IDs, time zone, operating hours) while it processes it.
    /// </summary>
    public class DataRetrieverTypeVM
    {
        public string MetricCode { get; set; }
        public string MetricName { get; set; }
        /// <summary>The custom dashboard widget the request is for; names its exported file.</summary>
        public string WidgetName { get; set; }
        public List<string> IDs { get; set; }
        public DateTime StartDateTime { get; set; }
        public DateTime EndDateTime { get; set; }
        public DataRetrievalLevel DataLevel { get; set; }
        public DataRetrievalLevel? ObtainLevel { get; set; }
        public DataRetrievalInterval DataInterval { get; set; }
        public bool DateOnly { get; set; }
        public bool GetIDAndDate { get; set; }

        public DataRetrievalLevel? ParentObtainLevel { get; set; }
        public List<string> ParentIDs { get; set; }
        public DataRetrievalMetric? DataMetric { get; set; }
        public string PropertyName { get; set; }
        public string AggregationType { get; set; }
        public string IDName { get; set; }
        public TimeZoneInfo TimeZoneInfo { get; set; }
        public Dictionary<string, Dictionary<DateTime, List<FFBranchOperatingHourViewModel>>> IDToDateToOperatingHour { get; set; }

        /// <summary>
        /// The metric code as its enum, or null when the code is empty or names no metric.
        /// </summary>
        public Enums.MetricCode? MetricCodeEnum
        {
            get
            {
                Enums.MetricCode code;
                return !MetricCode.IsNullOrEmpty() && Enum.TryParse(MetricCode, out code) ? code : (Enums.MetricCode?)null;
            }
        }

        /// <summary>
        /// A raw-data request (rows of type T) for the source, level and interval of a preset,
        /// over the given IDs and period.
        /// </summary>
        public static DataRetrieverTypeVM Create<T>(DataRetrieverVM preset, IEnumerable<long> ids, DateTime startDateTime, DateTime endDateTime, bool dateOnly)
        {
            return new DataRetrieverTypeVM
            {
                DataMetric = preset.DataMetric,
                DataLevel = preset.DataGranularity,
                DataInterval = preset.DataInterval,
                IDs = ids.Select(x => x.ToString()).ToList(),
                StartDateTime = startDateTime,
                EndDateTime = endDateTime,
                DateOnly = dateOnly
            };
        }

        /// <summary>
        /// A copy of this request for another metric code; getIDAndDate asks for the result as
        /// data objects carrying ID and date.
        /// </summary>
        public DataRetrieverTypeVM GetNewDataRetrieverType(Enums.MetricCode metricCode, bool getIDAndDate = false)
        {
            var copy = (DataRetrieverTypeVM)MemberwiseClone();
            copy.MetricCode = metricCode.GetEnumName();
            copy.GetIDAndDate = getIDAndDate;
            copy.IDs = IDs == null ? null : new List<string>(IDs);
            return copy;
        }
    }
}
