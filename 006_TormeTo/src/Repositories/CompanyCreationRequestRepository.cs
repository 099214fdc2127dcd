/*
 * Adds predicate-based lookups for CompanyCreationRequest on top of RepositoryBase, each filtering
 * the inherited dbset with the caller's expression.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public class CompanyCreationRequestRepository : RepositoryBase<CompanyCreationRequest>, ICompanyCreationRequestRepository
    {
        public CompanyCreationRequestRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {

        }
        public CompanyCreationRequest Get(Expression<Func<CompanyCreationRequest, bool>> where)
        {
            // Returns the first match, or null when no row satisfies the predicate; with no
            // ordering, which of several matches comes back is not fixed.
            return dbset.Where(where).FirstOrDefault();
        }

        public System.Collections.Generic.IEnumerable<CompanyCreationRequest> GetMany(Expression<Func<CompanyCreationRequest, bool>> where)
        {
            // Stays a deferred query: nothing runs until the caller enumerates it, and each
            // enumeration queries again.
            return dbset.Where(where);
        }

        public CompanyCreationRequest GetById(Expression<Func<CompanyCreationRequest, bool>> where)
        {
            // Works the same way as Get: it takes a predicate rather than a key value and returns
            // null on no match.
            return dbset.Where(where).FirstOrDefault();
        }
    }
}
