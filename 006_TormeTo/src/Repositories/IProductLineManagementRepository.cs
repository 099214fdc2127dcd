/*
 * Declares the ProductLineManagement repository contract, listing rows for one branch id.
 */
using System.Collections.Generic;

using TormeTo.Infrastructure;
using TormeTo.Models;


namespace TormeTo.Repositories
{
    public interface IProductLineManagementRepository : IRepository<ProductLineManagement>
    {
        List<ProductLineManagement> GetProductLineManagementByBranchID(long branchID);
    }
}
