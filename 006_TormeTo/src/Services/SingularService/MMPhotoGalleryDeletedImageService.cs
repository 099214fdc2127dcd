/*
 * Stores MMPhotoGalleryDeletedImage rows and reads them back, either as a plain list of file names
 * or filtered by branch. Add and CreateMMPhotoGalleryDeletedImage do the same thing: each adds the
 * row and commits the unit of work at once.
 */
using System.Collections.Generic;
using System.Linq;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;

namespace TormeTo.Services.SingularService
{
    public class MMPhotoGalleryDeletedImageService: IMMPhotoGalleryDeletedImageService
    { private readonly IMMPhotoGalleryDeletedImageRepository mmPhotoGalleryDeletedImageRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMPhotoGalleryDeletedImageService(IMMPhotoGalleryDeletedImageRepository mmPhotoGalleryDeletedImageRepository, IUnitOfWork unitOfWork)
        {
            this.mmPhotoGalleryDeletedImageRepository = mmPhotoGalleryDeletedImageRepository;
            this.unitOfWork = unitOfWork;
        }
        #region IMMPhotoGalleryDeletedImageService Members

        public List<string> GetAllFileName()
        {
            // The first ToList loads every row, so the FileName projection runs on the loaded
            // list. Repeated names are kept.
            return mmPhotoGalleryDeletedImageRepository.GetAll().ToList().Select(m => m.FileName).ToList();
        }

        public void Add(MMPhotoGalleryDeletedImage model)
        {
            mmPhotoGalleryDeletedImageRepository.Add(model);
            SaveMMPhotoGalleryDeletedImage();
        }
        public void CreateMMPhotoGalleryDeletedImage(MMPhotoGalleryDeletedImage model)
            {
            mmPhotoGalleryDeletedImageRepository.Add(model);
                SaveMMPhotoGalleryDeletedImage();
            }

        public IEnumerable<MMPhotoGalleryDeletedImage> GetByBranchId(string branchId)
            {
            // The branch ID is compared as a string, and matching rows come back in ascending ID
            // order.
            var results = mmPhotoGalleryDeletedImageRepository.GetMany(w => w.BranchId == branchId).OrderBy(o => o.ID);
            return results;
            }
            public void SaveMMPhotoGalleryDeletedImage()
            {
                unitOfWork.Commit();
            }

            #endregion
    }
}
