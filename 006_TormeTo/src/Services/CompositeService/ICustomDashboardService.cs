/*
 * Declares the custom dashboard contract. It covers a company's daily footfall over a month, plus
 * per-branch metrics for visits, queue, order, pickup and journey times. The range methods take a
 * start and an optional end; the Latest methods take only a branch id. Only the company-level
 * member is asynchronous.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace TormeTo.Services.CompositeService
{
    public interface ICustomDashboardService
    {
        /// <summary>
        /// The only Task-returning member; the culture and username travel with the request.
        /// </summary>
        Task<List<BranchSummaryDailyReportViewModel>> GetCompanyMonthlyFootfallDailyData(DateTime startDate, DateTime endDate, string companyCode, 
            System.Globalization.CultureInfo culture, string username);

        /// <summary>
        /// endDateTime is nullable, so callers may pass only a start time.
        /// </summary>
        double GetAverageBranchDailyVisitDuration(DateTime startDateTime, DateTime? endDateTime, long branchId);

        double GetBranchDailyAverageQueueTime(DateTime startDateTime, DateTime? endDateTime, long branchId);
        /// <summary>
        /// Hourly series take only a start time, with no end bound.
        /// </summary>
        List<HourlyVisitorOrderCountVMs> GetBranchHourlyVisitorVsOrderCount(DateTime startDateTime, long branchId);
        double GetBranchDailyAverageOrderTime(DateTime startDateTime, DateTime? endDateTime, long branchId);
        /// <summary>
        /// The _v2 suffix is part of the name and takes a start time only.
        /// </summary>
        int GetBranchDailyVisitorIn_v2(DateTime startDateTime, long branchId);
        double GetBranchQueueCustomerJourneyTime(DateTime startDateTime, DateTime? endDateTime, long branchId);
        double GetBranchDailyAveragePickupTime(DateTime startDateTime, DateTime? endDateTime, long branchId);
        List<HourlyQueueOrderPickupTimeVMs> GetBranchQueueOrderingPickupTimeGraph(DateTime startDateTime, long branchId);
        /// <summary>
        /// Latest-hour queries return an int for queue length and doubles for the time measures.
        /// </summary>
        int GetBranchLatestHourQueueLength(long branchId);
        double GetBranchLatestHourQueueTime(long branchId);
        double GetBranchLatestHourOrderTime(long branchId);
        double GetBranchLatestHourPickupTime(long branchId);
        double GetBranchLatestHourJourneyTime(long branchId);
        int GetBranchLatestDayVisitorCount(long branchId);
        double GetBranchLatestVisitDuration(long branchId);
        /// <summary>
        /// Latest variants of the two graph queries, without any date parameter.
        /// </summary>
        List<HourlyVisitorOrderCountVMs> GetBranchLatestHourlyVisitorVsOrderCount(long branchId);
        List<HourlyQueueOrderPickupTimeVMs> GetBranchLatestQueueOrderingPickupTimeGraph(long branchId);
    }
}
