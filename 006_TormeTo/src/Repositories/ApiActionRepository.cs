/*
 * Exposes ApiAction records through the generic RepositoryBase and adds no queries beyond the base
 * constructor.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class ApiActionRepository : RepositoryBase<ApiAction>, IApiActionRepository
    {
        public ApiActionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
