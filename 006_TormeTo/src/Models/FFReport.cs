/*
 * Describes one report entry: name, sort order, description, link, role access and frequency as
 * strings, an on/off Status, an int ReportType and a BranchId.
 */
namespace TormeTo.Models
{
    public class FFReport
    {

        [System.ComponentModel.DataAnnotations.Key]
        public long ID { get; set; }

        public string ReportName { get; set; }

        public int SortOrder { get; set; }

        public string Description { get; set; }

        public string Link { get; set; }

        public string RoleAccess { get; set; }

        public string Frequency { get; set; }

        public bool Status { get; set; }
        public int ReportType { get; set; }
        public long BranchId { get; set; }
    }
}
