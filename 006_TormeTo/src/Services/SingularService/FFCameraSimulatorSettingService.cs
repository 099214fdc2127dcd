/*
 * Reads, creates and updates camera simulator setting records through a repository, and makes
 * writes durable through a shared unit of work. Create and Update first stage the change in the
 * repository and then call SaveFFCameraSimulatorSetting, so each write is committed at once. Reads
 * take a predicate built by the caller and return a single record.
 */
using System;
using System.Linq.Expressions;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public class FFCameraSimulatorSettingService : IFFCameraSimulatorSettingService
    {
        private readonly TormeTo.Repositories.IFFCameraSimulatorSettingRepository ffCameraSimulatorSettingRepository;
        private readonly TormeTo.Infrastructure.IUnitOfWork unitOfWork;
        public FFCameraSimulatorSettingService(TormeTo.Repositories.IFFCameraSimulatorSettingRepository ffCameraSimulatorSettingRepository, TormeTo.Infrastructure.IUnitOfWork unitOfWork)
        {
            this.ffCameraSimulatorSettingRepository = ffCameraSimulatorSettingRepository;
            this.unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The predicate goes straight to the repository's Get, so which record comes back when
        /// several qualify, or what comes back when none do, depends on that Get.
        /// </summary>
        public Models.FFCameraSimulatorSetting GetCameraSimulatorSetting(Expression<Func<TormeTo.Models.FFCameraSimulatorSetting, bool>> where)
        {
            return ffCameraSimulatorSettingRepository.Get(where);
        }

        public void CreateCameraSimulatorSetting(TormeTo.Models.FFCameraSimulatorSetting model)
        {
            ffCameraSimulatorSettingRepository.Add(model);
            this.SaveFFCameraSimulatorSetting();
        }

        public void UpdateCameraSimulatorSetting(TormeTo.Models.FFCameraSimulatorSetting model)
        {
            ffCameraSimulatorSettingRepository.Update(model);
            this.SaveFFCameraSimulatorSetting();
        }

        public void SaveFFCameraSimulatorSetting()
        {
            unitOfWork.Commit();
        }
    }
}
