/*
 * Gives AreaCameraLink records the inherited RepositoryBase data access; the constructor only
 * forwards the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class AreaCameraLinkRepository : RepositoryBase<AreaCameraLink>, IAreaCameraLinkRepository
    {
        public AreaCameraLinkRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
