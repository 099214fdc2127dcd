using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    /// <summary>
    /// Groups a company's branches into named regions.
    /// </summary>
    public class FFRegion
    {
        /// <summary>
        /// Region ID
        /// </summary>
        [Key]
        public long ID { get; set; }

        /// <summary>
        /// Foreign key to Company.ID
        /// </summary>
        public long CompanyId { get; set; }
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }

        /// <summary>
        /// Region name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The collection of site (Branch)
        /// </summary>
        public virtual ICollection<FFBranch> Branches { get; set; }
    }
}
