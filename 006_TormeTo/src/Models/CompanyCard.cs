/*
 * Assigns one overview card, with a sort order and a role access string, to a company.
 */
using TormeTo.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class CompanyCard
    {
        // Navigational
        [Key]
        public long CompanyId { get; set; }
        /// <summary>
        /// CompanyId is both the key and the foreign key, so this table holds at most one row per
        /// company.
        /// </summary>
        [ForeignKey("CompanyId")]
        public virtual Company Company { get; set; }

        public OverviewCard CardId { get; set; }
        public int SortOrder { get; set; }
        public string RoleAccess { get; set; }
    }
}
