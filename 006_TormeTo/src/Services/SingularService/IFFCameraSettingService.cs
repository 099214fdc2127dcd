/*
 * Declares get, create, update, delete, list and save operations for FFCameraSetting records, with
 * filters passed as predicate expressions.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraSettingService
    {
        FFCameraSetting GetCameraSetting(Expression<Func<FFCameraSetting, bool>> where);
        void CreateCameraSetting(FFCameraSetting model);
        void UpdateCameraSetting(FFCameraSetting model);
        void DeleteCameraSetting(int id);
        IEnumerable<FFCameraSetting> GetAllCameraSettings();
        IEnumerable<FFCameraSetting> GetCameraSettings(Expression<Func<FFCameraSetting, bool>> where);
        void SaveFFCameraSetting();
        /// <summary>
        /// Fetches settings for a whole list of counter ids in one call rather than one lookup per
        /// id.
        /// </summary>
        List<FFCameraSetting> GetCounterSettings(List<long> CounterIDList);

    }
}
