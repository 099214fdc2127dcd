/*
 * Links a page number to a user: UserId points to User, Page is a plain int, and DefaultUserAccess
 * is a flag stored with the row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace TormeTo.Models
{
    public class FFPageAccess
    {
        [Key]
        public long ID { get; set; }
        public long UserId { get; set; }
        [ForeignKey("UserId")]
        public virtual User User { get; set; }

        public int Page { get; set; }
        // Install default manually on mariasql server
        public bool DefaultUserAccess { get; set; }
    }
}
