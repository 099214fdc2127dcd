/*
 * Reads MMLog rows joined to their mmBranch row on branch id and turns them into
 * MMPhotoGalleryViewModel items. GetByBranchId turns its timestamp and string arguments into a
 * date window and optional filters. It runs the filtered, sorted and capped query, then builds
 * view models from the loaded rows. GetMMLogId looks up one log entry by user id and attaches the
 * photo location and URL the caller passes in.
 */
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace TormeTo.Repositories
{
    public class MMPhotoGalleryRepository : RepositoryBase<MMLog>, IMMPhotoGalleryRepository
    {
        private static string magicMirrorPhotoPath = ConfigurationManager.AppSettings["MagicMirrorPhotoPath"];
        private static string magicMirrorURL = ConfigurationManager.AppSettings["MagicMirrorURL"];
        private static string photoGalleryTotalRetrieve = ConfigurationManager.AppSettings["PhotoGalleryTotalRetrieve"];

        public MMPhotoGalleryRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }

        /// <summary>
        /// The value "All" for moduleName, an empty customerIdentifier, and any tickedDisclaimer
        /// other than "1" each switch their filter off. Results come newest first, capped at the
        /// PhotoGalleryTotalRetrieve setting.
        /// </summary>
        public IEnumerable<MMPhotoGalleryViewModel> GetByBranchId(
                int branchId, 
                String moduleName, 
                long timestamp, 
                String customerIdentifier, 
                String tickedDisclaimer, 
                String startTime,
                String endTime
           )
        {
            DateTime endDate;
            DateTime startDate;

            // A nonzero timestamp always sets the upper bound. With timestamp 0, an endTime of "0"
            // means now, and any other endTime is parsed as an MM/dd/yyyy date.
            if(timestamp == 0 && endTime == "0"){
                endDate = DateTime.Now;
            }else if(timestamp == 0 && endTime != "0"){
                try
                {
                    // Adding one day makes the chosen day inclusive. An endTime for day D becomes
                    // midnight at the start of D+1, and the strict less-than comparison below then
                    // keeps every entry from day D.
                    endDate = DateTime.ParseExact(endTime, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture).AddDays(1);
                }
                catch (Exception ex)
                {
                    // An endTime that does not parse falls back to the current time instead of
                    // failing the call.
                    endDate = DateTime.Now;
                }
            }else{
                endDate = Utility.ConvertToDateTime(timestamp);
            }

            // A startTime of "0", or one that fails to parse, falls back to ConvertToDateTime(0).
            // A parsed startTime is midnight of that day, and the strict greater-than comparison
            // drops entries stamped exactly at it.
            if (startTime == "0")
            {
                startDate = Utility.ConvertToDateTime(0);
            }
            else {
                  try
                {
                    startDate = DateTime.ParseExact(startTime, "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception ex)
                {
                    startDate = Utility.ConvertToDateTime(0);
                }
            }

            IEnumerable<MMPhotoGalleryViewModel> mmPhotoGalleryViewModel = null;
            // int.Parse below throws if this setting is missing or is not a whole number.
            var resultsPerPage = ConfigurationManager.AppSettings["PhotoGalleryTotalRetrieve"];
            
            // The string form is needed because mmPhotoGalleryDeletedImage stores BranchId as
            // text. The comparison must match that text exactly.
            String branchIdStr = branchId.ToString() ?? "";
            // A user with any deleted-image row for this branch has all of their entries left out,
            // not only one photo. The ordering and Take are part of the query, so the cap applies
            // after filtering.
            var mmResults = (from c in this.dbset
                                   join b in this.DataContext.mmBranch on c.BranchId equals b.BranchID
                                   where
                                        (c.BranchId == branchId &&
                                        (moduleName == "All" ? true : c.MMVersionName == moduleName) && 
                                        (customerIdentifier == "" ? true : c.CustomerIdentifier == customerIdentifier) && 
                                        (tickedDisclaimer != "1" ? true : c.Disclaimer == true) && 
                                        c.CreatedDateTime < endDate &&
                                        c.CreatedDateTime > startDate
                                       ) &&
                                        !this.DataContext.mmPhotoGalleryDeletedImage
                                                    .Any(p=> p.BranchId == branchIdStr 
                                                        && p.UserId == c.UserId)
                                   select new
                                   {
                                       c,
                                       b
                                   }).OrderByDescending(o => o.c.CreatedDateTime).Take(int.Parse(resultsPerPage)).ToList();

            // Built from the loaded list, so Utility.ConvertToTimestamp runs once per item. This
            // Select is lazy and runs again on each enumeration of the result.
            mmPhotoGalleryViewModel = (from m in mmResults
                                   select new MMPhotoGalleryViewModel
                                   {
                                       // ID comes from the branch row, not the log row.
                                       // IsAddedToWeb is filled from PostToTwitter.
                                       ID = m.b.ID,
                                       UserId = m.c.UserId,
                                       BranchId = m.c.BranchId,
                                       BranchName = m.c.BranchName,
                                       MMVersionName = m.c.MMVersionName,
                                       Timestamp = Utility.ConvertToTimestamp(m.c.CreatedDateTime),
                                       EmailImageFolderName = m.b.EmailImageFolderName,
                                       CompanyCode = m.b.CompanyCode,
                                       CustomerIdentifier = m.c.CustomerIdentifier,
                                       IsAddedToFacebook = m.c.PostToFacebook,
                                       IsAddedToWeb = m.c.PostToTwitter
                                   });
            
            return mmPhotoGalleryViewModel.AsEnumerable();
        }

        /// <summary>
        /// Returns null when the user has no log row, or when that row's branch id matches no
        /// mmBranch row. photoLocation and photoURL are copied into the result unchanged.
        /// </summary>
        public MMPhotoGalleryViewModel GetMMLogId(Guid userId, string photoLocation, string photoURL)
        {
            MMPhotoGalleryViewModel mmPhotoGalleryViewModel = new MMPhotoGalleryViewModel();
            // ToList loads every joined row for userId before FirstOrDefault runs. With several
            // rows and no ordering, which one is returned depends on the query's result order.
            mmPhotoGalleryViewModel = (from m in (from c in this.dbset
                                                  join b in this.DataContext.mmBranch on c.BranchId equals b.BranchID
                                                  select new { c, b }
                                 ).Where(w => w.c.UserId == userId).ToList()
                                               select new MMPhotoGalleryViewModel
                                               {
                                                   ID = m.b.ID,
                                                   UserId = m.c.UserId,
                                                   BranchId = m.c.BranchId,
                                                   BranchName = m.c.BranchName,
                                                   MMVersionName = m.c.MMVersionName,
                                                   Timestamp = Utility.ConvertToTimestamp(m.c.CreatedDateTime),
                                                   EmailImageFolderName = m.b.EmailImageFolderName,
                                                   CompanyCode = m.b.CompanyCode,
                                                   PhotoLocation = photoLocation,
                                                   PhotoURL = photoURL
                                               }).FirstOrDefault();

            return mmPhotoGalleryViewModel;
        }


    }
}
