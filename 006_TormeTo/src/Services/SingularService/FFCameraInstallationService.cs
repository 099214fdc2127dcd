/*
 * Keeps one installation remark per camera serial, adding a new record or updating the existing
 * one for that serial, and reads it back by serial.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System.Data.Entity;
using System.Linq.Expressions;


namespace TormeTo.Services.SingularService
{
    public class FFCameraInstallationService : IFFCameraInstallationService
    {
        private readonly IFFCameraInstallationRepository ffCameraInstallationRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraInstallationService(IFFCameraInstallationRepository ffCameraInstallationRepository, IUnitOfWork unitOfWork)
        {
            this.ffCameraInstallationRepository = ffCameraInstallationRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFCameraInstallation GetInstallationRemark(string serial)
        {
            return ffCameraInstallationRepository.Get(i => i.Serial == serial);
        }

        public void CreateCameraInstallation(FFCameraInstallation model)
        {
            // Looking up by Serial first makes a repeat call with the same serial update that
            // record instead of adding a second one.
            FFCameraInstallation dbRecord = ffCameraInstallationRepository.Get(r => r.Serial == model.Serial);

            if (dbRecord == null)
            {
                ffCameraInstallationRepository.Add(model);
            }
            else
            {
                // Only Remark and CreatedDateTime are copied onto the existing record; other
                // values on the incoming model are ignored.
                dbRecord.Remark = model.Remark;
                dbRecord.CreatedDateTime = model.CreatedDateTime;
                ffCameraInstallationRepository.Update(dbRecord);
            }
            // One commit covers either the add or the update.
            SaveFFCameraInstallation();
        }

        public void SaveFFCameraInstallation()
        {
            unitOfWork.Commit();
        }

    }
}
