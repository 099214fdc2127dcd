/*
 * Per-camera heat-map row keyed on ValueDateTime then CameraId, so each camera has at most one row
 * per ValueDateTime. The map itself is kept as a string in Value, next to stay, pass-by and dwell
 * figures for the whole view and for an ROI, staff respond and serve times, ESLPosition and an
 * IsActive flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFCameraHeatValue
    {
        /// <summary>
        /// ResolutionScale starts at 1 for new instances instead of the int default of 0. Rows
        /// loaded by Entity Framework then take the stored value, which overwrites it.
        /// </summary>
        public FFCameraHeatValue()
        {
            ResolutionScale = 1;
        }

        [Key]
        [Column(Order = 1)]
        public DateTime ValueDateTime { get; set; }

        public string Value { get; set; }

        public DateTime ValueTimestamp { get; set; }

        public long Timestamp { get; set; }

        public int Day { get; set; }

        [Key]
        [Column(Order = 2)]
        public long CameraId { get; set; }
        public string PatchStatus { get; set; }

        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }

        public int ResolutionScale { get; set; }

        public int HeatMapStay { get; set; }
        public int HeatMapPassBy { get; set; }
        public double HeatMapAvgDwell { get; set; }
        public int ROIHeatMapStay { get; set; }
        public int ROIHeatMapPassBy { get; set; }
        public double ROIHeatMapAvgDwell { get; set; }
        public double CustomerServiceHeatMapAvgDwell { get; set; }
        public double ROICustomerServiceHeatMapAvgDwell { get; set; }

        public double StaffRespondTime { get; set; }
        public double StaffServeTime { get; set; }

        public string ESLPosition { get; set; }

        public bool IsActive { get; set; }
    }
}
