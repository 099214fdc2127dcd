/*
 * Binds RepositoryBase to FFOutsideTraffic and adds no members; its constructor only forwards the
 * database factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFOutsideTrafficRepository : RepositoryBase<FFOutsideTraffic>, IFFOutsideTrafficRepository
    {
        public FFOutsideTrafficRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
