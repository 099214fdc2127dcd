/*
 * Binds RepositoryBase to FFPageAccess, adding no members; its constructor only forwards the
 * database factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFPageAccessRepository : RepositoryBase<FFPageAccess>, IFFPageAccessRepository
    {
        public FFPageAccessRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
