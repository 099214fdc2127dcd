/*
 * Declares lookup, create, update and delete for AutoImportSetting records. It also declares a
 * list by long id and a query for all settings.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IAutoImportSettingService
    {
        AutoImportSetting GetAutoImportSetting(Expression<Func<AutoImportSetting, bool>> where);

        List<AutoImportSetting> GetMultipleAutoImportSetting(Expression<Func<AutoImportSetting, bool>> where);

        void CreateAutoImportSetting(AutoImportSetting model);

        void UpdateAutoImportSetting(AutoImportSetting model);

        List<AutoImportSetting> GetAutoImportSettingData(long id);
        /// <summary>
        /// The int delete and the long DeleteAutoImportSettingById are separate names rather than
        /// overloads.
        /// </summary>
        void DeleteAutoImportSetting(int id);
        void DeleteAutoImportSettingById(long id);
        IEnumerable<AutoImportSetting> GetAllAutoImportSettings();
    }
}
