/*
 * Gives AutoImportLog records only the operations inherited from the repository base, and adds
 * nothing else.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class AutoImportLogRepository : RepositoryBase<AutoImportLog>, IAutoImportLogRepository
    {
        public AutoImportLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
