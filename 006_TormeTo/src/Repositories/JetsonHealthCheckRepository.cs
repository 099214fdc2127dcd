/*
 * Exposes JetsonHealthCheck records through RepositoryBase and adds an unfiltered accessor for the
 * whole set.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using System.Collections.Generic;

namespace TormeTo.Repositories
{
    public class JetsonHealthCheckRepository : RepositoryBase<JetsonHealthCheck>, IJetsonHealthCheckRepository
    {
        public JetsonHealthCheckRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

        public IEnumerable<JetsonHealthCheck> GetMany()
        {

            // Returns the set itself, not a copy: the query is deferred, and enumerating it loads
            // every row.
            return dbset;

        }

    }
}
