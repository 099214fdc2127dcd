/*
 * Reads the records that link a company code to module types, and offers a commit on the shared
 * unit of work. A record can be looked up by company code and module type together, by company
 * code alone, or by id. Only the company-code lookup returns its results copied into a List.
 */
using System.Collections.Generic;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class MMModuleCompanyService : IMMModuleCompanyService
    {
        private readonly IMMModuleCompanyRepository mmModuleCompanyRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMModuleCompanyService(IMMModuleCompanyRepository mmModuleRepository, IUnitOfWork unitOfWork)
        {
            this.mmModuleCompanyRepository = mmModuleRepository;
            this.unitOfWork = unitOfWork;
        }

        public void SaveMMModuleCompany()
        {
            unitOfWork.Commit();
        }

        /// <summary>
        /// Both keys must match, and the single result comes from the repository's Get.
        /// </summary>
        public MMModuleCompany GetMMModuleCompany(string companyCode, int moduleTypeId)
        {
            return mmModuleCompanyRepository.Get(m => m.CompanyCode == companyCode && m.ModuleTypeId == moduleTypeId);
        }

        public List<MMModuleCompany> GetMMModuleCompanyByCompanyCode(string companyCode)
        {
            return mmModuleCompanyRepository.GetMany(m => m.CompanyCode == companyCode).ToList();
        }

        public MMModuleCompany GetById(int id)
        {
            return mmModuleCompanyRepository.GetById(id);
        }
    }
}
