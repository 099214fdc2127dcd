/*
 * Gives data access to daily area records, plus one filtered read that is run later by whoever
 * enumerates the result.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Repositories
{
    public class AreaDailyRepository : RepositoryBase<FFAreaDaily>, IAreaDailyRepository
    {
        public AreaDailyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }

        public IEnumerable<FFAreaDaily> GetAreaDailies(Expression<Func<FFAreaDaily, bool>> @where)
        {
            // Returns the query without running it, so the filter executes in the database when
            // the caller enumerates it.
            return dbset.Where(@where);
        }
    }
}
