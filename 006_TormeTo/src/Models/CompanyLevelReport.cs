using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// A site's performance dashboard, listed by name in the report picker.
    /// </summary>
    public class CompanyLevelReport
    {
        [Key]
        public long ID { get; set; }
        public long BranchId { get; set; }
        public string Name { get; set; }
    }
}
