/*
 * Lists, adds and deletes web photo gallery records through the repository. Every write ends with
 * one commit on the shared unit of work, so changes are saved as soon as a create or delete call
 * returns.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public class MMWebPhotoGalleryService : IMMWebPhotoGalleryService
    {
        private readonly IMMWebPhotoGalleryRepository mmWebPhotoGalleryRepository;
        private readonly IUnitOfWork unitOfWork;

        public MMWebPhotoGalleryService(IMMWebPhotoGalleryRepository mmWebPhotoGalleryRepository, IUnitOfWork unitOfWork)
        {
            this.mmWebPhotoGalleryRepository = mmWebPhotoGalleryRepository;
            this.unitOfWork = unitOfWork;
        }

        public IEnumerable<MMWebPhotoGallery> GetByBranchId(string branchId)
        {
            // Branch ids are compared as strings here and the results are ordered by ascending ID.
            return mmWebPhotoGalleryRepository.GetMany(w => w.BranchId == branchId).OrderBy(o => o.ID);
        }

        public IEnumerable<MMWebPhotoGallery> GetAll()
        {
            // Newest records come first because the sort is descending on creation time.
            return mmWebPhotoGalleryRepository.GetAll().OrderByDescending(o => o.CreatedDateTime);
        }

        public void CreateMMWebPhotoGallery(MMWebPhotoGallery model)
        {
            mmWebPhotoGalleryRepository.Add(model);
            // Commits right away, so each create is saved on its own.
            SaveMMWebPhotoGallery();
        }

        public void DeleteMMWebPhotoGallery(string fileLocation)
        {
            // Delete a mmweb photo gallery for originalimagelocation here
            var DeleteFile = mmWebPhotoGalleryRepository.GetMany(m=>m.OriginalImageLocation== fileLocation);
            // Every record with the given location is removed, and a single commit follows the
            // loop; when nothing matches the commit still runs with no deletions.
            foreach (var detail in DeleteFile)
            {
                mmWebPhotoGalleryRepository.Delete(detail);
            }
            SaveMMWebPhotoGallery();
        }
        public void SaveMMWebPhotoGallery()
        {
            unitOfWork.Commit();
        }
    }
}
