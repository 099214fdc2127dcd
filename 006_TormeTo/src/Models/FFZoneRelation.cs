/*
 * Stores one Value from a source zone to a target zone at a ValueDateTime, with branch and company
 * IDs. The three Key columns form a composite primary key in Column order, so each time, source
 * and target triple appears only once.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFZoneRelation
    {
        [Key]
        [Column(Order = 1)]
        public System.DateTime ValueDateTime { get; set; }

        [Key]
        [Column(Order = 2)]
        public long SourceZoneId { get; set; }

        [Key]
        [Column(Order = 3)]
        public long TargetZoneId { get; set; }

        public int Value { get; set; }

        public long BranchId { get; set; }

        public long CompanyId { get; set; }
    }
}
