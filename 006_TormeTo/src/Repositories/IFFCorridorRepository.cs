/*
 * Declares the FFCorridor repository contract, whose only addition to IRepository is a filtered
 * query.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

using System;
using System.Linq.Expressions;
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public interface IFFCorridorRepository : IRepository<FFCorridor>
    {
        /// <summary>
        /// Returns the FFCorridor rows matching the caller's expression.
        /// </summary>
        IEnumerable<FFCorridor> GetMany(Expression<Func<FFCorridor, bool>> where);
    }
}
