/*
 * Serves FFCameraCountingRecord entities through RepositoryBase alone; the constructor only
 * forwards the database factory to it.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class FFCameraCountingRecordRepository : RepositoryBase<FFCameraCountingRecord>, IFFCameraCountingRecordRepository
    {
        public FFCameraCountingRecordRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
