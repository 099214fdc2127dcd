/*
 * Gives FFAreaProfile records only the standard operations inherited from the repository base, and
 * adds nothing of its own.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class AreaProfileRepository : RepositoryBase<FFAreaProfile>, IAreaProfileRepository
    {
        public AreaProfileRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }

        
    }
}
