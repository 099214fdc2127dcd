using TormeTo.Enums;
using TormeTo.Interface;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    /// <summary>
    /// One row per camera per hour. The key order is ValueDateTime then CameraId, the same as
    /// FFCameraValue.
    /// </summary>
    public class FFCameraHourlyValue : IHourlyCountingValues
    {
        public FFCameraHourlyValue()
        {
            // New rows start at 0, which marks real-time data rather than aggregated data.
            this.IsAggregated = 0;
        }

        [Key, Column(Order = 1)]
        public DateTime ValueDateTime { get; set; }
        public int OutsideTraffic { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        /// <summary>
        /// The second in and out pair counts only people of child height; ValueIn and ValueOut hold
        /// the main counts.
        /// </summary>
        public int ValueIn2 { get; set; }    // mall - person height 125-150 = Child
        public int ValueOut2 { get; set; }   // mall - person height 125-150 = Child
        public int ZoneCounting { get; set; }
        public int HeatMapStay { get; set; }
        public int HeatMapPassBy { get; set; }
        public double HeatMapAvgDwell { get; set; }

        public DateTime ValueTimestamp { get; set; }
        // 2016-06-15 Added Timestamp
        public long Timestamp { get; set; }
        public int Day { get; set; }
        [Key, Column(Order = 2)]
        public long CameraId { get; set; }
        public string PatchStatus { get; set; }
        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }

        // to differentiate between aggregated data & real time data; default = 0 for real time; 
        // 2015-09-09 Instead of bool IsAggregated; Added Status = (Inactive, Active, Error)
        public int IsAggregated { get; set; }

        // predict new people counts if the historical data shows a camera is offline
        public int PredictedAverage { get; set; }

        public int IsAlive { get; set; }

        /// <summary>
        /// How many uploaded readings make up this hour (not stored); the Pi upload compares it
        /// with the number of minute rows of the hour.
        /// </summary>
        [NotMapped]
        public int Counter { get; set; }
        [NotMapped] public long CheckpointId { get; set; } // report-layer documents: the counter line (CameraLineSetting)
        [NotMapped] public long DateTime { get => ValueDateTime.Ticks; set => ValueDateTime = new System.DateTime(value); }
        [NotMapped] public long BranchId { get; set; }
        [NotMapped] public long CompanyId { get; set; }
        [NotMapped] public bool DataChanged { get; set; }
        [NotMapped] public double ReportAccuracy { get; set; }
    }
}
