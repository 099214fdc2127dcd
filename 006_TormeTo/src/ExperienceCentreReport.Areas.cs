using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.ViewModel;

namespace TormeTo
{
    public partial class ExperienceCentreReport
    {
        /// <summary>
        /// One row per area for the month: visitors, wifi dwell shares, returning and new rates,
        /// visit duration, the area's share of the site's visitors (VisitorRate) and the change of
        /// each against last month.
        /// </summary>
        private IEnumerable<AreaDailyViewModel> CalculateAreaSummaryData_Private(List<AreaDailyViewModel> thisMonth, List<AreaDailyViewModel> lastMonth, int siteValueIn, int siteLastValueIn)
        {
            return thisMonth.GroupBy(g => g.AreaId).Select(g =>
            {
                var row = SumAreaMonth_Private(g.ToList(), lastMonth.Where(w => w.AreaId == g.Key).ToList(), siteValueIn, siteLastValueIn);
                row.AreaId = g.Key;
                row.AreaName = g.First().AreaName;
                row.ParentAreaId = g.First().ParentAreaId;
                row.ParentAreaName = g.First().ParentAreaName;
                return row;
            }).OrderBy(o => o.AreaName).ToList();
        }

        /// <summary>
        /// One row per area category (parent area) for the month, as CalculateAreaSummaryData_Private
        /// per area, each carrying the averages over all categories for the graphs' average line.
        /// </summary>
        private IEnumerable<AreaDailyViewModel> CalculateAreaCategoryData_Private(List<AreaDailyViewModel> thisMonth, List<AreaDailyViewModel> lastMonth, int siteValueIn, int siteLastValueIn)
        {
            var rows = thisMonth.GroupBy(g => g.ParentAreaId).Select(g =>
            {
                var row = SumAreaMonth_Private(g.ToList(), lastMonth.Where(w => w.ParentAreaId == g.Key).ToList(), siteValueIn, siteLastValueIn);
                row.AreaId = g.Key ?? 0;
                row.ParentAreaId = g.Key;
                row.AreaName = row.ParentAreaName = g.First().ParentAreaName;
                return row;
            }).OrderBy(o => o.ParentAreaName).ToList();
            foreach (var row in rows)
            {
                row.AverageValueIn = Math.Round(rows.Average(a => a.ValueIn), 2);
                row.AverageReturningRate = Math.Round(rows.Average(a => a.ReturningRate), 2);
                row.AverageNewCustomerRate = Math.Round(rows.Average(a => a.NewCustomerRate), 2);
                row.AverageVisitDuration = Math.Round(rows.Average(a => a.VisitDuration), 2);
            }
            return rows;
        }

        /// <summary>The month's totals of some area rows against last month's rows of the same areas.</summary>
        private static AreaDailyViewModel SumAreaMonth_Private(List<AreaDailyViewModel> thisMonth, List<AreaDailyViewModel> lastMonth, int siteValueIn, int siteLastValueIn)
        {
            Func<double, double, double> diff = (now, before) => before > 0 ? Math.Round((now - before) / before * 100, 2) : 0;
            Func<List<AreaDailyViewModel>, double> returningRate = rows => rows.Any(w => w.ReturningRate + w.NewCustomerRate > 0)
                ? Math.Round(rows.Where(w => w.ReturningRate + w.NewCustomerRate > 0).Average(a => a.ReturningRate), 2) : 0;
            Func<int, int, double> visitorRate = (valueIn, site) => site > 0 ? Math.Round((double)valueIn / site * 100, 2) : 0;

            int valueIn = thisMonth.Sum(s => s.ValueIn);
            int lastValueIn = lastMonth.Sum(s => s.ValueIn);
            int less = thisMonth.Sum(s => s.LessIntervalWifiCount), between = thisMonth.Sum(s => s.BetweenIntervalWifiCount), over = thisMonth.Sum(s => s.OverIntervalWifiCount);
            int wifi = less + between + over;
            double returning = returningRate(thisMonth);
            return new AreaDailyViewModel()
            {
                ValueDateTime = thisMonth.Min(m => m.ValueDateTime),
                ValueIn = valueIn,
                ValueOut = thisMonth.Sum(s => s.ValueOut),
                LessIntervalWifiCount = less,
                BetweenIntervalWifiCount = between,
                OverIntervalWifiCount = over,
                LessIntervalWifiPercentage = wifi > 0 ? Math.Round((double)less / wifi * 100, 2) : 0,
                BetweenIntervalWifiPercentage = wifi > 0 ? Math.Round((double)between / wifi * 100, 2) : 0,
                OverIntervalMinWifiPercentage = wifi > 0 ? 100 - Math.Round((double)less / wifi * 100, 2) - Math.Round((double)between / wifi * 100, 2) : 0,
                ReturningRate = returning,
                NewCustomerRate = thisMonth.Any(w => w.ReturningRate + w.NewCustomerRate > 0) ? Math.Round(100 - returning, 2) : 0,
                VisitDuration = thisMonth.Any(w => w.VisitDuration > 0) ? Math.Round(thisMonth.Where(w => w.VisitDuration > 0).Average(a => a.VisitDuration), 2) : 0,
                VisitorRate = visitorRate(valueIn, siteValueIn),
                VisitorTarget = thisMonth.Sum(s => s.VisitorTarget),
                MinDwellThreshold = thisMonth.First().MinDwellThreshold,
                MaxDwellThreshold = thisMonth.First().MaxDwellThreshold,
                ValueInDiff = diff(valueIn, lastValueIn),
                ReturningRateDiff = diff(returning, returningRate(lastMonth)),
                VisitorRateDiff = diff(visitorRate(valueIn, siteValueIn), visitorRate(lastValueIn, siteLastValueIn)),
            };
        }
    }
}
