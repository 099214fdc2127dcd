using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares creation, listing by string branch id or in full, and removal by file location
    /// string for MMWebPhotoGallery entries.
    /// </summary>
    public interface IMMWebPhotoGalleryService
    {
        void CreateMMWebPhotoGallery(MMWebPhotoGallery model);

        IEnumerable<MMWebPhotoGallery> GetByBranchId(string branchId);

        IEnumerable<MMWebPhotoGallery> GetAll();

        void DeleteMMWebPhotoGallery(string fileLocation);
    }
}
