/*
 * Gives JetsonQueueCounting records the inherited RepositoryBase data access; the constructor only
 * passes the database factory along.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class JetsonQueueCountingRepository : RepositoryBase<JetsonQueueCounting>, IJetsonQueueCountingRepository
    {
        public JetsonQueueCountingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

    }
}
