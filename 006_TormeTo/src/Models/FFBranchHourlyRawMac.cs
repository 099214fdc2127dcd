/*
 * Raw per-camera reading of a device MAC at a branch, with one row per Mac, BranchId, CameraId and
 * ValueDateTime and navigations to FFBranch and FFCamera. Every new instance starts with Status
 * and IsAggregated at 0.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFBranchHourlyRawMac
    {
        public FFBranchHourlyRawMac() {
            Status = 0;
            IsAggregated = 0;
        }

        /// <summary>
        /// The non-unique WifiAggregate index spans eight columns in the order Mac, Day, BranchId,
        /// FirstSeen, LastSeen, SignalStrength, IsAggregated, ValueDateTime. The second argument of
        /// each Index attribute sets this order, so changing one of those numbers reorders the
        /// index.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        [Index("WifiAggregate", 1, IsUnique = false, IsClustered = false)]
        public string Mac { get; set; }

        [Key]
        [Column(Order = 2)]
        [Index("WifiAggregate", 3, IsUnique = false, IsClustered = false)]
        public long BranchId { get; set; }

        [Key]
        [Column(Order = 3)]
        public long CameraId { get; set; }

        [Key]
        [Column(Order = 4)]
        [Index("WifiAggregate", 8, IsUnique = false, IsClustered = false)]
        public DateTime ValueDateTime { get; set; }

        [Index("WifiAggregate", 5, IsUnique = false, IsClustered = false)]
        public long LastSeen { get; set; }

        [Index("WifiAggregate", 4, IsUnique = false, IsClustered = false)]
        public long FirstSeen { get; set; }

        [Index("WifiAggregate", 6, IsUnique = false, IsClustered = false)]
        public int SignalStrength { get; set; }

        public int Status { get; set; } // 0 = 定要計算 1 = 電波弱い 2 = 確認定

        [Index("WifiAggregate", 7, IsUnique = false, IsClustered = false)]
        public int IsAggregated { get; set; }

        [Index("WifiAggregate", 2, IsUnique = false, IsClustered = false)]
        public int Day { get; set; }

        [ForeignKey("BranchId")]
        public FFBranch Branch { get; set; }

        [ForeignKey("CameraId")]
        public FFCamera Camera { get; set; }

    }
}
