/*
 * Declares the same pattern for MMCameraSettingAV. Records are read in full, by predicate, paged
 * or by int id, then created, updated or deleted, with a separate save call.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public interface IMMCameraSettingAVService
    {
        IEnumerable<MMCameraSettingAV> GetMMCameraSettingAVs();
        IEnumerable<MMCameraSettingAV> GetMany(System.Linq.Expressions.Expression<Func<MMCameraSettingAV, bool>> where);
        /// <summary>
        /// The order argument sorts the filtered query before skip and records apply. For example,
        /// skip 0 with records 25 describes the first 25 rows in that order.
        /// </summary>
        IEnumerable<MMCameraSettingAV> GetManyPaging(System.Linq.Expressions.Expression<Func<MMCameraSettingAV, bool>> where, Func<IQueryable<MMCameraSettingAV>, IOrderedQueryable<MMCameraSettingAV>> order, int skip, int records);
        MMCameraSettingAV GetMMCameraSettingAV(Int32 id);
        void CreateMMCameraSettingAV(MMCameraSettingAV mmCameraSettingAV);
        void DeleteMMCameraSettingAV(Int32 id);
        void UpdateMMCameraSettingAV(MMCameraSettingAV mmCameraSettingAV);
        void SaveMMCameraSettingAV();
    }
}
