/*
 * Holds a dashboard's ID, owning user ID, sort order and name.
 */
using System.Web;

namespace TormeTo.ViewModel
{
    public class DashboardVM
    {
        public long ID { get; set; }
        public long userId { get; set; }
        public int sortOrder { get; set; }
        public string DashboardName { get; set; }
    }
}
