/*
 * Builds the company footfall dashboard as a JSON list of five charts, optionally narrowed to one
 * region's sites. It reads the company setting to pick the first day of the week, and gets
 * financial-year bounds from GetFinancialWeekList. It loads daily summaries for the whole span
 * from last financial year's start to this one's end. StatisticWeekly then buckets those summaries
 * into per-branch weeks, per-day totals, month days and year weeks around the selected week. The
 * method turns each bucket into series, filling gaps with zeros so that parallel lists stay
 * aligned by index.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Globalization;
using System.Linq.Expressions;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// thisMonday must be in the exact "dd/MM/yyyy" form, or ParseExact throws a
        /// FormatException. An empty selectedRegionID means the whole company. The five charts are
        /// returned in a fixed order: week-by-week lines, week-by-week bars, month-to-day bars,
        /// this-year weekly line, then four-week per-branch bars.
        /// </summary>
        [HttpGet]
        public JsonResult getCompanyFootfallReport(string thisMonday, string selectedRegionID = "")
        {
            // The five charts go into this list, and its order is what tells them apart in the
            // response.
            List<ChartViewModel> targetChart = new List<ChartViewModel>();
            List<VisitDurationChartViewModel> visitChart = new List<VisitDurationChartViewModel>();
            var company = this.companyService.GetCompany(MyHelper.CompanyCode);

            var companySetting =
                this.companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
            // These are the defaults used when there is no setting. A stored value of zero also
            // counts as unset, so the same 15 and 30 are used.
            int durationMin = 15;
            int durationMax = 30;
            string[] financialWeek = { "1", "1" };
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
            if (companySetting != null)
            {
                durationMin = companySetting.DwellTimeCategoriesMin != 0
                    ? companySetting.DwellTimeCategoriesMin
                    : 15;
                durationMax = companySetting.DwellTimeCategoriesMax != 0
                    ? companySetting.DwellTimeCategoriesMax
                    : 30;
                if (companySetting.FinancialWeekDate != null)
                    financialWeek = new string[] { companySetting.FinancialWeekDate };
                // Only "Sunday" and "Saturday" are recognised. Any other text, including null,
                // falls back to Monday.
                firstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday"
                    ? DayOfWeek.Sunday
                    : (companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday);
            }
            else
            {
                // With no company setting the week starts on Monday, so the Sunday set above never
                // survives either branch.
                firstDayOfWeek = DayOfWeek.Monday;
            }
            var regionalSites = new RegionalSiteViewModel();
            var siteIds = new List<long>();
            bool GivenRegion = false;
            // Only the exact empty string counts as "no region". A null ID is not equal to "" and
            // so takes this branch.
            if (selectedRegionID != "")
            {
                GivenRegion = true;
                // siteIds stays empty unless a region is given, and GivenRegion tells the daily
                // query whether to filter by it.
                regionalSites = this.ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                siteIds = regionalSites.SiteIDList;
            }

            var today = DateTime.Now;
            var thisMonday1 = DateTime.ParseExact(thisMonday, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // These calendar-year bounds are replaced two lines below by the financial-year
            // bounds. The daily query therefore spans from the start of last financial year to the
            // end of this one.
            var startLastYear = new DateTime(today.Year - 1, 1, 1);
            var endThisYear = new DateTime(today.Year, today.Month, today.Day);
            var financialYear = GetFinancialWeekList(today, companySetting);
            startLastYear = financialYear.LastYear.FinancialStartDate;
            endThisYear = financialYear.ThisYear.FinancialEndDate;
            var DailyList =
                this.ffReportSummaryDailyService.GetCompanySummaryDaily(
                    MyHelper.CompanyCode, startLastYear, endThisYear, company, GivenRegion, siteIds);
            // The selected week runs from thisMonday1 up to, but not including, thisMonday1 plus
            // seven days. That end is passed first, with today and the week start after it.
            var weeklyData = this.ffReportSummaryDailyService.StatisticWeekly(DailyList, thisMonday1.AddDays(7),
                today, thisMonday1, firstDayOfWeek, financialYear);
            List<string> xAxis = new List<string>();
            var endOfYear = new DateTime(today.Year, 12, 31);
            // Dec 31 falls in week 52 or 53 under this rule, so the labels run "0" up to that
            // count minus one.
            var totalWeekOfYear = CultureInfo.CurrentCulture.Calendar.GetWeekOfYear(endOfYear, CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);

            for (var cal = 0; cal < totalWeekOfYear; cal++)
            {
                xAxis.Add(cal.ToString());
            }
            // Holds one value per branch per day across four weeks, flattened branch by branch.
            // branchId repeats each branch's ID once for every value it has.
            var SeriesBarThisWeekBranches = new SeriesVM<int>
            {
                name = "This Week Branches Daily Footfall",
                type = ChartType.COLUMN,
                data = new List<int>(),
                branchId = new List<long>()
            };
            var SeriesBarThisMonth = new SeriesVM<int>
            {
                name = "Month to Day Company Daily Footfall",
                type = ChartType.COLUMN,
                data = new List<int>()
            };
            var SeriesBarLastTwoWeek = new SeriesVM<int>
            {
                name = "Last Two Week Company Daily Footfall",
                type = ChartType.COLUMN,
                data = new List<int>()
            };
            var SeriesBarLastWeek = new SeriesVM<int>
            {
                name = "Last Week Company Daily Footfall",
                type = ChartType.COLUMN,
                data = new List<int>(),
                changes = new List<double>()
            };
            var SeriesBarThisWeek = new SeriesVM<int>
            {
                name = "This Week Company Daily Footfall",
                type = ChartType.COLUMN,
                data = new List<int>(),
                changes = new List<double>()
            };
            var SeriesLineThisYearWeekly = new SeriesVM<int>
            {
                name = "This Year Weekly Company Footfall",
                type = ChartType.LINE,
                data = new List<int>(),
                changes = new List<double>()
            };
            // Each week line below holds one value per distinct branch, in the same order as
            // thisBranchId. weekNumber stays 0 until some branch has data for that week.
            var SeriesLineLastFourWeek = new SeriesVM<int>
            {
                name = "Last Four Week Company Footfall",
                type = ChartType.LINE,
                data = new List<int>(),
                changes = new List<double>(),
                weekNumber = 0
            };
            // Only this series carries branch IDs, names and comments. The other week series share
            // its index order.
            var SeriesLineLastThreeWeek = new SeriesVM<int>
            {
                name = "Last Three Week Company Footfall",
                type = ChartType.LINE,
                data = new List<int>(),
                branchId = new List<long>(),
                branchName = new List<string>(),
                changes = new List<double>(),
                comment = new List<string>(),
                weekNumber = 0
            };
            var SeriesLineLastTwoWeek = new SeriesVM<int>
            {
                name = "Last Two Week Company Footfall",
                type = ChartType.LINE,
                data = new List<int>(),
                changes = new List<double>(),
                weekNumber = 0
            };
            var SeriesLineLastWeek = new SeriesVM<int>
            {
                name = "Last Week Company Footfall",
                type = ChartType.LINE,
                data = new List<int>(),
                changes = new List<double>(),
                weekNumber = 0
            };
            var SeriesLineThisWeek = new SeriesVM<int>
            {
                name = "This Week Company Footfall",
                type = ChartType.COLUMN,
                data = new List<int>(),
                changes = new List<double>(),
                weekNumber = 0
            };
            List<FFBranch> branches = null;
            // A superadmin gets every branch with no company code, even when a region is selected.
            // In that case the region still narrows the daily data through siteIds but not the
            // branch list.
            if (MyHelper.Role == "superadmin")
            {
                branches = this.ffCompositeService.GetAllBranches().ToList();

            }
            else if (GivenRegion)
            {
                branches = regionalSites.SiteList;
            }
            else
            {
                branches = this.ffCompositeService.GetAllBranches(MyHelper.CompanyCode).ToList();

            }

            List<long> thisBranchId = new List<long>();
            List<string> thisBranchName = new List<string>();
            List<string> thisBranchComment = new List<string>();
            string previousBranchName = "";

            // Only consecutive rows with the same BranchName are merged, keeping the first ID of
            // each run. For example, names A, A, B, A give three entries: A, B, A.
            for (int i = 0; i < branches.Count; i++)
            {
                string thisBranchName1 = "";
                thisBranchName1 = branches[i].BranchName;
                if (previousBranchName != thisBranchName1)
                {
                    previousBranchName = branches[i].BranchName;
                    thisBranchId.Add(branches[i].ID);
                    thisBranchName.Add(branches[i].BranchName);
                    thisBranchComment.Add(branches[i].Comment);
                }
            }
            // A branch with no entry in a week's data gets 0 rather than being skipped. This keeps
            // every series the same length as thisBranchId.
            for (int i = 0; i < thisBranchId.Count; i++)
            {
                var fourWeeksBranchData = weeklyData.LastFourWeek.Find(f => f.BranchId == thisBranchId[i]);
                var lastThreeWeekBranchData = weeklyData.LastThreeWeek.Find(f => f.BranchId == thisBranchId[i]);
                var lastTwoWeekBranchData = weeklyData.LastTwoWeek.Find(f => f.BranchId == thisBranchId[i]);
                var lastWeekBranchData = weeklyData.LastWeek.Find(f => f.BranchId == thisBranchId[i]);
                var thisWeekBranchData = weeklyData.ThisWeek.Find(f => f.BranchId == thisBranchId[i]);

                var fourWeeksBranch = fourWeeksBranchData == null ? 0 : fourWeeksBranchData.ValueIn;
                var lastThreeWeekBranch = lastThreeWeekBranchData == null ? 0 : lastThreeWeekBranchData.ValueIn;
                var lastTwoWeekBranch = lastTwoWeekBranchData == null ? 0 : lastTwoWeekBranchData.ValueIn;
                var lastWeekBranch = lastWeekBranchData == null ? 0 : lastWeekBranchData.ValueIn;
                var thisWeekBranch = thisWeekBranchData == null ? 0 : thisWeekBranchData.ValueIn;
                // A null comment becomes "" so the comment list has an entry for every branch.
                string comment = thisBranchComment[i] == null ? "" : thisBranchComment[i];
                SeriesLineLastFourWeek.data.Add(fourWeeksBranch);
                SeriesLineLastThreeWeek.data.Add(lastThreeWeekBranch);
                SeriesLineLastThreeWeek.branchId.Add(thisBranchId[i]);
                SeriesLineLastThreeWeek.branchName.Add(thisBranchName[i].ToString());
                SeriesLineLastThreeWeek.comment.Add(comment);
                SeriesLineLastTwoWeek.data.Add(lastTwoWeekBranch);
                SeriesLineLastWeek.data.Add(lastWeekBranch);
                SeriesLineThisWeek.data.Add(thisWeekBranch);

                // The week number comes from the first branch, in list order, that has data for
                // that week. Later branches never overwrite it.
                if (SeriesLineLastFourWeek.weekNumber == 0 && fourWeeksBranchData != null)
                {
                    SeriesLineLastFourWeek.weekNumber = fourWeeksBranchData.Week;
                }

                if (SeriesLineLastThreeWeek.weekNumber == 0 && lastThreeWeekBranchData != null)
                {
                    SeriesLineLastThreeWeek.weekNumber = lastThreeWeekBranchData.Week;
                }

                if (SeriesLineLastTwoWeek.weekNumber == 0 && lastTwoWeekBranchData != null)
                {
                    SeriesLineLastTwoWeek.weekNumber = lastTwoWeekBranchData.Week;
                }

                if (SeriesLineLastWeek.weekNumber == 0 && lastWeekBranchData != null)
                {
                    SeriesLineLastWeek.weekNumber = lastWeekBranchData.Week;
                }

                if (SeriesLineThisWeek.weekNumber == 0 && thisWeekBranchData != null)
                {
                    SeriesLineThisWeek.weekNumber = thisWeekBranchData.Week;
                }

                // A zero previous value is replaced by 1 so the percentage never divides by zero.
                // For example, 0 then 40 gives (40 − 0) × 100 / 1 = 4000, while 50 then 40 gives
                // −20.
                int validlastThreeWeekBranch = 0;
                if (lastThreeWeekBranch == 0) validlastThreeWeekBranch = 1;
                else validlastThreeWeekBranch = lastThreeWeekBranch;

                int validlastTwoWeekBranch = 0;
                if (lastTwoWeekBranch == 0) validlastTwoWeekBranch = 1;
                else validlastTwoWeekBranch = lastTwoWeekBranch;

                int validlastWeekBranch = 0;
                if (lastWeekBranch == 0) validlastWeekBranch = 1;
                else validlastWeekBranch = lastWeekBranch;

                int validfourWeeksBranch = 0;
                if (fourWeeksBranch == 0) validfourWeeksBranch = 1;
                else validfourWeeksBranch = fourWeeksBranch;

                // Each week's change is measured against the week before it. The four-week series
                // is the baseline, so its changes list is left empty.
                SeriesLineLastThreeWeek.changes.Add(((lastThreeWeekBranch - fourWeeksBranch) * 100.0) / validfourWeeksBranch);
                SeriesLineLastTwoWeek.changes.Add(((lastTwoWeekBranch - lastThreeWeekBranch) * 100.0) / validlastThreeWeekBranch);
                SeriesLineLastWeek.changes.Add(((lastWeekBranch - lastTwoWeekBranch) * 100.0) / validlastTwoWeekBranch);
                SeriesLineThisWeek.changes.Add(((thisWeekBranch - lastWeekBranch) * 100.0) / validlastWeekBranch);
            }

            // Walks the seven days of the selected week. Each day is matched to the same weekday
            // one and two weeks earlier by shifting 7 and 14 days.
            for (var d = thisMonday1; d < thisMonday1.AddDays(7); d = d.AddDays(1))
            {
                // Matching is by "dd MMM" text in the current culture, so it relies on the service
                // formatting Date the same way. The year plays no part in the match.
                var thisWeekData = weeklyData.ThisWeekDayTotal.Find(f => f.Date == d.ToString("dd MMM"));
                var lastWeekData = weeklyData.LastWeekDayTotal.Find(f => f.Date == d.AddDays(-7).ToString("dd MMM"));
                var lastTwoWeekData = weeklyData.LastTwoWeekDayTotal.Find(f => f.Date == d.AddDays(-14).ToString("dd MMM"));

                int lastTwoWeek = lastTwoWeekData == null ? 0 : lastTwoWeekData.ValueIn;
                int lastWeek = lastWeekData == null ? 0 : lastWeekData.ValueIn;
                int thisWeek = thisWeekData == null ? 0 : thisWeekData.ValueIn;

                SeriesBarLastTwoWeek.data.Add(lastTwoWeek);
                SeriesBarLastWeek.data.Add(lastWeek);
                SeriesBarThisWeek.data.Add(thisWeek);

                int validthisWeek = 0;
                if (thisWeek == 0) validthisWeek = 1;
                else validthisWeek = thisWeek;

                int validlastWeek = 0;
                if (lastWeek == 0) validlastWeek = 1;
                else validlastWeek = lastWeek;

                int validlastTwoWeek = 0;
                if (lastTwoWeek == 0) validlastTwoWeek = 1;
                else validlastTwoWeek = lastTwoWeek;

                // Only last week (against two weeks ago) and this week (against last week) get
                // day-level changes. The two-weeks-ago bar has none.
                SeriesBarLastWeek.changes.Add(((lastWeek - lastTwoWeek) * 100.0) / validlastTwoWeek);
                SeriesBarThisWeek.changes.Add(((thisWeek - lastWeek) * 100.0) / validlastWeek);
            }

            var dayOfWeek = CultureInfo.InvariantCulture.Calendar.GetDayOfWeek(thisMonday1);

            var startOfWeek = thisMonday1;
            if (dayOfWeek >= DayOfWeek.Monday && dayOfWeek <= DayOfWeek.Wednesday)
            {
                startOfWeek = thisMonday1.AddDays(3);
            }

            //get footfall month to day
            var firstDayOfMonth = new DateTime(thisMonday1.Year, thisMonday1.Month, 1);
            // Runs from the 1st of the selected week's month to the end of that week. It can spill
            // into the next month: for thisMonday 29 Jan it covers 1 Jan to 4 Feb, which is 35
            // values.
            var toDayOfMonth = thisMonday1.AddDays(7);
            for (var d = firstDayOfMonth; d < toDayOfMonth; d = d.AddDays(1))
            {
                var MonthToDay = weeklyData.ThisMonthDay.Find(f => f.Date == d.ToString("dd MMM"));
                var MonthToDayValue = MonthToDay == null ? 0 : MonthToDay.ValueIn;
                SeriesBarThisMonth.data.Add(MonthToDayValue);
            }
            var lastValidWeek = financialYear.ThisYear.FinancialEndDate;

            // Both counts use firstDayOfWeek and the month and day of a financial-year start. The
            // first is measured up to this financial year's end date, the second up to the end of
            // the selected week.
            long lastYearWeek =
                Utility.GetWeekCount(lastValidWeek, financialYear.LastYear.FinancialStartDate.Month,
                    financialYear.LastYear.FinancialStartDate.Day, firstDayOfWeek);
            long thisYearWeek =
                Utility.GetWeekCount(thisMonday1.AddDays(7), financialYear.ThisYear.FinancialStartDate.Month,
                    financialYear.ThisYear.FinancialStartDate.Day, firstDayOfWeek);

            long totalWeek = 0;
            // When the financial year ends in a different calendar year from the selected week's
            // end, the two counts are added. Otherwise only the count up to the financial end is
            // used.
            if (lastValidWeek.Year != thisMonday1.AddDays(7).Year)
                totalWeek = lastYearWeek + thisYearWeek;
            else
                totalWeek = lastYearWeek;


            // Adds one value per week from 1 to totalWeek, with weeks missing from ThisYearWeek
            // giving 0. The series length is therefore totalWeek.
            for (int week = 1; week <= totalWeek; week++)
            {
                var thisWeekDateData = weeklyData.ThisYearWeek.Find(f => f.Week == week);

                int thisWeekDate = thisWeekDateData == null ? 0 : thisWeekDateData.ValueIn;

                SeriesLineThisYearWeekly.data.Add(thisWeekDate);
            }

            for (int j = 0; j < thisBranchId.Count; j++)
            {
                // Covers 28 days, from three weeks before thisMonday1 through the last day of the
                // selected week. With 3 branches the series ends up with 84 values, and branchId
                // with 84 matching IDs.
                for (var d = thisMonday1.AddDays(-21); d < thisMonday1.AddDays(7); d = d.AddDays(1))
                {
                    // Each lookup scans the whole FourWeeksDay list, filtering by both date text
                    // and branch, once for every branch-day pair.
                    var dayData = weeklyData.FourWeeksDay.Find(f =>
                        f.Date == d.ToString("dd MMM") && f.BranchId == thisBranchId[j]);

                    int day = dayData == null ? 0 : dayData.ValueIn;
                    SeriesBarThisWeekBranches.data.Add(day);
                    SeriesBarThisWeekBranches.branchId.Add(thisBranchId[j]);
                }
            }

            // Groups the five per-branch week lines, from oldest to this week, as one chart so
            // their values line up by branch index.
            var ChartLineWeekByWeek = new ChartViewModel()
            {
                series = new List<SeriesVM>()
                {
                    SeriesLineLastFourWeek,
                    SeriesLineLastThreeWeek,
                    SeriesLineLastTwoWeek,
                    SeriesLineLastWeek,
                    SeriesLineThisWeek
                }
            };

            var ChartBarWeekByWeek = new ChartViewModel()
            {
                series = new List<SeriesVM>()
                {
                    SeriesBarLastTwoWeek,
                    SeriesBarLastWeek,
                    SeriesBarThisWeek
                }
            };

            // Holds only the month-to-day series, whose length depends on how many days lie
            // between the 1st and the week end.
            var ChartBarDaily = new ChartViewModel()
            {
                series = new List<SeriesVM>()
                {
                   SeriesBarThisMonth
                }
            };

            var ChartLineDaily = new ChartViewModel()
            {
                series = new List<SeriesVM>()
                {
                  SeriesLineThisYearWeekly
                }
            };

            var ChartBar7Weeks = new ChartViewModel()
            {
                series = new List<SeriesVM>()
                {
                SeriesBarThisWeekBranches
                }
            };
            // The order added here is the chart order described for this action. Indexes 0 to 4
            // follow it.
            targetChart.Add(ChartLineWeekByWeek);
            targetChart.Add(ChartBarWeekByWeek);

            targetChart.Add(ChartBarDaily);
            targetChart.Add(ChartLineDaily);

            targetChart.Add(ChartBar7Weeks);

            // ASP.NET MVC refuses to send a JsonResult on a GET unless AllowGet is set, and this
            // action is GET-only.
            return new JsonResult() { Data = targetChart, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
    }
}
