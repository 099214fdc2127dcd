/*
 * One tracked issue for a reseller, with its date, details, remarks and status all kept as
 * strings, plus the reseller ID.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class ProjectTrackerVM
    {
        public long ID { get; set; }
        public string IssueDate { get; set; }
        public string IssueDetails { get; set; }
        public string IssueRemarks { get; set; }
        public string IssueStatus { get; set; }
        public long ResellerID { get; set; }
    }
}
