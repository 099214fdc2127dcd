/*
 * Holds one day's last-year and this-year footfall and transaction counts, their percentage
 * changes and weather, linked back to its parent BranchDailyPrediction.
 */
using System;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFDailyPredictionViewModel
    {
        public DateTime Date { get; set; }

        // Footfall
        public int LastYearFF { get; set; }
        public int ThisYearFF { get; set; }
        public int LastYearTransactionCount { get; set; }
        public int ThisYearTransactionCount { get; set; }
        /// <summary>
        /// Percentage changes are stored values, not computed here from the counts.
        /// </summary>
        public double PercentageChangeFF { get; set; }
        public double PercentageChangeTransactionCount { get; set; }
        public string Weather { get; set; }

        // Relationships
        public long BranchDailyPredictionId { get; set; }
        public FFBranchDailyPredictionViewModel BranchDailyPrediction { get; set; }
    }
}
