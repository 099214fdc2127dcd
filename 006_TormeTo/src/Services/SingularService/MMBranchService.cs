/*
 * Serves branch records and customization settings by passing queries to two repositories and
 * committing writes through one shared unit of work. Reads return the repository results, and the
 * two branch-list reads sort them by branch name. Each create, update or delete stages the change
 * in a repository and then calls Commit on the unit of work before the method returns.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class MMBranchService : IMMBranchService
    {
        private readonly IMMBranchRepository mmBranchRepository;
        private readonly IMMCustomizationSettingRepository mmCustomizationSettingRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMBranchService(IMMBranchRepository mmBranchRepository , IMMCustomizationSettingRepository mmCustomizationSettingRepository, IUnitOfWork unitOfWork)
        {
            this.mmBranchRepository = mmBranchRepository;
            this.mmCustomizationSettingRepository =  mmCustomizationSettingRepository;
            this.unitOfWork = unitOfWork;
        }

        public MMBranch GetBranchById(long branchid)
        {
            // Matches on BranchID, unlike GetItemIDFirst, which matches on the ID field.
            var branch = mmBranchRepository.Get(b => b.BranchID == branchid);
            return branch;
        }

        public IEnumerable<MMBranch> GetBranch()
        {
            // OrderBy is deferred, so the sort runs only when the caller enumerates the result.
            var branches = mmBranchRepository.GetAll().OrderBy(o => o.BranchName);
            return branches;
        }

        public IEnumerable<MMBranch> GetCompanyCode(string copmanyCode)
        {
            var branches = mmBranchRepository.GetMany(w=>w.CompanyCode == copmanyCode).OrderBy(o => o.BranchName);
            return branches;
        }
        
        /// <summary>
        /// The caller's predicate goes to the repository unchanged, and the result is not sorted.
        /// </summary>
        public IEnumerable<MMBranch> GetMany(System.Linq.Expressions.Expression<System.Func<MMBranch, bool>> @where)
        {
            var individualbranches = mmBranchRepository.GetMany(@where);
            return individualbranches;
        }

        public IEnumerable<MMCustomizationSetting> GetUpdated(System.Linq.Expressions.Expression<System.Func<MMCustomizationSetting, bool>> @where)
        {
            var updatedbranches = mmCustomizationSettingRepository.GetMany(@where);
            return updatedbranches;
        }

        public void CreateMMBranch(MMBranch branch)
        {
            mmBranchRepository.Add(branch);
            SaveBranch();
        }

        public void UpdateMMBranch(MMBranch branch)
        {
            mmBranchRepository.Update(branch);
            SaveBranch();
        }

        public void UpdateMMCustomizationSetting(MMCustomizationSetting updatedBranch)
        {
            mmCustomizationSettingRepository.Update(updatedBranch);
            SaveupdatedBranch();
        }

        /// <summary>
        /// SaveupdatedBranch and SaveBranch make the same single Commit call on the shared unit of
        /// work, so either name behaves the same here.
        /// </summary>
        public void SaveupdatedBranch()
        {
            unitOfWork.Commit();
        }

        public void SaveBranch()
        {
            unitOfWork.Commit();
        }

        public void DeleteMMBranch(int id)
        {
            // The int id is looked up with GetById, and whatever that returns is handed straight
            // to Delete before the commit.
            var branch = mmBranchRepository.GetById(id);
            mmBranchRepository.Delete(branch);
            SaveBranch();
        }
        public MMBranch GetItemIDFirst(long item1)
        {

            var branch = mmBranchRepository.Get(m => m.ID == item1);

            return branch;
        }
    }
}
