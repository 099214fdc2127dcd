/*
 * Builds ten chart payloads for one branch that compare footfall with point-of-sale transaction
 * counts, and returns them as a JSON list. It first resolves the branches the caller may see and
 * the company settings, and rejects a branch outside that set with 403. It then parses the
 * dd/MM/yyyy range and loads daily, hourly and transaction data from the footfall, camera and EPOS
 * services, which also compute the monthly, weekly, daily, month-to-date, year-to-date and
 * week-comparison trends. From the store's operating hours it derives which hours and days count
 * as open. It then turns the trends into aligned label lists and series, computes conversion
 * percentages, trims the hourly averages to opening hours, and appends the charts in a fixed
 * order.
 */
using AutoMapper;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TormeTo.Enums;
using System.Web.Mvc;
using System.Web;
using System.Net.Http;
using System.Web.Http;
using MongoDB.Bson;

namespace TormeTo.Controllers {
    public partial class FensaTixController : Controller {
        [System.Web.Mvc.HttpGet]
        [Obsolete("GetStoreSalesConversionReport is deprecated, please use GetStoreSalesConversionReport2 instead.", true)]
        public JsonResult GetStoreSalesConversionReport(string start, string end, string selectedRegionID = "", long branchId = 0) {
            // Receives the ten charts in a fixed order, so a chart's position in the returned list
            // identifies it.
            List<ChartViewModel> charts = new List<ChartViewModel>();
            List<TormeTo.Models.FFBranch> branches;
            // A superadmin gets branches from every company, and any other role gets only the
            // branches of the current company code. This list is used only for the access check
            // and the site code lookup that follow.
            if (MyHelper.Role == "superadmin")
                branches = ffCompositeService.GetAllBranches().ToList<FFBranch>();
            else
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode).ToList<FFBranch>();
            // The company comes from the current company code, and its settings are looked up by
            // that company's ID. The settings may be null, and then the defaults below stay in
            // force.
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            CompanySetting companySetting = companySettingService.GetCompanySetting((w => w.CompanyId == company.ID));
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
            // Dwell-time category bounds fall back to 15 and 30 when there are no settings or when
            // a setting is stored as 0.
            int minDwellTimeStatus = 15;
            int maxDwellTimeStatus = 30;
            string[] financialWeekDates = new string[2] { "1", "1" };
            if (companySetting != null) {
                // A stored 0 counts as unset. For example, a minimum of 0 and a maximum of 45 give
                // 15 and 45.
                minDwellTimeStatus = companySetting.DwellTimeCategoriesMin != 0 ? companySetting.DwellTimeCategoriesMin : 15;
                maxDwellTimeStatus = companySetting.DwellTimeCategoriesMax != 0 ? companySetting.DwellTimeCategoriesMax : 30;
                if (companySetting.FinancialWeekDate != null)
                    financialWeekDates = new string[1] { companySetting.FinancialWeekDate };
                // Only the exact strings "Sunday" and "Saturday" are recognised. Any other value,
                // including null, gives Monday.
                firstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : (companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday);
            } else {
                // With no settings row at all the week starts on Monday, which overrides the
                // Sunday set at declaration.
                firstDayOfWeek = DayOfWeek.Monday;
            }
            // Keeps the branch code of the last branch whose ID matches branchId. It stays empty
            // when branchId is 0 or no branch matches.
            string siteCodeFilter = "";
            for (int index = 0; index < branches.Count; ++index) {
                if (branches[index].ID == branchId)
                    siteCodeFilter = branches[index].BranchCode;
            }
            // Runs before any report data is loaded, so a caller cannot read another company's
            // branch. A branchId of 0 always passes.
            if (branchId != 0 && !branches.Any(b => b.ID == branchId))
                throw new HttpException(403, "Forbidden");
            RegionalSiteViewModel regionalTagSiteIdList = new RegionalSiteViewModel();
            List<long> siteIdsInRegion = new List<long>();
            bool isFilterByRegion = false;
            // A non-empty region ID turns on region filtering and loads that region's site IDs.
            // Only the hourly footfall query at the start of the data loads receives them.
            if (selectedRegionID != "") {
                isFilterByRegion = true;
                regionalTagSiteIdList = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                siteIdsInRegion = regionalTagSiteIdList.SiteIDList;
            }
            // The end date is inclusive. Later ranges use endDate.AddDays(1) as an exclusive
            // bound, so the whole final day is covered.
            DateTime startd = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime endDate = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // Calendar-year bounds for the start date's year and the year before it.
            DateTime yearStart = new DateTime(startd.Year, 1, 1);
            DateTime yearEnd = new DateTime(startd.Year, 12, 31);
            DateTime lastYearStart = new DateTime(startd.Year - 1, 1, 1);
            DateTime lastYearEnd = new DateTime(startd.Year - 1, 12, 31);
            DateTime twoYearSpanStart = lastYearStart;
            DateTime twoYearSpanEnd = yearEnd;
            DateTime dailyQueryEnd = endDate;
            int year = startd.Year;
            // The financial year boundaries come from the start date and the settings. The daily
            // queries below start at last financial year's start, so one load covers the
            // year-on-year, week-comparison, month-to-date and year-to-date calculations.
            FinancialYearVM financialWeekList = GetFinancialWeekList(startd, companySetting);
            DateTime startDate = financialWeekList.LastYear.FinancialStartDate;
            DateTime financialEndDate = financialWeekList.ThisYear.FinancialEndDate;
            DateTime today = DateTime.Today;
            // Both daily loads run from last financial year's start to the end date, while the
            // trend services below each take their own slice of them.
            List<SummaryDailyVM> dailySummary = ffReportSummaryDailyService.GetStoreSummaryDaily(branchId, startDate, dailyQueryEnd);
            List<FFEPosTransactionDataViewModel> epos = ffEPosTransactionDataService.GetEPosTransactionData(branchId, startDate, dailyQueryEnd);
            // The hourly footfall and transaction loads cover only the requested range, from
            // startd to the day after endDate.
            List<SummaryHourlyVM> hourlyDataSummary = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, startd, endDate.AddDays(1.0), company, isFilterByRegion, siteIdsInRegion);
            List<FFEPosTransactionDataViewModel> eposListOne = ffEPosTransactionDataService.GetEPOSTransactionByBranchId(branchId, startd, endDate.AddDays(1.0));
            // The EPOS and footfall trends are computed from matching inputs, the same start date,
            // first weekday and financial weeks, so their months, weeks and days line up for
            // pairing.
            MonthlyDataViewModel eposMonthly = ffEPosTransactionDataService.CalculateMonthlyTrend(epos, startd, firstDayOfWeek, financialWeekList);
            WeeklyDataViewModel eposWeekly = ffEPosTransactionDataService.CalculateWeeklyTrend(epos, startd, firstDayOfWeek, financialWeekList);
            DailyDataViewModel eposDaily = ffEPosTransactionDataService.newCalculateDailyTrend(epos, endDate);
            DailyDataViewModel eposMonthToDate = ffEPosTransactionDataService.CalculateMTDTrend(epos);
            DailyDataViewModel eposYearToDate = ffEPosTransactionDataService.CalculateYTDTrend(epos);
            HourlyDataViewModel eposHourly = ffEPosTransactionDataService.GroupHourlyData(eposListOne);
            MonthlyDataViewModel footfallMonthly = ffReportSummaryDailyService.CalculateMonthlyTrend(dailySummary, startd, firstDayOfWeek, financialWeekList);
            WeeklyDataViewModel footfallWeekly = ffReportSummaryDailyService.CalculateWeeklyTrend(dailySummary, startd, firstDayOfWeek, financialWeekList);
            DailyDataViewModel footfallDaily = ffReportSummaryDailyService.newCalculateDailyTrend(dailySummary, endDate);
            DailyDataViewModel footfallMonthToDate = ffReportSummaryDailyService.CalculateMTDTrend(dailySummary);
            DailyDataViewModel footfallYearToDate = ffReportSummaryDailyService.CalculateYTDTrend(dailySummary);
            HourlyDataViewModel footfallHourly = ffCameraHourlyValueService.GroupThisWeekHourlyData(hourlyDataSummary);
            // The trailing flag is true for the rows grouped by weekday hour and false for those
            // grouped by weekend hour.
            List<FFEPosTransactionDataViewModel> eposWeekdayRows = ffEPosTransactionDataService.GetEPosTransactionData(branchId, startd, endDate.AddDays(1.0), true);
            List<FFEPosTransactionDataViewModel> eposWeekendRows = ffEPosTransactionDataService.GetEPosTransactionData(branchId, startd, endDate.AddDays(1.0), false);
            HourlyDataViewModel eposWeekdayHourly = ffEPosTransactionDataService.GroupHourlyDatabyWeekdays(eposWeekdayRows);
            HourlyDataViewModel eposWeekendHourly = ffEPosTransactionDataService.GroupHourlyDatabyWeekends(eposWeekendRows);
            // Footfall equivalents of the weekday and weekend split, grouped into per-hour values
            // by the camera service.
            List<SummaryHourlyVM> footfallWeekdayRows = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, startd, endDate, true);
            List<SummaryHourlyVM> footfallWeekendRows = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, startd, endDate, false);
            HourlyDataViewModel footfallWeekdayHourly = ffCameraHourlyValueService.GroupWeekdaysHourlyData(footfallWeekdayRows);
            HourlyDataViewModel footfallWeekendHourly = ffCameraHourlyValueService.GroupWeekEndHourlyData(footfallWeekendRows);
            // Operating hours are indexed by the Day field, with the DayOfWeek numbering 0 for
            // Sunday to 6 for Saturday, matched below through (int)d.DayOfWeek.
            List<FFBranchOperatingHourViewModel> storeOperatingHour = ffBranchOperatingHourService.GetStoreOperatingHour(branchId);
            // With no stored hours, seven open placeholder days are created whose start and end
            // are both midnight. Equal start and end hours later mean every hour is shown: the
            // earliest opening equals the latest closing, and the per-day hourly loop keeps all 24
            // hours.
            if (storeOperatingHour.Count<FFBranchOperatingHourViewModel>() == 0) {
                for (int index = 0; index < 7; ++index) {
                    FFBranchOperatingHourViewModel branchOperatingHourViewModel = new FFBranchOperatingHourViewModel();
                    // Only the Hour of these times is read later, so the date part carries no
                    // meaning.
                    branchOperatingHourViewModel.StartTime = new DateTime(2005, 1, 1, 0, 0, 0);
                    branchOperatingHourViewModel.EndTime = new DateTime(2005, 1, 1, 0, 0, 0);
                    branchOperatingHourViewModel.Day = index;
                    branchOperatingHourViewModel.BranchId = branchId;
                    branchOperatingHourViewModel.isDayOff = false;
                    storeOperatingHour.Add(branchOperatingHourViewModel);
                }
            }
            List<int> weekdayOpeningHours = new List<int>();
            List<int> weekdayClosingHours = new List<int>();
            List<int> weekendOpeningHours = new List<int>();
            List<int> weekendClosingHours = new List<int>();
            // isOpenOnWeekdays is true when at least one weekday (Monday to Friday, 1 to 5) is
            // open; isOpenOnWeekends does the same for Saturday and Sunday (6 and 0).
            bool isOpenOnWeekdays = storeOperatingHour.Where(w => w.Day >= 1 && w.Day <= 5).Any(a => !a.isDayOff);
            bool isOpenOnWeekends = storeOperatingHour.Where(w => w.Day == 0 || w.Day == 6).Any(a => !a.isDayOff);
            // Collects the opening and closing hour of every stored day into the weekend or
            // weekday lists, including days marked as off.
            for (int index = 0; index < storeOperatingHour.Count<FFBranchOperatingHourViewModel>(); ++index) {
                int openingHour = storeOperatingHour[index].StartTime.Hour;
                int closingHour = storeOperatingHour[index].EndTime.Hour;
                if (storeOperatingHour[index].Day == 0 || storeOperatingHour[index].Day == 6) {
                    weekendOpeningHours.Add(openingHour);
                    weekendClosingHours.Add(closingHour);
                } else {
                    weekdayOpeningHours.Add(openingHour);
                    weekdayClosingHours.Add(closingHour);
                }
            }
            // Min and Max throw InvalidOperationException on an empty list, so at least one
            // weekday and one weekend row must exist. For example, weekday hours 9–17 and 8–20
            // give an earliest opening of 8 and a latest closing of 20.
            int weekdayEarliestOpening = weekdayOpeningHours.Min<int>();
            int weekdayLatestClosing = weekdayClosingHours.Max<int>();
            int weekendEarliestOpening = weekendOpeningHours.Min<int>();
            int weekendLatestClosing = weekendClosingHours.Max<int>();
            // showAllWeekdayHours is true, meaning show all 24 weekday hours, when the earliest
            // opening hour equals the latest closing hour or every weekday is off. Otherwise only
            // hours weekdayEarliestOpening to weekdayLatestClosing are kept. showAllWeekendHours
            // follows the same rule for weekends.
            bool showAllWeekdayHours = weekdayEarliestOpening == weekdayLatestClosing || !isOpenOnWeekdays;
            bool showAllWeekendHours = weekendEarliestOpening == weekendLatestClosing || !isOpenOnWeekends;
            List<string> labelTimeFormatHr24 = new List<string>();
            List<string> hour24List = new List<string>();
            List<string> labelTimeFormatHr24Weekday = new List<string>();
            List<string> hour24ListWeekday = new List<string>();
            List<string> hour24ListWeekEnd = new List<string>();
            int labelHourCount = 0;
            // labelTimeFormatHr24 gets one label per hour across the whole range, for example 7
            // days give 168 labels. The weekday and weekend label lists take only the first 24
            // hours (labelHourCount < 24), so they always describe a single day's clock.
            for (DateTime hour = startd; hour < endDate.AddDays(1.0); hour = hour.AddHours(1.0)) {
                // For example, "9:00 (Mon)". The day abbreviation and short dates here and below
                // use the current culture, because no culture is passed to ToString.
                labelTimeFormatHr24.Add(hour.ToString("H:00 (ddd)"));
                hour24List.Add(hour.ToString("H:00"));
                // The first 24 hours start at midnight of startd, so hour.Hour runs from 0 to 23.
                // Both bounds are inclusive, so opening 8 and closing 20 keep 13 labels, from 8:00
                // to 20:00.
                if (labelHourCount < 24) {
                    if (showAllWeekdayHours)
                        labelTimeFormatHr24Weekday.Add(hour.ToString("H:00"));
                    else if (hour.Hour >= weekdayEarliestOpening && hour.Hour <= weekdayLatestClosing)
                        labelTimeFormatHr24Weekday.Add(hour.ToString("H:00"));
                    if (showAllWeekendHours)
                        hour24ListWeekEnd.Add(hour.ToString("H:00"));
                    else if (hour.Hour >= weekendEarliestOpening && hour.Hour <= weekendLatestClosing)
                        hour24ListWeekEnd.Add(hour.ToString("H:00"));
                    ++labelHourCount;
                }
            }
            // "This week" is always the seven days starting at start, whatever end is, and "last
            // week" is the seven days before it.
            DateTime lastWeekStart = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(-7.0);
            DateTime thisWeekStart = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // Both comparisons take their rows from the wide daily lists loaded from last
            // financial year's start.
            LastWeekAndThisWeekDailyDataViewModel eposWeekComparison = ffEPosTransactionDataService.CompareLastWeekAndThisWeekTrend(epos, lastWeekStart, thisWeekStart);
            LastWeekAndThisWeekDailyDataViewModel footfallWeekComparison = ffReportSummaryDailyService.CompareLastWeekAndThisWeekTrend(dailySummary, lastWeekStart, thisWeekStart);
            List<string> monthLabels = new List<string>();
            // Months are stepped from 1 January while earlier than 31 December, so 1 December is
            // included and there are always 12 labels. Values are matched to these labels by their
            // text at the monthly loop.
            DateTime monthLabelsStart = new DateTime(startd.Year, 1, 1);
            DateTime monthLabelsEnd = new DateTime(monthLabelsStart.Year, 12, 31);
            for (DateTime monthStart = monthLabelsStart; monthStart < monthLabelsEnd; monthStart = monthStart.AddMonths(1))
                monthLabels.Add(monthStart.ToString("MMM"));
            List<string> lastYearWeekLabels = new List<string>();
            List<string> thisYearWeekLabels = new List<string>();
            List<string> lastYearWeekNumbers = new List<string>();
            List<string> thisYearWeekNumbers = new List<string>();
            DateTime lastYearLastDay = new DateTime(startd.Year - 1, 12, 31);
            int lastYearWeekOffset = 0;
            int lastYearWeekCount = 0 + TormeTo.Helper.Utility.GetWeekCount(lastYearEnd, yearStart.Month, yearStart.Day, firstDayOfWeek);
            int lastYearWeekLabelCount = 0;
            // Walks last financial year in seven-day steps, using each week's last day (start plus
            // 6). A trailing partial week whose last day passes the financial end gets no label,
            // so both a 364-day and a 365-day year give 52 labels. Each label is the year followed
            // by GetWeekCount measured from the financial start's month and day.
            for (DateTime weekLastDay = financialWeekList.LastYear.FinancialStartDate.AddDays(6.0); weekLastDay <= financialWeekList.LastYear.FinancialEndDate; weekLastDay = weekLastDay.AddDays(7.0)) {
                int weekCount = TormeTo.Helper.Utility.GetWeekCount(weekLastDay, financialWeekList.LastYear.FinancialStartDate.Month, financialWeekList.LastYear.FinancialStartDate.Day, firstDayOfWeek);
                int weekYear = weekLastDay.Year;
                lastYearWeekLabels.Add(weekYear.ToString() + " " + weekCount);
                lastYearWeekNumbers.Add(weekCount.ToString());
                ++lastYearWeekLabelCount;
            }
            DateTime thisYearLastDay = new DateTime(startd.Year, 12, 31);
            int thisYearWeekOffset = 0;
            int thisYearWeekCount = thisYearWeekOffset + TormeTo.Helper.Utility.GetWeekCount(yearEnd, yearStart.Month, yearStart.Day, firstDayOfWeek);
            int thisYearWeekLabelCount = 0;
            // Same walk for this financial year. The number of labels it produces sets how many
            // weeks the weekly series gets.
            for (DateTime weekLastDay = financialWeekList.ThisYear.FinancialStartDate.AddDays(6.0); weekLastDay <= financialWeekList.ThisYear.FinancialEndDate; weekLastDay = weekLastDay.AddDays(7.0)) {
                int weekCount = TormeTo.Helper.Utility.GetWeekCount(weekLastDay, financialWeekList.ThisYear.FinancialStartDate.Month, financialWeekList.ThisYear.FinancialStartDate.Day, firstDayOfWeek);
                int weekYear = weekLastDay.Year;
                thisYearWeekLabels.Add(weekYear.ToString() + " " + weekCount);
                thisYearWeekNumbers.Add(weekCount.ToString());
                ++thisYearWeekLabelCount;
            }
            List<string> dayLabels = new List<string>();
            // 31 day labels, endDate minus 30 through endDate inclusive, for example "Mon 03/06".
            // The daily loop below walks the same days, so points and labels align.
            for (DateTime day = endDate.AddDays(-30.0); day < endDate.AddDays(1.0); day = day.AddDays(1.0))
                dayLabels.Add(day.ToString("ddd dd/MM"));
            // Each series starts with an empty data list that the loops below fill. Footfall
            // series are lines and sales series are columns, so each chart overlays the two
            // measures.
            SeriesVM<int> monthlyFootfallSeries = new SeriesVM<int>();
            monthlyFootfallSeries.name = "Last Year Monthly Footfall";
            monthlyFootfallSeries.type = ChartType.LINE;
            monthlyFootfallSeries.data = new List<int>();
            SeriesVM<int> monthlySalesSeries = new SeriesVM<int>();
            monthlySalesSeries.name = "This Year Monthly Sales Volume";
            monthlySalesSeries.type = ChartType.COLUMN;
            monthlySalesSeries.data = new List<int>();
            SeriesVM<int> weeklyFootfallSeries = new SeriesVM<int>();
            weeklyFootfallSeries.name = "This Year Weekly Footfall";
            weeklyFootfallSeries.type = ChartType.LINE;
            weeklyFootfallSeries.data = new List<int>();
            SeriesVM<int> weeklySalesSeries = new SeriesVM<int>();
            weeklySalesSeries.name = "This Year Weekly Sales Volume";
            weeklySalesSeries.type = ChartType.COLUMN;
            weeklySalesSeries.data = new List<int>();
            SeriesVM<int> dailyFootfallSeries = new SeriesVM<int>();
            dailyFootfallSeries.name = "Last Year Daily Footfall";
            dailyFootfallSeries.type = ChartType.LINE;
            dailyFootfallSeries.data = new List<int>();
            SeriesVM<int> dailySalesSeries = new SeriesVM<int>();
            dailySalesSeries.name = "This Year Daily Sales Volume";
            dailySalesSeries.type = ChartType.COLUMN;
            dailySalesSeries.data = new List<int>();
            SeriesVM<double> thisWeekFootfallSeries = new SeriesVM<double>();
            thisWeekFootfallSeries.name = "This Week Daily Footfall";
            thisWeekFootfallSeries.type = ChartType.LINE;
            thisWeekFootfallSeries.data = new List<double>();
            thisWeekFootfallSeries.total = 0.0;
            SeriesVM<double> thisWeekSalesSeries = new SeriesVM<double>();
            thisWeekSalesSeries.name = "This Week Daily Sales Volume";
            thisWeekSalesSeries.type = ChartType.COLUMN;
            thisWeekSalesSeries.data = new List<double>();
            thisWeekSalesSeries.total = 0.0;
            SeriesVM<double> twoWeekConversionSeries = new SeriesVM<double>();
            twoWeekConversionSeries.name = "Two Week Daily Sales Conversion";
            twoWeekConversionSeries.total = 0.0;
            SeriesVM<double> monthToDateFootfallSeries = new SeriesVM<double>();
            monthToDateFootfallSeries.name = "This Week Daily Footfall";
            monthToDateFootfallSeries.type = ChartType.LINE;
            monthToDateFootfallSeries.data = new List<double>();
            SeriesVM<double> monthToDateSalesSeries = new SeriesVM<double>();
            monthToDateSalesSeries.name = "This Week Daily Sales Volume";
            monthToDateSalesSeries.type = ChartType.COLUMN;
            monthToDateSalesSeries.data = new List<double>();
            SeriesVM<double> yearToDateFootfallSeries = new SeriesVM<double>();
            yearToDateFootfallSeries.name = "This Week Daily Footfall";
            yearToDateFootfallSeries.type = ChartType.LINE;
            yearToDateFootfallSeries.data = new List<double>();
            SeriesVM<double> yearToDateSalesSeries = new SeriesVM<double>();
            yearToDateSalesSeries.name = "This Week Daily Sales Volume";
            yearToDateSalesSeries.type = ChartType.COLUMN;
            yearToDateSalesSeries.data = new List<double>();
            // For both conversion series, count records only the days where footfall and
            // transactions are both non-zero, and total holds the week's overall percentage.
            SeriesVM<double> lastWeekConversionSeries = new SeriesVM<double>();
            lastWeekConversionSeries.name = "This Week Daily Sales Conversion";
            lastWeekConversionSeries.type = ChartType.LINE;
            lastWeekConversionSeries.data = new List<double>();
            lastWeekConversionSeries.total = 0.0;
            lastWeekConversionSeries.count = 0;
            SeriesVM<double> thisWeekConversionSeries = new SeriesVM<double>();
            thisWeekConversionSeries.name = "This Week Daily Sales Conversion";
            thisWeekConversionSeries.type = ChartType.COLUMN;
            thisWeekConversionSeries.data = new List<double>();
            thisWeekConversionSeries.total = 0.0;
            thisWeekConversionSeries.count = 0;
            // Carries only a total, the percentage change from last week's conversion to this
            // week's, set after the hourly loops.
            SeriesVM<double> conversionChangeSeries = new SeriesVM<double>();
            conversionChangeSeries.name = "Sales Convesion Changes In two Week";
            conversionChangeSeries.total = 0.0;
            // total holds the zero-based index, 0 to 6, of this week's best conversion day.
            SeriesVM<int> bestDaySeries = new SeriesVM<int>();
            bestDaySeries.name = "Best Perform Day for mini graph";
            bestDaySeries.total = 0.0;
            SeriesVM<double> hourlyFootfallSeries = new SeriesVM<double>();
            hourlyFootfallSeries.name = "This Week Hourly Footfall";
            hourlyFootfallSeries.type = ChartType.LINE;
            hourlyFootfallSeries.data = new List<double>();
            SeriesVM<double> hourlySalesSeries = new SeriesVM<double>();
            hourlySalesSeries.name = "This Week Hourly Sales Volume";
            hourlySalesSeries.type = ChartType.COLUMN;
            hourlySalesSeries.data = new List<double>();
            SeriesVM<double> weekdayHourlyFootfallSeries = new SeriesVM<double>();
            weekdayHourlyFootfallSeries.name = "Weekday Hourly FootFall";
            weekdayHourlyFootfallSeries.type = ChartType.LINE;
            weekdayHourlyFootfallSeries.data = new List<double>();
            // isDayOff is set on the weekday and weekend hourly footfall series when no day in
            // that group is open.
            weekdayHourlyFootfallSeries.isDayOff = !isOpenOnWeekdays;
            SeriesVM<double> weekendHourlyFootfallSeries = new SeriesVM<double>();
            weekendHourlyFootfallSeries.name = "Weekend Hourly FootFall";
            weekendHourlyFootfallSeries.type = ChartType.LINE;
            weekendHourlyFootfallSeries.data = new List<double>();
            weekendHourlyFootfallSeries.isDayOff = !isOpenOnWeekends;
            SeriesVM<double> weekdayHourlySalesSeries = new SeriesVM<double>();
            weekdayHourlySalesSeries.name = "Weekday HourlySales Volume";
            weekdayHourlySalesSeries.type = ChartType.LINE;
            weekdayHourlySalesSeries.data = new List<double>();
            SeriesVM<double> weekendHourlySalesSeries = new SeriesVM<double>();
            weekendHourlySalesSeries.name = "Weekend Hourly Sales Volume";
            weekendHourlySalesSeries.type = ChartType.LINE;
            weekendHourlySalesSeries.data = new List<double>();
            // Uses this year's monthly trend values only. A month with no row gives 0, so both
            // series hold exactly 12 points aligned with monthLabels.
            foreach (string monthLabel in monthLabels) {
                string month = monthLabel;
                MonthlyData eposMonth = eposMonthly.ThisYear.Find(w => w.Month == month);
                MonthlyData footfallMonth = footfallMonthly.ThisYear.Find(w => w.Month == month);
                int footfall = footfallMonth == null ? 0 : footfallMonth.ValueIn;
                int transactions = eposMonth == null ? 0 : eposMonth.TransactionCount;
                monthlyFootfallSeries.data.Add(footfall);
                monthlySalesSeries.data.Add(transactions);
            }
            // Week numbers run from 1 to the number of this year's week labels, and a week missing
            // from the trend gives 0. This relies on the weekly trend numbering weeks from 1.
            for (int week = 1; week <= thisYearWeekLabels.Count; ++week) {
                WeeklyData eposWeek = eposWeekly.ThisYear.Find(w => w.Week == week);
                WeeklyData footfallWeek = footfallWeekly.ThisYear.Find(w => w.Week == week);
                int footfall = footfallWeek == null ? 0 : footfallWeek.ValueIn;
                int transactions = eposWeek == null ? 0 : eposWeek.TransactionCount;
                weeklyFootfallSeries.data.Add(footfall);
                weeklySalesSeries.data.Add(transactions);
            }
            // Walks the same 31 days as dayLabels. A closed day adds 0 without a lookup. An open
            // day is matched by comparing short date strings, so only the calendar date of the
            // converted Timestamp matters.
            for (DateTime d = endDate.AddDays(-30.0); d < endDate.AddDays(1.0); d = d.AddDays(1.0)) {
                FFBranchOperatingHourViewModel operatingHourViewModel = storeOperatingHour.Where(w => w.Day == (int) d.DayOfWeek).FirstOrDefault();
                if (!operatingHourViewModel.isDayOff) {
                    string shortDate = d.ToShortDateString();
                    DailyData eposDay = eposDaily.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp).ToShortDateString() == shortDate);
                    DailyData footfallDay = footfallDaily.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp).ToShortDateString() == shortDate);
                    int footfall = footfallDay == null ? 0 : footfallDay.ValueIn;
                    int transactions = eposDay == null ? 0 : eposDay.TransactionCount;
                    dailyFootfallSeries.data.Add(footfall);
                    dailySalesSeries.data.Add(transactions);
                } else {
                    dailyFootfallSeries.data.Add(0);
                    dailySalesSeries.data.Add(0);
                }
            }
            // Totals are reset because they accumulate only open days in the loop below.
            thisWeekFootfallSeries.total = 0.0;
            thisWeekSalesSeries.total = 0.0;
            DateTime nextWeekStart = thisWeekStart.AddDays(7.0);
            // Seven points from thisWeekStart. Closed days add 0 to the data and nothing to the
            // totals.
            for (DateTime d = thisWeekStart; d < nextWeekStart; d = d.AddDays(1.0)) {
                FFBranchOperatingHourViewModel operatingHourViewModel = storeOperatingHour.Where(w => w.Day == (int) d.DayOfWeek).FirstOrDefault();
                if (!operatingHourViewModel.isDayOff) {
                    string shortDate = d.ToShortDateString();
                    DailyData eposDay = eposWeekComparison.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp).ToShortDateString() == shortDate);
                    DailyData footfallDay = footfallWeekComparison.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp).ToShortDateString() == shortDate);
                    int footfall = footfallDay == null ? 0 : footfallDay.ValueIn;
                    int transactions = eposDay == null ? 0 : eposDay.TransactionCount;
                    thisWeekFootfallSeries.data.Add((double) footfall);
                    thisWeekSalesSeries.data.Add((double) transactions);
                    thisWeekFootfallSeries.total += (double) footfall;
                    thisWeekSalesSeries.total += (double) transactions;
                } else {
                    thisWeekFootfallSeries.data.Add(0.0);
                    thisWeekSalesSeries.data.Add(0.0);
                }
            }
            // Conversion is sales divided by footfall times 100, rounded to 2 places, capped at
            // 100 when sales exceed footfall, and 0 when there is no footfall. For example, 45
            // transactions over 300 visitors give 15.0. The summed data equals the totals, because
            // closed days add 0.
            thisWeekConversionSeries.total = thisWeekFootfallSeries.data.Sum() == 0.0 ? 0.0 : (thisWeekSalesSeries.data.Sum() > thisWeekFootfallSeries.data.Sum() ? 100.0 : Math.Round(thisWeekSalesSeries.data.Sum() / thisWeekFootfallSeries.data.Sum() * 100.0, 2));
            double lastWeekTransactionTotal = 0.0;
            double lastWeekFootfallTotal = 0.0;
            // This loop builds one conversion point per day for last week's matching weekday
            // (lastWeekConversionSeries) and for this week (thisWeekConversionSeries). A day
            // counts toward count only when both footfall and sales are non-zero. Closed days and
            // days with missing data add 0, so both lists stay at seven entries.
            for (DateTime d = thisWeekStart; d < nextWeekStart; d = d.AddDays(1.0)) {
                FFBranchOperatingHourViewModel operatingHourViewModel = storeOperatingHour.Where(w => w.Day == (int) d.DayOfWeek).FirstOrDefault();
                if (!operatingHourViewModel.isDayOff) {
                    // Rows are matched by exact DateTime equality here, unlike the short-date
                    // matching above, so a converted Timestamp with a time part does not match and
                    // counts as 0.
                    DateTime lastWeekSameDay = d.AddDays(-7.0);
                    DailyData lastWeekFootfallDay = footfallWeekComparison.LastWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == lastWeekSameDay);
                    DailyData lastWeekEposDay = eposWeekComparison.LastWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == lastWeekSameDay);
                    int lastWeekTransactions = lastWeekEposDay == null ? 0 : lastWeekEposDay.TransactionCount;
                    int lastWeekFootfall = lastWeekFootfallDay == null ? 0 : lastWeekFootfallDay.ValueIn;
                    lastWeekTransactionTotal += (double) lastWeekTransactions;
                    lastWeekFootfallTotal += (double) lastWeekFootfall;
                    // For example, 30 transactions over 200 visitors give 15.0, and 250 over 200
                    // is capped at 100.
                    if (lastWeekFootfall != 0 && lastWeekTransactions != 0) {
                        if (lastWeekTransactions >= lastWeekFootfall)
                            lastWeekConversionSeries.data.Add(100.0);
                        else
                            lastWeekConversionSeries.data.Add(Math.Round((double) lastWeekTransactions * 100.0 / (double) lastWeekFootfall, 2));
                        ++lastWeekConversionSeries.count;
                    } else
                        lastWeekConversionSeries.data.Add(0.0);
                    // This week's day is also matched by exact DateTime equality against d, which
                    // is a midnight value.
                    DailyData thisWeekEposDay = eposWeekComparison.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    DailyData thisWeekFootfallDay = footfallWeekComparison.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    int thisWeekFootfall = thisWeekFootfallDay == null ? 0 : thisWeekFootfallDay.ValueIn;
                    int thisWeekTransactions = thisWeekEposDay == null ? 0 : thisWeekEposDay.TransactionCount;
                    if (thisWeekFootfall != 0 && thisWeekTransactions != 0) {
                        if (thisWeekTransactions >= thisWeekFootfall)
                            thisWeekConversionSeries.data.Add(100.0);
                        else
                            thisWeekConversionSeries.data.Add(Math.Round((double) thisWeekTransactions * 100.0 / (double) thisWeekFootfall, 2));
                        ++thisWeekConversionSeries.count;
                    } else
                        thisWeekConversionSeries.data.Add(0.0);
                } else {
                    lastWeekConversionSeries.data.Add(0.0);
                    thisWeekConversionSeries.data.Add(0.0);
                }
            }
            // Last week's overall conversion comes from the open-day sums. If transactions are 0
            // it is 0. If footfall is 0 but transactions are not, the greater-than test gives 100
            // before any division happens.
            lastWeekConversionSeries.total = lastWeekTransactionTotal == 0.0 ? 0.0 : (lastWeekTransactionTotal > lastWeekFootfallTotal ? 100.0 : Math.Round(lastWeekTransactionTotal / lastWeekFootfallTotal * 100.0, 2));
            // One point per day from the first of startd's month up to yesterday by the server
            // clock, whatever end is. If startd's month lies in the future, no points are added.
            // If it lies earlier, the points run on through later months.
            DateTime monthStartDate = new DateTime(startd.Year, startd.Month, 1);
            for (DateTime d = monthStartDate; d < today; d = d.AddDays(1.0)) {
                FFBranchOperatingHourViewModel operatingHourViewModel = storeOperatingHour.Where(w => w.Day == (int) d.DayOfWeek).FirstOrDefault();
                if (!operatingHourViewModel.isDayOff) {
                    DailyData eposDay = eposMonthToDate.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    DailyData footfallDay = footfallMonthToDate.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    int footfall = footfallDay == null ? 0 : footfallDay.ValueIn;
                    int transactions = eposDay == null ? 0 : eposDay.TransactionCount;
                    monthToDateFootfallSeries.data.Add((double) footfall);
                    monthToDateSalesSeries.data.Add((double) transactions);
                } else {
                    monthToDateFootfallSeries.data.Add(0.0);
                    monthToDateSalesSeries.data.Add(0.0);
                }
            }
            // Year to date runs from 1 January of startd's year up to yesterday, one point per
            // day, with closed days set to 0.
            DateTime ytdStartDate = new DateTime(startd.Year, 1, 1);
            for (DateTime d = ytdStartDate; d < today; d = d.AddDays(1.0)) {
                FFBranchOperatingHourViewModel operatingHourViewModel = storeOperatingHour.Where(w => w.Day == (int) d.DayOfWeek).FirstOrDefault();
                if (!operatingHourViewModel.isDayOff) {
                    DailyData eposDay = eposYearToDate.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    DailyData footfallDay = footfallYearToDate.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    int footfall = footfallDay == null ? 0 : footfallDay.ValueIn;
                    int transactions = eposDay == null ? 0 : eposDay.TransactionCount;
                    yearToDateFootfallSeries.data.Add((double) footfall);
                    yearToDateSalesSeries.data.Add((double) transactions);
                } else {
                    yearToDateFootfallSeries.data.Add(0.0);
                    yearToDateSalesSeries.data.Add(0.0);
                }
            }
            // Groups the weekday hourly transaction rows by hour and averages them with integer
            // division, so 25 transactions over 4 rows give 6. Groups appear in the order their
            // hour first occurs in the source list.
            foreach (var data in eposWeekdayHourly.ThisYear.GroupBy(a => a.Hour).Select(group => new
            {
                ttransCount = group.ToList().Sum(s => s.TransactionCount),
                hasCount = group.ToList().Count()
            })) {
                int hourlyAverage = data.hasCount == 0 ? 0 : data.ttransCount / data.hasCount;
                weekdayHourlySalesSeries.data.Add((double) hourlyAverage);
            }
            // Same per-hour average, for the weekend transaction rows.
            foreach (var data in eposWeekendHourly.ThisYear.GroupBy(a => a.Hour).Select(group => new
            {
                ttransCount = group.ToList().Sum(s => s.TransactionCount),
                hasCount = group.ToList().Count()
            })) {
                int hourlyAverage = data.hasCount == 0 ? 0 : data.ttransCount / data.hasCount;
                weekendHourlySalesSeries.data.Add((double) hourlyAverage);
            }
            // Per-hour footfall average for weekdays, truncated by integer division in the same
            // way.
            foreach (var data in footfallWeekdayHourly.ThisYear.GroupBy(a => a.Hour).Select(group => new
            {
                valueIn = group.ToList().Sum(s => s.ValueIn),
                hasCount = group.ToList().Count()
            })) {
                int hourlyAverage = data.hasCount == 0 ? 0 : data.valueIn / data.hasCount;
                weekdayHourlyFootfallSeries.data.Add((double) hourlyAverage);
            }
            // Per-hour footfall average for weekends.
            foreach (var data in footfallWeekendHourly.ThisYear.GroupBy(a => a.Hour).Select(group => new
            {
                valueIn = group.ToList().Sum(s => s.ValueIn),
                hasCount = group.ToList().Count()
            })) {
                int hourlyAverage = data.hasCount == 0 ? 0 : data.valueIn / data.hasCount;
                weekendHourlyFootfallSeries.data.Add((double) hourlyAverage);
            }
            // The trimming below assumes each hourly list has exactly 24 points in hour order 0 to
            // 23. Hours outside weekdayEarliestOpening to weekdayLatestClosing are set to -1 first
            // and then all removed in one pass, so the indexes stay valid while marking. This
            // leaves the list aligned with labelTimeFormatHr24Weekday.
            if (!showAllWeekdayHours) {
                for (int index = 0; index < 24; ++index) {
                    if (index < weekdayEarliestOpening || index > weekdayLatestClosing) {
                        weekdayHourlyFootfallSeries.data[index] = -1.0;
                        weekdayHourlySalesSeries.data[index] = -1.0;
                    }
                }
                weekdayHourlyFootfallSeries.data.RemoveAll(t => t == -1.0);
                weekdayHourlySalesSeries.data.RemoveAll(a => a == -1.0);
            }
            // Weekend counterpart of the weekday trimming, bounded by the weekend opening hours
            // and aligned with hour24ListWeekEnd.
            if (!showAllWeekendHours) {
                for (int index = 0; index < 24; ++index) {
                    if (index < weekendEarliestOpening || index > weekendLatestClosing) {
                        weekendHourlyFootfallSeries.data[index] = -1.0;
                        weekendHourlySalesSeries.data[index] = -1.0;
                    }
                }
                weekendHourlyFootfallSeries.data.RemoveAll(t => t == -1.0);
                weekendHourlySalesSeries.data.RemoveAll(w => w == -1.0);
            }
            // Adds 24 points for every day from startd to endDate, matching the one-per-hour
            // labelTimeFormatHr24. A closed day adds 24 zeros.
            for (DateTime day = startd; day < endDate.AddDays(1.0); day = day.AddDays(1.0)) {
                FFBranchOperatingHourViewModel dayOperatingHour = storeOperatingHour.Where(w => w.Day == (int) day.DayOfWeek).FirstOrDefault();
                if (!dayOperatingHour.isDayOff) {
                    for (DateTime hour = day; hour < day.AddHours(24.0); hour = hour.AddHours(1.0)) {
                        HourlyData eposHour = eposHourly.ThisYear.Find(w => w.Date.ToShortDateString() == hour.ToShortDateString());
                        int transactions = eposHour == null ? 0 : eposHour.TransactionCount;
                        HourlyData footfallHour = footfallHourly.ThisYear.Find(w => w.Date.ToShortDateString() == hour.ToShortDateString());
                        int footfall = footfallHour == null ? 0 : footfallHour.ValueIn;
                        // When a day's opening and closing times differ, hours outside
                        // StartTime.Hour to EndTime.Hour inclusive become 0. For example,
                        // 9:00–17:30 keeps hours 9 to 17. Equal times, as in the midnight
                        // placeholders, keep all 24 hours.
                        if (dayOperatingHour.StartTime != dayOperatingHour.EndTime) {
                            if (hour.Hour >= dayOperatingHour.StartTime.Hour && hour.Hour <= dayOperatingHour.EndTime.Hour) {
                                hourlySalesSeries.data.Add((double) transactions);
                                hourlyFootfallSeries.data.Add((double) footfall);
                            } else {
                                hourlySalesSeries.data.Add(0.0);
                                hourlyFootfallSeries.data.Add(0.0);
                            }
                        } else {
                            hourlySalesSeries.data.Add((double) transactions);
                            hourlyFootfallSeries.data.Add((double) footfall);
                        }
                    }
                } else {
                    for (DateTime hour = day; hour < day.AddHours(24.0); hour = hour.AddHours(1.0)) {
                        hourlySalesSeries.data.Add(0.0);
                        hourlyFootfallSeries.data.Add(0.0);
                    }
                }
            }
            // Computed only when at least one day this week had both measures and both weekly
            // conversions are non-zero; otherwise it stays 0. For example, this week 18 and last
            // week 15 give (18 − 15) / 15 × 100 = 20.0.
            if (thisWeekConversionSeries.count > 0 && lastWeekConversionSeries.total > 0.0 && thisWeekConversionSeries.total != 0.0 && lastWeekConversionSeries.total != 0.0)
                conversionChangeSeries.total = Math.Round((thisWeekConversionSeries.total - lastWeekConversionSeries.total) / lastWeekConversionSeries.total * 100.0, 2);
            // The <= comparison lets later days win ties, so a week of all-zero conversions
            // reports index 6, the last of the seven days.
            double bestConversion = 0.0;
            int bestDayIndex = 0;
            for (int index = 0; index < thisWeekConversionSeries.data.Count; ++index) {
                double conversion = thisWeekConversionSeries.data[index];
                if (bestConversion <= conversion) {
                    bestConversion = conversion;
                    bestDayIndex = index;
                }
            }
            bestDaySeries.total = (double) bestDayIndex;
            // Twelve monthly points under the 12 month abbreviations.
            ChartViewModel monthlyChart = new ChartViewModel() {
                categories = monthLabels,
                series = new List<SeriesVM>() {
          monthlyFootfallSeries,
          monthlySalesSeries
        }
            };
            // The weekly axis uses this year's week numbers (weekAxisSource 1) only when this year
            // has more weeks. Otherwise, including when the counts are equal, it uses last year's (0).
            int weekAxisSource = lastYearWeekLabels.Count > thisYearWeekLabels.Count ? 0 : (thisYearWeekLabels.Count > lastYearWeekLabels.Count ? 1 : 0);
            // Week-number categories from the financial year chosen by weekAxisSource.
            ChartViewModel weeklyChart = new ChartViewModel() {
                categories = weekAxisSource == 0 ? lastYearWeekNumbers : thisYearWeekNumbers,
                series = new List<SeriesVM>() {
          weeklyFootfallSeries,
          weeklySalesSeries
        }
            };
            // 31 daily points under the 31 day labels.
            ChartViewModel dailyChart = new ChartViewModel() {
                categories = dayLabels,
                series = new List<SeriesVM>() {
          dailyFootfallSeries,
          dailySalesSeries
        }
            };
            // Has no categories. Each series holds seven points starting at thisWeekStart, and the
            // conversion series also carries the week's total and count.
            ChartViewModel thisWeekChart = new ChartViewModel() {
                series = new List<SeriesVM>() {
          thisWeekFootfallSeries,
          thisWeekSalesSeries,
          thisWeekConversionSeries
        }
            };
            // Month-to-date and year-to-date charts have no categories. Their point counts depend
            // on today's date rather than on the requested range.
            ChartViewModel monthToDateChart = new ChartViewModel() {
                series = new List<SeriesVM>() {
          monthToDateFootfallSeries,
          monthToDateSalesSeries
        }
            };
            ChartViewModel yearToDateChart = new ChartViewModel() {
                series = new List<SeriesVM>() {
          yearToDateFootfallSeries,
          yearToDateSalesSeries
        }
            };
            // Pairs last week's and this week's daily conversion with the overall percentage
            // change.
            ChartViewModel weekConversionChart = new ChartViewModel() {
                series = new List<SeriesVM>() {
          lastWeekConversionSeries,
          thisWeekConversionSeries,
          conversionChangeSeries
        }
            };
            // Reuses the same thisWeekConversionSeries object as the week charts, plus
            // bestDaySeries, so that series appears in three charts of the payload.
            ChartViewModel hourlyChart = new ChartViewModel() {
                categories = labelTimeFormatHr24,
                series = new List<SeriesVM>() {
          hourlyFootfallSeries,
          hourlySalesSeries,
          thisWeekConversionSeries,
          bestDaySeries
        }
            };
            // Categories and data are both restricted by the same weekday opening-hour rule, so
            // they have equal lengths.
            ChartViewModel weekdayHourlyChart = new ChartViewModel() {
                categories = labelTimeFormatHr24Weekday,
                series = new List<SeriesVM>() {
          weekdayHourlyFootfallSeries,
          weekdayHourlySalesSeries
        }
            };
            ChartViewModel weekendHourlyChart = new ChartViewModel() {
                categories = hour24ListWeekEnd,
                series = new List<SeriesVM>() {
          weekendHourlyFootfallSeries,
          weekendHourlySalesSeries
        }
            };
            // Appended in a fixed order, so positions 0 to 9 stay stable for whatever reads the
            // list.
            charts.Add(monthlyChart);
            charts.Add(weeklyChart);
            charts.Add(dailyChart);
            charts.Add(thisWeekChart);
            charts.Add(monthToDateChart);
            charts.Add(yearToDateChart);
            charts.Add(weekConversionChart);
            charts.Add(hourlyChart);
            charts.Add(weekdayHourlyChart);
            charts.Add(weekendHourlyChart);
            // Returns the ten charts as the JSON data of the response.
            return new JsonResult() {
                Data = charts,
                JsonRequestBehavior = JsonRequestBehavior.DenyGet
            };
        }
    }
}
