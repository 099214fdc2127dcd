/*
 * Declares the FFAreaHourly repository contract, with a predicate query over entities and a
 * time-window lookup for one area.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IAreaHourlyRepository : IRepository<FFAreaHourly>
    {
        IEnumerable<FFAreaHourly> GetAreaHourlies(Expression<System.Func<FFAreaHourly, bool>> where);
        /// <summary>
        /// Returns AreaHourlyDataViewModel rows, not entities, for areaID between startTime and
        /// endTime.
        /// </summary>
        List<AreaHourlyDataViewModel> GetAreaHourlyWithinTimeByID(DateTime startTime, DateTime endTime, long areaID);
    }
}
