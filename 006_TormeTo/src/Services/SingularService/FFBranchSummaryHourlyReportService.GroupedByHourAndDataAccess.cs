/*
 * Builds a 24-row hourly report comparing a seven-day window starting at startDate with the seven
 * days before it, and wraps repository access for the hourly report entity. GetHourlyGroupedByHour
 * filters both weeks out of one in-memory list, groups each week by hour of day, left-joins the
 * weeks on that hour and derives per-hour averages and rates. It then fills missing hours with
 * zero rows and sorts by hour. The other methods delegate to the repository or the unit of work
 * shared by this partial class.
 */
using TormeTo.Infrastructure;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using TormeTo.Models;
using System.Linq;
using TormeTo.Repositories;
using System.Linq.Expressions;
using LinqKit;


namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryHourlyReportService : IFFBranchSummaryHourlyReportService
    {

        public List<BranchSummaryHourlyReportViewModel> GetHourlyGroupedByHour(List<BranchSummaryHourlyReportViewModel> hourlyData, DateTime startDate)
        {
            // The previous window covers startDate minus seven days up to, but not including,
            // startDate, so the two windows never overlap.
            var lastWeekStartDate = startDate.AddDays(-7);


            // Both week filters end before day 7 with an exclusive <, so every row of day 6,
            // whatever its time of day, is included.
            var lastWeekData = from lw in hourlyData
                               where lw.ValueDateTime >= lastWeekStartDate && lw.ValueDateTime < lastWeekStartDate.AddDays(7)
                               group lw by lw.ValueDateTime.Hour;

            // Each group pools every row of that hour across all seven days. A day with no row for
            // that hour is simply absent rather than counted as zero.
            var thisWeekData = from tw in hourlyData
                               where tw.ValueDateTime >= startDate && tw.ValueDateTime < startDate.AddDays(7)
                               group tw by tw.ValueDateTime.Hour;

            // This is a left join, so an hour with no rows last week keeps this week's averages
            // and gets a null lastWeek, handled by the lastWeek == null checks. An hour with no
            // rows this week is added back as an all-zero row by the loop below.
            var viewModel = (from thisWeek in thisWeekData
                             join lwg in lastWeekData on thisWeek.Key equals lwg.Key into lastWeekGroup
                             from lastWeek in lastWeekGroup.DefaultIfEmpty()
                             select new BranchSummaryHourlyReportViewModel
                             {
                                 // Labels carry no leading zero, such as "9:00". Timestamp keeps
                                 // the numeric hour used for gap filling and ordering.
                                 Hour = string.Format("{0}:00", thisWeek.Key),
                                 Timestamp = thisWeek.Key,

                                 ValueIn = (int)thisWeek.Average(s => s.ValueIn),
                                 LastValueIn = lastWeek == null ? 0 : (int)lastWeek.Average(s => s.ValueIn),

                                 OutsideTraffic = (int)thisWeek.Average(s => s.OutsideTraffic),
                                 TransactionCount = (int)thisWeek.Average(s => s.TransactionCount),

                                 LastOutsideTraffic = lastWeek == null ? 0 : (int)lastWeek.Average(s => s.OutsideTraffic),

                                 TurnInRate = thisWeek.Average(s => s.ValueIn) == 0 || thisWeek.Average(s => s.OutsideTraffic) == 0 ? 0 : Math.Round((thisWeek.Average(s => s.ValueIn) / (thisWeek.Average(s => s.ValueIn) + thisWeek.Average(s => s.OutsideTraffic))) * 100, 2),
                                 LastTurnInRate = lastWeek == null ? 0.00 : lastWeek.Average(s => s.ValueIn) == 0 || lastWeek.Average(s => s.OutsideTraffic) == 0 ? 0.00 : Math.Round((lastWeek.Average(s => s.ValueIn) / (lastWeek.Average(s => s.ValueIn) + lastWeek.Average(s => s.OutsideTraffic))) * 100, 2),

                                 SalesConversion = thisWeek.Average(s => s.ValueIn) == 0 ? 0 : thisWeek.Average(s => s.TransactionCount) / thisWeek.Average(s => s.ValueIn),
                                 LastSalesConversion = lastWeek == null ? 0 : lastWeek.Average(s => s.ValueIn) == 0 ? 0 : lastWeek.Average(s => s.TransactionCount) / lastWeek.Average(s => s.ValueIn)
                             }).ToList();

            // Every hour 0 to 23 ends up present, even when the input list is empty.
            for (int i = 0; i < 24; i++)
            {
                if (!viewModel.Any(a => a.Timestamp == i))
                {
                    viewModel.Add(new BranchSummaryHourlyReportViewModel
                    {
                        Hour = string.Format("{0}:00", i),
                        Timestamp = i,

                        ValueIn = 0,
                        LastValueIn = 0,

                        OutsideTraffic = 0,
                        TransactionCount = 0,

                        LastOutsideTraffic = 0,

                        TurnInRate = 0,
                        LastTurnInRate = 0,

                        SalesConversion = 0,
                        LastSalesConversion = 0
                    });
                }
            }

            // Filler rows are appended after the joined rows, so sorting restores hour order.
            viewModel = viewModel.OrderBy(o => o.Timestamp).ToList();
            return viewModel;
        }

        public List<FFBranchSummaryHourlyReport> GetMany(Expression<Func<FFBranchSummaryHourlyReport, bool>> where)
        {
            IEnumerable<FFBranchSummaryHourlyReport> collection = _branchSummaryHourlyReportRepository.GetMany(where);

            // The repository result is turned into a list here, so callers receive a list.
            return collection.ToList();
        }

        /// <summary>
        /// Any exception from the repository is discarded, and the caller only sees false.
        /// </summary>
        public bool BulkMerge(List<FFBranchSummaryHourlyReport> list)
        {
            try
            {
                _branchSummaryHourlyReportRepository.BulkMerge(list);
                return true;
            }
            catch (Exception)
            {
                return false;
            }



        }
        public void BulkCommit()
        {
            // This commits through the shared unit of work, separately from BulkMerge.
            _unitOfWork.BulkCommit();
        }

        public List<FFBranchSummaryHourlyReport> DetachList(Expression<Func<FFBranchSummaryHourlyReport, bool>> where)
        {
            return _branchSummaryHourlyReportRepository.DetachList(where);
        }


    }
}
