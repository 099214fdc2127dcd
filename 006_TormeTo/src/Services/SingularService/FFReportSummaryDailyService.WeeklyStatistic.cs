/*
 * Turns a list of per-branch daily count rows into the series of a
 * LastFourWeeksDailyDataViewModel: five consecutive seven-day windows ending at thisMonday, a
 * month range, and a financial-year range. Window and range bounds are built with
 * Utility.ConvertToTimestamp and compared with each row's numeric Date. A window with no rows gets
 * one zero-ValueIn row per branch of the current company. Rows are then grouped by day, by branch
 * and day, or by branch and financial week, and each group is summed into DailyData or WeeklyData.
 * Company, setting and branch lookups go through the class's repositories, keyed by
 * MyHelper.CompanyCode.
 */
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using TormeTo.Services.SingularService;
using TormeTo.Infrastructure;
using TormeTo.Helper;
using TormeTo.Models;
using System.Linq.Expressions;
using Telerik.Reporting;
using AutoMapper;

namespace TormeTo.Services.SingularService
{
    public partial class FFReportSummaryDailyService : IFFReportSummaryDailyService
    {
        /// <summary>
        /// thisMonday is the exclusive end of all five windows, the year range and the month range.
        /// selectStartDate picks the financial-year start and the month start. fse supplies the
        /// LastYear and ThisYear start and end dates, which decide how a row's week number is
        /// counted.
        /// </summary>
        public LastFourWeeksDailyDataViewModel StatisticWeekly(List<SummaryDailyVM> data, DateTime thisMonday, DateTime today, DateTime selectStartDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse)
        {
            var first = new DateTime(thisMonday.Year, 1, 1);
            var firstMonth = new DateTime(thisMonday.Year, thisMonday.Month, 1);

            // Default year start is 1 January of selectStartDate's year; it holds only when the
            // company has no setting row.
            var last = new DateTime(selectStartDate.Year, 1, 1);

            // The company is found by the code in MyHelper.CompanyCode, and its ID keys the
            // settings lookup below.
            var ex = companyRepository.Get(w => w.CompanyCode == MyHelper.CompanyCode);
            var companyID = ex.ID;
            var companySetting = companySettingRepository.Get(w => w.CompanyId == companyID);

            if (companySetting != null)
            {
                // The financial year start on or before selectStartDate, from FinancialWeekDate
                // read in DateFormat order. For example, "01/07" with "dateFirst" and a 15 Mar 2024
                // selection starts the year at 1 Jul 2023.
                last = Utility.GetFinancialYearStart(selectStartDate, companySetting);
            }

            // Start of the month range, e.g. a 15 Mar 2024 selection gives 1 Mar 2024; because the
            // range ends at thisMonday, it is empty whenever thisMonday is on or before that day.
            var lastMonth = new DateTime(selectStartDate.Year, selectStartDate.Month, 1);

            var summary = new LastFourWeeksDailyDataViewModel();
            // Bounds step back seven days at a time from thisMonday. For thisMonday 18 Mar 2024
            // they are 12 Feb, 19 Feb, 26 Feb, 4 Mar, 11 Mar and 18 Mar, so the "this week" window
            // is 11 Mar to 17 Mar.
            var lastFourWeekFirstDay = Utility.ConvertToTimestamp(thisMonday.AddDays(-35));
            var lastThreeWeekFirstDay = Utility.ConvertToTimestamp(thisMonday.AddDays(-28));
            var lastTwoWeekFirstDay = Utility.ConvertToTimestamp(thisMonday.AddDays(-21));
            var lastWeekFirstDay = Utility.ConvertToTimestamp(thisMonday.AddDays(-14));
            var thisWeekFirstDay = Utility.ConvertToTimestamp(thisMonday.AddDays(-7));
            var nextWeekFirstDay = Utility.ConvertToTimestamp(thisMonday);
            // The year range runs from the financial-year start (or 1 January) up to but not
            // including thisMonday.
            var thisYearFirstDay = Utility.ConvertToTimestamp(last);
            var thisYearLastDay = Utility.ConvertToTimestamp(thisMonday);
            var thisMonthFirstDay = Utility.ConvertToTimestamp(lastMonth);
            var thisMonthLastDay = Utility.ConvertToTimestamp(thisMonday);

            var todayUnix = Utility.ConvertToTimestamp(today);

            // Each window is half-open (start inclusive, end exclusive), so a row stamped exactly
            // on a boundary falls into exactly one window.
            var thisWeekData = data.Where(d => d.Date >= thisWeekFirstDay && d.Date < nextWeekFirstDay).ToList();
            var lastWeekData = data.Where(d => d.Date >= lastWeekFirstDay && d.Date < thisWeekFirstDay).ToList();
            var lastTwoWeekData = data.Where(d => d.Date >= lastTwoWeekFirstDay && d.Date < lastWeekFirstDay).ToList();
            var lastThreeWeekData = data.Where(d => d.Date >= lastThreeWeekFirstDay && d.Date < lastTwoWeekFirstDay).ToList();
            var lastFourWeekData = data.Where(d => d.Date >= lastFourWeekFirstDay && d.Date < lastThreeWeekFirstDay).ToList();

            // Deferred query over the raw input covering the 28 days from thisMonday minus 28 up
            // to thisMonday; it never sees the padding rows added below.
            var lastThreeDayData = data.Where(d => d.Date >= lastThreeWeekFirstDay && d.Date < nextWeekFirstDay);

            // Counts are taken from the filtered lists before any padding, and each one decides
            // whether its window is padded.
            var lastFourWeekDataCount = lastFourWeekData.Count();
            var lastThreeWeekDataCount = lastThreeWeekData.Count();
            var lastTwoWeekDataCount = lastTwoWeekData.Count();
            var lastWeekDataCount = lastWeekData.Count();
            var thisWeekDataCount = thisWeekData.Count();

            // The branch list is the source of the padding rows, one per branch.
            var company = companyRepository.Get(w => w.CompanyCode == MyHelper.CompanyCode);
            var branches = ffBranchRepository.GetMany(w => w.CompanyId == company.ID);

            // An empty window is replaced by one row per branch dated at the window's first day
            // with ValueIn 0, so the per-branch groupings still give each branch an entry for that
            // week.
            if (lastFourWeekDataCount == 0)
            {
                var tempData = new List<SummaryDailyVM>();
                foreach (var branch in branches)
                {
                    var temp = new SummaryDailyVM();
                    temp.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-35));
                    temp.ValueIn = 0;
                    temp.BranchId = branch.ID;
                    temp.BranchCode = branch.BranchCode;
                    temp.BranchName = branch.BranchName;
                    tempData.Add(temp);
                }
                lastFourWeekData = tempData;
            }
            // Same padding for the window starting 28 days before thisMonday.
            if (lastThreeWeekDataCount == 0)
            {
                var tempData = new List<SummaryDailyVM>();
                foreach (var branch in branches)
                {
                    var temp = new SummaryDailyVM();
                    temp.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-28));
                    temp.ValueIn = 0;
                    temp.BranchId = branch.ID;
                    temp.BranchCode = branch.BranchCode;
                    temp.BranchName = branch.BranchName;
                    tempData.Add(temp);
                }
                lastThreeWeekData = tempData;
            }
            // Same padding for the window starting 21 days before thisMonday.
            if (lastTwoWeekDataCount == 0)
            {
                var tempData = new List<SummaryDailyVM>();
                foreach (var branch in branches)
                {
                    var temp = new SummaryDailyVM();
                    temp.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-21));
                    temp.ValueIn = 0;
                    temp.BranchId = branch.ID;
                    temp.BranchCode = branch.BranchCode;
                    temp.BranchName = branch.BranchName;
                    tempData.Add(temp);
                }
                lastTwoWeekData = tempData;
            }
            // Same padding for the window starting 14 days before thisMonday.
            if (lastWeekDataCount == 0)
            {
                var tempData = new List<SummaryDailyVM>();
                foreach (var branch in branches)
                {
                    var temp = new SummaryDailyVM();
                    temp.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-14));
                    temp.ValueIn = 0;
                    temp.BranchId = branch.ID;
                    temp.BranchCode = branch.BranchCode;
                    temp.BranchName = branch.BranchName;
                    tempData.Add(temp);
                }
                lastWeekData = tempData;
            }
            // Same padding for the window starting 7 days before thisMonday.
            if (thisWeekDataCount == 0)
            {
                var tempData = new List<SummaryDailyVM>();
                foreach (var branch in branches)
                {
                    var temp = new SummaryDailyVM();
                    temp.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-7));
                    temp.ValueIn = 0;
                    temp.BranchId = branch.ID;
                    temp.BranchCode = branch.BranchCode;
                    temp.BranchName = branch.BranchName;
                    tempData.Add(temp);
                }
                thisWeekData = tempData;
            }
            
            // Year and month rows come from the raw input, not the padded lists, so with empty
            // input ThisYearWeek and ThisMonthDay stay empty while the weekly lists still hold
            // zero rows.
            var thisYearData = data.Where(d => d.Date >= thisYearFirstDay && d.Date < thisYearLastDay);
            var thisMonthData = data.Where(d => d.Date >= thisMonthFirstDay && d.Date < thisMonthLastDay);

            // Day groups mix all branches; rows share a group when their Date converts to the same
            // DateTime value.
            var thisWeekGroup = thisWeekData.GroupBy(d => new { Date = Utility.ConvertToDateTime(d.Date) });
            var lastWeekGroup = lastWeekData.GroupBy(d => new { Date = Utility.ConvertToDateTime(d.Date) });
            var lastTwoWeekGroup = lastTwoWeekData.GroupBy(d => new { Date = Utility.ConvertToDateTime(d.Date) });
            var thisMonthDayGroup = thisMonthData.GroupBy(d => new { Date = Utility.ConvertToDateTime(d.Date) });

            // Keys pair the branch with the converted date, giving one group per branch per day.
            var lastWeekBranchGroup = lastWeekData.GroupBy(d => new { BranchId = d.BranchId, Date = Utility.ConvertToDateTime(d.Date) });
            var thisWeekBranchGroup = thisWeekData.GroupBy(d => new { BranchId = d.BranchId, Date = Utility.ConvertToDateTime(d.Date) });
            // A row dated inside LastYear's inclusive start-to-end range is numbered with
            // GetWeekCount from LastYear's start month and day; any other row uses ThisYear's
            // start month and day. Both pass firstDayOfWeek.
            var thisYearWeek = thisYearData.GroupBy(d => fse.LastYear.FinancialStartDate <= Utility.ConvertToDateTime(d.Date) && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek));

            // Per-branch, per-day groups over the 28-day query above, feeding FourWeeksDay.
            var lastThreeDayWeekBranchGroup = lastThreeDayData.GroupBy(d => new { BranchId = d.BranchId, Date = Utility.ConvertToDateTime(d.Date) });

            // Per-branch weekly keys use the same financial-week rule. If GetWeekCount gives
            // different numbers to days in one seven-day window, that branch gets more than one
            // entry for the window.
            var thisWeekBranch = thisWeekData.GroupBy(d => new { BranchId = d.BranchId, Week = fse.LastYear.FinancialStartDate <= Utility.ConvertToDateTime(d.Date) && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });

            var lastWeekBranch = lastWeekData.GroupBy(d => new { BranchId = d.BranchId, Week = fse.LastYear.FinancialStartDate <= Utility.ConvertToDateTime(d.Date) && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });

            var lastTwoWeekBranch = lastTwoWeekData.GroupBy(d => new { BranchId = d.BranchId, Week = fse.LastYear.FinancialStartDate <= Utility.ConvertToDateTime(d.Date) && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });

            var lastThreeWeekBranch = lastThreeWeekData.GroupBy(d => new { BranchId = d.BranchId, Week = fse.LastYear.FinancialStartDate <= Utility.ConvertToDateTime(d.Date) && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });

            // Oldest window, grouped like the others; its projection also sums OutsideTraffic.
            var lastFourWeekBranch = lastFourWeekData.GroupBy(d => new { BranchId = d.BranchId, Week = fse.LastYear.FinancialStartDate <= Utility.ConvertToDateTime(d.Date) && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) });


            // Each group has at least one row, so FirstOrDefault returns a row; its Date becomes
            // Timestamp and its "dd MMM" text, e.g. "11 Mar". Entries follow the order in which
            // their keys first appear in the rows.
            summary.ThisWeekDailyBranches = thisWeekBranchGroup.Select(d => new DailyData
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn), ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();
            summary.LastWeekDailyBranches = lastWeekBranchGroup.Select(d => new DailyData
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();
            // FourWeeksDay is built from the 28-day per-branch day groups.
            summary.FourWeeksDay = lastThreeDayWeekBranchGroup.Select(d => new DailyData
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();
            // Month day totals carry no BranchId since each group spans all branches.
            summary.ThisMonthDay = thisMonthDayGroup.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Date,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();
            // The group key is the financial week, but Week here comes from GetWeekOfYear on the
            // group's first row; Timestamp and Date are that first row's, in input order.
            summary.ThisYearWeek = thisYearWeek.Select(d => new WeeklyData { Timestamp = d.FirstOrDefault().Date, Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date), Week = Utility.GetWeekOfYear(Utility.ConvertToDateTime(d.FirstOrDefault().Date)), ValueIn = d.Sum(v => v.ValueIn), ValueOut = d.Sum(v => v.ValueOut) }).ToList();

            // Two-weeks-back day totals also leave BranchId unset.
            summary.LastTwoWeekDayTotal = lastTwoWeekGroup.Select(d => new DailyData
            {
                Timestamp = d.FirstOrDefault().Date,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();
            summary.LastWeekDayTotal = lastWeekGroup.Select(d => new DailyData { 
                BranchId = d.FirstOrDefault().BranchId, 
                Timestamp = d.FirstOrDefault().Date, 
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"), 
                ValueIn = d.Sum(v => v.ValueIn), 
                ValueOut = d.Sum(v => v.ValueOut) }).ToList();
            summary.ThisWeekDayTotal = thisWeekGroup.Select(d => new DailyData
            {
                BranchId = d.FirstOrDefault().BranchId,
                Timestamp = d.FirstOrDefault().Date,
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                ValueIn = d.Sum(v => v.ValueIn),
                ValueOut = d.Sum(v => v.ValueOut)
            }).ToList();
            // Week repeats the key's financial-week rule on the group's first row, so it equals
            // the group key.
            summary.ThisWeek = thisWeekBranch.Select(d => new WeeklyData { 
                BranchId = d.FirstOrDefault().BranchId, 
                Timestamp = d.FirstOrDefault().Date, 
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date), 
                Week = Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate ? 
                Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek), 
                ValueIn = d.Sum(v => v.ValueIn), ValueOut = d.Sum(v => v.ValueOut) }).ToList();
            summary.LastWeek = lastWeekBranch.Select(d => new WeeklyData { 
                BranchId = d.FirstOrDefault().BranchId, 
                Timestamp = d.FirstOrDefault().Date, 
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date), 
                Week = Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate ? 
                Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek), 
                ValueIn = d.Sum(v => v.ValueIn), ValueOut = d.Sum(v => v.ValueOut) }).ToList();
            summary.LastTwoWeek = lastTwoWeekBranch.Select(d => new WeeklyData { 
                BranchId = d.FirstOrDefault().BranchId, 
                Timestamp = d.FirstOrDefault().Date, 
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date), 
                Week = Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate ? 
                Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek), 
                ValueIn = d.Sum(v => v.ValueIn), ValueOut = d.Sum(v => v.ValueOut) }).ToList();
            // This and the four-weeks-back projection are the only weekly series that also sum
            // OutsideTraffic.
            summary.LastThreeWeek = lastThreeWeekBranch.Select(d => new WeeklyData { 
                BranchId = d.FirstOrDefault().BranchId, 
                Timestamp = d.FirstOrDefault().Date, 
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date), 
                Week = Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate ? 
                Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek), 
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn), 
                ValueOut = d.Sum(v => v.ValueOut) }).ToList();
            summary.LastFourWeek = lastFourWeekBranch.Select(d => new WeeklyData { 
                BranchId = d.FirstOrDefault().BranchId, 
                Timestamp = d.FirstOrDefault().Date, 
                Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date), 
                Week = Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate ? 
                Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek), 
                OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                ValueIn = d.Sum(v => v.ValueIn), 
                ValueOut = d.Sum(v => v.ValueOut) }).ToList();

            // summaryModel points to the same object as summary, so the changes below reach the
            // returned model.
            var summaryModel = summary;
            // The counters of the input rows are looked up. When not all of them are wifi
            // counters, counts are returned as computed.
            var cameraIds = data.Select(d => d.CameraId).Distinct().ToList();
            // With empty input there are no camera ids, and the counts stay as computed.
            if (cameraIds.Count > 0)
            {
                // Only when every distinct camera id passes IsWifiCamera is ValueIn set to 0 on
                // all thirteen lists; ValueOut and OutsideTraffic are kept.
                if (cameraIds.All(IsWifiCamera))
                {
                    // ToList forces the deferred Select so its assignment runs on each element;
                    // the new list it builds is discarded.
                    summaryModel.ThisWeekDailyBranches.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.LastWeekDailyBranches.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.FourWeeksDay.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.ThisYearWeek.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.ThisMonthDay.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.LastTwoWeekDayTotal.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.LastWeekDayTotal.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.ThisWeekDayTotal.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.ThisWeek.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.LastWeek.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.LastTwoWeek.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.LastThreeWeek.Select(c => { c.ValueIn = 0; return c; }).ToList();
                    summaryModel.LastFourWeek.Select(c => { c.ValueIn = 0; return c; }).ToList();
                }
            }
            // Lists hold padding rows for empty windows, and ValueIn is zero throughout when all
            // input cameras are wifi counters.
            return summaryModel;
        }
    }
}
