/*
 * Declares lookup, create, update and delete for CompanyCounterSetting records. It also declares a
 * list by long id and a query for all settings.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICompanyCounterSettingService
    {
        CompanyCounterSetting GetCompanyCounterSetting(Expression<Func<CompanyCounterSetting, bool>> where);

        List<CompanyCounterSetting> GetMultipleCompanyCounterSetting(Expression<Func<CompanyCounterSetting, bool>> where);

        void CreateCompanyCounterSetting(CompanyCounterSetting model);

        void UpdateCompanyCounterSetting(CompanyCounterSetting model);

        List<CompanyCounterSetting> GetCompanyCounterSettingData(long id);
        /// <summary>
        /// DeleteCompanyCounterSetting takes an int and DeleteCompanyCounterSettingById a long,
        /// under different names.
        /// </summary>
        void DeleteCompanyCounterSetting(int id);
        void DeleteCompanyCounterSettingById(long id);
        IEnumerable<CompanyCounterSetting> GetAllCompanyCounterSettings();
    }
}
