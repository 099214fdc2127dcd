/*
 * Records queue and serve times per camera, keeping both an Int32 timestamp and a DateTime.
 * cameraID has no navigation property here.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class queueCounting
    {
        [Key]
        public Int64 ID { get; set; }
        public Int32 timestamp { get; set; }
        public DateTime DateTime { get; set; }
        public float serveTime { get; set; }
        public float queueTime {get; set; }
        public Int32 lastServeTime { get; set; }
        public Int64 cameraID { get; set; }
    }
}
