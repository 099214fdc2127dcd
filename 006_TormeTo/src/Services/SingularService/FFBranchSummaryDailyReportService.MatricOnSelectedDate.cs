/*
 * Builds one daily branch summary that compares the latest date in the input rows with the
 * earliest date, which is treated as the same weekday one week earlier. Rows are grouped by those
 * two dates. Each group is collapsed into totals and rates: turn-in rate, sales conversion,
 * average visit duration and returning rate. The result carries the latest date's figures plus a
 * difference against the earlier date for each metric. If the input holds a single date, both
 * groups are the same rows and every difference comes out 0.
 */
using Newtonsoft.Json;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// Expects rawData to mix rows from exactly two dates; rows with any date between the
        /// earliest and latest are left out of both groups.
        /// </summary>
        private BranchSummaryDailyReportViewModel CalculateMatricOnSelectedDate(List<BranchSummaryDailyReportViewModel> rawData)
        {

            var selectedDate = rawData.Max(m => m.Date);

            var lastWeekSameDayDate = rawData.Min(m => m.Date);

            var lastWeekRawData = rawData.Where(w =>
                w.Date == lastWeekSameDayDate).ToList();

            // Each projected row computes the same totals over the whole group, so FirstOrDefault
            // just picks one copy. Turn-in rate is ValueIn*100/(OutsideTraffic+ValueIn), so
            // ValueIn 50 with OutsideTraffic 150 gives 25. Sales conversion is
            // TransactionCount*100/ValueIn, capped at 100 once transactions exceed ValueIn: 30/50
            // gives 60, while 60/50 gives 100. Returning rate with 20 weekly and 60 new customers
            // gives 25. VisitDuration is a plain mean of the rows, not weighted by traffic.
            var calculateOnLastWeekSameDayDate = lastWeekRawData.Select(s => new BranchSummaryDailyReportViewModel
            {
                OutsideTraffic = lastWeekRawData.Sum(t => t.OutsideTraffic),
                TurnInRate = lastWeekRawData.Sum(t => t.OutsideTraffic)!=0&&lastWeekRawData.Sum(t=>t.ValueIn)!=0
                ? Math.Round(
            (lastWeekRawData.Sum(t => t.ValueIn) * 100d) /
            ((double)lastWeekRawData.Sum(t => t.OutsideTraffic) + (double)lastWeekRawData.Sum(t => t.ValueIn)), 2)
            :0,
                ValueIn = lastWeekRawData.Sum(t => t.ValueIn),
                SalesConversion = lastWeekRawData.Sum(t => t.ValueIn) == 0
                                      ? 0
                                      : ((double) lastWeekRawData.Sum(t => t.TransactionCount) /
                                         (double) lastWeekRawData.Sum(t => t.ValueIn))>1?100:Math.Round(lastWeekRawData.Sum(t => t.TransactionCount) * 100d /
                                  lastWeekRawData.Sum(t => t.ValueIn), 2),
                VisitDuration = lastWeekRawData.Average(a => a.AverageVisitDuration),
                ReturningRate =
            Convert.ToDouble(lastWeekRawData.Sum(t => t.WeeklyCustomer) +
                             lastWeekRawData.Sum(t => t.NewCustomer)) == 0
                ? 0
                : Convert.ToDouble(lastWeekRawData.Sum(t => t.WeeklyCustomer)) /
                  Convert.ToDouble(lastWeekRawData.Sum(t => t.WeeklyCustomer) +
                                   lastWeekRawData.Sum(t => t.NewCustomer)) * 100
            }).FirstOrDefault();

            // The selected date always has rows, because it is the maximum of rawData.
            var thisWeekRawData = rawData.Where(w =>
                w.Date == selectedDate).ToList();

            // Uses the same formulas as the earlier-date block. It also takes ValueDateTime, Date
            // and DayOfWeek from the group's first row.
            var calculateOnSelectedDate = thisWeekRawData.Select(s => new BranchSummaryDailyReportViewModel
            {
                ValueDateTime = thisWeekRawData.FirstOrDefault().ValueDateTime,
                Date = thisWeekRawData.FirstOrDefault().Date,
                OutsideTraffic = thisWeekRawData.Sum(t => t.OutsideTraffic),
                TurnInRate = thisWeekRawData.Sum(t => t.OutsideTraffic) != 0 && thisWeekRawData.Sum(t => t.ValueIn) != 0
                ? Math.Round(
            (thisWeekRawData.Sum(t => t.ValueIn) * 100d) /
            ((double)thisWeekRawData.Sum(t => t.OutsideTraffic) + (double)thisWeekRawData.Sum(t => t.ValueIn)), 2)
            : 0,
                ValueIn = thisWeekRawData.Sum(t => t.ValueIn),
                SalesConversion = thisWeekRawData.Sum(t => t.ValueIn) == 0
                                      ? 0
                                      : ((double)thisWeekRawData.Sum(t => t.TransactionCount) /
                                         (double)thisWeekRawData.Sum(t => t.ValueIn)) > 1 ? 100 : Math.Round(thisWeekRawData.Sum(t => t.TransactionCount) * 100d /
                                  thisWeekRawData.Sum(t => t.ValueIn), 2),
                VisitDuration = thisWeekRawData.Average(a => a.AverageVisitDuration),
                ReturningRate =
            Convert.ToDouble(thisWeekRawData.Sum(x => x.WeeklyCustomer) +
                             thisWeekRawData.Sum(x => x.NewCustomer)) == 0
                ? 0
                : Convert.ToDouble(thisWeekRawData.Sum(x => x.WeeklyCustomer)) /
                  Convert.ToDouble(thisWeekRawData.Sum(x => x.WeeklyCustomer) +
                                   thisWeekRawData.Sum(x => x.NewCustomer)) * 100,
                DayOfWeek = thisWeekRawData.FirstOrDefault().DayOfWeek
            }).FirstOrDefault();


            // Copies the selected date's figures and adds the diffs. Diffs for counts and
            // durations are percentage changes. Diffs for rates are differences in percentage
            // points.
            var matricData = new BranchSummaryDailyReportViewModel
            {
                ValueDateTime = calculateOnSelectedDate.ValueDateTime,
                OutsideTraffic = calculateOnSelectedDate.OutsideTraffic,
                TurnInRate = Math.Round(calculateOnSelectedDate.TurnInRate,2),
                ValueIn = calculateOnSelectedDate.ValueIn,
                SalesConversion = Math.Round(calculateOnSelectedDate.SalesConversion,2),
                DayOfWeek = calculateOnSelectedDate.DayOfWeek,
                OutsideTrafficDiff = calculateOnLastWeekSameDayDate == null? 0:calculateOnLastWeekSameDayDate.OutsideTraffic == 0
                                         ? 0
                                         : Math.Round(
                                             (((calculateOnSelectedDate.OutsideTraffic - calculateOnLastWeekSameDayDate.OutsideTraffic) *
                                               100d)/calculateOnLastWeekSameDayDate.OutsideTraffic),2),
                TurnInRateDiff = calculateOnLastWeekSameDayDate.TurnInRate == 0 && (calculateOnLastWeekSameDayDate.ValueIn==0|| calculateOnLastWeekSameDayDate.OutsideTraffic==0) ? 0 :Math.Round(calculateOnSelectedDate.TurnInRate - calculateOnLastWeekSameDayDate.TurnInRate, 2),
                ValueInDiff = calculateOnLastWeekSameDayDate.ValueIn == 0
                                         ? 0
                                         : Math.Round(
                                             (((calculateOnSelectedDate.ValueIn - calculateOnLastWeekSameDayDate.ValueIn) *
                                               100d)/calculateOnLastWeekSameDayDate.ValueIn),2),
                SalesConversionDiff = calculateOnSelectedDate.SalesConversion==0 && calculateOnLastWeekSameDayDate.SalesConversion==0 ? 0:
                                      calculateOnLastWeekSameDayDate.SalesConversion == 0
                                         ? Math.Round(calculateOnSelectedDate.SalesConversion, 2)
                                         : Math.Round(
                                             calculateOnSelectedDate.SalesConversion -
                                               calculateOnLastWeekSameDayDate.SalesConversion, 2),
                ReturningRate = Math.Round(calculateOnSelectedDate.ReturningRate, 2),
                ReturningRateDiff = calculateOnLastWeekSameDayDate.ReturningRate==0 && (calculateOnLastWeekSameDayDate.ValueIn==0 || calculateOnLastWeekSameDayDate.OutsideTraffic==0) ? 0 :Math.Round(
                                             calculateOnSelectedDate.ReturningRate -
                                               calculateOnLastWeekSameDayDate.ReturningRate,2),
                VisitDuration = Math.Round(calculateOnSelectedDate.VisitDuration, 2),
                VisitDurationDiff =
                    calculateOnLastWeekSameDayDate.VisitDuration == 0
                        ? 0
                        : Math.Round(
                            (((calculateOnSelectedDate.VisitDuration - calculateOnLastWeekSameDayDate.VisitDuration) *
                              100)/calculateOnLastWeekSameDayDate.VisitDuration))
            };

            return matricData;

        }
    }
}
