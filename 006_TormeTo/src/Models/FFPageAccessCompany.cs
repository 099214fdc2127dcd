/*
 * Per-company page record: CompanyId points to Company, Page is a plain int, and three flags hold
 * the default access for the user, admin and reseller roles.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFPageAccessCompany
    {
        [Key]
        public long ID { get; set; }
        public long CompanyId { get; set; }
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }

        public int Page { get; set; }
        
        public bool DefaultUserAccess { get; set; }
        public bool DefaultAdminAccess { get; set; }
        public bool DefaultResellerAccess { get; set; }
    }
}
