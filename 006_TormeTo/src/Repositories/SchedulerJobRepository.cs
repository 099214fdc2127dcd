/*
 * Gives SchedulerJob records only the operations inherited from the repository base, and adds
 * nothing else.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    public class SchedulerJobRepository : RepositoryBase<SchedulerJob>, ISchedulerJobRepository
    {
        public SchedulerJobRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
