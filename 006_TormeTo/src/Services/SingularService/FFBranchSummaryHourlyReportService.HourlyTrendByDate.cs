/*
 * Builds an hourly comparison of branch traffic and sales from rows already held in memory. The
 * rows are split into two windows around a start date. Each window is grouped by calendar date and
 * hour, its counts are summed, and percentage rates are derived for each group.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using log4net;
using MongoDB.Driver;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryHourlyReportService : IFFBranchSummaryHourlyReportService
    {
        /// <summary>
        /// Rows earlier than seven days before startDate are dropped. The later window has no upper
        /// bound, so every row at or after startDate lands in ThisYear. Groups come out in the
        /// order their first row appears in the input.
        /// </summary>
        private HourlyDataViewModel CalculateHourlyTrendByDate(List<BranchSummaryHourlyReportViewModel> hourlyRawData,
            DateTime startDate)
        {

            // LastYear covers the seven days just before startDate, from lastWeekStartDate
            // inclusive up to startDate exclusive.
            DateTime lastWeekStartDate = startDate.AddDays(-7);




            // Both rates are zero when a group's summed ValueIn is zero; otherwise they are
            // rounded to two places. For example, ValueIn 30, OutsideTraffic 70 and
            // TransactionCount 6 give TurnInRate 30 and SalesConversion 20. ValueDateTime becomes
            // a label such as "9:00", with no leading zero.
            HourlyDataViewModel hourlyTrendViewModel = new HourlyDataViewModel
            {
                LastYear = hourlyRawData.Where(w => w.ValueDateTime >= lastWeekStartDate && w.ValueDateTime < startDate).GroupBy(g => new
                {
                    g.ValueDateTime.Hour,
                    Date = g.ValueDateTime.Date

                })
                .Select(s => new HourlyData
                {
                    Date = s.Key.Date,
                    ValueDateTime = s.Key.Hour + ":00",
                    ValueIn = s.Sum(x => x.ValueIn),
                    ValueOut = s.Sum(x => x.ValueOut),
                    OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                    TurnInRate = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((double)s.Sum(x => x.ValueIn) * 100 / (s.Sum(x => x.ValueIn) + s.Sum(x => x.OutsideTraffic)), 2),
                    TransactionCount = s.Sum(x => x.TransactionCount),
                    SalesAmount = s.Sum(x => x.SalesAmount),
                    SalesConversion = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((double)s.Sum(x => x.TransactionCount) * 100 / s.Sum(x => x.ValueIn), 2),
                })
                .ToList(),


                ThisYear = hourlyRawData.Where(w => w.ValueDateTime >= startDate).GroupBy(g => new
                {
                    g.ValueDateTime.Hour,
                    Date = g.ValueDateTime.Date
                })
                .Select(s =>
                new HourlyData
                {
                    Date = s.Key.Date,
                    ValueDateTime = s.Key.Hour + ":00",
                    ValueIn = s.Sum(x => x.ValueIn),
                    ValueOut = s.Sum(x => x.ValueOut),
                    OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                    TurnInRate = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((double)s.Sum(x => x.ValueIn) * 100 / (s.Sum(x => x.ValueIn) + s.Sum(x => x.OutsideTraffic)), 2),
                    TransactionCount = s.Sum(x => x.TransactionCount),
                    SalesAmount = s.Sum(x => x.SalesAmount),
                    SalesConversion = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((double)s.Sum(x => x.TransactionCount) * 100 / s.Sum(x => x.ValueIn), 2),
                })
                .ToList()
            };

            return hourlyTrendViewModel;
        }
    }
}
