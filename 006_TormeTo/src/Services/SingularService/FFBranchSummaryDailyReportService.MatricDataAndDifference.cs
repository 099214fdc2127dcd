/*
 * Computes change figures between the newest and oldest dates in branch summary daily report rows,
 * optionally merging all branches per date first. For the whole company, CalculateDiffOfTwoDates
 * sums rows by date, derives each date's rates and hands the per-date rows to CalculateDifference.
 * CalculateMatricData passes rows to either a week-based or a date-based calculation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.ViewModel;
namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        public BranchSummaryDailyReportViewModel CalculateDiffOfTwoDates(List<BranchSummaryDailyReportViewModel> dailyRawData,bool companyWide=false)
        {
            BranchSummaryDailyReportViewModel data = new BranchSummaryDailyReportViewModel();
            if (companyWide)
            {
                // Merges rows per date. Turn-in rate is ValueIn*100/(ValueIn+OutsideTraffic),
                // giving 100 when outside traffic is 0. For example, 20 in and 80 outside gives
                // 20.00. Sales conversion is 0 without transactions and is capped at 100 when
                // ValueIn is 0 or transactions exceed ValueIn.
                var dailyData = dailyRawData.GroupBy(g => g.Date).Select(s => new BranchSummaryDailyReportViewModel
                {
                    Date = s.Key,
                    TurnInRate = s.Sum(x => x.OutsideTraffic) == 0 ? 100 : Math.Round((Convert.ToDouble(s.Sum(x => x.ValueIn * 100)) / Convert.ToDouble((s.Sum(x => x.ValueIn) + s.Sum(x => x.OutsideTraffic)))), 2),
                    SalesConversion = s.Sum(x => x.TransactionCount) ==0 ? 0 : s.Sum(x => x.ValueIn) == 0 || (Convert.ToDouble(s.Sum(x => x.TransactionCount)) / Convert.ToDouble(s.Sum(x => x.ValueIn))) > 1 ? 100 : Math.Round(Convert.ToDouble(s.Sum(x => x.TransactionCount) * 100) / Convert.ToDouble(s.Sum(x => x.ValueIn)), 2),
                    OutsideTraffic = s.Sum(x => x.OutsideTraffic),
                    ValueIn = s.Sum(x => x.ValueIn)
                }).ToList();
                data = CalculateDifference(dailyData);
            }
            else
            {
                data = CalculateDifference(dailyRawData);
            }
            return data;
        }
        private BranchSummaryDailyReportViewModel CalculateDifference(List<BranchSummaryDailyReportViewModel> data)
        {
            // Sorting newest first makes FirstOrDefault the latest date and LastOrDefault the
            // earliest, so each difference is latest minus earliest.
            data = data.OrderByDescending(o => o.Date).ToList();
            // Every row projects the same values, and only the first projection is kept. An empty
            // list returns null.
            return data.Select(s => new BranchSummaryDailyReportViewModel
            {
                OutsideTrafficDiff = data.Select(l => l.OutsideTraffic).LastOrDefault() == 0 ? 0 : Math.Round(((data.Select(t => t.OutsideTraffic).FirstOrDefault() - data.Select(l => l.OutsideTraffic).LastOrDefault()) * 100.00) / (data.Select(l => l.OutsideTraffic).LastOrDefault()), 2),
                TurnInRateDiff = (data.Select(t => t.TurnInRate).FirstOrDefault() -
                              data.Select(l => l.TurnInRate).LastOrDefault()),
                ValueInDiff = data.Select(l => l.ValueIn).LastOrDefault() == 0 ? 0 : Math.Round(((data.Select(t => t.ValueIn).FirstOrDefault() -
                                     data.Select(l => l.ValueIn).LastOrDefault()) * 100.00) / (data.Select(l => l.ValueIn).LastOrDefault()), 2),
                SalesConversionDiff = (data.Select(t => t.SalesConversion).FirstOrDefault() -
                                       data.Select(l => l.SalesConversion).LastOrDefault())
            }).FirstOrDefault();
        }

        public BranchSummaryDailyReportViewModel CalculateMatricData(List<BranchSummaryDailyReportViewModel> dailyRawData, bool isWeeklyData, DateTime? lastDateOfSelectedWeek = null)
        {
            BranchSummaryDailyReportViewModel matricData = new BranchSummaryDailyReportViewModel();
            if (isWeeklyData)
            {
                // Without a date, GetValueOrDefault passes DateTime.MinValue.
                matricData = CalculateMatricOnSelectedWeek(dailyRawData, lastDateOfSelectedWeek.GetValueOrDefault());
            }
            else
            {
              matricData =  CalculateMatricOnSelectedDate(dailyRawData);
            }

            return matricData;
        }
    }
}
