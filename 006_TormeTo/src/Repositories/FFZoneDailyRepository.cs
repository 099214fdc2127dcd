/*
 * Defines no queries of its own; FFZoneDaily data access is inherited from RepositoryBase over the
 * given factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Helper;

namespace TormeTo.Repositories
{
    public class FFZoneDailyRepository : RepositoryBase<FFZoneDaily>, IFFZoneDailyRepository
    {
        public FFZoneDailyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
