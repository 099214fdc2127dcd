/*
 * Handles FFVideoScheduleLogRemark entities through RepositoryBase only, passing the database
 * factory to the base constructor.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class FFVideoScheduleLogRemarkRepository : RepositoryBase<FFVideoScheduleLogRemark>, IFFVideoScheduleLogRemarkRepository
    {
        public FFVideoScheduleLogRemarkRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
