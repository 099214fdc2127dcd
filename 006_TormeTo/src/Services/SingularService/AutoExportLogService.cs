/*
 * CRUD service for AutoExportLog records, backed by one repository and a unit of work. Reads pass
 * a predicate or a company id to the repository and return a single record, a list or the
 * repository's enumerable. Single-item writes queue the change and then call SaveAutoExportLog,
 * which commits the unit of work.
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
    public class AutoExportLogService : IAutoExportLogService
    {
        #region constructor Injection
        private readonly IAutoExportLogRepository AutoExportLogRepository;
        private readonly IUnitOfWork unitOfWork;

        public AutoExportLogService(IAutoExportLogRepository AutoExportLogRepository, IUnitOfWork unitOfWork)
        {
            
            this.AutoExportLogRepository = AutoExportLogRepository;
            this.unitOfWork = unitOfWork;
        }
        #endregion constructor Injection

        public AutoExportLog GetAutoExportLog(Expression<Func<AutoExportLog, bool>> where)
        {
            var query = AutoExportLogRepository.Get(where);

            return query;
        }

        public List<AutoExportLog> GetMultipleAutoExportLog(Expression<Func<AutoExportLog, bool>> where)
        {
            var query = AutoExportLogRepository.GetMany(where).ToList();

            return query;
        }

        public void CreateAutoExportLog(AutoExportLog model)
        {
            AutoExportLogRepository.Add(model);
            SaveAutoExportLog();
        }

        /// <summary>
        /// Filters on CompanyId alone; a company with no logs yields an empty list.
        /// </summary>
        public List<AutoExportLog> GetAutoExportLogData(long companyId)
        {
            var query = AutoExportLogRepository.GetMany(r => r.CompanyId == companyId).ToList();

            return query;
        }

        /// <summary>
        /// Unlike the single-item writes, this method does not call SaveAutoExportLog itself.
        /// </summary>
        public void BulkDeleteLog(List<AutoExportLog> model)
        {
            AutoExportLogRepository.BulkDelete(model);
        }

        public void UpdateAutoExportLog(AutoExportLog model)
        {
            AutoExportLogRepository.Update(model);
            SaveAutoExportLog();
        }

        /// <summary>
        /// The log is fetched by id first because Delete takes an entity, not a key;
        /// DeleteAutoExportLogById does the same for long ids.
        /// </summary>
        public void DeleteAutoExportLog(int id)
        {
            var AutoExportLog = AutoExportLogRepository.GetById(id);
            AutoExportLogRepository.Delete(AutoExportLog);
            SaveAutoExportLog();
        }
        public void DeleteAutoExportLogById(long id)
        {
            var AutoExportLog = AutoExportLogRepository.GetById(id);
            AutoExportLogRepository.Delete(AutoExportLog);
            SaveAutoExportLog();
        }
        public IEnumerable<AutoExportLog> GetAllAutoExportLogs()
        {
            return AutoExportLogRepository.GetAll();
        }
        /// <summary>
        /// Commits every change pending on the unit of work; Create, Update and both deletes end
        /// with this call.
        /// </summary>
        public void SaveAutoExportLog()
        {
            unitOfWork.Commit();
        }
    }
}
