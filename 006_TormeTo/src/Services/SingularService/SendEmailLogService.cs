/*
 * Records outgoing email log entries as sendEmailLogs rows through a repository. Each write
 * commits through the unit of work's Commit inside the private SaveSendEmailLog. Reads pass the
 * caller's predicate or id straight to the repository.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class SendEmailLogService : ISendEmailLogService
    {
        private readonly ISendEmailLogRepository sendEmailLogRepository;
        private readonly IUnitOfWork unitOfWork;

        public SendEmailLogService(ISendEmailLogRepository sendEmailLogRepository, IUnitOfWork unitOfWork)
        {

            this.sendEmailLogRepository = sendEmailLogRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<sendEmailLogs> GetSendEmailLogs()
        {
            return sendEmailLogRepository.GetAll();
        }
        public IEnumerable<sendEmailLogs> GetMany(System.Linq.Expressions.Expression<Func<sendEmailLogs, bool>> where)
        {
            return sendEmailLogRepository.GetMany(where);
        }
        public sendEmailLogs Get(Expression<Func<sendEmailLogs, bool>> where)
        {
            return sendEmailLogRepository.Get(where);
        }
        /// <summary>
        /// Looks the row up by ID through a predicate with Get, instead of the repository's GetById
        /// used by DeleteSendEmailLog.
        /// </summary>
        public sendEmailLogs GetSendEmailLog(long Id)
        {
            return sendEmailLogRepository.Get(w => w.ID == Id);
        }

        /// <summary>
        /// ID is read only after the commit, so the value returned is whatever the entity holds
        /// once the save has run.
        /// </summary>
        public long CreateSendEmailLog(sendEmailLogs sendEmailLog)
        {
            sendEmailLogRepository.Add(sendEmailLog);
            SaveSendEmailLog();
            long id = sendEmailLog.ID;
            return id;
        }

        public void UpdateSendEmailLog(sendEmailLogs sendEmailLog)
        {
            sendEmailLogRepository.Update(sendEmailLog);
            SaveSendEmailLog();
        }

        public void DeleteSendEmailLog(long Id)
        {
            var sendEmailLog = sendEmailLogRepository.GetById(Id);
            sendEmailLogRepository.Delete(sendEmailLog);
            SaveSendEmailLog();
        }

        /// <summary>
        /// Fetches every row matching where, then deletes that set in one bulk call and commits
        /// once; a predicate that matches nothing passes an empty set to BulkDelete.
        /// </summary>
        public void BulkDeleteSendEmailLog(System.Linq.Expressions.Expression<Func<sendEmailLogs, bool>> where)
        {
            var sendEmailLog = sendEmailLogRepository.GetMany(where);
            sendEmailLogRepository.BulkDelete(sendEmailLog);
            SaveSendEmailLog();
        }
        private void SaveSendEmailLog()
        {
            unitOfWork.Commit();

        }

    }
}
