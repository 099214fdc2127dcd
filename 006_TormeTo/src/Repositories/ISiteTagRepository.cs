/*
 * Declares the SiteTag repository contract: tags for a branch, and the branches carrying all of a
 * given set of tags.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface ISiteTagRepository : IRepository<SiteTag>
    {
        List<SiteTag> GetSiteTagByBranchID(long branchID);
        /// <summary>
        /// Per its name, it matches branches having every listed tag; the next member returns the
        /// same set as view models.
        /// </summary>
        List<long> GetBranchIDWithAllSelectedSiteTags(List<string> siteTags);
        List<FFBranchViewModel> GetBranchesWithAllSelectedSiteTags(List<string> siteTags);
    }
}
