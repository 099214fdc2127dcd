/*
 * Defines a zone inside a branch: its name, floor, entrance and deleted flags and X/Y position. It
 * navigates to its branch, an optional floor, its cameras, Sankey rows and daily and hourly
 * figures.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using TormeTo.Interface;

namespace TormeTo.Models
{
    public class FFZone
    {
        /// <summary>
        /// This is named ID, so EF treats it as the key by convention without a Key attribute.
        /// </summary>
        public long ID { get; set; }

        public long BranchId { get; set; }

        [ForeignKey("BranchId")]
        public FFBranch Branch { get; set; }

        public string Name { get; set; }

        public bool IsDeleted { get; set; }

        public virtual ICollection<FFCamera> Cameras { get; set; }

        public int Floor { get; set; }

        public bool IsEntrance { get; set; }

        /// <summary>
        /// This is nullable, so a zone need not belong to a BranchFloor. The int Floor is kept
        /// separately.
        /// </summary>
        public long? BranchFloorId { get; set; }

        [ForeignKey("BranchFloorId")]
        public FFBranchFloor BranchFloor { get; set; }

        public double XAxis { get; set; }

        public double YAxis { get; set; }

        public virtual ICollection<FFZoneSankeyDaily> SankeyDailyA { get; set; }

        public virtual ICollection<FFZoneSankeyDaily> SankeyDailyB { get; set; }

        public virtual List<FFZoneDaily> ZoneDailies { get; set; }

        public virtual List<FFZoneHourly> ZoneHourlies { get; set; }
    }
}
