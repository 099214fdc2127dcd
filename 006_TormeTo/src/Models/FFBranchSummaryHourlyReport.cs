/*
 * Hourly counterpart of the daily branch summary, exposed through IHourlyCountingValues. It holds
 * in and out counts, a second in and out pair, zone and heat-map figures, and sales values. The
 * unique IX_Unique_VDT_BranchId index over ValueDateTime then BranchId keeps one row per branch
 * per timestamp, separate from the ID key.
 */
using TormeTo.Interface;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFBranchSummaryHourlyReport : IHourlyCountingValues
    {
        [Key]

        public long ID { get; set; }

        [Index("IX_Unique_VDT_BranchId", 1, IsUnique = true)]
        public DateTime ValueDateTime { get; set; }

        [Index("IX_Unique_VDT_BranchId", 2, IsUnique = true)]
        public long BranchId { get; set; }

        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }

        public int OutsideTraffic { get; set; }
        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        /// <summary>
        /// TurnInRate and HeatMapAvgDwell are float here, while the daily report uses double, so
        /// moving values from the daily type into this one narrows them.
        /// </summary>
        public float TurnInRate { get; set; }
        public int Day { get; set; }
        public long Timestamp { get; set; }

        public int ZoneCouting { get; set; }
        public int HeatMapStay { get; set; }
        public int HeatMapPassBy { get; set; }
        public float HeatMapAvgDwell { get; set; }

        public int ValueIn2 { get; set; }
        public int ValueOut2 { get; set; }

        public Int32 TransactionCount { get; set; }
        public Double SalesAmount { get; set; }
        public Double AverageAmount { get; set; }
        public Double SalesConversion { get; set; }
        public int IsAggregated { get; set; }

        public int AggregationStatus { get; set; }
    }
}
