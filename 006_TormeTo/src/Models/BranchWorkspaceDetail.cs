/*
 * Stores one target value for a branch in a workspace period. Its two foreign keys tie each row to
 * an FFBranch and to a WorkspacePeriod.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class BranchWorkspaceDetail
    {
        [Key]
        public long ID { get; set; }
        public long BranchID { get; set; }
        [ForeignKey("BranchID")]
        public virtual FFBranch Branch { get; set; }
        public long PeriodID { get; set; }
        [ForeignKey("PeriodID")]
        public virtual WorkspacePeriod WorkspacePeriod { get; set; }
        public long Target { get; set; }
    }
}
