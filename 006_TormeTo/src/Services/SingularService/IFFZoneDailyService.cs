/*
 * Declares one read: a list of FFZoneDaily rows matching a predicate, which is passed as an
 * expression tree.
 */
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFZoneDailyService
    {
        List<FFZoneDaily> GetMany(Expression<Func<FFZoneDaily, bool>> where);
    }
}
