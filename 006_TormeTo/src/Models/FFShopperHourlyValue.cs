/*
 * Per-MAC sighting row keyed by ValueDateTime, CameraId and MAC in that order, with first_seen and
 * last_seen stored as long values and a status. Unlike FFOutsideTraffic, it declares no Camera
 * navigation property.
 */
using TormeTo.Enums;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    // 13-05-2015 this table is running in footfall_o
    public class FFShopperHourlyValue
    {
        [Key, Column(Order = 3)]
        public string MAC { get; set; }
        public string HashMac { get; set; }
        public long first_seen { get; set; }
        public long last_seen { get; set; }
        public int status { get; set; }
        [Key, Column(Order = 1)]
        public DateTime ValueDateTime { get; set; }
        public int Day { get; set; }
        [Key, Column(Order = 2)]
        public long CameraId { get; set; }
    }
}
