/*
 * Reads and writes archived camera customer values through a repository and commits through a unit
 * of work. Get looks up one record by camera id and MAC. InsertBulk and UpdateBulk each pass a
 * single record to the repository. SaveFFCameraCustomerValue separately calls Commit, so callers
 * invoke it after the insert or update calls.
 */
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
using TormeTo.ViewModel;


namespace TormeTo.Services.SingularService
{
    public class FFCameraCustomerValueArchiveService : IFFCameraCustomerValueArchiveService
    {
        private readonly IFFCameraCustomerValueArchiveRepository ffCameraCustomerValueArchiveRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraCustomerValueArchiveService(IFFCameraCustomerValueArchiveRepository ffCameraCustomerValueArchiveRepository, IUnitOfWork unitOfWork)
        {
            this.ffCameraCustomerValueArchiveRepository = ffCameraCustomerValueArchiveRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFCameraCustomerValueArchive Get(long cameraId, string mac)
        {
            // Both the MAC string and the camera id must match.
            return ffCameraCustomerValueArchiveRepository.Get(a => a.MAC == mac && a.CameraId == cameraId);
        }

        public void InsertBulk(FFCameraCustomerValueArchive value)
        {
            // This adds exactly one record per call.
            ffCameraCustomerValueArchiveRepository.Add(value);
        }

        public void UpdateBulk(FFCameraCustomerValueArchive value)
        {
            ffCameraCustomerValueArchiveRepository.Update(value);
        }
        public void SaveFFCameraCustomerValue()
        {
            // Commit is called on the unit of work injected through the constructor, not on the
            // repository.
            unitOfWork.Commit();
        }

    }
}
