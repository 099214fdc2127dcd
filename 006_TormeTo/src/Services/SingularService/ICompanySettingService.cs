/*
 * Declares the company setting service: single or list lookup by predicate or id, create, update,
 * two deletes and an account-type-to-text conversion.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface ICompanySettingService
    {
        CompanySetting GetCompanySetting(Expression<Func<CompanySetting, bool>> where);

        List<CompanySetting> GetMultipleCompanySetting(Expression<Func<CompanySetting, bool>> where);

        void CreateCompanySetting(CompanySetting model);

        void UpdateCompanySetting(CompanySetting model);

        List<CompanySetting> GetCompanySettingData(long id);

        CompanySetting GetCompanySetting(long id);

        void DeleteCompanySetting(int id);

        /// <summary>
        /// Takes a long, while DeleteCompanySetting takes an int; a long id cannot pass to the int
        /// overload without an explicit cast.
        /// </summary>
        void DeleteCompanySettingById(long id);

        IEnumerable<CompanySetting> GetAllCompanySettings();
        string ReturnCompanyAccountTypeToString(int accType);
    }
}
