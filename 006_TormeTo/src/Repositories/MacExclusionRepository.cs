/*
 * Persists MacExclusion records using only the inherited RepositoryBase members, with a
 * factory-forwarding constructor.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class MacExclusionRepository : RepositoryBase<MacExclusion>, IMacExclusionRepository
    {
        public MacExclusionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
