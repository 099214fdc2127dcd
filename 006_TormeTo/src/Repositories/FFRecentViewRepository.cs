/*
 * Binds RepositoryBase to FFRecentView, adding no members; its constructor only forwards the
 * database factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFRecentViewRepository : RepositoryBase<FFRecentView>, IFFRecentViewRepository
    {
        public FFRecentViewRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
