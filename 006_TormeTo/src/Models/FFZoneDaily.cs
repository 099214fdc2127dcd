/*
 * Stores one zone's figures for a ValueDateTime: outside traffic, average dwell time, and new and
 * returning customer counts, linked to FFZone through ZoneID.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFZoneDaily
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long ID { get; set; }

        /// <summary>
        /// ZoneID and ValueDateTime form the unique index IX_ZoneAndDate, with the date first. Each
        /// zone can therefore have only one row per ValueDateTime.
        /// </summary>
        [Index("IX_ZoneAndDate", 2, IsUnique = true)]
        public long ZoneID { get; set; }

        [Index("IX_ZoneAndDate", 1, IsUnique = true)]
        public DateTime ValueDateTime { get; set; }

        public int OutsideTraffic { get; set; }

        public double AverageDwellTime { get; set; }

        public int NewCustomer { get; set; }

        public int ReturningCustomer { get; set; }

        [ForeignKey("ZoneID")]
        public FFZone Zone { get; set; }
    }
}
