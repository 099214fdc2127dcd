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
            List<ChartViewModel> list = new List<ChartViewModel>();
            List<TormeTo.Models.FFBranch> branches;
            // A superadmin gets every branch, while other roles only get the branches of their own
            // company. The branch code is looked up only from this list.
            if (MyHelper.Role == "superadmin")
                branches = ffCompositeService.GetAllBranches().ToList<FFBranch>();
            else
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode).ToList<FFBranch>();
            var company = companyService.GetCompany(MyHelper.CompanyCode);
            CompanySetting companySetting = companySettingService.GetCompanySetting((w => w.CompanyId == company.ID));
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
            int minDwellTimeStatus = 15;
            int maxDwellTimeStatus = 30;
            string[] financialWeekDates = new string[2] { "1", "1" };
            // The defaults above stand when the company has no settings row, except the first day
            // of the week, which falls back to Monday below.
            if (companySetting != null) {
                // A stored zero counts as not set, so the 15 and 30 minute defaults are kept.
                minDwellTimeStatus = companySetting.DwellTimeCategoriesMin != 0 ? companySetting.DwellTimeCategoriesMin : 15;
                maxDwellTimeStatus = companySetting.DwellTimeCategoriesMax != 0 ? companySetting.DwellTimeCategoriesMax : 30;
                if (companySetting.FinancialWeekDate != null)
                    financialWeekDates = new string[1] { companySetting.FinancialWeekDate };
                // Only "Sunday" and "Saturday" are recognised; any other value, including null,
                // gives Monday.
                firstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : (companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday);
            } else {
                firstDayOfWeek = DayOfWeek.Monday;
            }
            string siteCodeFilter = "";
            // If branchId matches no listed branch, siteCodeFilter stays empty.
            for (int index = 0; index < branches.Count; ++index) {
                if (branches[index].ID == branchId)
                    siteCodeFilter = branches[index].BranchCode;
            }
            if (branchId != 0 && !branches.Any(b => b.ID == branchId))
                throw new HttpException(403, "Forbidden");
            RegionalSiteViewModel regionalTagSiteIdList = new RegionalSiteViewModel();
            List<long> siteIdsInRegion = new List<long>();
            bool isFilterByRegion = false;
            // An empty region id means no region filter; any other value switches filtering on and
            // loads that region's site ids.
            if (selectedRegionID != "") {
                isFilterByRegion = true;
                regionalTagSiteIdList = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                siteIdsInRegion = regionalTagSiteIdList.SiteIDList;
            }
            // Both dates must be exactly dd/MM/yyyy (for example "05/03/2024"); any other shape
            // throws FormatException.
            DateTime startd = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime endDate = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime yearStart = new DateTime(startd.Year, 1, 1);
            DateTime yearEnd = new DateTime(startd.Year, 12, 31);
            DateTime lastYearStart = new DateTime(startd.Year - 1, 1, 1);
            DateTime lastYearEnd = new DateTime(startd.Year - 1, 12, 31);
            DateTime twoYearSpanStart = lastYearStart;
            DateTime twoYearSpanEnd = yearEnd;
            DateTime dailyQueryEnd = endDate;
            int year = startd.Year;
            // The financial week list gives last year's start and this year's end, so the daily
            // and EPOS queries below span both years for the monthly and weekly comparisons.
            FinancialYearVM financialWeekList = GetFinancialWeekList(startd, companySetting);
            DateTime startDate = financialWeekList.LastYear.FinancialStartDate;
            DateTime financialEndDate = financialWeekList.ThisYear.FinancialEndDate;
            DateTime today = DateTime.Today;
            List<SummaryDailyVM> dailySummary = ffReportSummaryDailyService.GetStoreSummaryDaily(branchId, startDate, dailyQueryEnd);
            List<FFEPosTransactionDataViewModel> epos = ffEPosTransactionDataService.GetEPosTransactionData(branchId, startDate, dailyQueryEnd);
            // The end date gets one extra day so that the hours of the final day fall inside the
            // query range.
            List<SummaryHourlyVM> hourlyDataSummary = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, startd, endDate.AddDays(1.0), company, isFilterByRegion, siteIdsInRegion);
            List<FFEPosTransactionDataViewModel> eposListOne = ffEPosTransactionDataService.GetEPOSTransactionByBranchId(branchId, startd, endDate.AddDays(1.0));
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
            // The boolean argument splits the same date range into weekday rows (true) and weekend
            // rows (false) for the separate hourly averages.
            List<FFEPosTransactionDataViewModel> eposWeekdayRows = ffEPosTransactionDataService.GetEPosTransactionData(branchId, startd, endDate.AddDays(1.0), true);
            List<FFEPosTransactionDataViewModel> eposWeekendRows = ffEPosTransactionDataService.GetEPosTransactionData(branchId, startd, endDate.AddDays(1.0), false);
            HourlyDataViewModel eposWeekdayHourly = ffEPosTransactionDataService.GroupHourlyDatabyWeekdays(eposWeekdayRows);
            HourlyDataViewModel eposWeekendHourly = ffEPosTransactionDataService.GroupHourlyDatabyWeekends(eposWeekendRows);
            List<SummaryHourlyVM> footfallWeekdayRows = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, startd, endDate, true);
            List<SummaryHourlyVM> footfallWeekendRows = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, startd, endDate, false);
            HourlyDataViewModel footfallWeekdayHourly = ffCameraHourlyValueService.GroupWeekdaysHourlyData(footfallWeekdayRows);
            HourlyDataViewModel footfallWeekendHourly = ffCameraHourlyValueService.GroupWeekEndHourlyData(footfallWeekendRows);
            List<FFBranchOperatingHourViewModel> storeOperatingHour = ffBranchOperatingHourService.GetStoreOperatingHour(branchId);
            // With no operating hours stored, seven all-day rows are made for days 0 to 6. Start
            // equals end (midnight to midnight), which the code below reads as "no hour limit",
            // and no day is marked off.
            if (storeOperatingHour.Count<FFBranchOperatingHourViewModel>() == 0) {
                for (int index = 0; index < 7; ++index) {
                    FFBranchOperatingHourViewModel branchOperatingHourViewModel = new FFBranchOperatingHourViewModel();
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
            // Min and Max need at least one weekday row and one weekend row in the operating
            // hours. The defaults above always give both.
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
                labelTimeFormatHr24.Add(hour.ToString("H:00 (ddd)"));
                hour24List.Add(hour.ToString("H:00"));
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
            // This week runs from the start date for seven days, and last week is the seven days
            // before it. Both windows depend only on start, not on end.
            DateTime lastWeekStart = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(-7.0);
            DateTime thisWeekStart = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            LastWeekAndThisWeekDailyDataViewModel eposWeekComparison = ffEPosTransactionDataService.CompareLastWeekAndThisWeekTrend(epos, lastWeekStart, thisWeekStart);
            LastWeekAndThisWeekDailyDataViewModel footfallWeekComparison = ffReportSummaryDailyService.CompareLastWeekAndThisWeekTrend(dailySummary, lastWeekStart, thisWeekStart);
            List<string> monthLabels = new List<string>();
            DateTime monthLabelsStart = new DateTime(startd.Year, 1, 1);
            DateTime monthLabelsEnd = new DateTime(monthLabelsStart.Year, 12, 31);
            // This yields the twelve month names of startd's year. They are matched against
            // DisplayName below, so both must use the same culture's month abbreviations.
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
            // Each step lands on the last day of a financial week (start + 6 days, then every 7
            // days). Each label is that day's year plus its week number within last year's
            // financial year.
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
            // This is the same labelling for this financial year. Its count also sets how many
            // weekly points are taken below.
            for (DateTime weekLastDay = financialWeekList.ThisYear.FinancialStartDate.AddDays(6.0); weekLastDay <= financialWeekList.ThisYear.FinancialEndDate; weekLastDay = weekLastDay.AddDays(7.0)) {
                int weekCount = TormeTo.Helper.Utility.GetWeekCount(weekLastDay, financialWeekList.ThisYear.FinancialStartDate.Month, financialWeekList.ThisYear.FinancialStartDate.Day, firstDayOfWeek);
                int weekYear = weekLastDay.Year;
                thisYearWeekLabels.Add(weekYear.ToString() + " " + weekCount);
                thisYearWeekNumbers.Add(weekCount.ToString());
                ++thisYearWeekLabelCount;
            }
            List<string> dayLabels = new List<string>();
            // This gives 31 daily labels, from 30 days before the end date up to and including it.
            // The daily loop below must use the same bounds to stay aligned.
            for (DateTime day = endDate.AddDays(-30.0); day < endDate.AddDays(1.0); day = day.AddDays(1.0))
                dayLabels.Add(day.ToString("ddd dd/MM"));
            SeriesVM<int> seriesVm1 = new SeriesVM<int>();
            seriesVm1.name = "Last Year Monthly Footfall";
            seriesVm1.type = ChartType.LINE;
            seriesVm1.data = new List<int>();
            SeriesVM<int> seriesVm2 = new SeriesVM<int>();
            seriesVm2.name = "This Year Monthly Sales Volume";
            seriesVm2.type = ChartType.COLUMN;
            seriesVm2.data = new List<int>();
            SeriesVM<int> seriesVm3 = new SeriesVM<int>();
            seriesVm3.name = "This Year Weekly Footfall";
            seriesVm3.type = ChartType.LINE;
            seriesVm3.data = new List<int>();
            SeriesVM<int> seriesVm4 = new SeriesVM<int>();
            seriesVm4.name = "This Year Weekly Sales Volume";
            seriesVm4.type = ChartType.COLUMN;
            seriesVm4.data = new List<int>();
            SeriesVM<int> seriesVm5 = new SeriesVM<int>();
            seriesVm5.name = "Last Year Daily Footfall";
            seriesVm5.type = ChartType.LINE;
            seriesVm5.data = new List<int>();
            SeriesVM<int> seriesVm6 = new SeriesVM<int>();
            seriesVm6.name = "This Year Daily Sales Volume";
            seriesVm6.type = ChartType.COLUMN;
            seriesVm6.data = new List<int>();
            SeriesVM<double> seriesVm7 = new SeriesVM<double>();
            seriesVm7.name = "This Week Daily Footfall";
            seriesVm7.type = ChartType.LINE;
            seriesVm7.data = new List<double>();
            seriesVm7.total = 0.0;
            SeriesVM<double> seriesVm8 = new SeriesVM<double>();
            seriesVm8.name = "This Week Daily Sales Volume";
            seriesVm8.type = ChartType.COLUMN;
            seriesVm8.data = new List<double>();
            seriesVm8.total = 0.0;
            SeriesVM<double> seriesVm9 = new SeriesVM<double>();
            seriesVm9.name = "Two Week Daily Sales Conversion";
            seriesVm9.total = 0.0;
            SeriesVM<double> seriesVm10 = new SeriesVM<double>();
            seriesVm10.name = "This Week Daily Footfall";
            seriesVm10.type = ChartType.LINE;
            seriesVm10.data = new List<double>();
            SeriesVM<double> seriesVm11 = new SeriesVM<double>();
            seriesVm11.name = "This Week Daily Sales Volume";
            seriesVm11.type = ChartType.COLUMN;
            seriesVm11.data = new List<double>();
            SeriesVM<double> seriesVm12 = new SeriesVM<double>();
            seriesVm12.name = "This Week Daily Footfall";
            seriesVm12.type = ChartType.LINE;
            seriesVm12.data = new List<double>();
            SeriesVM<double> seriesVm13 = new SeriesVM<double>();
            seriesVm13.name = "This Week Daily Sales Volume";
            seriesVm13.type = ChartType.COLUMN;
            seriesVm13.data = new List<double>();
            SeriesVM<double> seriesVm14 = new SeriesVM<double>();
            seriesVm14.name = "This Week Daily Sales Conversion";
            seriesVm14.type = ChartType.LINE;
            seriesVm14.data = new List<double>();
            seriesVm14.total = 0.0;
            seriesVm14.count = 0;
            SeriesVM<double> seriesVm15 = new SeriesVM<double>();
            seriesVm15.name = "This Week Daily Sales Conversion";
            seriesVm15.type = ChartType.COLUMN;
            seriesVm15.data = new List<double>();
            seriesVm15.total = 0.0;
            seriesVm15.count = 0;
            SeriesVM<double> seriesVm16 = new SeriesVM<double>();
            seriesVm16.name = "Sales Convesion Changes In two Week";
            seriesVm16.total = 0.0;
            SeriesVM<int> seriesVm17 = new SeriesVM<int>();
            seriesVm17.name = "Best Perform Day for mini graph";
            seriesVm17.total = 0.0;
            SeriesVM<double> seriesVm18 = new SeriesVM<double>();
            seriesVm18.name = "This Week Hourly Footfall";
            seriesVm18.type = ChartType.LINE;
            seriesVm18.data = new List<double>();
            SeriesVM<double> seriesVm19 = new SeriesVM<double>();
            seriesVm19.name = "This Week Hourly Sales Volume";
            seriesVm19.type = ChartType.COLUMN;
            seriesVm19.data = new List<double>();
            SeriesVM<double> seriesVm20 = new SeriesVM<double>();
            seriesVm20.name = "Weekday Hourly FootFall";
            seriesVm20.type = ChartType.LINE;
            seriesVm20.data = new List<double>();
            seriesVm20.isDayOff = !isOpenOnWeekdays;
            SeriesVM<double> seriesVm21 = new SeriesVM<double>();
            seriesVm21.name = "Weekend Hourly FootFall";
            seriesVm21.type = ChartType.LINE;
            seriesVm21.data = new List<double>();
            seriesVm21.isDayOff = !isOpenOnWeekends;
            SeriesVM<double> seriesVm22 = new SeriesVM<double>();
            seriesVm22.name = "Weekday HourlySales Volume";
            seriesVm22.type = ChartType.LINE;
            seriesVm22.data = new List<double>();
            SeriesVM<double> seriesVm23 = new SeriesVM<double>();
            seriesVm23.name = "Weekend Hourly Sales Volume";
            seriesVm23.type = ChartType.LINE;
            seriesVm23.data = new List<double>();
            foreach (string str1 in monthLabels) {
                string month = str1;
                MonthlyData monthlyData1 = eposMonthly.ThisYear.Find(w => w.Month == month);
                MonthlyData monthlyData2 = footfallMonthly.ThisYear.Find(w => w.Month == month);
                int footfall = monthlyData2 == null ? 0 : monthlyData2.ValueIn;
                int transactions = monthlyData1 == null ? 0 : monthlyData1.TransactionCount;
                seriesVm1.data.Add(footfall);
                seriesVm2.data.Add(transactions);
            }
            // Week numbers start at 1. A week with no data adds 0, so both series always have one
            // point per label of this year.
            for (int week = 1; week <= thisYearWeekLabels.Count; ++week) {
                WeeklyData weeklyData1 = eposWeekly.ThisYear.Find(w => w.Week == week);
                WeeklyData weeklyData2 = footfallWeekly.ThisYear.Find(w => w.Week == week);
                int footfall = weeklyData2 == null ? 0 : weeklyData2.ValueIn;
                int transactions = weeklyData1 == null ? 0 : weeklyData1.TransactionCount;
                seriesVm3.data.Add(footfall);
                seriesVm4.data.Add(transactions);
            }
            for (DateTime d = endDate.AddDays(-30.0); d < endDate.AddDays(1.0); d = d.AddDays(1.0)) {
                // Every weekday must have an operating-hour row, otherwise FirstOrDefault returns
                // null here. A closed day still adds a 0, so each series keeps one slot per
                // calendar day.
                FFBranchOperatingHourViewModel operatingHourViewModel = storeOperatingHour.Where(w => w.Day == (int) d.DayOfWeek).FirstOrDefault();
                if (!operatingHourViewModel.isDayOff) {
                    string str2 = d.ToShortDateString();
                    // Matching is by short date string, which ignores the time of day. It does
                    // depend on the current culture formatting both sides the same way.
                    DailyData dailyData1 = eposDaily.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp).ToShortDateString() == str2);
                    DailyData dailyData2 = footfallDaily.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp).ToShortDateString() == str2);
                    int footfall = dailyData2 == null ? 0 : dailyData2.ValueIn;
                    int transactions = dailyData1 == null ? 0 : dailyData1.TransactionCount;
                    seriesVm5.data.Add(footfall);
                    seriesVm6.data.Add(transactions);
                } else {
                    seriesVm5.data.Add(0);
                    seriesVm6.data.Add(0);
                }
            }
            seriesVm7.total = 0.0;
            seriesVm8.total = 0.0;
            DateTime nextWeekStart = thisWeekStart.AddDays(7.0);
            for (DateTime d = thisWeekStart; d < nextWeekStart; d = d.AddDays(1.0)) {
                FFBranchOperatingHourViewModel operatingHourViewModel = storeOperatingHour.Where(w => w.Day == (int) d.DayOfWeek).FirstOrDefault();
                if (!operatingHourViewModel.isDayOff) {
                    string str = d.ToShortDateString();
                    DailyData dailyData1 = eposWeekComparison.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp).ToShortDateString() == str);
                    DailyData dailyData2 = footfallWeekComparison.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp).ToShortDateString() == str);
                    int footfall = dailyData2 == null ? 0 : dailyData2.ValueIn;
                    int transactions = dailyData1 == null ? 0 : dailyData1.TransactionCount;
                    seriesVm7.data.Add((double) footfall);
                    seriesVm8.data.Add((double) transactions);
                    seriesVm7.total += (double) footfall;
                    seriesVm8.total += (double) transactions;
                } else {
                    seriesVm7.data.Add(0.0);
                    seriesVm8.data.Add(0.0);
                }
            }
            // This is the week's conversion: transactions as a percentage of footfall, capped at
            // 100. Zero footfall gives 0. For example, 45 sales over 300 visitors gives 15.
            seriesVm15.total = seriesVm7.data.Sum() == 0.0 ? 0.0 : (seriesVm8.data.Sum() > seriesVm7.data.Sum() ? 100.0 : Math.Round(seriesVm8.data.Sum() / seriesVm7.data.Sum() * 100.0, 2));
            double lastWeekTransactionTotal = 0.0;
            double lastWeekFootfallTotal = 0.0;
            // This loop builds one conversion point per day for last week's matching weekday
            // (seriesVm14) and for this week (seriesVm15). A day counts toward count only when
            // both footfall and sales are non-zero. Closed days and days with missing data add 0,
            // so both lists stay at seven entries.
            for (DateTime d = thisWeekStart; d < nextWeekStart; d = d.AddDays(1.0)) {
                FFBranchOperatingHourViewModel operatingHourViewModel = storeOperatingHour.Where(w => w.Day == (int) d.DayOfWeek).FirstOrDefault();
                if (!operatingHourViewModel.isDayOff) {
                    DateTime lastWeekSameDay = d.AddDays(-7.0);
                    // The lookups here compare full Timestamp values, so stored timestamps must
                    // sit exactly at midnight to match.
                    DailyData dailyData1 = footfallWeekComparison.LastWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == lastWeekSameDay);
                    DailyData dailyData2 = eposWeekComparison.LastWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == lastWeekSameDay);
                    int lastWeekTransactions = dailyData2 == null ? 0 : dailyData2.TransactionCount;
                    int lastWeekFootfall = dailyData1 == null ? 0 : dailyData1.ValueIn;
                    lastWeekTransactionTotal += (double) lastWeekTransactions;
                    lastWeekFootfallTotal += (double) lastWeekFootfall;
                    // A day's conversion is capped at 100 when sales reach or exceed footfall. For
                    // example, 30 sales over 200 visitors gives 15.
                    if (lastWeekFootfall != 0 && lastWeekTransactions != 0) {
                        if (lastWeekTransactions >= lastWeekFootfall)
                            seriesVm14.data.Add(100.0);
                        else
                            seriesVm14.data.Add(Math.Round((double) lastWeekTransactions * 100.0 / (double) lastWeekFootfall, 2));
                        ++seriesVm14.count;
                    } else
                        seriesVm14.data.Add(0.0);
                    DailyData dailyData3 = eposWeekComparison.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    DailyData dailyData4 = footfallWeekComparison.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    int thisWeekFootfall = dailyData4 == null ? 0 : dailyData4.ValueIn;
                    int thisWeekTransactions = dailyData3 == null ? 0 : dailyData3.TransactionCount;
                    if (thisWeekFootfall != 0 && thisWeekTransactions != 0) {
                        if (thisWeekTransactions >= thisWeekFootfall)
                            seriesVm15.data.Add(100.0);
                        else
                            seriesVm15.data.Add(Math.Round((double) thisWeekTransactions * 100.0 / (double) thisWeekFootfall, 2));
                        ++seriesVm15.count;
                    } else
                        seriesVm15.data.Add(0.0);
                } else {
                    seriesVm14.data.Add(0.0);
                    seriesVm15.data.Add(0.0);
                }
            }
            // Last week's total uses summed sales over summed footfall, with the same cap at 100
            // and zero rule as this week's total.
            seriesVm14.total = lastWeekTransactionTotal == 0.0 ? 0.0 : (lastWeekTransactionTotal > lastWeekFootfallTotal ? 100.0 : Math.Round(lastWeekTransactionTotal / lastWeekFootfallTotal * 100.0, 2));
            DateTime monthStartDate = new DateTime(startd.Year, startd.Month, 1);
            // Month-to-date covers the start date's month up to yesterday; today is excluded. If
            // startd lies after today, the loop adds nothing.
            for (DateTime d = monthStartDate; d < today; d = d.AddDays(1.0)) {
                FFBranchOperatingHourViewModel operatingHourViewModel = storeOperatingHour.Where(w => w.Day == (int) d.DayOfWeek).FirstOrDefault();
                if (!operatingHourViewModel.isDayOff) {
                    DailyData dailyData1 = eposMonthToDate.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    DailyData dailyData2 = footfallMonthToDate.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    int footfall = dailyData2 == null ? 0 : dailyData2.ValueIn;
                    int transactions = dailyData1 == null ? 0 : dailyData1.TransactionCount;
                    seriesVm10.data.Add((double) footfall);
                    seriesVm11.data.Add((double) transactions);
                } else {
                    seriesVm10.data.Add(0.0);
                    seriesVm11.data.Add(0.0);
                }
            }
            DateTime ytdStartDate = new DateTime(startd.Year, 1, 1);
            // Year-to-date runs from 1 January of startd's year up to yesterday, one point per
            // day, with closed days as 0.
            for (DateTime d = ytdStartDate; d < today; d = d.AddDays(1.0)) {
                FFBranchOperatingHourViewModel operatingHourViewModel = storeOperatingHour.Where(w => w.Day == (int) d.DayOfWeek).FirstOrDefault();
                if (!operatingHourViewModel.isDayOff) {
                    DailyData dailyData1 = eposYearToDate.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    DailyData dailyData2 = footfallYearToDate.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    int footfall = dailyData2 == null ? 0 : dailyData2.ValueIn;
                    int transactions = dailyData1 == null ? 0 : dailyData1.TransactionCount;
                    seriesVm12.data.Add((double) footfall);
                    seriesVm13.data.Add((double) transactions);
                } else {
                    seriesVm12.data.Add(0.0);
                    seriesVm13.data.Add(0.0);
                }
            }
            // These are hourly averages over the days in the range. Integer division drops the
            // fraction, so 17 transactions across 4 days gives 4. Points follow the group order of
            // Hour as it first appears in the data.
            foreach (var data in eposWeekdayHourly.ThisYear.GroupBy(a => a.Hour).Select(group => new
            {
                ttransCount = group.ToList().Sum(s => s.TransactionCount),
                hasCount = group.ToList().Count()
            })) {
                int hourlyAverage = data.hasCount == 0 ? 0 : data.ttransCount / data.hasCount;
                seriesVm22.data.Add((double) hourlyAverage);
            }
            foreach (var data in eposWeekendHourly.ThisYear.GroupBy(a => a.Hour).Select(group => new
            {
                ttransCount = group.ToList().Sum(s => s.TransactionCount),
                hasCount = group.ToList().Count()
            })) {
                int hourlyAverage = data.hasCount == 0 ? 0 : data.ttransCount / data.hasCount;
                seriesVm23.data.Add((double) hourlyAverage);
            }
            foreach (var data in footfallWeekdayHourly.ThisYear.GroupBy(a => a.Hour).Select(group => new
            {
                valueIn = group.ToList().Sum(s => s.ValueIn),
                hasCount = group.ToList().Count()
            })) {
                int hourlyAverage = data.hasCount == 0 ? 0 : data.valueIn / data.hasCount;
                seriesVm20.data.Add((double) hourlyAverage);
            }
            foreach (var data in footfallWeekendHourly.ThisYear.GroupBy(a => a.Hour).Select(group => new
            {
                valueIn = group.ToList().Sum(s => s.ValueIn),
                hasCount = group.ToList().Count()
            })) {
                int hourlyAverage = data.hasCount == 0 ? 0 : data.valueIn / data.hasCount;
                seriesVm21.data.Add((double) hourlyAverage);
            }
            // The trimming below assumes each hourly list has exactly 24 points in hour order 0 to
            // 23. Hours outside weekdayEarliestOpening to weekdayLatestClosing are set to -1 first
            // and then all removed in one pass, so the indexes stay valid while marking. This
            // leaves the list aligned with labelTimeFormatHr24Weekday.
            if (!showAllWeekdayHours) {
                for (int index = 0; index < 24; ++index) {
                    if (index < weekdayEarliestOpening || index > weekdayLatestClosing) {
                        seriesVm20.data[index] = -1.0;
                        seriesVm22.data[index] = -1.0;
                    }
                }
                seriesVm20.data.RemoveAll(t => t == -1.0);
                seriesVm22.data.RemoveAll(a => a == -1.0);
            }
            if (!showAllWeekendHours) {
                for (int index = 0; index < 24; ++index) {
                    if (index < weekendEarliestOpening || index > weekendLatestClosing) {
                        seriesVm21.data[index] = -1.0;
                        seriesVm23.data[index] = -1.0;
                    }
                }
                seriesVm21.data.RemoveAll(t => t == -1.0);
                seriesVm23.data.RemoveAll(w => w == -1.0);
            }
            // Each day adds 24 hourly points, so this series lines up with labelTimeFormatHr24.
            // Closed days add zeros. On open days, hours outside the day's own start to end
            // (inclusive) are zero, unless start equals end, which keeps all hours.
            for (DateTime day = startd; day < endDate.AddDays(1.0); day = day.AddDays(1.0)) {
                FFBranchOperatingHourViewModel dayOperatingHour = storeOperatingHour.Where(w => w.Day == (int) day.DayOfWeek).FirstOrDefault();
                if (!dayOperatingHour.isDayOff) {
                    for (DateTime hour = day; hour < day.AddHours(24.0); hour = hour.AddHours(1.0)) {
                        // The match is by short date string only, so every hour of a day picks up
                        // the same first matching record.
                        HourlyData hourlyData1 = eposHourly.ThisYear.Find(w => w.Date.ToShortDateString() == hour.ToShortDateString());
                        int transactions = hourlyData1 == null ? 0 : hourlyData1.TransactionCount;
                        HourlyData hourlyData2 = footfallHourly.ThisYear.Find(w => w.Date.ToShortDateString() == hour.ToShortDateString());
                        int footfall = hourlyData2 == null ? 0 : hourlyData2.ValueIn;
                        if (dayOperatingHour.StartTime != dayOperatingHour.EndTime) {
                            if (hour.Hour >= dayOperatingHour.StartTime.Hour && hour.Hour <= dayOperatingHour.EndTime.Hour) {
                                seriesVm19.data.Add((double) transactions);
                                seriesVm18.data.Add((double) footfall);
                            } else {
                                seriesVm19.data.Add(0.0);
                                seriesVm18.data.Add(0.0);
                            }
                        } else {
                            seriesVm19.data.Add((double) transactions);
                            seriesVm18.data.Add((double) footfall);
                        }
                    }
                } else {
                    for (DateTime hour = day; hour < day.AddHours(24.0); hour = hour.AddHours(1.0)) {
                        seriesVm19.data.Add(0.0);
                        seriesVm18.data.Add(0.0);
                    }
                }
            }
            // The change is measured relative to last week. For example, 12.5 this week against 10
            // last week gives 25. The total stays 0 unless both weeks have a non-zero conversion.
            if (seriesVm15.count > 0 && seriesVm14.total > 0.0 && seriesVm15.total != 0.0 && seriesVm14.total != 0.0)
                seriesVm16.total = Math.Round((seriesVm15.total - seriesVm14.total) / seriesVm14.total * 100.0, 2);
            double bestConversion = 0.0;
            int bestDayIndex = 0;
            // The best day is the index, 0 to 6 from the start date, of the highest daily
            // conversion. Because the comparison uses <=, a tie goes to the later day, and an
            // all-zero week gives index 6.
            for (int index = 0; index < seriesVm15.data.Count; ++index) {
                double conversion = seriesVm15.data[index];
                if (bestConversion <= conversion) {
                    bestConversion = conversion;
                    bestDayIndex = index;
                }
            }
            seriesVm17.total = (double) bestDayIndex;
            ChartViewModel chartViewModel1 = new ChartViewModel() {
                categories = monthLabels,
                series = new List<SeriesVM>() {
          seriesVm1,
          seriesVm2
        }
            };
            // The weekly axis uses this year's week numbers (weekAxisSource 1) only when this year
            // has more weeks. Otherwise, including when the counts are equal, it uses last year's (0).
            int weekAxisSource = lastYearWeekLabels.Count > thisYearWeekLabels.Count ? 0 : (thisYearWeekLabels.Count > lastYearWeekLabels.Count ? 1 : 0);
            ChartViewModel chartViewModel2 = new ChartViewModel() {
                categories = weekAxisSource == 0 ? lastYearWeekNumbers : thisYearWeekNumbers,
                series = new List<SeriesVM>() {
          seriesVm3,
          seriesVm4
        }
            };
            ChartViewModel chartViewModel3 = new ChartViewModel() {
                categories = dayLabels,
                series = new List<SeriesVM>() {
          seriesVm5,
          seriesVm6
        }
            };
            ChartViewModel chartViewModel4 = new ChartViewModel() {
                series = new List<SeriesVM>() {
          seriesVm7,
          seriesVm8,
          seriesVm15
        }
            };
            ChartViewModel chartViewModel5 = new ChartViewModel() {
                series = new List<SeriesVM>() {
          seriesVm10,
          seriesVm11
        }
            };
            ChartViewModel chartViewModel6 = new ChartViewModel() {
                series = new List<SeriesVM>() {
          seriesVm12,
          seriesVm13
        }
            };
            ChartViewModel chartViewModel7 = new ChartViewModel() {
                series = new List<SeriesVM>() {
          seriesVm14,
          seriesVm15,
          seriesVm16
        }
            };
            ChartViewModel chartViewModel8 = new ChartViewModel() {
                categories = labelTimeFormatHr24,
                series = new List<SeriesVM>() {
          seriesVm18,
          seriesVm19,
          seriesVm15,
          seriesVm17
        }
            };
            ChartViewModel chartViewModel9 = new ChartViewModel() {
                categories = labelTimeFormatHr24Weekday,
                series = new List<SeriesVM>() {
          seriesVm20,
          seriesVm22
        }
            };
            ChartViewModel chartViewModel10 = new ChartViewModel() {
                categories = hour24ListWeekEnd,
                series = new List<SeriesVM>() {
          seriesVm21,
          seriesVm23
        }
            };
            // The order of adding fixes each chart's position in the returned array.
            list.Add(chartViewModel1);
            list.Add(chartViewModel2);
            list.Add(chartViewModel3);
            list.Add(chartViewModel4);
            list.Add(chartViewModel5);
            list.Add(chartViewModel6);
            list.Add(chartViewModel7);
            list.Add(chartViewModel8);
            list.Add(chartViewModel9);
            list.Add(chartViewModel10);
            return new JsonResult() {
                Data = list,
                JsonRequestBehavior = JsonRequestBehavior.DenyGet
            };
        }
    }
}
