/*
 * Declares the FFZone repository contract, adding three expression-driven lookups to IRepository.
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
    public interface IZoneRepository : IRepository<FFZone>
    {
        /// <summary>
        /// GetById and Get take identical predicates, so both return one FFZone.
        /// </summary>
        FFZone GetById(Expression<Func<FFZone, bool>> where);

        FFZone Get(Expression<Func<FFZone, bool>> where);

        /// <summary>
        /// Returns every FFZone that matches the expression.
        /// </summary>
        IEnumerable<FFZone> GetMany(Expression<Func<FFZone, bool>> where);

    }
}
