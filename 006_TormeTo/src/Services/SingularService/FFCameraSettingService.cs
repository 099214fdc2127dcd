/*
 * Manages camera settings through the repository and commits the unit of work after every create,
 * update and delete. Lookups take a filter, a list of camera ids or nothing at all.
 * GetAllCameraSettings sorts by the name of each setting's camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;
namespace TormeTo.Services.SingularService
{
    public class FFCameraSettingService : IFFCameraSettingService
    {
        private readonly IFFCameraSettingRepository ffCameraSettingRepository;
        private readonly IUnitOfWork unitOfWork;

        public FFCameraSettingService(IFFCameraSettingRepository ffCameraSettingRepository, IUnitOfWork unitOfWork)
        {
            this.ffCameraSettingRepository = ffCameraSettingRepository;
            this.unitOfWork = unitOfWork;
        }

        //Get Camera Setting Data
        public FFCameraSetting GetCameraSetting(Expression<Func<FFCameraSetting, bool>> where)
        {
            return ffCameraSettingRepository.Get(where);
        }

        //Get camera setting
        public List<FFCameraSetting> GetCounterSettings(List<long> CounterIDList)
        {
            // Keeps settings whose CameraId is in CounterIDList; an empty list matches nothing,
            // and ToList runs the query before returning.
            var res = ffCameraSettingRepository.GetMany(w => CounterIDList.Contains(w.CameraId)).ToList();
            return res;
        }

        //Create Camera Setting
        public void CreateCameraSetting(FFCameraSetting model)
        {
            ffCameraSettingRepository.Add(model);
            // Commits at once, so the new setting is saved before the method returns.
            SaveFFCameraSetting();
        }

        //Update camera setting
        public void UpdateCameraSetting(FFCameraSetting model)
        {
            ffCameraSettingRepository.Update(model);
            SaveFFCameraSetting();
        }

        //Delete camera setting
        public void DeleteCameraSetting(int id)
        {
            // The row is loaded by id first because the repository's Delete takes an entity, not a
            // key.
            var res = ffCameraSettingRepository.GetById(id);
            ffCameraSettingRepository.Delete(res);
            SaveFFCameraSetting();
        }

        //Get all camera setting
        public IEnumerable<FFCameraSetting> GetAllCameraSettings()
        {
            // The ordering reads the Camera navigation of each setting, so settings are listed
            // alphabetically by camera name rather than by any of their own fields.
            return ffCameraSettingRepository.GetAll().OrderBy(o => o.Camera.CameraName);
        }

        //Get camera setting list
        public IEnumerable<FFCameraSetting> GetCameraSettings(Expression<Func<FFCameraSetting, bool>> where)
        {
            return ffCameraSettingRepository.GetMany(where);
        }

        //Save camera setting changes
        public void SaveFFCameraSetting()
        {
            unitOfWork.Commit();
        }
    }
}
