using System;
// use this for add primary key in the footfall_o table.
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    /// <summary>
    /// WiFi-based counting rows. The surrogate ID key allows several rows for the same camera and
    /// time.
    /// </summary>
    public class FFWifiFootfallCounting
    {
        // notice - use C#'s data annotations for mapping
        [Key]
        public long ID { get; set; }
        /// <summary>
        /// Counter is stored next to the in, out and outside totals; only the ID key makes a row
        /// unique.
        /// </summary>
        public int Counter { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public int Day { get; set; }

        // mapping
        public long CameraId { get; set; }
        [ForeignKey("CameraId")]
        public virtual FFCamera Camera { get; set; }
    }
}
