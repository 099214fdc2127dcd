/*
 * Builds a seven-day comparison table of branch traffic and sales figures for the week starting at
 * startDate, set against the matching weekdays one year earlier. The raw daily rows are filtered
 * twice, once for this week and once for the aligned week a year back, then grouped by timestamp
 * and reduced to per-day totals and rates. A final loop walks the seven dates of this week and
 * pairs each one with its own-date row and a same-weekday row from last year. Days with no data
 * still get a row with zero values, so the result always has seven entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        private List<BranchSummaryDailyReportViewModel> GetWeeklyTableContent(int financialday, int financialmonth, List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startDate, DayOfWeek firstDayOfWeek)
        {
            // Day and month values outside 1–31 and 1–12 are reset to 0; the month check works the
            // same way on the next line.
            financialday = (financialday.IsNull() || financialday > 31 || financialday < 1) ? 0 : financialday;
            financialmonth = (financialmonth.IsNull() || financialmonth > 12 || financialmonth < 1) ? 0 : financialmonth;

            // Starts exactly one year before startDate, then walks forward until the weekday
            // matches startDate's. For example, if startDate is a Wednesday and the date a year
            // back is a Monday, the loop advances two days. It runs at most six times.
            DateTime d = startDate.AddYears(-1);
            DayOfWeek searchFor = System.Globalization.CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(startDate);
            DayOfWeek wkday = System.Globalization.CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(d);
            while (wkday != searchFor)
            {
                d = d.AddDays(1);
                wkday = System.Globalization.CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(d);
            }

            DateTime firstDateOfWeek = Utility.GetFirstDayOfWeekDate(d, firstDayOfWeek);
            // Dropping the time part gives a midnight start for the last-year window below.
            DateTime lastYearFirstDateOfWeek = d.Date;

            // Keeps rows from startDate through startDate plus six days, both ends inclusive, and
            // groups them by their exact ValueDateTime. TurnInRate is ValueIn / (ValueIn +
            // OutsideTraffic) × 100, or 0 if either sum is zero; 30 in and 70 outside gives 30.00.
            // ReturningRate is Weekly / (Weekly + New) × 100, so 15 and 5 give 75. SalesConversion
            // is transactions per ValueIn × 100, capped at 100: 12/40 gives 30, and 50/40 gives
            // 100.
            var branchSummaryWeeklyDateGrouped = from w in branchDailyRawData
                                                 where w.ValueDateTime >= startDate && w.ValueDateTime <= startDate.AddDays(6)
                                                 group w by w.ValueDateTime into g
                                                 select new BranchSummaryDailyReportViewModel
                                                 {
                                                     ValueDateTime = g.Key,
                                                     DayOfWeek = string.Format("{0:ddd, MMM d}", g.Key),
                                                     ValueIn = g.Sum(g1 => g1.ValueIn),
                                                     OutsideTraffic = g.Sum(g1 => g1.OutsideTraffic),
                                                     TurnInRate = (g.Sum(g1 => g1.ValueIn) == 0 || g.Sum(g1 => g1.OutsideTraffic) == 0) ? 0 : Math.Round((g.Sum(g1 => g1.ValueIn) * 100.0d / (g.Sum(g1 => g1.ValueIn) + g.Sum(g1 => g1.OutsideTraffic))), 2),
                                                     MonthlyCustomer = g.Sum(v => v.MonthlyCustomer),
                                                     WeeklyCustomer = g.Sum(v => v.WeeklyCustomer),
                                                     NewCustomer = g.Sum(v => v.NewCustomer),
                                                     ReturningRate = (g.Sum(v => v.WeeklyCustomer) + g.Sum(v => v.NewCustomer)) > 0 ? Math.Round((g.Sum(v => v.WeeklyCustomer) * 100.0d / (g.Sum(v => v.WeeklyCustomer) + g.Sum(v => v.NewCustomer))), 2) : 0,
                                                     AverageVisitDuration = Math.Round(g.Average(a => a.AverageVisitDuration), 2),
                                                     TransactionCount = g.Sum(g1 => g1.TransactionCount),
                                                     SalesConversion = (g.Sum(g1 => g1.ValueIn) == 0) ? 0 : (g.Sum(g1 => g1.TransactionCount) > g.Sum(g1 => g1.ValueIn) ? 100 : Math.Round(g.Sum(g1 => g1.TransactionCount) * 100.0d / g.Sum(g1 => g1.ValueIn), 2)),

                                                 };

            // The order here does not decide the output order, because the loop below looks
            // current rows up by date.
            List<BranchSummaryDailyReportViewModel> result = branchSummaryWeeklyDateGrouped.OrderBy(x => ((int)x.ValueDateTime.DayOfWeek + (int)firstDayOfWeek) % 7).ToList();

            // This uses the same per-day reduction as above, applied to the seven days starting at
            // the aligned last-year date.
            var branchSummaryWeeklyDateLYGrouped = from w in branchDailyRawData
                                                   where w.ValueDateTime >= lastYearFirstDateOfWeek && w.ValueDateTime <= lastYearFirstDateOfWeek.AddDays(6)
                                                   group w by w.ValueDateTime into g
                                                   select new BranchSummaryDailyReportViewModel
                                                   {
                                                       ValueDateTime = g.Key,
                                                       DayOfWeek = string.Format("{0:ddd, MMM d}", g.Key),
                                                       ValueIn = g.Sum(g1 => g1.ValueIn),
                                                       OutsideTraffic = g.Sum(g1 => g1.OutsideTraffic),
                                                       TurnInRate = (g.Sum(g1 => g1.ValueIn) == 0 || g.Sum(g1 => g1.OutsideTraffic) == 0) ? 0 : Math.Round((g.Sum(g1 => g1.ValueIn) * 100.0d / (g.Sum(g1 => g1.ValueIn) + g.Sum(g1 => g1.OutsideTraffic))), 2),
                                                       MonthlyCustomer = g.Sum(v => v.MonthlyCustomer),
                                                       WeeklyCustomer = g.Sum(v => v.WeeklyCustomer),
                                                       NewCustomer = g.Sum(v => v.NewCustomer),
                                                       ReturningRate = (g.Sum(v => v.WeeklyCustomer) + g.Sum(v => v.NewCustomer)) > 0 ? Math.Round((g.Sum(v => v.WeeklyCustomer) * 100.0d / (g.Sum(v => v.WeeklyCustomer) + g.Sum(v => v.NewCustomer))), 2) : 0,
                                                       AverageVisitDuration = Math.Round(g.Average(a => a.AverageVisitDuration), 2),
                                                       TransactionCount = g.Sum(g1 => g1.TransactionCount),
                                                       SalesConversion = (g.Sum(g1 => g1.ValueIn) == 0) ? 0 : (g.Sum(g1 => g1.TransactionCount) > g.Sum(g1 => g1.ValueIn) ? 100 : Math.Round(g.Sum(g1 => g1.TransactionCount) * 100.0d / g.Sum(g1 => g1.ValueIn), 2)),

                                                   };

            // The order does matter here when two groups share a weekday, because the lookup below
            // by DayOfWeek takes the first match.
            List<BranchSummaryDailyReportViewModel> resultLY = branchSummaryWeeklyDateLYGrouped.OrderBy(x => ((int)x.ValueDateTime.DayOfWeek + (int)firstDayOfWeek) % 7).ToList();

            var viewModel = new List<BranchSummaryDailyReportViewModel>();

            // Comparison columns are filled only when some last-year row exists. Otherwise the
            // else branch fills the current-week figures alone.
            if (resultLY.Count() > 0)
            {
                var firstDate = startDate;
                // Produces exactly one row per calendar day, from startDate through startDate plus
                // six.
                while (firstDate < startDate.AddDays(7))
                {
                    // Matches on the full DateTime value, so a row is found only if its timestamp
                    // equals startDate plus a whole number of days.
                    var resultData = result.FirstOrDefault(f => f.ValueDateTime == firstDate);
                    // Last-year rows are paired by weekday, not by date. This relies on the
                    // aligned window holding each weekday once.
                    var resultDataLY = resultLY.FirstOrDefault(f => f.ValueDateTime.DayOfWeek == firstDate.DayOfWeek);

                    viewModel.Add(new BranchSummaryDailyReportViewModel
                    {
                        ValueDateTime = firstDate,
                        DayOfWeek = string.Format("{0:ddd, MMM d}", firstDate),
                        ValueIn = resultData == null ? 0 : resultData.ValueIn,
                        LastValuein = resultDataLY == null ? 0 : resultDataLY.ValueIn,
                        ValueInDiff = (resultDataLY == null || resultDataLY.ValueIn == 0) ? 0 : ((resultData == null || resultData.ValueIn == 0) ? 0 : Math.Round(((resultData.ValueIn - resultDataLY.ValueIn) * 100.0d / resultDataLY.ValueIn), 2)),
                        OutsideTraffic = resultData == null ? 0 : resultData.OutsideTraffic,
                        LastWeekOutsideTraffic = resultDataLY == null ? 0 : resultDataLY.OutsideTraffic,
                        OutsideTrafficDiff = (resultDataLY == null || resultDataLY.OutsideTraffic == 0) ? 100 : (resultData == null ? -100 : Math.Round((resultData.OutsideTraffic - resultDataLY.OutsideTraffic) * 100.0d / resultDataLY.OutsideTraffic, 2)),
                        TurnInRate = resultData == null ? 0 : resultData.TurnInRate,
                        LastTurnInRate = resultDataLY == null ? 0 : resultDataLY.TurnInRate,
                        TurnInRateDiff = resultDataLY == null ? (resultData == null ? 0 : resultData.TurnInRate) : (resultData == null ? resultDataLY.TurnInRate * -1 : Math.Round(resultData.TurnInRate - resultDataLY.TurnInRate, 2)),
                        MonthlyCustomer = resultData == null ? 0 : resultData.MonthlyCustomer,
                        WeeklyCustomer = resultData == null ? 0 : resultData.WeeklyCustomer,
                        NewCustomer = resultData == null ? 0 : resultData.NewCustomer,
                        LastMonthlyCustomer = resultDataLY == null ? 0 : resultDataLY.MonthlyCustomer,
                        LastWeeklyCustomer = resultDataLY == null ? 0 : resultDataLY.WeeklyCustomer,
                        LastNewCustomer = resultDataLY == null ? 0 : resultDataLY.NewCustomer,
                        ReturningRate = resultData == null ? 0 : resultData.ReturningRate,
                        LastReturningRate = resultDataLY == null ? 0 : resultDataLY.ReturningRate,
                        ReturningRateDiff = resultDataLY == null ? (resultData == null ? 0 : resultData.ReturningRate) : (resultData == null ? resultDataLY.ReturningRate * -1 : Math.Round(resultData.ReturningRate - resultDataLY.ReturningRate, 2)),
                        AverageVisitDuration = resultData == null ? 0 : Math.Round(resultData.AverageVisitDuration, 2),
                        LastAverageVisitDuration = resultDataLY == null ? 0 : Math.Round(resultDataLY.AverageVisitDuration, 2),
                        VisitDurationDiff = (resultDataLY == null || resultDataLY.AverageVisitDuration == 0) ? 0 : ((resultData == null || resultData.AverageVisitDuration == 0) ? 0 : Math.Round((resultData.AverageVisitDuration - resultDataLY.AverageVisitDuration) * 100.0d / resultDataLY.AverageVisitDuration, 2)),
                        TransactionCount = resultData == null ? 0 : resultData.TransactionCount,
                        LastTransactionCount = resultDataLY == null ? 0 : resultDataLY.TransactionCount,
                        SalesConversion = resultData == null ? 0 : resultData.SalesConversion,
                        LastSalesConversion = resultDataLY == null ? 0 : resultDataLY.SalesConversion,
                        SalesConversionDiff = resultDataLY == null ? (resultData == null ? 0 : resultData.SalesConversion) : (resultData == null ? resultDataLY.SalesConversion * -1 : Math.Round(resultData.SalesConversion - resultDataLY.SalesConversion, 2)),
                    });


                    // Advancing by one day keeps the loop bounded to seven passes.
                    firstDate = firstDate.AddDays(1);
                }
            }
            else
            {
                // With no last-year data, every Last* and *Diff property stays at its default
                // value. Only the current-week figures are copied.
                var firstDate = startDate;
                while (firstDate < startDate.AddDays(7))
                {
                    var resultData = result.FirstOrDefault(f => f.ValueDateTime == firstDate);

                    viewModel.Add(new BranchSummaryDailyReportViewModel
                    {
                        ValueDateTime = firstDate,
                        DayOfWeek = string.Format("{0:ddd, MMM d}", firstDate),
                        ValueIn = resultData == null ? 0 : resultData.ValueIn,
                        OutsideTraffic = resultData == null ? 0 : resultData.OutsideTraffic,
                        TurnInRate = resultData == null ? 0 : resultData.TurnInRate,
                        MonthlyCustomer = resultData == null ? 0 : resultData.MonthlyCustomer,
                        WeeklyCustomer = resultData == null ? 0 : resultData.WeeklyCustomer,
                        NewCustomer = resultData == null ? 0 : resultData.NewCustomer,
                        ReturningRate = resultData == null ? 0 : resultData.ReturningRate,
                        AverageVisitDuration = resultData == null ? 0 : Math.Round(resultData.AverageVisitDuration, 2),
                        TransactionCount = resultData == null ? 0 : resultData.TransactionCount,
                        SalesConversion = resultData == null ? 0 : resultData.SalesConversion,
                    });


                    firstDate = firstDate.AddDays(1);
                }
            }


            // The list holds seven rows in date order starting at startDate.
            return viewModel;

        


        }

    }
}
