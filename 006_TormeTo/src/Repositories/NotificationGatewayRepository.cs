/*
 * Gives NotificationGateway records only the operations inherited from the repository base, and
 * adds nothing of its own.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class NotificationGatewayRepository : RepositoryBase<NotificationGateway>, INotificationGatewayRepository
    {
        public NotificationGatewayRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
