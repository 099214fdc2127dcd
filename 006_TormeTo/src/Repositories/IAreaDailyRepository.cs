/*
 * Declares the FFAreaDaily repository contract with one query returning the rows that match a
 * caller-supplied expression.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IAreaDailyRepository : IRepository<FFAreaDaily>
    {
        IEnumerable<FFAreaDaily> GetAreaDailies(Expression<System.Func<FFAreaDaily, bool>> where);
    }
}
