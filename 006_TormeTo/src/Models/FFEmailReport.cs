/*
 * Records one report email: its source FFReport, its creation and send times, and the company,
 * branch, user and address it went to.
 */
namespace TormeTo.Models
{
    public class FFEmailReport
    {
        [System.ComponentModel.DataAnnotations.Key]
        public long ID { get; set; }

        public long ReportId { get; set; }

        [System.ComponentModel.DataAnnotations.Schema.ForeignKey("ReportId")]
        public virtual FFReport FFReport { get; set; }


        public System.DateTime CreatedDateTime { get; set; }

        public string CompanyCode { get; set; }

        public long BranchId { get; set; }

        /// <summary>
        /// The branch name is stored as its own text and is not read through BranchId.
        /// </summary>
        public string BranchName { get; set; }

        public int UserId { get; set; }

        public string Email { get; set; }

        public System.DateTime SendTime { get; set; }

        
    }
}
