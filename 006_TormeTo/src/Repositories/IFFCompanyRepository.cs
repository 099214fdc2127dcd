/*
 * Declares the Company repository contract, adding three predicate-driven queries to the generic
 * IRepository members.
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
    public interface IFFCompanyRepository : IRepository<Company>
    {
        /// <summary>
        /// GetById and Get share the same signature, so both select one Company by a
        /// caller-supplied expression.
        /// </summary>
        Company GetById(Expression<Func<Company, bool>> where);

        Company Get(Expression<Func<Company, bool>> where);

        IEnumerable<Company> GetMany(Expression<Func<Company, bool>> where);

    }
}
