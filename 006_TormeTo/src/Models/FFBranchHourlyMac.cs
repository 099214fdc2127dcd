/*
 * Hourly per-device row for a branch. FirstSeen and LastSeen are long numbers rather than
 * DateTime, stored with dwell time, signal strength, status, day and an aggregation flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFBranchHourlyMac
    {
        /// <summary>
        /// Key column order comes from the Column Order values, giving ValueDateTime, BranchId,
        /// then Mac rather than the declaration order.
        /// </summary>
        [Key]
        [Column(Order = 3)]
        public string Mac { get; set; }

        [Key]
        [Column(Order = 2)]
        public long BranchId { get; set; }

        [Key]
        [Column(Order = 1)]
        public DateTime ValueDateTime { get; set; }

        public long LastSeen { get; set; }
        public long FirstSeen { get; set; }
        public int DwellTime { get; set; }
        public int SignalStrength { get; set; }

        public int Status { get; set; }

        public int Day { get; set; }
        public int IsAggregated { get; set; }

        [ForeignKey("BranchId")]
        public FFBranch Branch { get; set; }
    }
}
