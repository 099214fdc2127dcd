/*
 * Creates, updates and deletes of QueueUsageSetting records come in single and list forms,
 * alongside predicate lookups. Commit and BulkCommit are declared as separate members next to
 * these writes.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq.Expressions;
using TormeTo.Models;

namespace TormeTo.Services.SingularService
{
    public interface IQueueUsageSettingService
    {
        void BulkCreate(List<QueueUsageSetting> queueUsageSettings);
        void BulkDelete(List<QueueUsageSetting> queueUsageSettings);
        void BulkUpdate(List<QueueUsageSetting> queueUsageSettings);
        void Create(QueueUsageSetting queueUsageSettings);
        void Delete(QueueUsageSetting queueUsageSettings);
        QueueUsageSetting GetSingleWhere(Expression<Func<QueueUsageSetting, bool>> where);
        /// <summary>
        /// Returns an IEnumerable, not a List, for the given predicate.
        /// </summary>
        IEnumerable<QueueUsageSetting> GetManyWhere(Expression<Func<QueueUsageSetting, bool>> where);
        void Commit();
        void BulkCommit();
        void Update(QueueUsageSetting queueUsageSettings);
    }
}
