/*
 * Groups a branch's daily predictions under one prediction date, holding both the branch ID and
 * the branch view model.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFBranchDailyPredictionViewModel
    {
        // Primary Key
        public DateTime PredictionDate { get; set; }

        // Foreign Key
        public long BranchId { get; set; }
        public FFBranchViewModel Branch { get; set; }
        public List<FFDailyPredictionViewModel> DailyPredictions { get; set; }
    }
}
