/*
 * Provides FFBranchDailyTarget data access entirely through RepositoryBase; the constructor simply
 * passes the database factory to the base.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFBranchDailyTargetRepository : RepositoryBase<FFBranchDailyTarget>, IFFBranchDailyTargetRepository
    {
        public FFBranchDailyTargetRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

    }
}
