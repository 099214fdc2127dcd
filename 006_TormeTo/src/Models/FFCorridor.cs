using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    /// <summary>
    /// Sub-area of a branch that groups cameras; with no key attribute, Id is the key by naming
    /// convention.
    /// </summary>
    public class FFCorridor
    {
        /// <summary>
        /// Corridor ID
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// Corridor name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Branch id
        /// </summary>
        public long BranchId { get; set; }

        /// <summary>
        /// Foreign key to __Branch.ID
        /// </summary>
        [ForeignKey("BranchId")]
        public virtual FFBranch Branch { get; set; }

        /// <summary>
        /// Cameras that assigned under this corridor
        /// </summary>
        public virtual ICollection<FFCamera> FFCameras { get; set; }

        // To Hide this corridor after delete
        public bool IsDeleted { get; set; }
    }
}
