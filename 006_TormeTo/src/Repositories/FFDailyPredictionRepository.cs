/*
 * Binds RepositoryBase to FFDailyPrediction and adds no members; its constructor only forwards the
 * database factory to the base.
 */
using log4net;
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class FFDailyPredictionRepository : RepositoryBase<FFDailyPrediction>, IFFDailyPredictionRepository
    {
        public FFDailyPredictionRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
