/*
 * Lets callers read, add, change and remove AllServerExceptionLog rows through the exception-log
 * repository. Reads pass the caller's predicate or id straight to the repository. Each write
 * method stages its change on the repository and then goes through the private
 * SaveAllServerExceptionLog helper, which commits through the shared unit of work. As a result,
 * one call to a write method means exactly one commit before it returns.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class AllServerExceptionLogService : IAllServerExceptionLogService
    {
        /// <summary>
        /// The repository and the unit of work are injected together, and changes staged on the
        /// repository only reach the store when the unit of work commits.
        /// </summary>
        private readonly IAllServerExceptionLogRepository AllServerExceptionLogRepository;
        private readonly IUnitOfWork unitOfWork;

        public AllServerExceptionLogService(IAllServerExceptionLogRepository AllServerExceptionLogRepository, IUnitOfWork unitOfWork)
        {
            this.AllServerExceptionLogRepository = AllServerExceptionLogRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<AllServerExceptionLog> GetAllServerExceptionLogs()
        {
            var AllServerExceptionLogs = AllServerExceptionLogRepository.GetAll();

            return AllServerExceptionLogs;
        }

        public IEnumerable<AllServerExceptionLog> GetMany(Expression<Func<AllServerExceptionLog, bool>> where)
        {
            return AllServerExceptionLogRepository.GetMany(where);
        }

        public AllServerExceptionLog Get(Expression<Func<AllServerExceptionLog, bool>> where)
        {
            return AllServerExceptionLogRepository.Get(where);
        }

        public AllServerExceptionLog GetAllServerExceptionLog(Int64 Id)
        {
            // Matches on ID, which is the same key that CreateAllServerExceptionLog hands back.
            var AllServerExceptionLog = AllServerExceptionLogRepository.Get(w => w.ID == Id);

            return AllServerExceptionLog;
        }

        /// <summary>
        /// ID is read only after the commit, so a key assigned during the save is the value
        /// returned.
        /// </summary>
        public Int64 CreateAllServerExceptionLog(AllServerExceptionLog AllServerExceptionLog)
        {
            AllServerExceptionLogRepository.Add(AllServerExceptionLog);
            SaveAllServerExceptionLog();


            return AllServerExceptionLog.ID;
        }
        public void CreateAllServerExceptionLogBulk(IEnumerable<AllServerExceptionLog> AllServerExceptionLog)
        {
            AllServerExceptionLogRepository.BulkInsert(AllServerExceptionLog);
            SaveAllServerExceptionLog();
        }

        public void UpdateAllServerExceptionLog(AllServerExceptionLog AllServerExceptionLog)
        {
            AllServerExceptionLogRepository.Update(AllServerExceptionLog);
            SaveAllServerExceptionLog();
        }

        public void BulkUpdateAllServerExceptionLog(IEnumerable<AllServerExceptionLog> AllServerExceptionLog)
        {
            AllServerExceptionLogRepository.BulkUpdate(AllServerExceptionLog);
            SaveAllServerExceptionLog();
        }

        public void DeleteAllServerExceptionLog(Int64 Id)
        {
            // The row is loaded by primary key first because Delete takes an entity rather than an
            // id.
            var AllServerExceptionLog = AllServerExceptionLogRepository.GetById(Id);
            AllServerExceptionLogRepository.Delete(AllServerExceptionLog);
            SaveAllServerExceptionLog();
        }
        public void BulkDeleteAllServerExceptionLog(Expression<Func<AllServerExceptionLog, bool>> where)
        {
            // Rows matching the caller's predicate are fetched first and then removed together in
            // one bulk call, followed by a single commit.
            var listToDelete = AllServerExceptionLogRepository.GetMany(where);
            AllServerExceptionLogRepository.BulkDelete(listToDelete);
            SaveAllServerExceptionLog();
        }
        /// <summary>
        /// This is the single commit point shared by all six write methods above.
        /// </summary>
        private void SaveAllServerExceptionLog()
        {
            unitOfWork.Commit();
        }
    }
}
