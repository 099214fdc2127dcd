/*
 * Archived per-camera tally for one MAC, keyed on MAC then CameraId and linked to FFCamera, with a
 * HashMac beside the raw MAC. Seen times are long numbers. The total, weekly, monthly and
 * last-period counts, plus lowest and highest, are ints, average is a float, and ValueTimestamp is
 * a DateTime.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFCameraCustomerValueArchive
    {
        [Column(Order = 1)]
        [Key]
        public string MAC { get; set; }

        public string HashMac { get; set; }

        public long first_seen { get; set; }

        public long last_seen { get; set; }

        public int count { get; set; }

        public int monthlycount { get; set; }

        public int weeklycount { get; set; }

        public int lastmonthcount { get; set; }

        public int lastweekcount { get; set; }

        public int lowest { get; set; }

        public int highest { get; set; }

        public float average { get; set; }

        public DateTime ValueTimestamp { get; set; }

        [Key]
        [Column(Order = 2)]
        public long CameraId { get; set; }

        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }
    }
}
