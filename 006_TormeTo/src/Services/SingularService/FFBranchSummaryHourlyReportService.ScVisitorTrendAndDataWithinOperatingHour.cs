/*
 * Trims hourly visitor and sales rows to branch operating hours and builds a company-wide hourly
 * trend from such rows. GetDataWithinOperatingHour loads non-day-off operating hours for one
 * branch or for the rows' branches. It then passes the rows and hours to GetHourlyData for a
 * single day or to GetWeeklyHourData for a week. Both join rows to hours on branch and day.
 * CalculateScVisitorTrend sums rows per clock hour and derives conversion and turn-in percentages.
 */
using TormeTo.Repositories;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryHourlyReportService: IFFBranchSummaryHourlyReportService
    {
        List<BranchSummaryHourlyReportViewModel> CalculateScVisitorTrend(List<BranchSummaryHourlyReportViewModel> rawData, bool companywide)
        {
            List<BranchSummaryHourlyReportViewModel> trendData = null;
            if (companywide)
            {
                // Rows are summed per hour of ValueDateTime. SalesConversion is transactions per
                // visitor as a percentage. It is 0 when either sum is zero and capped at 100 when
                // transactions exceed visitors, so 12 transactions over 48 visitors gives 25.
                // TurnInRate is visitors over visitors plus outside traffic, so 48 in and 52
                // outside gives 48. With no outside traffic it is 100.
                trendData = rawData.GroupBy(g => g.ValueDateTime.Hour)
                            .Select(s => new BranchSummaryHourlyReportViewModel
                            {
                                Hour = s.Key + ":00",
                                ValueIn = s.Sum(x => x.ValueIn),
                                SalesConversion = s.Sum(g => g.TransactionCount) == 0 ? 0 : s.Sum(g => g.ValueIn) == 0 ? 0 : (double)s.Sum(g => g.TransactionCount) / s.Sum(g => g.ValueIn) > 1 ? 100 : Math.Round((double)s.Sum(g => g.TransactionCount) * 100 / s.Sum(g => g.ValueIn), 2),
                                OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                                TurnInRate = s.Sum(x => x.ValueIn) == 0 ? 0 : s.Sum(x => x.OutsideTraffic) == 0 ? 100 : Math.Round((double)s.Sum(x => x.ValueIn) * 100 / (s.Sum(x => x.ValueIn) + (double)s.Sum(x => x.OutsideTraffic)), 2),
                                TransactionCount = s.Sum(x => x.TransactionCount),
                            }).OrderBy(o => o.ValueDateTime.Hour).ToList();
            }
            else
            {
                // Only the company-wide trend is computed, and any other call throws.
                throw new NotSupportedException();
            }
            return trendData;
        }

        public List<BranchSummaryHourlyReportViewModel> GetDataWithinOperatingHour(List<BranchSummaryHourlyReportViewModel> rawData, bool companyWide = false, bool weeklyReport = false, long selectedBranch = 0)
        {
            List<BranchSummaryHourlyReportViewModel> processedData = null;
            List<FFBranchOperatingHourViewModel> hours = null;
            if (companyWide)
            {
                // The repository is queried with the branch id of every raw row, and day-off
                // entries are dropped on all four paths below.
                List<long> selectedBranches = rawData.Select(s => s.BranchId).ToList();
                if (weeklyReport)
                {
                    hours = _branchOperatingHourRepository.GetBranchOperatingHourByBranchIds(selectedBranches).Where(w => w.isDayOff == false).ToList();
                }
                else
                {
                    // A daily report takes its day from the first raw row, which is 0 when rawData
                    // is empty, and keeps only that day's hours.
                    int selectedDay = rawData.Select(s => s.Day).FirstOrDefault();
                    hours = _branchOperatingHourRepository.GetBranchOperatingHourByBranchIds(selectedBranches).Where(w => w.isDayOff == false && w.Day == selectedDay).ToList();
                }
            }
            else
            {
                if (weeklyReport)
                {
                    hours = _branchOperatingHourRepository.GetBranchOperatingHourByBranchId(selectedBranch).Where(w => w.isDayOff == false).ToList();
                }
                else
                {
                    int selectedDay = rawData.Select(s => s.Day).FirstOrDefault();
                    hours = _branchOperatingHourRepository.GetBranchOperatingHourByBranchId(selectedBranch).Where(w => w.isDayOff == false && w.Day == selectedDay).ToList();
                }
            }

            // Weekly hours cover every day, so each row is matched to its own day in the join.
            if (weeklyReport)
            {
                processedData = GetWeeklyHourData(rawData, hours);
            }
            else
            {
                processedData = GetHourlyData(rawData, hours);
            }

            return processedData;
        }

        private List<BranchSummaryHourlyReportViewModel> GetHourlyData(List<BranchSummaryHourlyReportViewModel> rawData, List<FFBranchOperatingHourViewModel> operatingHours)
        {
            List<BranchSummaryHourlyReportViewModel> processedData = new List<BranchSummaryHourlyReportViewModel>();
            if (rawData.Count > 0)
            {
                // With no operating-hour entries no extra hour is added, and the join below gives
                // no rows.
                int selectedDay = rawData.FirstOrDefault().Day;
                // When the first operating-hour entry starts past the hour, rows are shifted one
                // hour forward for the start test only. This keeps the partial opening hour: with
                // a 9:30 start, the 9:00 row passes because 10:00 >= 9:30. The flag comes from
                // that one entry and applies to every branch.
                int addExtraHourStartTime = operatingHours.Count > 0 && operatingHours.FirstOrDefault().StartTime.TimeOfDay.Minutes > 0 ? 1 : 0;
                // The end test is exclusive and unshifted, so with a 21:00 end the 21:00 row is
                // dropped. Only rows of the first row's day are kept.
                processedData = rawData.Join(operatingHours.Where(o => rawData.Select(s => s.BranchId).Contains(o.BranchId))
               , t => new { t.BranchId, t.Day }
                   , o => new { o.BranchId, o.Day }
                   , (t, o) => new { t, o }
               ).Where(w => w.t.ValueDateTime.AddHours(addExtraHourStartTime).TimeOfDay >= w.o.StartTime.TimeOfDay && w.t.ValueDateTime.TimeOfDay < w.o.EndTime.TimeOfDay && w.o.Day == selectedDay)
               .Select(s => new BranchSummaryHourlyReportViewModel
               {
                   Date = s.t.Date,
                   BranchId = s.t.BranchId,
                   BranchName = s.t.BranchName,
                   Day = s.t.Day,
                   ValueIn = s.t.ValueIn,
                   ValueOut = s.t.ValueOut,
                   OutsideTraffic = s.t.OutsideTraffic,
                   TurnInRate = s.t.TurnInRate,
                   TransactionCount = s.t.TransactionCount,
                   SalesAmount = s.t.SalesAmount,
                   AverageAmount = s.t.AverageAmount,
                   SalesConversion = s.t.SalesConversion,
                   Hour = s.t.ValueDateTime.Hour + ":00",
                   IsWeekend = s.t.IsWeekend,
                   ValueDateTime = s.t.ValueDateTime
               }).ToList();
                return processedData;
            }

            return processedData;
        }
        private List<BranchSummaryHourlyReportViewModel> GetWeeklyHourData(List<BranchSummaryHourlyReportViewModel> rawData, List<FFBranchOperatingHourViewModel> operatingHours)
        {
            // Unlike the daily filter, this compares whole hours and includes the end hour. When
            // the start hour is not below the end hour, the window is taken as running past
            // midnight, so 22 to 2 keeps hours 22, 23, 0, 1 and 2. Matching raw rows are returned
            // unchanged.
            List<BranchSummaryHourlyReportViewModel> processedData = rawData.Join(operatingHours.Where(o => rawData.Select(s => s.BranchId).Contains(o.BranchId))
                                       , t => new { t.BranchId, t.Day }
                                           , o => new { o.BranchId, o.Day }
                                           , (t, o) => new { t, o }
                                       ).Where(w => (w.o.StartTime.Hour < w.o.EndTime.Hour ? w.t.ValueDateTime.Hour >= w.o.StartTime.Hour && w.t.ValueDateTime.Hour <= w.o.EndTime.Hour : w.t.ValueDateTime.Hour >= w.o.StartTime.Hour || w.t.ValueDateTime.Hour <= w.o.EndTime.Hour))
                                       .Select(s => s.t).ToList();

            return processedData;
        }
    }
}
