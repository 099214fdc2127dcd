/*
 * Stores and reads CounterFirmwarePatchLog entries only through the RepositoryBase members,
 * forwarding the database factory to the base constructor.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class CounterFirmwarePatchLogRepository : RepositoryBase<CounterFirmwarePatchLog>, ICounterFirmwarePatchLogRepository
    {
        public CounterFirmwarePatchLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
