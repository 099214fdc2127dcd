/*
 * Gives NotificationGatewayThreshold records the inherited RepositoryBase data access; the
 * constructor only passes the database factory along.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class NotificationGatewayThresholdRepository : RepositoryBase<NotificationGatewayThreshold>, INotificationGatewayThresholdRepository
    {
        public NotificationGatewayThresholdRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
