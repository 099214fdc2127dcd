/*
 * Grants one user access to one branch by linking User and FFBranch through UserId and BranchId.
 * No unique index is declared, so this model does not block duplicate pairs.
 */
namespace TormeTo.Models
{
    public class FFUserAccess
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long ID { get; set; }

        public long UserId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("UserId")]
        public virtual User User { get; set; }
        
        public long BranchId { get; set; }
        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }
    }
}
