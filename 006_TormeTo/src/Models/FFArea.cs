/*
 * Defines an area inside a branch. It has dwell thresholds and exclusion bounds in seconds, an
 * optional parent area, a soft-delete flag and a visitor target. It owns daily, hourly and
 * configuration records, and it appears at both ends of sankey flow rows.
 */
using TormeTo.Interface;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFArea
    {
        public long Id { get; set; } // Primary Key

        public string Name { get; set; }

        public long BranchId { get; set; } // Foreign Key
        /// <summary>
        /// These four values are in seconds: 900 / 60 gives the 15 minutes noted. The exclusion
        /// range, 120 to 7200, is wider than the threshold band, 900 to 1800.
        /// </summary>
        public int MinDwellThreshold { get; set; } = 900; //15 mins
        public int MaxDwellThreshold { get; set; } = 1800; //30 mins
        public int MinDwellExclude { get; set; } = 120; //2 mins
        public int MaxDwellExclude { get; set; } = 7200; //2 hours
        public long? ParentAreaId { get; set; } // if user wants to create entrance area as a main area

        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; } //Navigation property

        /// <summary>
        /// ParentAreaId is nullable, so an area with no parent is top-level. The self-reference
        /// lets one area sit under another.
        /// </summary>
        [ForeignKey("ParentAreaId")]
        public virtual FFArea ParentArea { get; set; }


        /// <summary>
        /// IsDeleted marks an area as removed while its row and its child records stay in place.
        /// </summary>
        public bool IsDeleted { get; set; }

        public int TargetVisitorCount { get; set; } = 0;

        public virtual ICollection<AreaConfigurationSetting> AreaConfigurationSettings { get; set; }
        public virtual ICollection<FFAreaDaily> AreaDailies { get; set; }
        public virtual ICollection<FFAreaHourly> AreaHourlies { get; set; }
        /// <summary>
        /// Two collections of the same type map the FromArea side and the ToArea side of
        /// FFAreaSankey.
        /// </summary>
        public virtual ICollection<FFAreaSankey> FromAreaSankeys { get; set; }
        public virtual ICollection<FFAreaSankey> ToAreaSankeys { get; set; }

    }
}
