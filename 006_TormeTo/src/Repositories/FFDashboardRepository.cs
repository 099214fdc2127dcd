/*
 * Binds RepositoryBase to FFDashboard, adding no members; its constructor only forwards the
 * database factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFDashboardRepository : RepositoryBase<FFDashboard>, IFFDashboardRepository
    {
        public FFDashboardRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
