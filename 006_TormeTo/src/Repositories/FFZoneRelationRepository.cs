/*
 * Defines no queries of its own; FFZoneRelation data access is inherited from RepositoryBase over
 * the given database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Helper;

namespace TormeTo.Repositories
{
    public class FFZoneRelationRepository : RepositoryBase<FFZoneRelation>, IFFZoneRelationRepository
    {
        public FFZoneRelationRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
