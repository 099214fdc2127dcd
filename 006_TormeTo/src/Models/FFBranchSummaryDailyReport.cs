/*
 * Daily summary for one branch: in and out counts, outside traffic, Wi-Fi dwell buckets, new and
 * returning customers, cross-visit counts, dwell and sales figures, exposed through
 * IDailyCountingValues. ID is the key. The unique IX_BranchDate index over Date then BranchId
 * allows one row per branch per Date, so a second insert of the same pair fails in the database.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using TormeTo.Interface;

namespace TormeTo.Models
{
    public class FFBranchSummaryDailyReport : IDailyCountingValues
    {
        [Key]

        public long ID { get; set; }

        /// <summary>
        /// Date is a long, not a DateTime, so every writer must encode days the same way or the
        /// unique index will not catch duplicates.
        /// </summary>
        [Index("IX_BranchDate", 1, IsUnique = true)]
        public long Date { get; set; }

        [Index("IX_BranchDate", 2, IsUnique = true)]
        public long BranchId { get; set; }

        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }

        public int ValueIn { get; set; }
        public int ValueOut { get; set; }
        public int OutsideTraffic { get; set; }
        public double TurnInRate { get; set; }

        public int FifteenMinWifiCount { get; set; }
        public int ThirteenMinWifiCount { get; set; }
        public int OverWifiCount { get; set; }

        public int NewCustomer { get; set; }
        public int WeeklyCustomer { get; set; }
        public int MonthlyCustomer { get; set; }

        public int CrossOneCustomer { get; set; }
        public int CrossTwoCustomer { get; set; }
        public int CrossThreeCustomer { get; set; }
        public int CrossMoreCustomer { get; set; }
        public double AverageDwellTime { get; set; }

        public Int32 TransactionCount { get; set; }
        public Double SalesAmount { get; set; }
        public Double AverageAmount { get; set; }
        public Double SalesConversion { get; set; }

        public String PatchStatus { get; set; }
        public int IsAggregated { get; set; }

        public int SalesTarget { get; set; }

        public int AggregationStatus { get; set; }
    }
}
