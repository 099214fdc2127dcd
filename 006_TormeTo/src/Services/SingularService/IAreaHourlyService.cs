/*
 * Declares one predicate query that returns matching FFAreaHourly records as a List.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IAreaHourlyService
    {
        List<FFAreaHourly> GetMany(Expression<Func<FFAreaHourly, bool>> where);
    }
}
