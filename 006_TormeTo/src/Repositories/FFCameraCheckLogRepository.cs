/*
 * Gives FFCameraCheckLog entities the generic RepositoryBase operations, passing the database
 * factory straight through.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class FFCameraCheckLogRepository : RepositoryBase<FFCameraCheckLog>, IFFCameraCheckLogRepository
    {
        public FFCameraCheckLogRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
