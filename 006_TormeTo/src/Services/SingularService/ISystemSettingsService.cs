/*
 * Storage of SystemSettings records is declared together with getters that return either strings
 * or typed objects from the ViewModel namespace, such as EmailServerSetting.
 */
using System;
using System.Collections.Generic;
using System.Web;
using TormeTo.Models;
using System.Linq.Expressions;
using System.Data.Entity;

namespace TormeTo.Services.SingularService
{
    public interface ISystemSettingsService
    {
        SystemSettings GetSystemSetting(Expression<Func<SystemSettings, bool>> where);
        IEnumerable<SystemSettings> GetAllSystemSettings();
        IEnumerable<SystemSettings> GetSystemSettings(Expression<Func<SystemSettings, bool>> where);
        /// <summary>
        /// Returns a string, while the update and delete members return nothing.
        /// </summary>
        string CreateSystemSetting(SystemSettings model);
        void UpdateSystemSetting(SystemSettings model);
        void DeleteSystemSetting(SystemSettings model);
        ViewModel.EmailServerSetting getSMTPSetting();
        string getCRValue();
        ViewModel.GetFileServerResponse GetFileServerResponse();
        ViewModel.GetPulsarServerResponse GetPulsarServerResponse();
        /// <summary>
        /// Returns a list of strings rather than a single value.
        /// </summary>
        List<string> getServerDomainValue();
        /// <summary>
        /// Takes one string Key and returns a string.
        /// </summary>
        string GetSettingValue(string Key);
        ViewModel.DataTransmissionRestrictionResponse GetDataTransmissionRestrictionResponse();
        string GetDataManagerAddress();
    }
}
