/*
 * Binds MMModule entities to the generic RepositoryBase without any additional queries.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class MMModuleRepository : RepositoryBase<MMModule>, IMMModuleRepository
    {
        public MMModuleRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
