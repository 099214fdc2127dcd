/*
 * One row per MAC string seen by a camera. The composite key is ValueDateTime, CameraId and MAC in
 * that column order, so a MAC appears once per camera per timestamp.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    // 13-05-2015 this table is running in footfall_o
    public class FFOutsideTraffic
    {
        [Key, Column(Order = 3)]
        public string MAC { get; set; }
        public string HashMac { get; set; }
        public int status { get; set; }
        [Key, Column(Order = 1)]
        public DateTime ValueDateTime { get; set; }
        public int Day { get; set; }
        [Key, Column(Order = 2)]
        public long CameraId { get; set; }

        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }
    }
}
