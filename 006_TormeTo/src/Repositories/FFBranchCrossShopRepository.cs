/*
 * Reads branch cross-shop WiFi counts for a selected date and for the same weekday one week
 * earlier, so callers can compare the two. Each query projects rows into
 * FFBranchCrossShopViewModel inside the database query. Each query matches ValueDateTime exactly,
 * so stored values and the selected DateTime must agree to the time component.
 */
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Repositories
{
    public class FFBranchCrossShopRepository : RepositoryBase<FFBranchCrossShop>, IFFBranchCrossShopRepository
    {
        public FFBranchCrossShopRepository(IDatabaseFactory databaseFactory) : base(databaseFactory)
        {
        }

        /// <summary>
        /// Keeps only rows whose ToBranch is among the branches linked to the user in ffUserAccess,
        /// where the user name is compared with OrdinalIgnoreCase as written. A user with no access
        /// rows gets an empty list.
        /// </summary>
        public List<FFBranchCrossShopViewModel> GetBranchCrossShopByUserAccess(string userName, DateTime selectedDateTime)
        {
            // The result holds two dates, selectedDateTime and seven days before it, at the same
            // time of day.
            var lastWeekSameDay = selectedDateTime.AddDays(-7);
            var branchReport = dbset
                .Where(report => DataContext.ffUserAccess.Where(useraccess => useraccess.User.UserName.Equals(userName, StringComparison.OrdinalIgnoreCase)).Select(useraccess => useraccess.BranchId).Contains(report.ToBranch)
                    && (report.ValueDateTime == selectedDateTime || report.ValueDateTime == lastWeekSameDay))
                .Select(s => new FFBranchCrossShopViewModel { Id = s.Id, ToBranch = s.ToBranch, FromBranch = s.FromBranch, ValueDateTime = s.ValueDateTime, WifiCount = s.WifiCount }).ToList();

            return branchReport;
        }

        /// <summary>
        /// Same two-date window, limited to rows where branchId is the destination branch
        /// (ToBranch); FromBranch is unfiltered.
        /// </summary>
        public List<FFBranchCrossShopViewModel> GetBranchCrossShopWithSelectedBranch(long branchId, DateTime selectedDateTime)
        {
            var lastWeekSameDay = selectedDateTime.AddDays(-7);
            var branchReport = dbset
                .Where(report => (report.ValueDateTime == selectedDateTime || report.ValueDateTime == lastWeekSameDay) && report.ToBranch == branchId)
                .Select(s => new FFBranchCrossShopViewModel { Id = s.Id, ToBranch = s.ToBranch, FromBranch = s.FromBranch, ValueDateTime = s.ValueDateTime, WifiCount = s.WifiCount }).ToList();

            return branchReport;
        }

        /// <summary>
        /// No branch filter: returns rows for every branch on the two dates.
        /// </summary>
        public List<FFBranchCrossShopViewModel> GetBranchSummaryDailyReportByMeta(DateTime selectedDateTime)
        {
            var lastWeekSameDay = selectedDateTime.AddDays(-7);
            var branchReport = dbset
                .Where(report => (report.ValueDateTime == selectedDateTime || report.ValueDateTime == lastWeekSameDay))
                .Select(s => new FFBranchCrossShopViewModel { Id = s.Id, ToBranch = s.ToBranch, FromBranch = s.FromBranch, ValueDateTime = s.ValueDateTime, WifiCount = s.WifiCount }).ToList();

            return branchReport;
        }
    }
}
