/*
 * Stores one zone's hourly outside traffic, zone counting and heat-map counting for a
 * ValueDateTime, linked to FFZone through ZoneID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFZoneHourly
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long ID { get; set; }

        /// <summary>
        /// IX_ZoneAndHour is unique on ValueDateTime then ZoneID, so a second row for the same zone
        /// and time is rejected.
        /// </summary>
        [Index("IX_ZoneAndHour", 2, IsUnique = true)]
        public long ZoneID { get; set; }

        [Index("IX_ZoneAndHour", 1, IsUnique = true)]
        public DateTime ValueDateTime { get; set; }

        public int OutsideTraffic { get; set; }
        
        public int ZoneCounting { get; set; }
        
        public int HeatMapCounting { get; set; }

        [ForeignKey("ZoneID")]
        public FFZone Zone { get; set; }
    }
}
