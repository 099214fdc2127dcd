/*
 * Declares the contract for MMCameraSettingAEMode records. Records are read in full, by predicate,
 * paged or by int id, then created, updated or deleted by id, with a separate save call.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IMMCameraSettingAEModeService
    {
        IEnumerable<MMCameraSettingAEMode> GetMMCameraSettingAEModes();
        IEnumerable<MMCameraSettingAEMode> GetMany(System.Linq.Expressions.Expression<Func<MMCameraSettingAEMode, bool>> where);
        /// <summary>
        /// The order function turns the filtered IQueryable into an ordered one, so skip and
        /// records page over a fixed sequence. For example, skip 20 with records 10 describes the
        /// third page of ten.
        /// </summary>
        IEnumerable<MMCameraSettingAEMode> GetManyPaging(System.Linq.Expressions.Expression<Func<MMCameraSettingAEMode, bool>> where, Func<IQueryable<MMCameraSettingAEMode>, IOrderedQueryable<MMCameraSettingAEMode>> order, int skip, int records);
        MMCameraSettingAEMode GetMMCameraSettingAEMode(Int32 id);
        void CreateMMCameraSettingAEMode(MMCameraSettingAEMode mmCameraSettingAEMode);
        void DeleteMMCameraSettingAEMode(Int32 id);
        void UpdateMMCameraSettingAEMode(MMCameraSettingAEMode mmCameraSettingAEMode);
        /// <summary>
        /// Stands apart from create, update and delete, so callers have a separate step to persist
        /// changes.
        /// </summary>
        void SaveMMCameraSettingAEMode();
    }
}
