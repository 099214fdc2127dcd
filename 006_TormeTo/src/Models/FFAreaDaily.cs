/*
 * Holds one day of counting totals for an area and implements ICountingValue. It stores in and out
 * counts, new and returning customers, wifi counts split by dwell interval, and average dwell
 * time.
 */
using TormeTo.Interface;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFAreaDaily : ICountingValue
    {
        public long Id { get; set; } // PK

        /// <summary>
        /// AreaId and Date form one unique composite index, so each area has at most one row per
        /// date. Inserting a second row for the same pair fails.
        /// </summary>
        [Index("IX_AreaDateDaily", 1, IsUnique = true)]
        public long AreaId { get; set; }

        [Index("IX_AreaDateDaily", 2, IsUnique = true)]
        public DateTime Date { get; set; } // lower limit

        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int NewCustomer { get; set; }
        public int ReturningCustomer { get; set; }

        public int LessIntervalWifiCount { get; set; }
        public int BetweenIntervalWifiCount { get; set; }
        public int OverIntervalMinWifiCount { get; set; }

        [DefaultValue(0)]
        public double AverageDwellTime { get; set; }

        /// <summary>
        /// These threshold and target columns belong to the daily row itself and are separate from
        /// the fields of the same names on FFArea.
        /// </summary>
        public int MinDwellThreshold { get; set; }
        public int MaxDwellThreshold { get; set; }
        public int TargetVisitorCount { get; set; }

        [ForeignKey("AreaId")]
        public FFArea Area { get; set; } // navigation property

    }
}
