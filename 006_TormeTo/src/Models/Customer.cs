using System;
using System.ComponentModel.DataAnnotations;

namespace TormeTo.Models
{
    /// <summary>
    /// A customer account of the site/report picker (FensaTixController.BranchReportWizard): its type (15 picks sites),
    /// the name it browses under, its last login and the report rights it has.
    /// </summary>
    public class Customer
    {
        [Key]
        public long ID { get; set; }
        public int? Type { get; set; }
        public bool IsEmbed { get; set; }
        public bool DownloadReport { get; set; }
        public string BrowseName { get; set; }
        public DateTime? LastLogin { get; set; }
        public int LoginTokenExpireInMinute { get; set; }
    }
}
