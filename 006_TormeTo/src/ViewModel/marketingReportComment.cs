/*
 * Pairs a comment text with the long id of the report it belongs to.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class marketingReportComment
    {
        public string comment { get; set; }
        public long reportID { get; set; }





    }
}
