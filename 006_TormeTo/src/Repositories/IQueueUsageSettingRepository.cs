/*
 * Declares the QueueUsageSetting repository contract, with single-row and multi-row expression
 * queries.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public interface IQueueUsageSettingRepository : IRepository<QueueUsageSetting>
    {
        /// <summary>
        /// Named GetSingleWhere and GetManyWhere, unlike the Get and GetMany names used by other
        /// repositories here.
        /// </summary>
        QueueUsageSetting GetSingleWhere(Expression<Func<QueueUsageSetting, bool>> where);

        IEnumerable<QueueUsageSetting> GetManyWhere(Expression<Func<QueueUsageSetting, bool>> where);
    }
}
