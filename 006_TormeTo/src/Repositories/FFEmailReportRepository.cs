/*
 * Repository for FFEmailReport entities with only a constructor; the database factory goes to
 * RepositoryBase, which supplies all data access.
 */
using System.Linq.Expressions;
using System.Security.Cryptography;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Infrastructure;


namespace TormeTo.Repositories
{
    public class FFEmailReportRepository : RepositoryBase<FFEmailReport>, IFFEmailReportRepository
    {
        public FFEmailReportRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        {
        }
    }
}
