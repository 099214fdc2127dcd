/*
 * Declares the same pattern for MMCameraSettingISO. Records are read in full, by predicate, paged
 * or by int id, then created, updated or deleted, with a separate save call.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public interface IMMCameraSettingISOService
    {
        IEnumerable<MMCameraSettingISO> GetMMCameraSettingISOs();
        IEnumerable<MMCameraSettingISO> GetMany(System.Linq.Expressions.Expression<Func<MMCameraSettingISO, bool>> where);
        /// <summary>
        /// Paging takes a predicate, an ordering function over IQueryable, and int skip and records
        /// counts. For example, skip 10 with records 5 describes rows 11 to 15 of the ordered set.
        /// </summary>
        IEnumerable<MMCameraSettingISO> GetManyPaging(System.Linq.Expressions.Expression<Func<MMCameraSettingISO, bool>> where, Func<IQueryable<MMCameraSettingISO>, IOrderedQueryable<MMCameraSettingISO>> order, int skip, int records);
        MMCameraSettingISO GetMMCameraSettingISO(Int32 id);
        void CreateMMCameraSettingISO(MMCameraSettingISO mmCameraSettingISO);
        void DeleteMMCameraSettingISO(Int32 id);
        void UpdateMMCameraSettingISO(MMCameraSettingISO mmCameraSettingISO);
        void SaveMMCameraSettingISO();
    }
}
