/*
 * Two serial-keyed records: FFCFeedBack holds a data-issue category and comment, and
 * FFCDataIssueList holds a verification remark and problem statement.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class FFCFeedBack
    {
        public string Serial { get; set; }
        public string FFCDataIssueCategory { get; set; }
        public string FFCDataIssueComment { get; set; }
    }

    public class FFCDataIssueList
    {
        public string Serial { get; set; }
        public string Verification_UserRemark { get; set; }
        public string Verification_ProblemStatement { get; set; }
    }
}
