/*
 * Declares the contract for reading and changing MMCameraSetting records: reads of the whole set,
 * reads by a predicate or by int id, a paged read, and create, update, delete by id, with a
 * parameterless save member kept apart from them.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IMMCameraSettingService
    {
        IEnumerable<MMCameraSetting> GetMMCameraSettings();

        IEnumerable<MMCameraSetting> GetMany(Expression<Func<MMCameraSetting, bool>> where);

        /// <summary>
        /// The predicate is an expression tree, and order receives the filtered query and returns
        /// it ordered; skip and records then give the offset and page size over that ordering.
        /// </summary>
        IEnumerable<MMCameraSetting> GetManyPaging(Expression<Func<MMCameraSetting, bool>> where, Func<IQueryable<MMCameraSetting>, IOrderedQueryable<MMCameraSetting>> order, int skip, int records);

        MMCameraSetting GetMMCameraSetting(int id);

        void CreateMMCameraSetting(MMCameraSetting mmCameraSetting);

        void DeleteMMCameraSetting(int id);

        void UpdateMMCameraSetting(MMCameraSetting mmCameraSetting);

        void SaveMMCameraSetting();
    }
}
