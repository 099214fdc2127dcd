/*
 * Exposes AllServerExceptionLog records only through the inherited RepositoryBase members, passing
 * the database factory to the base class.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class AllServerExceptionLogRepository : RepositoryBase<AllServerExceptionLog>, IAllServerExceptionLogRepository
    {
        public AllServerExceptionLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
