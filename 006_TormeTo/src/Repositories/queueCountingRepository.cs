/*
 * Gives queueCounting records only the operations inherited from the repository base, and adds
 * nothing else.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class queueCountingRepository : RepositoryBase<queueCounting>, IqueueCountingRepository
    {
        public queueCountingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
