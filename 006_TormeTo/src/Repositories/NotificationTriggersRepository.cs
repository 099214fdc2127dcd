/*
 * Adds a predicate-based query for NotificationTriggers on top of RepositoryBase, filtering the
 * inherited dbset with the caller's expression.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public class NotificationTriggersRepository : RepositoryBase<NotificationTriggers>, INotificationTriggersRepository
    {
        public NotificationTriggersRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
        public IEnumerable<NotificationTriggers> GetMany(Expression<System.Func<NotificationTriggers, bool>> where)
        {
            // Returns a deferred query: it runs only when enumerated and runs again on each
            // enumeration; no match yields an empty sequence.
            return dbset.Where(where);
        }
    }
}
