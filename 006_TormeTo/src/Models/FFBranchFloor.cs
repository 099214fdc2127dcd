/*
 * Entity for one floor of a branch, mapped through Entity Framework data annotations: ID is the
 * key, BranchId links the floor to FFBranch, and Zones and FFZones are lazy navigation collections
 * of FFCameraZone and FFZone rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFBranchFloor
    {
        [Key]
        public long ID { get; set; }
        public string Name { get; set; }
        public string Abbreviation { get; set; }
        public string LayoutURL { get; set; }
        public double Ratio { get; set; }
        public int Order { get; set; }
        public string SiteFloorPlanName { get; set; }

        // Sites
        // mall enhancement 2016-07-26
        public long BranchId{get; set;}
        /// <summary>
        /// The ForeignKey string must match the BranchId property name, so renaming one without the
        /// other breaks the mapping.
        /// </summary>
        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }

        // mall enhancement 2016-07-30
        public long CompanyId { get; set; }

        // zones
        public virtual ICollection<FFCameraZone> Zones { get; set; }

        // 2019-04-12 changed to new table
        public virtual ICollection<FFZone> FFZones { get; set; }
        /// <summary>
        /// NotMapped, so EventName is never read from or written to the table and only holds a
        /// value in memory.
        /// </summary>
        [NotMapped] public string EventName { get; set; }
    }
}
