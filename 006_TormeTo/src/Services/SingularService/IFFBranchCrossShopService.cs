/*
 * Declares branch cross-shop queries for a date: by user access, for one branch, and a branch
 * summary daily report.
 */
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;

namespace TormeTo.Services.SingularService
{
    public interface IFFBranchCrossShopService
    {
        List<FFBranchCrossShopViewModel> GetBranchCrossShopByUserAccess(string userName, DateTime selectedDateTime);
        List<FFBranchCrossShopViewModel> GetBranchCrossShopWithSelectedBranch(long branchId, DateTime selectedDateTime);
        List<FFBranchCrossShopViewModel> GetBranchSummaryDailyReportByMeta(DateTime selectedDateTime);
    }
}
