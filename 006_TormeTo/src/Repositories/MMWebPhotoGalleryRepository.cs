/*
 * Adds nothing to RepositoryBase; all MMWebPhotoGallery data access is inherited, with the
 * database factory passed to the base.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class MMWebPhotoGalleryRepository : RepositoryBase<MMWebPhotoGallery>, IMMWebPhotoGalleryRepository
    {
        public MMWebPhotoGalleryRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
