/*
 * Holds one hour of in and out counts for an area and implements ICountingValue.
 */
using TormeTo.Interface;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFAreaHourly : ICountingValue
    {
        public long Id { get; set; } // PK

        /// <summary>
        /// AreaId and ValueDateTime form a unique index, which allows one row per area per hour
        /// start. ValueTimestamp is not part of the index.
        /// </summary>
        [Index("IX_AreaDateHourly", 1, IsUnique = true)]
        public long AreaId { get; set; }

        [Index("IX_AreaDateHourly", 2, IsUnique = true)]
        public DateTime ValueDateTime { get; set; } // start of valuedatetime

        public DateTime ValueTimestamp { get; set; } // time uploaded to db

        public int ValueIn { get; set; }
        public int ValueOut { get; set; }

        [ForeignKey("AreaId")]
        public FFArea Area { get; set; } // navigation property
    }
}
