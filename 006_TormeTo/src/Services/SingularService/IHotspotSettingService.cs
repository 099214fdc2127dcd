/*
 * Declares the contract for HotspotSetting records. Records are read in full, by predicate or by
 * company id, then created, updated or deleted by company id, and a response object can be fetched
 * by serial.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IHotspotSettingService
    {
        IEnumerable<HotspotSetting> GetHotspotSettings();
        IEnumerable<HotspotSetting> GetMany(Expression<Func<HotspotSetting, bool>> where);
        HotspotSetting Get(Expression<Func<HotspotSetting, bool>> where);
        HotspotSetting GetHotspotSetting(long companyid);
        void CreateHotspotSetting(HotspotSetting HotspotSetting);
        void UpdateHotspotSetting(HotspotSetting HotspotSetting);
        void DeleteHotspotSetting(long companyid);
        /// <summary>
        /// Returns a hotspotSettingResponse for a serial string rather than the entity itself.
        /// </summary>
        hotspotSettingResponse getHotspotSettingbySerial(string serial);
    }
}
