/*
 * Builds the dashboard view model that sets footfall against sales counts for five seven-day
 * windows before thisMonday, the current month and the financial year. Both input lists are cut
 * into windows by numeric timestamp. A week window with no rows at all is padded with one zero row
 * for each branch of the current company. Each window is then grouped per branch per day, per day
 * across branches, or per branch per financial week. Each footfall group is paired with the sales
 * group that has the same key, which gives it a transaction count and a conversion percentage. A
 * sales group is used up by zeroing its Timestamp or Week, and the updated footfall group objects
 * are what the view model lists hold.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        /// <summary>
        /// Fills a LastFourWeeksDailyDataViewModel in one pass from top to bottom. It holds
        /// per-branch daily rows for the two latest windows and the 28-day span, daily totals
        /// across branches for the month and the three latest windows, financial-week totals for
        /// the year, and per-branch week rows for all five windows. footfallData supplies ValueIn,
        /// ValueOut and OutsideTraffic, and salesData supplies TransactionCount. thisMonday sets
        /// every window edge except the year and month starts, which come from selectStartDate. fse
        /// and firstDayOfWeek feed only the week numbering.
        /// </summary>
        public LastFourWeeksDailyDataViewModel StatisticWeekly(List<SummaryDailyVM> footfallData, List<SummaryDailyVM> salesData, DateTime thisMonday, DateTime today, DateTime selectStartDate, DayOfWeek firstDayOfWeek, FinancialYearVM fse)
        {
            // Without a company setting, the year window starts on 1 January of selectStartDate's
            // year. For 15 Feb 2024 that is 1 Jan 2024.
            DateTime batchStart = new DateTime(selectStartDate.Year, 1, 1);
            // ID of the company whose code is MyHelper.CompanyCode. It selects that company's
            // setting row below.
            var companyID = companyService.GetCompany(MyHelper.CompanyCode).ID;

            // The setting is found by a predicate on CompanyId. A null result keeps the 1 January
            // start.
            var companySetting = companySettingService.GetCompanySetting((x => x.CompanyId == companyID));

            if (companySetting != null)
            {
                // The financial year start on or before selectStartDate, from FinancialWeekDate
                // read in DateFormat order: "dateFirst" reads "dd/MM", anything else "MM/dd". For
                // example, "01/04" with "dateFirst" and a selectStartDate of 15 Feb 2024 gives
                // 1 Apr 2023; with any other format it gives 4 Jan 2024.
                batchStart = Utility.GetFinancialYearStart(selectStartDate, companySetting);
            }


            // First day of selectStartDate's month, which opens the month window; 15 Feb 2024
            // gives 1 Feb 2024. The month window closes at thisMonday, so if thisMonday is on or
            // before this date, the month lists come out empty.
            DateTime ystMonth = new DateTime(selectStartDate.Year, selectStartDate.Month, 1);

            // Result object. Each block below fills one or more of its lists, and nothing else
            // writes to it.
            LastFourWeeksDailyDataViewModel vm = new LastFourWeeksDailyDataViewModel();

            //Date
            var lastFourWeekFirstDay = Utility.ConvertToTimestamp(thisMonday.AddDays(-35));
            // Window edges are numeric timestamps on the same scale as SummaryDailyVM.Date, so
            // rows are compared without converting each one back. Every window is seven days long,
            // and the oldest, lastFourWeekFirstDay, starts 35 days before thisMonday. With
            // thisMonday = 18 Mar 2024 the edges are 12 Feb, 19 Feb, 26 Feb, 4 Mar, 11 Mar and 18
            // Mar, so the window named this week is 11 to 17 Mar.
            var lastThreeWeekFirstDay = Utility.ConvertToTimestamp(thisMonday.AddDays(-28));
            var lastTwoWeekFirstDay = Utility.ConvertToTimestamp(thisMonday.AddDays(-21));
            var lastWeekFirstDay = Utility.ConvertToTimestamp(thisMonday.AddDays(-14));
            var thisWeekFirstDay = Utility.ConvertToTimestamp(thisMonday.AddDays(-7));
            var nextWeekFirstDay = Utility.ConvertToTimestamp(thisMonday);
            // The year and month windows also end at thisMonday, exclusive, so thisMonday itself
            // and later days are outside every window here.
            var thisYearFirstDay = Utility.ConvertToTimestamp(batchStart);
            var thisYearLastDay = Utility.ConvertToTimestamp(thisMonday);
            // The month window starts at ystMonth, so it depends on selectStartDate, while its end
            // depends on thisMonday.
            var thisMonthFirstDay = Utility.ConvertToTimestamp(ystMonth);
            var thisMonthLastDay = Utility.ConvertToTimestamp(thisMonday);

            // Each week filter is half-open, with the start inclusive and the next edge exclusive.
            // A row stamped exactly on an edge therefore lands in the later window only. The five
            // week lists are materialised with ToList because they may be swapped for padded lists
            // further down.
            List<SummaryDailyVM> lastFourWeekFootfallData = footfallData.Where(d => d.Date >= lastFourWeekFirstDay && d.Date < lastThreeWeekFirstDay).ToList();
            List<SummaryDailyVM> lastThreeWeekFootfallData = footfallData.Where(d => d.Date >= lastThreeWeekFirstDay && d.Date < lastTwoWeekFirstDay).ToList();
            List<SummaryDailyVM> lastTwoWeekFootfallData = footfallData.Where(d => d.Date >= lastTwoWeekFirstDay && d.Date < lastWeekFirstDay).ToList();
            List<SummaryDailyVM> lastWeekFootfallData = footfallData.Where(d => d.Date >= lastWeekFirstDay && d.Date < thisWeekFirstDay).ToList();
            List<SummaryDailyVM> thisWeekFootfallData = footfallData.Where(d => d.Date >= thisWeekFirstDay && d.Date < nextWeekFirstDay).ToList();
            // The year, month and four-week filters stay as lazy Where queries. They are
            // enumerated only when grouped further down and are never padded, so an empty range
            // here gives empty output lists.
            var thisYearFirstDayFootfallData = footfallData.Where(d => d.Date >= thisYearFirstDay && d.Date < thisYearLastDay);
            var thisMonthFootfallData = footfallData.Where(d => d.Date >= thisMonthFirstDay && d.Date < thisMonthLastDay);
            // The four-week span runs from lastThreeWeekFirstDay to nextWeekFirstDay, the 28 days
            // before thisMonday. The oldest window, 35 to 28 days back, is not part of it. For
            // thisMonday = 18 Mar 2024 it covers 19 Feb to 17 Mar.
            var fourWeekFootfallData = footfallData.Where(d => d.Date >= lastThreeWeekFirstDay && d.Date < nextWeekFirstDay);
            // Sales are cut with the same edges, so a footfall window and the sales window of the
            // same name cover the same days.
            List<SummaryDailyVM> lastFourWeekSalesData = salesData.Where(d => d.Date >= lastFourWeekFirstDay && d.Date < lastThreeWeekFirstDay).ToList();
            List<SummaryDailyVM> lastThreeWeekSalesData = salesData.Where(d => d.Date >= lastThreeWeekFirstDay && d.Date < lastTwoWeekFirstDay).ToList();
            List<SummaryDailyVM> lastTwoWeekSalesData = salesData.Where(d => d.Date >= lastTwoWeekFirstDay && d.Date < lastWeekFirstDay).ToList();
            List<SummaryDailyVM> lastWeekSalesData = salesData.Where(d => d.Date >= lastWeekFirstDay && d.Date < thisWeekFirstDay).ToList();
            List<SummaryDailyVM> thisWeekSalesData = salesData.Where(d => d.Date >= thisWeekFirstDay && d.Date < nextWeekFirstDay).ToList();
            var thisMonthSalesData = salesData.Where(d => d.Date >= thisMonthFirstDay && d.Date < thisMonthLastDay);
            var thisYearSalesData = salesData.Where(d => d.Date >= thisYearFirstDay && d.Date < thisYearLastDay);
            // Sales for the same 28-day span as the footfall query above. It is also lazy and also
            // never padded.
            var fourWeekSalesData = salesData.Where(d => d.Date >= lastThreeWeekFirstDay && d.Date < nextWeekFirstDay);
            // These counts decide whether a footfall window is padded. Zero means no branch had
            // any row in those seven days.
            int lastFourWeekFootfallCount = lastFourWeekFootfallData.Count();
            int lastThreeWeekFootfallCount = lastThreeWeekFootfallData.Count();
            int lastTwoWeekFootfallCount = lastTwoWeekFootfallData.Count();
            int lastWeekFootfallCount = lastWeekFootfallData.Count();
            int thisWeekFootfallCount = thisWeekFootfallData.Count();

            // The company is looked up again by the same code, and its ID limits the branch list
            // used for padding.
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            //Branch
            var branchList = ffBranchService.GetBranches(w => w.CompanyId == company.ID);

            // A window with no rows at all gets one row per company branch, dated at the window
            // start with ValueIn 0, so each branch still shows a zero entry downstream. For three
            // branches and no footfall in the oldest window with thisMonday = 18 Mar 2024, three
            // rows dated 12 Feb are produced. Padding applies only when the whole window is empty;
            // if one branch has rows, the others get none.
            if (lastFourWeekFootfallCount == 0)
            {
                // A fresh list, so the caller's footfallData is not changed by the padding.
                var lastFourWeekFootfallDataList = new List<SummaryDailyVM>();
                foreach (var bl in branchList)
                {
                    var lastFourWeekFootfallModel = new SummaryDailyVM();
                    // The filler date is the window start itself, which lies inside the half-open
                    // window.
                    lastFourWeekFootfallModel.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-35));
                    lastFourWeekFootfallModel.ValueIn = 0;
                    lastFourWeekFootfallModel.BranchId = bl.ID;
                    lastFourWeekFootfallModel.BranchCode = bl.BranchCode;
                    lastFourWeekFootfallModel.BranchName = bl.BranchName;
                    lastFourWeekFootfallDataList.Add(lastFourWeekFootfallModel);
                    // The assignment sits inside the loop, so if the company has no branches, the
                    // window keeps its original empty list.
                    lastFourWeekFootfallData = lastFourWeekFootfallDataList;
                }
            }
            // Same padding for the window starting 28 days back. Only the date on the filler rows
            // differs.
            if (lastThreeWeekFootfallCount == 0)
            {

                var lastThreeWeekFootfallDataList = new List<SummaryDailyVM>();

                foreach (var bl in branchList)
                {
                    var lastThreeWeekFootfallModel = new SummaryDailyVM();
                    lastThreeWeekFootfallModel.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-28));
                    lastThreeWeekFootfallModel.ValueIn = 0;
                    lastThreeWeekFootfallModel.BranchId = bl.ID;
                    lastThreeWeekFootfallModel.BranchCode = bl.BranchCode;
                    lastThreeWeekFootfallModel.BranchName = bl.BranchName;
                    lastThreeWeekFootfallDataList.Add(lastThreeWeekFootfallModel);
                    lastThreeWeekFootfallData = lastThreeWeekFootfallDataList;
                }
            }
            // Same padding for the window starting 21 days back.
            if (lastTwoWeekFootfallCount == 0)
            {

                var lastTwoWeekFootfallDataList = new List<SummaryDailyVM>();

                foreach (var bl in branchList)
                {
                    var lastTwoWeekFootfallModel = new SummaryDailyVM();
                    lastTwoWeekFootfallModel.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-21));
                    lastTwoWeekFootfallModel.ValueIn = 0;
                    lastTwoWeekFootfallModel.BranchId = bl.ID;
                    lastTwoWeekFootfallModel.BranchCode = bl.BranchCode;
                    lastTwoWeekFootfallModel.BranchName = bl.BranchName;
                    lastTwoWeekFootfallDataList.Add(lastTwoWeekFootfallModel);
                    lastTwoWeekFootfallData = lastTwoWeekFootfallDataList;
                }
            }
            // Same padding for the window starting 14 days back.
            if (lastWeekFootfallCount == 0)
            {

                var lastWeekFootfallDataList = new List<SummaryDailyVM>();

                foreach (var bl in branchList)
                {
                    var lastWeekFootfallModel = new SummaryDailyVM();
                    lastWeekFootfallModel.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-14));
                    lastWeekFootfallModel.ValueIn = 0;
                    lastWeekFootfallModel.BranchId = bl.ID;
                    lastWeekFootfallModel.BranchCode = bl.BranchCode;
                    lastWeekFootfallModel.BranchName = bl.BranchName;
                    lastWeekFootfallDataList.Add(lastWeekFootfallModel);
                    lastWeekFootfallData = lastWeekFootfallDataList;
                }
            }
            // Same padding for the latest window, starting 7 days back.
            if (thisWeekFootfallCount == 0)
            {

                var thisWeekFootfallDataList = new List<SummaryDailyVM>();
                foreach (var bl in branchList)
                {
                    var thisWeekFootfallModel = new SummaryDailyVM();
                    thisWeekFootfallModel.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-7));
                    thisWeekFootfallModel.ValueIn = 0;
                    thisWeekFootfallModel.BranchId = bl.ID;
                    thisWeekFootfallModel.BranchCode = bl.BranchCode;
                    thisWeekFootfallModel.BranchName = bl.BranchName;
                    thisWeekFootfallDataList.Add(thisWeekFootfallModel);
                    thisWeekFootfallData = thisWeekFootfallDataList;
                }
            }
            // Sales windows are padded by the same rule, separately from footfall. An empty sales
            // window gets filler rows even when its footfall window had data, and the other way
            // round.
            var lastFourWeekSalesCount = lastFourWeekSalesData.Count();
            var lastThreeWeekSalesCount = lastThreeWeekSalesData.Count();
            var lastTwoWeekSalesCount = lastTwoWeekSalesData.Count();
            var lastWeekSalesCount = lastWeekSalesData.Count();
            var thisWeekSalesCount = thisWeekSalesData.Count();

            // Filler sales rows for the oldest window, one per branch and dated at its start.
            if (lastFourWeekSalesCount == 0)
            {
                var lastFourWeekSalesDataList = new List<SummaryDailyVM>();
                foreach (var bl in branchList)
                {
                    var lastFourWeekSalesModel = new SummaryDailyVM();
                    lastFourWeekSalesModel.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-35));
                    // Filler sales rows set ValueIn to 0 but leave TransactionCount as a new
                    // SummaryDailyVM has it. Later matching copies that value as the branch's
                    // transaction count for the window start.
                    lastFourWeekSalesModel.ValueIn = 0;
                    lastFourWeekSalesModel.BranchId = bl.ID;
                    lastFourWeekSalesModel.BranchCode = bl.BranchCode;
                    lastFourWeekSalesModel.BranchName = bl.BranchName;
                    lastFourWeekSalesDataList.Add(lastFourWeekSalesModel);
                    lastFourWeekSalesData = lastFourWeekSalesDataList;
                }
            }
            // Same sales padding for the window starting 28 days back.
            if (lastThreeWeekSalesCount == 0)
            {
                var lastThreeWeekSalesDataList = new List<SummaryDailyVM>();
                foreach (var bl in branchList)
                {
                    var lastThreeWeekSalesModel = new SummaryDailyVM();
                    lastThreeWeekSalesModel.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-28));
                    lastThreeWeekSalesModel.ValueIn = 0;
                    lastThreeWeekSalesModel.BranchId = bl.ID;
                    lastThreeWeekSalesModel.BranchCode = bl.BranchCode;
                    lastThreeWeekSalesModel.BranchName = bl.BranchName;
                    lastThreeWeekSalesDataList.Add(lastThreeWeekSalesModel);
                    lastThreeWeekSalesData = lastThreeWeekSalesDataList;
                }
            }
            // Same sales padding for the window starting 21 days back.
            if (lastTwoWeekSalesCount == 0)
            {
                var lastTwoWeekSalesDataList = new List<SummaryDailyVM>();

                foreach (var bl in branchList)
                {
                    var lastTwoWeekSalesModel = new SummaryDailyVM();
                    lastTwoWeekSalesModel.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-21));
                    lastTwoWeekSalesModel.ValueIn = 0;
                    lastTwoWeekSalesModel.BranchId = bl.ID;
                    lastTwoWeekSalesModel.BranchCode = bl.BranchCode;
                    lastTwoWeekSalesModel.BranchName = bl.BranchName;
                    lastTwoWeekSalesDataList.Add(lastTwoWeekSalesModel);
                    lastTwoWeekSalesData = lastTwoWeekSalesDataList;
                }
            }
            // Same sales padding for the window starting 14 days back.
            if (lastWeekSalesCount == 0)
            {
                var lastWeekSalesDataList = new List<SummaryDailyVM>();

                foreach (var bl in branchList)
                {
                    var lastWeekSalesModel = new SummaryDailyVM();
                    lastWeekSalesModel.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-14));
                    lastWeekSalesModel.ValueIn = 0;
                    lastWeekSalesModel.BranchId = bl.ID;
                    lastWeekSalesModel.BranchCode = bl.BranchCode;
                    lastWeekSalesModel.BranchName = bl.BranchName;
                    lastWeekSalesDataList.Add(lastWeekSalesModel);
                    lastWeekSalesData = lastWeekSalesDataList;
                }
            }
            // Same sales padding for the latest window. Filler rows here share their timestamp
            // with the filler footfall rows, so each branch's filler pair matches below.
            if (thisWeekSalesCount == 0)
            {
                var thisWeekSalesDataList = new List<SummaryDailyVM>();

                foreach (var bl in branchList)
                {
                    var thisWeekSalesModel = new SummaryDailyVM();
                    thisWeekSalesModel.Date = Utility.ConvertToTimestamp(thisMonday.AddDays(-7));
                    thisWeekSalesModel.ValueIn = 0;
                    thisWeekSalesModel.BranchId = bl.ID;
                    thisWeekSalesModel.BranchCode = bl.BranchCode;
                    thisWeekSalesModel.BranchName = bl.BranchName;
                    thisWeekSalesDataList.Add(thisWeekSalesModel);
                    thisWeekSalesData = thisWeekSalesDataList;
                }
            }

            //This week daily by branch
            var thisWeekDays = new List<DailyData>();

            // Per-branch daily footfall for the latest window. The key uses the full converted
            // DateTime, not its date part, so rows of one branch on one day with different times
            // form separate groups, while rows with one timestamp are summed into ValueIn.
            // Timestamp and the "dd MMM" label (for example "11 Mar", using the current culture's
            // month names) come from each group's first row.
            var thisWeekFootfallGroupBranches = thisWeekFootfallData.GroupBy(d => new { BranchId = d.BranchId, ID = Utility.ConvertToDateTime(d.Date) })
                                                         .Select(d => new DailyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                             ValueIn = d.Sum(v => v.ValueIn)
                                                         }).ToList();

            // Sales are grouped by branch and calendar date, so a branch has at most one sales
            // group per day, holding the summed TransactionCount of all its rows that day.
            var thisWeekSalesGroupBranches = thisWeekSalesData.GroupBy(d => new { BranchId = d.BranchId, ID = Utility.ConvertToDateTime(d.Date).Date })
                                                         .Select(d => new DailyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                             TransactionCount = d.Sum(v => v.TransactionCount)
                                                         }).ToList();

            // Holder for the current row. It is set to a reference to each footfall group in turn,
            // so the writes below change the group objects themselves, and those same objects go
            // into the result.
            var lastWeekDailys = new DailyData();

            // Nested scan: every footfall group is checked against every sales group, so the work
            // grows with the product of the two counts.
            for (int ftf = 0; ftf < thisWeekFootfallGroupBranches.Count(); ftf++)
            {
                lastWeekDailys = thisWeekFootfallGroupBranches[ftf];

                // Reset before matching, so a footfall group without a sales group for its branch
                // and day ends with TransactionCount 0 and SalesConversion 0.
                lastWeekDailys.TransactionCount = 0;
                lastWeekDailys.SalesConversion = 0;
                for (int a = 0; a < thisWeekSalesGroupBranches.Count(); a++)
                {
                    // A Timestamp of 0 marks a sales group already paired with an earlier footfall
                    // group. When one branch has several footfall groups on one day, only the
                    // first in list order gets that day's sales, and the rest keep 0.
                    if (thisWeekSalesGroupBranches[a].Timestamp != 0)
                    {
                        // BranchId and the calendar date are compared here. Each footfall row
                        // takes the first unused sales group for the same branch and the same
                        // date.
                        if (lastWeekDailys.BranchId == thisWeekSalesGroupBranches[a].BranchId && Utility.ConvertToDateTime(lastWeekDailys.Timestamp).Date == Utility.ConvertToDateTime(thisWeekSalesGroupBranches[a].Timestamp).Date)
                        {
                            int salesCount = thisWeekSalesGroupBranches[a].TransactionCount;
                            // Conversion is transactions per 100 visitors, rounded to two
                            // decimals. 45 transactions against ValueIn 1200 gives 45 * 100.0 /
                            // 1200 = 3.75, and 7 against 3 gives 233.33, so values above 100 are
                            // possible. Zero footfall short-circuits to 0, so the double division
                            // never yields Infinity or NaN.
                            lastWeekDailys.SalesConversion = thisWeekFootfallGroupBranches[ftf].ValueIn == 0 ? 0 : Math.Round(salesCount * 100.0 / thisWeekFootfallGroupBranches[ftf].ValueIn, 2);
                            lastWeekDailys.TransactionCount = salesCount;
                            // Zeroing the Timestamp uses up the sales group so it cannot be copied
                            // onto another footfall group. This only touches the temporary sales
                            // list, not the result.
                            thisWeekSalesGroupBranches[a].Timestamp = 0;
                        }
                    }
                }
                // The footfall group is added whether or not a sales group matched. The output has
                // one row per footfall group, and sales days with no footfall group are dropped.
                thisWeekDays.Add(lastWeekDailys);
            }
            // No sort is applied, so rows keep the order in which GroupBy first met each branch
            // and timestamp in the input.
            vm.ThisWeekDailyBranches = thisWeekDays;

            //Last week daily by branch
            var lastWeekDays = new List<DailyData>();

            // Previous window, 14 to 7 days before thisMonday, grouped the same way: branch plus
            // full DateTime for footfall.
            var lastWeekFootfallGroupBranches = lastWeekFootfallData.GroupBy(d => new { BranchId = d.BranchId, ID = Utility.ConvertToDateTime(d.Date) })
                                                        .Select(d => new DailyData
                                                        {
                                                            BranchId = d.FirstOrDefault().BranchId,
                                                            Timestamp = d.FirstOrDefault().Date,
                                                            Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                            ValueIn = d.Sum(v => v.ValueIn)
                                                        }).ToList();

            // Branch plus calendar date for sales, giving at most one sales group per branch per
            // day.
            var lastWeekSalesGroupBranches = lastWeekSalesData.GroupBy(d => new { BranchId = d.BranchId, ID = Utility.ConvertToDateTime(d.Date).Date })
                                                     .Select(d => new DailyData
                                                     {
                                                         BranchId = d.FirstOrDefault().BranchId,
                                                         Timestamp = d.FirstOrDefault().Date,
                                                         Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                         TransactionCount = d.Sum(v => v.TransactionCount)
                                                     }).ToList();
            // Holder that becomes a reference to each footfall group in turn, as in the block
            // above.
            var lastMonthWeekDailys = new DailyData();

            // Same matching as the week above: branch and date, first unused sales group wins, and zero
            // footfall gives zero conversion.
            for (int row = 0; row < lastWeekFootfallGroupBranches.Count(); row++)
            {
                lastMonthWeekDailys = lastWeekFootfallGroupBranches[row];

                // Reset so unmatched footfall groups report zero sales and zero conversion.
                lastMonthWeekDailys.TransactionCount = 0;
                lastMonthWeekDailys.SalesConversion = 0;
                for (int b = 0; b < lastWeekSalesGroupBranches.Count(); b++)
                {
                    if (lastWeekSalesGroupBranches[b].Timestamp != 0)
                    {
                        if (lastMonthWeekDailys.BranchId == lastWeekSalesGroupBranches[b].BranchId && Utility.ConvertToDateTime(lastMonthWeekDailys.Timestamp).Date == Utility.ConvertToDateTime(lastWeekSalesGroupBranches[b].Timestamp).Date)
                        {
                            var salesCount = lastWeekSalesGroupBranches[b].TransactionCount;
                            // Same percentage rule: for example, 30 transactions against ValueIn
                            // 600 gives 5.
                            lastMonthWeekDailys.SalesConversion = lastWeekFootfallGroupBranches[row].ValueIn == 0 ? 0 : Math.Round(salesCount * 100.0 / lastWeekFootfallGroupBranches[row].ValueIn, 2);
                            lastMonthWeekDailys.TransactionCount = salesCount;
                            // The zeroed Timestamp takes this sales group out of later matches in
                            // this window.
                            lastWeekSalesGroupBranches[b].Timestamp = 0;
                        }
                    }
                }
                // Added whether matched or not; the object is the footfall group itself.
                lastWeekDays.Add(lastMonthWeekDailys);
            }
            // Like ThisWeekDailyBranches, this list keeps GroupBy order and is not sorted.
            vm.LastWeekDailyBranches = lastWeekDays;

            //Four weeks daily by branch
            var fourWeekDays = new List<DailyData>();

            // Per-branch daily rows over the 28 days before thisMonday, also summing ValueOut. The
            // source is the unpadded four-week query, so days or branches without footfall rows
            // simply do not appear.
            var fourWeekFootfallGroups = fourWeekFootfallData.GroupBy(d => new { BranchId = d.BranchId, ID = Utility.ConvertToDateTime(d.Date) })
                                                        .Select(d => new DailyData
                                                        {
                                                            BranchId = d.FirstOrDefault().BranchId,
                                                            Timestamp = d.FirstOrDefault().Date,
                                                            Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                            ValueIn = d.Sum(v => v.ValueIn),
                                                            ValueOut = d.Sum(v => v.ValueOut)
                                                        }).ToList();

            // Sales for the same 28 days, one group per branch and calendar date.
            var fourWeekSale = fourWeekSalesData.GroupBy(d => new { BranchId = d.BranchId, ID = Utility.ConvertToDateTime(d.Date).Date })
                                                     .Select(d => new DailyData
                                                     {
                                                         BranchId = d.FirstOrDefault().BranchId,
                                                         Timestamp = d.FirstOrDefault().Date,
                                                         Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                         TransactionCount = d.Sum(v => v.TransactionCount)
                                                     }).ToList();
            // Holder that is set to each footfall group in turn.
            var lastWeekDay = new DailyData();

            // Matching follows the daily blocks above, but the sales group must also have a
            // non-zero BranchId.
            for (int row = 0; row < fourWeekFootfallGroups.Count(); row++)
            {
                lastWeekDay = fourWeekFootfallGroups[row];

                lastWeekDay.TransactionCount = 0;
                lastWeekDay.SalesConversion = 0;
                for (int trans = 0; trans < fourWeekSale.Count(); trans++)
                {
                    // A sales group is skipped when its BranchId or its Timestamp is 0, so sales
                    // rows whose BranchId is 0 are never paired here.
                    if (fourWeekSale[trans].BranchId != 0 && fourWeekSale[trans].Timestamp != 0)
                    {

                        if (lastWeekDay.BranchId == fourWeekSale[trans].BranchId && Utility.ConvertToDateTime(lastWeekDay.Timestamp).Date == Utility.ConvertToDateTime(fourWeekSale[trans].Timestamp).Date)
                        {
                            var saleCount = fourWeekSale[trans].TransactionCount;
                            // Zero footfall gives 0; otherwise the result is transactions per 100
                            // visitors, rounded to two decimals.
                            lastWeekDay.SalesConversion = fourWeekFootfallGroups[row].ValueIn == 0 ? 0 : Math.Round(saleCount * 100.0 / fourWeekFootfallGroups[row].ValueIn, 2);
                            lastWeekDay.TransactionCount = saleCount;
                            // Both Timestamp and BranchId are zeroed when a sales group is used,
                            // and the check above rejects either, so each sales group is paired at
                            // most once.
                            fourWeekSale[trans].Timestamp = 0;
                            fourWeekSale[trans].BranchId = 0;
                        }
                    }
                }
                // Rows are collected unsorted here and sorted when stored in the view model.
                fourWeekDays.Add(lastWeekDay);
            }
            // Within a branch the rows are ordered by Timestamp, so they run in time order even
            // when the window spans two months.
            vm.FourWeeksDay = fourWeekDays.OrderBy(o => o.BranchId).ThenBy(o => o.Timestamp).ToList();

            //This month daily totals
            var thisMonthDays = new List<DailyData>();

            // Daily totals over all branches for the month window, from the first of
            // selectStartDate's month up to thisMonday. Grouping is by full DateTime only, so rows
            // of all branches that share one timestamp are summed, and BranchId is left unset on
            // these rows.
            var thisMonthTotal = thisMonthFootfallData.GroupBy(d => new { ID = Utility.ConvertToDateTime(d.Date) })
                                                        .Select(d => new DailyData
                                                        {
                                                            Timestamp = d.FirstOrDefault().Date,
                                                            Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                            ValueIn = d.Sum(v => v.ValueIn),
                                                            ValueOut = d.Sum(v => v.ValueOut)
                                                        }).ToList();
            // Month sales summed per calendar date over all branches.
            var thisMonthSaleTotal = thisMonthSalesData.GroupBy(d => new { ID = Utility.ConvertToDateTime(d.Date).Date })
                                                     .Select(d => new DailyData
                                                     {
                                                         Timestamp = d.FirstOrDefault().Date,
                                                         Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                         TransactionCount = d.Sum(v => v.TransactionCount)
                                                     }).ToList();
            // Holder that is set to each month footfall total in turn.
            var thisMonthDay = new DailyData();

            // Each footfall total takes the sales total of the same calendar date. With several
            // footfall timestamps on one day, only the first gets the sales.
            for (int month = 0; month < thisMonthTotal.Count(); month++)
            {
                thisMonthDay = thisMonthTotal[month];

                // Reset so days without sales report 0 transactions and 0 conversion.
                thisMonthDay.TransactionCount = 0;
                thisMonthDay.SalesConversion = 0;
                for (int sale = 0; sale < thisMonthSaleTotal.Count(); sale++)
                {
                    if (thisMonthSaleTotal[sale].Timestamp != 0)
                    {
                        // Only dates are compared, with no branch check, because both sides are
                        // already totals across branches.
                        if (Utility.ConvertToDateTime(thisMonthDay.Timestamp).Date == Utility.ConvertToDateTime(thisMonthSaleTotal[sale].Timestamp).Date)
                        {
                            var thisMonthSaleCount = thisMonthSaleTotal[sale].TransactionCount;
                            // For example, 120 transactions against a day total of 4000 visitors
                            // gives 3.
                            thisMonthDay.SalesConversion = thisMonthTotal[month].ValueIn == 0 ? 0 : Math.Round(thisMonthSaleCount * 100.0 / thisMonthTotal[month].ValueIn, 2);
                            thisMonthDay.TransactionCount = thisMonthSaleCount;
                            // The used sales total is marked with Timestamp 0 so no later day can
                            // take it.
                            thisMonthSaleTotal[sale].Timestamp = 0;
                        }
                    }
                }
                thisMonthDays.Add(thisMonthDay);
            }
            // ThisMonthDay has one row per distinct footfall timestamp in the month window, in
            // GroupBy order.
            vm.ThisMonthDay = thisMonthDays;

            //This year weekly totals
            var thisYearWeeks = new List<WeeklyData>();

            // Year-window footfall summed per financial week. A date inside fse.LastYear's start
            // and end, inclusive and compared as full DateTime values, is numbered by GetWeekCount
            // from LastYear's start month and day; any other date uses fse.ThisYear's. Both pass
            // firstDayOfWeek. The key holds only that week number, with no branch, so all
            // branches' rows in a week are summed together. The stored Week comes from
            // GetWeekOfYear on the group's first date, not from the key.
            var thisYearFootfallGroupBranchesWeekly = thisYearFirstDayFootfallData.GroupBy(d => new { Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = Utility.GetWeekOfYear(Utility.ConvertToDateTime(d.FirstOrDefault().Date)),
                                                             ValueIn = d.Sum(v => v.ValueIn),
                                                             ValueOut = d.Sum(v => v.ValueOut)
                                                         }).ToList();

            // Year-window sales grouped by the same financial week key across all branches. They
            // carry the same first-row Timestamp and GetWeekOfYear Week.
            var thisYearSalesWeekly = thisYearSalesData.GroupBy(d => new { Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                      .Select(d => new WeeklyData
                                                      {
                                                          Timestamp = d.FirstOrDefault().Date,
                                                          Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                          Week = Utility.GetWeekOfYear(Utility.ConvertToDateTime(d.FirstOrDefault().Date)),
                                                          TransactionCount = d.Sum(v => v.TransactionCount)
                                                      }).ToList();

            // Holder that is set to each footfall week group in turn.
            var thisYearWeek = new WeeklyData();

            // Pairing compares the calendar day of each group's first row, not the week key, so a
            // sales week is taken only if its first row falls on the same day as the footfall
            // week's first row. Otherwise the week keeps 0 transactions.
            for (int yw = 0; yw < thisYearFootfallGroupBranchesWeekly.Count(); yw++)
            {
                thisYearWeek = thisYearFootfallGroupBranchesWeekly[yw];

                // Reset so weeks without a paired sales group report zero.
                thisYearWeek.TransactionCount = 0;
                thisYearWeek.SalesConversion = 0;
                for (int ys = 0; ys < thisYearSalesWeekly.Count(); ys++)
                {
                    if (thisYearSalesWeekly[ys].Timestamp != 0)
                    {
                        if (Utility.ConvertToDateTime(thisYearWeek.Timestamp).Date == Utility.ConvertToDateTime(thisYearSalesWeekly[ys].Timestamp).Date)
                        {
                            var thisYearSaleCount = thisYearSalesWeekly[ys].TransactionCount;
                            // For example, a week with ValueIn 9000 and 270 transactions gives 270
                            // * 100.0 / 9000 = 3.
                            thisYearWeek.SalesConversion = thisYearFootfallGroupBranchesWeekly[yw].ValueIn == 0 ? 0 : Math.Round(thisYearSaleCount * 100.0 / thisYearFootfallGroupBranchesWeekly[yw].ValueIn, 2);
                            thisYearWeek.TransactionCount = thisYearSaleCount;
                            // A zeroed Timestamp uses up the sales week so it is copied at most
                            // once.
                            thisYearSalesWeekly[ys].Timestamp = 0;
                        }
                    }
                }
                thisYearWeeks.Add(thisYearWeek);
            }
            // ThisYearWeek has one row per footfall week group, in the order the weeks first
            // appear in the input.
            vm.ThisYearWeek = thisYearWeeks;

            //Last two week daily totals
            var lastTwoWeekDayTotals = new List<DailyData>();

            // Daily totals across branches for the window 21 to 14 days before thisMonday. This
            // list may hold padding rows, which all share the window-start timestamp and so merge
            // into one row with ValueIn 0.
            var lastTwoWeekTotal = lastTwoWeekFootfallData.GroupBy(d => new { ID = Utility.ConvertToDateTime(d.Date) })
                                                        .Select(d => new DailyData
                                                        {
                                                            Timestamp = d.FirstOrDefault().Date,
                                                            Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                            ValueIn = d.Sum(v => v.ValueIn),
                                                            ValueOut = d.Sum(v => v.ValueOut)
                                                        }).ToList();
            // Sales totals per calendar date for the same window. Padded sales rows likewise merge
            // into one group for the window start.
            var lastTwoWeekSaledTotal = lastTwoWeekSalesData.GroupBy(d => new { ID = Utility.ConvertToDateTime(d.Date).Date })
                                                     .Select(d => new DailyData
                                                     {
                                                         Timestamp = d.FirstOrDefault().Date,
                                                         Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                         TransactionCount = d.Sum(v => v.TransactionCount)
                                                     }).ToList();
            // Holder that is set to each daily total in turn.
            var perviousday = new DailyData();

            // Same pairing as the month block: calendar date only, and the first unused sales
            // total wins.
            for (int total = 0; total < lastTwoWeekTotal.Count(); total++)
            {
                perviousday = lastTwoWeekTotal[total];

                // Reset so a day with no sales total stays at zero.
                perviousday.TransactionCount = 0;
                perviousday.SalesConversion = 0;
                for (int prep = 0; prep < lastTwoWeekSaledTotal.Count(); prep++)
                {
                    if (lastTwoWeekSaledTotal[prep].Timestamp != 0)
                    {

                        if (Utility.ConvertToDateTime(perviousday.Timestamp).Date == Utility.ConvertToDateTime(lastTwoWeekSaledTotal[prep].Timestamp).Date)
                        {
                            var perviousDaySaleCount = lastTwoWeekSaledTotal[prep].TransactionCount;
                            // Zero visitors gives conversion 0 instead of a division by zero.
                            perviousday.SalesConversion = lastTwoWeekTotal[total].ValueIn == 0 ? 0 : Math.Round(perviousDaySaleCount * 100.0 / lastTwoWeekTotal[total].ValueIn, 2);
                            perviousday.TransactionCount = perviousDaySaleCount;
                            // The used sales total is marked with Timestamp 0.
                            lastTwoWeekSaledTotal[prep].Timestamp = 0;
                        }
                    }
                }
                lastTwoWeekDayTotals.Add(perviousday);
            }
            // LastTwoWeekDayTotal has one row per footfall timestamp in that window, unsorted.
            vm.LastTwoWeekDayTotal = lastTwoWeekDayTotals;

            //Last week daily totals
            var lastWeekDayTotals = new List<DailyData>();

            // Daily totals across branches for the window 14 to 7 days before thisMonday, built
            // like the block above, including the merging of padding rows.
            var lastWeekTotal = lastWeekFootfallData.GroupBy(d => new { ID = Utility.ConvertToDateTime(d.Date) })
                                                       .Select(d => new DailyData
                                                       {
                                                           Timestamp = d.FirstOrDefault().Date,
                                                           Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                           ValueIn = d.Sum(v => v.ValueIn),
                                                           ValueOut = d.Sum(v => v.ValueOut)
                                                       }).ToList();
            // Sales per calendar date across branches for the same window.
            var lastWeekSale = lastWeekSalesData.GroupBy(d => new { ID = Utility.ConvertToDateTime(d.Date).Date })
                                                     .Select(d => new DailyData
                                                     {
                                                         Timestamp = d.FirstOrDefault().Date,
                                                         Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                         TransactionCount = d.Sum(v => v.TransactionCount)
                                                     }).ToList();
            var lastWeekdayTotal = new DailyData();

            // Each daily total takes the unused sales total of its calendar date, or keeps zero.
            for (int lat = 0; lat < lastWeekTotal.Count(); lat++)
            {
                lastWeekdayTotal = lastWeekTotal[lat];

                // Reset before the scan so unmatched days report no sales.
                lastWeekdayTotal.TransactionCount = 0;
                lastWeekdayTotal.SalesConversion = 0;
                for (int trade = 0; trade < lastWeekSale.Count(); trade++)
                {
                    if (lastWeekSale[trade].Timestamp != 0)
                    {
                        if (Utility.ConvertToDateTime(lastWeekdayTotal.Timestamp).Date == Utility.ConvertToDateTime(lastWeekSale[trade].Timestamp).Date)
                        {
                            var lastWeekSaleCount = lastWeekSale[trade].TransactionCount;
                            // Transactions per 100 visitors, rounded to two decimals; 0 when
                            // ValueIn is 0.
                            lastWeekdayTotal.SalesConversion = lastWeekTotal[lat].ValueIn == 0 ? 0 : Math.Round(lastWeekSaleCount * 100.0 / lastWeekTotal[lat].ValueIn, 2);
                            lastWeekdayTotal.TransactionCount = lastWeekSaleCount;
                            // Marking the sales total with Timestamp 0 stops a second footfall
                            // timestamp on that date from taking it.
                            lastWeekSale[trade].Timestamp = 0;
                        }
                    }
                }
                lastWeekDayTotals.Add(lastWeekdayTotal);
            }
            // LastWeekDayTotal lists the footfall day totals in GroupBy order.
            vm.LastWeekDayTotal = lastWeekDayTotals;

            //This week daily totals
            var thisWeekDayTotals = new List<DailyData>();

            // Daily totals across branches for the latest window, from 7 days before thisMonday up
            // to it.
            var thisWeekTotal = thisWeekFootfallData.GroupBy(d => new { ID = Utility.ConvertToDateTime(d.Date) })
                                                        .Select(d => new DailyData
                                                        {
                                                            Timestamp = d.FirstOrDefault().Date,
                                                            Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                            ValueIn = d.Sum(v => v.ValueIn),
                                                            ValueOut = d.Sum(v => v.ValueOut)
                                                        }).ToList();
            // Latest-window sales summed per calendar date.
            var thisWeekSales = thisWeekSalesData.GroupBy(d => new { ID = Utility.ConvertToDateTime(d.Date).Date })
                                                     .Select(d => new DailyData
                                                     {
                                                         Timestamp = d.FirstOrDefault().Date,
                                                         Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date).ToString("dd MMM"),
                                                         TransactionCount = d.Sum(v => v.TransactionCount)
                                                     }).ToList();
            // Holder that is set to each latest-window total in turn.
            var lastWeekdayTotalFirst = new DailyData();

            // Same date-only pairing, using up each sales total once.
            for (int fys = 0; fys < thisWeekTotal.Count(); fys++)
            {
                lastWeekdayTotalFirst = thisWeekTotal[fys];

                // Reset so a day without sales keeps TransactionCount and SalesConversion at 0.
                lastWeekdayTotalFirst.TransactionCount = 0;
                lastWeekdayTotalFirst.SalesConversion = 0;
                for (int dtg = 0; dtg < thisWeekSales.Count(); dtg++)
                {
                    if (thisWeekSales[dtg].Timestamp != 0)
                    {
                        if (Utility.ConvertToDateTime(lastWeekdayTotalFirst.Timestamp).Date == Utility.ConvertToDateTime(thisWeekSales[dtg].Timestamp).Date)
                        {
                            var thisWeekSaleCount = thisWeekSales[dtg].TransactionCount;
                            // For example, 50 transactions against 2000 visitors gives 2.5.
                            lastWeekdayTotalFirst.SalesConversion = thisWeekTotal[fys].ValueIn == 0 ? 0 : Math.Round(thisWeekSaleCount * 100.0 / thisWeekTotal[fys].ValueIn, 2);
                            lastWeekdayTotalFirst.TransactionCount = thisWeekSaleCount;
                            // Marks the used sales total with Timestamp 0.
                            thisWeekSales[dtg].Timestamp = 0;
                        }
                    }
                }
                thisWeekDayTotals.Add(lastWeekdayTotalFirst);
            }
            // ThisWeekDayTotal lists the latest window's day totals in GroupBy order.
            vm.ThisWeekDayTotal = thisWeekDayTotals;

            //Weekly
            vm.ThisWeek = new List<WeeklyData>();

            // Per-branch financial-week rows for the latest window. The key is the branch plus the
            // same week number the year block uses as its key, and Week is recomputed from the
            // group's first row with the same expression, so it equals the key. If GetWeekCount
            // puts the seven days into two week numbers, a branch gets two rows.
            var thisWeekFootfallWeekly = thisWeekFootfallData.GroupBy(d => new { BranchId = d.BranchId, Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = (Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                                                             ValueIn = d.Sum(v => v.ValueIn),
                                                             ValueOut = d.Sum(v => v.ValueOut)
                                                         }).ToList();
            // Sales grouped by the same branch-and-week key, so matching groups carry equal
            // BranchId and Week.
            var thisWeekSalesWeekly = thisWeekSalesData.GroupBy(d => new { BranchId = d.BranchId, Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = (Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                                                             TransactionCount = d.Sum(v => v.TransactionCount)
                                                         }).ToList();

            // Holder that is set to each branch-week footfall group in turn.
            var weeklyDataDay = new WeeklyData();

            // Pairing is by BranchId and Week, not by date. A used sales group is kept out of
            // later matches by setting its Week to 0.
            for (int i = 0; i < thisWeekFootfallWeekly.Count(); i++)
            {
                weeklyDataDay = thisWeekFootfallWeekly[i];

                // Reset so a branch week without sales reports zero.
                weeklyDataDay.TransactionCount = 0;
                weeklyDataDay.SalesConversion = 0;
                for (int j = 0; j < thisWeekSalesWeekly.Count(); j++)
                {
                    if (thisWeekFootfallWeekly[i].BranchId == thisWeekSalesWeekly[j].BranchId && thisWeekFootfallWeekly[i].Week == thisWeekSalesWeekly[j].Week)
                    {
                        var branchSaleCount = thisWeekSalesWeekly[j].TransactionCount;
                        // For example, a branch week with ValueIn 2500 and 180 transactions gives
                        // 180 * 100.0 / 2500 = 7.2.
                        weeklyDataDay.SalesConversion = thisWeekFootfallWeekly[i].ValueIn == 0 ? 0 : Math.Round(branchSaleCount * 100.0 / thisWeekFootfallWeekly[i].ValueIn, 2);
                        weeklyDataDay.TransactionCount = branchSaleCount;
                        // Week 0 on the used sales group stops it from matching another footfall
                        // group of the same branch and week.
                        thisWeekSalesWeekly[j].Week = 0;
                    }
                }
                // Rows go straight into vm.ThisWeek in GroupBy order of branch and week.
                vm.ThisWeek.Add(weeklyDataDay);
            }

            // Same per-branch weekly pairing for the window 14 to 7 days before thisMonday.
            vm.LastWeek = new List<WeeklyData>();

            // Footfall grouped by branch and financial week, summing ValueIn and ValueOut.
            var lastWeekFootfallWeekly = lastWeekFootfallData.GroupBy(d => new { BranchId = d.BranchId, Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = (Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                                                             ValueIn = d.Sum(v => v.ValueIn),
                                                             ValueOut = d.Sum(v => v.ValueOut)
                                                         }).ToList();
            // Sales grouped by the same branch-and-week key.
            var lastWeekSalesWeekly = lastWeekSalesData.GroupBy(d => new { BranchId = d.BranchId, Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = (Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                                                             TransactionCount = d.Sum(v => v.TransactionCount)
                                                         }).ToList();

            var lastWeekData = new WeeklyData();

            // Each footfall branch week takes the sales group with equal BranchId and Week, or
            // keeps zero.
            for (int j = 0; j < lastWeekFootfallWeekly.Count(); j++)
            {
                lastWeekData = lastWeekFootfallWeekly[j];

                lastWeekData.TransactionCount = 0;
                lastWeekData.SalesConversion = 0;
                for (int w = 0; w < lastWeekSalesWeekly.Count(); w++)
                {
                    if (lastWeekFootfallWeekly[j].BranchId == lastWeekSalesWeekly[w].BranchId && lastWeekFootfallWeekly[j].Week == lastWeekSalesWeekly[w].Week)
                    {
                        var custsWeekCount = lastWeekSalesWeekly[w].TransactionCount;
                        // Transactions per 100 visitors, rounded to two decimals; 0 when ValueIn
                        // is 0.
                        lastWeekData.SalesConversion = lastWeekFootfallWeekly[j].ValueIn == 0 ? 0 : Math.Round(custsWeekCount * 100.0 / lastWeekFootfallWeekly[j].ValueIn, 2);
                        lastWeekData.TransactionCount = custsWeekCount;
                        // The used sales group gets Week 0.
                        lastWeekSalesWeekly[w].Week = 0;
                    }
                }
                // Appended to vm.LastWeek whether matched or not.
                vm.LastWeek.Add(lastWeekData);
            }


            // Same per-branch weekly pairing for the window 21 to 14 days before thisMonday.
            vm.LastTwoWeek = new List<WeeklyData>();

            // Footfall grouped by branch and financial week for this window.
            var lastTwoWeekFootfallWeekly = lastTwoWeekFootfallData.GroupBy(d => new { BranchId = d.BranchId, Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = (Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                                                             ValueIn = d.Sum(v => v.ValueIn),
                                                             ValueOut = d.Sum(v => v.ValueOut)
                                                         }).ToList();
            // Sales grouped by the same key for this window.
            var lastTwoWeekSalesWeekly = lastTwoWeekSalesData.GroupBy(d => new { BranchId = d.BranchId, Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = (Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                                                             TransactionCount = d.Sum(v => v.TransactionCount)
                                                         }).ToList();

            var lastWeekDatas = new WeeklyData();

            // Each footfall branch week takes its matching sales group, or keeps zero.
            for (int m = 0; m < lastTwoWeekFootfallWeekly.Count(); m++)
            {
                lastWeekDatas = lastTwoWeekFootfallWeekly[m];

                lastWeekDatas.TransactionCount = 0;
                lastWeekDatas.SalesConversion = 0;
                for (int t = 0; t < lastTwoWeekSalesWeekly.Count(); t++)
                {
                    if (lastTwoWeekFootfallWeekly[m].BranchId == lastTwoWeekSalesWeekly[t].BranchId && lastTwoWeekFootfallWeekly[m].Week == lastTwoWeekSalesWeekly[t].Week)
                    {
                        var lastWeekCustsCount = lastTwoWeekSalesWeekly[t].TransactionCount;
                        // Zero footfall gives 0; otherwise the rounded percentage.
                        lastWeekDatas.SalesConversion = lastTwoWeekFootfallWeekly[m].ValueIn == 0 ? 0 : Math.Round(lastWeekCustsCount * 100.0 / lastTwoWeekFootfallWeekly[m].ValueIn, 2);
                        lastWeekDatas.TransactionCount = lastWeekCustsCount;
                        // The used sales group gets Week 0.
                        lastTwoWeekSalesWeekly[t].Week = 0;
                    }
                }
                // Appended to vm.LastTwoWeek in GroupBy order.
                vm.LastTwoWeek.Add(lastWeekDatas);
            }

            // Same per-branch weekly pairing for the window 28 to 21 days before thisMonday. This
            // block and the next also sum OutsideTraffic.
            vm.LastThreeWeek = new List<WeeklyData>();

            // OutsideTraffic is summed on the footfall side, and it stays on the output rows.
            var lastThreeWeekFootfallWeekly = lastThreeWeekFootfallData.GroupBy(d => new { BranchId = d.BranchId, Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = (Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                                                             OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                                                             ValueIn = d.Sum(v => v.ValueIn),
                                                             ValueOut = d.Sum(v => v.ValueOut)
                                                         }).ToList();
            // OutsideTraffic is summed on the sales side too, but only TransactionCount is copied
            // from these groups onto the output rows.
            var custsGroupBranchesTotals = lastThreeWeekSalesData.GroupBy(d => new { BranchId = d.BranchId, Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = (Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                                                             OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                                                             TransactionCount = d.Sum(v => v.TransactionCount)
                                                         }).ToList();

            var lastThreeWeekData = new WeeklyData();

            // Each footfall branch week takes the sales group with equal BranchId and Week, or
            // keeps zero.
            for (int z = 0; z < lastThreeWeekFootfallWeekly.Count(); z++)
            {
                lastThreeWeekData = lastThreeWeekFootfallWeekly[z];

                lastThreeWeekData.TransactionCount = 0;
                lastThreeWeekData.SalesConversion = 0;
                for (int u = 0; u < custsGroupBranchesTotals.Count(); u++)
                {
                    if (lastThreeWeekFootfallWeekly[z].BranchId == custsGroupBranchesTotals[u].BranchId && lastThreeWeekFootfallWeekly[z].Week == custsGroupBranchesTotals[u].Week)
                    {
                        var custsGroupBranchesTotalCount = custsGroupBranchesTotals[u].TransactionCount;
                        // For example, 60 transactions against ValueIn 800 gives 7.5.
                        lastThreeWeekData.SalesConversion = lastThreeWeekFootfallWeekly[z].ValueIn == 0 ? 0 : Math.Round(custsGroupBranchesTotalCount * 100.0 / lastThreeWeekFootfallWeekly[z].ValueIn, 2);
                        lastThreeWeekData.TransactionCount = custsGroupBranchesTotalCount;
                        // The used sales group gets Week 0.
                        custsGroupBranchesTotals[u].Week = 0;
                    }
                }
                // Appended to vm.LastThreeWeek in GroupBy order.
                vm.LastThreeWeek.Add(lastThreeWeekData);
            }

            // Same per-branch weekly pairing for the window 35 to 28 days before thisMonday, the
            // oldest window and the only one outside the 28-day span.
            vm.LastFourWeek = new List<WeeklyData>();

            // Footfall grouped by branch and financial week, summing OutsideTraffic, ValueIn and
            // ValueOut.
            var lastFourWeekFootfallWeekly = lastFourWeekFootfallData.GroupBy(d => new { BranchId = d.BranchId, Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = (Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                                                             OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                                                             ValueIn = d.Sum(v => v.ValueIn),
                                                             ValueOut = d.Sum(v => v.ValueOut)
                                                         }).ToList();
            // Sales grouped by the same key. Its OutsideTraffic sum is not carried into the
            // result.
            var branchFourWeek = lastFourWeekSalesData.GroupBy(d => new { BranchId = d.BranchId, Week = (Utility.ConvertToDateTime(d.Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek) })
                                                         .Select(d => new WeeklyData
                                                         {
                                                             BranchId = d.FirstOrDefault().BranchId,
                                                             Timestamp = d.FirstOrDefault().Date,
                                                             Date = Utility.ConvertToDateTime(d.FirstOrDefault().Date),
                                                             Week = (Utility.ConvertToDateTime(d.FirstOrDefault().Date) >= fse.LastYear.FinancialStartDate && Utility.ConvertToDateTime(d.FirstOrDefault().Date) <= fse.LastYear.FinancialEndDate) ? Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.LastYear.FinancialStartDate.Month, fse.LastYear.FinancialStartDate.Day, firstDayOfWeek) : Utility.GetWeekCount(Utility.ConvertToDateTime(d.FirstOrDefault().Date), fse.ThisYear.FinancialStartDate.Month, fse.ThisYear.FinancialStartDate.Day, firstDayOfWeek),
                                                             OutsideTraffic = d.Sum(v => v.OutsideTraffic),
                                                             TransactionCount = d.Sum(v => v.TransactionCount)
                                                         }).ToList();

            var fourWeekDatas = new WeeklyData();

            // Each footfall branch week takes its matching sales group, or keeps zero.
            for (int v = 0; v < lastFourWeekFootfallWeekly.Count(); v++)
            {
                fourWeekDatas = lastFourWeekFootfallWeekly[v];

                fourWeekDatas.TransactionCount = 0;
                fourWeekDatas.SalesConversion = 0;
                for (int x = 0; x < branchFourWeek.Count(); x++)
                {
                    if (lastFourWeekFootfallWeekly[v].BranchId == branchFourWeek[x].BranchId && lastFourWeekFootfallWeekly[v].Week == branchFourWeek[x].Week)
                    {
                        var fourWeeksCustomerCount = branchFourWeek[x].TransactionCount;
                        // Zero footfall gives 0; otherwise transactions per 100 visitors, rounded
                        // to two decimals.
                        fourWeekDatas.SalesConversion = lastFourWeekFootfallWeekly[v].ValueIn == 0 ? 0 : Math.Round(fourWeeksCustomerCount * 100.0 / lastFourWeekFootfallWeekly[v].ValueIn, 2);
                        fourWeekDatas.TransactionCount = fourWeeksCustomerCount;
                        // The used sales group gets Week 0.
                        branchFourWeek[x].Week = 0;
                    }
                }
                // Appended to vm.LastFourWeek whether matched or not.
                vm.LastFourWeek.Add(fourWeekDatas);
            }

            // The returned lists hold the footfall group objects after TransactionCount and
            // SalesConversion were written onto them.
            return vm;
        }

    }
}
