/*
 * Saved report definition for a company: name and type, an optional fixed date range or an
 * always-latest flag, an optional folder, its creator and creation time, and a private flag.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;

namespace TormeTo.Models
{
    public class CustomReport
    {
        [Key]
        public long ID { get; set; }
        public long CompanyId { get; set; }
        public string ReportName { get; set; }
        public DateTime? ReportDateRangeStart { get; set; }
        public DateTime? ReportDateRangeEnd { get; set; }
        public bool IsAlwaysLatestDateRange { get; set; }
        /// <summary>
        /// ReportFolderID is nullable, so a report can sit outside any folder; CreatorUserID is
        /// required and ties the report to its User.
        /// </summary>
        public long? ReportFolderID { get; set; }
        [ForeignKey("ReportFolderID")]
        public virtual ReportFolder ReportFolder { get; set; }
        public long CreatorUserID { get; set; }
        [ForeignKey("CreatorUserID")]
        public virtual User User { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public bool isPrivate { get; set; }
        public Enums.ReportType ReportType { get; set; }
    }
}
