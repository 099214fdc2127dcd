using System.Collections.Generic;
using TormeTo.Models;

namespace TormeTo.ViewModel
{
    /// <summary>The sites of a company that carry one regional tag, and their ids.</summary>
    public class RegionalSiteViewModel
    {
        public List<FFBranch> SiteList { get; set; }
        public List<long> SiteIDList { get; set; }
    }
}
