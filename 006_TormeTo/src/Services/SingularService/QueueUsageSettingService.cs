/*
 * Thin wrapper over the queue usage setting repository and unit of work. None of the add, update
 * or delete methods save anything. Changes wait until the caller calls Commit or BulkCommit, so
 * several changes can be grouped into one save.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class QueueUsageSettingService : IQueueUsageSettingService
    {
        private readonly IQueueUsageSettingRepository repository;
        private readonly IUnitOfWork unitOfWork;

        public QueueUsageSettingService(IQueueUsageSettingRepository repository, IUnitOfWork unitOfWork)
        {
            this.repository = repository;
            this.unitOfWork = unitOfWork;
        }

        public void BulkCreate(List<QueueUsageSetting> queueUsageSettings)
        {
            repository.BulkInsert(queueUsageSettings);
        }

        public void BulkUpdate(List<QueueUsageSetting> queueUsageSettings)
        {
            repository.BulkUpdate(queueUsageSettings);
        }

        public void Create(QueueUsageSetting queueUsageSettings) => repository.Add(queueUsageSettings);
        public void Update(QueueUsageSetting queueUsageSettings) => repository.Update(queueUsageSettings);
        public void Delete(QueueUsageSetting queueUsageSettings) => repository.Delete(queueUsageSettings);
        public void BulkDelete(List<QueueUsageSetting> queueUsageSettings) => repository.BulkDelete(queueUsageSettings);

        public QueueUsageSetting GetSingleWhere(Expression<Func<QueueUsageSetting, bool>> where)
        {
            QueueUsageSetting result = repository.Get(where);
            return result;
        }

        public IEnumerable<QueueUsageSetting> GetManyWhere(Expression<Func<QueueUsageSetting, bool>> where)
        {
            // ToList runs the query now, so the caller gets a fixed list that later changes to the
            // data do not alter.
            List<QueueUsageSetting> result = repository.GetMany(where).ToList();
            return result;
        }

        /// <summary>
        /// Either commit saves the changes queued by the methods above; the caller picks one after
        /// finishing its batch.
        /// </summary>
        public void Commit()
        {
            unitOfWork.Commit();
        }

        public void BulkCommit()
        {
            unitOfWork.BulkCommit();
        }
    }
}
