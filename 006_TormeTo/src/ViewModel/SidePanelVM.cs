/*
 * Groups a dashboard list and a recent-view list into one model.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class SidePanelVM
    {
        public List<FFDashboard> Dashboard { get; set; }
        public List<FFRecentView> RecentView { get; set; }
    }
}
