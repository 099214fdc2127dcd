/*
 * Exposes FFBranchFloor records through the shared repository base and has no members beyond the
 * constructor.
 */
using System.Transactions;
using System.Linq.Expressions;
using System.Data.Entity;
using TormeTo.Models;
using TormeTo.Infrastructure;

namespace TormeTo.Repositories
{
    // <summary>   FF branch floor repository. </summary>
    public class FFBranchFloorRepository : RepositoryBase<FFBranchFloor>, IFFBranchFloorRepository
    {
        /// <summary>
        /// Passes the factory through to the base class without change.
        /// </summary>
        public FFBranchFloorRepository(IDatabaseFactory databaseFactory)
            : base(databaseFactory)
        { }
    }
}
