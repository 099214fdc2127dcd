/*
 * Reads photo gallery log records through the repository and reshapes them for views. It lists
 * branch and version pairs for one company or for every record, the distinct version names of a
 * branch, and at most five photo-taking entries per branch. Lookups by branch id, by record id or
 * by user and photo location return entities, or pass straight to the repository's own queries. No
 * method here adds, deletes or commits anything.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class MMPhotoGalleryService : IMMPhotoGalleryService
    {
        private readonly IMMPhotoGalleryRepository mmPhotoGalleryRepository;
        private readonly IUnitOfWork unitOfWork;
        public MMPhotoGalleryService(IMMPhotoGalleryRepository mmPhotoGalleryRepository, IUnitOfWork unitOfWork)
        {
            this.mmPhotoGalleryRepository = mmPhotoGalleryRepository;
            this.unitOfWork = unitOfWork;
        }
        public IEnumerable<MMPhotoGalleryViewAllViewModel> PhotoGallery(int companycode)
        {
            // Only the branch name and version name are copied into each view model, so rows that
            // share both values come out as repeated pairs.
            return mmPhotoGalleryRepository.GetMany(m => m.CompanyId == companycode).Select(m=> new MMPhotoGalleryViewAllViewModel { bName = m.BranchName , mmType = m.MMVersionName}) ;
           
        }
        public IEnumerable<MMPhotoGalleryViewAllViewModel> PhotoGallery1()
        {
            return mmPhotoGalleryRepository.GetAll().Select(m => new MMPhotoGalleryViewAllViewModel { bName = m.BranchName, mmType = m.MMVersionName });
        }
        public List<MMPhotoGalleryViewAllViewModel> GetModuleLog(string mmbname)
        {
            // Grouping by version name and keeping each group's first item leaves one entry per
            // distinct version, e.g. versions A, A, B give two entries, A and B.
            var a = mmPhotoGalleryRepository.GetMany(m => m.BranchName == mmbname)
                .Select(m => new MMPhotoGalleryViewAllViewModel { mmType = m.MMVersionName }).GroupBy(m => m.mmType).Select(m=>m.First()).ToList();

            return a;
        }

        public List<MMPhotoGalleryUserIdViewModel> GetEmptyUserIdList(string bListName, string mmListName)
        {
            // Only records flagged TakePhoto are kept, and Take(5) caps the list at five, so
            // callers get between zero and five entries.
            return mmPhotoGalleryRepository.GetMany(m => m.BranchName == bListName && m.MMVersionName == mmListName && m.TakePhoto==true)
                .Select(m => new MMPhotoGalleryUserIdViewModel { ID=m.ID, bNamepath = m.BranchName, folderId = m.UserId }).Take(5).ToList();

        }
        /// <summary>
        /// Same as the method above but without the version filter, so the five entries can come
        /// from any version of the branch.
        /// </summary>
        public List<MMPhotoGalleryUserIdViewModel> GetEmptyUserIdList1(string bListName)
        {
            return mmPhotoGalleryRepository.GetMany(m => m.BranchName == bListName  && m.TakePhoto == true)
                .Select(m => new MMPhotoGalleryUserIdViewModel { ID = m.ID, bNamepath = m.BranchName, folderId = m.UserId }).Take(5).ToList();

        }

        public IEnumerable<MMPhotoGalleryViewModel> GetByBranchId(int branchId, string moduleName, long timestamp,string customerIdentifier,string tickedDisclaimer,string startTime,string endTime)
        {
            return mmPhotoGalleryRepository.GetByBranchId(branchId, moduleName, timestamp,customerIdentifier,tickedDisclaimer, startTime, endTime);
        }

        public MMLog GetIDFirst(long item1)
        {
            // Returns the single record whose ID matches, as resolved by the repository's Get.
            return mmPhotoGalleryRepository.Get(m => m.ID == item1);
        }
        public MMPhotoGalleryViewModel GetMMlogById(Guid userId,string photoLocation,string photoURL)
        {
            return mmPhotoGalleryRepository.GetMMLogId(userId,photoLocation, photoURL);
        }

        public List<MMLog> GetByBranchId(int branchId)
        {
            // Sorted oldest first by creation time, so the first element is the earliest record
            // for the branch.
            return mmPhotoGalleryRepository.GetMany(m => m.BranchId == branchId).OrderBy(m => m.CreatedDateTime).ToList();
        }
    }
}
