using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// Visitors seen (by wifi) in branch FromBranch and then in branch ToBranch.
    /// </summary>
    public class FFBranchCrossShop
    {
        [Key]
        public long Id { get; set; }
        public long ToBranch { get; set; }
        public virtual FFBranch FirstBranch { get; set; }
        public long FromBranch { get; set; }
        public virtual FFBranch SecondBranch { get; set; }
        public DateTime ValueDateTime { get; set; }
        public int WifiCount { get; set; }
    }
}
