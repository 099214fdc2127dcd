/*
 * Builds a store sales-conversion dashboard for one GET request and returns it as JSON, either as
 * the number 0 or as an array of ten chart models. It reads the company setting to choose the
 * first day of the week, parses the requested date range, and pulls branch summary and hourly
 * report data from the composite service. Those rows go to the daily and hourly report services,
 * which compute monthly, weekly and daily trends, weekday and weekend visitor profiles, league
 * statistics and week-over-week differences. The selected week and the same days one week earlier
 * are then sliced out of the daily trend, turned into series, wrapped into charts and added to the
 * result in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.ViewModel;


namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Both start and end must be in dd/MM/yyyy form, or ParseExact throws a FormatException.
        /// The selectedRegion and branchId values go unchanged to the hourly and trend queries.
        /// Setting twoYearsWorth widens the summary fetch back to last financial year's start.
        /// </summary>
        [HttpGet]
        public ActionResult GetStoreSalesConversionReport2(string start, string end, string selectedRegion = "", long branchId = 0, bool twoYearsWorth = false)
        {
            // The order of the Add calls near the end fixes each chart's index in the returned
            // array.
            var rt = new List<ChartViewModel>();
            //Step 1 : get company setting
            var company = companyService.GetCompany(TormeTo.Helper.MyHelper.CompanyCode);
            // The setting may be null, and every read of it below is guarded or passed on to
            // services that receive the null.
            var setting = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
            #region create financial year list
            int categoriesMin = 15;
            int categoriesMax = 30;
            string[] financialMonthArray = {"1"
                        ,"1"};
            if (setting != null)
            {
                // A stored 0 counts as unset, so a setting of 0 falls back to 15 and 30 minutes.
                categoriesMin = setting.DwellTimeCategoriesMin != 0 ? setting.DwellTimeCategoriesMin : 15; // default:15 min
                categoriesMax = setting.DwellTimeCategoriesMax != 0 ? setting.DwellTimeCategoriesMax : 30; // default:30 min 

                if (setting.FinancialWeekDate != null)
                {
                    financialMonthArray = new string[] { setting.FinancialWeekDate };
                } 
                // The comparison is exact and case-sensitive. Only "Sunday" and "Saturday" map to
                // those days, and any other value, including null or "sunday", gives Monday.
                firstDayOfWeek = setting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday :
                                 setting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
            }
            else
            {
                // With no setting at all the week starts on Monday, not on the Sunday set as the
                // initial value.
                firstDayOfWeek = DayOfWeek.Monday;
            }
            #endregion


            #region Statistic_Core_By_Branch
            //Step 1 : get start date and end date
            var startDate = DateTime.ParseExact(start, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // Both dates are at midnight, so the end timestamp marks the start of the end day.
            // Later filters compare daily row timestamps against it inclusively.
            var endDate = DateTime.ParseExact(end, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);


            //Get the finanical start and endDate
            DateTime FinancialYearStart = new DateTime(startDate.Year, 1, 1);
            DateTime FinancialYearEnd = new DateTime(startDate.Year, 12, 31);
            DateTime LastYearFinancialYearStart = new DateTime(startDate.Year-1, 1, 1);
            DateTime LastYearFinancialYearEnd = new DateTime(startDate.Year-1, 12, 31);
            long startTimestamp = Utility.ConvertToTimestamp(startDate);
            long endTimestamp = Utility.ConvertToTimestamp(endDate);
            // The comparison window is the same range moved back seven days. For example,
            // 08/01/2024–14/01/2024 gives 01/01/2024–07/01/2024.
            long lastWeekStartTimestamp = Utility.ConvertToTimestamp(startDate.AddDays(-7));
            long lastWeekEndTimestamp = Utility.ConvertToTimestamp(endDate.AddDays(-7));
            var currentEndDate = endDate;
            var currentStartYear = startDate.Year;
            // Supplies the ThisYear and LastYear financial start and end dates used for the
            // summary fetch and the week categories.
            FinancialYearVM financialYear = GetFinancialWeekList(startDate, setting);
            DateTime financialNextYearStartDate, financialNextYearEndDate;

            // With twoYearsWorth the summary covers last year's financial start through this
            // year's financial end. Otherwise it covers only this financial year.
            if (twoYearsWorth)
            {
                financialNextYearStartDate = financialYear.LastYear.FinancialStartDate;
            }
            else
            {
                financialNextYearStartDate = financialYear.ThisYear.FinancialStartDate;
            }
            financialNextYearEndDate = financialYear.ThisYear.FinancialEndDate;

            // Rows are sorted by Date before the monthly, weekly and daily trend calculators
            // receive them.
            var branchSummaryReportDataNextYear = ffCompositeService.GetBranchSummaryReport(financialNextYearStartDate,financialNextYearEndDate, selectedRegion, branchId, false,true).OrderBy(o=>o.Date).ToList();
            // Hourly data covers only the requested range, sorted by ValueDateTime, and is split
            // below by its IsWeekend flag.
            var branchHourlyReportData = ffCompositeService.GetBranchHourlyReport(startDate, endDate, selectedRegion, branchId, firstDayOfWeek, true).OrderBy(o=>o.ValueDateTime).ToList();
            var monthlyTrend = ffbranchSummaryDailyReportService.CalculateMonthlyTrend(branchSummaryReportDataNextYear, startDate, firstDayOfWeek, financialYear, setting);
            var weeklyTrend = ffbranchSummaryDailyReportService.CalculateWeeklyTrend(branchSummaryReportDataNextYear, startDate, firstDayOfWeek, financialYear);
            var dailyTrend = ffbranchSummaryDailyReportService.CalculateDailyTrend(branchSummaryReportDataNextYear, endDate);
            var branchHourlyReportWeekEndData = branchHourlyReportData.Where(w => w.IsWeekend).ToList();
            // The weekend and weekday hours are each reduced to their own profile, which fills the
            // two visitor-profile series.
            var visitorProfileWeekend = ffbranchSummaryHourlyReportService.CalculateOverallTrend(branchHourlyReportWeekEndData, true);
            var branchHourlyReportWeekDayData = branchHourlyReportData.Where(w => !w.IsWeekend).ToList();
            var visitorProfileWeekDay = ffbranchSummaryHourlyReportService.CalculateOverallTrend(branchHourlyReportWeekDayData, true);
            // The league query passes an empty region and branch 0, unlike the other queries. Rows
            // come highest SalesConversion first before CalculateLeagueStatistics receives them
            // together with the requested branchId.
            var branchSummaryDailyLeagueData = ffCompositeService.GetBranchSummaryReport(startDate, endDate, "", 0, true, true).OrderByDescending(w => w.SalesConversion).ToList();
            var leagueStatistics = ffbranchSummaryDailyReportService.CalculateLeagueStatistics(branchSummaryDailyLeagueData, startDate, branchId);
            //Calculate this and last week data
            //Get this and last week data
            var weeklyFeed = new List<WeeklyData>();
            // The code below reads index 0 as this week and index 1 as last week, and indexes both
            // directly, so the list needs at least two entries.
            weeklyFeed = ffbranchSummaryDailyReportService.GetThisAndLastWeekData(weeklyTrend, startDate, endDate);
            var dailyFeed = new List<List<DailyData>>();
            // The condition `!(w.Timestamp > endTimestamp)` means the timestamp is at most the
            // end, so each slice keeps days from start to end inclusive. Both slices come from
            // dailyTrend.ThisYear only.
            dailyFeed.Add(dailyTrend.ThisYear.Where(w =>  w.Timestamp >= startTimestamp && !(w.Timestamp > endTimestamp)).ToList());
            dailyFeed.Add(dailyTrend.ThisYear.Where(w => w.Timestamp >= lastWeekStartTimestamp && !(w.Timestamp > lastWeekEndTimestamp)).ToList());
            //Summary
            if (weeklyFeed[0] == null)
            {
                return new JsonResult { Data = 0, MaxJsonLength = Int32.MaxValue, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            }
            #endregion
            // Gives the this-week versus last-week differences later attached to the outside
            // traffic, turn-in rate and visitor series.
            var dailyConversionResult = ffbranchSummaryDailyReportService.CalculateDifference(weeklyFeed);

            #region chartData
            #region dayChart
            var lastWeekDailySalesConversion = new SeriesVM<double> { name = "Last Week Daily Sales Convertion",
                                            type = Enums.ChartType.LINE, data = new List<double>(),
                                            total = 0,
                                            count = 0
            };
            // Last week's total falls back to 0 when its weekly entry is null.
            lastWeekDailySalesConversion.data = dailyFeed[1].Select(s => s.SalesConversion).ToList();
            lastWeekDailySalesConversion.total = (weeklyFeed[1] != null)? weeklyFeed[1].SalesConversion : 0;

            var thisWeekDailySalesConversion = new SeriesVM<double>
            {
                name = "This Week Daily Sales Convertion",
                type = Enums.ChartType.LINE,
                data = new List<double>(),
                total = 0,
                hasSalesData = 0
            };
            thisWeekDailySalesConversion.data = dailyFeed[0].Select(s => s.SalesConversion).ToList();
            thisWeekDailySalesConversion.total = (weeklyFeed[0] != null) ? weeklyFeed[0].SalesConversion : 0;
            // The flag is 1 only when both weeks have weekly data. With one week missing, it is 0.
            thisWeekDailySalesConversion.hasSalesData = (weeklyFeed[0] != null && weeklyFeed[1] != null) ? 1 : 0; //use to indicate which sales data to be displayed
            // The best value is the highest daily conversion of the selected week. On an empty
            // slice FirstOrDefault yields 0, and BestDay then receives timestamp 0.
            thisWeekDailySalesConversion.BestNumber = dailyFeed[0].OrderByDescending(o => o.SalesConversion).Select(s => s.SalesConversion).FirstOrDefault();
            thisWeekDailySalesConversion.BestDay = ffbranchSummaryDailyReportService.GetDayOfTheWeek(dailyFeed[0].OrderByDescending(o => o.SalesConversion).Select(s => s.Timestamp).FirstOrDefault());

            var SalesConversionsChange = new SeriesVM<double> { name = "Sales Convesion Changes In two Week", total = 0 };
            // The change is this week's total minus last week's, rounded to 2 places. For example,
            // 12.5 − 10.25 = 2.25. With last week missing, the change equals this week's total.
            SalesConversionsChange.total = Math.Round(thisWeekDailySalesConversion.total - lastWeekDailySalesConversion.total, 2);

            var dailyForOt2 = new SeriesVM<int> { name = "This Week Outside Traffic" };
            dailyForOt2.data = dailyFeed[0].Select(s => s.OutsideTraffic).ToList();
            dailyForOt2.total = (weeklyFeed[0] != null) ? weeklyFeed[0].OutsideTraffic : 0;
            // Each of these cards carries this week's daily values, the weekly total or 0, and the
            // matching difference from CalculateDifference.
            dailyForOt2.DifferencesInOT = dailyConversionResult.OutsideTrafficDiff;

            var dailyForTir2 = new SeriesVM<double> { name = "This Week Turn In Rate" };
            dailyForTir2.data = dailyFeed[0].Select(s => s.TurnInRate).ToList();
            dailyForTir2.total = (weeklyFeed[0] != null) ? weeklyFeed[0].TurnInRate : 0;
            dailyForTir2.DifferencesInTIR = dailyConversionResult.TurnInRateDiff;

            var VisitorIn2 = new SeriesVM<int> { name = "This Week Visitor Count"};
            VisitorIn2.data = dailyFeed[0].Select(s => s.ValueIn).ToList();
            VisitorIn2.total = (weeklyFeed[0] != null) ? weeklyFeed[0].ValueIn : 0;
            VisitorIn2.changesOfVisitorTotal = dailyConversionResult.ValueInDiff;

            var dayLeagueStatistics = new SeriesVM<double> { name = "This Week League Statistics" };
            dayLeagueStatistics.SalesConversion = new List<double>();
            // Positions in SalesConversion are fixed: 0 is the store, 1 the average, 2 the lowest
            // and 3 the highest, each rounded to 2 decimals.
            dayLeagueStatistics.SalesConversion.Add(Math.Round(leagueStatistics.SalesConversion,2));
            dayLeagueStatistics.SalesConversion.Add(Math.Round(leagueStatistics.AverageSalesConversion, 2));
            dayLeagueStatistics.SalesConversion.Add(Math.Round(leagueStatistics.LowestSalesConversion, 2));
            dayLeagueStatistics.SalesConversion.Add(Math.Round(leagueStatistics.HighestSalesConversion, 2));
            dayLeagueStatistics.StoreRank = leagueStatistics.Rank;
            dayLeagueStatistics.TotalNumberOfStore = leagueStatistics.TotalNumberOfStores;

            #endregion
            #region weekChart
            string financialWeekYear = "";
            var financialMonthNameStrArray = new List<string>();
            //Weekly categories
            var categories = new List<string>();
            var financialYearEnd = new DateTime(startDate.Year, 12, 31);
            //get the week count given any day of the year(count from the finanical start )
            var financialWeekCount = 0;
            // The week count runs from the January 1 bounds above to December 31 of the start
            // year, using the chosen first day of the week.
            financialWeekCount = Utility.GetWeekCount(financialYearEnd, FinancialYearStart.Month, FinancialYearStart.Day, firstDayOfWeek);
            //Generate Financial Year Week Count List!
            var countFinancialWeekCount = 0;
            var financialWeekCountStartDate = financialYear.ThisYear.FinancialStartDate; // the first day of the financial day
            // Each loop date is the last day of a seven-day block counted from the financial
            // start, so a 1 January start gives 7 January, 14 January and so on. Trailing days
            // that do not fill a whole block get no category.
            for (DateTime date = financialWeekCountStartDate.AddDays(6); date <= financialYear.ThisYear.FinancialEndDate; date = date.AddDays(7))
            {
                int week = Utility.GetWeekCount(date, financialYear.ThisYear.FinancialStartDate.Month, financialYear.ThisYear.FinancialStartDate.Day, firstDayOfWeek);
                // Labels take the form "year week", for example "2024 5", and their count sets how
                // many weekly values are produced below.
                financialWeekYear = date.Year.ToString() + " " + week.ToString();
                financialMonthNameStrArray.Add(financialWeekYear);
                categories.Add(week.ToString());
                countFinancialWeekCount++;
            }

            //Sum weekly trend core-data
            var thisWeekTrendData = new SeriesVM<double> { name = "Weekly Trend"};
            thisWeekTrendData.ValueInInt = new List<int>();
            thisWeekTrendData.SalesConversion = new List<double>();
            thisWeekTrendData.OutsideTrafficInt = new List<int>();

            //get thisweektrenddata
            for (int week = 1; week <= financialMonthNameStrArray.Count; week++)
            {
                // Weekly values are looked up by numbers 1..N. A missing week is padded with zeros
                // so each series holds one entry per generated week.
                var thisYearFiltered = weeklyTrend.ThisYear.Find(w => w.Week == week);
                 
                thisWeekTrendData.ValueInInt.Add(thisYearFiltered == null ? 0 : thisYearFiltered.ValueIn);
                thisWeekTrendData.SalesConversion.Add(thisYearFiltered == null ? 0 : (double)thisYearFiltered.SalesConversion);
                thisWeekTrendData.OutsideTrafficInt.Add(thisYearFiltered == null ? 0 : thisYearFiltered.OutsideTraffic);
            }
            #endregion
            #region monthChart
            //monthly from jan
            List<string> monthList = new List<string>();

            //real monthly trend
            for (DateTime date = FinancialYearStart; date < FinancialYearEnd; date = date.AddMonths(1))
            {
                monthList.Add(date.ToString("MMM"));
            }
            var monthlyTrendData = new SeriesVM<double> { name = "Monthly Trend" };
            monthlyTrendData.ValueInInt = new List<int>();
            monthlyTrendData.SalesConversion = new List<double>();
            monthlyTrendData.OutsideTrafficInt = new List<int>();

            //get thisyear monthdata(12months.jan to dec)
            foreach (string month in monthList)
            {
                // Month rows are matched by exact label equality, so the trend's Month strings
                // must use the same abbreviations. Months with no row get zeros.
                var isMonthDataExist = monthlyTrend.ThisYear.Find(w => w.Month == month);
                if (isMonthDataExist != null)
                {
                    monthlyTrendData.ValueInInt.Add(isMonthDataExist.ValueIn);
                    monthlyTrendData.SalesConversion.Add(isMonthDataExist.SalesConversion);
                    monthlyTrendData.OutsideTrafficInt.Add(isMonthDataExist.OutsideTraffic);
                }
                else
                {
                    monthlyTrendData.ValueInInt.Add(0);
                    monthlyTrendData.SalesConversion.Add(0);
                    monthlyTrendData.OutsideTrafficInt.Add(0);
                }
            }
            #endregion
            #region weekdataChart
            var thisWeekDailyTrendData = new SeriesVM<double> { name = "Daily Trend" };
            // This series covers the whole daily trend for the year, not just the selected week,
            // and its categories are the rows' Date values.
            thisWeekDailyTrendData.ValueInInt = dailyTrend.ThisYear.Select(s => s.ValueIn).ToList();
            thisWeekDailyTrendData.SalesConversion = dailyTrend.ThisYear.Select(s => s.SalesConversion).ToList();
            thisWeekDailyTrendData.OutsideTrafficInt = dailyTrend.ThisYear.Select(s => s.OutsideTraffic).ToList();

            #endregion
            #region tableChart
            var WeekDayTableValueInData = new SeriesVM<int> { name = "Visitor in Table" };
            // The table series each take one value per day of the selected week, in the same order
            // as the daily slice.
            WeekDayTableValueInData.data =  dailyFeed[0].Select(s => s.ValueIn).ToList();
            var WeekDayTableTransactionData = new SeriesVM<int> { name = "Sales Volume in Table" };
            WeekDayTableTransactionData.data = dailyFeed[0].Select(s => s.TransactionCount).ToList();
            var WeekDayTableSalesConversionData = new SeriesVM<double> { name = "Conversion in Table" };
            WeekDayTableSalesConversionData.data = dailyFeed[0].Select(s => s.SalesConversion).ToList();
             
            //visitor profile chart data
            var WeekDayNTrend = new SeriesVM<double> { name = "Weekday Visitor Profile",
                                                        ValueInInt = visitorProfileWeekDay.Select(s => s.ValueIn).ToList(),
                                                        OutsideTrafficInt = visitorProfileWeekDay.Select(s => s.OutsideTraffic).ToList(),
                                                        SalesConversion = visitorProfileWeekDay.Select(s => s.SalesConversion).ToList()
            };
            // The weekend series is drawn against the weekday profile's hours, so the two profiles
            // line up only if they list the same hours in the same order.
            var WeekEndTrend = new SeriesVM<double> { name = "Weekend Visitor Profile",
                                                        ValueInInt = visitorProfileWeekend.Select(s => s.ValueIn).ToList(),
                                                        OutsideTrafficInt = visitorProfileWeekend.Select(s => s.OutsideTraffic).ToList(),
                                                        SalesConversion = visitorProfileWeekend.Select(s => s.SalesConversion).ToList()
            };
            // The totals are held as double so the percentage divisions below are not integer
            // divisions.
            double weekValueInTotal = dailyFeed[0].Sum(s => s.ValueIn);
            double weekOutsideTrafficTotal = dailyFeed[0].Sum(s => s.OutsideTraffic);
            // The table totals are recomputed from the daily rows rather than taken from
            // weeklyFeed. The day names come from each row's timestamp.
            var nextWeekTableContent = new SeriesVM<double> { name = "This week table content",
                ValueInInt = dailyFeed[0].Select(s => s.ValueIn).ToList(),
                OutsideTrafficInt = dailyFeed[0].Select(s => s.OutsideTraffic).ToList(),
                SalesConversion = dailyFeed[0].Select(s => s.SalesConversion).ToList(),
                TransactionCountInt = dailyFeed[0].Select(s => s.TransactionCount).ToList(),
                TIR = dailyFeed[0].Select(s => s.TurnInRate).ToList(),
                dayOfTheWeek = dailyFeed[0].Select(s => Utility.ConvertToDateTime(s.Timestamp).DayOfWeek.ToString()).ToList(),
                visitorTotal = dailyFeed[0].Sum(s => s.ValueIn),
                OutsideTrafficTotal = dailyFeed[0].Sum(s => s.OutsideTraffic),
                transactionTotal = dailyFeed[0].Sum(s => s.TransactionCount),
                ConversionTotal = weekValueInTotal == 0 ? 0 : Math.Round((double)(dailyFeed[0].Sum(s => s.TransactionCount)) * 100 / weekValueInTotal, 2),
                TurnInRateTotal = (weekOutsideTrafficTotal + weekValueInTotal) == 0 ? 0 : Math.Round(weekValueInTotal * 100 / (weekOutsideTrafficTotal + weekValueInTotal), 2)
            };
            #endregion

            #region chart
            // This chart pairs last week, this week and their change, in that order.
            var thisWeekSalesConversionChart = new ChartViewModel
            {
                series = new List<SeriesVM> { lastWeekDailySalesConversion, thisWeekDailySalesConversion, SalesConversionsChange }
            };

            var thisWeekOutsideTraffic = new ChartViewModel
            {
                series = new List<SeriesVM> { dailyForOt2 }
            };
            var thisWeekTurnInRate = new ChartViewModel
            {
                series = new List<SeriesVM> { dailyForTir2 }
            };
            var thisWeekCount = new ChartViewModel
            {
                series = new List<SeriesVM> { VisitorIn2 }
            };

            var leagueStatisticsChart = new ChartViewModel
            {
                series = new List<SeriesVM> { dayLeagueStatistics }
            };

            var monthlyTrendChart = new ChartViewModel
            {
                categories = monthList,
                series = new List<SeriesVM> { monthlyTrendData }
            };

            var weeklyTrendChart = new ChartViewModel
            {
                categories =  categories,
                series = new List<SeriesVM> { thisWeekTrendData }
            };

            var dailyChart = new ChartViewModel
            {
                categories = dailyTrend.ThisYear.Select(s => s.Date).ToList(),
                series = new List<SeriesVM> { thisWeekDailyTrendData }
            };
             
            // The visitor chart's categories are the weekday profile's hours.
            var visitorChart = new ChartViewModel
            {
                categories = visitorProfileWeekDay.Select(s => s.Hour).ToList(),
                series = new List<SeriesVM> { WeekDayNTrend, WeekEndTrend }
            };

            var thisWeekTable = new ChartViewModel
            {
                series = new List<SeriesVM> { nextWeekTableContent }
            };

            #endregion
            #endregion
            // The resulting indexes are 0 conversion, 1 outside traffic, 2 turn-in rate, 3 visitor
            // count, 4 league, 5 monthly, 6 weekly, 7 daily, 8 visitor profile and 9 table.
            rt.Add(thisWeekSalesConversionChart);
            rt.Add(thisWeekOutsideTraffic);
            rt.Add(thisWeekTurnInRate);
            rt.Add(thisWeekCount);
            rt.Add(leagueStatisticsChart);
            rt.Add(monthlyTrendChart);
            rt.Add(weeklyTrendChart);
            rt.Add(dailyChart);
            rt.Add(visitorChart);
            rt.Add(thisWeekTable);
            // In ASP.NET MVC a JsonResult refuses GET requests unless AllowGet is set. The maximum
            // length keeps the large payload within the serializer limit.
            return new JsonResult { Data = rt, MaxJsonLength = Int32.MaxValue, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }


    }
}
