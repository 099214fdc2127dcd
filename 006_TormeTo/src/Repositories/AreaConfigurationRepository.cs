/*
 * Reads area configuration settings while hiding soft-deleted rows. Every lookup first drops rows
 * whose IsDeleted is true and only then applies the caller's filter.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System.Collections.Generic;
using System.Linq.Expressions;
using System;
using System.Linq;

namespace TormeTo.Repositories
{
    public class AreaConfigurationRepository : RepositoryBase<AreaConfigurationSetting>, IAreaConfigurationRepository
    {
        public AreaConfigurationRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }

        public AreaConfigurationSetting Get(Expression<Func<AreaConfigurationSetting, bool>> @where)
        {
            // Returns the first match that is not deleted, or null when no row matches.
            return dbset.Where(w => w.IsDeleted == false).Where(@where).FirstOrDefault();
        }

        public IEnumerable<AreaConfigurationSetting> GetMany(Expression<Func<AreaConfigurationSetting, bool>> @where)
        {
            // The query is deferred, so it runs only when the result is enumerated. The underlying
            // context must still be alive at that point.
            return dbset.Where(w => w.IsDeleted == false).Where(@where);
        }

        public AreaConfigurationSetting GetById(Expression<Func<AreaConfigurationSetting, bool>> @where)
        {
            // Runs the same query as Get, so it returns the first match and not necessarily a
            // single row by key.
            return dbset.Where(w => w.IsDeleted == false).Where(@where).FirstOrDefault();
        }
    }
}
