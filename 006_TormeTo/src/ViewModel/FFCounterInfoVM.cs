/*
 * Groups a camera, its branch, company, a branch list and a counter model so that one view
 * receives them together. All of them start null.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Web;
using System.Web.Routing;

namespace TormeTo.ViewModel
{
    public class FFCounterInfoVM
    {
        public FFCameraViewModel Camera { get; set; }
        public FFBranchViewModel Branch { get; set; }
        public CompanyViewModel Company { get; set; }
        public List<FFBranchViewModel> BranchList { get; set; }
        public CounterVM Counter { get; set; }
    }
}
