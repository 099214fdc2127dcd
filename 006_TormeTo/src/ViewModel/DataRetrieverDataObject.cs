using Newtonsoft.Json;
using System;

namespace TormeTo.ViewModel
{
    /// <summary>
    /// One point of a data-manager series: the object (ID, Name), its time and its value.
    /// </summary>
    public class DataRetrieverDataObject
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public DateTime ValueDateTime { get; set; }
        public object Value { get; set; }
        public string PropertyName { get; set; }

        /// <summary>ValueDateTime under the name the queue metrics set.</summary>
        [JsonIgnore]
        public DateTime InvLocalDateTime { get => ValueDateTime; set => ValueDateTime = value; }

        /// <summary>Name under the name the queue metrics set (the series, e.g. a camera serial).</summary>
        [JsonIgnore]
        public string SeriesName { get => Name; set => Name = value; }

        /// <summary>
        /// The type name of Value, e.g. DataRetrievalDistributionVM for a distribution.
        /// </summary>
        public string ValueType => Value?.GetType().Name;
    }
}
