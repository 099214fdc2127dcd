using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Repository for MMVersion rows; it adds nothing beyond the members inherited from
    /// RepositoryBase.
    /// </summary>
    public class MMVersionRepository : RepositoryBase<MMVersion>, IMMVersionRepository
    {
        public MMVersionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
