/*
 * Wraps zone lookups so each one first skips rows flagged IsDeleted and then applies the caller's
 * predicate.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public class ZoneRepository : RepositoryBase<FFZone>, IZoneRepository
    {
        public ZoneRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {}

        /// <summary>
        /// Returns the first non-deleted zone matching the predicate, or null when none matches.
        /// </summary>
        public FFZone Get(Expression<Func<FFZone, bool>> where)
        {
            return dbset
                .Where<FFZone>(w => w.IsDeleted == false)
                .Where(where).FirstOrDefault<FFZone>();
        }

        /// <summary>
        /// Returns a deferred query that runs only when enumerated; the IsDeleted filter is already
        /// built into it.
        /// </summary>
        public IEnumerable<FFZone> GetMany(Expression<Func<FFZone, bool>> where)
        {
            return dbset
                .Where<FFZone>(w => w.IsDeleted == false)
                .Where(where);
        }

        /// <summary>
        /// Works the same way as Get. The caller's predicate decides which zone counts as the id
        /// match, and null comes back when none does.
        /// </summary>
        public FFZone GetById(Expression<Func<FFZone, bool>> where)
        {
            return dbset
                .Where<FFZone>(w => w.IsDeleted == false)
                .Where(where).FirstOrDefault<FFZone>();
        }
    }
}
