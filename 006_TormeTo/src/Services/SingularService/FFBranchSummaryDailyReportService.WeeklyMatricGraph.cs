/*
 * Builds a day-by-day comparison of one week against the week before. Rows from the raw daily data
 * are filtered to each week, grouped by their date value and reduced to daily totals and
 * percentages. Each day of this week is then paired with the same weekday of last week. Only sales
 * conversion comes from last week; every other figure comes from this week.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
                private List<BranchSummaryDailyReportViewModel> GetWeeklyMatricGraph(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime firstDateOfWeek)
                {
                    
                            // The previous week starts seven days earlier. Each window runs from
                            // its start date through six days later, both ends included.
                            var lastWeekFirstDate = firstDateOfWeek.AddDays(-7);
                    
                            // Last week needs only its sales conversion. This is TransactionCount
                            // as a percent of ValueIn. It is capped at 100 when transactions
                            // exceed ValueIn and is 0 when ValueIn is zero. For example, 50
                            // transactions over 200 in gives 25.00.
                            var lastWeekData = dailyRawData.Where(w => w.ValueDateTime >= lastWeekFirstDate && w.ValueDateTime <= lastWeekFirstDate.AddDays(6)).GroupBy(g => g.ValueDateTime).Select(s => new BranchSummaryDailyReportViewModel
                            {
                                SalesConversion = s.Sum(g => g.ValueIn) < s.Sum(g => g.TransactionCount) ? 100 : s.Sum(g => g.ValueIn) == 0 ? 0 : Math.Round((((double)s.Sum(g => g.TransactionCount) * 100) / ((double)s.Sum(g => g.ValueIn))), 2),
                                ValueDateTime = s.Key
                            }).OrderBy(o => o.ValueDateTime).ToList();
                
                            // Turn-in rate is ValueIn over ValueIn plus OutsideTraffic, so 300 and
                            // 700 give 30.00. Returning rate is WeeklyCustomer over WeeklyCustomer
                            // plus NewCustomer. Each rate is 0 when its guard fails. VisitDuration
                            // is an unweighted mean of the rows' averages.
                            var thisWeekData = dailyRawData.Where(w => w.ValueDateTime >= firstDateOfWeek && w.ValueDateTime <= firstDateOfWeek.AddDays(6)).GroupBy(g => g.ValueDateTime).Select(s => new BranchSummaryDailyReportViewModel
                            {
                                SalesConversion = s.Sum(g => g.ValueIn) < s.Sum(g => g.TransactionCount) ? 100 : s.Sum(g => g.ValueIn) == 0 ? 0 : Math.Round((((double)s.Sum(g => g.TransactionCount) * 100) / ((double)s.Sum(g => g.ValueIn))), 2),
                                OutsideTraffic = s.Sum(g => g.OutsideTraffic),
                                ValueIn = s.Sum(g => g.ValueIn),
                                TurnInRate = s.Sum(g => g.ValueIn) != 0 && s.Sum(g => g.OutsideTraffic) != 0 ? Math.Round(((((double)s.Sum(g => g.ValueIn)) * 100) / (((double)s.Sum(g => g.ValueIn)) + ((double)(s.Sum(g => g.OutsideTraffic))))), 2) : 0,
                                VisitDuration = s.Average(g => g.AverageVisitDuration),
                                TransactionCount = s.Sum(g => g.TransactionCount),
                                ReturningRate = s.Sum(g => g.WeeklyCustomer) + s.Sum(g => g.NewCustomer) > 0 ? Math.Round(((((double)s.Sum(g => g.WeeklyCustomer)) * 100) / (((double)(s.Sum(g => g.WeeklyCustomer))) + ((double)(s.Sum(g => g.NewCustomer))))), 2) : 0,
                                NewCustomer = s.Sum(g => g.NewCustomer),
                                ValueDateTime = s.Key
                            }).OrderBy(o => o.ValueDateTime).ToList();
                
                            // This is an inner join on weekday, so a day present in only one week
                            // yields no row. The output follows this week's date order.
                            // NewCustomerRate is the complement of ReturningRate, so 40 gives 60,
                            // but only when ValueIn is positive.
                            var devGraphData = thisWeekData.Join(lastWeekData, t => t.ValueDateTime.DayOfWeek, l => l.ValueDateTime.DayOfWeek, (thisWeek, lastWeek) => new BranchSummaryDailyReportViewModel
                            {
                                SalesConversion = thisWeek.SalesConversion,
                                TransactionCount = thisWeek.TransactionCount,
                                LastWeekSalesConversion = lastWeek.SalesConversion,
                                OutsideTraffic = thisWeek.OutsideTraffic,
                                ValueIn = thisWeek.ValueIn,
                                TurnInRate = thisWeek.TurnInRate,
                                ValueDateTime = thisWeek.ValueDateTime,
                                VisitDuration = Math.Round(thisWeek.VisitDuration, 2),
                                AverageVisitDuration = Math.Round(thisWeek.VisitDuration, 2),
                                LastWeekValueDateTime = lastWeek.ValueDateTime,
                                ReturningRate = thisWeek.ReturningRate,   
                                NewCustomer = thisWeek.NewCustomer,
                                NewCustomerRate = thisWeek.ValueIn > 0 ? 100 - thisWeek.ReturningRate : 0
                            }).ToList();
                
                            return devGraphData;
                }
    }
}
