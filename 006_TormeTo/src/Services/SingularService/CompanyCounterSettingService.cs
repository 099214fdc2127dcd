/*
 * Wraps the CompanyCounterSetting repository. Lookups take a predicate or a company id and are
 * passed straight through, and the list-returning ones call ToList so rows are gathered before the
 * method returns. Each create, update or delete calls the repository and then commits the injected
 * unit of work. The repository and unit of work come from the constructor and are shared by all
 * methods.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
namespace TormeTo.Services.SingularService
{
    public class CompanyCounterSettingService : ICompanyCounterSettingService
    {
        private readonly ICompanyCounterSettingRepository companyCounterSettingRepository;
        private readonly IUnitOfWork unitOfWork;
        public CompanyCounterSettingService(ICompanyCounterSettingRepository companyCounterSettingRepository, IUnitOfWork unitOfWork)
        {
            this.companyCounterSettingRepository = companyCounterSettingRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns the one setting the repository's Get produces for the predicate.
        /// </summary>
        public CompanyCounterSetting GetCompanyCounterSetting(Expression<Func<CompanyCounterSetting, bool>> where)
        {

            var _subscriptList = companyCounterSettingRepository.Get(where);
            return _subscriptList;

        }

        /// <summary>
        /// ToList gathers every matching setting before returning, so later changes to the query
        /// source do not alter the returned list.
        /// </summary>
        public List<CompanyCounterSetting> GetMultipleCompanyCounterSetting(Expression<Func<CompanyCounterSetting, bool>> where)
        {

            var _subscriptList = companyCounterSettingRepository.GetMany(where).ToList();
            return _subscriptList;
        }

        public void CreateCompanyCounterSetting(CompanyCounterSetting model)
        {
            companyCounterSettingRepository.Add(model);
            SaveCompanyCounterSetting();
        }

        /// <summary>
        /// Matches on CompanyId. For id 3 the list holds every counter setting of company 3, and it
        /// is empty when that company has none.
        /// </summary>
        public List<CompanyCounterSetting> GetCompanyCounterSettingData(long id)
        {
            return companyCounterSettingRepository.GetMany(r => r.CompanyId == id).ToList();
        }

        public void UpdateCompanyCounterSetting(CompanyCounterSetting model)
        {
            companyCounterSettingRepository.Update(model);
            SaveCompanyCounterSetting();
        }

        /// <summary>
        /// Loads the entity by int id and passes it to Delete, which takes an entity rather than a
        /// key, then commits.
        /// </summary>
        public void DeleteCompanyCounterSetting(int id)
        {
            var log = this.companyCounterSettingRepository.GetById(id);
            companyCounterSettingRepository.Delete(log);
            SaveCompanyCounterSetting();
        }

        /// <summary>
        /// Same as DeleteCompanyCounterSetting but takes a long id.
        /// </summary>
        public void DeleteCompanyCounterSettingById(long id)
        {
            var log = this.companyCounterSettingRepository.GetById(id);
            companyCounterSettingRepository.Delete(log);
            SaveCompanyCounterSetting();
        }

        /// <summary>
        /// Returns the repository's GetAll result directly, without copying it into a list.
        /// </summary>
        public IEnumerable<CompanyCounterSetting> GetAllCompanyCounterSettings()
        {
            var _log = companyCounterSettingRepository.GetAll();
            return _log;
        }

        /// <summary>
        /// Public, so a caller can also commit the shared unit of work on its own.
        /// </summary>
        public void SaveCompanyCounterSetting()
        {
            unitOfWork.Commit();
        }
    }
}
