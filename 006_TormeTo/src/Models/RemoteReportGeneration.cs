using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// A request from the central server to a client server to generate a branch report;
    /// GenerationStatus runs "new", "pending", "generated".
    /// </summary>
    public class RemoteReportGeneration
    {
        [Key]
        public long ID { get; set; }
        public string ServerGUID { get; set; }
        public long BranchID { get; set; }
        public string ReportName { get; set; }
        public string GenerationStatus { get; set; }
        public DateTime RowCreatedDateTime { get; set; }
    }
}
