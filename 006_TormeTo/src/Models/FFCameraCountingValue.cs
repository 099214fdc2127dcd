/*
 * Stores one counting reading for an FFCamera, with in and out values, a counter number, two
 * timestamps and a Day. Rows are linked by CameraId and reached from
 * FFCamera.CameraCountingValues.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class FFCameraCountingValue
    {
        [Key]
        public long ID { get; set; }
        public int Counter { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public DateTime ValueTimestamp { get; set; }
        public int Day { get; set; }
        public long CameraId { get; set; }
        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }

    }
}
