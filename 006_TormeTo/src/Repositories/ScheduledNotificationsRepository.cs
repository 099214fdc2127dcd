/*
 * Gives ScheduledNotifications a typed repository interface and class, with inherited behavior
 * only.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Repositories
{
    public interface IScheduledNotificationsRepository : IRepository<ScheduledNotifications>
    {    }

    public class ScheduledNotificationsRepository : RepositoryBase<ScheduledNotifications>, IScheduledNotificationsRepository
    {
        public ScheduledNotificationsRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
