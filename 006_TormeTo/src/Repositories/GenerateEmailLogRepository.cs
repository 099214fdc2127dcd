/*
 * Repository for generateEmailLogs records; all data access comes from RepositoryBase with the
 * injected database factory.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;

namespace TormeTo.Repositories
{
    public class GenerateEmailLogRepository : RepositoryBase<generateEmailLogs>, IGenerateEmailLogRepository
    {
        public GenerateEmailLogRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }
    }
}
