/*
 * Fills a Telerik report with data when the report asks for it. It reads the report parameters,
 * sets the thread culture and parses the reporting period. It then loads branch summary rows for a
 * 371-day window and derives metric, ranking and trend sets from them through the daily report
 * service. These sets are bound to text boxes, tables and charts. Company settings decide the
 * first day of the week, which shapes every weekly grouping. If the error toggle is on or no rows
 * come back, only an error box is shown; other failures inside the try are logged and swallowed,
 * leaving the report as far as it got.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Web;
using Telerik.Reporting;
using Barcode = Telerik.Reporting.Barcode;
using Unit = Telerik.Reporting.Drawing.Unit;
using TormeTo.ViewModel;
using System.IO;

namespace TormeTo
{
    public partial class TelerikReportTemplate : Telerik.Reporting.Report
    {

        /// <summary>
        /// Handler for the report's data request. It sets visibility, text, data sources and chart
        /// series on the report items in place and returns nothing. The company and settings
        /// lookups run before the try, so an exception there is not caught or logged by the catch
        /// at the end.
        /// </summary>
        private void TelerikReportTemplate_NeedDataSource(object sender, EventArgs e)
        {
            // Passed to every chart helper below so axis and legend text share one font.
            string defaultFontName = Utility.Telerik_GetDefaultFontName();
            long companyId = 0;
            // Caps both league tables, so at most 15 stores appear in the top list and at most 15
            // in the bottom list.
            int noOfTopRankings = 15;
            int noOfTopRankingsPerYear = 30;
            // With noCompareYear at 0 and isCompare false, the start-date choice further down
            // always takes this year's financial start.
            int noCompareYear = 0;
            int yearCount = 1;
            bool isCompare = false;
            // Flips to 2 only when the parameters use month-first dates.
            int dateFormat = 1;
            FFBranchSummaryHourlyReportService ffBranchSummaryHourlyReportService = MvcApplication.container.GetInstance<FFBranchSummaryHourlyReportService>();
            FFBranchSummaryDailyReportService ffBranchSummaryDailyReportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            FFCompositeService ffCompositeService = MvcApplication.container.GetInstance<FFCompositeService>();

            CompanyService companyService = MvcApplication.container.GetInstance<CompanyService>();
            CompanySettingService companySettingService = MvcApplication.container.GetInstance<CompanySettingService>();

            var companyLangCode = companyService.GetCompany("Quadarex");
            var setting5 = companySettingService.GetCompanySetting(w => w.CompanyId == companyLangCode.ID);
            ffCompositeService.checkIfArialUnicodeInstalled();

            // In this event the sender is the processing instance, and the parameter values are
            // read from it rather than from the report definition.
            Telerik.Reporting.Processing.Report report = (Telerik.Reporting.Processing.Report)sender;

            // These settings come from the company in MyHelper.CompanyCode, not from the
            // CompanyCode report parameter read further down.
            companyId = companyService.GetCompany(MyHelper.CompanyCode).ID;
            var setting = companySettingService.GetCompanySetting(w => w.CompanyId == companyId);


            try
            {
                object reportTitleParam = report.Parameters["reportTitleParam"].Value;

                object m1Title = report.Parameters["m1Title"].Value;
                object m2Title = report.Parameters["m2Title"].Value;
                object m3Title = report.Parameters["m3Title"].Value;
                object m4Title = report.Parameters["m4Title"].Value;
                object m5Title = report.Parameters["m5Title"].Value;
                object m6Title = report.Parameters["m6Title"].Value;
                object m7Title = report.Parameters["m7Title"].Value;
                object m8Title = report.Parameters["m8Title"].Value;

                object m1MValue = report.Parameters["m1MValue"].Value;
                object m7MValue = report.Parameters["m7MValue"].Value;
                object m7SubValue = report.Parameters["m7SubValue"].Value;

                object dateParam = report.Parameters["Date"].Value;
                object endDateParam = report.Parameters["EndDate"].Value;
                object weekParam = report.Parameters["Week"].Value;

                string companyCode = report.Parameters["CompanyCode"].Value.ToString();
                string companyName = report.Parameters["CompanyName"].Value.ToString();
                string region = report.Parameters["Region"].Value.ToString();
                string dateFormatString = report.Parameters["dateFormat"].Value.ToString();
                string language = report.Parameters["Language"].Value.ToString();
                // A direct cast, so a parameter value that is not a boolean throws here and ends
                // up in the catch.
                bool isError = (bool)report.Parameters["isError"].Value;





                // An unknown culture name throws here, before any report item is touched.
                // CurrentCulture also decides how double.Parse reads the module 7 sub value later,
                // for example whether a comma is the decimal separator.
                CultureInfo ci = new System.Globalization.CultureInfo(language);
                Thread.CurrentThread.CurrentUICulture = ci;
                Thread.CurrentThread.CurrentCulture = ci;

                DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
                if (setting != null)
                {
                    // Only the exact strings "Sunday" and "Saturday" are matched. Any other value,
                    // including "Monday", an empty string or a misspelling, gives Monday.
                    firstDayOfWeek = setting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : setting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
                }
                else
                {
                    // With no settings row the week starts on Monday, so the Sunday default set
                    // above is never kept.
                    firstDayOfWeek = DayOfWeek.Monday;
                }


                DateTime date = new DateTime();
                DateTime endDate = new DateTime();

                // Any value other than "dateFirst" is read month-first. A string that does not
                // match the chosen pattern throws FormatException and skips the whole report body.
                if (dateFormatString == "dateFirst")
                {
                    // The invariant culture keeps the exact pattern independent of the culture
                    // just set on the thread.
                    date = DateTime.ParseExact(dateParam.ToString(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    endDate = DateTime.ParseExact(endDateParam.ToString(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
                else
                {
                    date = DateTime.ParseExact(dateParam.ToString(), "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    endDate = DateTime.ParseExact(endDateParam.ToString(), "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    dateFormat = 2;
                }

                // These timestamps bound the seven-day trend filter below and use the same scale
                // as the rows' Date field.
                long startTimestamp = Utility.ConvertToTimestamp(date);
                long endTimestamp = Utility.ConvertToTimestamp(endDate);

                // The financial year around the start date feeds the monthly and weekly trend
                // calculations.
                var fyear = GetFinancialWeekList(date, setting);

                // With the current constants this always takes fyear.ThisYear.FinancialStartDate;
                // last year's start is used only when isCompare is true and noCompareYear is
                // non-zero.
                DateTime startDataDateThisYear = noCompareYear == 0 || !isCompare ? fyear.ThisYear.FinancialStartDate : fyear.LastYear.FinancialStartDate;
                DateTime endDataDateThisYear = fyear.ThisYear.FinancialEndDate;
                var get52WeekDate = getFirstDayOf52Weeks(firstDayOfWeek);
                // A 371-day span is 53 weeks of 7 days, starting on the first day of the 52-week
                // range for the configured week start.
                var fyear52Weeks = new FinancialYearVM()
                {
                    ThisYear = new FinancialStartEnd()
                    {
                        FinancialStartDate = get52WeekDate,
                        FinancialEndDate = get52WeekDate.AddDays(371)
                    }
                };

                string dailyDatajsonPath = HttpRuntime.AppDomainAppPath + "DummyData\\dailyRawData.json";
                Utility.ConvertFileContentToObjects<BranchSummaryDailyReportViewModel> dailyJson = new Utility.ConvertFileContentToObjects<BranchSummaryDailyReportViewModel>();
                // The data window is the same 371 days used for fyear52Weeks, so the 52-week trend
                // and every narrower calculation below draw from this one list.
                List<BranchSummaryDailyReportViewModel> dailyData = ffCompositeService.GetBranchSummaryReport(get52WeekDate, get52WeekDate.AddDays(371), "", Convert.ToInt64("522"), true);
                // This keeps only rows whose Date lies between the two timestamps, both ends
                // included. Rows exactly at the start or end of the period are therefore part of
                // the seven-day trend.
                sevenDayTrendData = dailyData.Where(s => s.Date >= startTimestamp && s.Date <= endTimestamp).ToList();
                string hourlyDatajsonPath = HttpRuntime.AppDomainAppPath + "DummyData\\hourlyRawData.json";
                Utility.ConvertFileContentToObjects<BranchSummaryDailyReportViewModel> hourlyJson = new Utility.ConvertFileContentToObjects<BranchSummaryDailyReportViewModel>();
                // This is null when the JSON file is absent, and it is read directly from that
                // file rather than from the service.
                List<BranchSummaryDailyReportViewModel> hourlyData = System.IO.File.Exists(hourlyDatajsonPath) ? hourlyJson.MapContentToObjects(hourlyDatajsonPath) : null;



                // The error toggle takes priority: when it is set, the error box shows the toggle
                // message even if data exists.
                if (isError || dailyData == null)
                {
                    reportTitle.Visible = false;
                    dayDate.Visible = false;
                    panel2.Visible = false;
                    panel1.Visible = false;
                    panel9.Visible = false;
                    panel10.Visible = false;
                    panel11.Visible = false;
                    panel12.Visible = false;

                    errorBox.Visible = true;
                    errorBox.Value = dailyData == null ? "Error! Dummy Data not found! " : "Error Detected by Toggle... Error message can be written here... ";
                    // Returning here leaves every table and chart unbound, so only the error box
                    // renders.
                    return;
                }
                else
                {
                    // Visibility is set explicitly in both branches, so the outcome never depends
                    // on how the items were left in the designer.
                    reportTitle.Visible = true;
                    dayDate.Visible = true;
                    panel2.Visible = true;
                    panel1.Visible = true;
                    panel9.Visible = true;
                    panel10.Visible = true;
                    panel11.Visible = true;
                    panel12.Visible = true;
                    errorBox.Visible = false;
                }

            // Calculated once and shared by all eight module tables further down.
            var calculatedMatricData = ffBranchSummaryDailyReportService.CalculateMatricData(dailyData, true, endDate);
            var topMatricGraph = ffBranchSummaryDailyReportService.GetTopMatricGraphTrend(dailyData, date);

            var leagueStatistics = ffBranchSummaryDailyReportService.CalculateLeagueStatistics(
                dailyData, date);

            // This query and the one for the bottom stores are deferred. They run when the tables
            // enumerate them, against the same leagueStatistics list.
            var score = from o in leagueStatistics
                        orderby o.SalesConversion descending
                        select o;
            // The index comes from the sorted sequence, so Rank follows position. Three stores at
            // 40, 35 and 20 get ranks 1, 2 and 3. Ties keep their original list order because
            // OrderBy is stable.
            var query2 = score.Select((s, index) => new BranchSummaryDailyReportViewModel
            {
                Rank = index + 1,
                BranchCode = s.BranchCode,
                BranchName = s.BranchName,
                SalesConversion = s.SalesConversion,
                SalesConversionDiff = s.SalesConversionDiff
            }).Take(noOfTopRankings);

            //for report presenting lowest 15 stores order by sales conversion
            var score2 = from o in leagueStatistics
                         orderby o.SalesConversion ascending
                         select o;
            // Sorted ascending, so rank 1 here is the lowest sales conversion, not the highest.
            var query3 = score2.Select((s, index) => new BranchSummaryDailyReportViewModel
            {
                Rank = index + 1,
                BranchCode = s.BranchCode,
                BranchName = s.BranchName,
                SalesConversion = s.SalesConversion,
                SalesConversionDiff = s.SalesConversionDiff
            }).Take(noOfTopRankings);

            // Only this trend receives the company settings; its result is not bound to any item
            // below.
            var weeklyDataTrend = ffBranchSummaryDailyReportService.CalculateMonthlyTrend(dailyData, date, firstDayOfWeek, fyear,setting, isCompare);

            var rWeeklyDataTrend = ffBranchSummaryDailyReportService.CalculateWeeklyTrend(dailyData, date, firstDayOfWeek, fyear, isCompare);
            var rDailyDataTrend = ffBranchSummaryDailyReportService.CalculateDailyTrend(dailyData, endDate, isCompare);

            // Max and Min throw on an empty ThisYear list, which sends control to the catch with
            // no tables or charts bound.
            long weeklySalesConversionValueMax = rWeeklyDataTrend.ThisYear.Max(s => s.ValueIn);
            long weeklySalesConversionValueMin = rWeeklyDataTrend.ThisYear.Min(s => s.ValueIn);
            // The max and min pick a scale for the visitor axis; the label from
            // DenominatedStringFormat names that scale on the chart.
            long denominatorWeekly = TelerikUtility.CheckValueDenominator(weeklySalesConversionValueMax, weeklySalesConversionValueMin);
            string weeklySalesConversionDenominatorLabel = TelerikUtility.DenominatedStringFormat(denominatorWeekly);
            // The cast to double keeps the fraction. If the denominator were 1000, a ValueIn of
            // 12500 becomes 12.5 here, whereas long division would give 12.
            var weeklySalesConversionValueData = rWeeklyDataTrend.ThisYear.AsReadOnly().Select(s => new BranchSummaryDailyReportViewModel
            {
                ValueInDouble = (double)s.ValueIn / denominatorWeekly,
                SalesConversion = s.SalesConversion,
                Week = s.Week.ToString()
            });

            // This runs over the 52-week window and not the report period, so these charts ignore
            // the chosen dates except through dailyData.
            var firstYearWeeklyTrend = ffBranchSummaryDailyReportService.CalculateWeeklyTrendPast52Weeks(dailyData, get52WeekDate, firstDayOfWeek, fyear52Weeks);

            long weeklySalesConversionValueMax52Weeks = firstYearWeeklyTrend.Max(s => s.ValueIn);
            long weeklySalesConversionValueMin52Weeks = firstYearWeeklyTrend.Min(s => s.ValueIn);
            // Scaled on its own, so the 52-week charts can use a different unit label from the
            // weekly ones above.
            long denominatorWeekly52Weeks = TelerikUtility.CheckValueDenominator(weeklySalesConversionValueMax52Weeks, weeklySalesConversionValueMin52Weeks);
            string weeklySalesConversionDenominatorLabel52Weeks = TelerikUtility.DenominatedStringFormat(denominatorWeekly52Weeks);
            var weeklySalesConversionValueData52Weeks = firstYearWeeklyTrend.AsReadOnly().Select(s => new BranchSummaryDailyReportViewModel
            {
                ValueInDouble = (double)s.ValueIn / denominatorWeekly52Weeks,
                SalesConversion = s.SalesConversion,
                Week = s.Week.ToString()
            });

            // Keeps only the three duration buckets and the week, which is all the stacked bar
            // chart reads.
            var weeklyVisitorDuration52Weeks = firstYearWeeklyTrend.AsReadOnly().Select(s => new BranchSummaryDailyReportViewModel
            {
                LessThan15mins = s.LessThan15mins,
                Between15Till30mins = s.Between15Till30mins,
                LargerThan30mins = s.LargerThan30mins,
                Week = s.Week.ToString()
            });

            // Ranks stores over the report period from start date to end date. The result feeds
            // both the branch statistics table and the bullet table.
            var getRanking = ffBranchSummaryDailyReportService.GetStoresRanking(dailyData, date, endDate, true);

            // An empty parameter shows "No Title"; any other text is shown unchanged.
            module1Title.Value = m1Title.ToString() == "" ? "No Title" : m1Title.ToString();
            module2Title.Value = m2Title.ToString() == "" ? "No Title" : m2Title.ToString();
            module3Title.Value = m3Title.ToString() == "" ? "No Title" : m3Title.ToString();
            module4Title.Value = m4Title.ToString() == "" ? "No Title" : m4Title.ToString();
            module5Title.Value = m5Title.ToString() == "" ? "No Title" : m5Title.ToString();
            module6Title.Value = m6Title.ToString() == "" ? "No Title" : m6Title.ToString();
            module7Title.Value = m7Title.ToString() == "" ? "No Title" : m7Title.ToString();
            module8Title.Value = m8Title.ToString() == "" ? "No Title" : m8Title.ToString();

            module1MainValue.Value = m1MValue.ToString() == "" ? "-" : m1MValue.ToString();
            module7MainValue.Value = m7MValue.ToString() == "" ? "-" : m7MValue.ToString();
            // An empty sub value shows "-" and leaves the picture box unset. A non-numeric value
            // throws in double.Parse and skips the tables and charts.
            module7SubValue.Value = m7SubValue.ToString() == "" ? "-" : CheckSalesConversionOverview(double.Parse(m7SubValue.ToString()));
            // An empty title parameter falls back to the template's main title string.
            reportTitle.Value = (reportTitleParam.ToString() == "" ? TelerikReportTemplateViewer.TelerikReportTemplate_MainTitle : reportTitleParam.ToString());


            // These strings are read after the thread culture has been set, so they follow the
            // Language parameter wherever the resource class uses the current UI culture.
            section1Title.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_LeagueStatistics.ToUpper();
            section1Subtitle.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Top15Stores;
            section1Subtitle2.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Bottom15Stores;
            section2Title.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion.ToUpper(); //SALES CONVERSION
            section3Title.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchStatistics.ToUpper();
            section3Subtitle.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchStatistics;
            storeCodeTop.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchCode;
            storeNameTop.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchName;
            conversionTop.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + " (%)";
            changesTop.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ChangesfromLastWeek + " (%)";

            storeCodeBottom.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchCode;
            storeNameBottom.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchName;
            conversionBottom.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + " (%)";
            changesBottom.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ChangesfromLastWeek + " (%)";

            //For All stores in Branch Statistics
            storeCodeHeader.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchCode;
            siteHeader.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchName;
            thisWeekHeader.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ThisWeek + " (%)";
            changesHeader.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ChangesfromLastWeek + "(%)";
            turnInRateHeader.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_TurnInRate + "(%)";
            changesTIRHeader.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ChangesfromLastWeek + " (" + CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_TurnInRate + ") (%)";
            sevenDayTrendHeader.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SevenDayTrend; ;
            RankHeader.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Rank;



            section4Title.Value = "SECTION 4 TITLE";
            section5Title.Value = "SECTION 5 TITLE";





            section2Subtitle.Value = "Sales Conversion Weekly Trend Graph (PlotBarLineGraph)";
            section2Subtitle2.Value = "Sales Conversion Weekly Trend Graph (PlotBarGraph)";
            section2Subtitle3.Value = "Sales Conversion Weekly Trend Graph (PlotLineLIneGraph)";

            section4Subtitle.Value = "Section 4 Subtitle";
            section5Subtitle.Value = "Section 5 Subtitle";
            // The period shows the raw parameter strings as entered, not the parsed dates, so the
            // displayed text keeps the input's day or month order.
            dayDate.Value = CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ReportPeriod + ": " + dateParam + " - " + endDateParam + " (" + CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Week
                + " " + weekParam + ")";

            // Parsed again with the current culture. This line is only reached when the same parse
            // for the sub value above has already succeeded.
            if (m7SubValue.ToString() != "")
                module7PicBox.Value = GetDiffImage(double.Parse(m7SubValue.ToString()));




            // All eight module tables bind the same metric set. Each table's own field expressions
            // pick what it shows.
            module1Table.DataSource = calculatedMatricData;
            module2Table.DataSource = calculatedMatricData;
            module3Table.DataSource = calculatedMatricData;
            module4Table.DataSource = calculatedMatricData;
            module5Table.DataSource = calculatedMatricData;
            module6Table.DataSource = calculatedMatricData;
            module7Table.DataSource = calculatedMatricData;
            module8Table.DataSource = calculatedMatricData;

            top15storeTable.DataSource = query2;
            bottom15storeTable.DataSource = query3;
            // The full ranking is listed alphabetically by branch name, so the rank column does
            // not follow row order.
            BranchStatisticsTable.DataSource = getRanking.OrderBy(s => s.BranchName); ;


            // Only the ten stores with the highest ValueIn go to the bullet table, in descending
            // order.
            bulletGraphTable.DataSource = getRanking.OrderByDescending(s => s.ValueIn).Take(10);
            // The header row repeats on each page when these tables break across pages.
            bulletGraphTable.ColumnHeadersPrintOnEveryPage = true;
            BranchStatisticsTable.ColumnHeadersPrintOnEveryPage = true;

            // Each "=Fields.X" expression binds a series to property X of topMatricGraph rows. The
            // module 6 graph reads the last-week properties, so it plots the previous week on the
            // same rows.
            TelerikUtility.PlotAreaGraph_NoAxes(module3Graph.ToString(), module3Graph, topMatricGraph, "=Fields.ValueDateTime", "=Fields.SalesConversion");
            TelerikUtility.PlotAreaGraph_NoAxes(module6Graph.ToString(), module6Graph, topMatricGraph, "=Fields.LastWeekValueDateTime", "=Fields.LastWeekSalesConversion");
            TelerikUtility.PlotAreaGraph_NoAxes(module8Graph.ToString(), module8Graph, topMatricGraph, "=Fields.ValueDateTime", "=Fields.ValueIn");
            TelerikUtility.PlotAreaGraph_NoAxes(module4Graph.ToString(), module4Graph, topMatricGraph, "=Fields.ValueDateTime", "=Fields.OutsideTraffic");

            // The bar series uses the scaled ValueInDouble with the denominator label on its axis.
            // The line series shows SalesConversion formatted with a percent sign.
            TelerikUtility.PlotBarLineGraph_2YAxisLabel(
                salesConversionWeeklyTrendGraph.ToString(), salesConversionWeeklyTrendGraph, weeklySalesConversionValueData
                , "=Fields.Week", "Week"
                , "=Fields.ValueInDouble", CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_NoofVisitor
                , "=Fields.SalesConversion", CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion
                , defaultFontName, weeklySalesConversionDenominatorLabel, "{0:## ##0.##}%"
                , 270);

            // Same weekly data as the chart above, but only the visitor bars are plotted.
            TelerikUtility.PlotBarGraph_Default(salesConversionWeeklyTrendGraph2.ToString(),
                salesConversionWeeklyTrendGraph2,
                weeklySalesConversionValueData,
                "=Fields.Week", "Week",
                "=Fields.ValueInDouble", CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_NoofVisitor,
                defaultFontName,
                weeklySalesConversionDenominatorLabel,
                270);

            // Draws visitors and sales conversion as two lines from the same weekly set, with the
            // same denominator label.
            PlotLineLineGraph(salesConversionWeeklyTrendGraph3.ToString(), salesConversionWeeklyTrendGraph3,
                weeklySalesConversionValueData,
                "=Fields.Week", "Week",
                "=Fields.ValueInDouble", CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_NoofVisitor,
                "=Fields.SalesConversion", CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + "(%)",
                defaultFontName,
                weeklySalesConversionDenominatorLabel);


            // Uses the 52-week data and its own denominator label, so its scale can differ from
            // the weekly charts.
            PlotLineLineGraph(siteTrendAnalysisVisitorCountGraph.ToString(),
                siteTrendAnalysisVisitorCountGraph,
                weeklySalesConversionValueData52Weeks,
                "=Fields.Week", "Week",
                "=Fields.ValueInDouble", CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_NoofVisitor,
                "=Fields.SalesConversion", CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + "(%)",
                defaultFontName,
                weeklySalesConversionDenominatorLabel52Weeks);


            // The three field expressions are passed in the same order as the legend labels. Over
            // 30 minutes comes first, then 15 to 30 minutes, then under 15 minutes.
            PlotStackedBarGraph(siteTrendAnalysisVisitDurationGraph.ToString(), siteTrendAnalysisVisitDurationGraph,
                weeklyVisitorDuration52Weeks,
                "=Fields.Week", "Week",
                "=Fields.LargerThan30mins", "=Fields.Between15Till30mins", "=Fields.LessThan15mins",
                "Visit Duration",
                "> 30 mins",
                "15 - 30 mins",
                "< 15 mins",
                defaultFontName, "{0:## ##0}");


            // Unlike the module graphs, no data set is passed here; only the Date and
            // SalesConversion field bindings are given.
            TelerikUtility.PlotAreaGraph_NoAxes_HasDataSource(graphSevenDayTrend.ToString(), graphSevenDayTrend, "=Fields.Date", "=Fields.SalesConversion");


            // The data argument is null. The four field expressions name Count and three value
            // columns for the graph.
            plotBulletGraph3Values(bulletGraph.ToString(), bulletGraph, null, "=Fields.Count", "=Fields.value1", "=Fields.value2", "=Fields.value3");


            }
            catch (Exception ex)
            {
                // base.GetType() returns the runtime type, so the log source reads
                // "TelerikReport-TelerikReportTemplate" for this class. The exception is not
                // rethrown, so the report still renders with whatever was set before the failure.
                VariableExtension.WriteExceptionLog(ex, "TelerikReport-" + base.GetType().Name, MyHelper.UserName, report.Parameters);
            }
        }

    }
}
