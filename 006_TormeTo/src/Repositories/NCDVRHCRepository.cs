/*
 * Adds nothing to RepositoryBase; all NCDVRHC data access is inherited.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class NCDVRHCRepository : RepositoryBase<NCDVRHC>, INCDVRHCRepository
    {
        public NCDVRHCRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
