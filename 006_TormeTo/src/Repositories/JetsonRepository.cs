/*
 * Serves Jetson records purely through RepositoryBase, with a constructor that forwards the
 * database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class JetsonRepository : RepositoryBase<Jetson>, IJetsonRepository
    {
        public JetsonRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }

    }
}
