/*
 * Stores and lists MMFacebookPhotoGallery entries through a repository and commits through the
 * unit of work after each write. GetByBranchId returns one branch's entries ordered by ID, and
 * GetAll returns every entry newest first by CreatedDateTime. DeleteMMFacebookPhotoGallery removes
 * every entry whose OriginalImageLocation equals the given path and then commits once. Several
 * rows sharing one image are therefore removed in a single save, and when none match, the commit
 * still runs with nothing removed.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;

namespace TormeTo.Services.SingularService
{
    public class MMFacebookPhotoGalleryService: IMMFacebookPhotoGalleryService
    { private readonly IMMFacebookPhotoGalleryRepository mmFacebookPhotoGalleryRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMFacebookPhotoGalleryService(IMMFacebookPhotoGalleryRepository mmFacebookPhotoGalleryRepository, IUnitOfWork unitOfWork)
        {
            this.mmFacebookPhotoGalleryRepository = mmFacebookPhotoGalleryRepository;
            this.unitOfWork = unitOfWork;
        }
            #region IMMFacebookPhotoGalleryService Members
            

            /// <summary>
            /// BranchId is matched as a string, with the results in ascending ID order.
            /// </summary>
            public IEnumerable<MMFacebookPhotoGallery> GetByBranchId(string branchId)
            {
                return mmFacebookPhotoGalleryRepository.GetMany(w => w.BranchId == branchId).OrderBy(o => o.ID);
            }
        public IEnumerable<MMFacebookPhotoGallery> GetAll()
        {
            return mmFacebookPhotoGalleryRepository.GetAll().OrderByDescending(o => o.CreatedDateTime);
        }
        public void CreateMMFacebookPhotoGallery(MMFacebookPhotoGallery model)
            {
            mmFacebookPhotoGalleryRepository.Add(model);
                SaveMMFacebookPhotoGallery();
            }

        public void DeleteMMFacebookPhotoGallery(string fileLocation)
        {
            var modules = mmFacebookPhotoGalleryRepository.GetMany(m=> m.OriginalImageLocation == fileLocation);
            foreach(var module in modules)
            {
                mmFacebookPhotoGalleryRepository.Delete(module);
            }
            SaveMMFacebookPhotoGallery();
        }
        public void SaveMMFacebookPhotoGallery()
            {
                unitOfWork.Commit();
            }
        #endregion
    }
}
