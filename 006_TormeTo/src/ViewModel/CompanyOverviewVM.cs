/*
 * Pairs one visitor total with a per-day breakdown held as CompanyVisitorByDay rows.
 */
using System.Collections.Generic;
using System.Web;

namespace TormeTo.ViewModel
{
    public class CompanyOverviewVM
    {
        public int VisitorCount { get; set; }
        public List<CompanyVisitorByDay> CompanyVisitorByDay { get; set; }
    }
}
