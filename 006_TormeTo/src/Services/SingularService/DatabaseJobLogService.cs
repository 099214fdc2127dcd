/*
 * Offers reads, single and bulk inserts, updates and deletes for database job log rows. Each write
 * goes to the repository and then through the private SaveDatabaseJobLog, which calls the unit of
 * work's Commit, including after bulk operations. Creation returns the row's Id, read after the
 * commit.
 */
using System.Collections.Generic;
using TormeTo.Infrastructure;
using TormeTo.Repositories;
using System.Web;
using System;
using Newtonsoft.Json;
using TormeTo.ViewModel;
using TormeTo.Models;
using TormeTo.Helper;

namespace TormeTo.Services.SingularService
{
    public class DatabaseJobLogService : IDatabaseJobLogService
    {
        private readonly IDatabaseJobLogRepository DatabaseJobLogRepository;
        private readonly IUnitOfWork unitOfWork;

        public DatabaseJobLogService
            (
            IDatabaseJobLogRepository DatabaseJobLogRepository
            , IUnitOfWork unitOfWork
            )
        {
            this.DatabaseJobLogRepository = DatabaseJobLogRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<DatabaseJobLog> GetDatabaseJobLogs()
        {
            return DatabaseJobLogRepository.GetAll();
        }

        public IEnumerable<DatabaseJobLog> GetMany(System.Linq.Expressions.Expression<System.Func<DatabaseJobLog, bool>> where)
        {
            return DatabaseJobLogRepository.GetMany(where);
        }

        public DatabaseJobLog Get(System.Linq.Expressions.Expression<System.Func<DatabaseJobLog, bool>> where)
        {
            return DatabaseJobLogRepository.Get(where);
        }

        /// <summary>
        /// Looks the row up by an Id predicate through Get rather than GetById, unlike
        /// DeleteDatabaseJobLog.
        /// </summary>
        public DatabaseJobLog GetDatabaseJobLog(long Id)
        {
            return DatabaseJobLogRepository.Get(w => w.Id == Id);
        }

        public long CreateDatabaseJobLog(DatabaseJobLog DatabaseJobLog)
        {
            DatabaseJobLogRepository.Add(DatabaseJobLog);
            SaveDatabaseJobLog();
            // Id is read only after SaveDatabaseJobLog has run, so any key value that the commit
            // assigns to the entity is what gets returned.
            var result = DatabaseJobLog.Id;
            return result;
        }

        /// <summary>
        /// The bulk insert is followed by Commit, not BulkCommit, the same save step used for
        /// single rows.
        /// </summary>
        public void CreateDatabaseJobLogBulk(IEnumerable<DatabaseJobLog> DatabaseJobLog)
        {
            DatabaseJobLogRepository.BulkInsert(DatabaseJobLog);
            SaveDatabaseJobLog();
            
        }

        public void UpdateDatabaseJobLog(DatabaseJobLog DatabaseJobLog)
        {
            DatabaseJobLogRepository.Update(DatabaseJobLog);
            SaveDatabaseJobLog();
        }

        public void DeleteDatabaseJobLog(long Id)
        {
            // The row is loaded by Id and passed to Delete with no existence check here.
            var DatabaseJobLog = DatabaseJobLogRepository.GetById(Id);
            DatabaseJobLogRepository.Delete(DatabaseJobLog);
            SaveDatabaseJobLog();
        }

        public void BulkDeleteDatabaseJobLog(System.Linq.Expressions.Expression<System.Func<DatabaseJobLog, bool>> where)
        {
            // The matching rows from GetMany are handed straight to BulkDelete, so the predicate
            // decides exactly which rows are removed.
            var DatabaseJobLog = DatabaseJobLogRepository.GetMany(where);
            DatabaseJobLogRepository.BulkDelete(DatabaseJobLog);
            SaveDatabaseJobLog();
        }

        /// <summary>
        /// Private, so commits in this service happen only as the last step of its own write
        /// methods.
        /// </summary>
        private void SaveDatabaseJobLog()
        {
            unitOfWork.Commit();
        }
    }

}
