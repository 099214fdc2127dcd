/*
 * Builds one branch's store summary dashboard as a JSON array of chart models. The charts compare
 * footfall, outside traffic, turn-in rate, visit duration, returning customers and sales across
 * calendar months, financial weeks, the last 31 days, two consecutive weeks, a matched week of
 * last year and hourly slots. The single GET action reads company settings, branch coordinates and
 * operating hours. It then pulls daily footfall and sales from last year's financial start, plus
 * hourly data for the requested range, through injected services. Category labels are laid out
 * first, and each series is then filled in lockstep with them by looking up precomputed trend
 * buckets by month text, week string, "dd MMM" date text or hour slot, writing zeros for gaps and
 * days off. A closing pass over the seven-day series derives totals, averages and change strings,
 * and the series are grouped into charts whose position in the returned list is fixed.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.ViewModel;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Report
        /// <summary>
        /// Serves a GET for one branch's dashboard. start and end must be "dd/MM/yyyy" text; both
        /// parse to midnight, so the loops below treat end as a whole day by running to end plus
        /// one day. A non-empty selectedRegionID switches only the hourly footfall query to a
        /// regional view. branchId selects the operating hours, coordinates, daily and hourly data
        /// and camera count; when it matches no branch the coordinates stay at zero. The result is
        /// the chart list, with GET allowed.
        /// </summary>
        [HttpGet]
        public JsonResult GetStoreSummaryReport(string start, string end, string selectedRegionID = "", long branchId = 0)
        {
            //List
            List<ChartViewModel> charts = new List<ChartViewModel>();
            // These hours feed the isDayOff and operateHour tables built further down. An empty
            // list leaves every day open, with a start and end hour of zero, which the hourly loop
            // treats as "use every hour".
            List<FFBranchOperatingHourViewModel> branchOperatingHour = ffBranchOperatingHourService.GetStoreOperatingHour(branchId);

            //Date
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            // The settings row supplies the visit-duration band edges and the first day of the
            // week. Through GetFinancialWeekList it also supplies the financial year bounds. A
            // missing row is handled by the else branch below rather than by failing.
            CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);

            // Both branches of the settings check below overwrite this value. Sunday therefore
            // survives only when the stored setting text is exactly "Sunday".
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
            // min and max are the visit-duration band edges. Here they are used only to name the
            // band series at the end; the counts in each band arrive already split from the
            // services.
            int min = 15;
            int max = 30;

            if (companySetting != null)
            {
                // A stored zero is read as unset and falls back to 15 or 30. For example, Min 10
                // with Max 0 gives bands named from 10 and 30.
                min = companySetting.DwellTimeCategoriesMin != 0 ? companySetting.DwellTimeCategoriesMin : 15;
                max = companySetting.DwellTimeCategoriesMax != 0 ? companySetting.DwellTimeCategoriesMax : 30;
                // The comparison is exact and case-sensitive. Any text other than "Sunday",
                // "Saturday" or "Friday", including "sunday" or null, becomes Monday.
                firstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday :
                                companySetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday;
            }
            else
            {
                // With no settings row the week starts on Monday, not on the Sunday assigned
                // above.
                firstDayOfWeek = DayOfWeek.Monday;
            }

            //Branch
            List<FFBranch> branchs = null;
            // Superadmins search every branch and other roles only their company's branches. This
            // list is used solely to find the selected branch's latitude and longitude.
            if (MyHelper.Role == "superadmin")
                branchs = ffCompositeService.GetAllBranches().ToList();
            else
                branchs = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false).ToList();
            double latitude = 0.00;
            double longitude = 0.00;
            // Scans the whole list without stopping early. If an ID occurs twice the last match
            // wins, and if none matches both coordinates stay 0.00.
            for (int i = 0; i < branchs.Count; i++)
            {
                if (branchs[i].ID == branchId)
                {
                    latitude = branchs[i].Latitude;
                    longitude = branchs[i].Longitude;
                }
            }

            // Both stay empty unless a region is chosen, so the hourly footfall service gets an
            // empty site list and a false flag for a single-branch view.
            RegionalSiteViewModel regionalSite = new RegionalSiteViewModel();
            List<long> regionalTagSiteID = new List<long>();

            bool IsRegionalTagView = false;

            // Only the empty string counts as "no region". A null argument also takes this branch,
            // because null is not equal to "".
            if (selectedRegionID != "")
            {
                IsRegionalTagView = true;

                // The site list from the regional lookup is passed only to the hourly footfall
                // query; daily footfall and sales are still read for branchId alone.
                regionalSite = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                regionalTagSiteID = regionalSite.SiteIDList;

            }

            // ParseExact with the invariant culture accepts only this layout and throws a
            // FormatException otherwise. So 05/03/2024 is 5 March 2024, while 2024-03-05 fails the
            // request.
            DateTime dateStart = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime dateEnd = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // Holds the same value as dateEnd and bounds the two long daily queries.
            DateTime dateEndForLast30Days = dateEnd;

            // This call returns the financial year bounds for this year and last year, worked out
            // from the start date and the settings. Every weekly label, and the week numbering
            // used for the last-year window, is laid out against these bounds.
            FinancialYearVM financialWeeksLists = GetFinancialWeekList(dateStart, companySetting);

            // The daily reads begin at last year's financial start, so one fetch covers both years
            // for the monthly, weekly, daily and week-comparison trends.
            DateTime firstDayOfLastYearStart = financialWeeksLists.LastYear.FinancialStartDate;

            // The bounds of the 30-day window are kept as ISO date text and shipped inside
            // avgVisitDuration30Days. For example, an end of 15/03/2024 gives "2024-02-14" and
            // "2024-03-15".
            string start30LastDay = dateEnd.AddDays(-30).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            string end30LastDay = dateEnd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

            // Daily footfall and sales span from last year's financial start to dateEnd, while the
            // two hourly queries below span only the requested range.
            List<SummaryDailyVM> footfallListLifespan = ffReportSummaryDailyService.GetStoreSummaryDaily(branchId, firstDayOfLastYearStart, dateEndForLast30Days);
            List<FFEPosTransactionDataViewModel> salesListLifespan = ffEPosTransactionDataService.GetEPosTransactionData(branchId, firstDayOfLastYearStart, dateEndForLast30Days);
            // Only hourly footfall takes the regional flag and site list; the hourly sales query
            // right after it is keyed by branch and dates alone.
            List<SummaryHourlyVM> hourlyFootfallListLifespan = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, dateStart, dateEnd, company, IsRegionalTagView, regionalTagSiteID);
            List<FFEPosTransactionDataViewModel> hourlySalesListLifespan = ffEPosTransactionDataService.GetEPosTransactionData(branchId, dateStart, dateEnd);

            // Sales and footfall trends are bucketed with the same start date, week start and
            // financial weeks, so their Month text and WeekString values line up for the paired
            // lookups in the monthly and weekly fill loops.
            MonthlyDataViewModel salesListLifespanMonthlyCalculated = ffEPosTransactionDataService.CalculateMonthlyTrend(salesListLifespan, dateStart, firstDayOfWeek, financialWeeksLists);
            WeeklyDataViewModel salesListLifespanWeeklyCalculated = ffEPosTransactionDataService.CalculateWeeklyTrend(salesListLifespan, dateStart, firstDayOfWeek, financialWeeksLists);

            // The daily trend is anchored on dateEnd. Its LastYear and ThisYear entries are
            // matched later by "dd MMM" text, which carries no year.
            DailyDataViewModel salesListLifespanDailyCalculated = ffEPosTransactionDataService.newCalculateDailyTrend(salesListLifespan, dateEnd);
            DailyDataViewModel salesListLifespanMTDCalculated = ffEPosTransactionDataService.CalculateMTDTrend(salesListLifespan);
            DailyDataViewModel salesListLifespanMYDCalculated = ffEPosTransactionDataService.CalculateYTDTrend(salesListLifespan);

            // Grouped hourly sales are matched later by converting each entry's Timestamp to a
            // DateTime and comparing it with each hour slot.
            HourlyDataViewModel salesHourlyListLifespanCalculated = ffEPosTransactionDataService.GroupHourlyData(hourlySalesListLifespan);

            MonthlyDataViewModel footfallListLifespanMonthlyCalculated = ffReportSummaryDailyService.CalculateMonthlyTrend(footfallListLifespan, dateStart, firstDayOfWeek, financialWeeksLists);
            // The trailing false is passed only to the footfall weekly trend; the sales weekly
            // trend above takes no such argument.
            WeeklyDataViewModel footfallListLifespanWeeklyCalculated = ffReportSummaryDailyService.CalculateWeeklyTrend(footfallListLifespan, dateStart, firstDayOfWeek, financialWeeksLists, false);

            DailyDataViewModel footfallListLifespanDailyCalculated = ffReportSummaryDailyService.newCalculateDailyTrend(footfallListLifespan, dateEnd);

            DailyDataViewModel footfallListLifespanMTDCalculated = ffReportSummaryDailyService.CalculateMTDTrend(footfallListLifespan);
            DailyDataViewModel footfallListLifespanMYDCalculated = ffReportSummaryDailyService.CalculateYTDTrend(footfallListLifespan);

            // Grouped hourly footfall is matched later by its Date equalling an hour slot of the
            // requested range.
            HourlyDataViewModel footfallListThisWeekLifespanCalculated =
                ffCameraHourlyValueService.GroupThisWeekHourlyData(hourlyFootfallListLifespan);

            // The previous week is the seven days before start, and "this week" begins at start.
            // For example, a start of 11/03/2024 gives a previous week of 4 to 10 March and a
            // current week of 11 to 17 March.
            DateTime LastWeekDate = System.DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(-7);
            DateTime ThisWeekDate = System.DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // Each comparison splits sales or footfall into LastWeek and ThisWeek lists keyed by
            // "dd MMM". The footfall result from this pair is read only for the raw footfall
            // behind this week's revenue per visitor.
            LastWeekAndThisWeekDailyDataViewModel salesLastWeekAndThisWeekDailyCalculated =
                ffEPosTransactionDataService.CompareLastWeekAndThisWeekTrend(salesListLifespan, LastWeekDate, ThisWeekDate);
            LastWeekAndThisWeekDailyDataViewModel footfallLastWeekAndThisWeekDailyCalculated =
                ffReportSummaryDailyService.CompareLastWeekAndThisWeekTrend(footfallListLifespan, LastWeekDate, ThisWeekDate);

            List<string> CategoriesInDayToHourName = new List<string>();

            // Hour labels run from dateStart midnight up to and including the midnight after
            // dateEnd, in "H:00" form such as "0:00" or "13:00". A seven-day range therefore
            // yields 7 × 24 + 1 = 169 labels.
            for (DateTime date = dateStart; date <= dateEnd.AddDays(1); date = date.AddHours(1))
            {
                CategoriesInDayToHourName.Add(date.ToString("H:00"));
            }

            // The same footfall comparison is computed a second time. This copy feeds the
            // fourteen-day loop that fills the previous-week and current-week series.
            LastWeekAndThisWeekDailyDataViewModel footfallLastWeekAndThisWeekDailyCalculatedOld = ffReportSummaryDailyService.CompareLastWeekAndThisWeekTrend(footfallListLifespan, LastWeekDate, ThisWeekDate);
            List<string> CategoriesInAMonth = new List<string>();
            // Month labels cover January to December of dateStart's calendar year whatever the
            // financial year is. The loop stops before 31 December, so 1 December is the last step
            // and there are twelve labels.
            DateTime monthDateStart = new DateTime(dateStart.Year, 1, 1);
            DateTime monthDateEnd = new DateTime(monthDateStart.Year, 12, 31);

            // "MMM" is formatted with the current thread culture. The monthly fill loop compares
            // this text exactly with each trend entry's Month, so both sides have to produce the
            // same month names.
            for (DateTime date = monthDateStart; date < monthDateEnd; date = date.AddMonths(1))
            {
                CategoriesInAMonth.Add(date.ToString("MMM"));
            }

            // Each year gets two label lists. "year week" strings such as "2023 14" key the weekly
            // lookups, and the bare week numbers become the weekly charts' categories.
            List<string> categoriesInLastYearWeek = new List<string>();
            List<string> categoriesInLastYearWeekName = new List<string>();
            List<string> categoriesInThisYearWeek = new List<string>();
            List<string> categoriesInThisYearWeekName = new List<string>();

            // Each label is taken from the date six days into a seven-day step. A financial start
            // of 1 April 2023 gives 7 April, 14 April and so on, up to the financial end date.
            DateTime inDateStart = financialWeeksLists.LastYear.FinancialStartDate.AddDays(6);

            for (DateTime date = inDateStart; date <= financialWeeksLists.LastYear.FinancialEndDate; date = date.AddDays(7))
            {
                // GetWeekCount numbers the week from the financial start's month and day and the
                // configured first weekday. The year in the label is the calendar year of the
                // stepped date, not of the financial start.
                int weekCount = Utility.GetWeekCount(date, financialWeeksLists.LastYear.FinancialStartDate.Month, financialWeeksLists.LastYear.FinancialStartDate.Day, firstDayOfWeek);
                categoriesInLastYearWeek.Add(date.Year.ToString() + " " + weekCount.ToString());
                categoriesInLastYearWeekName.Add(weekCount.ToString());

            }

            // The current financial year gets the same layout. The two years' lists can differ in
            // length, which the weekly charts resolve with fifthChartDateFlg.
            DateTime inDateStart2 = financialWeeksLists.ThisYear.FinancialStartDate.AddDays(6);

            for (DateTime date = inDateStart2; date <= financialWeeksLists.ThisYear.FinancialEndDate; date = date.AddDays(7))
            {
                int weekCount = Utility.GetWeekCount(date, financialWeeksLists.ThisYear.FinancialStartDate.Month, financialWeeksLists.ThisYear.FinancialStartDate.Day, firstDayOfWeek);
                categoriesInThisYearWeek.Add(date.Year.ToString() + " " + weekCount.ToString());
                categoriesInThisYearWeekName.Add(weekCount.ToString());

            }

            List<string> categoriesInLast30Days = new List<string>();
            // This gives thirty-one days, from dateEnd minus 30 through dateEnd, labelled like
            // "Thu 15/02". Every 30-day series filled below must gain exactly one entry per day to
            // stay aligned with these labels.
            for (DateTime date = dateEnd.AddDays(-30); date < dateEnd.AddDays(1); date = date.AddDays(1))
            {
                categoriesInLast30Days.Add(date.ToString("ddd dd/MM"));
            }

            //Last Year Data
            int ori = Utility.GetWeekCount(dateStart, financialWeeksLists.LastYear.FinancialStartDate.Month, financialWeeksLists.LastYear.FinancialStartDate.Day, firstDayOfWeek);
            // This block finds a Monday-to-Sunday week in the previous calendar year whose
            // position matches dateStart's week number (ori). It starts from 1 January of the year
            // before dateStart.
            DateTime tempLastYear = new DateTime(dateStart.Year - 1, 1, 1);
            // The shift is Thursday minus the weekday of 1 January, between -2 and 4. For example,
            // 1 January 2023, a Sunday, moves forward four days to Thursday 5 January, while a
            // Saturday moves back two days into December.
            int numsforward = ((int)DayOfWeek.Thursday - (int)tempLastYear.DayOfWeek);
            DateTime firstThursdayLastYear = tempLastYear.AddDays(numsforward);
            int ori2 = 0;
            // ori2 is the week number of that Thursday. When it is 1 or less, the Thursday already
            // lies in week one, so one week is taken off ori and adding the offset lands on week
            // ori rather than the week after.
            ori2 = Utility.GetWeekCount(firstThursdayLastYear, financialWeeksLists.LastYear.FinancialStartDate.Month, financialWeeksLists.LastYear.FinancialStartDate.Day, firstDayOfWeek);
            int nponetwo = ori;
            if (!(ori2 > 1))
            {
                nponetwo--;
            }
            // For example, ori 10 with ori2 1 gives nponetwo 9. Thursday 5 January 2023 plus 63
            // days is Thursday 9 March, so the window runs from Monday 6 March to Sunday 12 March.
            DateTime newDateMinus = firstThursdayLastYear.AddDays((nponetwo) * 7);
            DateTime newTDateMinus = newDateMinus.AddDays(-3);
            DateTime newTDateS2 = newTDateMinus.AddDays(6);

            //Monthly
            SeriesVM<int> lastYearFootfallMonthly = new SeriesVM<int> { name = "Last Year Monthly Footfall", type = ChartType.LINE, data = new List<int>() };
            // Series start empty and are filled in lockstep with their category lists. Several
            // instances are later placed in more than one chart, so the same object, with its
            // total and count, appears in each of those charts.
            SeriesVM<int> thisYearFootfallMonthly = new SeriesVM<int> { name = "This Year Monthly Footfall", type = ChartType.COLUMN, data = new List<int>() };
            SeriesVM<int> lastYearOutsideTrafficMonthly = new SeriesVM<int> { name = "Last Year Monthly Outside Traffic", type = ChartType.LINE, data = new List<int>(), color = Colors.ORANGE, fillColor = "#FFEFC1" };
            SeriesVM<int> thisYearOutsideTrafficMonthly = new SeriesVM<int> { name = "This Year Monthly Outside Traffic", type = ChartType.COLUMN, data = new List<int>(), color = Colors.ORANGE, fillColor = "#FFEFC1" };
            SeriesVM<double> lastYearTurnInRateMonthly = new SeriesVM<double> { name = "Last Year Monthly Turn In Rate", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<double> thisYearTurnInRateMonthly = new SeriesVM<double> { name = "This Year Monthly Turn In Rate", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> thisYearMonthlyRevenuePerVisitor = new SeriesVM<double> { name = "This Year Monthly Revenue Per Visitor", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> lastYearMonthlyRevenuePerVisitor = new SeriesVM<double> { name = "Last Year Monthly Revenue Per Visitor", type = ChartType.LINE, data = new List<double>() };

            // The duration-band series get their names only at the end, once min and max are
            // settled.
            SeriesVM<int> lastYearLessThan15minsListMonthly = new SeriesVM<int> { type = ChartType.LINE, data = new List<int>() };
            SeriesVM<int> lastYearBetween15Till30minsListMonthly = new SeriesVM<int> { type = ChartType.LINE, data = new List<int>() };
            SeriesVM<int> lastYearLargerThan30minsListMonthly = new SeriesVM<int> { type = ChartType.LINE, data = new List<int>() };
            SeriesVM<int> thisYearLessThan15minsListMonthly = new SeriesVM<int> { type = ChartType.LINE, data = new List<int>() };
            SeriesVM<int> thisYearBetween15Till30minsListMonthly = new SeriesVM<int> { type = ChartType.LINE, data = new List<int>() };
            SeriesVM<int> thisYearLargerThan30minsListMonthly = new SeriesVM<int> { type = ChartType.LINE, data = new List<int>() };
            SeriesVM<double> lastYearReturningRateMonthly = new SeriesVM<double> { name = "Last Year Returning Rate", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<double> thisYearReturningRateMonthly = new SeriesVM<double> { name = "This Year Returning Rate", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> lastYearAverageVisitDurationMonthly = new SeriesVM<double> { name = "Last Year Average Visit Duration", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<double> thisYearAverageVisitDurationMonthly = new SeriesVM<double> { name = "This Year Average Visit Duration", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<int> thisYearSalesVolumeMonthly = new SeriesVM<int> { name = "This Year Monthly Sales Volume", type = ChartType.COLUMN, data = new List<int>() };

            //Weekly
            SeriesVM<int> lastYearFootfallWeekly = new SeriesVM<int> { name = "Last Year Weekly Footfall", type = ChartType.LINE, data = new List<int>() };
            // The weekly series are filled against the "year week" label lists, one entry per
            // label of their own year.
            SeriesVM<int> thisYearFootfallWeekly = new SeriesVM<int> { name = "This Year Weekly Footfall", type = ChartType.COLUMN, data = new List<int>() };
            SeriesVM<double> lastYearRevenuePerVisitorWeekly = new SeriesVM<double> { name = "Last Year Weekly Revenue Per Visitor", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<double> thisYearRevenuePerVisitorWeekly = new SeriesVM<double> { name = "This Year Weekly Revenue Per Visitor", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<int> thisYearSalesVolumeWeekly = new SeriesVM<int> { name = "This Year Weekly Sales Volume", type = ChartType.COLUMN, data = new List<int>() };

            //Daily
            SeriesVM<int> lastYearFootfallDaily = new SeriesVM<int> { name = "Last Year Daily Footfall", type = ChartType.LINE, data = new List<int>() };
            // The 30-day series gain one entry for each of the 31 days, with zeros for days off
            // and missing records.
            SeriesVM<int> thisYearFootfallDaily = new SeriesVM<int> { name = "This Year Daily Footfall", type = ChartType.COLUMN, data = new List<int>() };
            SeriesVM<double> lastYearTrunInRateDaily = new SeriesVM<double> { name = "Last Year Daily Turn in rate", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<int> lastYearOutsideTrafficDaily = new SeriesVM<int> { name = "Last Year Daily Outside Traffic", type = ChartType.LINE, data = new List<int>() };
            SeriesVM<int> thisYearOutsideTrafficDaily = new SeriesVM<int> { name = "This Year Daily Outside Traffic", type = ChartType.COLUMN, data = new List<int>() };
            // This is not a metric series. It carries the 30-day window bounds as text in
            // dateInFormat and the branch latitude and longitude as its two data values, and it
            // travels inside the daily footfall chart.
            SeriesVM<double> avgVisitDuration30Days = new SeriesVM<double>();
            avgVisitDuration30Days.data = new List<double>();
            avgVisitDuration30Days.dateInFormat = new List<string>();

            SeriesVM<int> lastYearLessThan15minsListDaily = new SeriesVM<int> { type = ChartType.LINE, data = new List<int>() };
            SeriesVM<int> lastYearBetween15Till30minsListDaily = new SeriesVM<int> { type = ChartType.LINE, data = new List<int>() };
            SeriesVM<int> lastYearLargerThan30minsListDaily = new SeriesVM<int> { type = ChartType.LINE, data = new List<int>() };
            SeriesVM<int> thisYearLessThan15minsListDaily = new SeriesVM<int> { type = ChartType.COLUMN, data = new List<int>() };
            SeriesVM<int> thisYearBetween15Till30minsListDaily = new SeriesVM<int> { type = ChartType.COLUMN, data = new List<int>() };
            SeriesVM<int> thisYearLargerThan30minsListDaily = new SeriesVM<int> { type = ChartType.COLUMN, data = new List<int>() };
            SeriesVM<double> lastYearReturningRateDaily = new SeriesVM<double> { name = "Last Year Returning Rate", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<double> thisYearReturningRateDaily = new SeriesVM<double> { name = "This Year Returning Rate", type = ChartType.COLUMN, data = new List<double>() };
            SeriesVM<double> lastYearAverageVisitDurationDaily = new SeriesVM<double> { name = "Last Year Average Visit Duration", type = ChartType.LINE, data = new List<double>() };
            SeriesVM<double> thisYearAverageVisitDurationDaily = new SeriesVM<double> { name = "This Year Average Visit Duration", type = ChartType.LINE, data = new List<double>() };

            SeriesVM<int> thisYearSalesVolumeDaily = new SeriesVM<int> { name = "This Year Daily Sales Volume", type = ChartType.COLUMN, data = new List<int>() };

            // These last-year-week series are filled by the loop over the Monday-to-Sunday window
            // found above. They take one entry per day, seven in all, and the summary loop reads
            // them by index.
            SeriesVM<int> lastWeekFootfallInThisWeekDaily = new SeriesVM<int>
            { name = "Last Year This Week Daily Footfall", data = new List<int>(), total = 0 };
            SeriesVM<double> lastWeekTrunInRateInThisWeekDaily = new SeriesVM<double>
            { name = "Last Year This Week Daily Turn in Rate", data = new List<double>(), total = 0, count = 0 };
            SeriesVM<double> lastWeekVisitDurationDaily = new SeriesVM<double>
            { name = "Last Year This Week Daily Visit Duration", data = new List<double>(), total = 0, count = 0 };
            SeriesVM<double> lastWeekReturningRateInThisWeekDaily = new SeriesVM<double>
            { name = "Last Year This Week Daily Returning Rate", data = new List<double>(), total = 0, count = 0 };

            SeriesVM<double> lastWeekRevenuePerVisitorInThisWeekDaily = new SeriesVM<double> { name = "Last Year This Week Sales Amount (Revenue Per Visitor)", data = new List<double>() };

            //Daily
            SeriesVM<string> conversionRateThisWeek = new SeriesVM<string> { data = new List<string>(), total = 0 };
            // String series hold signed change text per day, such as "+ 12.5%", and a numeric week
            // figure in total. They are filled in the week summary loop.
            SeriesVM<string> conversionRateFootfallLastWeek = new SeriesVM<string> { data = new List<string>(), total = 0 };
            SeriesVM<string> conversionRateTrafficLastWeek = new SeriesVM<string> { data = new List<string>(), total = 0 };
            SeriesVM<string> deltaDay = new SeriesVM<string> { data = new List<string>(), total = 0 };
            SeriesVM<string> durationDay = new SeriesVM<string> { data = new List<string>(), total = 0 };

            // Despite its name and label text, this series is filled from the seven days before
            // start, while thisWeekFootfall holds the seven days from start.
            SeriesVM<int> thisWeekFootfallDaily = new SeriesVM<int> { name = "Last Week Daily Footfall", type = ChartType.LINE, data = new List<int>(), total = 0 };
            SeriesVM<int> thisWeekFootfall = new SeriesVM<int> { name = "This Week Daily Footfall", type = ChartType.COLUMN, data = new List<int>(), total = 0 };

            SeriesVM<string> conversionRateLastWeek = new SeriesVM<string> { data = new List<string>(), total = 0 };
            // count tracks how many days had a positive value, so a total divided by count
            // averages only those days.
            SeriesVM<double> lastWeekTrunInRateDaily = new SeriesVM<double>
            {
                name = "Last Week Daily Turn In Rate",
                type = ChartType.LINE,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> turnInRateThisWeek = new SeriesVM<double>
            {
                name = "This Week Daily Turn In Rate",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            // This series has no data list. Only its total is set, to this week's turn-in rate
            // minus the previous week's.
            SeriesVM<string> lastWeekOutsideTrafficDaily = new SeriesVM<string> { total = 0 };
            // This series is filled with the previous week's daily outside traffic; the column
            // series below holds the current week's.
            SeriesVM<int> thisWeekOutsideTrafficDaily = new SeriesVM<int>
            { name = "Last Week Daily Outside Traffic", type = ChartType.LINE, data = new List<int>() };

            SeriesVM<int> thisWeekOusideTrafficDaily = new SeriesVM<int>
            {
                type = ChartType.COLUMN,
                name = "This Week Daily Outside Traffic",
                data = new List<int>()
            };


            // Only the total is set here: the percentage change in outside traffic against the
            // previous week.
            SeriesVM<string> outsideTrafficChangeLastWeek = new SeriesVM<string> { total = 0 };

            // This series holds the previous week's daily average visit duration;
            // visitDurationDailyThisWeek holds the current week's.
            SeriesVM<double> durationDayThisWeek = new SeriesVM<double>
            {
                name = "Last Week Daily Visit Duration",
                type = ChartType.LINE,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> visitDurationDailyThisWeek = new SeriesVM<double>
            {
                type = ChartType.COLUMN,
                name = "This Week Daily Visit Duration",
                data = new List<double>(),
                total = 0,
                count = 0
            };
            // Only the total is set here: the percentage change in average visit duration against
            // the previous week.
            SeriesVM<string> visitDurationActualDaily = new SeriesVM<string> { total = 0 };


            // This series holds the previous week's daily new-customer counts; the next series
            // holds the current week's.
            SeriesVM<int> newCustomerDaily = new SeriesVM<int>
            {
                name = "Last Week New Customer",
                type = ChartType.LINE,
                data = new List<int>(),
                total = 0
            };
            SeriesVM<int> newCustomerDailyThisWeek = new SeriesVM<int>
            {
                name = "This Week New Customer",
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0
            };

            // This series holds the previous week's daily returning rate in percent, not a
            // customer count.
            SeriesVM<double> returningCustomerDaily = new SeriesVM<double>
            {
                name = "Last Week Returning Customer",
                type = ChartType.LINE,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            // This series holds the current week's daily returning-customer count, weekly plus
            // monthly customers.
            SeriesVM<int> returningCustomerDailyThisWeek = new SeriesVM<int>
            {
                name = "This Week Returning Customer",
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0,
                count = 0
            };


            // Only the total is set here. It is the current week's average returning rate, and
            // newCustomerDailyThisWeek.total later becomes its complement to 100.
            SeriesVM<int> returningCustomerDoughtChart = new SeriesVM<int>
            { name = "This week donut chart returning customer", total = 0 };

            // This series holds the current week's daily returning rate in percent. It is compared
            // with the last-year week and the previous week after the summary loop.
            SeriesVM<double> thisWeekReturningRateDaily = new SeriesVM<double>
            {
                name = "This Week Daily Returning Rate",
                type = ChartType.LINE,
                data = new List<double>(),
                total = 0,
                count = 0
            };

            // This series holds the current week's daily revenue per visitor, which is compared
            // day by day with lastWeekRevenuePerVisitorInThisWeekDaily.
            SeriesVM<double> thisWeekRevenuePerVisitorDaily = new SeriesVM<double>
            {
                name = "This week Sale Amount (Revenue Per Visitor)",
                data = new List<double>()
            };


            // Only the total is set here: the percentage change in average returning rate against
            // the previous week.
            SeriesVM<string> percentageConversionCustomerDaily = new SeriesVM<string> { data = new List<string>(), total = 0 };

            // This series holds the current week's daily transaction counts. The summary loop sums
            // them into total for the weekly conversion rate.
            SeriesVM<double> thisWeekSalesVolumeDaily = new SeriesVM<double>
            {
                name = "This Week Daily Sales Volume",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0
            };
            // This series holds the daily sales conversion rate in percent, with the whole week's
            // rate in total.
            SeriesVM<double> thisWeekSalesConversionRateDaily = new SeriesVM<double> { data = new List<double>(), total = 0 };

            //Hourly
            SeriesVM<double> salesVolumeHourly = new SeriesVM<double>
            {
                name = "This Week Hourly Sales Volume",
                type = ChartType.COLUMN,
                data = new List<double>()
            };

            // Both hourly series gain 24 entries per day of the requested range. They hold zeros
            // outside opening hours and on days off.
            SeriesVM<double> footfallHourly = new SeriesVM<double>
            {
                name = "This Week Hourly Footfall",
                type = ChartType.LINE,
                data = new List<double>()
            };

            //Donut chart
            SeriesVM<int> visitDurationDonutChart = new SeriesVM<int>
            {
                name = "This week Daily Visit Duration First Catagory for Donut Chart",
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0
            };
            // The donut series collect the band counts of the final seven days of the 30-day
            // window, and their totals become shares of 100 at the end.
            SeriesVM<int> visitDurationDonutSecondChart = new SeriesVM<int>
            {
                name = "This week Daily Visit Duration Second Catagory for Donut Chart",
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0
            };
            SeriesVM<int> visitDurationDonutThirdChart = new SeriesVM<int>
            {
                name = "This week Daily Visit Duration Third Catagory for Donut Chart",
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0
            };

            // Both tables are indexed by a date's DayOfWeek value, Sunday 0 to Saturday 6. So
            // branchOpt.Day must use the same numbering and stay within 0 to 6, or the write
            // throws. Days without an entry stay open with hours 0 and 0.
            bool[] isDayOff = new bool[7];
            int[,] operateHour = new int[7, 2];

            // Entries are applied in list order, so a repeated Day overwrites the earlier one.
            foreach (FFBranchOperatingHourViewModel branchOpt in branchOperatingHour)
            {
                // A day off clears both hours to zero. The hourly loop checks isDayOff before it
                // ever reads these hours.
                if (branchOpt.isDayOff == true)
                {
                    isDayOff[branchOpt.Day] = true;
                    operateHour[branchOpt.Day, 0] = 0;
                    operateHour[branchOpt.Day, 1] = 0;
                }
                else
                {
                    isDayOff[branchOpt.Day] = false;
                    operateHour[branchOpt.Day, 0] = branchOpt.StartTime.Hour;
                    // The end is set one past EndTime.Hour and compared with <= in the hourly
                    // loop. So 09:00 to 17:30 stores 9 and 18 and keeps the slots from 9:00
                    // through 18:00.
                    operateHour[branchOpt.Day, 1] = branchOpt.EndTime.Hour + 1;
                }
            }
            // The series data holds the start then end text and latitude then longitude, in that
            // order.
            avgVisitDuration30Days.dateInFormat.Add(start30LastDay);
            avgVisitDuration30Days.dateInFormat.Add(end30LastDay);
            avgVisitDuration30Days.data.Add(latitude);
            avgVisitDuration30Days.data.Add(longitude);

            //Monthly
            foreach (var month in CategoriesInAMonth)
            {
                // Each month label is looked up in both the footfall and sales trend lists by
                // exact text. Every pass adds exactly one value to each monthly series, keeping
                // them aligned with the twelve labels.
                var lastYearSummaryMonthly = footfallListLifespanMonthlyCalculated.LastYear.Find(v => v.Month == month);
                var lastYearMetricMonthly = salesListLifespanMonthlyCalculated.LastYear.Find(v => v.Month == month);

                if (lastYearSummaryMonthly != null)
                {
                    lastYearFootfallMonthly.data.Add(lastYearSummaryMonthly.ValueIn);
                    lastYearOutsideTrafficMonthly.data.Add(lastYearSummaryMonthly.OutsideTraffic);
                    lastYearTurnInRateMonthly.data.Add(lastYearSummaryMonthly.TurnInRate);
                    lastYearLessThan15minsListMonthly.data.Add(lastYearSummaryMonthly.LessThan15mins);
                    lastYearBetween15Till30minsListMonthly.data.Add(lastYearSummaryMonthly.Between15Till30mins);
                    lastYearLargerThan30minsListMonthly.data.Add(lastYearSummaryMonthly.LargerThan30mins);

                    // The returning rate is weekly plus monthly customers over all three groups,
                    // as a percentage. For example, 3 weekly, 2 monthly and 15 new give 5 / 20 =
                    // 25.00. The guard keeps the denominator from being zero when all three counts
                    // are zero.
                    if (lastYearSummaryMonthly.NewCustomer > 0 || lastYearSummaryMonthly.MonthlyCustomer > 0 || lastYearSummaryMonthly.WeeklyCustomer > 0)
                        lastYearReturningRateMonthly.data.Add(Math.Round((Convert.ToDouble(lastYearSummaryMonthly.WeeklyCustomer + lastYearSummaryMonthly.MonthlyCustomer) / Convert.ToDouble(lastYearSummaryMonthly.WeeklyCustomer + lastYearSummaryMonthly.MonthlyCustomer + lastYearSummaryMonthly.NewCustomer)) * 100, 2));
                    else
                        lastYearReturningRateMonthly.data.Add(0);
                    // The average visit duration is divided by 60 and rounded to two places, so
                    // 390 becomes 6.5.
                    lastYearAverageVisitDurationMonthly.data.Add(Math.Round(lastYearSummaryMonthly.AverageVisitDuration / 60, 2));
                    // Revenue per visitor is sales amount over footfall, rounded to two places;
                    // for example, 1200 over 96 visitors gives 12.5. It is 0 when the month has no
                    // sales entry or no footfall.
                    lastYearMonthlyRevenuePerVisitor.data.Add(lastYearMetricMonthly == null ? 0 : lastYearSummaryMonthly.ValueIn > 0 ? Math.Round(lastYearMetricMonthly.SalesAmount / lastYearSummaryMonthly.ValueIn, 2) : 0);
                }
                else
                {
                    // A month with no footfall entry gets a zero in every last-year series, so
                    // later positions still match their month labels.
                    lastYearFootfallMonthly.data.Add(0);
                    lastYearOutsideTrafficMonthly.data.Add(0);
                    lastYearTurnInRateMonthly.data.Add(0);
                    lastYearLessThan15minsListMonthly.data.Add(0);
                    lastYearBetween15Till30minsListMonthly.data.Add(0);
                    lastYearLargerThan30minsListMonthly.data.Add(0);
                    lastYearReturningRateMonthly.data.Add(0);
                    lastYearAverageVisitDurationMonthly.data.Add(0);
                    lastYearMonthlyRevenuePerVisitor.data.Add(0);
                }

                // The current year is matched the same way, against the ThisYear lists of both
                // trends.
                var thisYearSummaryMonthly = footfallListLifespanMonthlyCalculated.ThisYear.Find(v => v.Month == month);
                var thisYearMetricMonthly = salesListLifespanMonthlyCalculated.ThisYear.Find(v => v.Month == month);

                if (thisYearSummaryMonthly != null)
                {
                    thisYearFootfallMonthly.data.Add(thisYearSummaryMonthly.ValueIn);
                    thisYearOutsideTrafficMonthly.data.Add(thisYearSummaryMonthly.OutsideTraffic);
                    thisYearTurnInRateMonthly.data.Add(thisYearSummaryMonthly.TurnInRate);
                    thisYearLessThan15minsListMonthly.data.Add(thisYearSummaryMonthly.LessThan15mins);
                    thisYearBetween15Till30minsListMonthly.data.Add(thisYearSummaryMonthly.Between15Till30mins);
                    thisYearLargerThan30minsListMonthly.data.Add(thisYearSummaryMonthly.LargerThan30mins);

                    if (thisYearSummaryMonthly.NewCustomer > 0 || thisYearSummaryMonthly.MonthlyCustomer > 0 || thisYearSummaryMonthly.WeeklyCustomer > 0)
                        thisYearReturningRateMonthly.data.Add(Math.Round((Convert.ToDouble(thisYearSummaryMonthly.WeeklyCustomer + thisYearSummaryMonthly.MonthlyCustomer) / Convert.ToDouble(thisYearSummaryMonthly.WeeklyCustomer + thisYearSummaryMonthly.MonthlyCustomer + thisYearSummaryMonthly.NewCustomer)) * 100, 2));
                    else
                        thisYearReturningRateMonthly.data.Add(0);
                    thisYearAverageVisitDurationMonthly.data.Add(Math.Round(thisYearSummaryMonthly.AverageVisitDuration / 60, 2));
                    // The transaction count is reported only when the month also has footfall;
                    // otherwise a 0 is written.
                    thisYearSalesVolumeMonthly.data.Add(thisYearMetricMonthly == null ? 0 : thisYearSummaryMonthly.ValueIn > 0 ? thisYearMetricMonthly.TransactionCount : 0);
                    thisYearMonthlyRevenuePerVisitor.data.Add(thisYearMetricMonthly == null ? 0 : thisYearSummaryMonthly.ValueIn > 0 ? Math.Round(thisYearMetricMonthly.SalesAmount / thisYearSummaryMonthly.ValueIn, 2) : 0);
                }
                else
                {
                    thisYearFootfallMonthly.data.Add(0);
                    thisYearOutsideTrafficMonthly.data.Add(0);
                    thisYearTurnInRateMonthly.data.Add(0);
                    thisYearLessThan15minsListMonthly.data.Add(0);
                    thisYearBetween15Till30minsListMonthly.data.Add(0);
                    thisYearLargerThan30minsListMonthly.data.Add(0);
                    thisYearReturningRateMonthly.data.Add(0);
                    thisYearAverageVisitDurationMonthly.data.Add(0);
                    thisYearSalesVolumeMonthly.data.Add(0);
                    thisYearMonthlyRevenuePerVisitor.data.Add(0);


                }

            }

            //Weekly
            for (int i = 1; i <= categoriesInLastYearWeek.Count; i++)
            {
                // Labels such as "2023 14" are compared exactly with each trend entry's
                // WeekString, and a miss writes zeros to keep one entry per label.
                string weekOfLastYear = categoriesInLastYearWeek[i - 1].ToString();
                var lastYearSummaryWeekly = footfallListLifespanWeeklyCalculated.LastYear.Find(v => v.WeekString == weekOfLastYear);
                var lastYearMetricWeekly = salesListLifespanWeeklyCalculated.LastYear.Find(v => v.WeekString == weekOfLastYear);

                if (lastYearSummaryWeekly != null)
                {
                    lastYearFootfallWeekly.data.Add(lastYearSummaryWeekly.ValueIn);
                    lastYearRevenuePerVisitorWeekly.data.Add(lastYearMetricWeekly == null ? 0 : lastYearSummaryWeekly.ValueIn > 0 ? Math.Round(lastYearMetricWeekly.SalesAmount / lastYearSummaryWeekly.ValueIn, 2) : 0);
                }
                else
                {
                    lastYearFootfallWeekly.data.Add(0);
                    lastYearRevenuePerVisitorWeekly.data.Add(0);
                }
            }

            // The current financial year's weeks are filled the same way against their own label
            // list.
            for (int i = 1; i <= categoriesInThisYearWeek.Count; i++)
            {
                string weekOfThisYear = categoriesInThisYearWeek[i - 1].ToString();
                var thisYearSummaryWeekly = footfallListLifespanWeeklyCalculated.ThisYear.Find(v => v.WeekString == weekOfThisYear);
                var thisYearMetricWeekly = salesListLifespanWeeklyCalculated.ThisYear.Find(v => v.WeekString == weekOfThisYear);

                if (thisYearSummaryWeekly != null)
                {
                    thisYearFootfallWeekly.data.Add(thisYearSummaryWeekly.ValueIn);
                    // As in the monthly charts, transactions and revenue per visitor are reported
                    // only for weeks that have both a sales entry and footfall.
                    thisYearSalesVolumeWeekly.data.Add(thisYearMetricWeekly == null ? 0 : thisYearSummaryWeekly.ValueIn > 0 ? thisYearMetricWeekly.TransactionCount : 0);
                    thisYearRevenuePerVisitorWeekly.data.Add(thisYearMetricWeekly == null ? 0 : thisYearSummaryWeekly.ValueIn > 0 ? Math.Round(thisYearMetricWeekly.SalesAmount / thisYearSummaryWeekly.ValueIn, 2) : 0);
                }
                else
                {
                    thisYearFootfallWeekly.data.Add(0);
                    thisYearSalesVolumeWeekly.data.Add(0);
                    thisYearRevenuePerVisitorWeekly.data.Add(0);

                }
            }


            //Daily
            for (DateTime d = dateEnd.AddDays(-30); d < dateEnd.AddDays(1); d = d.AddDays(1))
            {
                // Both years are looked up by "dd MMM" text only. So "15 Mar" picks the LastYear
                // and the ThisYear entries for that day and month, whatever year each belongs to.
                var lastYearSummaryDaily = footfallListLifespanDailyCalculated.LastYear.Find(v => v.Date == d.ToString("dd MMM"));

                if (lastYearSummaryDaily != null)
                {
                    // Days off get zeros even when a record exists, so each day still adds exactly
                    // one entry.
                    if (!isDayOff[(int)d.DayOfWeek])
                    {
                        lastYearFootfallDaily.data.Add(lastYearSummaryDaily.ValueIn);
                        lastYearTrunInRateDaily.data.Add(lastYearSummaryDaily.TurnInRate);
                        lastYearLessThan15minsListDaily.data.Add(lastYearSummaryDaily.LessThan15mins);
                        lastYearBetween15Till30minsListDaily.data.Add(lastYearSummaryDaily.Between15Till30mins);
                        lastYearLargerThan30minsListDaily.data.Add(lastYearSummaryDaily.LargerThan30mins);

                        if (lastYearSummaryDaily.NewCustomer > 0 || lastYearSummaryDaily.MonthlyCustomer > 0 || lastYearSummaryDaily.WeeklyCustomer > 0)
                            lastYearReturningRateDaily.data.Add(System.Math.Round(System.Convert.ToDouble(lastYearSummaryDaily.WeeklyCustomer + lastYearSummaryDaily.MonthlyCustomer) / System.Convert.ToDouble(lastYearSummaryDaily.WeeklyCustomer + lastYearSummaryDaily.MonthlyCustomer + lastYearSummaryDaily.NewCustomer) * 100, 2));
                        else
                            lastYearReturningRateDaily.data.Add(0);


                        // A day with no footfall gets a duration of 0 instead of whatever average
                        // the record carries.
                        if (lastYearSummaryDaily.ValueIn != 0)
                        {
                            lastYearAverageVisitDurationDaily.data.Add(Math.Round(lastYearSummaryDaily.AverageVisitDuration / 60, 2));
                        }
                        else
                        {
                            lastYearAverageVisitDurationDaily.data.Add(0);
                        }
                    }
                    else
                    {
                        lastYearFootfallDaily.data.Add(0);
                        lastYearTrunInRateDaily.data.Add(0);
                        lastYearLessThan15minsListDaily.data.Add(0);
                        lastYearBetween15Till30minsListDaily.data.Add(0);
                        lastYearLargerThan30minsListDaily.data.Add(0);

                        lastYearReturningRateDaily.data.Add(0);
                        lastYearAverageVisitDurationDaily.data.Add(0);
                    }

                }
                else
                {
                    lastYearFootfallDaily.data.Add(0);
                    lastYearTrunInRateDaily.data.Add(0);
                    lastYearLessThan15minsListDaily.data.Add(0);
                    lastYearBetween15Till30minsListDaily.data.Add(0);
                    lastYearLargerThan30minsListDaily.data.Add(0);

                    lastYearReturningRateDaily.data.Add(0);
                    lastYearAverageVisitDurationDaily.data.Add(0);
                }

                var thisYearSummaryDaily = footfallListLifespanDailyCalculated.ThisYear.Find(v => v.Date == d.ToString("dd MMM"));
                var thisYearMetricDaily = salesListLifespanDailyCalculated.ThisYear.Find(v => v.Date == d.ToString("dd MMM"));

                if (thisYearSummaryDaily != null)
                {
                    if (!isDayOff[(int)d.DayOfWeek])
                    {
                        thisYearFootfallDaily.data.Add(thisYearSummaryDaily.ValueIn);
                        thisYearOutsideTrafficDaily.data.Add(thisYearSummaryDaily.OutsideTraffic);

                        thisYearLessThan15minsListDaily.data.Add(thisYearSummaryDaily.LessThan15mins);
                        thisYearBetween15Till30minsListDaily.data.Add(thisYearSummaryDaily.Between15Till30mins);
                        thisYearLargerThan30minsListDaily.data.Add(thisYearSummaryDaily.LargerThan30mins);

                        // Only dates from dateEnd minus 6 through dateEnd pass this test, because
                        // every d sits at midnight. So only the final seven days add their band
                        // counts to the donut totals.
                        if (d > dateEnd.AddDays(-7))
                        {
                            visitDurationDonutChart.data.Add(thisYearSummaryDaily.LessThan15mins);
                            visitDurationDonutSecondChart.data.Add(thisYearSummaryDaily.Between15Till30mins);
                            visitDurationDonutThirdChart.data.Add(thisYearSummaryDaily.LargerThan30mins);

                            visitDurationDonutChart.total += thisYearSummaryDaily.LessThan15mins;
                            visitDurationDonutSecondChart.total += thisYearSummaryDaily.Between15Till30mins;
                            visitDurationDonutThirdChart.total += thisYearSummaryDaily.LargerThan30mins;
                        }

                        if (thisYearSummaryDaily.NewCustomer > 0 || thisYearSummaryDaily.MonthlyCustomer > 0 || thisYearSummaryDaily.WeeklyCustomer > 0)
                            thisYearReturningRateDaily.data.Add(System.Math.Round(System.Convert.ToDouble(thisYearSummaryDaily.WeeklyCustomer + thisYearSummaryDaily.MonthlyCustomer) / System.Convert.ToDouble(thisYearSummaryDaily.WeeklyCustomer + thisYearSummaryDaily.MonthlyCustomer + thisYearSummaryDaily.NewCustomer) * 100, 2));
                        else
                            thisYearReturningRateDaily.data.Add(0);


                        // Transactions are counted only on days that have both a sales entry and
                        // footfall.
                        thisYearSalesVolumeDaily.data.Add(thisYearMetricDaily == null ? 0 : thisYearSummaryDaily.ValueIn > 0 ? thisYearMetricDaily.TransactionCount : 0);

                        if (thisYearSummaryDaily.ValueIn != 0)
                        {
                            thisYearAverageVisitDurationDaily.data.Add(Math.Round(thisYearSummaryDaily.AverageVisitDuration / 60, 2));
                        }
                        else
                        {
                            thisYearAverageVisitDurationDaily.data.Add(0);
                        }

                    }
                    else
                    {
                        thisYearFootfallDaily.data.Add(0);
                        thisYearOutsideTrafficDaily.data.Add(0);

                        thisYearLessThan15minsListDaily.data.Add(0);
                        thisYearBetween15Till30minsListDaily.data.Add(0);
                        thisYearLargerThan30minsListDaily.data.Add(0);

                        thisYearReturningRateDaily.data.Add(0);
                        thisYearAverageVisitDurationDaily.data.Add(0);

                        thisYearSalesVolumeDaily.data.Add(0);

                        visitDurationDonutChart.data.Add(0);
                        visitDurationDonutSecondChart.data.Add(0);
                        visitDurationDonutThirdChart.data.Add(0);
                    }
                }
                else
                {
                    thisYearFootfallDaily.data.Add(0);
                    thisYearOutsideTrafficDaily.data.Add(0);

                    thisYearLessThan15minsListDaily.data.Add(0);
                    thisYearBetween15Till30minsListDaily.data.Add(0);
                    thisYearLargerThan30minsListDaily.data.Add(0);

                    thisYearReturningRateDaily.data.Add(0);
                    thisYearAverageVisitDurationDaily.data.Add(0);

                    thisYearSalesVolumeDaily.data.Add(0);


                    visitDurationDonutChart.data.Add(0);
                    visitDurationDonutSecondChart.data.Add(0);
                    visitDurationDonutThirdChart.data.Add(0);
                }
            }

            // This loop covers fourteen days: the seven before start fill the previous-week
            // series, and the seven from start fill the current-week series. Every branch adds one
            // entry to each series of its half, so each ends with seven entries, and the summary
            // loop relies on that when it reads indices 0 to 6.
            for (DateTime d = LastWeekDate; d < ThisWeekDate.AddDays(7); d = d.AddDays(1))
            {
                // Dates before start belong to the previous week, and the rest to the week
                // beginning at start.
                if (d < ThisWeekDate)
                {
                    // An open day copies footfall, outside traffic, turn-in rate, duration and
                    // customer figures from the previous-week list. A missing record writes zeros.
                    if (!isDayOff[(int)d.DayOfWeek])
                    {
                        var lastWeekSummaryDaily = footfallLastWeekAndThisWeekDailyCalculatedOld.LastWeek.Find(v => v.Date == d.ToString("dd MMM"));

                        if (lastWeekSummaryDaily != null)
                        {

                            thisWeekFootfallDaily.data.Add(lastWeekSummaryDaily.ValueIn);
                            thisWeekOutsideTrafficDaily.data.Add(lastWeekSummaryDaily.OutsideTraffic);
                            lastWeekTrunInRateDaily.data.Add(Math.Round(lastWeekSummaryDaily.TurnInRate, 2));

                            if (lastWeekSummaryDaily.ValueIn != 0)
                            {
                                durationDayThisWeek.data.Add(Math.Round(lastWeekSummaryDaily.AverageVisitDuration / 60, 2));
                            }
                            else
                            {
                                durationDayThisWeek.data.Add(0);
                            }

                            newCustomerDaily.data.Add(lastWeekSummaryDaily.NewCustomer);

                            if (lastWeekSummaryDaily.NewCustomer > 0 || lastWeekSummaryDaily.MonthlyCustomer > 0 || lastWeekSummaryDaily.WeeklyCustomer > 0)
                            {
                                returningCustomerDaily.data.Add(Math.Round(Convert.ToDouble(lastWeekSummaryDaily.WeeklyCustomer + lastWeekSummaryDaily.MonthlyCustomer) / Convert.ToDouble(lastWeekSummaryDaily.WeeklyCustomer + lastWeekSummaryDaily.MonthlyCustomer + lastWeekSummaryDaily.NewCustomer) * 100, 2));
                            }
                            else
                            {
                                returningCustomerDaily.data.Add(0);
                            }
                        }
                        else
                        {
                            thisWeekFootfallDaily.data.Add(0);
                            thisWeekOutsideTrafficDaily.data.Add(0);
                            lastWeekTrunInRateDaily.data.Add(0);
                            durationDayThisWeek.data.Add(0);
                            newCustomerDaily.data.Add(0);
                            returningCustomerDaily.data.Add(0);
                        }

                    }
                    else
                    {
                        // On a day off, outside traffic is still reported while every visitor
                        // figure is zero.
                        var lastWeekSummaryDaily = footfallLastWeekAndThisWeekDailyCalculatedOld.LastWeek.Find(v => v.Date == d.ToString("dd MMM"));
                        if (lastWeekSummaryDaily != null)
                        {
                            thisWeekFootfallDaily.data.Add(0);
                            thisWeekOutsideTrafficDaily.data.Add(lastWeekSummaryDaily.OutsideTraffic);
                            lastWeekTrunInRateDaily.data.Add(0);
                            durationDayThisWeek.data.Add(0);
                            newCustomerDaily.data.Add(0);
                            returningCustomerDaily.data.Add(0);
                        }
                        else
                        {
                            thisWeekFootfallDaily.data.Add(0);
                            thisWeekOutsideTrafficDaily.data.Add(0);
                            lastWeekTrunInRateDaily.data.Add(0);
                            durationDayThisWeek.data.Add(0);
                            newCustomerDaily.data.Add(0);
                            returningCustomerDaily.data.Add(0);
                        }

                    }
                }
                else
                {
                    // Current-week days follow the same rules and additionally take sales volume
                    // and revenue per visitor.
                    if (!isDayOff[(int)d.DayOfWeek])
                    {
                        var thisWeekSummaryDaily =
                            footfallLastWeekAndThisWeekDailyCalculatedOld.ThisWeek.Find(v => v.Date == d.ToString("dd MMM"));

                        if (thisWeekSummaryDaily != null)
                        {
                            thisWeekFootfall.data.Add(thisWeekSummaryDaily.ValueIn);

                            thisWeekOusideTrafficDaily.data.Add(thisWeekSummaryDaily.OutsideTraffic);
                            turnInRateThisWeek.data.Add(Math.Round(thisWeekSummaryDaily.TurnInRate, 2));

                            if (thisWeekSummaryDaily.ValueIn != 0)
                            {
                                visitDurationDailyThisWeek.data.Add(Math.Round(thisWeekSummaryDaily.AverageVisitDuration / 60, 2));
                            }
                            else
                            {
                                visitDurationDailyThisWeek.data.Add(0);
                            }

                            newCustomerDailyThisWeek.data.Add(thisWeekSummaryDaily.NewCustomer);
                            // Returning customers here are a count, weekly plus monthly, unlike
                            // the percentage series filled just below.
                            returningCustomerDailyThisWeek.data.Add(thisWeekSummaryDaily.WeeklyCustomer + thisWeekSummaryDaily.MonthlyCustomer);

                            if (thisWeekSummaryDaily.NewCustomer > 0 || thisWeekSummaryDaily.MonthlyCustomer > 0 || thisWeekSummaryDaily.WeeklyCustomer > 0)
                            {
                                thisWeekReturningRateDaily.data.Add(Math.Round(Convert.ToDouble(thisWeekSummaryDaily.WeeklyCustomer + thisWeekSummaryDaily.MonthlyCustomer) / Convert.ToDouble(thisWeekSummaryDaily.WeeklyCustomer + thisWeekSummaryDaily.MonthlyCustomer + thisWeekSummaryDaily.NewCustomer) * 100, 2));
                            }
                            else
                            {
                                thisWeekReturningRateDaily.data.Add(0);
                            }

                            // Sales come from the sales comparison. The footfall used for revenue
                            // per visitor comes from the other footfall comparison, matched by the
                            // same "dd MMM" text.
                            var thisWeekSummaryDailyRaw = salesLastWeekAndThisWeekDailyCalculated.ThisWeek.Find(v => v.Date == d.ToString("dd MMM"));
                            var thisWeekSFootfallDailyRaw = footfallLastWeekAndThisWeekDailyCalculated.ThisWeek.Find(v => v.Date == d.ToString("dd MMM"));

                            int thisWeekFootfallDailyRaw = thisWeekSFootfallDailyRaw == null ? 0 : thisWeekSFootfallDailyRaw.ValueIn;
                            int thisWeekSalesVolumeDailyRaw = thisWeekSummaryDailyRaw == null
                                ? 0
                                : thisWeekSummaryDailyRaw.TransactionCount;

                            thisWeekSalesVolumeDaily.data.Add(thisWeekSalesVolumeDailyRaw);

                            // For example, sales of 900 over 120 visitors give 7.5. A missing
                            // sales entry or zero footfall gives 0.
                            thisWeekRevenuePerVisitorDaily.data.Add(thisWeekSummaryDailyRaw == null
                            ? 0
                            : thisWeekFootfallDailyRaw == 0 ? 0 : Math.Round(thisWeekSummaryDailyRaw.SalesAmount / thisWeekFootfallDailyRaw, 2));
                        }
                        else
                        {
                            thisWeekFootfall.data.Add(0);
                            thisWeekOusideTrafficDaily.data.Add(0);
                            turnInRateThisWeek.data.Add(0);
                            visitDurationDailyThisWeek.data.Add(0);
                            thisWeekReturningRateDaily.data.Add(0);
                            newCustomerDailyThisWeek.data.Add(0);
                            returningCustomerDailyThisWeek.data.Add(0);
                            thisWeekSalesVolumeDaily.data.Add(0);

                            thisWeekRevenuePerVisitorDaily.data.Add(0);
                        }

                    }
                    else
                    {
                        var thisWeekSummaryDaily =
                            footfallLastWeekAndThisWeekDailyCalculatedOld.ThisWeek.Find(v => v.Date == d.ToString("dd MMM"));

                        if (thisWeekSummaryDaily != null)
                        {
                            thisWeekFootfall.data.Add(0);

                            thisWeekOusideTrafficDaily.data.Add(thisWeekSummaryDaily.OutsideTraffic);
                            turnInRateThisWeek.data.Add(0);
                            visitDurationDailyThisWeek.data.Add(0);
                            thisWeekReturningRateDaily.data.Add(0);
                            newCustomerDailyThisWeek.data.Add(0);
                            returningCustomerDailyThisWeek.data.Add(0);

                            thisWeekSalesVolumeDaily.data.Add(0);

                            thisWeekRevenuePerVisitorDaily.data.Add(0);
                        }
                        else
                        {
                            thisWeekFootfall.data.Add(0);

                            thisWeekOusideTrafficDaily.data.Add(0);
                            turnInRateThisWeek.data.Add(0);
                            visitDurationDailyThisWeek.data.Add(0);
                            thisWeekReturningRateDaily.data.Add(0);
                            newCustomerDailyThisWeek.data.Add(0);
                            returningCustomerDailyThisWeek.data.Add(0);

                            thisWeekSalesVolumeDaily.data.Add(0);

                            thisWeekRevenuePerVisitorDaily.data.Add(0);
                        }
                    }
                }
            }


            // Clears these totals so the accumulation in the next loop starts from zero.
            lastWeekVisitDurationDaily.total = 0;
            lastWeekTrunInRateInThisWeekDaily.total = 0;
            lastYearOutsideTrafficDaily.total = 0;


            // Walks the seven days of the matched last-year week, Monday to Sunday inclusive,
            // adding one entry per day to each last-year-week series.
            for (DateTime d = newTDateMinus; d <= newTDateS2; d = d.AddDays(1))
            {

                if (!isDayOff[(int)d.DayOfWeek])
                {
                    var lastYearSummary =
                    footfallListLifespanDailyCalculated.LastYear.Find(v => v.Date == d.ToString("dd MMM"));
                    var lastYearMetric = salesListLifespanDailyCalculated.LastYear.Find(v => v.Date == d.ToString("dd MMM"));

                    if (lastYearSummary != null)
                    {
                        lastWeekFootfallInThisWeekDaily.data.Add(lastYearSummary.ValueIn);
                        // lastYearOutsideTrafficDaily gets entries only in this loop: for open
                        // days with a record and for every day off that has a record. It therefore
                        // holds at most seven values, and its total feeds the last-year weekly
                        // turn-in rate below.
                        lastYearOutsideTrafficDaily.data.Add(lastYearSummary.OutsideTraffic);
                        lastYearOutsideTrafficDaily.total += lastYearSummary.OutsideTraffic;

                        lastWeekTrunInRateInThisWeekDaily.data.Add(Math.Round(lastYearSummary.TurnInRate, 2));
                        // The turn-in and duration totals built up here are replaced after the
                        // summary loop, by a footfall ratio and by a plain average of the data.
                        lastWeekTrunInRateInThisWeekDaily.total += Math.Round(lastYearSummary.TurnInRate, 2);
                        lastWeekVisitDurationDaily.data.Add(Math.Round(lastYearSummary.AverageVisitDuration / 60, 2));
                        lastWeekVisitDurationDaily.total += Math.Round(lastYearSummary.AverageVisitDuration / 60, 2);

                        if (lastYearSummary.NewCustomer > 0 || lastYearSummary.MonthlyCustomer > 0 || lastYearSummary.WeeklyCustomer > 0)
                        {
                            lastWeekReturningRateInThisWeekDaily.data.Add(Math.Round((Convert.ToDouble(lastYearSummary.WeeklyCustomer + lastYearSummary.MonthlyCustomer) / Convert.ToDouble(lastYearSummary.WeeklyCustomer + lastYearSummary.MonthlyCustomer + lastYearSummary.NewCustomer)) * 100, 2));
                        }
                        else
                        {
                            lastWeekReturningRateInThisWeekDaily.data.Add(0);
                        }

                        lastWeekRevenuePerVisitorInThisWeekDaily.data.Add(lastYearMetric == null
                    ? 0
                    : lastYearSummary.ValueIn == 0 ? 0 : Math.Round(lastYearMetric.SalesAmount / lastYearSummary.ValueIn, 2));
                    }
                    else
                    {
                        lastWeekFootfallInThisWeekDaily.data.Add(0);
                        lastWeekTrunInRateInThisWeekDaily.data.Add(0);
                        lastWeekVisitDurationDaily.data.Add(0);
                        lastWeekReturningRateInThisWeekDaily.data.Add(0);
                        lastWeekRevenuePerVisitorInThisWeekDaily.data.Add(0);
                    }
                }
                else
                {
                    // On days off, last year's outside traffic is still counted toward the total,
                    // while the visitor series take zeros.
                    var lastYearSummary =
                   footfallListLifespanDailyCalculated.LastYear.Find(v => v.Date == d.ToString("dd MMM"));

                    if (lastYearSummary != null)
                    {
                        lastYearOutsideTrafficDaily.data.Add(lastYearSummary.OutsideTraffic);
                        lastYearOutsideTrafficDaily.total += lastYearSummary.OutsideTraffic;

                        lastWeekFootfallInThisWeekDaily.data.Add(0);
                        lastWeekTrunInRateInThisWeekDaily.data.Add(0);
                        lastWeekVisitDurationDaily.data.Add(0);
                        lastWeekReturningRateInThisWeekDaily.data.Add(0);
                        lastWeekRevenuePerVisitorInThisWeekDaily.data.Add(0);
                    }
                    else
                    {
                        lastYearOutsideTrafficDaily.data.Add(0);
                        lastYearOutsideTrafficDaily.total += 0;

                        lastWeekFootfallInThisWeekDaily.data.Add(0);
                        lastWeekTrunInRateInThisWeekDaily.data.Add(0);
                        lastWeekVisitDurationDaily.data.Add(0);
                        lastWeekReturningRateInThisWeekDaily.data.Add(0);
                        lastWeekRevenuePerVisitorInThisWeekDaily.data.Add(0);
                    }

                }
            }


            //Hourly
            for (DateTime date = dateStart; date < dateEnd.AddDays(1); date = date.AddDays(1))
            {
                // Each day of the requested range contributes 24 hourly slots from midnight. A day
                // off gets 24 zeros, so later days keep their positions.
                if (!isDayOff[(int)date.DayOfWeek])
                {
                    DateTime hourlyTime = date;

                    for (; hourlyTime < date.AddHours(24); hourlyTime = hourlyTime.AddHours(1))
                    {
                        // When the start and end hours are equal, as for a day without operating
                        // hours, every hour is filled from data. Otherwise, hours outside the
                        // opening range get zeros.
                        if (operateHour[(int)hourlyTime.DayOfWeek, 0] != operateHour[(int)hourlyTime.DayOfWeek, 1])
                        {
                            if (hourlyTime.Hour >= operateHour[(int)hourlyTime.DayOfWeek, 0] && hourlyTime.Hour <= operateHour[(int)hourlyTime.DayOfWeek, 1])
                            {
                                // Each slot searches the whole hourly list, so the work grows with
                                // the number of slots times the number of entries.
                                var thisHourSummaryHourlyForSales = salesHourlyListLifespanCalculated.ThisYear.Find(v => Utility.ConvertToDateTime(v.Timestamp) == hourlyTime);
                                int thisHourSalesVolumeHourly = thisHourSummaryHourlyForSales == null ? 0 : thisHourSummaryHourlyForSales.TransactionCount;
                                salesVolumeHourly.data.Add(thisHourSalesVolumeHourly);

                                var thisHourSummaryHourlyFootfall = footfallListThisWeekLifespanCalculated.ThisYear.Find(v => v.Date == hourlyTime);
                                int thisHourFootFallHourly = thisHourSummaryHourlyFootfall == null ? 0 : thisHourSummaryHourlyFootfall.ValueIn;
                                footfallHourly.data.Add(thisHourFootFallHourly);
                            }
                            else
                            {
                                salesVolumeHourly.data.Add(0);
                                footfallHourly.data.Add(0);
                            }
                        }
                        else
                        {
                            var thisHourSummaryHourlyForSales = salesHourlyListLifespanCalculated.ThisYear.Find(v => Utility.ConvertToDateTime(v.Timestamp) == hourlyTime);
                            int thisHourSalesVolumeHourly = thisHourSummaryHourlyForSales == null ? 0 : thisHourSummaryHourlyForSales.TransactionCount;
                            salesVolumeHourly.data.Add(thisHourSalesVolumeHourly);

                            var thisHourSummaryHourlyFootfall = footfallListThisWeekLifespanCalculated.ThisYear.Find(v => v.Date == hourlyTime);
                            int thisHourFootFallHourly = thisHourSummaryHourlyFootfall == null ? 0 : thisHourSummaryHourlyFootfall.ValueIn;
                            footfallHourly.data.Add(thisHourFootFallHourly);
                        }

                    }



                }
                else
                {
                    DateTime hourlyTime = date;
                    for (; hourlyTime < date.AddHours(24); hourlyTime = hourlyTime.AddHours(1))
                    {
                        salesVolumeHourly.data.Add(0);
                        footfallHourly.data.Add(0);
                    }
                }

            }


            // Week Summary Data
            double thisWeekFootfallValue = 0;
            // These hold one day's values at a time inside the summary loop.
            double lastWeekFootfallValue = 0;
            double lastYearFootfallValue = 0;
            double thisWeekOutsideTrafficValue = 0;
            double lastWeekOutsideTrafficValue = 0;
            double thisWeekTurnInRateValue = 0;
            double lastWeekTurnInRateValue = 0;
            double lastYearTurnInRateValue = 0;
            double thisWeekVisitDurationValue = 0;
            double lastWeekVisitDurationValue = 0;
            double lastYearVisitDurationValue = 0;
            double lastYearThisWeekVisitDurationValue = 0;
            double thisWeekNewCustomerValue = 0;
            double lastWeekNewCustomerValue = 0;
            double thisWeekReturningRateValue = 0;
            double lastWeekReturningRateValue = 0;
            double lastYearReturningRateValue = 0;
            double lastYearThisWeekReturningRateValue = 0;

            // Compares the current week, the previous week and the matched last-year week day by
            // day at indices 0 to 6, while also building weekly totals and counts.
            for (int i = 0; i < 7; i++)
            {
                // thisWeekFootfall is the current week, thisWeekFootfallDaily holds the previous
                // week, and lastWeekFootfallInThisWeekDaily holds the matched last-year week.
                thisWeekFootfallValue = thisWeekFootfall.data[i];
                lastWeekFootfallValue = thisWeekFootfallDaily.data[i];
                lastYearFootfallValue = lastWeekFootfallInThisWeekDaily.data[i];

                // The footfall totals add all seven days, zeros included.
                thisWeekFootfall.total += thisWeekFootfallValue;
                thisWeekFootfallDaily.total += lastWeekFootfallValue;
                lastWeekFootfallInThisWeekDaily.total += lastYearFootfallValue;

                // This is the footfall change against the previous week as signed percentage text.
                // For example, 120 against 100 gives "+ 20%". A zero on either side gives an empty
                // string here, where the other change series use "0".
                if (thisWeekFootfallValue == 0 || lastWeekFootfallValue == 0)
                    conversionRateLastWeek.data.Add("");
                else if (thisWeekFootfallValue >= lastWeekFootfallValue)
                    conversionRateLastWeek.data.Add("+ " + Math.Round((thisWeekFootfallValue - lastWeekFootfallValue) * 100 / lastWeekFootfallValue, 2).ToString() + "%");
                else
                    conversionRateLastWeek.data.Add("- " + Math.Round((lastWeekFootfallValue - thisWeekFootfallValue) * 100 / lastWeekFootfallValue, 2).ToString() + "%");

                // This is the change against the last-year week, written with no space after the
                // sign. For example, 90 against 120 gives "-25%".
                if (thisWeekFootfallValue == 0 || lastYearFootfallValue == 0)
                    conversionRateThisWeek.data.Add("0");
                else if (thisWeekFootfallValue >= lastYearFootfallValue)
                    conversionRateThisWeek.data.Add("+" + Math.Round((thisWeekFootfallValue - lastYearFootfallValue) * 100 / lastYearFootfallValue, 2).ToString() + "%");
                else
                    conversionRateThisWeek.data.Add("-" + Math.Round((lastYearFootfallValue - thisWeekFootfallValue) * 100 / lastYearFootfallValue, 2).ToString() + "%");

                //Outside Traffic
                thisWeekOutsideTrafficValue = thisWeekOusideTrafficDaily.data[i];
                // thisWeekOutsideTrafficDaily holds the previous week and
                // thisWeekOusideTrafficDaily the current week. Only positive days add to their
                // totals and counts.
                lastWeekOutsideTrafficValue = thisWeekOutsideTrafficDaily.data[i];
                if (thisWeekOutsideTrafficValue > 0)
                {
                    thisWeekOusideTrafficDaily.count++;
                    thisWeekOusideTrafficDaily.total += thisWeekOutsideTrafficValue;
                }
                if (lastWeekOutsideTrafficValue > 0)
                {
                    thisWeekOutsideTrafficDaily.count++;
                    thisWeekOutsideTrafficDaily.total += lastWeekOutsideTrafficValue;
                }

                //Turn In Rate
                thisWeekTurnInRateValue = turnInRateThisWeek.data[i];
                lastWeekTurnInRateValue = lastWeekTrunInRateDaily.data[i];
                lastYearTurnInRateValue = lastWeekTrunInRateInThisWeekDaily.data[i];
                // Only positive rates are counted, so any average later taken as total over count
                // skips closed or empty days.
                if (thisWeekTurnInRateValue > 0)
                {
                    turnInRateThisWeek.count++;
                    turnInRateThisWeek.total += thisWeekTurnInRateValue;
                }
                if (lastWeekTurnInRateValue > 0)
                {
                    lastWeekTrunInRateDaily.count++;
                    lastWeekTrunInRateDaily.total += lastWeekTurnInRateValue;
                }
                if (lastYearTurnInRateValue > 0)
                {
                    lastYearTrunInRateDaily.count++;
                    lastYearTrunInRateDaily.total += lastYearTurnInRateValue;
                }
                // The turn-in change is a difference in points shown with a "%" suffix. For
                // example, 35.5 against 30.25 gives "+ 5.25%".
                if (thisWeekTurnInRateValue == 0 || lastYearTurnInRateValue == 0)
                    conversionRateFootfallLastWeek.data.Add("0");
                else if (thisWeekTurnInRateValue >= lastYearTurnInRateValue)
                    conversionRateFootfallLastWeek.data.Add("+ " + Math.Round(thisWeekTurnInRateValue - lastYearTurnInRateValue, 2).ToString() + "%");
                else
                    conversionRateFootfallLastWeek.data.Add("- " + Math.Round(lastYearTurnInRateValue - thisWeekTurnInRateValue, 2).ToString() + "%");

                //Visit Duration
                thisWeekVisitDurationValue = visitDurationDailyThisWeek.data[i];
                // durationDayThisWeek holds the previous week and visitDurationDailyThisWeek the
                // current week. Their positive days feed the averages taken after the loop.
                lastWeekVisitDurationValue = durationDayThisWeek.data[i];
                lastYearVisitDurationValue = lastYearAverageVisitDurationDaily.data[i];
                lastYearThisWeekVisitDurationValue = lastWeekVisitDurationDaily.data[i];
                if (lastWeekVisitDurationValue > 0)
                {
                    durationDayThisWeek.count++;
                    durationDayThisWeek.total += lastWeekVisitDurationValue;
                }
                if (thisWeekVisitDurationValue > 0)
                {
                    visitDurationDailyThisWeek.count++;
                    visitDurationDailyThisWeek.total += thisWeekVisitDurationValue;
                }
                if (lastYearVisitDurationValue > 0)
                {
                    lastYearAverageVisitDurationDaily.count++;
                    lastYearAverageVisitDurationDaily.total += lastYearVisitDurationValue;
                }
                // The visit-duration change against the last-year week is also a plain difference
                // with a "%" suffix. For example, 7.5 against 6 gives "+ 1.5%".
                if (thisWeekVisitDurationValue == 0 || lastYearThisWeekVisitDurationValue == 0)
                    conversionRateTrafficLastWeek.data.Add("0");
                else if (thisWeekVisitDurationValue >= lastYearThisWeekVisitDurationValue)
                    conversionRateTrafficLastWeek.data.Add("+ " + Math.Round(thisWeekVisitDurationValue - lastYearThisWeekVisitDurationValue, 2).ToString() + "%");
                else
                    conversionRateTrafficLastWeek.data.Add("- " + Math.Round(lastYearThisWeekVisitDurationValue - thisWeekVisitDurationValue, 2).ToString() + "%");

                //New Customer
                thisWeekNewCustomerValue = newCustomerDailyThisWeek.data[i];
                lastWeekNewCustomerValue = newCustomerDaily.data[i];
                // New customers are totalled only over days with a positive count.
                if (thisWeekNewCustomerValue > 0)
                {
                    newCustomerDailyThisWeek.count++;
                    newCustomerDailyThisWeek.total += thisWeekNewCustomerValue;
                }
                if (lastWeekNewCustomerValue > 0)
                {
                    newCustomerDaily.count++;
                    newCustomerDaily.total += lastWeekNewCustomerValue;
                }

                //Returning Rate
                thisWeekReturningRateValue = thisWeekReturningRateDaily.data[i];
                lastWeekReturningRateValue = returningCustomerDaily.data[i];
                lastYearReturningRateValue = lastYearReturningRateDaily.data[i];
                lastYearThisWeekReturningRateValue = lastWeekReturningRateInThisWeekDaily.data[i];
                // The returning-rate totals also gather only positive days, ready for the averages
                // after the loop.
                if (thisWeekReturningRateValue > 0)
                {
                    thisWeekReturningRateDaily.count++;
                    thisWeekReturningRateDaily.total += thisWeekReturningRateValue;
                }
                if (lastYearReturningRateValue > 0)
                {
                    lastYearReturningRateDaily.count++;
                    lastYearReturningRateDaily.total += lastYearReturningRateValue;
                }
                if (lastWeekReturningRateValue > 0)
                {
                    returningCustomerDaily.count++;
                    returningCustomerDaily.total += lastWeekReturningRateValue;
                }
                // The returning-rate change against the last-year week is a difference in points.
                // For example, 40 against 32.5 gives "+ 7.5%".
                if (thisWeekReturningRateValue == 0 || lastYearThisWeekReturningRateValue == 0)
                    deltaDay.data.Add("0");
                else if (thisWeekReturningRateValue >= lastYearThisWeekReturningRateValue)
                    deltaDay.data.Add("+ " + Math.Round(thisWeekReturningRateValue - lastYearThisWeekReturningRateValue, 2).ToString() + "%");
                else
                    deltaDay.data.Add("- " + Math.Round(lastYearThisWeekReturningRateValue - thisWeekReturningRateValue, 2).ToString() + "%");

                //Sales
                double thisWeekSalesVolumeValue = thisWeekSalesVolumeDaily.data[i];
                // The sales total sums every day's transactions, and it becomes the numerator of
                // the weekly conversion rate.
                thisWeekSalesVolumeDaily.total += thisWeekSalesVolumeValue;
                // The sales conversion rate is transactions over footfall, in percent. For
                // example, 30 over 120 gives 25. It is 0 when either value is zero.
                if (thisWeekSalesVolumeValue != 0 && thisWeekFootfallValue != 0)
                    thisWeekSalesConversionRateDaily.data.Add(Math.Round(thisWeekSalesVolumeValue / thisWeekFootfallValue * 100, 2));
                else
                    thisWeekSalesConversionRateDaily.data.Add(0);

                double lastYearRevenuePerVisitorValue = lastWeekRevenuePerVisitorInThisWeekDaily.data[i];
                double thisWeekRevenuePerVisitorValue = thisWeekRevenuePerVisitorDaily.data[i];
                // This is the revenue-per-visitor change against the last-year week, in percent.
                // For example, 15 against 12 gives "+ 25%".
                if (lastYearRevenuePerVisitorValue == 0 || thisWeekRevenuePerVisitorValue == 0)
                    durationDay.data.Add("0");
                else if (thisWeekRevenuePerVisitorValue >= lastYearRevenuePerVisitorValue)
                    durationDay.data.Add("+ " + Math.Round((thisWeekRevenuePerVisitorValue - lastYearRevenuePerVisitorValue) * 100 / lastYearRevenuePerVisitorValue, 2).ToString() + "%");
                else
                    durationDay.data.Add("- " + Math.Round((lastYearRevenuePerVisitorValue - thisWeekRevenuePerVisitorValue) * 100 / lastYearRevenuePerVisitorValue, 2).ToString() + "%");
            }

            // The weekly footfall change against the last-year week is computed from the totals.
            // For example, 840 against 700 gives 20.
            if (thisWeekFootfall.total != 0 && lastWeekFootfallInThisWeekDaily.total != 0)
                conversionRateThisWeek.total = Math.Round((thisWeekFootfall.total - lastWeekFootfallInThisWeekDaily.total) * 100 / lastWeekFootfallInThisWeekDaily.total, 2);
            else
                conversionRateThisWeek.total = 0;

            // The same change is computed against the previous week. For example, 700 against 875
            // gives -20.
            if (thisWeekFootfall.total != 0 && thisWeekFootfallDaily.total != 0)
                conversionRateLastWeek.total = Math.Round((thisWeekFootfall.total - thisWeekFootfallDaily.total) * 100 / thisWeekFootfallDaily.total, 2);
            else
                conversionRateLastWeek.total = 0;

            int cameraCount = ffCameraService.GetAllCameras(w => w.BranchId == branchId && w.CounterCameraType != "Heatmap", true, false, false).Count();

            // Drops any fractional part of both outside-traffic totals before the percentage
            // change is taken.
            thisWeekOusideTrafficDaily.total = (int)thisWeekOusideTrafficDaily.total;
            thisWeekOutsideTrafficDaily.total = (int)thisWeekOutsideTrafficDaily.total;
            // For example, 1100 this week against 1000 the week before gives 10.
            if (thisWeekOusideTrafficDaily.total != 0 && thisWeekOutsideTrafficDaily.total != 0)
                outsideTrafficChangeLastWeek.total = Math.Round((thisWeekOusideTrafficDaily.total - thisWeekOutsideTrafficDaily.total) * 100 / thisWeekOutsideTrafficDaily.total, 2);
            else
                outsideTrafficChangeLastWeek.total = 0;

            // Last year's weekly turn-in rate is footfall over footfall plus outside traffic, in
            // percent. For example, 300 and 700 give 30. It stays 0 when no daily rate was
            // positive. The outside-traffic total here includes days off.
            lastWeekTrunInRateInThisWeekDaily.total = lastWeekTrunInRateInThisWeekDaily.data.Sum() > 0 ? Math.Round(lastWeekFootfallInThisWeekDaily.total * 100 / (lastYearOutsideTrafficDaily.total + lastWeekFootfallInThisWeekDaily.total), 2) : 0;
            // The current week's rate uses the same ratio, and it is 0 when there was no footfall.
            turnInRateThisWeek.total = turnInRateThisWeek.data.Count == 0 ? 0 : thisWeekFootfall.total == 0 ? 0 : Math.Round(thisWeekFootfall.total * 100 / (thisWeekFootfall.total + thisWeekOusideTrafficDaily.total), 2);
            // The difference between the current week's and last year's rates is in points. For
            // example, 32.5 against 30 gives 2.5.
            if (turnInRateThisWeek.total != 0 && lastWeekTrunInRateInThisWeekDaily.total != 0)
                conversionRateFootfallLastWeek.total = Math.Round(turnInRateThisWeek.total - lastWeekTrunInRateInThisWeekDaily.total, 2);
            else
                conversionRateFootfallLastWeek.total = 0;

            // The previous week's rate is worked out the same way, from its own footfall and
            // outside-traffic totals.
            lastWeekTrunInRateDaily.total = lastWeekTrunInRateDaily.data.Count == 0 ? 0 : thisWeekFootfallDaily.total == 0 ? 0 : Math.Round(thisWeekFootfallDaily.total * 100 / (thisWeekFootfallDaily.total + thisWeekOutsideTrafficDaily.total), 2);
            // Despite this series' name, its total receives the current week's turn-in rate minus
            // the previous week's, in points.
            if (turnInRateThisWeek.total != 0 && lastWeekTrunInRateDaily.total != 0)
                lastWeekOutsideTrafficDaily.total = Math.Round(turnInRateThisWeek.total - lastWeekTrunInRateDaily.total, 2);
            else
                lastWeekOutsideTrafficDaily.total = 0;

            // This averages all seven entries, zero days included. For example, 6, 0, 0, 7, 8, 5
            // and 9 give 5.
            lastWeekVisitDurationDaily.total = lastWeekVisitDurationDaily.data.Count == 0 ? 0 : Math.Round(lastWeekVisitDurationDaily.data.Average(), 2);
            // This averages only the positive days. For example, 6, 0 and 7 give a total of 13
            // over a count of 2, which is 6.5.
            visitDurationDailyThisWeek.total = visitDurationDailyThisWeek.count == 0 ? 0 : Math.Round(visitDurationDailyThisWeek.total / visitDurationDailyThisWeek.count, 2);
            if (visitDurationDailyThisWeek.total != 0 && lastYearAverageVisitDurationDaily.total != 0)
                conversionRateTrafficLastWeek.total = Math.Round((visitDurationDailyThisWeek.total - lastYearAverageVisitDurationDaily.total) * 100 / lastYearAverageVisitDurationDaily.total, 2);
            else
                conversionRateTrafficLastWeek.total = 0;

            // The previous week's duration is averaged over its positive days in the same way.
            durationDayThisWeek.total = durationDayThisWeek.count == 0 ? 0 : Math.Round(durationDayThisWeek.total / durationDayThisWeek.count, 2);
            // This is the percentage change in duration. For example, 7.5 against 6 gives 25.
            if (visitDurationDailyThisWeek.total != 0 && durationDayThisWeek.total != 0)
                visitDurationActualDaily.total = Math.Round((visitDurationDailyThisWeek.total - durationDayThisWeek.total) * 100 / durationDayThisWeek.total, 2);
            else
                visitDurationActualDaily.total = 0;

            // The three band totals become shares rounded to one place. Counts of 1, 1 and 1 each
            // give 33.3, so the shares need not add up to exactly 100.
            double visitDurationDonutTotal = visitDurationDonutChart.total + visitDurationDonutSecondChart.total + visitDurationDonutThirdChart.total;
            if (visitDurationDonutTotal != 0)
            {
                visitDurationDonutChart.total = Math.Round(visitDurationDonutChart.total / visitDurationDonutTotal * 100, 1);
                visitDurationDonutSecondChart.total = Math.Round(visitDurationDonutSecondChart.total / visitDurationDonutTotal * 100, 1);
                visitDurationDonutThirdChart.total = Math.Round(visitDurationDonutThirdChart.total / visitDurationDonutTotal * 100, 1);
            }

            // The last-year week's returning rate is a plain average of its seven entries, zeros
            // included.
            lastWeekReturningRateInThisWeekDaily.total = lastWeekReturningRateInThisWeekDaily.data.Count == 0 ? 0 : Math.Round(lastWeekReturningRateInThisWeekDaily.data.Average(), 2);
            thisWeekReturningRateDaily.total = thisWeekReturningRateDaily.count == 0 ? 0 : Math.Round(thisWeekReturningRateDaily.data.Average(), 2);
            // The previous week's returning rate is averaged over its positive days only.
            returningCustomerDaily.total = returningCustomerDaily.count == 0 ? 0 : Math.Round(returningCustomerDaily.total / returningCustomerDaily.count, 2);

            // This is the difference in points against the last-year week. For example, 40 against
            // 35 gives 5.
            if (thisWeekReturningRateDaily.total != 0 && lastWeekReturningRateInThisWeekDaily.total != 0)
                deltaDay.total = Math.Round(thisWeekReturningRateDaily.total - lastWeekReturningRateInThisWeekDaily.total, 2);
            else
                deltaDay.total = 0;

            // This is the percentage change against the previous week. For example, 30 against 25
            // gives 20.
            if (thisWeekReturningRateDaily.total != 0 && returningCustomerDaily.total != 0)
                percentageConversionCustomerDaily.total = Math.Round((thisWeekReturningRateDaily.total - returningCustomerDaily.total) * 100 / returningCustomerDaily.total, 2);
            else
                percentageConversionCustomerDaily.total = 0;

            // The donut pairs the returning share with its complement. For example, 37.5 returning
            // leaves 62.5 new.
            returningCustomerDoughtChart.total = thisWeekReturningRateDaily.total;
            newCustomerDailyThisWeek.total = Math.Round(100 - returningCustomerDoughtChart.total, 2);

            // The weekly conversion rate comes from the two totals. For example, 168 transactions
            // over 840 visitors gives 20.
            thisWeekSalesConversionRateDaily.total = thisWeekFootfall.total != 0 ? Math.Round(thisWeekSalesVolumeDaily.total / thisWeekFootfall.total * 100, 2) : 0;


            //LY
            lastYearLessThan15minsListMonthly.name = "< " + min + " mins";
            // The band names use the configured edges whatever the variable names say. For
            // example, 10 and 45 give "< 10 mins", "10 - 45 mins" and "> 45 mins".
            lastYearBetween15Till30minsListMonthly.name = min + " - " + max + " mins";
            lastYearLargerThan30minsListMonthly.name = "> " + max + " mins";
            thisYearLessThan15minsListMonthly.name = "< " + min + " mins";
            thisYearBetween15Till30minsListMonthly.name = min + " - " + max + " mins";
            thisYearLargerThan30minsListMonthly.name = "> " + max + " mins";
            //LW
            lastYearLessThan15minsListDaily.name = "< " + min + " mins";
            lastYearBetween15Till30minsListDaily.name = min + " - " + max + " mins";
            lastYearLargerThan30minsListDaily.name = "> " + max + " mins";
            thisYearLessThan15minsListDaily.name = "< " + min + " mins";
            thisYearBetween15Till30minsListDaily.name = min + " - " + max + " mins";
            thisYearLargerThan30minsListDaily.name = "> " + max + " mins";
            //DONUTCHART
            visitDurationDonutChart.name = "< " + min + " mins";
            visitDurationDonutSecondChart.name = min + " - " + max + " mins";
            visitDurationDonutThirdChart.name = "> " + max + " mins";

            // All the monthly charts share the same twelve month labels.
            ChartViewModel monthlyFootfallChart = new ChartViewModel
            {
                categories = CategoriesInAMonth,
                series = new List<SeriesVM>
                {
                    lastYearFootfallMonthly, thisYearFootfallMonthly,
                }
            };

            ChartViewModel monthlyOutsideTrafficChart = new ChartViewModel
            {
                categories = CategoriesInAMonth,
                series = new List<SeriesVM>
                {
                    lastYearOutsideTrafficMonthly, thisYearOutsideTrafficMonthly
                }
            };

            ChartViewModel monthlyTurnInRateChart = new ChartViewModel
            {
                categories = CategoriesInAMonth,
                series = new List<SeriesVM>
                {
                    lastYearTurnInRateMonthly, thisYearTurnInRateMonthly
                }
            };

            ChartViewModel monthlyVisitDurationChart = new ChartViewModel
            {
                categories = CategoriesInAMonth,
                series = new List<SeriesVM>
                {
                    lastYearLessThan15minsListMonthly,
                    lastYearBetween15Till30minsListMonthly,
                    lastYearLargerThan30minsListMonthly,
                    thisYearLessThan15minsListMonthly,
                    thisYearBetween15Till30minsListMonthly,
                    thisYearLargerThan30minsListMonthly,
                    lastYearAverageVisitDurationMonthly,
                    thisYearAverageVisitDurationMonthly
                }
            };

            ChartViewModel monthlyReturningRateChart = new ChartViewModel
            {
                categories = CategoriesInAMonth,
                series = new List<SeriesVM>
                {
                    lastYearReturningRateMonthly,
                    thisYearReturningRateMonthly,
                }
            };

            // This chart reuses the thisYearFootfallMonthly instance already placed in the monthly
            // footfall chart.
            ChartViewModel fourthChart = new ChartViewModel
            {
                categories = CategoriesInAMonth,
                series = new List<SeriesVM>
                {
                    thisYearFootfallMonthly,
                    thisYearSalesVolumeMonthly
                }
            };

            // The weekly charts use the longer of the two bare week-number lists; a tie picks last
            // year's. For example, 53 weeks this year against 52 last year picks this year's
            // labels.
            int fifthChartDateFlg = 0;
            if (categoriesInLastYearWeek.Count > categoriesInThisYearWeek.Count)
            {
                fifthChartDateFlg = 0;
            }
            else if (categoriesInThisYearWeek.Count > categoriesInLastYearWeek.Count)
            {
                fifthChartDateFlg = 1;
            }
            else
            {
                fifthChartDateFlg = 0;
            }

            // Each weekly series has one entry per label of its own year, which can differ by a
            // week from the categories chosen here.
            ChartViewModel weeklyFootfallChart = new ChartViewModel
            {
                categories = (fifthChartDateFlg == 0) ? categoriesInLastYearWeekName : categoriesInThisYearWeekName,
                series = new List<SeriesVM>
                {
                    lastYearFootfallWeekly,
                    thisYearFootfallWeekly,
                }
            };

            ChartViewModel weeklyFootfallSalesChart = new ChartViewModel
            {
                categories = (fifthChartDateFlg == 0) ? categoriesInLastYearWeekName : categoriesInThisYearWeekName,
                series = new List<SeriesVM>
                {
                    thisYearFootfallWeekly,
                    thisYearSalesVolumeWeekly
                }
            };

            // The coordinate and date carrier rides along in this chart as a third series.
            ChartViewModel dailyFootfallChart = new ChartViewModel
            {
                categories = categoriesInLast30Days,
                series = new List<SeriesVM>
                {
                    lastYearFootfallDaily, thisYearFootfallDaily, avgVisitDuration30Days
                }
            };

            ChartViewModel dailyOutsideTrafficChart = new ChartViewModel
            {
                categories = categoriesInLast30Days,
                series = new List<SeriesVM>
                {
                    lastYearOutsideTrafficDaily, thisYearOutsideTrafficDaily
                }
            };

            ChartViewModel dailyVisitDurationChart = new ChartViewModel
            {
                categories = categoriesInLast30Days,
                series = new List<SeriesVM>
                {
                    lastYearLessThan15minsListDaily,
                    lastYearBetween15Till30minsListDaily,
                    lastYearLargerThan30minsListDaily,
                    thisYearLessThan15minsListDaily,
                    thisYearBetween15Till30minsListDaily,
                    thisYearLargerThan30minsListDaily,
                    lastYearAverageVisitDurationDaily,
                    thisYearAverageVisitDurationDaily,
                    visitDurationDonutChart, visitDurationDonutSecondChart, visitDurationDonutThirdChart
                }
            };

            ChartViewModel dailyReturningRateChart = new ChartViewModel
            {
                categories = categoriesInLast30Days,
                series = new List<SeriesVM>
                {
                    lastYearReturningRateDaily,
                    thisYearReturningRateDaily,
                }
            };

            ChartViewModel dailyFootfallSalesChart = new ChartViewModel
            {
                categories = categoriesInLast30Days,
                series = new List<SeriesVM>
                {
                    thisYearFootfallDaily,
                    thisYearSalesVolumeDaily
                }
            };

            // The week charts have no categories. Each holds seven-entry daily series plus the
            // week totals and change series derived above.
            ChartViewModel thisWeekFootfallChart = new ChartViewModel
            {
                series = new List<SeriesVM>
                {
                    thisWeekFootfallDaily, thisWeekFootfall, conversionRateLastWeek, lastWeekFootfallInThisWeekDaily, conversionRateThisWeek
                }
            };

            ChartViewModel thisWeekTurnInRateChart = new ChartViewModel
            {
                series = new List<SeriesVM>
                {
                    lastWeekTrunInRateDaily, turnInRateThisWeek, lastWeekOutsideTrafficDaily, lastWeekTrunInRateInThisWeekDaily, conversionRateFootfallLastWeek
                }
            };

            ChartViewModel lwChartGroup13 = new ChartViewModel
            {
                series = new List<SeriesVM>
                {
                    durationDayThisWeek,
                    visitDurationDailyThisWeek,
                    visitDurationActualDaily,
                    lastWeekVisitDurationDaily,
                    conversionRateTrafficLastWeek
                }
            };

            ChartViewModel lwChartGroup14 = new ChartViewModel
            {
                series = new List<SeriesVM>
                {
                    lastYearReturningRateDaily,
                    thisWeekReturningRateDaily,
                    deltaDay,
                    returningCustomerDaily,
                    percentageConversionCustomerDaily,
                    returningCustomerDoughtChart,
                    newCustomerDailyThisWeek,
                    lastWeekReturningRateInThisWeekDaily
                }
            };

            ChartViewModel latestChartGroup = new ChartViewModel
            {

                series = new List<SeriesVM>
                {
                    thisWeekFootfall,
                    thisWeekSalesVolumeDaily,
                    thisWeekSalesConversionRateDaily
                }
            };

            // The hourly chart pairs the hour labels with the footfall and sales series of 24
            // slots per day.
            ChartViewModel day90ChartGroup = new ChartViewModel
            {
                categories = CategoriesInDayToHourName,
                series = new List<SeriesVM>
                {
                    footfallHourly,
                    salesVolumeHourly,
                }
            };

            // This chart pairs the current week's and the last-year week's daily revenue per
            // visitor with their daily percentage changes.
            ChartViewModel thisWeekRevenuePerVisitorChart =
                new ChartViewModel
                {
                    series = new List<SeriesVM>()
                    {
                        thisWeekRevenuePerVisitorDaily,
                        lastWeekRevenuePerVisitorInThisWeekDaily,
                        durationDay,
                    }
                };

            ChartViewModel monthlyRevenuePerVisitorChart = new ChartViewModel
            {
                categories = CategoriesInAMonth,
                series = new List<SeriesVM>()
                {
                    lastYearMonthlyRevenuePerVisitor,
                    thisYearMonthlyRevenuePerVisitor,
                }
            };

            ChartViewModel weeklyRevenuePerVisitorChart = new ChartViewModel
            {
                categories = (fifthChartDateFlg == 0) ? categoriesInLastYearWeekName : categoriesInThisYearWeekName,
                series = new List<SeriesVM>()
                {
                    lastYearRevenuePerVisitorWeekly,
                    thisYearRevenuePerVisitorWeekly,
                }
            };

            ChartViewModel thisWeekOutsideTrafficChart =
                new ChartViewModel
                {
                    series = new List<SeriesVM>
                    {
                        thisWeekOutsideTrafficDaily,
                        thisWeekOusideTrafficDaily,
                        outsideTrafficChangeLastWeek,
                    }
                };


            // The order of these Add calls sets each chart's position in the returned array, 22
            // charts in all. Inserting or moving one shifts every later position.
            charts.Add(monthlyFootfallChart);
            charts.Add(monthlyOutsideTrafficChart);
            charts.Add(monthlyTurnInRateChart);
            charts.Add(weeklyFootfallChart);
            charts.Add(dailyFootfallChart);
            charts.Add(thisWeekFootfallChart);
            charts.Add(thisWeekTurnInRateChart);
            charts.Add(monthlyVisitDurationChart);
            charts.Add(lwChartGroup13);
            charts.Add(dailyVisitDurationChart);
            charts.Add(monthlyReturningRateChart);
            charts.Add(dailyReturningRateChart);
            charts.Add(lwChartGroup14);
            charts.Add(fourthChart);
            charts.Add(weeklyFootfallSalesChart);
            charts.Add(dailyFootfallSalesChart);
            charts.Add(latestChartGroup);
            charts.Add(day90ChartGroup);
            charts.Add(monthlyRevenuePerVisitorChart);
            charts.Add(weeklyRevenuePerVisitorChart);
            charts.Add(thisWeekRevenuePerVisitorChart);
            charts.Add(thisWeekOutsideTrafficChart);

            // AllowGet is required for MVC to serialise JSON in reply to a GET request; without
            // it, the framework throws an InvalidOperationException when the result runs.
            JsonResult result = new JsonResult { Data = charts, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

            return result;
        }
        #endregion
    }
}
