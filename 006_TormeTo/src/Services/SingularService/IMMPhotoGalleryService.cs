/*
 * Declares photo-gallery reads that return view models or MMLog entries: gallery listings by int
 * company code or unfiltered, module logs by name, user-id lists, and branch and single-item
 * lookups.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IMMPhotoGalleryService
    {
        IEnumerable<MMPhotoGalleryViewAllViewModel> PhotoGallery(int companycode);

        IEnumerable<MMPhotoGalleryViewAllViewModel> PhotoGallery1();

        List<MMPhotoGalleryViewAllViewModel> GetModuleLog(string mmbname);

        /// <summary>
        /// Takes two list-name strings, while GetEmptyUserIdList1 below takes only the first.
        /// </summary>
        List<MMPhotoGalleryUserIdViewModel> GetEmptyUserIdList(string bListName, string mmListName);

        List<MMPhotoGalleryUserIdViewModel> GetEmptyUserIdList1(string bListName);

        /// <summary>
        /// The start and end times arrive as strings, not DateTime values, alongside a long
        /// timestamp and string customer and disclaimer arguments.
        /// </summary>
        IEnumerable<MMPhotoGalleryViewModel> GetByBranchId(int branchId, string moduleName, long timestamp, string customerIdentifier, string tickedDisclaimer, string startTime,string endTime);

        /// <summary>
        /// Finds a single entry by a Guid user id together with photo location and URL strings.
        /// </summary>
        MMPhotoGalleryViewModel GetMMlogById(Guid userId, string photoLocation, string photoURL);

        /// <summary>
        /// Overload keyed by int branch id alone that returns raw MMLog entries, not view models.
        /// </summary>
        List<MMLog> GetByBranchId(int branchId);
        MMLog GetIDFirst(long item1);
    }
}
