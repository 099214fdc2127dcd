/*
 * Declares one predicate query that returns matching FFAreaDaily records as a List.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Services.SingularService
{
    public interface IAreaDailyService
    {
        List<FFAreaDaily> GetMany(Expression<Func<FFAreaDaily, bool>> where);
    }
}
