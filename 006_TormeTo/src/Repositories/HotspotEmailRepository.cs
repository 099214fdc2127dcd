/*
 * Gives HotspotEmail records only the operations inherited from the repository base, and adds
 * nothing else.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class HotspotEmailRepository : RepositoryBase<HotspotEmail>, IHotspotEmailRepository
    {
        public HotspotEmailRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
