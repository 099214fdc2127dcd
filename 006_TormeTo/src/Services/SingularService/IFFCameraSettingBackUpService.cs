/*
 * Declares lookup, create, update, delete and list operations for FFCameraSettingBackUp records,
 * with filters given as predicate expressions, plus an explicit save call.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Web;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraSettingBackUpService
    {
        FFCameraSettingBackUp GetCameraSetting(Expression<Func<FFCameraSettingBackUp, bool>> where);
        void CreateCameraSetting(FFCameraSettingBackUp model);
        void UpdateCameraSetting(FFCameraSettingBackUp model);
        void DeleteCameraSetting(int id);
        IEnumerable<FFCameraSettingBackUp> GetAllCameraSettings();
        IEnumerable<FFCameraSettingBackUp> GetCameraSettings(Expression<Func<FFCameraSettingBackUp, bool>> where);
        void SaveFFCameraSetting();
        /// <summary>
        /// Unlike the other members, this takes and returns an FFCamera rather than a backup
        /// record.
        /// </summary>
        FFCamera saveFFCameraSettingBackup(FFCamera model);
    }
}
