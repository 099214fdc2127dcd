/*
 * Builds a company-wide sales conversion report as JSON for charts. It resolves the company and
 * its settings, then parses the requested dd/MM/yyyy range. It pulls branch summary rows for the
 * financial year and hourly rows for the requested range. The daily and hourly report services
 * turn these into the headline metric, the store league, monthly, weekly and daily trends, weekday
 * and weekend hourly profiles, and per-branch statistics. Each result is wrapped in SeriesVM
 * objects inside ChartViewModel instances, and the nine charts are returned in a fixed order. When
 * the summary has no transactions, the action returns the number 0 instead.
 */
using TormeTo.Helper;
using TormeTo.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Security;
using TormeTo.ViewModel;
using System.Web;
using Ionic.Zip;
using System.Transactions;
using CsvHelper;
using System.Globalization;

namespace TormeTo.Controllers
{
	[Authorize]
	public partial class FensaTixController : Controller
	{
		/// <summary>
		/// Both start and end must be exactly dd/MM/yyyy, or ParseExact throws before any data is
		/// read; an empty selectedRegionID is passed to every service unchanged.
		/// </summary>
		[HttpGet]
		[AllowAnonymous]
		public ActionResult GetCompanyWideWeeklySalesConversionReport(string start, string end, string selectedRegionID = "")
		{
			// Open to the report page rendered to PDF, whose Pass token names the company; without sign-in or token there is none.
			var selectedCompany = companyService.GetCompany(MyHelper.CompanyCode);
			// With no matching company the caller gets 401 and no settings or report data are
			// loaded.
			if (selectedCompany == null) return new HttpUnauthorizedResult();
			// compSetting may be null, so every later read of it is guarded or falls back to a
			// default.
			var compSetting = companySettingService.GetCompanySetting(w => w.CompanyId == selectedCompany.ID);

			DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
			// These dwell-time defaults apply when no settings row exists.
			int dwellTimeCategoriesMin = 15;
			int dwellTimeCategoriesMax = 30;
			string[] financalWeekParam = { "1", "1" };
			if (compSetting != null)
			{
				// A stored 0 counts as unset, so it becomes 15 here and 30 on the next line; a
				// stored 20 is kept as 20.
				dwellTimeCategoriesMin = compSetting.DwellTimeCategoriesMin == 0 ? 15 : compSetting.DwellTimeCategoriesMin;
				dwellTimeCategoriesMax = compSetting.DwellTimeCategoriesMax == 0 ? 30 : compSetting.DwellTimeCategoriesMax;
				if (compSetting.FinancialWeekDate != null) { financalWeekParam = new String[] { compSetting.FinancialWeekDate }; }
				// Any value other than "Sunday" or "Saturday", including null, maps to Monday; the
				// else branch below also picks Monday when there are no settings.
				firstDayOfWeek = compSetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : compSetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
			}
			else { firstDayOfWeek = DayOfWeek.Monday; }

			// The invariant culture fixes the order, so "05/03/2024" is always 5 March whatever
			// the server culture is.
			var compareStartDate = DateTime.ParseExact(start, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
			var compareEndDate = DateTime.ParseExact(end, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
			var calenderStart = new DateTime(compareStartDate.Year, 1, 1);
			var calenderEnd = new DateTime(compareStartDate.Year, 12, 31);
			var prevCalenderStart = new DateTime(compareStartDate.Year - 1, 1, 1);
			var prevCalenderEnd = new DateTime(compareStartDate.Year - 1, 12, 31);
			// The last-week bounds are the same range moved back seven days, so 08/01 to 14/01
			// gives 01/01 to 07/01.
			var compareStart = Utility.ConvertToTimestamp(compareStartDate);
			var compareEnd = Utility.ConvertToTimestamp(compareEndDate);
			var compareLastWeekStart = Utility.ConvertToTimestamp(compareStartDate.AddDays(-7));
			var compareLastWeekEnd = Utility.ConvertToTimestamp(compareEndDate.AddDays(-7));
			// leagueDateTo is the requested end date, and it closes the hourly, league and ranking
			// ranges.
			var leagueDateTo = compareEndDate;
			var year = compareStartDate.Year;
			var financialWeek = GetFinancialWeekList(compareStartDate, compSetting ?? new CompanySetting { FinancialWeekDate = "01/01/2000" });

			// This overwrites FinancialWeekDate on the loaded settings object itself, so the split
			// on the next line reads the value returned by CheckFinancialWeekDate.
			if (compSetting != null) { compSetting.FinancialWeekDate = Utility.CheckFinancialWeekDate(compSetting); }
			// Splitting on "/" gives the parts in stored order, and without settings the list is
			// {"1", "1"}.
			var list = compSetting != null ? new List<string>(compSetting.FinancialWeekDate.Split(new string[] { "/" }, StringSplitOptions.None)) : new List<string>(financalWeekParam);
			string startDayText = "";
			string startMonthText = "";

			// "datefirst" in any case means day/month, so "15/04" gives day 15, month 4; any other
			// format reads month/day, so "04/15" gives the same result.
			if (compSetting != null && string.Equals(compSetting.DateFormat.ToLower(), "datefirst"))
			{
				startDayText = list[0];
				startMonthText = list[1];
			}
			else
			{
				startDayText = list[1];
				startMonthText = list[0];
			}

			// int.Parse throws on a part that is not numeric; without settings both values come
			// out as 1.
			int startDay = int.Parse(startDayText);
			int startMonth = int.Parse(startMonthText);
			// The summary query spans the whole financial year that holds the start date, not just
			// the requested week; the services below narrow it using compareStartDate and the end
			// date.
			var dateFrom = financialWeek.ThisYear.FinancialStartDate;
			var dateTo = financialWeek.ThisYear.FinancialEndDate;

			var fromTime = Utility.ConvertToTimestamp(compareStartDate);
			var toTime = Utility.ConvertToTimestamp(leagueDateTo);

			//1. Top metric graph.
			var targetVisitorAndSales = ffCompositeService.GetBranchSummaryReport(dateFrom, dateTo, selectedRegionID, 0, true, true, "", "");

			// If no branch in the financial year has a transaction, the client receives a bare 0
			// instead of the chart list, so it must check for this before indexing.
			if (targetVisitorAndSales.Sum(s => s.TransactionCount) == 0)
			{
				return new JsonResult { Data = 0, JsonRequestBehavior = JsonRequestBehavior.AllowGet, MaxJsonLength = int.MaxValue };
			}

			// The hourly rows cover only the requested start to end range, and the next line keeps
			// only those inside operating hours.
			var targetOperatingHourVisitorAndSales = ffCompositeService.GetBranchHourlyReport(compareStartDate, leagueDateTo, selectedRegionID, 0, firstDayOfWeek, true, "", "");
			var targetFilterOperatingHourVisitorAndSales = ffbranchSummaryHourlyReportService.GetDataWithinOperatingHour(targetOperatingHourVisitorAndSales, true, true, 0);

			// This single result supplies the headline totals and week-on-week differences used by
			// the top metric series and the SC table totals.
			var targetVisitorAndSalesDaily = ffbranchSummaryDailyReportService.CalculateMatricData(targetVisitorAndSales, true, leagueDateTo);
			var targetVisitorAndSalesList = ffbranchSummaryDailyReportService.GetTopMatricGraphTrend(targetVisitorAndSales, compareStartDate);

			//2. Stores League.
			var storesLeagueData = ffbranchSummaryDailyReportService.CalculateLeagueStatistics(targetVisitorAndSales, compareStartDate);
			// Top 15 by conversion, highest first; branches with equal conversion are ordered by
			// name.
			var listComSettingLeague = storesLeagueData.OrderByDescending(o => o.SalesConversion).ThenBy(t => t.BranchName).Take(15).ToList();
			// Zero-conversion branches are left out of the bottom list. With 20 branches that all
			// have nonzero conversion, 10 of them appear in both the top and the bottom list.
			var listComSettingLeagueBottom = storesLeagueData.Where(w => w.SalesConversion != 0).OrderBy(o => o.SalesConversion).Take(15).ToList();

			//3. Monthly Trend.
			var monthlyTrendData = ffbranchSummaryDailyReportService.CalculateMonthlyTrend(targetVisitorAndSales, compareStartDate, firstDayOfWeek, financialWeek, compSetting, false);

			//4. SC table content.
			var todaySummaryReportSCTable = ffbranchSummaryDailyReportService.GetTableContent(startDay, startMonth, targetVisitorAndSales, compareStartDate, firstDayOfWeek, true);

			//5. weekly trend.
			var weeklyTrendData = ffbranchSummaryDailyReportService.CalculateWeeklyTrend(targetVisitorAndSales, compareStartDate, firstDayOfWeek, financialWeek, false);

			//6. daily trend.
			var weeklyTrendDailyData = ffbranchSummaryDailyReportService.CalculateDailyTrend(targetVisitorAndSales, compareEndDate, false);

			//7. weekday.
			var weekdayProfile = targetFilterOperatingHourVisitorAndSales.Where(w => !w.IsWeekend).OrderBy(o => o.ValueDateTime.Hour).ToList();
			var weekdayProfileData = ffbranchSummaryHourlyReportService.CalculateVisitorTrend(weekdayProfile, true, true);

			//8. weekend.
			var weekendProfile = targetFilterOperatingHourVisitorAndSales.Where(w => w.IsWeekend).OrderBy(o => o.ValueDateTime.Hour).ToList();
			var weekendProfileData = ffbranchSummaryHourlyReportService.CalculateVisitorTrend(weekendProfile, true, true);

			//9. branch statistic
			// Get full stores.
			var storesInfor = ffbranchSummaryDailyReportService.GetStoresRanking(targetVisitorAndSales, compareStartDate, leagueDateTo, true, true);
			var SevenDaysScTrend = storesInfor.Select(s => s.SevenDaysScTrend).ToList();

			// Every list in a SeriesVM is parallel, so position i in each list refers to the same
			// day, branch or hour.
			var seriesViewModelTopMatric = new SeriesVM<double>
			{
				name = "Top Matric Series",
				SalesConversionTotal = targetVisitorAndSalesDaily.SalesConversion,
				LastWeekSalesConversion = targetVisitorAndSalesDaily.LastWeekSalesConversion,
				BestDay = targetVisitorAndSalesDaily.HighestSalesConversionDay,
				BestNumber = targetVisitorAndSalesDaily.HighestSalesConversion,
				OutsideTrafficTotal = 0,
				DiffInSC = targetVisitorAndSalesDaily.SalesConversionDiff,
				DifferencesInOT = targetVisitorAndSalesDaily.OutsideTrafficDiff,
				TurnInRateTotal = targetVisitorAndSalesDaily.TurnInRate,
				DifferencesInTIR = targetVisitorAndSalesDaily.TurnInRateDiff,
				visitorTotal = 0,
				DifferencesInFF = targetVisitorAndSalesDaily.ValueInDiff,
				SalesConversion = targetVisitorAndSalesList.Select(s => s.SalesConversion).ToList(),
				LWSalesConversionList = targetVisitorAndSalesList.Select(s => s.LastWeekSalesConversion).ToList(),
				OutsideTrafficInt = targetVisitorAndSalesList.Select(s => s.OutsideTraffic).ToList(),
				TIR = targetVisitorAndSalesList.Select(s => s.TurnInRate).ToList(),
				ValueInInt = targetVisitorAndSalesList.Select(s => s.ValueIn).ToList(),
			};

			// The two totals are set after construction, replacing the zeros placed in the
			// initializer.
			seriesViewModelTopMatric.OutsideTrafficTotal = targetVisitorAndSalesDaily.OutsideTraffic;
			seriesViewModelTopMatric.visitorTotal = targetVisitorAndSalesDaily.ValueIn;

			// The top and bottom series share one chart, and the top series is at index 0.
			var seriesViewModelTopLeague = new SeriesVM<double>
			{
				name = "Top League Series",
				branchCode = listComSettingLeague.Select(s => s.BranchCode).ToList(),
				branchName = listComSettingLeague.Select(s => s.BranchName).ToList(),
				SalesConversion = listComSettingLeague.Select(s => s.SalesConversion).ToList(),
				DiffInScList = listComSettingLeague.Select(s => s.SalesConversionDiff).ToList(),
			};

			var seriesViewModelBottomLeague = new SeriesVM<double>
			{
				name = "Bottom League Series",
				branchCode = listComSettingLeagueBottom.Select(s => s.BranchCode).ToList(),
				branchName = listComSettingLeagueBottom.Select(s => s.BranchName).ToList(),
				SalesConversion = listComSettingLeagueBottom.Select(s => s.SalesConversion).ToList(),
				DiffInScList = listComSettingLeagueBottom.Select(s => s.SalesConversionDiff).ToList(),
			};

			var seriesViewModelMonthlyTrend = new SeriesVM<double>
			{
				name = "Monthly Trend Series",
				ValueInInt = monthlyTrendData.ThisYear.Select(s => s.ValueIn).ToList(),
				SalesConversion = monthlyTrendData.ThisYear.Select(s => s.SalesConversion).ToList(),
			};

			// The SC table combines the per-day rows from GetTableContent with overall totals
			// taken from the daily metric calculation.
			var seriesViewModelSCContent = new SeriesVM<double>
			{
				name = "SC Table Content",
				ValueInInt = todaySummaryReportSCTable.Select(s => s.ValueIn).ToList(),
				TransactionCountInt = todaySummaryReportSCTable.Select(s => s.TransactionCount).ToList(),
				SalesConversion = todaySummaryReportSCTable.Select(s => s.SalesConversion).ToList(),
				SalesConversionTotal = targetVisitorAndSalesDaily.SalesConversion,
				visitorTotal = targetVisitorAndSalesDaily.ValueIn,
				transactionTotal = targetVisitorAndSalesDaily.TransactionCount,
				dayOfTheWeek = todaySummaryReportSCTable.Select(s => s.DayOfWeek).ToList(),
			};

			var seriesViewModelWeeklyTrend = new SeriesVM<double>
			{
				name = "Weekly Trend Series",
				ValueInInt = weeklyTrendData.ThisYear.Select(s => s.ValueIn).ToList(),
				SalesConversion = weeklyTrendData.ThisYear.Select(s => s.SalesConversion).ToList(),
			};

			var seriesViewModelDailyTrend = new SeriesVM<double>
			{
				name = "Daily Trend Series",
				ValueInInt = weeklyTrendDailyData.ThisYear.Select(s => s.ValueIn).ToList(),
				SalesConversion = weeklyTrendDailyData.ThisYear.Select(s => s.SalesConversion).ToList(),
			};

			var seriesViewModelWeekDayProfile = new SeriesVM<double>
			{
				name = "Weekday Visitor Profile",
				ValueInInt = weekdayProfileData.Select(s => s.ValueIn).ToList(),
				SalesConversion = weekdayProfileData.Select(s => s.SalesConversion).ToList(),
			};

			var seriesViewModelWeekEndProfile = new SeriesVM<double>
			{
				name = "Weekend Visitor Profile",
				ValueInInt = weekendProfileData.Select(s => s.ValueIn).ToList(),
				SalesConversion = weekendProfileData.Select(s => s.SalesConversion).ToList(),
			};

			var seriesViewModelBranchStatistic = new SeriesVM<double>
			{
				name = "Branch Statistics",
				branchCode = storesInfor.Select(s => s.BranchCode).ToList(),
				branchName = storesInfor.Select(s => s.BranchName).ToList(),
				SalesConversion = storesInfor.Select(s => s.SalesConversion).ToList(),
				DiffInScList = storesInfor.Select(s => s.SalesConversionDiff).ToList(),
				TIR = storesInfor.Select(s => s.TurnInRate).ToList(),
				DiffInTIRList = storesInfor.Select(s => s.TurnInRateDiff).ToList(),
				Rank = storesInfor.Select(s => s.Rank).ToList(),
				SevenDayTrend = SevenDaysScTrend.ToList(),
			};

			var chartViewModelTopMatric = new ChartViewModel
			{
				series = { seriesViewModelTopMatric }
			};

			var chartViewModelTopLeague = new ChartViewModel
			{
				series = { seriesViewModelTopLeague, seriesViewModelBottomLeague }
			};

			// Category labels come from the same ThisYear rows as the series values, so labels and
			// points stay aligned.
			var chartViewModelMonthlyTrend = new ChartViewModel
			{
				categories = monthlyTrendData.ThisYear.Select(s => s.Month).ToList(),
				series = { seriesViewModelMonthlyTrend }
			};

			var chartViewModelWeeklyTrend = new ChartViewModel
			{
				categories = weeklyTrendData.ThisYear.Select(s => s.WeekString).ToList(),
				series = { seriesViewModelWeeklyTrend }
			};

			var chartViewModelDailyTrend = new ChartViewModel
			{
				categories = weeklyTrendDailyData.ThisYear.Select(s => s.Date).ToList(),
				series = { seriesViewModelDailyTrend }
			};

			var chartViewModelWeekday = new ChartViewModel
			{
				categories = weekdayProfileData.Select(s => s.Hour).ToList(),
				series = { seriesViewModelWeekDayProfile }
			};

			var chartViewModelWeekend = new ChartViewModel
			{
				categories = weekendProfileData.Select(s => s.Hour).ToList(),
				series = { seriesViewModelWeekEndProfile }
			};

			var chartViewModelBranchStatistic = new ChartViewModel
			{
				series = { seriesViewModelBranchStatistic }
			};

			var chartViewModelSCTable = new ChartViewModel
			{
				series = { seriesViewModelSCContent }
			};

			// The client depends on this order: 0 top metric, 1 league, 2 monthly, 3 weekly, 4
			// daily, 5 weekday, 6 weekend, 7 branch statistics, and 8 the SC table, even though
			// the SC table is computed fourth.
			var chartViewModelList = new List<ChartViewModel> { chartViewModelTopMatric, chartViewModelTopLeague, chartViewModelMonthlyTrend, chartViewModelWeeklyTrend, chartViewModelDailyTrend, chartViewModelWeekday, chartViewModelWeekend, chartViewModelBranchStatistic, chartViewModelSCTable };
			// MVC refuses JSON on GET unless AllowGet is set, and the maximum length lets long
			// branch lists serialize without hitting the default size limit.
			return new JsonResult { Data = chartViewModelList, JsonRequestBehavior = JsonRequestBehavior.AllowGet, MaxJsonLength = int.MaxValue };
		}
	}
}
