/*
 * Declares the FFBranchOperatingHour repository contract, with lookups by one branch id or by a
 * list of ids, both returning view models.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFBranchOperatingHourRepository : IRepository<FFBranchOperatingHour>
    {
        List<FFBranchOperatingHourViewModel> GetBranchOperatingHourByBranchId(long branchId);
        /// <summary>
        /// Batch form of the single-id lookup, taking a List of branch ids in one call.
        /// </summary>
        List<FFBranchOperatingHourViewModel> GetBranchOperatingHourByBranchIds(List<long> branchIds);
    }
}
