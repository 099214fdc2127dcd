/*
 * Persists DatabaseJobLog entries using only the inherited RepositoryBase members, with a
 * constructor that forwards the factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class DatabaseJobLogRepository : RepositoryBase<DatabaseJobLog>, IDatabaseJobLogRepository
    {
        public DatabaseJobLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
