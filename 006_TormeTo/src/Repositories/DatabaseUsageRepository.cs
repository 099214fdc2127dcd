/*
 * Exposes DatabaseUsage records through the shared repository base and adds no queries of its own.
 */
using System.Transactions;
using System.Linq.Expressions;
using System.Data.Entity;
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    // <summary>   Database usage repository. </summary>
    public class DatabaseUsageRepository : RepositoryBase<DatabaseUsage>, IDatabaseUsageRepository
    {
        /// <summary>
        /// Hands the factory straight to the base class unchanged.
        /// </summary>
        public DatabaseUsageRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
