/*
 * Serves NotificationType records purely through RepositoryBase, with a constructor that forwards
 * the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class NotificationTypeRepository : RepositoryBase<NotificationType>, INotificationTypeRepository
    {
        public NotificationTypeRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
