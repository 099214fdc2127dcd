/*
 * Stores a wifi count between two zones of one branch for a Batch number and a DateTime, with
 * foreign keys to FFBranch and twice to FFZone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFZoneSankeyDaily
    {
        [Key]
        public long Id { get; set; }

        public long BranchId { get; set; }

        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }

        /// <summary>
        /// ZoneIdA and ZoneIdB both point at FFZone. FFZone lists rows of this type in its
        /// SankeyDailyA and SankeyDailyB collections.
        /// </summary>
        public long ZoneIdA { get; set; }

        [ForeignKey("ZoneIdA")]
        public virtual FFZone FFZoneA { get; set; }

        public long ZoneIdB { get; set; }

        [ForeignKey("ZoneIdB")]
        public virtual FFZone FFZoneB { get; set; }

        public int Batch { get; set; }

        public int WifiCount { get; set; }

        public DateTime DateTime { get; set; }
    }
}
