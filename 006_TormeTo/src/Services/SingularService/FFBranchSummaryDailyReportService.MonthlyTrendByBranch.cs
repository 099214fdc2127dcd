/*
 * Builds one trend row per branch and calendar month from daily branch summaries, for the year of
 * a given start date and, when asked, the year before. Daily records are filtered by calendar-year
 * timestamp bounds and grouped by branch ID and month number. The groups are ordered by a record's
 * timestamp and then by branch, and each group becomes one MonthlyData row. Each row sums traffic,
 * entry, dwell, customer and sales counts and derives rates and splits from those sums. Entries,
 * exits, transactions and sales only count days whose aggregation status is 2.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {

        /// <summary>
        /// Returns a MonthlyDataViewModel whose ThisYear list always holds current-year rows and
        /// whose LastYear list is filled only when twoYearWorth is true. The year is taken from
        /// startDate. siteTags may be null, which gives each row an empty tag list.
        /// </summary>
        public MonthlyDataViewModel CalculateMonthlyTrendByBranch(List<BranchSummaryDailyReportViewModel> branchDailyRawData, DateTime startDate, DayOfWeek firstDayOfWeek,
            FinancialYearVM fse, CompanySetting companySetting, bool twoYearWorth = false, List<SiteTag> siteTags = null)
        {
            // LastYear keeps whatever value the constructor gives it unless the twoYearWorth
            // branch below assigns it.
            MonthlyDataViewModel monthlyData = new MonthlyDataViewModel();
            // Calendar-year defaults, replaced below by the fse financial-year bounds whenever
            // companySetting is non-null.
            DateTime thisYearStartDate = new DateTime(startDate.Year, 1, 1);
            DateTime thisYearEndDate = new DateTime(startDate.Year, 12, 31);

            DateTime lastYearStartDate = new DateTime(startDate.Year - 1, 1, 1);
            DateTime lastYearEndDate = new DateTime(startDate.Year - 1, 12, 31);
            int thisYear = startDate.Year;
            // The FinancialWeekDate string is parsed day-first when DateFormat is "dateFirst" and
            // month-first otherwise. For example, "05/04/2024" is 5 April in the first case and 4
            // May in the second. ParseExact throws FormatException if the string does not match
            // the chosen pattern.
            DateTime startFinancialDate = (companySetting.DateFormat == "dateFirst") ? DateTime.ParseExact(companySetting.FinancialWeekDate, "dd/MM/yyyy", CultureInfo.InvariantCulture) : DateTime.ParseExact(companySetting.FinancialWeekDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
            DateTime financeEndDate = Utility.GetFinancialYearEndDate(startFinancialDate, firstDayOfWeek);
            if (companySetting != null)
            {
                // Swaps in the current and previous financial-year start and end dates supplied by
                // fse.
                thisYearStartDate = fse.ThisYear.FinancialStartDate;
                thisYearEndDate = fse.ThisYear.FinancialEndDate;

                lastYearStartDate = fse.LastYear.FinancialStartDate;
                lastYearEndDate = fse.LastYear.FinancialEndDate;
            }
            var currentYear = startDate.Year;
            // AddYears(-1) handles 29 February: 29 Feb 2024 becomes 28 Feb 2023, so lastYear is
            // 2023.
            var lastYear = startDate.AddYears(-1).Year;
            // The bounds are the first and last calendar day of each year, converted into the same
            // timestamp form as each record's Date. The filters below can then compare the numbers
            // directly.
            var thisYeaStartTimestamp = Utility.ConvertToTimestamp(new DateTime(currentYear, 1, 1));
            var thisYearEndTimestamp = Utility.ConvertToTimestamp(new DateTime(currentYear, 12, 31));
            var LastYearStartTimestamp = Utility.ConvertToTimestamp(new DateTime(lastYear, 1, 1));
            var LastYearEndTimestamp = Utility.ConvertToTimestamp(new DateTime(lastYear, 12, 31));

            // Both previous-year bounds are inclusive. The query is deferred, so it only runs if
            // the twoYearWorth projection enumerates it.
            var filterLastYearDate = branchDailyRawData.Where(d => d.Date >= LastYearStartTimestamp && d.Date <= LastYearEndTimestamp);
            // Only a lower bound is applied here; the upper bound for the current year is added in
            // the grouping query below.
            var filterThisYearDate = branchDailyRawData.Where(d => d.Date >= thisYeaStartTimestamp);

            // Groups are keyed by branch and month number. The earlier filter keeps every group
            // inside one year, so month 1 means January of the previous year only. GroupBy keeps
            // input order inside each group, so ordering uses the timestamp of the group's last
            // input record and then its branch ID. For example, records for branch 7 on 3 Jan and
            // 20 Jan are ordered by the 20 Jan timestamp.
            var groupLastYearDate = filterLastYearDate.Where(w => w.Date >= LastYearStartTimestamp && w.Date <= LastYearEndTimestamp).GroupBy(d => new { d.BranchId, Month = Utility.ConvertToDateTime(d.Date).Month }).OrderBy(o => o.LastOrDefault().Date).ThenBy(o => o.LastOrDefault().BranchId);
            // Same grouping and ordering for the current year, now bounded at 31 December, so
            // records after that day are dropped.
            var filterDatesList1 = filterThisYearDate.Where(w => w.Date >= thisYeaStartTimestamp && w.Date <= thisYearEndTimestamp).GroupBy(d => new { d.BranchId, Month = Utility.ConvertToDateTime(d.Date).Month }).OrderBy(o => o.LastOrDefault().Date).ThenBy(o => o.LastOrDefault().BranchId);

            // A fixed "en" culture makes the "MMM" month label English, such as "Jan", whatever
            // the thread culture is.
            var currentCultureInfo = new CultureInfo("en");
            // The previous-year rows are built only on request. Otherwise the previous-year query
            // is never enumerated.
            if (twoYearWorth)
            {
                // Identity fields, Timestamp, Date and Month come from the group's first record.
                // Dwell splits share out summed ValueIn by wifi counts and truncate each part to
                // an integer. Between15Till30mins uses the share of ThirteenMinWifiCount and
                // LargerThan30mins the share of OverWifiCount, and LessThan15mins takes the
                // remainder. With ValueIn 1000 and wifi counts 50/30/20, that gives 300, 200 and
                // 500. When OutsideTraffic or the wifi total is 0, both shares are 0 and
                // LessThan15mins equals all of ValueIn.
                monthlyData.LastYear = groupLastYearDate.Select(d => new MonthlyData
                {
                    siteTags = (siteTags ?? new List<SiteTag>()).Where(w => w.branchID == d.FirstOrDefault().BranchId).Select(s => s.tagName).OrderBy(name => name).ToList(),
                    BranchName = d.FirstOrDefault().BranchName,
                    Timestamp = d.FirstOrDefault().Date,
                    BranchCode = d.FirstOrDefault().BranchCode,
                    BranchId = d.FirstOrDefault().BranchId,
                    Longitude = d.FirstOrDefault().Longitude,
                    Latitude = d.FirstOrDefault().Latitude,
                    Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                    Month = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("MMM", currentCultureInfo),
                    OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                    ValueIn = d.Sum(v => v.AggregationStatus == 2 ? v.ValueIn : 0),
                    ValueOut = d.Sum(v => v.AggregationStatus == 2 ? v.ValueOut : 0),
                    TurnInRate = d.Sum(v => v.ValueIn) == 0 || d.Sum(v => v.OutsideTraffic) == 0 ? 0 : Math.Round((double)d.Sum(v => v.ValueIn) * 100.0 / ((double)d.Sum(v => v.ValueIn) + (double)d.Sum(v => v.OutsideTraffic)), 2),
                    LessThan15mins = d.Sum(v => v.ValueIn) - ((d.Sum(v => v.OutsideTraffic)) > 0
                      ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) > 0
                        ? (int)(((double)d.Sum(v => v.ThirteenMinWifiCount) * 1.0) / ((double)d.Sum(v => v.FifteenMinWifiCount) + (double)d.Sum(v => v.ThirteenMinWifiCount) +
                            (double)d.Sum(v => v.OverWifiCount)) * (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0) - ((d.Sum(v => v.OutsideTraffic)) > 0
                      ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) > 0
                        ? (int)(((double)d.Sum(v => v.OverWifiCount) * 1.0) / ((double)d.Sum(v => v.FifteenMinWifiCount) + (double)d.Sum(v => v.ThirteenMinWifiCount) +
                            (double)d.Sum(v => v.OverWifiCount)) * (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0),
                    Between15Till30mins = (d.Sum(v => v.OutsideTraffic)) > 0
                      ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) > 0
                        ? (int)(((double)d.Sum(v => v.ThirteenMinWifiCount) * 1.0) / ((double)d.Sum(v => v.FifteenMinWifiCount) + (double)d.Sum(v => v.ThirteenMinWifiCount) +
                            (double)d.Sum(v => v.OverWifiCount)) * (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0,
                    LargerThan30mins = (d.Sum(v => v.OutsideTraffic)) > 0
                      ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) > 0
                        ? (int)(((double)d.Sum(v => v.OverWifiCount) * 1.0) / ((double)d.Sum(v => v.FifteenMinWifiCount) + (double)d.Sum(v => v.ThirteenMinWifiCount) +
                            (double)d.Sum(v => v.OverWifiCount)) * (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0,
                    SubTotal = d.Sum(v => v.ValueIn),
                    NewCustomer = d.Sum(v => v.OutsideTraffic) > 0
                      ? (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer)) > 0
                        ? (int)(((double)d.Sum(v => v.NewCustomer) * 1.0) / ((double)d.Sum(v => v.NewCustomer) + (double)d.Sum(v => v.WeeklyCustomer)) *
                            (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0,
                    WeeklyCustomer = d.Sum(v => v.OutsideTraffic) > 0
                      ? (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer)) > 0
                        ? (int)(((double)d.Sum(v => v.WeeklyCustomer) * 1.0) / ((double)d.Sum(v => v.NewCustomer) + (double)d.Sum(v => v.WeeklyCustomer)) *
                            (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0,
                    ReturningRate = (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer)) > 0
                      ? Math.Round((double)d.Sum(v => v.WeeklyCustomer) * 100.0 / ((double)d.Sum(v => v.WeeklyCustomer) + (double)d.Sum(v => v.NewCustomer)), 2)
                      : 0,
                    AverageVisitDuration = d.Where(v => v.AverageVisitDuration > 0).Count()==0 ? 0 : d.Where(v => v.AverageVisitDuration > 0).Average(v => v.AverageVisitDuration),
                    TransactionCount = d.Sum(v => v.AggregationStatus == 2 ? v.TransactionCount : 0),
                    SalesAmount = d.Sum(v => v.AggregationStatus == 2 ? v.SalesAmount : 0),
                    AverageAmount = d.Sum(v => v.AggregationStatus == 2 ? v.TransactionCount : 0) == 0 ? 0 : d.Sum(v => v.AggregationStatus == 2 ? v.SalesAmount : 0) / d.Sum(v => v.AggregationStatus == 2 ? v.TransactionCount : 0),
                    SalesConversion = d.Sum(v => v.AggregationStatus == 2 ? v.ValueIn : 0) == 0 ? 0 : Math.Round((double)(d.Sum(v => v.AggregationStatus == 2 ? v.TransactionCount : 0) / (double)d.Sum(v => v.AggregationStatus == 2 ? v.ValueIn : 0) * 100.0), 2),
                    CoverageDays = d.Count(c => c.AggregationStatus == 2),

                }).ToList();
            }

            // Current-year rows use the same formulas as the block above. TurnInRate is
            // ValueIn*100/(ValueIn+OutsideTraffic), rounded to 2 places, so 300 and 700 give
            // 30.00. NewCustomer and WeeklyCustomer share out ValueIn by their counts, so 60/40
            // over 1000 gives 600/400, and ReturningRate is 40.00. SubTotal, the splits and
            // TurnInRate sum ValueIn over every day, while the ValueIn field counts only status-2
            // days, so the two can differ. SalesConversion is status-2 transactions/ValueIn*100,
            // so 50 over 400 gives 12.50. AverageVisitDuration averages only the positive daily
            // values. CoverageDays counts the status-2 days.
            monthlyData.ThisYear = filterDatesList1.Select(d => new MonthlyData
            {
                siteTags = (siteTags ?? new List<SiteTag>()).Where(w => w.branchID == d.FirstOrDefault().BranchId).Select(s => s.tagName).OrderBy(name => name).ToList(),
                BranchName = d.FirstOrDefault().BranchName,
                Timestamp = d.FirstOrDefault().Date,
                BranchCode = d.FirstOrDefault().BranchCode,
                BranchId = d.FirstOrDefault().BranchId,
                Longitude = d.FirstOrDefault().Longitude,
                Latitude = d.FirstOrDefault().Latitude,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                Month = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("MMM", currentCultureInfo),
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.AggregationStatus == 2 ? v.ValueIn : 0),
                ValueOut = d.Sum(v => v.AggregationStatus == 2 ? v.ValueOut : 0),
                TurnInRate = d.Sum(v => v.ValueIn) == 0 || d.Sum(v => v.OutsideTraffic) == 0 ? 0 : Math.Round((double)d.Sum(v => v.ValueIn) * 100.0 / ((double)d.Sum(v => v.ValueIn) + (double)d.Sum(v => v.OutsideTraffic)), 2),
                LessThan15mins = d.Sum(v => v.ValueIn) - ((d.Sum(v => v.OutsideTraffic)) > 0
                      ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) > 0
                        ? (int)(((double)d.Sum(v => v.ThirteenMinWifiCount) * 1.0) / ((double)d.Sum(v => v.FifteenMinWifiCount) + (double)d.Sum(v => v.ThirteenMinWifiCount) +
                            (double)d.Sum(v => v.OverWifiCount)) * (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0) - ((d.Sum(v => v.OutsideTraffic)) > 0
                      ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) > 0
                        ? (int)(((double)d.Sum(v => v.OverWifiCount) * 1.0) / ((double)d.Sum(v => v.FifteenMinWifiCount) + (double)d.Sum(v => v.ThirteenMinWifiCount) +
                            (double)d.Sum(v => v.OverWifiCount)) * (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0),
                Between15Till30mins = (d.Sum(v => v.OutsideTraffic)) > 0
                      ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) > 0
                        ? (int)(((double)d.Sum(v => v.ThirteenMinWifiCount) * 1.0) / ((double)d.Sum(v => v.FifteenMinWifiCount) + (double)d.Sum(v => v.ThirteenMinWifiCount) +
                            (double)d.Sum(v => v.OverWifiCount)) * (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0,
                LargerThan30mins = (d.Sum(v => v.OutsideTraffic)) > 0
                      ? (d.Sum(v => v.FifteenMinWifiCount) + d.Sum(v => v.ThirteenMinWifiCount) + d.Sum(v => v.OverWifiCount)) > 0
                        ? (int)(((double)d.Sum(v => v.OverWifiCount) * 1.0) / ((double)d.Sum(v => v.FifteenMinWifiCount) + (double)d.Sum(v => v.ThirteenMinWifiCount) +
                            (double)d.Sum(v => v.OverWifiCount)) * (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0,
                SubTotal = d.Sum(v => v.ValueIn),
                NewCustomer = d.Sum(v => v.OutsideTraffic) > 0
                      ? (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer)) > 0
                        ? (int)(((double)d.Sum(v => v.NewCustomer) * 1.0) / ((double)d.Sum(v => v.NewCustomer) + (double)d.Sum(v => v.WeeklyCustomer)) *
                            (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0,
                WeeklyCustomer = d.Sum(v => v.OutsideTraffic) > 0
                      ? (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer)) > 0
                        ? (int)(((double)d.Sum(v => v.WeeklyCustomer) * 1.0) / ((double)d.Sum(v => v.NewCustomer) + (double)d.Sum(v => v.WeeklyCustomer)) *
                            (d.Sum(v => v.ValueIn)))
                        : 0
                      : 0,
                ReturningRate = (d.Sum(v => v.NewCustomer) + d.Sum(v => v.WeeklyCustomer)) > 0
                      ? Math.Round((double)d.Sum(v => v.WeeklyCustomer) * 100.0 / ((double)d.Sum(v => v.WeeklyCustomer) + (double)d.Sum(v => v.NewCustomer)), 2)
                      : 0,
                AverageVisitDuration = d.Where(v => v.AverageVisitDuration > 0).Count()==0 ? 0 : d.Where(v => v.AverageVisitDuration > 0).Average(v => v.AverageVisitDuration),
                TransactionCount = d.Sum(v => v.AggregationStatus == 2 ? v.TransactionCount : 0),
                SalesAmount = d.Sum(v => v.AggregationStatus == 2 ? v.SalesAmount : 0),
                AverageAmount = d.Sum(v => v.AggregationStatus == 2 ? v.TransactionCount : 0) == 0 ? 0 : d.Sum(v => v.AggregationStatus == 2 ? v.SalesAmount : 0) / d.Sum(v => v.AggregationStatus == 2 ? v.TransactionCount : 0),
                SalesConversion = d.Sum(v => v.AggregationStatus == 2 ? v.ValueIn : 0) == 0 ? 0 : Math.Round((double)(d.Sum(v => v.AggregationStatus == 2 ? v.TransactionCount : 0) / (double)d.Sum(v => v.AggregationStatus == 2 ? v.ValueIn : 0) * 100.0), 2),
                CoverageDays = d.Count(c => c.AggregationStatus == 2),
            }
            ).ToList();
            // The lists are already materialised by ToList, so the caller gets fixed rows rather
            // than deferred queries.
            return monthlyData;

        }

    }
}
