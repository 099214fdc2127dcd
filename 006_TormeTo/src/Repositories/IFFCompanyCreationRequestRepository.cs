/*
 * Declares the CompanyCreationRequest repository contract, extending IRepository with
 * predicate-based single and multiple lookups.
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
    public interface IFFCompanyCreationRequestRepository : IRepository<CompanyCreationRequest>
    {
        /// <summary>
        /// Takes an expression predicate rather than a key value, so the caller writes the id match
        /// itself.
        /// </summary>
        CompanyCreationRequest GetById(Expression<Func<CompanyCreationRequest, bool>> where);

        CompanyCreationRequest Get(Expression<Func<CompanyCreationRequest, bool>> where);

        /// <summary>
        /// Returns every CompanyCreationRequest that matches the predicate, as a lazily typed
        /// IEnumerable.
        /// </summary>
        IEnumerable<CompanyCreationRequest> GetMany(Expression<Func<CompanyCreationRequest, bool>> where);
    }
}
