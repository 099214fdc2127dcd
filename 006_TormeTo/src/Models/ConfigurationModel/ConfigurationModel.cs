/*
 * Two data records. One assigns a usage type to a counter serial and carries a soft-delete flag
 * and timestamps; the other holds an int threshold for a metric code at a given retrieval level.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models.ConfigurationModel
{
    public class CounterUsageConfiguration
    {
        public long ID { get; set; }
        public string CounterSerial { get; set; }
        public CameraUsageTypeEnum UsageType { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// Both times default to UtcNow when the object is constructed.
        /// </summary>
        public DateTime CreatedDateTime { get; set; } = DateTime.UtcNow;
        public DateTime UpdatedDateTime { get; set; } = DateTime.UtcNow;
    }

    public class MetricThresholdConfiguration
    {
        [Key]
        public long ID { get; set; }
        public long TypeID { get; set; }
        public DataRetrievalLevel Type { get; set; }
        public MetricCode MetricCode { get; set; }
        public int ThresholdValue { get; set; }
    }
}
