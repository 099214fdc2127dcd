/*
 * Gives AutoExportLog records only the operations inherited from the repository base, and adds
 * nothing else.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class AutoExportLogRepository : RepositoryBase<AutoExportLog>, IAutoExportLogRepository
    {
        public AutoExportLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
