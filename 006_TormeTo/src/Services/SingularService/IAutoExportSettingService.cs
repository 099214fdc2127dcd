/*
 * Declares lookup, create, update and delete for AutoExportSettings records. It also declares a
 * list by long id and a query for all settings.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IAutoExportSettingService
    {
        AutoExportSettings GetAutoExportSetting(Expression<Func<AutoExportSettings, bool>> where);

        List<AutoExportSettings> GetMultipleAutoExportSetting(Expression<Func<AutoExportSettings, bool>> where);

        void CreateAutoExportSetting(AutoExportSettings model);

        void UpdateAutoExportSetting(AutoExportSettings model);

        /// <summary>
        /// Update is overloaded for one record or a List.
        /// </summary>
        void UpdateAutoExportSetting(List<AutoExportSettings> model);

        List<AutoExportSettings> GetAutoExportSettingData(long id);
        /// <summary>
        /// The int delete and the long DeleteAutoExportSettingById are separate names, not
        /// overloads.
        /// </summary>
        void DeleteAutoExportSetting(int id);
        void DeleteAutoExportSettingById(long id);
        IEnumerable<AutoExportSettings> GetAllAutoExportSettings();
    }
}
