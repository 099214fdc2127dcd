/*
 * Stores one per-camera customer record. The primary key is MAC, ValueDateTime and CameraId
 * together, so a MAC has at most one row per camera per value time. first_seen and last_seen are
 * longs rather than DateTime values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFCameraCustomerValue
    {
        /// <summary>
        /// Column(Order) fixes the order of the three parts of the composite key. EF6 needs this
        /// order to match key values, for example when Find is called.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public string MAC { get; set; }
        public string HashMac { get; set; }
        public long first_seen { get; set; }
        public long last_seen { get; set; }
        public int count { get; set; }
        public int dwell_time { get; set; }
        public int lowest { get; set; }
        public int highest { get; set; }
        public float average { get; set; }
        public DateTime ValueTimestamp { get; set; }

        [Key]
        [Column(Order = 2)]
        public DateTime ValueDateTime { get; set; }

        public int Day { get; set; }

        [Key]
        [Column(Order = 3)]
        public long CameraId { get; set; }

        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }
    }
}
