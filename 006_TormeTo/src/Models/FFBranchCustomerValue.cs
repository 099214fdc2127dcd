/*
 * Returning-visit record for one MAC at one branch. The composite key is MAC then BranchId, so
 * each pair has one row, and BranchId also links to the FFBranch navigation.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFBranchCustomerValue
    {
        [Key]
        [Column(Order = 0)]
        public string MAC { get; set; }

        [Key]
        [Column(Order = 1)]
        public long BranchId { get; set; }
        [ForeignKey("BranchId")]
        public FFBranch Branch { get; set; }

        public DateTime LastSeen { get; set; }
        public int ReturningFrequency { get; set; }

    }
}
