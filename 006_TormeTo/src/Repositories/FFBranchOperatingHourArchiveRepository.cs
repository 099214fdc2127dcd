/*
 * Serves FFBranchOperatingHourArchive records through RepositoryBase and the
 * IBranchOperatingHourArchiveRepository interface, adding no members beyond the factory-forwarding
 * constructor.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFBranchOperatingHourArchiveRepository : RepositoryBase<FFBranchOperatingHourArchive>, IBranchOperatingHourArchiveRepository
    {
        public FFBranchOperatingHourArchiveRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
