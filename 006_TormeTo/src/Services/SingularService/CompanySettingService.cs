/*
 * Wraps the company-setting repository so callers can read settings by a predicate or by company
 * id, and add, update or delete them. Each write method calls the repository and then
 * SaveCompanySetting, which commits the injected unit of work, so every create, update or delete
 * is committed before the method returns. It also turns an account-type number into a lowercase
 * label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Repositories;
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Services.SingularService
{
    public class CompanySettingService : ICompanySettingService
    {
        private readonly ICompanySettingRepository companySettingRepository;
        private readonly IUnitOfWork unitOfWork;
        private readonly ICompanySettingService companySettingService;

        public CompanySettingService(ICompanySettingRepository companySettingRepository, IUnitOfWork unitOfWork)
        {
            this.companySettingRepository = companySettingRepository;
            this.unitOfWork = unitOfWork;
        }

        public CompanySetting GetCompanySetting(System.Linq.Expressions.Expression<Func<CompanySetting, bool>> where)
        {
            return companySettingRepository.Get(where);
        }

        public List<CompanySetting> GetMultipleCompanySetting(System.Linq.Expressions.Expression<Func<CompanySetting, bool>> where)
        {
            return companySettingRepository.GetMany(where).ToList<CompanySetting>();
        }

        public void CreateCompanySetting(CompanySetting model)
        {
            companySettingRepository.Add(model);
            SaveCompanySetting();
        }

        /// <summary>
        /// Matches on CompanyId, not on the setting's own key, so this returns every setting row
        /// for that company, or an empty list when it has none.
        /// </summary>
        public List<CompanySetting> GetCompanySettingData(long id)
        {
            return companySettingRepository.GetMany(r => r.CompanyId == id).ToList<CompanySetting>();
        }

        /// <summary>
        /// Also matches on CompanyId and hands back the single row the repository's Get yields for
        /// that company.
        /// </summary>
        public CompanySetting GetCompanySetting(long id)
        {
            return companySettingRepository.Get(r => r.CompanyId == id);
        }

        public void UpdateCompanySetting(CompanySetting model)
        {
            companySettingRepository.Update(model);
            SaveCompanySetting();
        }

        public void DeleteCompanySetting(int id)
        {
            // Here the id goes to GetById, so it is the setting's own key, unlike the CompanyId
            // matched by the lookups above.
            var company = companySettingRepository.GetById(id);
            companySettingRepository.Delete(company);
            SaveCompanySetting();
        }

        public void DeleteCompanySettingById(long id)
        {
            var company = companySettingRepository.GetById(id);
            companySettingRepository.Delete(company);
            SaveCompanySetting();
        }

        public IEnumerable<CompanySetting> GetAllCompanySettings()
        {
            return companySettingRepository.GetAll();
        }

        public void SaveCompanySetting()
        {
            unitOfWork.Commit();
        }

        public string ReturnCompanyAccountTypeToString(int accType)
        {
            // Any value that is not Retail, Mall or Custom falls to the default case and returns
            // this empty string. For example, the Mall value gives "mall".
            string returnString = "";

            switch (accType)
            {
                case (int)Enums.accType.Retail:
                    returnString = "retail";
                    break;

                case (int)Enums.accType.Mall:
                    returnString = "mall";
                    break;

                case (int)Enums.accType.Custom:
                    returnString = "custom";
                    break;
                default:
                    break;
            }

            return returnString;
        }
    }
}
