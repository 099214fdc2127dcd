/*
 * Stores a time-stamped row for one camera with three counts, Fifteen, Thirty and Over, and a Day
 * number. It has its own ID key, so nothing here prevents two rows for the same camera and time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFCameraWifiThresValue
    {
        [Key]
        public long ID { get; set; }
        public DateTime ValueTimestamp { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int Fifteen { get; set; }
        public int Thirty { get; set; }
        public int Over { get; set; }
        public int Day { get; set; }
        public long CameraId { get; set; }

        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }
    }
}
