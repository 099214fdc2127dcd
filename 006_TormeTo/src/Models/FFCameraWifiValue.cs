/*
 * Stores a per-camera counter and value with two DateTime stamps and a Day number. Unlike
 * FFCameraCustomerValue, it uses its own ID as the key, so rows for the same camera and time may
 * repeat.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFCameraWifiValue
    {
        [Key]
        public long ID { get; set; }
        public int Counter { get; set; }      
        public DateTime ValueDateTime { get; set; }
        public int Value { get; set; }
        public DateTime ValueTimestamp { get; set; }
        public int Day { get; set; }
        public long CameraId { get; set; }

        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }
    }
}
