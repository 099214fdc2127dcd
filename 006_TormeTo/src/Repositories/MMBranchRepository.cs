/*
 * Exposes MMBranch records through the generic RepositoryBase without defining any additional
 * queries.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class MMBranchRepository : RepositoryBase<MMBranch>, IMMBranchRepository
    {
        public MMBranchRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
