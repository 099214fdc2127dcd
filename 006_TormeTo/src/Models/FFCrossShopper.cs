/*
 * Per-branch cross-shopping tally for one week and ValueDateTime. It holds the bucket counts from
 * NoCrossShop through CrossMultipleShop, a TotalCrossShop sum and the in and out totals. It links
 * to FFBranch through BranchId and carries CompanyId only as a plain value.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFCrossShopper
    {
        [Key]
        public long ID { get; set; }
        public int Week { get; set; }
        public DateTime ValueDateTime { get; set; }
        public long ValueTimeStamp { get; set; }
        public int NoCrossShop { get; set; }
        public int CrossOneShop { get; set; }
        public int CrossTwoShop { get; set; }
        public int CrossThreeShop { get; set; }
        public int CrossFourShop { get; set; }
        public int CrossMultipleShop { get; set; }
        public int TotalCrossShop { get; set; }
        public int TotalValueIn { get; set; }
        public int TotalValueOut { get; set; }

        // Sites
        public long BranchId { get; set; }
        /// <summary>
        /// The ForeignKey string must match the BranchId property name.
        /// </summary>
        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }

        // mall enhancement 2016-07-26
        public long CompanyId { get; set; }
    }
}
