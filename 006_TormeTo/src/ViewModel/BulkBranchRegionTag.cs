/*
 * Links one tag string to a branch, given by its code, its numeric ID and its company ID.
 */
using System.Web;
namespace TormeTo.ViewModel
{
    public class BulkBranchRegionTag
    {
        public string BranchCode { get; set; }
        public long BranchId { get; set; }
        public long CompanyID { get; set; }
        public string Tag { get; set; }
    }
}
