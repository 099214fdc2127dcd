/*
 * Gives AutoExportFileCustomisation records only the operations inherited from the repository
 * base, and adds no methods of its own.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class AutoExportFileCustomisationRepository : RepositoryBase<AutoExportFileCustomisation>, IAutoExportFileCustomisationRepository
    {
        public AutoExportFileCustomisationRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
