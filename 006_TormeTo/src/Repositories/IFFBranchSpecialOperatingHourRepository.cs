/*
 * Declares the FFBranchSpecialOperatingHour repository contract, adding a lookup by one branch id
 * that returns view models.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFBranchSpecialOperatingHourRepository : IRepository<FFBranchSpecialOperatingHour>
    {
        List<FFBranchSpecialOperatingHourViewModel> GetBranchSpecialOperatingHourByBranchId(long branchId);
    }
}
