/*
 * Reads and writes per-camera, time-stamped values through a repository and a unit of work.
 * CreateCameraValue and UpdateCameraValue commit each change at once. The Bulk variants only stage
 * the change, so a caller can queue many values and then call SaveFFCameraValue once; values
 * staged that way are not saved until that commit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;


namespace TormeTo.Services.SingularService
{
    public class FFCameraValueService : IFFCameraValueService
    {
        private readonly IFFCameraValueRepository ffCameraValueRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraValueService(IFFCameraValueRepository ffCameraValueRepository,
            IUnitOfWork unitOfWork)
        {
            this.ffCameraValueRepository = ffCameraValueRepository;
            this.unitOfWork = unitOfWork;
        }
        public List<FFCameraValue> GetRange(long cameraId, DateTime start, DateTime end)
        {
            // Both bounds are inclusive: with start 10:00 and end 11:00, a value stamped exactly
            // 11:00 is returned. A start later than end gives an empty list.
            return ffCameraValueRepository.GetMany(v => v.CameraId == cameraId && v.ValueDateTime >= start && v.ValueDateTime <= end).ToList();
        }
        public void CreateCameraValue(FFCameraValue model)
        {
            ffCameraValueRepository.Add(model);
            SaveFFCameraValue();
        }
        public void UpdateCameraValue(FFCameraValue model)
        {
            ffCameraValueRepository.Update(model);
            SaveFFCameraValue();
        }
        public void CreateCameraValueBulk(FFCameraValue model)
        {
            ffCameraValueRepository.Add(model);
        }

        public void UpdateCameraValueBulk(FFCameraValue model)
        {
            ffCameraValueRepository.Update(model);
        }

        public void SaveFFCameraValue()
        {
            unitOfWork.Commit();
        }
    }

}
