/*
 * Per-camera reading keyed jointly by ValueDateTime and CameraId, so each camera has at most one
 * row per ValueDateTime; it holds in, out and outside counts plus timestamp, day and patch status
 * values.
 */
using TormeTo.Enums;
using TormeTo.Interface;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFCameraValue
    {
        [Key, Column(Order = 1)]
        public DateTime ValueDateTime { get; set; }
        public int OutsideTraffic { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public DateTime ValueTimestamp { get; set; }
        public long Timestamp { get; set; }
        public int Day { get; set; }
        [Key, Column(Order = 2)]
        public long CameraId { get; set; }
        public string PatchStatus { get; set; }
        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }
    }
}
