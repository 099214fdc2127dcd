/*
 * Builds chart rows that pair this year's figures with last year's for monthly, weekly and daily
 * trends, substituting zero wherever either side has no entry for a period. It also totals visitor
 * counts per branch over a seven-day window for map display, and wraps repository reads and bulk
 * writes of daily branch summary records. The Rearrange overloads and CalculateMapData only
 * transform their inputs, apart from one branch location lookup. Bulk insert and update commit
 * through the unit of work straight after the repository call, while BulkMerge does not call
 * BulkCommit itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using TormeTo.Helper;
using TormeTo.Infrastructure;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.ViewModel;

namespace TormeTo.Services.SingularService
{
    public partial class FFBranchSummaryDailyReportService : IFFBranchSummaryDailyReportService
    {
        /// <summary>
        /// Emits one row per distinct month label, taking each month's first entry from each year.
        /// A year with no entry for that month contributes zeros. Only this monthly path rounds
        /// sales conversion and visit duration to two decimals. TransactionCount comes from this
        /// year alone.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> Rearrange(MonthlyDataViewModel monthlyTrendData)
        {
            List<BranchSummaryDailyReportViewModel> returnResult = new List<BranchSummaryDailyReportViewModel>();

            // Union keeps first-seen order and drops duplicates. For example, this year [Jan, Feb]
            // and last year [Jan, Feb, Mar] give [Jan, Feb, Mar]. Labels match by exact,
            // case-sensitive string equality.
            List<string> months = monthlyTrendData.ThisYear.Select(s => s.Month).ToList().Union(monthlyTrendData.LastYear.Select(s => s.Month)).ToList();
            foreach (string month in months)
            {
                MonthlyData thisMd = monthlyTrendData.ThisYear.Find(f => f.Month.Equals(month));
                MonthlyData lastMd = monthlyTrendData.LastYear.Find(f => f.Month.Equals(month));

                returnResult.Add(new BranchSummaryDailyReportViewModel
                {
                    Month = month,
                    ValueIn = thisMd == null ? 0 : thisMd.ValueIn,
                    LastValuein = lastMd == null ? 0 : lastMd.ValueIn,
                    TurnInRate = thisMd == null ? 0 : thisMd.TurnInRate,
                    LastTurnInRate = lastMd == null ? 0 : lastMd.TurnInRate,
                    ReturningRate = thisMd == null ? 0 : thisMd.ReturningRate,
                    LastReturningRate = lastMd == null ? 0 : lastMd.ReturningRate,
                    SalesConversion = thisMd == null ? 0 : Math.Round(thisMd.SalesConversion, 2),
                    LastSalesConversion = lastMd == null ? 0 : Math.Round(lastMd.SalesConversion, 2),
                    AverageVisitDuration = thisMd == null ? 0 : Math.Round(thisMd.AverageVisitDuration, 2),
                    LastAverageVisitDuration = lastMd == null ? 0 : Math.Round(lastMd.AverageVisitDuration, 2),
                    TransactionCount = thisMd == null ? 0 : thisMd.TransactionCount
                });
            }

            return returnResult;
        }

        /// <summary>
        /// Emits exactly one row per week number from 1 to the financial-week count, even when
        /// neither year has data for a week. Week entries numbered above that count are never read.
        /// A week missing from this year gets DateTime.MinValue as its date. The label is the
        /// localized week word, a space, then the number.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> Rearrange(WeeklyDataViewModel weeklyTrendData, DateTime firstDateOfWeek, DayOfWeek firstDayOfWeek)
        {
            List<BranchSummaryDailyReportViewModel> returnResult = new List<BranchSummaryDailyReportViewModel>();

            int nbOfWeeksPerYear = GetWeeksInFinancialWeekYear(firstDateOfWeek, firstDayOfWeek);
            for (int index = 1; index <= nbOfWeeksPerYear; index++)
            {

                WeeklyData thisWd = weeklyTrendData.ThisYear.Find(f => f.Week == index);
                WeeklyData lastWd = weeklyTrendData.LastYear.Find(f => f.Week == index);

                returnResult.Add(new BranchSummaryDailyReportViewModel
                {
                    ValueDateTime = thisWd == null ? DateTime.MinValue : thisWd.Date,
                    Week = Language.Resources.Language.Others_Week + " " + index.ToString(),
                    ValueIn = thisWd == null ? 0 : thisWd.ValueIn,
                    LastValuein = lastWd == null ? 0 : lastWd.ValueIn,
                    SalesConversion = thisWd == null ? 0 : thisWd.SalesConversion,
                    LastSalesConversion = lastWd == null ? 0 : lastWd.SalesConversion,
                    TurnInRate = thisWd == null ? 0 : thisWd.TurnInRate,
                    LastTurnInRate = lastWd == null ? 0 : lastWd.TurnInRate,
                    ReturningRate = thisWd == null ? 0 : thisWd.ReturningRate,
                    LastReturningRate = lastWd == null ? 0 : lastWd.ReturningRate,
                    AverageVisitDuration = thisWd == null ? 0 : thisWd.AverageVisitDuration,
                    LastAverageVisitDuration = lastWd == null ? 0 : lastWd.AverageVisitDuration,
                    TransactionCount = thisWd == null ? 0 : thisWd.TransactionCount,
                    SalesAmount = thisWd == null ? 0 : thisWd.SalesAmount
                });
            }

            return returnResult;
        }

        /// <summary>
        /// Emits a fixed 31-day window ending on lastDateOfWeek. Each day is matched by exact
        /// DateTime equality, so stored dates must carry the same time of day as lastDateOfWeek.
        /// Last year's counterpart is the same calendar day one year earlier, and AddYears maps 29
        /// February to 28 February.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> Rearrange(DailyDataViewModel dailyTrendData, DateTime lastDateOfWeek)
        {
            List<BranchSummaryDailyReportViewModel> returnResult = new List<BranchSummaryDailyReportViewModel>();

            // Starts 30 days back and includes both ends, so lastDateOfWeek 31 March gives 1 to 31
            // March.
            for (DateTime date = lastDateOfWeek.AddDays(-30); date <= lastDateOfWeek; date = date.AddDays(1))
            {
                DailyData thisDt = dailyTrendData.ThisYear.Find(f=> f.DateTime.Equals(date));
                DailyData lastDt = dailyTrendData.LastYear.Find(f => f.DateTime.Equals(date.AddYears(-1)));

                returnResult.Add(new BranchSummaryDailyReportViewModel
                {
                    DayOfWeek = $"{date:ddd, MMM d}",
                    ValueIn = thisDt == null ? 0 : thisDt.ValueIn,
                    LastValuein = lastDt == null ? 0 : lastDt.ValueIn,
                    SalesConversion = thisDt == null ? 0 : thisDt.SalesConversion,
                    LastSalesConversion = lastDt == null ? 0 : lastDt.SalesConversion,
                    TurnInRate = thisDt == null ? 0 : thisDt.TurnInRate,
                    LastTurnInRate = lastDt == null ? 0 : lastDt.TurnInRate,
                    ReturningRate = thisDt == null ? 0 : thisDt.ReturningRate,
                    LastReturningRate = lastDt == null ? 0 : lastDt.ReturningRate,
                    AverageVisitDuration = thisDt == null ? 0 : thisDt.AverageVisitDuration,
                    LastAverageVisitDuration = lastDt == null ? 0 : lastDt.AverageVisitDuration,
                    TransactionCount = thisDt == null ? 0 : thisDt.TransactionCount
                });
            }

            return returnResult;
        }

        /// <summary>
        /// Sums ValueIn per branch over startd through startd plus six days, both bounds compared
        /// with startd's time of day. The inner join drops branches with no location record and
        /// branches with no rows in the window.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> CalculateMapData(List<BranchSummaryDailyReportViewModel> dailyRawData, DateTime startd)
        {
            // Taking each group's first BranchId equals the group key, so this is the list of
            // distinct branch ids.
            List<long> brachIdList = dailyRawData.GroupBy(g => g.BranchId).Select(s => s.FirstOrDefault().BranchId).ToList();

            List<BranchMapDataViewModel> branchMapData = _branchRepository.GetBranchLocationDetails(brachIdList);

            var filterdData = dailyRawData.Where(w => w.ValueDateTime >= startd && w.ValueDateTime <= startd.AddDays(6)).GroupBy(g => g.BranchId);

            IEnumerable<BranchSummaryDailyReportViewModel> finalResult = filterdData.Join(branchMapData, s => s.Key, b => b.BranchId, (s, b) =>
                 new BranchSummaryDailyReportViewModel
                 {
                     BranchId = s.Key,
                     BranchCode = b.BranchCode,
                     BranchName = b.BranchName,
                     ValueIn = s.Sum(g => g.ValueIn),
                     Longitude = b.Longitude,
                     Latitude = b.Latitude
                 });

            return finalResult.ToList();
        }

        /// <summary>
        /// Date is the stored long timestamp, so the caller must pass the same encoding.
        /// </summary>
        public FFBranchSummaryDailyReport GetBranchDailyReportPi(long branchId, long date)
        {
            return _branchSummaryDailyReportRepository.Get(b => (b.BranchId == branchId) && (b.Date == date));
        }

        public void SaveBranchSummaryDailyBulk()
        {
            _unitOfWork.BulkCommit();
        }

        /// <summary>
        /// Returns the week number of 31 December under the current culture's calendar and week
        /// rule, so the result changes with the thread culture.
        /// </summary>
        public static int GetWeeksInYear(int year, DayOfWeek firstDayOfWeek)
        {
            DateTimeFormatInfo dateTimeFormat = DateTimeFormatInfo.CurrentInfo;
            DateTime lastDayOfYear = new DateTime(year, 12, 31);
            Calendar calendar = dateTimeFormat.Calendar;
            return calendar.GetWeekOfYear(lastDayOfYear, dateTimeFormat.CalendarWeekRule, firstDayOfWeek);
        }
        /// <summary>
        /// Measures how many days date lies past firstDayOfWeek, from 0 to 6, and moves date back a
        /// week when that gap is three days or less. With Monday first, a Thursday gives 4 - 1 = 3
        /// and shifts back. A Sunday becomes 0 + 7 = 7, giving 6, so it stays.
        /// </summary>
        public static int GetWeeksInFinancialWeekYear(DateTime date, DayOfWeek firstDayOfWeek)
        {
            // Month and day are read before any shift, so GetWeekCount receives the original month
            // and day alongside the possibly shifted date.
            var currentMonth = date.Month;
            var currentDay = date.Day;
            var inputDayOfWeek = (int)date.DayOfWeek;
            var firstDayOfWeek2 = (int)firstDayOfWeek;
            if (inputDayOfWeek < firstDayOfWeek2)
                inputDayOfWeek += 7;

            if ((inputDayOfWeek - firstDayOfWeek2) <= 3)
            {
                date = date.AddDays(-7);
            }

            return Utility.GetWeekCount(date, currentMonth, currentDay, firstDayOfWeek);
        }

        /// <summary>
        /// Anchors on the latest stored date that is not marked "predict" and returns a 28-day
        /// window from 13 days before to 14 days after it. With a maximum date of 14 June, the
        /// window is 1 to 28 June. A branch with no such rows yields an empty list.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetPredictiveAnalyticsData(long branchId)
        {
            var storedRows = _branchSummaryDailyReportRepository.GetMany(w =>
                w.BranchId == branchId && w.PatchStatus != "predict");
            if (!storedRows.Any())
                return new List<BranchSummaryDailyReportViewModel>();
            DateTime maxDate = Utility.ConvertToDateTime(storedRows.Max(m => m.Date));
            DateTime startDate = maxDate.AddDays(-13);
            DateTime endDate = maxDate.AddDays(14);

            var data = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithSelectedBranch(branchId, startDate, endDate).OrderBy(s => s.Date);
            List<BranchSummaryDailyReportViewModel> result = new List<BranchSummaryDailyReportViewModel>();
            // A count of 28, one row per day, is used as-is. Any other count is rebuilt day by
            // day.
            if (data.Count() == 28)
                result = data.ToList();
            else
            {
                // Rebuilding from year, month and day drops any time of day, so each probe
                // converts a midnight date to a timestamp.
                DateTime date = new DateTime(startDate.Year, startDate.Month, startDate.Day);
                while (date <= endDate)
                {
                    var newdata = data.FirstOrDefault(w => w.Date == Utility.ConvertToTimestamp(date));
                    if (newdata == null)
                    {
                        // Placeholder rows set only Date, ValueIn and SalesTarget, so every other
                        // field keeps its default.
                        result.Add(new BranchSummaryDailyReportViewModel()
                        {
                            Date = Utility.ConvertToTimestamp(date),
                            ValueIn = 0,
                            SalesTarget = 0
                        });
                    }
                    else
                    {
                        result.Add(newdata);
                    }

                    date = date.AddDays(1);
                }
            }

            return result.OrderBy(s => s.Date).ToList();
        }

        /// <summary>
        /// Covers 120 days inclusive, from maxDate minus 119 days through maxDate, sorted by date,
        /// with no gap filling.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> GetDataIntegrityData(long branchId, DateTime maxDate)
        {
            DateTime startDate = maxDate.AddDays(-119);

            var data = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithSelectedBranch(branchId, startDate, maxDate).OrderBy(s => s.Date);

            return data.ToList();
        }

        /// <summary>
        /// Uses the caller's range unchanged and does not fill missing days, unlike
        /// GetPredictiveAnalyticsData.
        /// </summary>
        public List<BranchSummaryDailyReportViewModel> Get14DaysDataIntegrityData(long branchId, DateTime startDate, DateTime endTime)
        {
            var data = _branchSummaryDailyReportRepository.GetBranchSummaryDailyReportWithSelectedBranch(branchId, startDate, endTime).OrderBy(s => s.Date);

            return data.ToList();
        }

        /// <summary>
        /// The normal query is half-open, from startDate inclusive to endDate exclusive. With
        /// isPrediction set, endDate is ignored and every row from startDate on is returned. An
        /// empty branch list matches nothing.
        /// </summary>
        public List<FFBranchSummaryDailyReport> GetBranchSummaryDailyReportList(List<long> branchIDList, long startDate, long endDate, bool isPrediction = false)
        {
            if (isPrediction)
                return _branchSummaryDailyReportRepository.GetMany(b => branchIDList.Contains(b.BranchId)
                                                               && b.Date >= startDate).ToList();
            else
                return _branchSummaryDailyReportRepository.GetMany(b => branchIDList.Contains(b.BranchId)
                                                               && b.Date >= startDate && b.Date < endDate).ToList();
        }

        /// <summary>
        /// Same filter as the non-prediction path, but endDate is inclusive.
        /// </summary>
        public List<FFBranchSummaryDailyReport> GetBranchSummaryDailyReportList1(List<long> branchIDList, long startDate, long endDate)
        {
            return _branchSummaryDailyReportRepository.GetMany(b => branchIDList.Contains(b.BranchId)
                                                           && b.Date >= startDate && b.Date <= endDate).ToList();
        }

        /// <summary>
        /// Commits through SaveBranchSummaryDailyBulk, which makes the same unit-of-work call that
        /// CreateBranchDailyDataBulk makes directly.
        /// </summary>
        public void UpdateBranchDailyDataBulk(List<FFBranchSummaryDailyReport> model)
        {
            _branchSummaryDailyReportRepository.BulkUpdate(model);
            SaveBranchSummaryDailyBulk();
        }

        public void CreateBranchDailyDataBulk(List<FFBranchSummaryDailyReport> model)
        {
            _branchSummaryDailyReportRepository.BulkInsert(model);
            _unitOfWork.BulkCommit();
        }

        public List<FFBranchSummaryDailyReport> GetMany(Expression<Func<FFBranchSummaryDailyReport, bool>> where)
        {
            var data = _branchSummaryDailyReportRepository.GetMany(where);
            return data.ToList();
        }

        /// <summary>
        /// Any exception from the merge becomes a false result instead of propagating, so callers
        /// must check the return value to learn of a failure.
        /// </summary>
        public bool BulkMerge(List<FFBranchSummaryDailyReport> list)
        {
            try
            {
                _branchSummaryDailyReportRepository.BulkMerge(list);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Makes the same unit-of-work commit as SaveBranchSummaryDailyBulk, exposed for callers
        /// that queue repository work themselves.
        /// </summary>
        public void BulkCommit()
        {
            _unitOfWork.BulkCommit();
        }
    }
}
