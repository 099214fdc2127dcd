/*
 * Declares cross-shopper reporting: the last date for a branch, insertion of a weekly report for a
 * branch and company between two dates, and daily, ranged and multi-branch comparison reads.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Web;

namespace TormeTo.Services.SingularService
{
    public interface IFFCrossShopperService
    {
        DateTime GetLastDate(long branchId);
        void InsertWeeklyCrossShopperReport(long branchId, long companyId, DateTime previousDate, DateTime end);
        List<FFCrossShopperVM> GetCrossShoppingDailyData(long branchId, DateTime startDate, DateTime endDate);
        List<FFCrossShopperVM> GetCrossShoppingData(long branchId, DateTime startDate, DateTime endDate);
        List<OverallComparisonViewModelCombine> GetCrossShoppingData2(List<long> branchId, DateTime startDate, DateTime endDate);

    }
}
