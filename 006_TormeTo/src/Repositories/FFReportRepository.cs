/*
 * Repository for FFReport entities that only forwards the injected database factory to
 * RepositoryBase, which provides all data access.
 */
using System.Linq.Expressions;
using System.Security.Cryptography;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;


namespace TormeTo.Repositories
{
    public class FFReportRepository : RepositoryBase<FFReport>, IFFReportRepository
    {
        public FFReportRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
