/*
 * Declares storage of SiteTag records and two branch queries driven by a list of tag strings. One
 * query returns branch ids and the other returns FFBranchViewModel entries.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.Entity;
using System.Linq.Expressions;
using TormeTo.ViewModel;
using TormeTo.Models;
using System.Net.Http;
using System.Net.Http.Headers;
using TormeTo.Helper;


namespace TormeTo.Services.SingularService
{
    public interface ISiteTagService
    {
        SiteTag GetSiteTag(Expression<Func<SiteTag, bool>> where);
        IEnumerable<SiteTag> GetSiteTags(Expression<Func<SiteTag, bool>> where);
        List<SiteTag> GetSiteTagDataList(Expression<Func<SiteTag, bool>> where);
        void CreateSiteTag(SiteTag model);
        void CreateSiteTagBulk(List<SiteTag> models);
        void UpdateSiteTag(SiteTag model);
        List<SiteTag> GetSiteTagData(long id);
        void DeleteSiteTag(long id);
        void DeleteSiteTagByBranchID(long id);
        IEnumerable<SiteTag> GetAllSiteTags();
        /// <summary>
        /// Takes tag strings, not SiteTag entities, and returns long branch ids.
        /// GetBranchesWithAllSelectedSiteTags takes the same input and returns view models.
        /// </summary>
        List<long> GetBranchIDWithAllSelectedSiteTags(List<string> siteTags);
        List<FFBranchViewModel> GetBranchesWithAllSelectedSiteTags(List<string> siteTags);
    }
}
