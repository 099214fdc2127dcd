/*
 * Binds RepositoryBase to FFDashboardDetail and adds no members; its constructor only forwards the
 * database factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFDashboardDetailRepository : RepositoryBase<FFDashboardDetail>, IFFDashboardDetailRepository
    {
        public FFDashboardDetailRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
