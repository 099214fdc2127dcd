/*
 * Builds the store summary report for one branch as JSON, over a start and end date given as
 * dd/MM/yyyy strings. Company settings supply the first day of the week and the financial-year
 * start day and month. Daily and hourly branch summaries are fetched once and passed through the
 * daily and hourly report services to get headline metrics, a table, monthly, weekly, daily and
 * hourly trends, and weekday and weekend hourly profiles. On success, Data is a two-element chart
 * list: the headline metric series first, then the full report model with this-year and last-year
 * figures. Otherwise Data is 0 when no daily rows fall in range, 1 on a FormatException and 2 on
 * any other exception caught inside the try block.
 */
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using MongoDB.Driver.Linq;
using System.Globalization;
using Telerik.Reporting.Services.WebApi;
using System.Net.Http;
using CsvHelper;
using QRCoder;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Every exit returns a JsonResult that allows GET, so callers must check whether Data is
        /// an integer status or the chart list. branchId defaults to 0 and is passed unchanged to
        /// each branch query below.
        /// </summary>
        [HttpGet]
        public JsonResult GetStoreSummaryReport2(String start, String end, Int64 branchId = 0)
        {
            // Both dates are declared here but parsed only inside the try block, so a badly
            // formatted start or end is caught and returned as status 1.
            DateTime startd;
            DateTime endd;
            List<ChartViewModel> chartModel = new List<ChartViewModel>();
            List<VisitDurationChartViewModel> chartModelForVD = new List<VisitDurationChartViewModel>();
            // The company is looked up by the current company code, and its ID selects the
            // settings record; tmp is null when the company has no settings.
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            CompanySetting tmp = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
            DayOfWeek fstDayOfWeek = DayOfWeek.Sunday;
            // Dwell-time category bounds default to 15 and 30 minutes.
            int min = 15;
            int max = 30;
            // With no settings record, the financial year starts on day 1 of month 1.
            string[] financialWeekDate = new string[2] { "1", "1" };


            if (tmp != null)
            {
                // A stored value of 0 counts as unset and keeps the default.
                min = tmp.DwellTimeCategoriesMin != 0 ? tmp.DwellTimeCategoriesMin : 15;
                max = tmp.DwellTimeCategoriesMax != 0 ? tmp.DwellTimeCategoriesMax : 30;
                if (tmp.FinancialWeekDate != null) financialWeekDate = new string[] { tmp.FinancialWeekDate };
                // Maps the stored text to a weekday: Sunday gives 0, Saturday 6, Friday 5, and any
                // other text, null included, gives 1 (Monday).
                fstDayOfWeek = (DayOfWeek)(tmp.FirstDayOfWeek == "Sunday" ? 0 : tmp.FirstDayOfWeek == "Saturday" ? 6 : tmp.FirstDayOfWeek == "Friday" ? 5 : 1);
            }
            else
            {
                // Without settings the week starts on Monday, not on the Sunday set above.
                fstDayOfWeek = DayOfWeek.Monday;
            }

            // The stored financial week date is replaced by the result of
            // Utility.CheckFinancialWeekDate before it is split, so the split works on that value.
            if (tmp != null) tmp.FinancialWeekDate = Utility.CheckFinancialWeekDate(tmp);
            // With settings, the date is split on "/", for example "15/03" gives ["15", "03"];
            // without settings, the two-element default is used.
            List<string> stringList = new List<string>(tmp != null ? tmp.FinancialWeekDate.Split(new string[] { @"/" }, StringSplitOptions.None) : financialWeekDate);
            string tmp_datefirst = "";
            string tmp_monthfirst = "";
            // A DateFormat of "datefirst" (any case) puts the day first; anything else puts the
            // month first. For example, "15/03" with datefirst and "03/15" otherwise both give day
            // 15, month 3.
            if (tmp != null && string.Equals(tmp.DateFormat.ToLower(), "datefirst"))
            {
                tmp_datefirst = stringList[0];
                tmp_monthfirst = stringList[1];
            }
            else
            {
                tmp_datefirst = stringList[1];
                tmp_monthfirst = stringList[0];
            }
            // The financial-year start day and month are parsed here and given to GetTableContent
            // to place table rows in the financial calendar.
            int FinYearDate = Int32.Parse(tmp_datefirst);
            int FinYearMonth = Int32.Parse(tmp_monthfirst);
            startd = new DateTime();
            endd = new DateTime();
            try
            {
                // Both inputs must match dd/MM/yyyy in the invariant culture, for example
                // 07/03/2024 is 7 March 2024; any mismatch throws FormatException and is answered
                // with status 1.
                startd = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                endd = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                DateTime thisYearFrom = new DateTime(startd.Year, 1, 1);
                DateTime thisYearTo = new DateTime(startd.Year, 12, 31);
                DateTime lastYearFrom = new DateTime(startd.Year - 1, 1, 1);
                DateTime lastYearTo = new DateTime(startd.Year - 1, 12, 31);

                // The baseline first spans the calendar year before startd through the end of
                // startd's calendar year, then is replaced by the fiscal-year bounds below.
                DateTime baselineStart = lastYearFrom;
                DateTime baselineEnd = thisYearTo;
                DateTime tableEnd = endd;
                int startedYear = startd.Year;



                // Fiscal years are worked out around startd; with no settings, a setting dated
                // 01/01/2000 is used so the year runs from 1 January. The result also goes to the
                // monthly and weekly trend calculations.
                FinancialYearVM fiscalYear = GetFinancialWeekList(startd, tmp ?? new CompanySetting { FinancialWeekDate = "01/01/2000" });
                baselineStart = fiscalYear.LastYear.FinancialStartDate;
                baselineEnd = fiscalYear.ThisYear.FinancialEndDate;
                // Daily rows are fetched from the first day of the end month two years back, for
                // example an end of 18/06/2024 gives 01/06/2022. This gives the trend and
                // last-year comparisons the earlier data they read.
                DateTime graphStart = new DateTime(endd.Year, endd.Month, 1).AddYears(-2);
                string endStringDate = endd.AddDays(-30).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                string startStringDate = endd.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

                List<BranchSummaryDailyReportViewModel> dailyResult = ffCompositeService.GetBranchSummaryReport(graphStart, endd, "", branchId);
                bool isWeekendOff = false,isWeekdayOff=false;
                // Hourly rows from one week before startd through endd feed the hourly trend.
                List<BranchSummaryHourlyReportViewModel> topHourlyResult = ffCompositeService.GetBranchHourlyReport(startd.AddDays(-7), endd, "", branchId, fstDayOfWeek);
                // Hourly rows from 21 days before startd through endd feed the weekday and weekend
                // traffic profiles. They are split by the IsWeekend flag set by the service.
                List<BranchSummaryHourlyReportViewModel> topHourlyResultLastYear = ffCompositeService.GetBranchHourlyReport(startd.AddDays(-21), endd, "", branchId, fstDayOfWeek);
                List<BranchSummaryHourlyReportViewModel> weekdayTopHourlyResultLastYear = topHourlyResultLastYear.Where(x => !x.IsWeekend).ToList();
                List<BranchSummaryHourlyReportViewModel> weekendTopHourlyResultLastYear = topHourlyResultLastYear.Where(x => x.IsWeekend).ToList();

                // Operating-hour rows use Day numbers in DayOfWeek order, 0 for Sunday through 6
                // for Saturday.
                var ffOperationWeekendClosed = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);//hardcore 6=Saturday 0=Sunday
                // The weekend counts as closed only if both Saturday and Sunday rows are marked as
                // a day off. A missing row makes FirstOrDefault return false, so that day counts
                // as open.
                isWeekendOff = ffOperationWeekendClosed.Where(x => x.Day == 6).Select(x => x.isDayOff).FirstOrDefault() && ffOperationWeekendClosed.Where(x => x.Day == 0).Select(x => x.isDayOff).FirstOrDefault();
                // Weekdays count as closed only when all five days, Monday (1) through Friday (5),
                // are marked as a day off.
                isWeekdayOff = ffOperationWeekendClosed.Where(x => x.Day == 1).Select(x => x.isDayOff).FirstOrDefault() && ffOperationWeekendClosed.Where(x => x.Day == 2).Select(x => x.isDayOff).FirstOrDefault() && ffOperationWeekendClosed.Where(x => x.Day == 3).Select(x => x.isDayOff).FirstOrDefault() && ffOperationWeekendClosed.Where(x => x.Day == 4).Select(x => x.isDayOff).FirstOrDefault() && ffOperationWeekendClosed.Where(x => x.Day == 5).Select(x => x.isDayOff).FirstOrDefault();

                // Case: NO content
                if (dailyResult.Count == 0 || dailyResult.Where(w => w.ValueDateTime >= startd && w.ValueDateTime <= endd).Count() == 0)
                {
                    // Status 0 is returned when nothing was fetched, or when no daily row falls
                    // between startd and endd inclusive, even if older rows exist.
                    return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                }
                // Chart Model: Matrix

                BranchSummaryDailyReportViewModel matricDataResultVM = ffbranchSummaryDailyReportService.CalculateMatricData(dailyResult, true, endd);
                // The headline trend lists are anchored on startd, while the headline totals above
                // are calculated relative to endd.
                List<BranchSummaryDailyReportViewModel> topMatricGraphTrendResultVM = ffbranchSummaryDailyReportService.GetTopMatricGraphTrend(dailyResult, startd);

                // The headline series carries totals, differences against the comparison period
                // and per-period trend lists for the first chart.
                SeriesVM<double> series = new SeriesVM<double>()
                {
                    name = "Top Matric Series",
                    visitorTotal = 0,
                    OutsideTrafficTotal = 0,
                    TurnInRateTotal = matricDataResultVM.TurnInRate,
                    VisitDurationTotal = matricDataResultVM.AverageVisitDuration,
                    ReturnCustomerRate = matricDataResultVM.ReturningRate,
                    SalesConversionTotal = matricDataResultVM.SalesConversion,
                    transactionTotal = 0,
                    DifferencesInFF = matricDataResultVM.ValueInDiff,
                    DifferencesInOT = matricDataResultVM.OutsideTrafficDiff,
                    DifferencesInTIR = matricDataResultVM.TurnInRateDiff,
                    DifferencesInVisitDuration = matricDataResultVM.VisitDurationDiff,
                    DifferencesInReturingCustomerRate = matricDataResultVM.ReturningRateDiff,
                    DiffInSC = matricDataResultVM.SalesConversionDiff,
                    changesOfTransactionCountTotal = matricDataResultVM.TransactionCountDiff,
                    //**Daily Trend
                    ValueInInt = new List<int>(),
                    OutsideTrafficInt = new List<int>(),
                    TIR = topMatricGraphTrendResultVM.Select(s => s.TurnInRate).ToList(),
                    VisitDuration = topMatricGraphTrendResultVM.Select(s => s.VisitDuration).ToList(),
                    ReturningRate = topMatricGraphTrendResultVM.Select(s => s.ReturningRate).ToList(),
                    SalesConversion = topMatricGraphTrendResultVM.Select(s => s.SalesConversion).ToList(),
                    TransactionCountInt = new List<int>(),
                };
                // The count totals and count trend lists are assigned after construction,
                // replacing the zeros and empty lists set in the initializer.
                series.visitorTotal = matricDataResultVM.ValueIn;
                series.OutsideTrafficTotal = matricDataResultVM.OutsideTraffic;
                series.transactionTotal = matricDataResultVM.TransactionCount;
                series.ValueInInt = topMatricGraphTrendResultVM.Select(s => s.ValueIn).ToList();
                series.OutsideTrafficInt = topMatricGraphTrendResultVM.Select(s => s.OutsideTraffic).ToList();
                series.TransactionCountInt = topMatricGraphTrendResultVM.Select(s => s.TransactionCount).ToList();
                // The nested collection initializer calls Add on the series list the new
                // ChartViewModel already holds, so this chart becomes chartModel[0].
                ChartViewModel chartVM = new ChartViewModel { series = { series } };
                chartModel.Add(chartVM);

                // Table Result
                var result = ffbranchSummaryDailyReportService.GetTableContent(FinYearDate, FinYearMonth, dailyResult, startd, fstDayOfWeek).OrderBy(x => x.Date).ToList();
                // CalculateMonthlyTrend
                MonthlyDataViewModel monthlyTrendResultVM = ffbranchSummaryDailyReportService.CalculateMonthlyTrend(dailyResult, startd,fstDayOfWeek, fiscalYear, tmp,true);
                // Monthly trend rows are reordered into display order; month labels and all
                // monthly value lists are read from this same list so their indexes line up.
                List<BranchSummaryDailyReportViewModel> rearrangedMonthlyTrendResultVM = ffbranchSummaryDailyReportService.Rearrange(monthlyTrendResultVM);
                // CalculateWeeklyTrend
                WeeklyDataViewModel weeklyTrendResultVM = ffbranchSummaryDailyReportService.CalculateWeeklyTrend(dailyResult, startd, fstDayOfWeek, fiscalYear, true);
                // Weekly rows are reordered using startd and the configured first day of the week.
                List<BranchSummaryDailyReportViewModel> rearrangedWeeklyTrendResultVM = ffbranchSummaryDailyReportService.Rearrange(weeklyTrendResultVM, startd, fstDayOfWeek);
                // The daily trend is anchored on endd, unlike the monthly and weekly trends, which
                // use startd.
                DailyDataViewModel dailylyTrendResultVM = ffbranchSummaryDailyReportService.CalculateDailyTrend(dailyResult, endd, true);
                List<BranchSummaryDailyReportViewModel> rearrangedDailyTrendResultVM = ffbranchSummaryDailyReportService.Rearrange(dailylyTrendResultVM, endd);


                // Daily Hourly Trend Data
                List<BranchSummaryHourlyReportViewModel> hourlyResultVM = ffbranchSummaryHourlyReportService.GetHourlyTrend(topHourlyResult, startd);
                // Weekday and weekend rows are grouped into one entry per hour, and these give the
                // traffic profile lists and their hour labels.
                List<BranchSummaryHourlyReportViewModel> weekdayHourlyResultVM = ffbranchSummaryHourlyReportService.GetHourlyGroupedByHour(weekdayTopHourlyResultLastYear, startd);
                List<BranchSummaryHourlyReportViewModel> weekendHourlyResultVM = ffbranchSummaryHourlyReportService.GetHourlyGroupedByHour(weekendTopHourlyResultLastYear, startd);

                // Totals are recomputed from the summed table rows, not by averaging daily rates.
                // Turn-in rate is visitors*100/(visitors+outside traffic), e.g. 300 and 700 give
                // 30.00, and it is 0 if either sum is 0. Returning rate is weekly/(weekly+new),
                // e.g. 40 and 60 give 40.00. Sales conversion is transactions*100/visitors, capped
                // at 100, e.g. 45/300 gives 15.00. Visit duration is a plain average of row
                // averages. Average throws on an empty table, which ends as status 2.
                SiteWeeklyReportViewModel<double> model = new SiteWeeklyReportViewModel<double>
                {
                    visitorTotal = result.Sum(x=>x.ValueIn),
                    OutsideTrafficTotal = result.Sum(x => x.OutsideTraffic),
                    TurnInRateTotal = result.Sum(x => x.ValueIn) != 0 && result.Sum(x => x.OutsideTraffic) !=0 ? Math.Round((Double)result.Sum(s => s.ValueIn) * 100 / (Double)(result.Sum(s => s.ValueIn) + result.Sum(s => s.OutsideTraffic)), 2) : 0,
                    VisitDurationTotal = Math.Round(result.Average(x => x.AverageVisitDuration), 2),
                    ReturnCustomerRate = Math.Round((result.Sum(v => v.WeeklyCustomer) + result.Sum(v => v.NewCustomer)) > 0 ? Math.Round((Double)(result.Sum(v => v.WeeklyCustomer)) * 100 / (Double)(result.Sum(v => v.WeeklyCustomer) + result.Sum(v => v.NewCustomer)), 2) : 0.00, 2),
                    SalesConversionTotal = result.Sum(g => g.ValueIn) == 0 ? 0.00 : result.Sum(g => g.TransactionCount) > result.Sum(g => g.ValueIn) ? 100.00 : Math.Round(result.Sum(g => g.TransactionCount) * 100 / (Double)result.Sum(g => g.ValueIn), 2),
                    transactionTotal = result.Sum(x => x.TransactionCount),
                    ValueInInt = result.Select(s => s.ValueIn).ToList(),
                    OutsideTrafficInt = result.Select(s => s.OutsideTraffic).ToList(),
                    TIR = result.Select(s => s.TurnInRate).ToList(),
                    VisitDuration = result.Select(s => s.AverageVisitDuration).ToList(),
                    ReturningRate = result.Select(s => s.ReturningRate).ToList(),
                    SalesConversion = result.Select(s => s.SalesConversion).ToList(),
                    TransactionCountInt = result.Select(s => s.TransactionCount).ToList(),
                    ThisYearDate = result.Select(s => s.DayOfWeek).ToList(),

                    MonthlyTrendVisitorTotal = rearrangedMonthlyTrendResultVM.Select(s => s.ValueIn).ToList(),
                    MonthlyTrendTIRTotal = rearrangedMonthlyTrendResultVM.Select(s => s.TurnInRate).ToList(),
                    MonthlyTrendVDTotal = rearrangedMonthlyTrendResultVM.Select(s => s.AverageVisitDuration).ToList(),
                    MonthlyTrendRRTotal = rearrangedMonthlyTrendResultVM.Select(s => s.ReturningRate).ToList(),
                    MonthlyTrendSCTotal = rearrangedMonthlyTrendResultVM.Select(s => s.SalesConversion).ToList(),
                    MonthlyTrendTransTotal = rearrangedMonthlyTrendResultVM.Select(s => s.TransactionCount).ToList(),

                    WeeklyTrendVisitorTotal = rearrangedWeeklyTrendResultVM.Select(s => s.ValueIn).ToList(),
                    WeeklyTrendTransTotal = rearrangedWeeklyTrendResultVM.Select(s => s.TransactionCount).ToList(),

                    DailyTrendVisitorTotal = rearrangedDailyTrendResultVM.Select(s => s.ValueIn).ToList(),
                    DailyTrendVisitDuration = rearrangedDailyTrendResultVM.Select(s => s.AverageVisitDuration).ToList(),
                    DailyTrendReturningRate = rearrangedDailyTrendResultVM.Select(s => s.ReturningRate).ToList(),
                    DailyTrendTransTotal = rearrangedDailyTrendResultVM.Select(s => s.TransactionCount).ToList(),

                    HourlyTrendVisitorTotal = hourlyResultVM.Select(s => s.ValueIn).ToList(),
                    HourlyOutsideTrafficTotal = hourlyResultVM.Select(s => s.OutsideTraffic).ToList(),

                    LastYearVisitorTotal = result.Sum(x => x.LastValuein),
                    LastYearOutsideTrafficTotal = result.Sum(x => x.LastWeekOutsideTraffic),
                    LastYearTurnInRateTotal = (result.Sum(x => x.LastValuein) + result.Sum(x => x.LastWeekOutsideTraffic)) == 0 ? 0 : Math.Round(result.Sum(s => s.LastValuein) * 100d / (result.Sum(s => s.LastValuein) + result.Sum(s => s.LastWeekOutsideTraffic)), 2),
                    LastYearVisitDurationTotal = Math.Round(result.Average(x => x.LastAverageVisitDuration), 2),
                    LastYearReturnCustomerRate = (result.Sum(v => v.LastWeeklyCustomer) + result.Sum(v => v.LastNewCustomer)) == 0 ? 0 : Math.Round((result.Sum(v => v.LastWeeklyCustomer) + result.Sum(v => v.LastNewCustomer)) > 0 ? Math.Round((Double)(result.Sum(v => v.LastWeeklyCustomer)) * 100 / (Double)(result.Sum(v => v.LastWeeklyCustomer) + result.Sum(v => v.LastNewCustomer)), 2) : 0.00, 2),
                    LastYearSalesConversionTotal = result.Sum(g => g.LastValuein) == 0 ? 0.00 : result.Sum(g => g.LastValuein) == 0 ? 0.00 : result.Sum(g => g.LastTransactionCount) > result.Sum(g => g.LastValuein) ? 100.00 :Math.Round(result.Sum(g => g.LastTransactionCount) * 100 / (Double)result.Sum(g => g.LastValuein), 2),
                    LastYearTransactionTotal = result.Sum(x => x.LastTransactionCount),
                    LastYearValueInInt = result.Select(s => s.LastValuein).ToList(),
                    LastYearOutsideTrafficInt = result.Select(s => s.LastWeekOutsideTraffic).ToList(),
                    LastYearTIR = result.Select(s => s.LastTurnInRate).ToList(),
                    LastYearVisitDuration = result.Select(s => s.LastAverageVisitDuration).ToList(),
                    LastYearReturningRate = result.Select(s => s.LastReturningRate).ToList(),
                    LastYearSalesConversion = result.Select(s => s.LastSalesConversion).ToList(),
                    LastYearTransactionCountInt = result.Select(s => s.LastTransactionCount).ToList(),
                    LastYearDate = result.Select(s => s.LastDayOfWeek).ToList(),
                    LastYearMonthlyTrendVisitorTotal = rearrangedMonthlyTrendResultVM.Select(s => s.LastValuein).ToList(),
                    LastYearMonthlyTrendTIRTotal = rearrangedMonthlyTrendResultVM.Select(s => s.LastTurnInRate).ToList(),
                    LastYearMonthlyTrendVDTotal = rearrangedMonthlyTrendResultVM.Select(s => s.LastAverageVisitDuration).ToList(),
                    LastYearMonthlyTrendRRTotal = rearrangedMonthlyTrendResultVM.Select(s => s.LastReturningRate).ToList(),
                    LastYearMonthlyTrendSCTotal = rearrangedMonthlyTrendResultVM.Select(s => s.LastSalesConversion).ToList(),
                    LastYearWeeklyTrendVisitorTotal = rearrangedWeeklyTrendResultVM.Select(s => s.LastValuein).ToList(),
                    LastYearDailyTrendVisitorTotal = rearrangedDailyTrendResultVM.Select(s => s.LastValuein).ToList(),
                    LastYearDailyTrendVisitDuration = rearrangedDailyTrendResultVM.Select(s => s.LastAverageVisitDuration).ToList(),
                    LastYearDailyTrendReturningRate = rearrangedDailyTrendResultVM.Select(s => s.LastReturningRate).ToList(),
                    LastYearHourlyTrendVisitorTotal = hourlyResultVM.Select(s => s.LastValueIn).ToList(),
                };
                // Per-row differences come straight from the table rows. The totals below are
                // either relative percentages or point differences, depending on the metric.
                model.valueInChangesInTwoYears = result.Select(x => x.ValueInDiff).ToList();
                // Visitor change is relative to last year, e.g. 1200 now against 1000 gives 20.00,
                // and it is 0 when last year had no visitors.
                model.valueInTotalChangesInTwoYears = model.LastYearVisitorTotal == 0 ? 0 : Math.Round(((Double)(model.visitorTotal - model.LastYearVisitorTotal) / (Double)model.LastYearVisitorTotal) * 100, 2);
                model.turnInRateChangesInTwoYears = result.Select(x => x.TurnInRateDiff).ToList();
                // Turn-in rate change is an absolute difference in percentage points, e.g. 32.5
                // against 30.0 gives 2.5, not a relative percentage.
                model.turnInRateTotalChangesInTwoYears = Math.Round((double)(model.TurnInRateTotal - model.LastYearTurnInRateTotal), 2);
                model.visitDurationChangesInTwoYears = result.Select(x => x.VisitDurationDiff).ToList();
                // Visit duration change is relative, e.g. 12 against 10 minutes gives 20.00, and
                // it is 0 when last year's average is 0.
                model.visitDurationTotalChangesInTwoYears = model.LastYearVisitDurationTotal != 0 ? Math.Round(((double)(model.VisitDurationTotal - model.LastYearVisitDurationTotal) / model.LastYearVisitDurationTotal) * 100, 2) : 0;
                model.returningRateChangesInTwoYears = result.Select(x => x.ReturningRateDiff).ToList();
                // Returning-rate change is a point difference, like the turn-in rate change.
                model.returningRateTotalChangesInTwoYears = Math.Round((double)(model.ReturnCustomerRate - model.LastYearReturnCustomerRate), 2);

                // Each weekday and weekend profile list has one entry per grouped hour, in the
                // same order as the hour labels set below.
                model.trafficProfileVisitorInWeekday=weekdayHourlyResultVM.Select(x=>x.ValueIn).ToList();
                model.trafficProfileVisitorInWeekend = weekendHourlyResultVM.Select(x => x.ValueIn).ToList();
                model.trafficProfileTIRWeekday = weekdayHourlyResultVM.Select(x => x.TurnInRate).ToList();
                model.trafficProfileTIRWeekend = weekendHourlyResultVM.Select(x => x.TurnInRate).ToList();
                model.trafficProfileOTWeekday=weekdayHourlyResultVM.Select(x => x.OutsideTraffic).ToList();
                model.trafficProfileOTWeekend = weekendHourlyResultVM.Select(x => x.OutsideTraffic).ToList();
                model.trafficProfileSCWeekday = weekdayHourlyResultVM.Select(x => x.SalesConversion).ToList();
                model.trafficProfileSCWeekend = weekendHourlyResultVM.Select(x => x.SalesConversion).ToList();
                model.trafficProfileTransWeekday = weekdayHourlyResultVM.Select(x => x.TransactionCount).ToList();
                model.trafficProfileTransWeekend = weekendHourlyResultVM.Select(x => x.TransactionCount).ToList();
                // The current user's language setting is used to translate month labels.
                User users = userService.GetUser(MyHelper.UserName);
                // Each month label is passed through Utility.getLanguagePageName with the user's
                // language, keeping the order of the monthly value lists.
                model.DisplayedMonth = rearrangedMonthlyTrendResultVM.Select(x => Utility.getLanguagePageName(x.Month,users.Language)).ToList();
                // Week, day and hour labels come from the same lists as their values, so index i
                // of a label list matches index i of its data lists.
                model.DisplayedWeek = rearrangedWeeklyTrendResultVM.Select(x => x.Week).ToList();
                model.DisplayedDay = rearrangedDailyTrendResultVM.Select(x => x.DayOfWeek).ToList();
                model.DisplayedHour = hourlyResultVM.Select(x => x.Hour).ToList();
                model.DisplayedWeekDayHours = weekdayHourlyResultVM.Select(x => x.Hour).ToList();
                model.DisplayedWeekendHours = weekendHourlyResultVM.Select(x => x.Hour).ToList();
                // The new-customer rate is the complement of the returning rate, e.g. 40.00
                // returning gives 60.00.
                model.NewCustomerRate = Math.Round((100 - model.ReturnCustomerRate), 2);

                // The closure flags tell the client whether the whole weekend or all weekdays are
                // days off.
                model.isWeekendOff = isWeekendOff;
                model.isWeekdayOff = isWeekdayOff;

                // The full report model becomes chartModel[1], after the headline series.
                ChartViewModel chartVM2 = new ChartViewModel { series = { model } };
                chartModel.Add(chartVM2);
                // Success returns both charts together. Callers rely on index 0 being the headline
                // series and index 1 the full model.
                return new JsonResult { Data = chartModel, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (FormatException e)
            {
                // Format errors from the date parsing inside the try block are logged with the
                // user name, the raw start and end strings and the branch, then returned as status
                // 1.
                e.WriteExceptionLog("SiteWeeklyReport-GetStoreSummaryReport2", MyHelper.UserName, start, end, branchId);
                return new JsonResult { Data = 1, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            catch (Exception e)
            {
                // Any other exception inside the try block, such as Average on an empty table, is
                // logged the same way and returned as status 2. This catch has to stay after the
                // FormatException catch, because C# does not allow a general catch before a more
                // specific one.
                e.WriteExceptionLog("SiteWeeklyReport-GetStoreSummaryReport2", MyHelper.UserName, start, end, branchId);
                return new JsonResult { Data = 2, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }

        }
    }
}
