/*
 * Reads and writes SiteTag records through the repository and commits each write on the shared
 * unit of work; the bulk insert uses BulkCommit and the other writes use Commit. Deletion works
 * either by tag id or for every tag of one branch. The two tag-selection queries pass the tag
 * names straight to repository methods and return their results unchanged.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;


namespace TormeTo.Services.SingularService
{
    public class SiteTagService : ISiteTagService
    {
        private readonly ISiteTagRepository siteTagRepository;
        private readonly IUnitOfWork unitOfWork;


        public SiteTagService(ISiteTagRepository siteTagRepository, IUnitOfWork unitOfWork)
        {
            this.siteTagRepository = siteTagRepository;
            this.unitOfWork = unitOfWork;
        }

        public SiteTag GetSiteTag(Expression<Func<SiteTag, bool>> where)
        {
            return siteTagRepository.Get(where);
        }

        public IEnumerable<SiteTag> GetSiteTags(Expression<Func<SiteTag, bool>> where)
        {
            return siteTagRepository.GetMany(@where);
        }

        public void CreateSiteTag(SiteTag model)
        {
            siteTagRepository.Add(model);
            SaveSiteTag();
        }

        public void CreateSiteTagBulk(List<SiteTag> models)
        {
            siteTagRepository.BulkInsert(models);
            SaveSiteTagBulk();
        }

        public List<SiteTag> GetSiteTagData(long id)
        {
            // Filters on the key, so the list holds the rows with that ID, or is empty when none
            // exists.
            return siteTagRepository.GetMany(r => r.ID == id).ToList();
        }

        public List<SiteTag> GetSiteTagDataList(Expression<Func<SiteTag, bool>> where)
        {
            return siteTagRepository.GetMany(where).ToList();
        }

        public void UpdateSiteTag(SiteTag model)
        {
            siteTagRepository.Update(model);
            SaveSiteTag();
        }

        public void DeleteSiteTag(long id)
        {
            // Deletion by id loads the entity with GetById and passes that entity to Delete before
            // the commit.
            var siteTag = siteTagRepository.GetById(id);
            siteTagRepository.Delete(siteTag);
            SaveSiteTag();
        }

        public void DeleteSiteTagByBranchID(long branchID)
        {
            // Every tag whose branchID matches is removed in one commit.
            siteTagRepository.Delete(w=>w.branchID==branchID);
            SaveSiteTag();
        }

        public IEnumerable<SiteTag> GetAllSiteTags()
        {
            return siteTagRepository.GetAll();
        }

        public void SaveSiteTag()
        {
            unitOfWork.Commit();
        }

        public void SaveSiteTagBulk()
        {
           unitOfWork.BulkCommit();
        }

        public List<long> GetBranchIDWithAllSelectedSiteTags(List<string> siteTags)
        {
            return siteTagRepository.GetBranchIDWithAllSelectedSiteTags(siteTags);
            
        }
        /// <summary>
        /// Returns branch view models from the repository rather than SiteTag rows.
        /// </summary>
        public List<FFBranchViewModel> GetBranchesWithAllSelectedSiteTags(List<string> siteTags)
        {
            return siteTagRepository.GetBranchesWithAllSelectedSiteTags(siteTags);
            
        }


    }
}
