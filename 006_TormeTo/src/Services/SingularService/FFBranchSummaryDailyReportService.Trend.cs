using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Monthly, weekly and daily trends of the branch daily rows, for this year and (with
    /// twoYearWorth) last year. Each period's figures follow the rules of
    /// CalculateMonthlyTrendByBranch: counts and sales only from aggregated days (status 2), the
    /// dwell buckets and new/returning split shared out of ValueIn by the wifi counts.
    /// </summary>
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        public MonthlyDataViewModel CalculateMonthlyTrend(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM financialStartEnd, CompanySetting setting, bool twoYearWorth = false)
        {
            var english = new CultureInfo("en");
            Func<int, List<MonthlyData>> months = year => InRange(branchDailyRawData, new DateTime(year, 1, 1), new DateTime(year + 1, 1, 1))
                .GroupBy(d => Utility.ConvertToDateTime(d.Date).Month)
                .OrderBy(g => g.Key)
                .Select(g => Figures(g, new MonthlyData { Month = Utility.ConvertToDateTime(g.First().Date).ToString("MMM", english) }))
                .ToList();

            return new MonthlyDataViewModel
            {
                ThisYear = months(startd.Year),
                LastYear = twoYearWorth ? months(startd.Year - 1) : new List<MonthlyData>()
            };
        }

        public WeeklyDataViewModel CalculateWeeklyTrend(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM financialStartEnd, bool twoYearWorth = false)
        {
            return WeeklyTrend(branchDailyRawData, startd, firstDayOfWeek, financialStartEnd, twoYearWorth, false, null);
        }

        public WeeklyDataViewModel CalculateWeeklyTrendByBranch(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM financialStartEnd, bool twoYearWorth = false, List<SiteTag> siteTags = null)
        {
            return WeeklyTrend(branchDailyRawData, startd, firstDayOfWeek, financialStartEnd, twoYearWorth, true, siteTags);
        }

        /// <summary>
        /// One row per day with data over the 31 days ending on endd (the window Rearrange reads),
        /// and the same dates a year earlier when twoYearWorth is set.
        /// </summary>
        public DailyDataViewModel CalculateDailyTrend(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime endd, bool twoYearWorth = false)
        {
            Func<DateTime, List<DailyData>> days = end => InRange(branchDailyRawData, end.Date.AddDays(-30), end.Date.AddDays(1))
                .GroupBy(d => Utility.ConvertToDateTime(d.Date).Date)
                .OrderBy(g => g.Key)
                .Select(g => ToDaily(Figures(g, new WeeklyData()), g.Key))
                .ToList();

            return new DailyDataViewModel
            {
                ThisYear = days(endd),
                LastYear = twoYearWorth ? days(endd.AddYears(-1)) : new List<DailyData>()
            };
        }

        /// <summary>
        /// Weeks are numbered within the financial year (fse, or the calendar year of startd
        /// without it) by Utility.GetWeekCount, week 1 holding the year's first day, as Rearrange
        /// expects; Date is the week's first day.
        /// </summary>
        private WeeklyDataViewModel WeeklyTrend(List<BranchSummaryDailyReportViewModel> raw, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM fse, bool twoYearWorth, bool byBranch, List<SiteTag> siteTags)
        {
            var thisYear = fse != null && fse.ThisYear != null ? fse.ThisYear : new FinancialStartEnd { FinancialStartDate = new DateTime(startd.Year, 1, 1), FinancialEndDate = new DateTime(startd.Year, 12, 31) };
            var lastYear = fse != null && fse.LastYear != null ? fse.LastYear : new FinancialStartEnd { FinancialStartDate = thisYear.FinancialStartDate.AddYears(-1), FinancialEndDate = thisYear.FinancialStartDate.AddDays(-1) };

            Func<FinancialStartEnd, List<WeeklyData>> weeks = year => InRange(raw, year.FinancialStartDate.Date, year.FinancialEndDate.Date.AddDays(1))
                .GroupBy(d => new
                {
                    BranchId = byBranch ? d.BranchId : 0,
                    Week = Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), year.FinancialStartDate.Month, year.FinancialStartDate.Day, firstDayOfWeek)
                })
                .OrderBy(g => g.Key.Week).ThenBy(g => g.Key.BranchId)
                .Select(g =>
                {
                    var week = Figures(g, new WeeklyData { Week = g.Key.Week });
                    week.Date = Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime(g.First().Date), firstDayOfWeek);
                    week.WeekString = week.Date.Year + " " + g.Key.Week;
                    if (byBranch)
                        week.siteTags = (siteTags ?? new List<SiteTag>()).Where(w => w.branchID == g.Key.BranchId).Select(s => s.tagName).OrderBy(name => name).ToList();
                    return week;
                })
                .ToList();

            return new WeeklyDataViewModel
            {
                ThisYear = weeks(thisYear),
                LastYear = twoYearWorth ? weeks(lastYear) : new List<WeeklyData>()
            };
        }

        private static IEnumerable<BranchSummaryDailyReportViewModel> InRange(List<BranchSummaryDailyReportViewModel> raw, DateTime from, DateTime before)
        {
            long start = Utility.ConvertToTimestamp(from);
            long end = Utility.ConvertToTimestamp(before);
            return (raw ?? new List<BranchSummaryDailyReportViewModel>()).Where(d => d.Date >= start && d.Date < end).OrderBy(d => d.Date);
        }

        private static T Figures<T>(IEnumerable<BranchSummaryDailyReportViewModel> rows, T m) where T : DataModel
        {
            var d = rows.ToList();
            var first = d.First();
            m.BranchName = first.BranchName;
            m.BranchCode = first.BranchCode;
            m.BranchId = first.BranchId;
            m.Longitude = first.Longitude;
            m.Latitude = first.Latitude;
            m.Timestamp = first.Date;
            if (m.Date == default(DateTime))
                m.Date = Utility.ConvertToDateTime(first.Date);

            int allIn = d.Sum(v => v.ValueIn);
            int outside = d.Sum(v => v.OutsideTraffic);
            double wifi = d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount);
            double customers = d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer);
            Func<double, int> shareOfIn = part => outside > 0 && wifi > 0 ? (int)(part / wifi * allIn) : 0;
            Func<double, int> customerShare = part => outside > 0 && customers > 0 ? (int)(part / customers * allIn) : 0;

            m.OutsideTraffic = outside;
            m.ValueIn = d.Sum(v => v.AggregationStatus == 2 ? v.ValueIn : 0);
            m.ValueOut = d.Sum(v => v.AggregationStatus == 2 ? v.ValueOut : 0);
            m.TurnInRate = allIn == 0 || outside == 0 ? 0 : Math.Round(allIn * 100.0 / (allIn + (double)outside), 2);
            m.Between15Till30mins = shareOfIn(d.Sum(v => v.ThirteenMinWifiCount));
            m.LargerThan30mins = shareOfIn(d.Sum(v => v.OverWifiCount));
            m.LessThan15mins = allIn - m.Between15Till30mins - m.LargerThan30mins;
            m.SubTotal = allIn;
            m.NewCustomer = customerShare(d.Sum(v => v.NewCustomer));
            m.WeeklyCustomer = customerShare(d.Sum(v => v.WeeklyCustomer));
            m.ReturningRate = customers > 0 ? Math.Round(d.Sum(v => v.WeeklyCustomer) * 100.0 / customers, 2) : 0;
            m.AverageVisitDuration = d.Any(v => v.AverageVisitDuration > 0) ? d.Where(v => v.AverageVisitDuration > 0).Average(v => v.AverageVisitDuration) : 0;
            m.TransactionCount = d.Sum(v => v.AggregationStatus == 2 ? v.TransactionCount : 0);
            m.SalesAmount = d.Sum(v => v.AggregationStatus == 2 ? v.SalesAmount : 0);
            m.AverageAmount = m.TransactionCount == 0 ? 0 : m.SalesAmount / m.TransactionCount;
            m.SalesConversion = m.ValueIn == 0 ? 0 : Math.Round(m.TransactionCount * 100.0 / m.ValueIn, 2);
            m.CoverageDays = d.Count(c => c.AggregationStatus == 2);
            return m;
        }

        private static DailyData ToDaily(DataModel m, DateTime day)
        {
            return new DailyData
            {
                Timestamp = m.Timestamp,
                DateTime = day,
                Date = day.ToString("dd MMM"),
                DayOfWeek = day.ToString("ddd, MMM d"),
                BranchId = m.BranchId,
                BranchCode = m.BranchCode,
                BranchName = m.BranchName,
                ValueIn = m.ValueIn,
                ValueOut = m.ValueOut,
                OutsideTraffic = m.OutsideTraffic,
                TurnInRate = m.TurnInRate,
                LessThan15mins = m.LessThan15mins,
                Between15Till30mins = m.Between15Till30mins,
                LargerThan30mins = m.LargerThan30mins,
                SubTotal = m.SubTotal,
                NewCustomer = m.NewCustomer,
                WeeklyCustomer = m.WeeklyCustomer,
                ReturningRate = m.ReturningRate,
                AverageVisitDuration = m.AverageVisitDuration,
                TransactionCount = m.TransactionCount,
                SalesAmount = m.SalesAmount,
                AverageAmount = m.AverageAmount,
                SalesConversion = m.SalesConversion
            };
        }
    }
}
