/*
 * Gives JetsonCCTV records the inherited RepositoryBase data access; the constructor only forwards
 * the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class JetsonCCTVRepository : RepositoryBase<JetsonCCTV>, IJetsonCCTVRepository
    {
        public JetsonCCTVRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
