/*
 * Persists NotificationGatewayHistory entries only through RepositoryBase; the constructor
 * forwards the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class NotificationGatewayHistoryRepository : RepositoryBase<NotificationGatewayHistory>, INotificationGatewayHistoryRepository
    {
        public NotificationGatewayHistoryRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
