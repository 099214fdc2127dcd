/*
 * Exposes VCountCredential records through RepositoryBase and adds an unfiltered accessor for the
 * whole set.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public class VCountCredentialRepository : RepositoryBase<VCountCredential>, IVCountCredentialRepository
    {
        public VCountCredentialRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public IEnumerable<VCountCredential> GetMany()
        {

            // Returns the set itself: the query is deferred, and enumerating it loads every row.
            return dbset;

        }

    }
}
