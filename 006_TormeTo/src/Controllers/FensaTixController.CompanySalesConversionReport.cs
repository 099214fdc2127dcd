/*
 * Builds the JSON for a company sales conversion dashboard. It gathers till transactions, daily
 * and hourly footfall counts and branch operating hours for the company's branches, optionally
 * narrowed to one region tag, and turns them into twelve chart view models. The single GET action
 * loads data from the last financial year's start onward and hands it to transaction and footfall
 * services. These compute monthly, weekly, daily, month-to-date, year-to-date, hourly and
 * week-comparison trends. The action then walks calendar ranges, looks up each bucket by its label
 * and fills paired series. Conversion is transactions as a percentage of footfall, capped at 100.
 * Operating hours on the two weekend days trim the hourly charts, and the charts are returned in a
 * fixed order.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
	public partial class FensaTixController : Controller
	{
		#region GetCompanySalesConversionReport
		/// <summary>
		/// Both start and end must be in dd/MM/yyyy form, and selectedRegionID left empty keeps
		/// every branch of the company.
		/// </summary>
		[HttpGet]
		public JsonResult GetCompanySalesConversionReport(string start, string end, string selectedRegionID = "")
		{
			// The company found here scopes the branches, the company settings and the branch
			// statistics further down.
			var company = companyService.GetCompany(MyHelper.CompanyCode);
            var chartData = new List<ChartViewModel>();
			var allBranches = ffCompositeService.GetAllBranches2(company, false);
            // Only the empty string skips the region filter; any other value, including
            // whitespace, is treated as a tag to match.
            if (selectedRegionID != "")
            {
                // The tag lookup returns branch ids, and only branches whose ID is among them stay
                // in allBranches.
                var branchesWithinTag = ffCompositeService.GetSiteIDsWithTag(allBranches.Select(s => s.ID).ToList(), selectedRegionID);
                allBranches = allBranches.Where(w => branchesWithinTag.Contains(w.ID)).ToList();
            }
            // branchIds and branchNames come from the same list in the same order, so index j in
            // one matches index j in the other in the branch loops below.
            var branchIds =  allBranches.Select(s => s.ID).ToList();
            var branchNames = allBranches.Select(b => b.BranchName).ToList();
			// camIds holds camera objects, not ids. The join below needs their BranchId and the
			// hourly service takes them whole, while camIds2 carries just the ids for the daily
			// summary query.
			var camIds = ffCameraService.GetCameras(w => branchIds.Contains(w.BranchId)).ToList();
			var camIds2 = camIds.Select(s => s.ID).ToList();

			// Settings can be null, and it is also passed on to the financial-year, trend and
			// statistic calls.
			var settings = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
			var firstDOW = DayOfWeek.Sunday;
            if (settings != null)
            {
                // Only "Sunday", "Saturday" and "Friday" are recognised; any other text, including
                // null, falls through to Monday.
                firstDOW = settings.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : (settings.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : (settings.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday));
            }
            else
            {
                // With no settings row the week starts on Monday, replacing the Sunday default set
                // just above.
                firstDOW = DayOfWeek.Monday;
            }

            //Normal Date
            var startd = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
			// ParseExact gives midnight of each day and throws a FormatException if the text does
			// not match dd/MM/yyyy exactly.
			var endd = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);
			// Despite its name this is the requested end date and serves as the upper bound of the
			// data loads.
			var _thisYearStartDate = endd;
			//Financial Date
			var financialYear = GetFinancialWeekList(startd,settings);
			// Data is loaded from the start of the previous financial year so that weekly, monthly
			// and last-week comparisons have earlier figures to draw on.
			var _lastYearStartDate = financialYear.LastYear.FinancialStartDate;

			
			// The transaction query is passed the day after the end date, while the daily footfall
			// query below gets the end date itself.
			var ffeposFinancialTTransDatas = ffEPosTransactionDataService.GetEPOSTransactionByBranchIds(branchIds, _lastYearStartDate, _thisYearStartDate.AddDays(1));
			var ffListSummaryDaily = ffReportSummaryDailyService.GetCountingLite(camIds2, _lastYearStartDate, _thisYearStartDate).ToList();
			// Transactions are totalled per calendar day across all selected branches. Date is
			// stored as a timestamp in the same form as the summary rows' Date so the two can be
			// matched by equality below.
			var grpbyposdates = ffeposFinancialTTransDatas.GroupBy(e => e.ValueDateTime.Date).Select(
					s => new SummaryDailyVM
					{
                        Date = Utility.ConvertToTimestamp(s.Key),
                        TransactionCount = s.Sum(r => r.TransactionCount),
						SalesAmount = s.Sum(r => r.SalesAmount)
					}).ToList();
			// Every summary row ends up in this list whether or not a sales day matched, so it is
			// simply the joined summary data with sales filled in where available.
			var posThatMatchFFDailycounts = new List<SummaryDailyVM>();
			// The inner join drops summary rows whose camera is not in camIds. Each row is rebuilt
			// with only Date, ValueDateTime, ValueIn, CameraId and BranchId.
			ffListSummaryDaily = ffListSummaryDaily.Join(camIds, cameraId1 => cameraId1.CameraId, cameraId2 => cameraId2.ID, (cameraId1, cameraId2) => new { Data = cameraId1, Camera = cameraId2 }).Select(s => new SummaryDailyVM { Date = s.Data.Date, ValueDateTime = s.Data.ValueDateTime, ValueIn = s.Data.ValueIn, CameraId = s.Data.CameraId, BranchId = s.Camera.BranchId}).ToList();
            // Each camera row of a given date receives the same day-level sales totals. For
            // example, three cameras on one day all carry that day's full transaction count.
            foreach (var cData in ffListSummaryDaily)
			{
				var dailyposdatax = grpbyposdates.Find(e => e.Date == cData.Date);
				if (dailyposdatax != null)
				{
					cData.SalesAmount = dailyposdatax.SalesAmount;
                    cData.TransactionCount = dailyposdatax.TransactionCount;					
                    posThatMatchFFDailycounts.Add(cData);
				}
				else
				{
					// Unmatched rows keep the default SalesAmount and TransactionCount of the rows
					// rebuilt above.
					posThatMatchFFDailycounts.Add(cData);
				}
			}

			//Get Hourly Datas
			var summaryHourlyDatas = ffCameraHourlyValueService.GetCameraHourlyValues(camIds, startd, endd);
			// This is a left outer join on date. An hourly camera row is repeated once for each
			// till row (one hour's totals) of that day, each copy carrying that row's count and amount. A day
			// without transactions yields a single row with zeros.
			var weekDayDatas = summaryHourlyDatas.GroupJoin(ffeposFinancialTTransDatas, pos => pos.ValueDateTime.Date, am => am.ValueDateTime.Date, (pos, am) => new { pos, am = am.ToList() }).SelectMany(g => g.am.DefaultIfEmpty(), (g, c) => new SummaryHourlyVM
			{
				ValueDateTime = g.pos.ValueDateTime,
				Hour = g.pos.Hour,
				ValueIn = g.pos.ValueIn,
				TransactionCount = c == null ? 0 : c.TransactionCount,
				SalesAmount = c == null ? 0 : c.SalesAmount
			}).ToList();
			
			// The full transaction list is copied here before the hourly and daily variants are
			// derived from it.
			var ffepostransTotalDatasHourly = ffeposFinancialTTransDatas.Where(f => f.ValueDateTime.Hour <= 23).ToList();
			var _weekOfThisYearStartDateToday = DateTime.Today;

			//Calcultion Hourly Transaction Datas
			var weekDaysData2 = ffCameraHourlyValueService.GroupWeekDayOrEndData(weekDayDatas, true, 0, firstDOW);
			var weekEndsData2 = ffCameraHourlyValueService.GroupWeekDayOrEndData(weekDayDatas, false, 0, firstDOW);

			var weekDaysData = ffCameraHourlyValueService.GroupWeekdaysHourlyData(weekDaysData2);
			var weekEndsData = ffCameraHourlyValueService.GroupWeekEndHourlyData(weekEndsData2);
            
			// The till data is split into weekday and weekend sets the same way, before the
			// end-date filter below is applied.
			var ffepostransWeekdaysTotalDatasHourly = ffEPosTransactionDataService.GetWeekEndOrDayData(ffepostransTotalDatasHourly, true);
			var ffepostransWeekEndsTotalDatasHourly = ffEPosTransactionDataService.GetWeekEndOrDayData(ffepostransTotalDatasHourly, false);

			//Filteration
			var ffepostransTotalDatasDaily = ffepostransTotalDatasHourly;
			// ffepostransTotalDatasDaily still points to the unfiltered list because Where and
			// ToList build a new list instead of changing the one already referenced. After this
			// line the hourly variable keeps only transactions at or after the end date's
			// midnight.
			ffepostransTotalDatasHourly = ffepostransTotalDatasHourly.Where(w => w.ValueDateTime >= endd).ToList(); 
            
            
            var weekDaysTrans = ffEPosTransactionDataService.GroupHourlyDatabyWeekdays(ffepostransWeekdaysTotalDatasHourly);
			var weekEndsTrans = ffEPosTransactionDataService.GroupHourlyDatabyWeekends(ffepostransWeekEndsTotalDatasHourly);
            
            // Only footfall rows from the requested start onward feed the weekly branch
            // statistics.
            var ffListSummaryDailyTrans = posThatMatchFFDailycounts.Where(w => w.ValueDateTime >= startd).ToList();

			//Transaction
			var monthlyTrendPOS = ffEPosTransactionDataService.CalculateMonthlyTrend(ffeposFinancialTTransDatas, startd, firstDOW, financialYear, settings);
			var weeklyTrendPOS = ffEPosTransactionDataService.CalculateWeeklyTrend(ffeposFinancialTTransDatas, startd, firstDOW, financialYear, settings);
			var dailyTrendPOS = ffEPosTransactionDataService.CalculateOverviewDailyTrend(ffeposFinancialTTransDatas, endd);
			var mtdTrendPOS = ffEPosTransactionDataService.CalculateMTDTrend(ffeposFinancialTTransDatas);
			var ytdTrendPOS = ffEPosTransactionDataService.CalculateYTDTrend(ffeposFinancialTTransDatas);
			var hourlyTrendPOS = ffEPosTransactionDataService.GroupHourlyData(ffepostransTotalDatasHourly);

            //FootFall             
			var monthlyTrend = ffReportSummaryDailyService.CalculateMonthlyTrend(posThatMatchFFDailycounts, startd, firstDOW, financialYear, settings);
			var weeklyTrend = ffReportSummaryDailyService.CalculateWeeklyTrend(posThatMatchFFDailycounts, startd, firstDOW, financialYear, settings);
			var dailyTrend = ffReportSummaryDailyService.CalculateDailyTrend(posThatMatchFFDailycounts, endd);
			var mtdTrend = ffReportSummaryDailyService.CalculateMTDTrend(posThatMatchFFDailycounts);
			var ytdTrend = ffReportSummaryDailyService.CalculateYTDTrend(posThatMatchFFDailycounts);
			var hourlyTrend = ffCameraHourlyValueService.GroupThisWeekHourlyData(weekDayDatas);
            
			// The comparison window runs from seven days before the start date up to the start
			// date, and the current week is taken as the seven days from the start date.
			var _startDailyLastWeekday = (DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture)).AddDays(-7);
			var _endDailyLastWeekday = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);

			// Transactions before the start date's day are dropped; the result feeds the weekly
			// sales-conversion call, which is given the day a week after start.
			var ffepostransDailyTTransDatasForSales = ffepostransTotalDatasDaily.Where(x => x.ValueDateTime.Date >= startd.Date).ToList();
           
            var weekSalesPOS = ffEPosTransactionDataService.SalesConversionWeekly(ffepostransDailyTTransDatasForSales, branchIds, startd.AddDays(7), firstDOW, financialYear);
			// Today's date from the server clock is passed twice here, so these statistics depend
			// on when the request runs as well as on start and end.
			var salesconversion = ffReportSummaryDailyService.StatisticWeekly(ffListSummaryDailyTrans, startd.AddDays(7), _weekOfThisYearStartDateToday, _weekOfThisYearStartDateToday, firstDOW, financialYear, company, allBranches, settings);
			var comparisonWeekPOS = ffEPosTransactionDataService.CompareLastWeekAndThisWeekTrend(ffeposFinancialTTransDatas, _startDailyLastWeekday, _endDailyLastWeekday);
			var comparisonWeekFF = ffReportSummaryDailyService.CompareLastWeekAndThisWeekTrend(posThatMatchFFDailycounts, _startDailyLastWeekday, _endDailyLastWeekday);

            // Operating-hour rows of all selected branches are pooled, so the hour limits below
            // are the earliest opening and latest closing across every branch.
            var allBranchOperatingDays = ffBranchOperatingHourService.GetBranchOperatingHour(b => branchIds.Contains(b.BranchId)).ToList();
            
            // The weekend is taken as the fifth and sixth days after the week start. For example,
            // Monday (1) gives (1+5)%7=6 (Saturday) and (1+6)%7=0 (Sunday). Day is compared
            // against that number.
            var weekend1 = ((int)firstDOW + 5) % 7;
            var weekend2 = ((int)firstDOW + 6) % 7;

            // For example, branches opening at 9 and 10 and closing at 17 and 18 on that day give
            // minofra 9 and maxofra 18.
            var ofra = allBranchOperatingDays.Where(s => s.Day == weekend1).ToList();
            var minofra = ofra.Count() > 0 ? ofra.Min(x => x.StartTime.Hour) : 0;
            var maxofra = ofra.Count() > 0 ? ofra.Max(x => x.EndTime.Hour) : 0;
            // isOpenfri is true when at least one branch has an operating-hour row for weekend1.
            var isOpenfri = ofra.Count > 0 ? true : false;

            var ofrb = allBranchOperatingDays.Where(s => s.Day == weekend2).ToList();
            var minofrb = ofrb.Count() > 0 ? ofrb.Min(x => x.StartTime.Hour) : 0;
            var maxofrb = ofrb.Count() > 0 ? ofrb.Max(x => x.EndTime.Hour) : 0;
            // isCloseSun is true when at least one branch has an operating-hour row for weekend2.
            var isCloseSun = ofrb.Count > 0 ? true : false;

            // Trimming applies only when rows exist and the earliest and latest hours differ. A
            // true value here means the full 24 hours are kept.
            var isOpenweekhourFri = (minofra != maxofra && isOpenfri) ? false : true;
            var isOpenweekhourSun = (minofrb != maxofrb && isCloseSun) ? false : true;

            // Month labels follow the current culture's "MMM" text, and the monthly trends are
            // matched against these strings.
            var monthOfThisYear = new List<string>();			
			var firstOfDateMonthThisYear = new DateTime(startd.Year, 1, 1);
			var lastOfDateMonthThisYear = new DateTime(firstOfDateMonthThisYear.Year, 12, 31);
			// Stepping a month at a time from 1 January while below 31 December yields exactly
			// twelve labels.
			for (var dtLM = firstOfDateMonthThisYear; dtLM < lastOfDateMonthThisYear; dtLM = dtLM.AddMonths(1))
			{   
                monthOfThisYear.Add(dtLM.ToString("MMM"));
            }

            var totalWeekOfLastYear = new List<string>();
			var totalWeekTemplateOfLastYear = new List<string>();
			var totalWeekOfThisYear = new List<string>();
			var totalWeekTemplateOfThisYear = new List<string>();
			
			// Week labels start at the sixth day after the financial start, the last day of the
			// first week, and step by seven. A financial year ending 363 days after its start
			// gives 52 labels.
			var _startWeekOfLastYear = financialYear.LastYear.FinancialStartDate.AddDays(6);
			for (var dt = _startWeekOfLastYear; dt <= financialYear.LastYear.FinancialEndDate; dt = dt.AddDays(7))
			{
				// Each label pairs the calendar year of that day with its week number counted from
				// the financial year's start month and day, and the templates keep just the number
				// for the chart axis.
				var weekCount = Utility.GetWeekCount(dt, financialYear.LastYear.FinancialStartDate.Month, financialYear.LastYear.FinancialStartDate.Day, firstDOW);
				var year = dt.Year;
				totalWeekOfLastYear.Add(year + " " + weekCount);
				totalWeekTemplateOfLastYear.Add(weekCount + "");
			}

			var _startWeekOfThisYear = financialYear.ThisYear.FinancialStartDate.AddDays(6);
			for (var dt = _startWeekOfThisYear; dt <= financialYear.ThisYear.FinancialEndDate; dt = dt.AddDays(7))
			{
				var weekCount = Utility.GetWeekCount(dt, financialYear.ThisYear.FinancialStartDate.Month, financialYear.ThisYear.FinancialStartDate.Day, firstDOW);
				var year = dt.Year;
				totalWeekOfThisYear.Add(year + " " + weekCount);
				totalWeekTemplateOfThisYear.Add(weekCount + "");
			}

            // Daily labels cover the month ending on the end date, from the day after the same
            // date last month through the end date inclusive, the same range the daily series loop
            // walks below.
            var calendarMonthLayoutDays = new List<string>();
            
            for (var dt = (endd.AddMonths(-1)).AddDays(1); dt < endd.AddDays(1); dt = dt.AddDays(1))
            {
            	calendarMonthLayoutDays.Add(dt.ToString("ddd dd/MM"));
            }

            var calendarHourCategory = new List<string>();
            var calendarFFDailyHourCategory = new List<string>();
            var ffDailyHourCategory = new List<string>();
            var _count123 = 0;
            // One label per hour from midnight of the start date to the last hour of the end date
            // goes into calendarHourCategory, matching the series18 loop further down.
            for (var _date = (startd); _date < endd.AddDays(1); _date = _date.AddHours(1))
            {
                calendarHourCategory.Add(_date.ToString("H:00 (ddd)"));
                // Only the first 24 iterations feed the two weekday and weekend hour lists.
                // Because start is midnight, those are hours 0 to 23.
                if (_count123 < 24)
                {
                    if (isOpenweekhourFri)
                    {
                        calendarFFDailyHourCategory.Add(_date.ToString("H:00"));
                    }
                    else
                    {
                        // When trimming applies, only hours from the earliest opening through the
                        // latest closing hour are labelled, the same range kept by the series
                        // trimming below.
                        if (_date.Hour >= minofra && _date.Hour <= maxofra)
                        {
                            calendarFFDailyHourCategory.Add(_date.ToString("H:00"));
                        }
                    }
                    if (isOpenweekhourSun)
                    {
                        ffDailyHourCategory.Add(_date.ToString("H:00"));
                    }
                    else
                    {
                        if (_date.Hour >= minofrb && _date.Hour <= maxofrb)
                        {
                            ffDailyHourCategory.Add(_date.ToString("H:00"));
                        }
                    }
                    _count123++;
                }
            }

            // Each series carries a display name, a chart type and a data list filled by the loops
            // below; some also accumulate total or count.
            var series1 = new SeriesVM<int>
			{
				name = "This Year Monthly Transaction Count",
				type = ChartType.LINE,
				data = new List<int>()
			};

			var series2 = new SeriesVM<int>
			{
				name = "This Year Monthly Footfall",
				type = ChartType.COLUMN,
				data = new List<int>()
			};

			var series3 = new SeriesVM<int>
			{
				name = "This Year Weekly Transaction Count",
				type = ChartType.LINE,
				data = new List<int>()
			};

			var series4 = new SeriesVM<int>
			{
				name = "This Year Weekly Footfall",
				type = ChartType.COLUMN,
				data = new List<int>()
			};

			var series5 = new SeriesVM<int>
			{
				name = "This Year Daily Transaction Count",
				type = ChartType.LINE,
				data = new List<int>()
			};

			var series6 = new SeriesVM<int>
			{
				name = "This Year Daily Footfall",
				type = ChartType.COLUMN,
				data = new List<int>()
			};

			var series7 = new SeriesVM<double>
			{
				name = "This Week Daily Footfall",
				type = ChartType.LINE,
				data = new List<double>(),
				total = 0
			};

			var series8 = new SeriesVM<double>
			{
				name = "This Week Daily Sales Volume",
				type = ChartType.COLUMN,
				data = new List<double>(),
				total = 0
			};

			var series9 = new SeriesVM<double>
			{
				name = "This Week Daily Sales Volume",
				type = ChartType.COLUMN,
				data = new List<double>(),
				total = 0
			};

			var series10 = new SeriesVM<double>
			{
				name = "This Week Daily Footfall",
				type = ChartType.LINE,
				data = new List<double>()
			};

			var series11 = new SeriesVM<double>
			{
				name = "This Week Daily Sales Volume",
				type = ChartType.COLUMN,
				data = new List<double>()
			};

			var series12 = new SeriesVM<double>
			{
				name = "This Week Daily Footfall",
				type = ChartType.LINE,
				data = new List<double>()
			};

			var series13 = new SeriesVM<double>
			{
				name = "This Week Daily Sales Volume",
				type = ChartType.COLUMN,
				data = new List<double>()
			};

			var series14 = new SeriesVM<double>
			{
				name = "This Week Daily Sales Conversion",
				type = ChartType.LINE,
				data = new List<double>(),
				total = 0,
				count = 0
			};

			var series15 = new SeriesVM<double>
			{
				name = "This Week Daily Sales Conversion",
				type = ChartType.COLUMN,
				data = new List<double>(),
				total = 0,
				count = 0
			};

			// This series is given no name or type, and only its total is set further down.
			var series16 = new SeriesVM<double>
			{
				data = new List<double>(),
				total = 0
			};

			var series17 = new SeriesVM<double>
			{
				name = "This Week Hourly Footfall",
				type = ChartType.LINE,
				data = new List<double>()
			};

			var series18 = new SeriesVM<double>
			{
				name = "This Week Hourly Sales Volume",
				type = ChartType.COLUMN,
				data = new List<double>()
			};

			var series19 = new SeriesVM<int>()
			{
				name = "This Week Transaction Count Branches",
				type = ChartType.COLUMN,
				data = new List<int>()
			};

			var branchConversionSeries = new SeriesVM<double>
			{
				name = "This Week Sales Conversion Branches",
				type = ChartType.COLUMN,
				data = new List<double>(),
				branchName = new List<string>(),
				branchId = new List<long>()
			};
			
			var branchSalesAmountSeries = new SeriesVM<double>
			{
				name = "This Week Sales Amount Branches",
				type = ChartType.COLUMN,
				data = new List<double>()
			};

			var series20 = new SeriesVM<double>
			{
				name = "This Week Daily Sales Conversion Branches",
				type = ChartType.COLUMN,
				data = new List<double>()
			};

			var branchConversionChangeSeries = new SeriesVM<double>
			{
				name = "This Week Sales Conversion Changes Branches",
				type = ChartType.COLUMN,
				data = new List<double>()
			};

			var series222 = new SeriesVM<double>
			{
				name = "This Weekday Hourly Sales Volume",
				type = ChartType.COLUMN,
				data = new List<double>(),
                isDayOff = false
            };

			var series20xx = new SeriesVM<double>
			{
				name = "This Weekday Hourly Footfall",
				type = ChartType.LINE,
				data = new List<double>(),
                isDayOff = false
            };

            var series223 = new SeriesVM<double>
            {
                name = "This Weekrnf Hourly Sales Volume",
                type = ChartType.COLUMN,
                data = new List<double>(),
                isDayOff = false
            };

            var series224 = new SeriesVM<double>
            {
                name = "This Weekend Hourly Footfall",
                type = ChartType.LINE,
                data = new List<double>(),
                isDayOff = false
            };

            // A month with no trend entry contributes 0, so both series always hold twelve values
            // aligned with the month labels.
            foreach (var month in monthOfThisYear)
			{
				var thisYearDataForSalesByMonth = monthlyTrendPOS.ThisYear.Find(s => s.Month == month);
				var thisYearDataByMonth = monthlyTrend.ThisYear.Find(s => s.Month == month);
				var valueIn = thisYearDataByMonth == null ? 0 : thisYearDataByMonth.ValueIn;
				var transCount = thisYearDataForSalesByMonth == null ? 0 : thisYearDataForSalesByMonth.TransactionCount;

				series1.data.Add(transCount);
				series2.data.Add(valueIn);
			}

			// Weekly values are matched on the full "year week" label of the current financial
			// year; weeks without data add 0.
			for (var k2 = 1; k2 <= totalWeekOfThisYear.Count; k2++)
			{
				var templatex = totalWeekOfThisYear[k2 - 1].ToString();
				var thisYearDataForSalesByWeek = weeklyTrendPOS.ThisYear.Find(s => s.WeekString == templatex);
				var thisYearDataForTransByWeek = weeklyTrend.ThisYear.Find(s => s.WeekString == templatex);
				var valueInWeek = thisYearDataForTransByWeek == null ? 0 : thisYearDataForTransByWeek.ValueIn;
				var transCountWeek = thisYearDataForSalesByWeek == null ? 0 : thisYearDataForSalesByWeek.TransactionCount;

				series3.data.Add(transCountWeek);
				series4.data.Add(valueInWeek);
			}
			
			// Lookups use "dd MMM", while the axis labels use "ddd dd/MM", so the two series line
			// up with calendarMonthLayoutDays by position only.
			for (var d = ((endd.AddMonths(-1)).AddDays(1)); d < (endd.AddDays(1)); d = d.AddDays(1))
			{
				var thisYearDataForSalesByDaily = dailyTrendPOS.ThisYear.Find(s => s.Date == d.ToString("dd MMM"));
				var thisYearDataForTransByDaily = dailyTrend.ThisYear.Find(s => s.Date == d.ToString("dd MMM"));
				var valueInDaily = thisYearDataForTransByDaily == null ? 0 : thisYearDataForTransByDaily.ValueIn;
				var transCountDaily = thisYearDataForSalesByDaily == null ? 0 : thisYearDataForSalesByDaily.TransactionCount;

				series5.data.Add(transCountDaily);
				series6.data.Add(valueInDaily);
			}

			//FooterHome
			var _totalThisWeekSalesTransConversion = 0.0;
			// Seven days from the start date form the current week, and each day adds footfall,
			// transactions and that day's conversion.
			for (var d = _endDailyLastWeekday; d < _endDailyLastWeekday.AddDays(7); d = d.AddDays(1))
			{
				var thisWeekDataSales = comparisonWeekPOS.ThisWeek.Find(f => f.Date == d.ToString("dd MMM"));
				var thisWeekDataFF = comparisonWeekFF.ThisWeek.Find(f => f.Date == d.ToString("dd MMM"));
				var vin = thisWeekDataFF == null ? 0 : thisWeekDataFF.ValueIn;
				var transcount = thisWeekDataSales == null ? 0 : thisWeekDataSales.TransactionCount;
                
				series7.data.Add(vin);
				series8.data.Add(transcount);
				series7.total = series7.total + vin;
				series8.total = series8.total + transcount;
				// The variable holds only the current day's value. For example, 45 transactions
				// against 300 visitors give 15. With zero visitors and some transactions the
				// division yields infinity, which the cap on the next line turns into 100.
				_totalThisWeekSalesTransConversion = transcount != 0 ? ((Convert.ToDouble(transcount) / Convert.ToDouble(vin)) * 100) : 0;
				_totalThisWeekSalesTransConversion = _totalThisWeekSalesTransConversion >= 100 ? 100 : _totalThisWeekSalesTransConversion;
				series9.data.Add(_totalThisWeekSalesTransConversion);
			}
			// The weekly figure uses the summed totals rather than an average of the daily
			// percentages; for instance, 210 transactions over 1,400 visitors give 15.
			series9.total = series7.total != 0 ? ((series8.total) * 100 / (series7.total)) : 0;
			series9.total = series9.total >= 100 ? 100 : series9.total;
            
			var firstFramePOS = 0.0;
			var secondFramePOS = 0.0;
			for (var d = _endDailyLastWeekday; d < _endDailyLastWeekday.AddDays(7); d = d.AddDays(1))
			{
				// Each day of the current week is paired with the same weekday seven days earlier,
				// looked up in the comparison's LastWeek list.
				var lastWeekSameDay = d.AddDays(-7);
				var lastWeekDataSales = comparisonWeekPOS.LastWeek.Find(f => f.Date == lastWeekSameDay.ToString("dd MMM"));
				var lastWeekDataFF = comparisonWeekFF.LastWeek.Find(f => f.Date == lastWeekSameDay.ToString("dd MMM"));
				var tsLast = lastWeekDataSales == null ? 0 : lastWeekDataSales.TransactionCount;
				var tsThis = lastWeekDataFF == null ? 0 : lastWeekDataFF.ValueIn;
				// firstFramePOS sums last week's transactions and secondFramePOS sums last week's
				// footfall, feeding the weekly total after the loop.
				firstFramePOS = firstFramePOS + tsLast;
				secondFramePOS = secondFramePOS + tsThis;
				// A day with zero footfall or zero transactions adds 0 to the data and is left out
				// of count. A day where transactions reach footfall records 100.
				if (tsThis == 0 || tsLast == 0)
				{
					series14.data.Add(0);
				}
				else
				{
					series14.count++;
					if (tsLast >= tsThis)
					{
						series14.data.Add(100);
						series14.total += 100;
					}
					else
					{
						var _conv = tsThis != 0 ? (tsLast * 100d) / tsThis : 0;
						series14.data.Add(_conv);
						series14.total += _conv;
					}
				}

				var thisWeekDataSales = comparisonWeekPOS.ThisWeek.Find(f => f.Date == d.ToString("dd MMM"));
				var thisWeekDataFF = comparisonWeekFF.ThisWeek.Find(f => f.Date == d.ToString("dd MMM"));
				var vinThis = thisWeekDataFF == null ? 0 : thisWeekDataFF.ValueIn;
				var tsThisx = thisWeekDataSales == null ? 0 : thisWeekDataSales.TransactionCount;
				// The current week gets the same per-day treatment into series15, with count
				// tracking only days that have both figures.
				if (vinThis == 0 || tsThisx == 0)
				{
					series15.data.Add(0);
				}
				else
				{
					series15.count++;
					if (tsThisx >= vinThis)
					{
						series15.data.Add(100);
						series15.total += 100;
					}
					else
					{
						var _convx = vinThis != 0 ? (tsThisx * 100d) / vinThis : 0;
						series15.data.Add(_convx);
						series15.total += _convx;
					}
				}
			}
            
            // This replaces the daily sum built in the loop with last week's overall conversion:
            // 100 when transactions exceed footfall, 0 when either total is zero, otherwise the
            // ratio rounded to two places.
            series14.total = firstFramePOS > secondFramePOS ? 100 : (secondFramePOS == 0.0 ? 0.0 : (firstFramePOS == 0.0 ? 0 : Math.Round((firstFramePOS * 100) / secondFramePOS, 2)));
			series15.total = Math.Round(series9.total, 2);
			// This is the relative change in conversion from last week to this week. For example,
			// 20 last week and 25 this week give (25 - 20) * 100 / 20 = 25; a zero last-week
			// figure gives 0.
			series16.total = series14.total != 0 ? (series15.total - series14.total) * 100 / series14.total : 0;
            
			// Month-to-date runs from the first of the start month up to, but not including, the
			// server's current date, independent of the end date.
			var _startDaily = new DateTime(startd.Year, startd.Month, 1);
			for (var d = _startDaily; d < _weekOfThisYearStartDateToday; d = d.AddDays(1))
			{
				var thisYearDataForSalesByDaily = mtdTrendPOS.ThisYear.Find(s => s.Date == d.ToString("dd MMM"));
				var thisYearDataForTransByDaily = mtdTrend.ThisYear.Find(s => s.Date == d.ToString("dd MMM"));
				var valueInDaily = thisYearDataForTransByDaily == null ? 0 : thisYearDataForTransByDaily.ValueIn;
				var transCountDaily = thisYearDataForSalesByDaily == null ? 0 : thisYearDataForSalesByDaily.TransactionCount;
                
				series10.data.Add(valueInDaily);
				series11.data.Add(transCountDaily);
			}

			// Year-to-date starts on 1 January of the start date's year and also stops before
			// today.
			var _startDaily2 = new DateTime(startd.Year, 1, 1);
			for (var d = _startDaily2; d < _weekOfThisYearStartDateToday; d = d.AddDays(1))
			{
				var thisYearDataForSalesByDaily = ytdTrendPOS.ThisYear.Find(s => s.Date == d.ToString("dd MMM"));
				var thisYearDataForTransByDaily = ytdTrend.ThisYear.Find(s => s.Date == d.ToString("dd MMM"));
				var valueInDaily = thisYearDataForTransByDaily == null ? 0 : thisYearDataForTransByDaily.ValueIn;
				var transCountDaily = thisYearDataForSalesByDaily == null ? 0 : thisYearDataForSalesByDaily.TransactionCount;
                
				series12.data.Add(valueInDaily);
				
				series13.data.Add(transCountDaily);
			}

			//HourlyHome
			for (var i = (startd); i < (endd.AddDays(1)); i = i.AddHours(1))
			{
				// The key is only the two-digit hour, so every day in the range reuses the same
				// trend entry for a given hour.
				var thisYearDataForSalesByDaily = hourlyTrendPOS.ThisYear.Find(s => s.Hour == i.ToString("HH"));
				var transCountDaily = thisYearDataForSalesByDaily == null ? 0 : thisYearDataForSalesByDaily.TransactionCount;
				
				series18.data.Add(transCountDaily);
			}


            //start
			//hourlyPeakday
			var groupweekHourly = Enumerable.Range(0, 24).Select(h => weekDaysData.ThisYear.Where(x => x.Date.Hour == h)).Select(x => new { valueIn = x.Sum(y => y.ValueIn / x.Count()), hasCount = x.Count() });
			var groupweekendHourly = Enumerable.Range(0, 24).Select(h => weekEndsData.ThisYear.Where(x => x.Date.Hour == h)).Select(x => new { valueIn = x.Sum(y => y.ValueIn / x.Count()), hasCount = x.Count() });
			
			foreach (var item in groupweekHourly)
			{
				// Hours with no rows yield 0 instead of dividing by a zero count.
				var _cal27 = item.hasCount == 0? 0 : item.valueIn / item.hasCount;
                series20xx.data.Add(_cal27);
			}

			foreach (var item in groupweekendHourly) 
			{
				var _cal25 = item.hasCount == 0 ? 0 : item.valueIn / item.hasCount;
                series224.data.Add(_cal25);
			}

			//hourlyBranch
			var groupweekHourlySales = Enumerable.Range(0, 24).Select(h => weekDaysTrans.ThisYear.Where(x => x.Date.Hour == h)).Select(x => new { ttransCount = x.Sum(y => y.TransactionCount / x.Count()), hasCount = x.Count() });
			var groupweekendHourlySales = Enumerable.Range(0, 24).Select(h => weekEndsTrans.ThisYear.Where(x => x.Date.Hour == h)).Select(x => new { ttransCount = x.Sum(y => y.TransactionCount / x.Count()), hasCount = x.Count() });

			foreach (var item in groupweekHourlySales)
			{
				var _cal28 = item.hasCount == 0 ? 0 : item.ttransCount / item.hasCount;
				series222.data.Add(_cal28);
			}

			foreach (var item in groupweekendHourlySales)
			{
				var _cal26 = item.hasCount == 0 ? 0 : item.ttransCount / item.hasCount;
				series223.data.Add(_cal26);
			}
            
            // GroupBy only creates groups for hours that occur, ordered by their first appearance,
            // so this series can have fewer than 24 values.
            var _hbar = hourlyTrend.ThisYear.GroupBy(x => x.Date.Hour).Select(x => new { valueIn = x.Sum(y => y.ValueIn) });
			foreach (var item in _hbar)
			{
				series17.data.Add(item.valueIn);
			}
			//end
			
            if (isOpenweekhourFri != true)
            {
                // This expects exactly one value per hour, 0 to 23, indexed by hour, as the groups
                // above give. Out-of-hours slots are marked -1 and then removed, so any
                // genuine value of -1 would be removed too. The sales and footfall lists must be
                // trimmed identically to stay aligned with calendarFFDailyHourCategory.
                for (var u = 0; u < 24; u++)
                {
                    if (u < minofra || u > maxofra)
                    {
                        series20xx.data[u] = -1;
                        series222.data[u] = -1;
                    }
                }

                series20xx.data.RemoveAll(x => x == -1);
                series222.data.RemoveAll(x => x == -1);
            }

            // Weekend lists are trimmed against the weekend2 hours so they stay aligned with
            // ffDailyHourCategory.
            if (isOpenweekhourSun != true)
            {
                for (var j = 0; j < 24; j++) //Weekend
                {
                    if (j < minofrb || j > maxofrb)
                    {
                        series224.data[j] = -1;
                        series223.data[j] = -1;
                    }
                }
                series224.data.RemoveAll(x => x == -1);
                series223.data.RemoveAll(x => x == -1);
            }

            // A day with no operating-hour row for any branch is flagged as a day off on both of
            // its hourly series.
            series20xx.isDayOff = !isOpenfri;
            series222.isDayOff = !isOpenfri;

            series224.isDayOff = !isCloseSun;
            series223.isDayOff = !isCloseSun;
            
            //Branches
			var noOfAvgBranchCal = 0;
			var noOfAvgBranchCal2 = 0;
			var conversionChangeCal = 0.0;
			for (var j = 0; j < branchIds.Count; j++)
			{
				var frame1 = 0.0;
				var frame2 = 0.0;
				var firstFrame = 0;
				var secondFrame = 0;
				var firstFramePOSBranch = 0.0;
				var firstCount = 0;
				var secondCount = 0;
				// Days run from start through end inclusive, and each day adds its transactions,
				// sales amount and footfall into the running totals.
				for (var d = startd; d <= endd; d = d.AddDays(1))
				{
					var lastWeekDataFFShopBranchSum = salesconversion.LastWeekDailyBranches.Find(s => s.Date == d.ToString("dd MMM"));
					var thisWeekDataFFShopBranchSum = salesconversion.ThisWeekDailyBranches.Find(s => s.Date == d.ToString("dd MMM"));
					var ffepostransDailyTTransDatasForSalesBranchSum = weekSalesPOS.LastWeekDaily.Find(s => s.Date == d.ToString("dd MMM"));
					var thisWeekDataBranchPOS = weekSalesPOS.ThisWeekDaily.Find(s => s.Date == d.ToString("dd MMM"));
                    
					var valueDSlastBr = lastWeekDataFFShopBranchSum == null ? 0 : lastWeekDataFFShopBranchSum.ValueIn;
					var valueDSthisBr = thisWeekDataFFShopBranchSum == null ? 0 : thisWeekDataFFShopBranchSum.ValueIn;
					var valueDLSLastTtansbr = ffepostransDailyTTransDatasForSalesBranchSum == null ? 0 : ffepostransDailyTTransDatasForSalesBranchSum.TransactionCount;
					var valueDLSThisTtansbr = thisWeekDataBranchPOS == null ? 0 : thisWeekDataBranchPOS.TransactionCount;
					var valueDLSThisTtansbrx = thisWeekDataBranchPOS == null ? 0 : ((double)(thisWeekDataBranchPOS.SalesAmount));
					
					firstFrame = firstFrame + valueDLSThisTtansbr;
					secondFrame = secondFrame + valueDLSLastTtansbr;
					firstFramePOSBranch = firstFramePOSBranch + valueDLSThisTtansbrx;
					firstCount = firstCount + valueDSthisBr;
					secondCount = secondCount + valueDSlastBr;
					
					if (valueDSthisBr != 0 && valueDLSThisTtansbr != 0)
					{
						noOfAvgBranchCal++;
					}
					if (valueDSlastBr != 0 && valueDLSLastTtansbr != 0)
					{
						noOfAvgBranchCal2++;
					}
				}
                
                // Branch ids, names and the per-branch data lists are appended in the same order,
                // so a client can match them by index.
                branchConversionSeries.branchId.Add(branchIds[j]);
				branchConversionSeries.branchName.Add(branchNames[j]);
				
				series19.data.Add(firstFrame);
				branchSalesAmountSeries.data.Add(firstFramePOSBranch);
				
				if (noOfAvgBranchCal != 0)
				{
					// Conversion here is 100 when transactions exceed footfall and 0 when either
					// is zero. Otherwise it is the ratio: 120 transactions over 800 visitors give
					// 15.
					frame1 = firstFrame > firstCount ? 100 : (firstFrame == 0 ? 0 : (firstCount == 0 ? 0 : ((Convert.ToDouble(firstFrame) * 100) / Convert.ToDouble(firstCount))));
					frame1 = Math.Round(frame1, 2);
					branchConversionSeries.data.Add(frame1);
				}
				else
				{
					branchConversionSeries.data.Add(0);
				}
				
				// The change series is built from the rounded conversions of the current and
				// previous periods.
				if (noOfAvgBranchCal2 != 0)
				{
                    frame1 = firstFrame > firstCount ? 100 : (firstFrame == 0 ? 0 : (firstCount == 0 ? 0 : ((Convert.ToDouble(firstFrame) * 100) / Convert.ToDouble(firstCount))));
                    frame2 = secondFrame > secondCount ? 100 : (secondFrame == 0 ? 0 : (secondCount == 0 ? 0 : ((Convert.ToDouble(secondFrame) * 100) / Convert.ToDouble(secondCount))));
					frame1 = Math.Round(frame1, 2);
					frame2 = Math.Round(frame2, 2);
					// The change is relative to the previous conversion. For example, 15 now
					// against 12 before gives (15 - 12) * 100 / 12 = 25.
					conversionChangeCal = (frame1 - frame2);
                    conversionChangeCal = (conversionChangeCal * 100) / frame2;
					branchConversionChangeSeries.data.Add(conversionChangeCal);
				}
				else
                {
					branchConversionChangeSeries.data.Add(0);
				}
				
				noOfAvgBranchCal = 0;
				noOfAvgBranchCal2 = 0;
				conversionChangeCal = 0.0;
			}

			// series20 gets one value per branch per day, so its length is the branch count times
			// the number of days in the range.
			for (var j = 0; j < branchIds.Count; j++)
			{
				for (var d = startd; d <= endd; d = d.AddDays(1))
				{
					var thisWeekDataFFbr = salesconversion.ThisWeekDailyBranches.Find(s => s.Date == d.ToString("dd MMM"));
					var thisWeekDataPOSbr = weekSalesPOS.ThisWeekDaily.Find(s => s.Date == d.ToString("dd MMM"));
					var thisWeekDataFFbrval = thisWeekDataFFbr == null ? 0 : thisWeekDataFFbr.ValueIn;
					var thisWeekDataPOSbrval = thisWeekDataPOSbr == null ? 0 : thisWeekDataPOSbr.TransactionCount;
					if (thisWeekDataFFbrval != 0 && thisWeekDataPOSbrval != 0)
					{
                        // Like the other daily conversions, a day whose transactions reach
                        // footfall records 100.
                        if (thisWeekDataPOSbrval >= thisWeekDataFFbrval)
                        {
                            series20.data.Add(100);
                        }
                        else
                        {
                            series20.data.Add((thisWeekDataPOSbrval * 100d) / thisWeekDataFFbrval);
                        }
					}
					else {
						series20.data.Add(0);
					}
				}
			}

			var monthlyChart = new ChartViewModel
			{
				categories = monthOfThisYear,
				series = new List<SeriesVM>() { series2, series1 }
			};
			// The weekly axis uses the week numbers of whichever financial year has more weeks,
			// and a tie picks last year's.
			var wsd = totalWeekOfLastYear.Count > totalWeekOfThisYear.Count ? 0 : (totalWeekOfThisYear.Count > totalWeekOfLastYear.Count ? 1 : 0);
			var weeklyChart = new ChartViewModel
			{
				categories = (wsd == 0 ? totalWeekTemplateOfLastYear : totalWeekTemplateOfThisYear),
				series = new List<SeriesVM>() 
				{ series4, series3 }
			};
			var dailyChart = new ChartViewModel
			{
				categories = calendarMonthLayoutDays,
				series = new List<SeriesVM>() { series6, series5 }
			};
			var thisWeekChart = new ChartViewModel
			{
				series = new List<SeriesVM>() { series7, series8, series9}
			};
			var monthToDateChart = new ChartViewModel
			{
				series = new List<SeriesVM>() { series10, series11 }
			};
			var yearToDateChart = new ChartViewModel
			{
				series = new List<SeriesVM>() { series12, series13 }
			};
			var weekConversionChart = new ChartViewModel
			{
				series = new List<SeriesVM>() { series14, series15, series16 }
			};
			var hourlyChart = new ChartViewModel()
			{
				categories = calendarHourCategory,
				series = new List<SeriesVM>() { series17, series18 }
			};
			// branchConversionSeries is the same object in this chart and the next, so both charts
			// serialise identical data.
			var branchChart = new ChartViewModel()
			{
                series = new List<SeriesVM>() { branchConversionSeries, branchConversionChangeSeries, series19, branchSalesAmountSeries, series20 }
			};
			var branchConversionChart = new ChartViewModel()
			{
				series = new List<SeriesVM>() { branchConversionSeries }
			};
			
			var weekdayHourlyChart = new ChartViewModel
			{
				categories = calendarFFDailyHourCategory,
				series = new List<SeriesVM>() { series20xx, series222 }
			};

			var weekendHourlyChart = new ChartViewModel
			{
				categories = ffDailyHourCategory,
				series = new List<SeriesVM>() { series224, series223 }
			};

			// The order of the adds fixes each chart's index in the returned JSON array.
			chartData.Add(monthlyChart);
			chartData.Add(weeklyChart);
			chartData.Add(dailyChart);
			chartData.Add(thisWeekChart);
			chartData.Add(monthToDateChart);
			chartData.Add(yearToDateChart);
			chartData.Add(weekConversionChart);
			chartData.Add(hourlyChart);
			chartData.Add(weekdayHourlyChart);
			chartData.Add(weekendHourlyChart);
			chartData.Add(branchChart);
			chartData.Add(branchConversionChart);
			// AllowGet is required because an MVC JsonResult refuses GET requests by default.
			return new JsonResult { Data = chartData, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
		}
		#endregion
    }
}
