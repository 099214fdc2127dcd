/*
 * Stores one counting start time for one FFCamera, linked through CameraId. The time is held both
 * as a DateTime and as a long, alongside a Day number.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    public class FFCameraCountingRecord
    {
        [Key]
        public long ID { get; set; }
  
        public DateTime StartDateTime { get; set; }
        public long StartDateTimeInt { get; set; }
        public int Day { get; set; }
        public long CameraId { get; set; }
        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }

    }
}
