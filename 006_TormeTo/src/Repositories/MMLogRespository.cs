/*
 * Gives MMLog entities the RepositoryBase operations and adds no queries of its own.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class MMLogRespository : RepositoryBase<MMLog>, IMMLogRespository
    {
        public MMLogRespository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
