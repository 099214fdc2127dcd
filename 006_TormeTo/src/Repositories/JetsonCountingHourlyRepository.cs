/*
 * Provides JetsonCountingHourly data access entirely through RepositoryBase; the constructor
 * simply forwards the database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class JetsonCountingHourlyRepository : RepositoryBase<JetsonCountingHourly>, IJetsonCountingHourlyRepository
    {
        public JetsonCountingHourlyRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory) { }
    }
}
