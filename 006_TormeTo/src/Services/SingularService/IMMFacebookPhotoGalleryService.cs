/*
 * Declares creation, listing by a string branch id or in full, and removal of
 * MMFacebookPhotoGallery entries, where removal is keyed by a file location string.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IMMFacebookPhotoGalleryService
    {
        void CreateMMFacebookPhotoGallery(MMFacebookPhotoGallery model);

        IEnumerable<MMFacebookPhotoGallery> GetByBranchId(string branchId);

        IEnumerable<MMFacebookPhotoGallery> GetAll();

        void DeleteMMFacebookPhotoGallery(string fileLocation);
    }
}
