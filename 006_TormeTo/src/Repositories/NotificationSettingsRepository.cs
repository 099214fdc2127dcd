/*
 * Adds a predicate-based query for NotificationSettings on top of RepositoryBase, filtering the
 * inherited dbset with the caller's expression.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public class NotificationSettingsRepository : RepositoryBase<NotificationSettings>, INotificationSettingsRepository
    {
        public NotificationSettingsRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
        public IEnumerable<NotificationSettings> GetMany(Expression<System.Func<NotificationSettings, bool>> where)
        {
            // Returns a deferred query: it runs only when enumerated and runs again on each
            // enumeration; no match yields an empty sequence.
            return dbset.Where(where);
        }
    }
}
