/*
 * One day's prediction row: LastYearFF and ThisYearFF, last-year and this-year transaction counts,
 * their percentage changes and a weather string. Each row belongs to an FFBranchDailyPrediction
 * through BranchDailyPredictionId.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFDailyPrediction
    {
        [Key]
        public long ID { get; set; }
        public DateTime Date { get; set; }
        public int LastYearFF { get; set; }
        public int ThisYearFF { get; set; }
        public int LastYearTransactionCount { get; set; }
        public int ThisYearTransactionCount { get; set; }
        public double PercentageChangeFF { get; set; }
        public double PercentageChangeTransactionCount { get; set; }
        public string Weather { get; set; }

        // mapping
        public long BranchDailyPredictionId { get; set; }
        /// <summary>
        /// The ForeignKey string must match the BranchDailyPredictionId property name.
        /// </summary>
        [ForeignKey("BranchDailyPredictionId")]
        public virtual FFBranchDailyPrediction BranchDailyPrediction { get; set; }
    }
}
