/*
 * CRUD service for AutoExportSettings records, backed by one repository and a unit of work. Reads
 * pass a predicate or a company id to the repository and return one record, a list or the
 * repository's enumerable. Every create, update and delete queues its change and then calls
 * SaveAutoExportSetting, which commits the unit of work.
 */
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using System;

namespace TormeTo.Services.SingularService
{
    public class AutoExportSettingService : IAutoExportSettingService
    {
        #region constructor Injection
        private readonly IAutoExportSettingRepository AutoExportSettingRepository;
        private readonly IUnitOfWork unitOfWork;

        public AutoExportSettingService(IAutoExportSettingRepository AutoExportSettingRepository, IUnitOfWork unitOfWork)
        {

            this.AutoExportSettingRepository = AutoExportSettingRepository;
            this.unitOfWork = unitOfWork;
        }
        #endregion constructor Injection

        public AutoExportSettings GetAutoExportSetting(Expression<Func<AutoExportSettings, bool>> where)
        {
            var query = AutoExportSettingRepository.Get(where);

            return query;
        }

        public List<AutoExportSettings> GetMultipleAutoExportSetting(Expression<Func<AutoExportSettings, bool>> where)
        {
            var query = AutoExportSettingRepository.GetMany(where).ToList();

            return query;
        }

        public void CreateAutoExportSetting(AutoExportSettings model)
        {
            // Only creation stamps UpdatedDateTime, in UTC; both update overloads keep whatever
            // value the caller set.
            model.UpdatedDateTime = DateTime.UtcNow;

            AutoExportSettingRepository.Add(model);
            SaveAutoExportSetting();
        }

        /// <summary>
        /// Returns all settings of one company as a list; a company with none gives an empty list.
        /// </summary>
        public List<AutoExportSettings> GetAutoExportSettingData(long CompanyId)
        {
            var query = AutoExportSettingRepository.GetMany(r => r.CompanyId == CompanyId).ToList();

            return query;
        }

        public void UpdateAutoExportSetting(AutoExportSettings model)
        {
            AutoExportSettingRepository.Update(model);
            SaveAutoExportSetting();
        }

        /// <summary>
        /// Overload for many settings: one BulkUpdate call and then a single commit for the whole
        /// list.
        /// </summary>
        public void UpdateAutoExportSetting(List<AutoExportSettings> model)
        {
            AutoExportSettingRepository.BulkUpdate(model);
            SaveAutoExportSetting();
        }

        /// <summary>
        /// The entity is fetched before deleting because Delete takes an entity, not a key; the
        /// long overload below repeats this.
        /// </summary>
        public void DeleteAutoExportSetting(int id)
        {
            var AutoExportSetting = AutoExportSettingRepository.GetById(id);
            AutoExportSettingRepository.Delete(AutoExportSetting);
            SaveAutoExportSetting();
        }
        public void DeleteAutoExportSettingById(long id)
        {
            var AutoExportSetting = AutoExportSettingRepository.GetById(id);
            AutoExportSettingRepository.Delete(AutoExportSetting);
            SaveAutoExportSetting();
        }
        public IEnumerable<AutoExportSettings> GetAllAutoExportSettings()
        {
            return AutoExportSettingRepository.GetAll();

        }
        /// <summary>
        /// Commits the unit of work; it is the last step of each create, update and delete in this
        /// class.
        /// </summary>
        public void SaveAutoExportSetting()
        {
            unitOfWork.Commit();
        }
    }
}
