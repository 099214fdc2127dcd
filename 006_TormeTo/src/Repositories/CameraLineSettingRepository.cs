/*
 * Query helpers for camera line settings that drop rows marked deleted before applying the
 * caller's predicate.
 */
namespace TormeTo.Repositories
{
    using TormeTo.Infrastructure;
    using TormeTo.Models;
    using System.Linq;
    using System.Linq.Expressions;
    using System;
    using System.Collections.Generic;
    using TormeTo.ViewModel;
    using AutoMapper;
    using Databases;

    public class CameraLineSettingRepository : RepositoryBase<CameraLineSetting>, ICameraLineSettingRepository
    {
        public CameraLineSettingRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }

        public CameraLineSetting Get(Expression<Func<CameraLineSetting, bool>> where)
        {
            // FirstOrDefault returns null when no non-deleted row matches.
            var dt = dbset.Where(w => w.IsDeleted == false).Where(where).FirstOrDefault();
            return dt;
        }

        public IEnumerable<CameraLineSetting> GetMany(Expression<Func<CameraLineSetting, bool>> where)
        {
            // Returned unexecuted, so callers can add filters before the database is queried.
            var dt = dbset.Where(w => w.IsDeleted == false).Where(where);
            return dt;
        }

        /// <summary>
        /// Same query as Get; the predicate, not an id value, picks the row.
        /// </summary>
        public CameraLineSetting GetById(Expression<Func<CameraLineSetting, bool>> where)
        {
            var dt = dbset.Where(w => w.IsDeleted == false).Where(where).FirstOrDefault();
            return dt;
        }
    }
}
