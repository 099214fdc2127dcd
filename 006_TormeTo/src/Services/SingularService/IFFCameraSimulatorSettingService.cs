/*
 * Declares a read by predicate plus create and update for FFCameraSimulatorSetting records, and
 * this contract has no delete or list operation.
 */
using TormeTo.Models;
using System;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCameraSimulatorSettingService
    {
        FFCameraSimulatorSetting GetCameraSimulatorSetting(Expression<Func<FFCameraSimulatorSetting, bool>> where);
        void CreateCameraSimulatorSetting(FFCameraSimulatorSetting model);
        void UpdateCameraSimulatorSetting(FFCameraSimulatorSetting model);
    }
}
