/*
 * Declares the FFBranchCrossShop repository contract. Its three queries each return
 * FFBranchCrossShopViewModel rows for one DateTime, scoped by user name, by a single branch id, or
 * with no scope argument.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TormeTo.Repositories
{
    public interface IFFBranchCrossShopRepository : IRepository<FFBranchCrossShop>
    {
        List<FFBranchCrossShopViewModel> GetBranchCrossShopByUserAccess(string userName, DateTime selectedDateTime);
        List<FFBranchCrossShopViewModel> GetBranchCrossShopWithSelectedBranch(long branchId, DateTime selectedDateTime);
        List<FFBranchCrossShopViewModel> GetBranchSummaryDailyReportByMeta(DateTime selectedDateTime);
    }
}
