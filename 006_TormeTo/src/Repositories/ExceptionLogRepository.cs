/*
 * Persists ExceptionLog entries using only the inherited RepositoryBase members, with a
 * constructor that forwards the factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class ExceptionLogRepository : RepositoryBase<ExceptionLog>, IExceptionLogRepository
    {
        public ExceptionLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
