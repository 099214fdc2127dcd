/*
 * Builds a weekly league of stores ranked by sales conversion and extracts the selected store's
 * position together with league-wide highest, lowest and average figures. It also passes weekly
 * graph trend requests on to GetWeeklyMatricGraph. Each store's conversion is its total
 * TransactionCount as a percentage of its total ValueIn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.ViewModel;
using MongoDB.Driver;
using MongoDB.Bson.Serialization.Attributes;
using System.Web;
using System.Dynamic;
using MongoDB.Bson;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        private BranchSummaryDailyReportViewModel CalculateLeagueStatisticsStore(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime firstDateOfWeek, long selectedBranch)
        {
            BranchSummaryDailyReportViewModel dailyLeagueRawData = new BranchSummaryDailyReportViewModel();
            int rank = 0;

            // Both ends of the window are inclusive and compared as full DateTime values, so
            // firstDateOfWeek.AddDays(6) keeps firstDateOfWeek's time of day. Example: 30
            // transactions over 120 ValueIn gives 25.00. The result is capped at 100 when
            // transactions exceed ValueIn, and it is 0 when either sum is zero.
            var result = dailyRawData.Where(w => w.ValueDateTime >= firstDateOfWeek && w.ValueDateTime <= firstDateOfWeek.AddDays(6)).GroupBy(g => new { g.BranchCode, g.BranchId, g.BranchName })
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    BranchId = s.First().BranchId,
                    BranchCode = s.First().BranchCode,
                    BranchName = s.First().BranchName,
                    SalesConversion = (s.Sum(g => g.ValueIn) != 0 && s.Sum(g => g.TransactionCount) != 0) ? ((s.Sum(g => g.TransactionCount) <= s.Sum(g => g.ValueIn) ? Math.Round((s.Sum(g => g.TransactionCount) * 100d / s.Sum(g => g.ValueIn)), 2) : 100)) : 0
                });

            // The captured rank counter increases in descending conversion order, so tied stores
            // get distinct consecutive ranks. ToList evaluates the projection once, so ranks start
            // at 1.
            var result2 = result.OrderByDescending(o => o.SalesConversion).Select(s => new BranchSummaryDailyReportViewModel
            {
                BranchId = s.BranchId,
                BranchCode = s.BranchCode,
                BranchName = s.BranchName,
                SalesConversion = s.SalesConversion,
                Rank = ++rank
            }).ToList();

            // When the selected branch is not in the week's data, BranchId, SalesConversion and
            // Rank fall back to 0.
            dailyLeagueRawData.BranchId = result2.Where(w => w.BranchId == selectedBranch).Select(s => s.BranchId).FirstOrDefault();
            dailyLeagueRawData.SalesConversion = result2.Where(w => w.BranchId == selectedBranch).Select(s => s.SalesConversion).FirstOrDefault();
            dailyLeagueRawData.HighestSalesConversion = result2.Select(s => s.SalesConversion).FirstOrDefault();
            // Stores with zero conversion are skipped, and because the list is sorted descending,
            // the last remaining entry is the minimum.
            dailyLeagueRawData.LowestSalesConversion = result2.Where(w => w.SalesConversion != 0).Select(s => s.SalesConversion).LastOrDefault();
            // Average is 0 when no store has data in the week.
            dailyLeagueRawData.AverageSalesConversion = result2.Select(a => a.SalesConversion).DefaultIfEmpty().Average();
            dailyLeagueRawData.Rank = result2.Where(w => w.BranchId == selectedBranch).Select(s => s.Rank).FirstOrDefault();
            // The count includes stores whose conversion is zero.
            dailyLeagueRawData.TotalNumberOfStores = result2.Count();

            return dailyLeagueRawData;
        }

        public List<BranchSummaryDailyReportViewModel> GetTopMatricGraphTrend(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime firstDateOfWeek)
        {
            List<BranchSummaryDailyReportViewModel> result = null;

            result = GetWeeklyMatricGraph(dailyRawData, firstDateOfWeek);
            return result;
        }

    }
}
