/*
 * Exposes FFCameraValue records through the generic RepositoryBase; the constructor only forwards
 * the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
   public class FFCameraValueRepository : RepositoryBase<FFCameraValue>, IFFCameraValueRepository
    {
        public FFCameraValueRepository(IDatabaseFactory databaseFactory)
          : base(databaseFactory)
        {
        }

    }
}
