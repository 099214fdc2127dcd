using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    /// <summary>
    /// One workspace period of a company; its branch targets are the BranchWorkspaceDetails.
    /// </summary>
    public class WorkspacePeriod
    {
        [Key]
        public long ID { get; set; }
        public long CompanyID { get; set; }
        [ForeignKey("CompanyID")]
        public virtual Company Company { get; set; }
        public virtual ICollection<BranchWorkspaceDetail> BranchWorkspaceDetails { get; set; }
    }
}
