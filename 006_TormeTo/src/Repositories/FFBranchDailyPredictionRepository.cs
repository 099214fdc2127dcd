/*
 * Binds RepositoryBase to FFBranchDailyPrediction and adds no members of its own; the constructor
 * just forwards the database factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFBranchDailyPredictionRepository : RepositoryBase<FFBranchDailyPrediction>, IFFBranchDailyPredictionRepository
    {
        public FFBranchDailyPredictionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
