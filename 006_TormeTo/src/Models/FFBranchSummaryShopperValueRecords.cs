/*
 * Two shapes for a shopper MAC seen at a branch, each limiting Mac to 17 characters. The Records
 * type keys on Mac and BranchId and keeps one ValueDateTime per pair, while
 * FFBranchSummaryShopperValues puts ValueDateTime first in its key and allows one row per time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFBranchSummaryShopperValueRecords
    {
        [Column(Order = 1)]
        [MaxLength(17)]
        [Key]
        public string Mac { get; set; }

        [Key]
        [Column(Order = 2)]
        public long BranchId { get; set; }


        [Column(Order = 3)]
        public DateTime ValueDateTime { get; set; }

    }
    public class FFBranchSummaryShopperValues
    {
        [Key]
        [Column(Order = 1)]
        public DateTime ValueDateTime { get; set; }
        [Key]
        [Column(Order = 2)]
        [MaxLength(17)]
        public string Mac { get; set; }
        [Key]
        [Column(Order = 3)]
        public long BranchId { get; set; }
    }
}
