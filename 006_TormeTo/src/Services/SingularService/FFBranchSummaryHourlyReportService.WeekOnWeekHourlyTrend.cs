/*
 * Builds a week-on-week hourly comparison from raw rows. Rows are split into last week (the seven
 * days before startDate) and this week, and each side is grouped by exact timestamp. Each
 * this-week group becomes a report row, and its "Last" fields come from the last-week group with
 * the same weekday and hour. Per-group sums of ValueIn, OutsideTraffic and TransactionCount give
 * two percentages, turn-in rate and sales conversion, both rounded to two decimals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryHourlyReportService : IFFBranchSummaryHourlyReportService
    {
        public List<BranchSummaryHourlyReportViewModel> GetHourlyTrend(List<BranchSummaryHourlyReportViewModel> hourlyRawData, DateTime startDate)
        {
            // The last-week window is half-open, [startDate - 7 days, startDate), so no row can
            // fall into both weeks.
            var lastWeekStartDate = startDate.AddDays(-7);

            // Rows are grouped by their full timestamp, so only rows with an identical
            // ValueDateTime are summed together.
            var lastWeekList = hourlyRawData.Where(w => w.ValueDateTime >= lastWeekStartDate && w.ValueDateTime < startDate).GroupBy(g => g.ValueDateTime);
            // The upper bound is startDate + 6 days 23 hours, inclusive. For a Monday 00:00 start
            // it ends at Sunday 23:00, so a row stamped Sunday 23:30 is left out.
            var thisWeekList = hourlyRawData.Where(w => w.ValueDateTime >= startDate && w.ValueDateTime <= startDate.AddDays(6).AddHours(23)).GroupBy(g => g.ValueDateTime);

            // When there is no data at all for last week, every hour of this week is kept,
            // with all "Last" values set to zero.
            if (lastWeekList.Count() == 0)
            {
                var singlePeriod = thisWeekList.Select(thisWeek =>
                {
                    BranchSummaryHourlyReportViewModel obj = new BranchSummaryHourlyReportViewModel();
                    // The label is the 24-hour time plus the short day name, for example
                    // "14:00(Mon)" under an English culture. The day name follows the current
                    // culture.
                    obj.Hour = thisWeek.Key.ToString("HH:mm") + "(" + thisWeek.Key.ToString("ddd") + ")";
                    obj.ValueDateTime = thisWeek.Key;
                    // DayOfWeek counts from Sunday as 0 to Saturday as 6.
                    obj.Day = (int)thisWeek.Key.DayOfWeek;

                    obj.ValueIn = thisWeek.Sum(s => s.ValueIn);
                    obj.LastValueIn = 0;

                    obj.OutsideTraffic = thisWeek.Sum(s => s.OutsideTraffic);
                    obj.LastOutsideTraffic = 0;

                    // Turn-in rate is ValueIn / (ValueIn + OutsideTraffic) * 100; for example 30
                    // in and 70 outside gives 30. A zero ValueIn returns 0 first, which also keeps
                    // the division away from a zero total.
                    obj.TurnInRate = thisWeek.Sum(s => s.ValueIn) == 0 ? 0 : Math.Round(((double)thisWeek.Sum(s => s.ValueIn)) / (thisWeek.Sum(s => s.ValueIn) + thisWeek.Sum(s => s.OutsideTraffic)) * 100, 2);
                    obj.LastTurnInRate = 0;

                    // Sales conversion is TransactionCount / ValueIn * 100; for example 12
                    // transactions over 30 in gives 40.
                    obj.SalesConversion = thisWeek.Sum(s => s.ValueIn) == 0 ? 0 : Math.Round(((double)thisWeek.Sum(s => s.TransactionCount)) / thisWeek.Sum(s => s.ValueIn) * 100, 2);
                    obj.LastSalesConversion = 0;

                    return obj;
                });
                return singlePeriod.ToList();
            }

            // Left join on weekday and hour only, so minutes are ignored. An hour with no
            // matching hour last week is kept with zero "Last" values. If one side has several
            // timestamps in the same hour, each pairing gives its own row.
            var query = from thisWeek in thisWeekList
                        join lastWeekItem in lastWeekList
                            on new { a = thisWeek.Key.DayOfWeek, b = thisWeek.Key.Hour } equals new { a = lastWeekItem.Key.DayOfWeek, b = lastWeekItem.Key.Hour } into lastWeekGroup
                        from lastWeek in lastWeekGroup.DefaultIfEmpty()
                        select new
                        {
                            thisWeek,
                            lastWeek
                        };

            // The query is deferred and runs only when ToList is called at the end.
            var result = query.Select(item =>
            {
                BranchSummaryHourlyReportViewModel obj = new BranchSummaryHourlyReportViewModel();

                obj.Hour = item.thisWeek.Key.ToString("HH:mm") + "(" + item.thisWeek.Key.ToString("ddd") + ")";
                obj.ValueDateTime = item.thisWeek.Key;
                obj.Day = (int)item.thisWeek.Key.DayOfWeek;

                obj.ValueIn = item.thisWeek.Sum(s => s.ValueIn);
                // A null lastWeek comes from DefaultIfEmpty when no last-week hour matched.
                obj.LastValueIn = item.lastWeek == null ? 0 : item.lastWeek.Sum(s => s.ValueIn);

                obj.OutsideTraffic = item.thisWeek.Sum(s => s.OutsideTraffic);
                obj.LastOutsideTraffic = item.lastWeek == null ? 0 : item.lastWeek.Sum(s => s.OutsideTraffic);

                obj.TurnInRate = item.thisWeek.Sum(s => s.ValueIn) == 0 ? 0 : Math.Round(((double)item.thisWeek.Sum(s => s.ValueIn)) / (item.thisWeek.Sum(s => s.ValueIn) + item.thisWeek.Sum(s => s.OutsideTraffic)) * 100, 2);
                // The null check comes before the zero-ValueIn check, so Sum is never called on a
                // missing group.
                obj.LastTurnInRate = item.lastWeek == null ? 0 : item.lastWeek.Sum(s => s.ValueIn) == 0 ? 0 : Math.Round(((double)item.lastWeek.Sum(s => s.ValueIn)) / (item.lastWeek.Sum(s => s.ValueIn) + item.lastWeek.Sum(s => s.OutsideTraffic)) * 100, 2);

                obj.SalesConversion = item.thisWeek.Sum(s => s.ValueIn) == 0 ? 0 : Math.Round(((double)item.thisWeek.Sum(s => s.TransactionCount)) / item.thisWeek.Sum(s => s.ValueIn) * 100, 2);
                obj.LastSalesConversion = item.lastWeek == null ? 0 : item.lastWeek.Sum(s => s.ValueIn) == 0 ? 0 : Math.Round(((double)item.lastWeek.Sum(s => s.TransactionCount)) / item.lastWeek.Sum(s => s.ValueIn) * 100, 2);
                return obj;
            });

            return result.ToList();
        }
    }
}
