/*
 * Header row that groups one branch's predictions for a PredictionDate. BranchId links to
 * FFBranch, and the virtual navigations let Entity Framework lazy-load the branch and the
 * DailyPredictions collection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFBranchDailyPrediction
    {
        [Key]
        public long ID { get; set; }
        public DateTime PredictionDate { get; set; }

        public long BranchId { get; set; }

        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }

        public virtual ICollection<FFDailyPrediction> DailyPredictions { get; set; }

    }
}
