/*
 * Reads and updates per-branch version records for a company; each record is identified by company
 * code and branch ID. A status update changes either one branch's record or every record of the
 * company, then commits once through the shared unit of work. A version argument of zero or less
 * leaves the stored versions as they are.
 */
using System;
using System.Collections.Generic;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class MMVersionService : IMMVersionService
    {
        private readonly IMMVersionRepository mmVersionRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMVersionService(IMMVersionRepository mmModuleRepository, IUnitOfWork unitOfWork)
        {
            this.mmVersionRepository = mmModuleRepository;
            this.unitOfWork = unitOfWork;
        }
       
        /// <summary>
        /// Orders by Version ascending, so this returns the lowest version among the company's
        /// records: versions 2.0 and 1.5 give 1.5. With no records it returns null.
        /// </summary>
        public MMVersion GetVersion(string companyCode)
        {
            var items = mmVersionRepository.GetMany(m => m.CompanyCode == companyCode);
            if (items == null) return null;
            return items.OrderBy(o => o.Version).FirstOrDefault();
        }

        public MMVersion GetVersion(string companyCode, int branchId)
        {
            var item = mmVersionRepository.Get(m => m.CompanyCode == companyCode && m.BranchID == branchId);
            if (item == null) return null;
            return item;
        }

        public List<MMVersion> GetAll()
        {
            var items = this.mmVersionRepository.GetAll();
           
            return items.ToList();
        }

        public List<MMVersion> GetByCompanyCode(string CompanyCode)
        {
            var items = this.mmVersionRepository.GetMany(v => v.CompanyCode == CompanyCode);
            return items.ToList();
        }

        public MMVersion GetByBranchId(string companyCode, int branchId)
        {
            var item = this.mmVersionRepository.Get(v => v.CompanyCode == companyCode && v.BranchID == branchId);
            return item;
        }

        /// <summary>
        /// A version of 0 or less updates only Status. A version such as 2.5 sets both Status and
        /// Version before the single commit.
        /// </summary>
        public void UpdateStatus(string companyCode, int branchId, string status, double version)
        {
            var mmVersion = this.mmVersionRepository.Get(v => v.CompanyCode == companyCode && v.BranchID == branchId);
            mmVersion.Status = status;
            if (version > 0)
            {
                mmVersion.Version = version;
            }
            this.mmVersionRepository.Update(mmVersion);
            unitOfWork.Commit();
        }

        /// <summary>
        /// Every record of the company gets the same status, and the same version when that version
        /// is positive, so all branches end up aligned. The loop stages each update, and one commit
        /// saves them all.
        /// </summary>
        public void UpdateStatus(string companyCode, string status, double version)
        {
            var mmVersions = this.mmVersionRepository.GetMany(v => v.CompanyCode == companyCode);
            foreach(var mmVersion in mmVersions)
            {
                mmVersion.Status = status;
                if (version > 0)
                {
                    mmVersion.Version = version;
                }
                this.mmVersionRepository.Update(mmVersion);
            }
            unitOfWork.Commit();
        }
    }
}
