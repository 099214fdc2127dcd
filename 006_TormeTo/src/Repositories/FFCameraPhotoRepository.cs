/*
 * A repository for FFCameraPhoto records that adds no members; all data access comes from
 * RepositoryBase through the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Web;

namespace TormeTo.Repositories
{
    public class FFCameraPhotoRepository : RepositoryBase<FFCameraPhoto>, IFFCameraPhotoRepository
    {
        public FFCameraPhotoRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
