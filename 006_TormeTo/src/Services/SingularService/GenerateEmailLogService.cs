/*
 * Stores and queries generated-email log rows of type generateEmailLogs, keyed by their ID
 * property. Reads pass their predicates to the repository. Each write, including the bulk delete,
 * ends in SaveGenerateEmailLog, which commits the unit of work so the change is persisted before
 * the method returns.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class GenerateEmailLogService : IGenerateEmailLogService
    {
        private readonly IGenerateEmailLogRepository generateEmailLogRepository;
        private readonly IUnitOfWork unitOfWork;

        public GenerateEmailLogService(IGenerateEmailLogRepository generateEmailLogRepository, IUnitOfWork unitOfWork)
        {
            this.generateEmailLogRepository = generateEmailLogRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<generateEmailLogs> GetGenerateEmailLogs()
        {
            var generateEmailLog = generateEmailLogRepository.GetAll();
            return generateEmailLog;
        }

        public IEnumerable<generateEmailLogs> GetMany(Expression<Func<generateEmailLogs, bool>> where)
        {
            return generateEmailLogRepository.GetMany(where);
        }

        public generateEmailLogs Get(Expression<Func<generateEmailLogs, bool>> where)
        {
            return generateEmailLogRepository.Get(where);
        }

        /// <summary>
        /// Matches on ID, the upper-case key property of generateEmailLogs, through a predicate.
        /// DeleteGenerateEmailLog uses GetById instead.
        /// </summary>
        public generateEmailLogs GetGenerateEmailLog(long Id)
        {
            var generateEmailLog = generateEmailLogRepository.Get(w => w.ID == Id);
            return generateEmailLog;
        }

        public void CreateGenerateEmailLog(generateEmailLogs generateEmailLog)
        {
            generateEmailLogRepository.Add(generateEmailLog);
            this.SaveGenerateEmailLog();
        }

        public void UpdateGenerateEmailLog(generateEmailLogs generateEmailLog)
        {
            generateEmailLogRepository.Update(generateEmailLog);
            this.SaveGenerateEmailLog();
        }


        /// <summary>
        /// Looks the row up with GetById, deletes that entity, and then commits.
        /// </summary>
        public void DeleteGenerateEmailLog(long Id)
        {
            var generateEmailLog = generateEmailLogRepository.GetById(Id);
            generateEmailLogRepository.Delete(generateEmailLog);
            this.SaveGenerateEmailLog();
        }

        /// <summary>
        /// The predicate is evaluated through GetMany first, and the matching rows go to
        /// BulkDelete. A single commit persists the batch.
        /// </summary>
        public void BulkDeleteGenerateEmailLog(Expression<Func<generateEmailLogs, bool>> where)
        {
            var generateEmailLogs = generateEmailLogRepository.GetMany(where);
            generateEmailLogRepository.BulkDelete(generateEmailLogs);
            this.SaveGenerateEmailLog();
        }

        private void SaveGenerateEmailLog()
        {
            this.unitOfWork.Commit();
        }

    }
}
