/*
 * Builds a week-over-week hourly traffic and sales comparison from raw hourly rows. Rows in the
 * seven days before startDate and rows from startDate onward are each grouped by weekday and hour.
 * Each group's counts and sales are summed, and turn-in and conversion percentages are derived
 * from the sums.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using TormeTo.Enums;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;



namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryHourlyReportService : IFFBranchSummaryHourlyReportService
    {
        #region Hourly Trend
        /// <summary>
        /// Both lists are built the same way. Sorting before GroupBy makes groups appear in the
        /// order their first row occurs in time, and that order is kept in the output. If a window
        /// covers the same weekday twice, those hours are summed into one entry.
        /// </summary>
        private HourlyDataViewModel CalculateHourlyTrendByDay(List<BranchSummaryHourlyReportViewModel> hourlyRawData, DateTime startDate)
        {
            // The comparison window is half-open, [startDate minus 7 days, startDate), so a row
            // stamped exactly at startDate counts only in the current window.
            DateTime lastWeekStartDate = startDate.AddDays(-7);

            HourlyDataViewModel hourlyTrend = new HourlyDataViewModel();

            // TurnInRate is ValueIn as a percentage of ValueIn plus OutsideTraffic; for example 30
            // in and 70 outside gives 30.00. SalesConversion is transactions per entrant as a
            // percentage; 12 transactions over 40 in gives 30.00. Both are 0 when ValueIn is 0,
            // which avoids dividing by zero. The label looks like "14:00 (name)", with the weekday
            // number cast to DaysOfWeek.
            hourlyTrend.LastYear = hourlyRawData.Where(w => w.ValueDateTime >= lastWeekStartDate && w.ValueDateTime < startDate)
                                    .OrderBy(o => o.ValueDateTime)
                                    .GroupBy(g => new { g.ValueDateTime.DayOfWeek, g.ValueDateTime.Hour })
                                    .Select(s => new HourlyData
                                    {
                                        DayOfTheWeek = s.Key.DayOfWeek.ToString(),
                                        Day = (int)s.Key.DayOfWeek,
                                        ValueDateTime = s.Key.Hour.ToString() + ":00" + " (" + ((DaysOfWeek)Enum.ToObject(typeof(DaysOfWeek), (int)s.Key.DayOfWeek)).ToString() + ")",
                                        Hour = s.Key.Hour.ToString() + ":00",
                                        ValueIn = s.Sum(x => x.ValueIn),
                                        ValueOut = s.Sum(x => x.ValueOut),
                                        OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                                        TurnInRate = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((s.Sum(x => x.ValueIn) * 100d) / (s.Sum(x => x.ValueIn) + s.Sum(x => x.OutsideTraffic)), 2),
                                        TransactionCount = s.Sum(x => x.TransactionCount),
                                        SalesAmount = s.Sum(x => x.SalesAmount),
                                        SalesConversion = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((Convert.ToDouble(s.Sum(x => x.TransactionCount)) * 100) / Convert.ToDouble(s.Sum(x => x.ValueIn)), 2),
                                    }).ToList();


            // This window has no upper bound, so every row at or after startDate is included.
            hourlyTrend.ThisYear = hourlyRawData.Where(w => w.ValueDateTime >= startDate)
                                    .OrderBy(o => o.ValueDateTime)
                                    .GroupBy(g => new { g.ValueDateTime.DayOfWeek, g.ValueDateTime.Hour })
                                    .Select(s => new HourlyData
                                    {
                                        DayOfTheWeek = s.Key.DayOfWeek.ToString(),
                                        Day = (int)s.Key.DayOfWeek,
                                        ValueDateTime = s.Key.Hour.ToString() + ":00" + " (" + ((DaysOfWeek)Enum.ToObject(typeof(DaysOfWeek), (int)s.Key.DayOfWeek)).ToString() + ")",
                                        Hour = s.Key.Hour.ToString() + ":00",
                                        ValueIn = s.Sum(x => x.ValueIn),
                                        ValueOut = s.Sum(x => x.ValueOut),
                                        OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                                        TurnInRate = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((s.Sum(x => x.ValueIn) * 100d) / (s.Sum(x => x.ValueIn) + s.Sum(x => x.OutsideTraffic)), 2),
                                        TransactionCount = s.Sum(x => x.TransactionCount),
                                        SalesAmount = s.Sum(x => x.SalesAmount),
                                        SalesConversion = s.Sum(x => x.ValueIn) == 0 ? 0 : Math.Round((Convert.ToDouble(s.Sum(x => x.TransactionCount)) * 100) / Convert.ToDouble(s.Sum(x => x.ValueIn)), 2),
                                    }).ToList();

            // If a window has no rows, its list is empty rather than null.
            return hourlyTrend;
        }
        #endregion
    }
}
