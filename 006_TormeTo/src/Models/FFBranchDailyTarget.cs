/*
 * Sales target for one branch on one day number, with creation and update timestamps.
 */
using TormeTo.Helper;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class FFBranchDailyTarget
    {
        /// <summary>
        /// BranchId and Day form a composite key, BranchId first, so each branch holds at most one
        /// target per Day value.
        /// </summary>
        [Key]
        [Column(Order = 1)]
        public long BranchId { get; set; }
        [Key]
        [Column(Order = 2)]
        public int Day { get; set; }
        public int SalesTarget { get; set; }
        /// <summary>
        /// Both timestamps are set when the object is constructed, not when it is saved.
        /// </summary>
        public long CreatedTimestamp { get; set; } =  Utility.ConvertToTimestamp(DateTime.UtcNow);
        public long UpdatedTimestamp { get; set; } =  Utility.ConvertToTimestamp(DateTime.UtcNow);

        #region FK
        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }
        #endregion

    }
}
