/*
 * Wraps the AutoImportSetting repository for callers. Queries hand the predicate or company id to
 * the repository, and List-returning queries call ToList so the rows are gathered before
 * returning. Create, update and both delete methods commit through the injected unit of work right
 * after the repository call. The repository and unit of work are set once in the constructor and
 * used by every method.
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
    public class AutoImportSettingService : IAutoImportSettingService
    {
        private readonly IAutoImportSettingRepository AutoImportSettingRepository;
        private readonly IUnitOfWork unitOfWork;
        public AutoImportSettingService(IAutoImportSettingRepository AutoImportSettingRepository, IUnitOfWork unitOfWork)
        {
            this.AutoImportSettingRepository = AutoImportSettingRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns the single setting the repository's Get yields for the predicate.
        /// </summary>
        public AutoImportSetting GetAutoImportSetting(Expression<Func<AutoImportSetting, bool>> where)
        {

            var _subscriptList = AutoImportSettingRepository.Get(where);
            return _subscriptList;

        }

        public List<AutoImportSetting> GetMultipleAutoImportSetting(Expression<Func<AutoImportSetting, bool>> where)
        {

            var _subscriptList = AutoImportSettingRepository.GetMany(where).ToList();
            return _subscriptList;
        }

        public void CreateAutoImportSetting(AutoImportSetting model)
        {
            AutoImportSettingRepository.Add(model);
            SaveAutoImportSetting();
        }

        /// <summary>
        /// Filters on CompanyId. Passing 12 returns every setting stored for company 12 as a list,
        /// empty when there are none.
        /// </summary>
        public List<AutoImportSetting> GetAutoImportSettingData(long id)
        {
            return AutoImportSettingRepository.GetMany(r => r.CompanyId == id).ToList();
        }

        public void UpdateAutoImportSetting(AutoImportSetting model)
        {
            AutoImportSettingRepository.Update(model);
            SaveAutoImportSetting();
        }

        /// <summary>
        /// The entity is fetched by int id first because Delete takes an entity, not a key, and the
        /// removal is then committed.
        /// </summary>
        public void DeleteAutoImportSetting(int id)
        {
            var log = this.AutoImportSettingRepository.GetById(id);
            AutoImportSettingRepository.Delete(log);
            SaveAutoImportSetting();
        }

        /// <summary>
        /// Identical to DeleteAutoImportSetting except that the id is a long.
        /// </summary>
        public void DeleteAutoImportSettingById(long id)
        {
            var log = this.AutoImportSettingRepository.GetById(id);
            AutoImportSettingRepository.Delete(log);
            SaveAutoImportSetting();
        }

        /// <summary>
        /// Returns the repository's sequence without copying it into a list.
        /// </summary>
        public IEnumerable<AutoImportSetting> GetAllAutoImportSettings()
        {
            var _log = AutoImportSettingRepository.GetAll();
            return _log;
        }

        /// <summary>
        /// Public, so a caller may also commit the unit of work on its own.
        /// </summary>
        public void SaveAutoImportSetting()
        {
            unitOfWork.Commit();
        }
    }
}
