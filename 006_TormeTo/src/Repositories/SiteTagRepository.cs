/*
 * Reads site tags, which are names attached to branches. It can list the tags of one branch, or
 * find the branches that carry every tag in a given list. The per-branch lookup uses the inherited
 * dbset. The two multi-tag lookups each open and dispose their own TormeToContext and work only
 * through it.
 */
using TormeTo.Databases;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Repositories
{
    public class SiteTagRepository : RepositoryBase<SiteTag>, ISiteTagRepository
    {
        public SiteTagRepository(IDatabaseFactory databaseFactory)
      : base(databaseFactory)
        {
        }

        public List<SiteTag> GetSiteTagByBranchID(long branchID)
        {
            // The filter runs in the database, and the copies built after AsEnumerable carry only
            // ID, branchID and tagName.
            var siteTagList = dbset.Where(st => st.branchID == branchID).AsEnumerable().Select(tag => new SiteTag
            {
                ID = tag.ID,
                branchID = tag.branchID,
                tagName = tag.tagName
            }).ToList();

            return siteTagList;
        }

        /// <summary>
        /// Returns the IDs of the branches that have a tag row for every name in siteTags. An empty
        /// list matches no rows and so returns no IDs.
        /// </summary>
        public List<long> GetBranchIDWithAllSelectedSiteTags(List<string> siteTags)
        {
            List<long> branches;

            // This context is separate from the one the factory provides, and it is disposed when
            // the block ends, even on the return.
            using (var db = new TormeToContext())
            {
                // Tag rows whose name is in the list are grouped by branch, and only groups whose
                // row count equals the list length are kept. For ["A","B"], a branch tagged A and
                // B has 2 rows and is kept, while a branch tagged only A has 1 and is dropped. The
                // count is of rows, not distinct names, so duplicate tag rows or repeated names in
                // the list change the result.
                branches = db.SiteTag
                          .Where(siteTag => siteTags.Contains(siteTag.tagName))
                          .GroupBy(siteTag => siteTag.branchID)
                          .Where(groupedByBranchID => groupedByBranchID.Count() == siteTags.Count())
                          .Select(groupedByBranchID => groupedByBranchID.Key).ToList();
                return branches;
            }
        }

        /// <summary>
        /// Same all-tags match as above, but it returns the matching branches with their ID, name
        /// and code.
        /// </summary>
        public List<FFBranchViewModel> GetBranchesWithAllSelectedSiteTags(List<string> siteTags)
        {
            List<FFBranchViewModel> ffBranchViewModels;
            using (var db = new TormeToContext())
            {
                // This query is materialized first, so the second query receives a plain list of
                // IDs.
                var branchIDWithSelectedSiteTags = db.SiteTag
                  .Where(siteTag => siteTags.Contains(siteTag.tagName))
                  .GroupBy(siteTag => siteTag.branchID)
                  .Where(groupedByBranchID => groupedByBranchID.Count() == siteTags.Count())
                  .Select(groupedByBranchID => groupedByBranchID.Key).ToList();

                // A second database round trip loads the branches whose ID is in that list. No
                // matching IDs gives an empty list.
                ffBranchViewModels = db.ffBranch
                                      .Where(branch => branchIDWithSelectedSiteTags.Contains(branch.ID))
                                      .Select(s => new FFBranchViewModel
                                      {
                                          ID = s.ID,
                                          BranchName = s.BranchName,
                                          BranchCode = s.BranchCode
                                      }).ToList();

                return ffBranchViewModels;
            }
        }

    }
}
