using System;
using System.Collections.Generic;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    /// <summary>
    /// Daily, weekly and monthly footfall trends of summary rows that are already loaded, in the
    /// shapes of the sales trends of FFEPosTransactionDataService beside them. Each period sums the
    /// counts; turn-in rate, new/returning split and sales conversion follow the rules of
    /// companyAllBranches.
    /// </summary>
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {
        /// <summary>Days from 21 days before end up to 21 days after it, this year and last year.</summary>
        public DailyDataViewModel CalculateDailyTrend(List<SummaryDailyVM> data, DateTime end)
        {
            return new DailyDataViewModel
            {
                ThisYear = Days(data, end.AddDays(-21), end.AddDays(21)),
                LastYear = Days(data, end.AddYears(-1).AddDays(-21), end.AddYears(-1).AddDays(21))
            };
        }

        /// <summary>The 31 days ending on end, this year and last year.</summary>
        public DailyDataViewModel newCalculateDailyTrend(List<SummaryDailyVM> data, DateTime end)
        {
            return new DailyDataViewModel
            {
                ThisYear = Days(data, end.Date.AddDays(-30), end.Date.AddDays(1)),
                LastYear = Days(data, end.AddYears(-1).Date.AddDays(-30), end.AddYears(-1).Date.AddDays(1))
            };
        }

        /// <summary>Every day from SD up to ED, both included.</summary>
        public DailyDataViewModel CalculateDynamicDaysTrend(List<SummaryDailyVM> data, DateTime SD, DateTime ED)
        {
            return new DailyDataViewModel { ThisYear = Days(data, SD, ED, true), LastYear = new List<DailyData>() };
        }

        /// <summary>Days of the seven-day weeks starting at lastWeekStart and thisWeekStart.</summary>
        public LastWeekAndThisWeekDailyDataViewModel CompareLastWeekAndThisWeekTrend(List<SummaryDailyVM> data, DateTime lastWeekStart, DateTime thisWeekStart)
        {
            return new LastWeekAndThisWeekDailyDataViewModel
            {
                LastWeek = Days(data, lastWeekStart, lastWeekStart.AddDays(7)),
                ThisWeek = Days(data, thisWeekStart, thisWeekStart.AddDays(7))
            };
        }

        /// <summary>
        /// Per branch totals of the week starting at lastWeekStart (LastYear) and of the week
        /// starting at thisWeekStart (ThisYear); rows without a branch are left out.
        /// </summary>
        public DailyDataViewModel CalculateByCameraId(List<SummaryDailyVM> data, DateTime lastWeekStart, DateTime thisWeekStart)
        {
            Func<DateTime, List<DailyData>> branches = start => InRange(data, start, start.AddDays(7), false)
                .Where(w => w.BranchId != 0)
                .GroupBy(g => g.BranchId)
                .Select(g => Figures(g))
                .ToList();
            return new DailyDataViewModel { LastYear = branches(lastWeekStart), ThisYear = branches(thisWeekStart) };
        }

        /// <summary>The days from sd to ed (both included) of one branch; branch 0 gives none.</summary>
        public DailyDataViewModel CalculateHighestRise(long branchId, List<SummaryDailyVM> data, DateTime sd, DateTime ed)
        {
            return new DailyDataViewModel
            {
                ThisYear = Days((data ?? new List<SummaryDailyVM>()).Where(w => w.BranchId == branchId && branchId != 0).ToList(), sd, ed, true),
                LastYear = new List<DailyData>()
            };
        }

        /// <summary>The day's totals of thisWeek (ThisYear) beside those of lastWeek (LastYear).</summary>
        public DailyDataViewModel GroupOneDayData(List<SummaryDailyVM> thisWeek, List<SummaryDailyVM> lastWeek, DateTime start)
        {
            return new DailyDataViewModel
            {
                ThisYear = Days(thisWeek, start.Date, start.Date.AddDays(1)),
                LastYear = Days(lastWeek, start.Date.AddDays(-7), start.Date.AddDays(-6))
            };
        }

        /// <summary>
        /// Weeks of this and last financial year (fse), numbered by Utility.GetWeekCount from each
        /// year's first day. isCalculatingStepChange changes nothing in the figures.
        /// </summary>
        public WeeklyDataViewModel CalculateWeeklyTrend(List<SummaryDailyVM> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse, bool isCalculatingStepChange = false)
        {
            return new WeeklyDataViewModel
            {
                ThisYear = Weeks(data, FinancialYear(fse, startDate, true), firstDayOfWeek),
                LastYear = Weeks(data, FinancialYear(fse, startDate, false), firstDayOfWeek)
            };
        }

        public WeeklyDataViewModel CalculateWeeklyTrend(List<SummaryDailyVM> data, DateTime startd, DayOfWeek firstDayOfWeek, FinancialYearVM fse, CompanySetting companySetting)
        {
            return CalculateWeeklyTrend(data, startd, firstDayOfWeek, fse, false);
        }

        /// <summary>Months of startDate's calendar year and of the year before.</summary>
        public MonthlyDataViewModel CalculateMonthlyTrend(List<SummaryDailyVM> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse)
        {
            Func<int, List<MonthlyData>> months = year => InRange(data, new DateTime(year, 1, 1), new DateTime(year + 1, 1, 1), false)
                .GroupBy(g => Utility.ConvertToDateTime(g.Date).Month)
                .OrderBy(g => g.Key)
                .Select(g => ToPeriod(Figures(g), new MonthlyData { Month = Utility.ConvertToDateTime(g.First().Date).ToString("MMM") }))
                .ToList();
            return new MonthlyDataViewModel { ThisYear = months(startDate.Year), LastYear = months(startDate.Year - 1) };
        }

        public MonthlyDataViewModel CalculateMonthlyTrend(List<SummaryDailyVM> data, DateTime startDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse, CompanySetting companySetting)
        {
            return CalculateMonthlyTrend(data, startDate, firstDayOfWeek, fse);
        }

        private static FinancialStartEnd FinancialYear(FinancialYearVM fse, DateTime startDate, bool thisYear)
        {
            var year = fse == null ? null : (thisYear ? fse.ThisYear : fse.LastYear);
            int calendarYear = thisYear ? startDate.Year : startDate.Year - 1;
            return year ?? new FinancialStartEnd { FinancialStartDate = new DateTime(calendarYear, 1, 1), FinancialEndDate = new DateTime(calendarYear, 12, 31) };
        }

        private static List<WeeklyData> Weeks(List<SummaryDailyVM> data, FinancialStartEnd year, DayOfWeek firstDayOfWeek)
        {
            return InRange(data, year.FinancialStartDate.Date, year.FinancialEndDate.Date.AddDays(1), false)
                .GroupBy(g => Utility.GetWeekCount(Utility.ConvertToDateTime(g.Date), year.FinancialStartDate.Month, year.FinancialStartDate.Day, firstDayOfWeek))
                .OrderBy(g => g.Key)
                .Select(g =>
                {
                    var week = ToPeriod(Figures(g), new WeeklyData { Week = g.Key });
                    week.Date = Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime(g.First().Date), firstDayOfWeek);
                    week.WeekString = week.Date.Year + " " + g.Key;
                    return week;
                })
                .ToList();
        }

        /// <summary>One row per calendar day with data, from 'from' up to 'to' (to included or not).</summary>
        private static List<DailyData> Days(List<SummaryDailyVM> data, DateTime from, DateTime to, bool toIncluded = false)
        {
            return InRange(data, from, to, toIncluded)
                .GroupBy(g => Utility.ConvertToDateTime(g.Date).Date)
                .OrderBy(g => g.Key)
                .Select(g =>
                {
                    var day = Figures(g);
                    day.DateTime = g.Key;
                    day.Date = g.Key.ToString("dd MMM");
                    day.DayOfWeek = g.Key.DayOfWeek.ToString();
                    return day;
                })
                .ToList();
        }

        private static IEnumerable<SummaryDailyVM> InRange(List<SummaryDailyVM> data, DateTime from, DateTime to, bool toIncluded)
        {
            long start = Utility.ConvertToTimestamp(from);
            long end = Utility.ConvertToTimestamp(to);
            return (data ?? new List<SummaryDailyVM>()).Where(d => d.Date >= start && (toIncluded ? d.Date <= end : d.Date < end)).OrderBy(o => o.Date);
        }

        private static DailyData Figures(IEnumerable<SummaryDailyVM> rows)
        {
            var c = rows.ToList();
            var first = c.First();
            int valueIn = c.Sum(s => s.ValueIn);
            int outside = c.Sum(s => s.OutsideTraffic);
            double customers = c.Sum(s => s.NewCustomer) + c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer);
            Func<double, int> share = part => outside > 0 && customers > 0 ? (int)(part / customers * valueIn) : 0;
            int transactions = c.Sum(s => s.TransactionCount);
            double sales = c.Sum(s => s.SalesAmount);
            return new DailyData
            {
                Timestamp = first.Date,
                DateTime = Utility.ConvertToDateTime(first.Date),
                Date = Utility.ConvertToDateTime(first.Date).ToString("dd MMM"),
                BranchId = first.BranchId,
                BranchCode = first.BranchCode,
                BranchName = first.BranchName,
                CameraId = first.CameraId,
                CameraName = first.CameraName,
                Count = c.Count,
                ValueIn = valueIn,
                ValueOut = c.Sum(s => s.ValueOut),
                OutsideTraffic = outside,
                TurnInRate = valueIn + outside == 0 ? 0 : Math.Round(valueIn * 100.0 / (valueIn + outside), 2),
                FifteenMinWifiCount = c.Sum(s => s.FifteenMinWifiCount),
                ThirteenMinWifiCount = c.Sum(s => s.ThirteenMinWifiCount),
                OverWifiCount = c.Sum(s => s.OverWifiCount),
                LessThan15mins = c.Sum(s => s.LessThan15mins),
                Between15Till30mins = c.Sum(s => s.Between15Till30mins),
                LargerThan30mins = c.Sum(s => s.LargerThan30mins),
                SubTotal = valueIn,
                NewCustomer = share(c.Sum(s => s.NewCustomer)),
                WeeklyCustomer = share(c.Sum(s => s.WeeklyCustomer)),
                MonthlyCustomer = share(c.Sum(s => s.MonthlyCustomer)),
                ReturningRate = customers > 0 ? Math.Round((c.Sum(s => s.WeeklyCustomer) + c.Sum(s => s.MonthlyCustomer)) * 100.0 / customers, 2) : 0,
                AverageVisitDuration = c.Any(s => s.AverageVisitDuration > 0) ? c.Where(s => s.AverageVisitDuration > 0).Average(s => s.AverageVisitDuration) : 0,
                TransactionCount = transactions,
                SalesAmount = sales,
                AverageAmount = transactions == 0 ? 0 : sales / transactions,
                SalesConversion = valueIn == 0 ? 0 : Math.Round(transactions * 100.0 / valueIn, 2)
            };
        }

        private static T ToPeriod<T>(DailyData d, T m) where T : DataModel
        {
            m.Timestamp = d.Timestamp;
            m.Date = d.DateTime;
            m.BranchId = d.BranchId;
            m.BranchCode = d.BranchCode;
            m.BranchName = d.BranchName;
            m.ValueIn = d.ValueIn;
            m.ValueOut = d.ValueOut;
            m.OutsideTraffic = d.OutsideTraffic;
            m.TurnInRate = d.TurnInRate;
            m.FifteenMinWifiCount = d.FifteenMinWifiCount;
            m.ThirteenMinWifiCount = d.ThirteenMinWifiCount;
            m.OverWifiCount = d.OverWifiCount;
            m.LessThan15mins = d.LessThan15mins;
            m.Between15Till30mins = d.Between15Till30mins;
            m.LargerThan30mins = d.LargerThan30mins;
            m.SubTotal = d.SubTotal;
            m.NewCustomer = d.NewCustomer;
            m.WeeklyCustomer = d.WeeklyCustomer;
            m.MonthlyCustomer = d.MonthlyCustomer;
            m.ReturningRate = d.ReturningRate;
            m.AverageVisitDuration = d.AverageVisitDuration;
            m.TransactionCount = d.TransactionCount;
            m.SalesAmount = d.SalesAmount;
            m.AverageAmount = d.AverageAmount;
            m.SalesConversion = d.SalesConversion;
            m.CoverageDays = d.Count;
            return m;
        }
    }
}
