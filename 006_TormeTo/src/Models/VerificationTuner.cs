/*
 * Lookup row that holds one tuner name under an ID, shaped like VerificationReviewer.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace TormeTo.Models
{
    public class VerificationTuner
    {
        public VerificationTuner() { }

        [Key]
        public long ID { get; set; }
        public string TunerName { get; set; }
    }
}
