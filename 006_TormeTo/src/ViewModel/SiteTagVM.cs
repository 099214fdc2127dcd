/*
 * One named tag attached to a branch by its ID.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class SiteTagVM
    {
        public long ID { get; set; }
        public long branchID {get; set; }
        public string tagName { get; set; }
    }
}
