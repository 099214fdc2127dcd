/*
 * Message record for a branch and company, with Timestamp kept as a long rather than a DateTime.
 */
namespace TormeTo.Models
{
    using MongoDB.Bson;
    using System.ComponentModel.DataAnnotations;

    public class MMHealthCheck
    {
        [Key]
        public long ID { get; set; }
        public string BranchId { get; set; }
        public string BranchName { get; set; }
        public string CompanyCode { get; set; }
        public string Message { get; set; }
        public long Timestamp { get; set; }
    }
}
