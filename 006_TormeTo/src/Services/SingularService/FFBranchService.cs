/*
 * Looks up, creates, updates and deletes FFBranch records through the repository, and follows
 * every write at once with a commit on the shared unit of work. Single-record writes use Commit,
 * while the list writes BulkInsert and BulkUpdate use BulkCommit. Some lookups filter out rows
 * whose IsDeleted flag is set and others return them, so callers must pick the method that matches
 * whether soft-deleted branches should appear.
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
    public class FFBranchService : IFFBranchService
    {
        private readonly IFFBranchRepository ffBranchRepository;
        private readonly IUnitOfWork unitOfWork;


        public FFBranchService(IFFBranchRepository ffBranchRepository, IUnitOfWork unitOfWork)
        {
            this.ffBranchRepository = ffBranchRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFBranch GetBranch(Expression<Func<FFBranch, bool>> where)
        {
            return ffBranchRepository.Get(where);
        }

        public FFBranch GetBranch(long branchId)
        {
            return ffBranchRepository.GetById(branchId);
        }

        public FFBranch GetBranch(string branchCode)
        {
            return ffBranchRepository.Get(w => w.BranchCode == branchCode);
        }
        public FFBranch GetBranchbyBranchCodeandCompanyID(string branchCode, long companyId)
        {
            return ffBranchRepository.Get(w => w.BranchCode == branchCode && w.CompanyId == companyId);
        }
        public FFBranch GetBranchByCompanyId(long companyId)
        {
            // Returns one FFBranch from the repository's Get for the company filter, even when the
            // company has several branches; GetAllBranches(companyId) gives the full set.
            return ffBranchRepository.Get(w => w.CompanyId == companyId);
        }

        public FFBranch GetBranchByBranchId(long branchId)
        {
            return ffBranchRepository.Get(w => w.ID == branchId);
        }

        public IEnumerable<FFBranch> GetAllBranches()
        {
            return ffBranchRepository.GetAll();
        }

        public IEnumerable<FFBranch> GetAllBranches(long companyId, UserAccessVM userAccess = null)
        {
            // A non-null userAccess with at least one branch id narrows the result to those ids
            // within the company. A null userAccess or an empty id list falls back to every
            // non-deleted branch of the company. Example: ids {3, 7} with company 1 return only
            // branches 3 and 7 of company 1 that are not deleted.
            if (userAccess != null && userAccess.branchIds.Count > 0) return ffBranchRepository.GetMany((w) => w.CompanyId == companyId && userAccess.branchIds.Contains(w.ID) && w.IsDeleted == false);
            else return ffBranchRepository.GetMany((w) => w.CompanyId == companyId && !w.IsDeleted);
        }

        public List<FFBranch> GetAllBranchCode(long companyID)
        {
            // Unlike GetAllBranches(companyId), this includes branches marked IsDeleted.
            return ffBranchRepository.GetMany(b => b.CompanyId == companyID).ToList();
        }

        public List<FFBranch> GetBranches(IEnumerable<long> ids)
        {
            return ffBranchRepository.GetMany(b => ids.Contains(b.ID) && b.IsDeleted == false).ToList();
        }

        public IEnumerable<FFBranch> GetBranches(Expression<Func<FFBranch, bool>> where)
        {
            return ffBranchRepository.GetMany(where);
        }

        public IEnumerable<FFBranch> GetBranchesByCompanyId(long companyId)
        {
            // No IsDeleted filter is applied, so soft-deleted branches are returned too.
            return GetBranches(x => x.CompanyId == companyId);
        }

        public void CreateBranch(FFBranch model)
        {
            ffBranchRepository.Add(model);
            SaveFFBranch();
        }

        public void BulkCreateBranch(List<FFBranch> models)
        {
            ffBranchRepository.BulkInsert(models);
            SaveFFBranchList();
        }

        public long CreateNewBranch(FFBranch model)
        {
            ffBranchRepository.Add(model);
            SaveFFBranch();

            // The ID is read after the commit, so a key generated by the store on save is what the
            // caller receives.
            return model.ID;
        }

        public void UpdateBranch(FFBranch model)
        {
            ffBranchRepository.Update(model);
            SaveFFBranch();
        }

        public long UpdateSite(FFBranch model)
        {
            ffBranchRepository.Update(model);
            SaveFFBranch();

            return model.ID;
        }

        public void DeleteBranch(FFBranch model)
        {
            ffBranchRepository.Delete(model);
            SaveFFBranch();
        }

        public void SaveFFBranch()
        {
            unitOfWork.Commit();
        }

        public void SaveFFBranchList()
        {
            // Bulk writes are paired with BulkCommit instead of Commit.
            unitOfWork.BulkCommit();
        }
        public void UpdateBranchList(List<FFBranch> models)
        {
            ffBranchRepository.BulkUpdate(models);
            SaveFFBranchList();
        }
    }
}
