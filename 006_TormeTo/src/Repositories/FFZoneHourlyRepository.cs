/*
 * Defines no queries of its own; FFZoneHourly data access is inherited from RepositoryBase over
 * the given factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Helper;

namespace TormeTo.Repositories
{
    public class FFZoneHourlyRepository : RepositoryBase<FFZoneHourly>, IFFZoneHourlyRepository
    {
        public FFZoneHourlyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
