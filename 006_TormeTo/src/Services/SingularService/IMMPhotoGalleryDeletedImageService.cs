/*
 * Declares reads and writes for MMPhotoGalleryDeletedImage records: all file names as strings, a
 * listing by string branch id, and two write members.
 */
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IMMPhotoGalleryDeletedImageService
    {
        List<string> GetAllFileName();

        void CreateMMPhotoGalleryDeletedImage(MMPhotoGalleryDeletedImage model);

        IEnumerable<MMPhotoGalleryDeletedImage> GetByBranchId(string branchId);
        /// <summary>
        /// Takes the same model type as CreateMMPhotoGalleryDeletedImage, so two write members
        /// share one signature.
        /// </summary>
        void Add(MMPhotoGalleryDeletedImage model);
    }
}
