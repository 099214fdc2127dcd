/*
 * Exposes MMPhotoGalleryDeletedImage records through RepositoryBase and adds no members beyond the
 * constructor that forwards the factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class MMPhotoGalleryDeletedImageRepository : RepositoryBase<MMPhotoGalleryDeletedImage>, IMMPhotoGalleryDeletedImageRepository
    {
        public MMPhotoGalleryDeletedImageRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
