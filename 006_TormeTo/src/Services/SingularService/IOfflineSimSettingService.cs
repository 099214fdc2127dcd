using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Declares OfflineSimSetting reads by predicate, id, serial list or in full, plus create,
    /// update and delete by int id.
    /// </summary>
    public interface IOfflineSimSettingService
    {
        OfflineSimSetting GetOfflineSimSetting(Expression<Func<OfflineSimSetting, bool>> where);
        IEnumerable<OfflineSimSetting> GetOfflineSimSettings(Expression<Func<OfflineSimSetting, bool>> where);
        void CreateOfflineSimSetting(OfflineSimSetting model);
        void UpdateOfflineSimSetting(OfflineSimSetting model);
        /// <summary>
        /// Looks up by long id and returns a list, while deletion takes an int id.
        /// </summary>
        List<OfflineSimSetting> GetOfflineSimSettingData(long id);
        void DeleteOfflineSimSetting(int id);
        IEnumerable<OfflineSimSetting> GetAllOfflineSimSettings();
        /// <summary>
        /// Overload of the predicate read that instead takes a list of serial strings.
        /// </summary>
        List<OfflineSimSetting> GetOfflineSimSettings(List<string> serials);
    }
}
