/*
 * Lookup row that holds one reviewer name under an ID.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class VerificationReviewer
    {
        public VerificationReviewer() { }

        [Key]
        public long ID { get; set; }
        public string ReviewerName { get; set; }
    }
}
