/*
 * Wraps QueueUsageSetting queries so soft-deleted rows are always excluded before the caller's
 * predicate is applied.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public class QueueUsageSettingRepository : RepositoryBase<QueueUsageSetting>, IQueueUsageSettingRepository
    {
        public QueueUsageSettingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public QueueUsageSetting GetSingleWhere(System.Linq.Expressions.Expression<System.Func<QueueUsageSetting, bool>> where)
        {
            // The IsDeleted filter and the caller's predicate are combined with AND, so a deleted
            // row never matches; the first remaining match is returned, or null.
            return dbset.Where(w => w.IsDeleted == false).Where(where).FirstOrDefault();
        }

        public System.Collections.Generic.IEnumerable<QueueUsageSetting> GetManyWhere(System.Linq.Expressions.Expression<System.Func<QueueUsageSetting, bool>> where)
        {
            // Returns a deferred query with the same soft-delete filter, run only when enumerated.
            return dbset.Where(w => w.IsDeleted == false).Where(where);
        }

    }
}
