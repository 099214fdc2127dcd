/*
 * Builds a LastFourWeeksDailyDataViewModel of ValueIn/ValueOut totals from daily summary rows for
 * several time windows, all ending at thisMonday. It cuts the rows into five consecutive seven-day
 * windows before thisMonday, a 28-day span, a year-to-date span and a month-to-date span. A window
 * with no rows gets one zero row per branch. Each set is then grouped by day, by branch and day,
 * or by branch and financial week number, and summed into DailyData or WeeklyData lists. Financial
 * week numbers depend on whether a date falls inside fse.LastYear's financial range, so fse must
 * carry both LastYear and ThisYear dates.
 */
namespace TormeTo.Services.SingularService
{
    using System.Collections.Generic;
    using System.Linq;
    using TormeTo.Models;
    using TormeTo.ViewModel;
    using TormeTo.Helper;
    using System;

    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {
        public LastFourWeeksDailyDataViewModel StatisticWeekly(List<SummaryDailyVM> data, DateTime thisMonday, DateTime today, DateTime selectStartDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse, Company company, List<FFBranch> branchList, CompanySetting companySetting)
        {
            DateTime firstDayOfThisYear = new DateTime(thisMonday.Year, 1, 1);
            DateTime firstDayOfThisMonth = new DateTime(thisMonday.Year, thisMonday.Month, 1);
            // Calendar-year start of selectStartDate; it becomes the start of the year-to-date
            // window unless companySetting supplies a financial year start below.
            DateTime firstDayOfSelectedYear = new DateTime(selectStartDate.Year, 1, 1);

            if (companySetting != null)
            {
                // The financial year start on or before selectStartDate, from FinancialWeekDate
                // read in DateFormat order. For example, with "01/04" and "dateFirst", a start of
                // 10 Feb 2024 gives 1 Apr 2023, and with "15/04", 10 Apr 2024 gives 15 Apr 2023.
                firstDayOfSelectedYear = Utility.GetFinancialYearStart(selectStartDate, companySetting);
            }
            // Month-to-date uses the month of selectStartDate, not of thisMonday, so the span is
            // empty when that month begins on or after thisMonday.
            DateTime firstDayOfSelectedMonth = new DateTime(selectStartDate.Year, selectStartDate.Month, 1);

            LastFourWeeksDailyDataViewModel result = new LastFourWeeksDailyDataViewModel();

            // Six boundaries, seven days apart, give five half-open weekly windows ending at
            // thisMonday. For example, with thisMonday = 15 Jan 2024 they are 11 Dec, 18 Dec, 25
            // Dec, 1 Jan, 8 Jan and 15 Jan, so thisWeekFirstDay is 8 Jan and nextWeekFirstDay is
            // thisMonday itself.
            var lastFourWeekFirstDay = Helper.Utility.ConvertToTimestamp(thisMonday.AddDays(-35));
            var lastThreeWeekFirstDay = Helper.Utility.ConvertToTimestamp(thisMonday.AddDays(-28));
            var lastTwoWeekFirstDay = Helper.Utility.ConvertToTimestamp(thisMonday.AddDays(-21));
            var lastWeekFirstDay = Helper.Utility.ConvertToTimestamp(thisMonday.AddDays(-14));
            var thisWeekFirstDay = Helper.Utility.ConvertToTimestamp(thisMonday.AddDays(-7));
            var nextWeekFirstDay = Helper.Utility.ConvertToTimestamp(thisMonday);

            // Year-to-date and month-to-date spans both end at thisMonday, exclusive, matching the
            // end of the weekly windows.
            var thisYearFirstDay = Helper.Utility.ConvertToTimestamp(firstDayOfSelectedYear);
            var thisYearLastDay = Helper.Utility.ConvertToTimestamp(thisMonday);
            var thisMonthFirstDay = Helper.Utility.ConvertToTimestamp(firstDayOfSelectedMonth);
            var thisMonthLastDay = Helper.Utility.ConvertToTimestamp(thisMonday);
            long todayTime = Helper.Utility.ConvertToTimestamp(today);

            // Each filter is half-open, start inclusive and end exclusive, so a row stamped
            // exactly on a boundary lands in the later window only. A row at or after thisMonday
            // falls in none of them.
            var thisWeekData = data.Where(d => (d.Date >= thisWeekFirstDay && d.Date < nextWeekFirstDay)).ToList();
            var lastWeekData = data.Where(d => (d.Date >= lastWeekFirstDay && d.Date < thisWeekFirstDay)).ToList();
            var lastTwoWeekData = data.Where(d => (d.Date >= lastTwoWeekFirstDay && d.Date < lastWeekFirstDay)).ToList();
            var lastThreeWeekData = data.Where(d => (d.Date >= lastThreeWeekFirstDay && d.Date < lastTwoWeekFirstDay)).ToList();
            var lastFourWeekData = data.Where(d => (d.Date >= lastFourWeekFirstDay && d.Date < lastThreeWeekFirstDay)).ToList();

            // Covers the last four weekly windows, 28 days from thisMonday minus 28. It reads
            // straight from data, so the zero rows added below never reach it.
            var thisMonthData = data.Where(d => (d.Date >= lastThreeWeekFirstDay && d.Date < nextWeekFirstDay));
            // Counts are taken before any zero rows are added. Each later check therefore tests
            // whether real data exists for that window.
            var dataCount = lastFourWeekData.Count();
            var lastThreeWeekCount = lastThreeWeekData.Count();
            var lastTwoWeekCount = lastTwoWeekData.Count();
            var lastWeekCount = lastWeekData.Count();
            var thisWeekCount = thisWeekData.Count();

            // For cater branch that doesnt get opened or starting entering data recently
            if (dataCount == 0)
            {
                // Replaces the empty window with one zero-valued row per branch, dated at the
                // window's first day, so the grouped outputs still list every branch. Only ValueIn
                // is set to zero. ValueOut and OutsideTraffic keep whatever SummaryDailyVM
                // defaults to. An empty branchList leaves the window empty.
                lastFourWeekData = new List<SummaryDailyVM>();
                foreach (var b in branchList)
                {
                    var d = new SummaryDailyVM();
                    d.Date = Helper.Utility.ConvertToTimestamp(thisMonday.AddDays(-35));
                    d.ValueIn = 0;
                    d.BranchId = b.ID;
                    d.BranchCode = b.BranchCode;
                    d.BranchName = b.BranchName;
                    lastFourWeekData.Add(d);
                }
            }
            if (lastThreeWeekCount == 0)
            {
                // Same zero-row fill for the window starting 28 days before thisMonday.
                lastThreeWeekData = new List<SummaryDailyVM>();
                foreach (var b in branchList)
                {
                    var d = new SummaryDailyVM();
                    d.Date = Helper.Utility.ConvertToTimestamp(thisMonday.AddDays(-28));
                    d.ValueIn = 0;
                    d.BranchId = b.ID;
                    d.BranchCode = b.BranchCode;
                    d.BranchName = b.BranchName;
                    lastThreeWeekData.Add(d);
                }
            }
            if (lastTwoWeekCount == 0)
            {
                // Same zero-row fill for the window starting 21 days before thisMonday.
                lastTwoWeekData = new List<SummaryDailyVM>();
                foreach (var b in branchList)
                {
                    var d = new SummaryDailyVM();
                    d.Date = Helper.Utility.ConvertToTimestamp(thisMonday.AddDays(-21));
                    d.ValueIn = 0;
                    d.BranchId = b.ID;
                    d.BranchCode = b.BranchCode;
                    d.BranchName = b.BranchName;
                    lastTwoWeekData.Add(d);
                }
            }
            if (lastWeekCount == 0)
            {
                // Same zero-row fill for the window starting 14 days before thisMonday.
                lastWeekData = new List<SummaryDailyVM>();
                foreach (var b in branchList)
                {
                    var d = new SummaryDailyVM();
                    d.Date = Helper.Utility.ConvertToTimestamp(thisMonday.AddDays(-14));
                    d.ValueIn = 0;
                    d.BranchId = b.ID;
                    d.BranchCode = b.BranchCode;
                    d.BranchName = b.BranchName;
                    lastWeekData.Add(d);
                }
            }
            if (thisWeekCount == 0)
            {
                // Same zero-row fill for the window starting seven days before thisMonday, the
                // last one before thisMonday.
                thisWeekData = new List<SummaryDailyVM>();
                foreach (var b in branchList)
                {
                    var d = new SummaryDailyVM();
                    d.Date = Helper.Utility.ConvertToTimestamp(thisMonday.AddDays(-7));
                    d.ValueIn = 0;
                    d.BranchId = b.ID;
                    d.BranchCode = b.BranchCode;
                    d.BranchName = b.BranchName;
                    thisWeekData.Add(d);
                }
            }
            // Year-to-date and month-to-date rows are filtered from the original data, so they
            // contain no zero rows. Both are deferred LINQ queries and are evaluated only when
            // grouped below.
            var thisYearData = data.Where(d => (d.Date >= thisYearFirstDay && d.Date < thisYearLastDay));
            var thisMonthWeekData = data.Where(d => (d.Date >= thisMonthFirstDay && d.Date < thisMonthLastDay));

            // These variable names do not match the windows they group. thisWeekDay holds
            // lastTwoWeekData, 21 to 14 days back. lastWeekDay holds thisWeekData, 7 to 0 days
            // back. lastTwoWeekDay holds lastWeekData, 14 to 7 days back. The result properties
            // assigned later do match the windows.
            var thisWeekDay = lastTwoWeekData.GroupBy(d => new { Date = Helper.Utility.ConvertToDateTime(d.Date) });
            var lastWeekDay = thisWeekData.GroupBy(d => new { Date = Helper.Utility.ConvertToDateTime(d.Date) });
            var lastTwoWeekDay = lastWeekData.GroupBy(d => new { Date = Helper.Utility.ConvertToDateTime(d.Date) });
            var thisMonthDay = thisMonthWeekData.GroupBy(d => new { Date = Helper.Utility.ConvertToDateTime(d.Date) });

            // Groups rows by branch and day for the two most recent windows: thisWeekData (7 to 0
            // days back) and lastWeekData (14 to 7 days back).
            var thisWeekBranches = thisWeekData.GroupBy(d => new { d.BranchId, Date = Helper.Utility.ConvertToDateTime(d.Date) });
            var lastTwoWeekBranches = lastWeekData.GroupBy(d => new { d.BranchId, Date = Helper.Utility.ConvertToDateTime(d.Date) });

            // Groups year-to-date rows by financial week number alone, without branch. A date
            // inside fse.LastYear's start and end, both inclusive, is counted from last year's
            // financial start month and day. Any other date is counted from this year's.
            var thisYearWeek = thisYearData.GroupBy(d => new { Date = (Helper.Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });
            // Per-branch, per-day groups across the 28-day span, with real rows only.
            var fourWeeksDay = thisMonthData.GroupBy(d => new { d.BranchId, Date = Helper.Utility.ConvertToDateTime(d.Date) });

            // Per-branch weekly groups for each of the five windows, keyed by branch and the same
            // financial week number rule used for the year-to-date groups.
            var thisWeek = thisWeekData.GroupBy(d => new { d.BranchId, Date = (Helper.Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });
            var lastWeek = lastWeekData.GroupBy(d => new { d.BranchId, Date = (Helper.Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });
            var lastTwoWeek = lastTwoWeekData.GroupBy(d => new { d.BranchId, Date = (Helper.Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });
            var lastThreeWeek = lastThreeWeekData.GroupBy(d => new { d.BranchId, Date = (Helper.Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });
            var lastFourWeek = lastFourWeekData.GroupBy(d => new { d.BranchId, Date = (Helper.Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });

            // Each group is non-empty, so FirstOrDefault returns a row. BranchId and Timestamp are
            // taken from it, and the label is formatted as day and short month, for example "08
            // Jan".
            result.ThisWeekDailyBranches = thisWeekBranches.Select(d => new DailyData()
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime((d.FirstOrDefault().Date)).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
            }).ToList();

            // Per-branch daily totals for the window 14 to 7 days before thisMonday.
            result.LastWeekDailyBranches = lastTwoWeekBranches.Select(d => new DailyData()
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime((d.FirstOrDefault().Date)).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
            }).ToList();

            // Per-branch daily totals over the 28-day span, built only from real rows. Branches
            // with no data in it are absent.
            result.FourWeeksDay = fourWeeksDay.Select(d => new DailyData()
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime((d.FirstOrDefault().Date)).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
            }).ToList();

            // Month-to-date totals per day across all branches, so BranchId is left unset.
            result.ThisMonthDay = thisMonthDay.Select(d => new DailyData()
            {
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime((d.FirstOrDefault().Date)).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
            }).ToList();

            // Week here comes from GetWeekOfYear on the group's first date, not from the financial
            // week number used as the grouping key. Timestamp and Date are that first row's date.
            result.ThisYearWeek = thisYearWeek.Select(d => new WeeklyData()
            {
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime((d.FirstOrDefault().Date)),
                Week = Helper.Utility.GetWeekOfYear(Helper.Utility.ConvertToDateTime((d.FirstOrDefault().Date))),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
            }).ToList();

            // All-branch daily totals for the window 21 to 14 days before thisMonday.
            result.LastTwoWeekDayTotal = thisWeekDay.Select(d => new DailyData()
            {
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime((d.FirstOrDefault().Date)).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();

            // All-branch daily totals for the window 14 to 7 days before thisMonday. BranchId is
            // copied from the first row of each day, even though the sums cover every branch.
            result.LastWeekDayTotal = lastTwoWeekDay.Select(d => new DailyData()
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime((d.FirstOrDefault().Date)).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();

            // All-branch daily totals for the window 7 to 0 days before thisMonday, the most
            // recent week. BranchId again comes only from each day's first row.
            result.ThisWeekDayTotal = lastWeekDay.Select(d => new DailyData()
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime((d.FirstOrDefault().Date)).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();
            // Week is recomputed from the first row with the same financial-range test as the
            // grouping key, so it equals the key's week number.
            result.ThisWeek = thisWeek.Select(d => new WeeklyData()
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime((d.FirstOrDefault().Date)),
                Week = (Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();

            // Per-branch weekly totals for the window 14 to 7 days before thisMonday.
            result.LastWeek = lastWeek.Select(d => new WeeklyData()
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                Week = (Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();

            // Per-branch weekly totals for the window 21 to 14 days before thisMonday.
            result.LastTwoWeek = lastTwoWeek.Select(d => new WeeklyData()
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                Week = (Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();

            // Only this window and the one starting 35 days back also sum OutsideTraffic. The
            // other weekly lists leave it unset.
            result.LastThreeWeek = lastThreeWeek.Select(d => new WeeklyData()
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                Week = (Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
            }).ToList();

            // Per-branch weekly totals for the oldest window, 35 to 28 days before thisMonday,
            // including OutsideTraffic.
            result.LastFourWeek = lastFourWeek.Select(d => new WeeklyData()
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                Week = (Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Helper.Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut),
            }).ToList();

            // Every list property assigned above is materialised with ToList, so no query over
            // data is left pending in the returned model.
            return result;
        }
    }
}
