/*
 * Mirrors the camera-setting contract for MMCameraSettingTV records: predicate, paged and id
 * lookups, create, update and delete by int id, and a standalone parameterless save member.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IMMCameraSettingTVService
    {
        IEnumerable<MMCameraSettingTV> GetMMCameraSettingTVs();

        IEnumerable<MMCameraSettingTV> GetMany(Expression<Func<MMCameraSettingTV, bool>> where);

        /// <summary>
        /// The predicate is an expression tree, and order maps the query to an ordered query, so
        /// paging by skip and records applies after both filter and ordering.
        /// </summary>
        IEnumerable<MMCameraSettingTV> GetManyPaging(Expression<Func<MMCameraSettingTV, bool>> where, Func<IQueryable<MMCameraSettingTV>, IOrderedQueryable<MMCameraSettingTV>> order, int skip, int records);

        MMCameraSettingTV GetMMCameraSettingTV(int id);

        void CreateMMCameraSettingTV(MMCameraSettingTV mmCameraSettingTV);

        void DeleteMMCameraSettingTV(int id);

        void UpdateMMCameraSettingTV(MMCameraSettingTV mmCameraSettingTV);

        void SaveMMCameraSettingTV();
    }
}
