/*
 * Stores and queries exception log rows. LogException turns a caught exception into a row and
 * writes it without letting its own failure escape. Every write method ends by calling
 * SaveExceptionLog, which commits the injected unit of work, so each add, update or delete is
 * persisted before the method returns. Reads pass their predicates straight to the repository.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class ExceptionLogService : IExceptionLogService
    {
        private readonly IExceptionLogRepository exceptionLogRepository;
        private readonly IUnitOfWork unitOfWork;

        public ExceptionLogService(IExceptionLogRepository exceptionLogRepository, IUnitOfWork unitOfWork)
        {
            this.exceptionLogRepository = exceptionLogRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<ExceptionLog> GetExceptionLogs()
        {

            var exceptionLog = exceptionLogRepository.GetAll();

            return exceptionLog;
        }


        /// <summary>
        /// A null extraMessage or errorCode becomes an empty string. With extraMessage null, the
        /// details end in the processed exception text followed by "\n | " and nothing more. Any
        /// exception raised while building or saving the row is caught and discarded, so a caller
        /// logging from its own catch block is not interrupted by a logging failure.
        /// </summary>
        public void LogException(string MethodName, Exception ex, string extraMessage = null, string errorCode = null)
        {
            try
            {
                extraMessage = extraMessage == null ? "" : extraMessage;
                errorCode = errorCode == null ? "" : errorCode;

                var log = new ExceptionLog();
                log.Method = MethodName;
                log.ErrorCode = errorCode;
                log.ExceptionDetails = Utility.ProcessExceptionDetails(ex) + "\n | " + extraMessage;
                CreateExceptionLog(log);
            }
            catch (Exception)
            {
            }
        }

        public IEnumerable<ExceptionLog> GetMany(Expression<Func<ExceptionLog, bool>> where)
        {
            return exceptionLogRepository.GetMany(where);
        }

        public ExceptionLog Get(Expression<Func<ExceptionLog, bool>> where)
        {
            return exceptionLogRepository.Get(where);
        }

        public ExceptionLog GetExceptionLog(long Id)
        {
            var exceptionLog = exceptionLogRepository.Get(w => w.Id == Id);

            return exceptionLog;
        }

        /// <summary>
        /// The Id is read after the commit, so the returned value is whatever was set on the entity
        /// during the commit.
        /// </summary>
        public long CreateExceptionLog(ExceptionLog exceptionLog)
        {
            exceptionLogRepository.Add(exceptionLog);

            this.SaveExceptionLog();

            var NewID = exceptionLog.Id;
            return NewID;
        }

        public void UpdateExceptionLog(ExceptionLog exceptionLog)
        {
            exceptionLogRepository.Update(exceptionLog);

            this.SaveExceptionLog();
        }


        public void DeleteExceptionLog(long Id)
        {
            var exceptionLog = exceptionLogRepository.GetById(Id);

            exceptionLogRepository.Delete(exceptionLog);

            this.SaveExceptionLog();
        }

        /// <summary>
        /// Matching rows are fetched first and then handed to BulkDelete. One commit covers the
        /// whole batch.
        /// </summary>
        public void BulkDeleteExceptionLog(Expression<Func<ExceptionLog, bool>> where)
        {
            var exceptionLogs = exceptionLogRepository.GetMany(where);

            exceptionLogRepository.BulkDelete(exceptionLogs);

            this.SaveExceptionLog();
        }

        private void SaveExceptionLog()
        {
            this.unitOfWork.Commit();
        }


    }
}
