/*
 * Gives ESLActionLog records the inherited RepositoryBase data access; the constructor only
 * forwards the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class EslActionLogRepository : RepositoryBase<ESLActionLog>, IEslActionLogRepository
    {
        public EslActionLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

    }
}
