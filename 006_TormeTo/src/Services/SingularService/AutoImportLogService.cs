/*
 * Wraps the AutoImportLog repository with a service interface. Reads pass the caller's predicate
 * or company id straight to the repository, and each add, update or single delete is followed by a
 * commit on the injected unit of work. Methods that return List call ToList, so their rows are
 * gathered before returning. GetAllAutoImportLogs returns the repository's sequence as it is.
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
    public class AutoImportLogService : IAutoImportLogService
    {
        private readonly IAutoImportLogRepository AutoImportLogRepository;
        private readonly IUnitOfWork unitOfWork;
        public AutoImportLogService(IAutoImportLogRepository AutoImportLogRepository, IUnitOfWork unitOfWork)
        {
            this.AutoImportLogRepository = AutoImportLogRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// Returns the one log the repository's Get picks for the predicate; which log comes back
        /// when several match is up to the repository.
        /// </summary>
        public AutoImportLog GetAutoImportLog(Expression<Func<AutoImportLog, bool>> where)
        {

            var _subscriptList = AutoImportLogRepository.Get(where);
            return _subscriptList;

        }

        public List<AutoImportLog> GetMultipleAutoImportLog(Expression<Func<AutoImportLog, bool>> where)
        {

            var _subscriptList = AutoImportLogRepository.GetMany(where).ToList();
            return _subscriptList;
        }

        public void CreateAutoImportLog(AutoImportLog model)
        {
            AutoImportLogRepository.Add(model);
            SaveAutoImportLog();
        }

        /// <summary>
        /// Returns the logs whose CompanyId equals id. For id 7 it gathers every log of company 7,
        /// or an empty list when none match.
        /// </summary>
        public List<AutoImportLog> GetAutoImportLogData(long id)
        {
            return AutoImportLogRepository.GetMany(r => r.CompanyId == id).ToList();
        }

        /// <summary>
        /// Hands the whole list to the repository in one call, and calls no Commit itself, unlike
        /// the other write methods here.
        /// </summary>
        public void BulkDeleteLog(List<AutoImportLog> model)
        {
            AutoImportLogRepository.BulkDelete(model);
        }

        public void UpdateAutoImportLog(AutoImportLog model)
        {
            AutoImportLogRepository.Update(model);
            SaveAutoImportLog();
        }

        /// <summary>
        /// Deletes by looking the entity up by int id and passing it to Delete, because Delete
        /// takes the entity, then commits.
        /// </summary>
        public void DeleteAutoImportLog(int id)
        {
            var log = this.AutoImportLogRepository.GetById(id);
            AutoImportLogRepository.Delete(log);
            SaveAutoImportLog();
        }

        /// <summary>
        /// Same steps as DeleteAutoImportLog, for a long id.
        /// </summary>
        public void DeleteAutoImportLogById(long id)
        {
            var log = this.AutoImportLogRepository.GetById(id);
            AutoImportLogRepository.Delete(log);
            SaveAutoImportLog();
        }

        public IEnumerable<AutoImportLog> GetAllAutoImportLogs()
        {
            var _log = AutoImportLogRepository.GetAll();
            return _log;
        }

        /// <summary>
        /// Public, so a caller can also commit the shared unit of work on its own.
        /// </summary>
        public void SaveAutoImportLog()
        {
            unitOfWork.Commit();
        }
    }
}
