/*
 * Holds three repositories, for ReportSubscriber, FolderSubscriber and ReportFolder, each relying
 * wholly on RepositoryBase and adding only a constructor.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    /// <summary>
    /// Every class here gets its data access from RepositoryBase, so any query or save behavior
    /// comes from the base class, not from these declarations.
    /// </summary>
    public class ReportSubscriberRepository : RepositoryBase<ReportSubscriber>, IReportSubscriberRepository
    {
        public ReportSubscriberRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

    }

    public class FolderSubscriberRepository : RepositoryBase<FolderSubscriber>, IFolderSubscriberRepository
    {
        public FolderSubscriberRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }

    public class ReportFolderRepository : RepositoryBase<ReportFolder>, IReportFolderRepository
    {
        public ReportFolderRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

    }
}
