/*
 * Binds RepositoryBase to FFRegion, adding no members; its constructor only forwards the database
 * factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFRegionRepository : RepositoryBase<FFRegion>, IFFRegionRepository
    {
        public FFRegionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
