/*
 * Declares the photo-gallery query contract over MMLog entities. Results are shaped as
 * MMPhotoGalleryViewModel, either as a filtered list for a branch or as a single entry.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IMMPhotoGalleryRepository : IRepository<MMLog>
    {
        /// <summary>
        /// Takes the time bounds as strings alongside a long timestamp, and the disclaimer flag is
        /// a string, not a bool.
        /// </summary>
        IEnumerable<MMPhotoGalleryViewModel> GetByBranchId(
            int branchId,
            string moduleName,
            long timestamp,
            string customerIdentifier,
            string tickedDisclaimer,
            string startTime,
            string endTime);


       /// <summary>
       /// Resolves one gallery entry from a user Guid and two photo strings.
       /// </summary>
       MMPhotoGalleryViewModel  GetMMLogId(Guid userId, string photoLocation, string photoURL);

    }
}
