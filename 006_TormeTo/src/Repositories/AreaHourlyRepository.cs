/*
 * Reads hourly area records in two ways. One is a deferred filtered query on the shared entity
 * set. The other runs a self-contained, time-bounded query that returns chart-ready view models
 * for one area.
 */
using TormeTo.Models;
using TormeTo.Infrastructure;
using System.Linq.Expressions;
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Databases;
using TormeTo.ViewModel;

namespace TormeTo.Repositories
{
    public class AreaHourlyRepository : RepositoryBase<FFAreaHourly>, IAreaHourlyRepository
    {
        public AreaHourlyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }

        public IEnumerable<FFAreaHourly> GetAreaHourlies(Expression<Func<FFAreaHourly, bool>> @where)
        {
            // This query is deferred and is not materialised here.
            return dbset.Where(@where);
        }

        public List<AreaHourlyDataViewModel> GetAreaHourlyWithinTimeByID(DateTime startTime, DateTime endTime, long areaID)
        {
            var areaHourlys = new List<AreaHourlyDataViewModel>();
            // Opens its own context instead of using the factory's. The list has to be
            // materialised before the using block disposes that context.
            using (var dataContext = new TormeToContext())
            {
                // Both ends of the time range are inclusive. A ValueIn of zero or below becomes 0,
                // so -3 is reported as 0, while ValueOut is passed through unchanged.
                areaHourlys = dataContext.FFAreaHourly
                    .Where(areaHourly => areaHourly.AreaId == areaID )
                    .Where(areaHourly => areaHourly.ValueDateTime >= startTime && areaHourly.ValueDateTime <= endTime)
                    .Select(areaHourly => new AreaHourlyDataViewModel
                    {
                        Date = areaHourly.ValueDateTime,
                        ValueIn = areaHourly.ValueIn > 0 ? areaHourly.ValueIn : 0,
                        ValueOut = areaHourly.ValueOut
                    }).ToList();
            }
            return areaHourlys;
        }
    }
}
