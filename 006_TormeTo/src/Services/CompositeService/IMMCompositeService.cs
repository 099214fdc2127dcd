/*
 * Declares how MMPhotoGalleryViewModel entries are listed, added and removed. Every member takes
 * or returns that view model, not a stored model type.
 */
using TormeTo.ViewModel;
using System.Collections.Generic;

namespace TormeTo.Services.CompositeService
{
    public interface IMMCompositeService
    {
        /// <summary>
        /// Takes eight filter inputs. Seven are strings, including startTime and endTime as text,
        /// and one is a long timestamp.
        /// </summary>
        IEnumerable<MMPhotoGalleryViewModel> GetPhotoGallery(string branchId, string moduleName, string filter, long timestamp, string customerIdentifier, string tickedDisclaimer, string startTime, string endTime);

        /// <summary>
        /// Web and Facebook galleries get separate create calls, but both take the same view model
        /// type.
        /// </summary>
        void CreateMMWebPhotoGallery(MMPhotoGalleryViewModel model);

        void CreateMMFacebookPhotoGallery(MMPhotoGalleryViewModel model);

        void DeletePhoto(MMPhotoGalleryViewModel model);
    }
}
