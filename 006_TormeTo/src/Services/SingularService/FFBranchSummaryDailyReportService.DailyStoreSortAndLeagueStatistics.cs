/*
 * Builds per-branch sales conversion rankings for a single day and a week-over-week league table
 * from daily report rows. The daily ranking filters one date, ranks branches by conversion and
 * returns them in branch-code order with the rank kept. The league path aggregates this week and
 * the previous seven days per branch, computes a capped conversion percentage for each, and pairs
 * the two weeks to report the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// Ties in SalesConversion keep their input order because OrderByDescending is a stable
        /// sort, so the earlier row gets the lower rank. The date match is exact, so rows whose
        /// time part differs from startDate are excluded.
        /// </summary>
        private List<BranchSummaryDailyReportViewModel> SortStoreOnDailyBased(List<BranchSummaryDailyReportViewModel> companyDailyRawData, DateTime startDate)
        {
            // Captured by the Select below and incremented once per projected row, so ranks run 1,
            // 2, 3 in descending conversion order; the first ToList fixes them before the final
            // re-sort by BranchCode.
            int Rank = 0;
            return companyDailyRawData.Where(w => w.ValueDateTime == startDate)
                      .OrderByDescending(o => o.SalesConversion)
                      .Select(s => new BranchSummaryDailyReportViewModel
                      {
                          BranchName = s.BranchName,
                          BranchCode = s.BranchCode,
                          ValueIn = s.ValueIn,
                          OutsideTraffic = s.OutsideTraffic,
                          TurnInRate = s.TurnInRate,
                          TransactionCount = s.TransactionCount,
                          AverageAmount = s.AverageAmount,
                          SalesAmount = s.SalesAmount,
                          SalesConversion = s.SalesConversion,
                          Rank = ++Rank
                      }).ToList().OrderBy(o => o.BranchCode).ToList();
        }

        public List<BranchSummaryDailyReportViewModel> CalculateLeagueStatistics(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime firstDateOfWeek)
        {
            List<BranchSummaryDailyReportViewModel> leagueStatistics = null;
            leagueStatistics = CalculateLeagueStatisticsCompanyWide(dailyRawData, firstDateOfWeek);
            return leagueStatistics;
        }

        private List<BranchSummaryDailyReportViewModel> CalculateLeagueStatisticsCompanyWide(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime firstDateOfWeek)
        {
            List<BranchSummaryDailyReportViewModel> combined = null;
            // The previous week covers firstDateOfWeek minus 7 days through minus 1 day, both ends
            // inclusive.
            DateTime firstDateOfLastWeek = firstDateOfWeek.AddDays(-7);
            List<BranchSummaryDailyReportViewModel> lastWeekStatistics = dailyRawData.Where(w => w.ValueDateTime >= firstDateOfLastWeek && w.ValueDateTime <= firstDateOfLastWeek.AddDays(6))
                                .GroupBy(g => new { g.BranchCode, g.BranchId, g.BranchName })
                                .Select(s => new BranchSummaryDailyReportViewModel
                                {
                                    BranchCode = s.First().BranchCode,
                                    BranchName = s.First().BranchName,
                                    SalesConversion = (s.Sum(g => g.ValueIn) == 0 || s.Sum(g => g.TransactionCount) == 0 ? 0 :
                                                        (s.Sum(g => g.TransactionCount) > s.Sum(g => g.ValueIn) ? 100 : (Math.Round(((double)s.Sum(g => g.TransactionCount) * 100) /
                                                          (double)s.Sum(g => g.ValueIn), 2))))
                                })
                                .ToList();
            // Same aggregation as last week, over firstDateOfWeek through six days later.
            List<BranchSummaryDailyReportViewModel> thisWeekStatistics = dailyRawData.Where(w => w.ValueDateTime >= firstDateOfWeek && w.ValueDateTime <= firstDateOfWeek.AddDays(6))
                                .GroupBy(g => new { g.BranchCode, g.BranchId, g.BranchName })
                                .Select(s => new BranchSummaryDailyReportViewModel
                                {
                                    BranchCode = s.First().BranchCode,
                                    BranchName = s.First().BranchName,
                                    SalesConversion = (s.Sum(g => g.ValueIn) == 0 || s.Sum(g => g.TransactionCount) == 0 ? 0 :
                                                        (s.Sum(g => g.TransactionCount) > s.Sum(g => g.ValueIn) ? 100 : (Math.Round(((double)s.Sum(g => g.TransactionCount) * 100) /
                                                          (double)s.Sum(g => g.ValueIn), 2))))
                                })
                                .ToList();
            // An inner join, so a branch appears only if it has rows in both weeks. The diff is
            // this week minus last week, e.g. 37.5 against 40 gives -2.5.
            combined = thisWeekStatistics.Join(lastWeekStatistics,
                                    t => new { t.ValueDateTime.DayOfWeek, t.BranchCode, t.BranchName },
                                    l => new { l.ValueDateTime.DayOfWeek, l.BranchCode, l.BranchName },
                                    (thisWeek, lastWeek) => new BranchSummaryDailyReportViewModel
                                    {
                                        BranchName = thisWeek.BranchName,
                                        BranchCode = thisWeek.BranchCode,
                                        SalesConversion = thisWeek.SalesConversion,
                                        SalesConversionDiff = (double)(thisWeek.SalesConversion - lastWeek.SalesConversion)
                                    })
                                    .Where(w => w.SalesConversion > 0)
                                    .ToList();
            return combined;
        }

        public BranchSummaryDailyReportViewModel CalculateLeagueStatistics(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime firstDateOfWeek, long selectedBranch = 0)
        {
            // Passes the selected branch straight through to CalculateLeagueStatisticsStore. When
            // the caller omits it, the default 0 is what gets passed.
            var branchStatistics = CalculateLeagueStatisticsStore(dailyRawData, firstDateOfWeek, selectedBranch);
            return branchStatistics;
        }
    }
}
