/*
 * Serves MMFacebookPhotoGallery entities through RepositoryBase only; the constructor simply
 * passes the database factory on.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public class MMFacebookPhotoGalleryRepository : RepositoryBase<MMFacebookPhotoGallery>, IMMFacebookPhotoGalleryRepository
    {
        public MMFacebookPhotoGalleryRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}
    }
}
