/*
 * Wraps a repository for camera operating-hour records with single-record lookup, create and
 * update. Both writes commit immediately through the shared unit of work. The lookup returns
 * whatever one record the repository's Get picks for the given predicate.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public class FFCameraOperatingHourService : IFFCameraOperatingHourService
    {
        private readonly IFFCameraOperatingHourRepository ffCameraOperatingHourRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraOperatingHourService(IFFCameraOperatingHourRepository ffCameraOperatingHourRepository,
            IUnitOfWork unitOfWork
            )
        {
            this.ffCameraOperatingHourRepository = ffCameraOperatingHourRepository;
            this.unitOfWork = unitOfWork;
        }

        public FFCameraOperatingHour GetCameraOperatingHour(Expression<Func<FFCameraOperatingHour, bool>> where)
        {
            return ffCameraOperatingHourRepository.Get(where);
        }

        /// <summary>
        /// Adds the record and commits right away, so any other changes pending in the same unit of
        /// work are saved too.
        /// </summary>
        public void CreateCameraOperatingHour(FFCameraOperatingHour model)
        {
            ffCameraOperatingHourRepository.Add(model);
            SaveFFCameraOperatingHour();
        }

        public void UpdateCameraOperatingHour(FFCameraOperatingHour model)
        {
            ffCameraOperatingHourRepository.Update(model);
            SaveFFCameraOperatingHour();
        }

        public void SaveFFCameraOperatingHour()
        {
            unitOfWork.Commit();
        }
    }
}
