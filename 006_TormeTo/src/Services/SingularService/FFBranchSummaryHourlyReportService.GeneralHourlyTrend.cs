/*
 * Summarises raw hourly rows into hour-of-day traffic and sales figures for two windows: the seven
 * days before startDate, stored in LastYear, and everything from startDate onward, stored in
 * ThisYear. Each window groups rows by clock hour, sums the counts and derives percentage rates.
 */
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryHourlyReportService : IFFBranchSummaryHourlyReportService
    {


        private HourlyDataViewModel CalculateGeneralHourlyTrend(List<BranchSummaryHourlyReportViewModel> hourlyRawData, DateTime startDate)
        {
            // The previous window runs from exactly seven days before startDate, inclusive, up to
            // startDate, exclusive.
            DateTime lastWeekStartDate = startDate.AddDays(-7);
            HourlyDataViewModel hourlyDataForOrganization = new HourlyDataViewModel();
            // Rows from different days but the same hour merge into one group labelled like
            // "9:00". Groups keep the order in which they first appear and are not sorted. For
            // example, ValueIn 30, OutsideTraffic 70 and TransactionCount 6 give TurnInRate 30 and
            // SalesConversion 20. A ValueIn of zero yields 0 for both.
            hourlyDataForOrganization.LastYear = hourlyRawData.Where(w => w.ValueDateTime >= lastWeekStartDate && w.ValueDateTime < startDate)
                .GroupBy(g => g.ValueDateTime.Hour).Select(s => new HourlyData
                {
                    ValueDateTime = s.Key
                        .ToString() + ":00",
                    ValueIn = s.Sum(x => x.ValueIn),
                    ValueOut = s.Sum(x => x.ValueOut),
                    OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                    TurnInRate = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((s.Sum(x => x.ValueIn) * 100.0) / (s.Sum(x => x.ValueIn) + (s.Sum(x => x.OutsideTraffic))), 2),
                    TransactionCount = s.Sum(x => x.TransactionCount),
                    SalesAmount = s.Sum(x => x.SalesAmount),
                    SalesConversion = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((s.Sum(x => x.TransactionCount) * 100.0) / s.Sum(x => x.ValueIn), 2)
                }).ToList();

            // This window has no upper bound. Rows earlier than lastWeekStartDate fall into
            // neither list.
            hourlyDataForOrganization.ThisYear = hourlyRawData.Where(w => w.ValueDateTime >= startDate)
                .GroupBy(g => g.ValueDateTime.Hour).Select(s => new HourlyData
                {
                    ValueDateTime = s.Key
                        .ToString() + ":00",
                    ValueIn = s.Sum(x => x.ValueIn),
                    ValueOut = s.Sum(x => x.ValueOut),
                    OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                    TurnInRate = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((s.Sum(x => x.ValueIn) * 100.0) / (s.Sum(x => x.ValueIn) + (s.Sum(x => x.OutsideTraffic))), 2),
                    TransactionCount = s.Sum(x => x.TransactionCount),
                    SalesAmount = s.Sum(x => x.SalesAmount),
                    SalesConversion = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((s.Sum(x => x.TransactionCount) * 100.0) / s.Sum(x => x.ValueIn), 2)
                }).ToList();

            return hourlyDataForOrganization;
        }
    }
}
