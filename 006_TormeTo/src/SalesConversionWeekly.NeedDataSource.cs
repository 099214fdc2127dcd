/*
 * Fills a weekly sales-conversion report when its data is requested. It reads the runtime
 * parameters, resolves the company and its settings, and parses the date range using the chosen
 * day/month order. It then loads daily rows from the financial-year start and hourly rows for the
 * week. If the newest data stops short of the end date, or the hourly data is empty or has no
 * transactions, the content is hidden and an error code is shown. Otherwise the rows become
 * dashboard tables, top and bottom branch tables, trend and hourly charts, a branch table and two
 * chart links.
 */
namespace TormeTo {
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    
    public partial class SalesConversionWeekly : Telerik.Reporting.Report {
        /// <summary>
        /// Runs once per report rendering. Every step reads or writes items declared on this
        /// partial class, so hiding items, binding data and setting labels all happen inside this
        /// handler. Any exception along the way is caught and logged at the end rather than
        /// rethrown. Items set before the failure keep their new values, and items after it keep
        /// their designer state.
        /// </summary>
        private void SalesConversionWeekly_NeedDataSource(object sender, System.EventArgs e)
        {
            // Each service is resolved from the application-wide container every time the handler
            // runs, rather than held in fields.
            TormeTo.Services.SingularService.FFBranchSummaryHourlyReportService FFBranchSummaryHourlyReportService = TormeTo.MvcApplication.container.GetInstance<TormeTo.Services.SingularService.FFBranchSummaryHourlyReportService>();
            TormeTo.Services.SingularService.FFBranchSummaryDailyReportService FFBranchSummaryDailyReportService = TormeTo.MvcApplication.container.GetInstance<TormeTo.Services.SingularService.FFBranchSummaryDailyReportService>();
            TormeTo.Services.CompositeService.FFCompositeService FFCompositeService = TormeTo.MvcApplication.container.GetInstance<TormeTo.Services.CompositeService.FFCompositeService>();
            TormeTo.Services.SingularService.CompanyService CompanyService = TormeTo.MvcApplication.container.GetInstance<TormeTo.Services.SingularService.CompanyService>();
            TormeTo.Services.SingularService.CompanySettingService CompanySettingService = TormeTo.MvcApplication.container.GetInstance<TormeTo.Services.SingularService.CompanySettingService>();

            // The sender is the processing instance of the report. Its Parameters hold the values
            // supplied for this run, while the fields on this class are the report definition
            // items.
            Telerik.Reporting.Processing.Report processor = (Telerik.Reporting.Processing.Report)sender;
            try
            {
                #region Report Parameters

                // The two dates and the week stay as raw objects here. The dates are parsed below,
                // and all three are also printed unchanged in the header text.
                object dayDateProperty = processor.Parameters["Date"].Value;
                object dayDate2Property = processor.Parameters["EndDate"].Value;
                object weekProperty = processor.Parameters["Week"].Value;
                // Each of these parameters needs a value, because ToString on a null Value throws
                // and the handler then falls through to the catch at the end.
                string companyCode = processor.Parameters["CompanyCode"].Value.ToString();
                string companyName = processor.Parameters["CompanyName"].Value.ToString();
                string regionName = processor.Parameters["Region"].Value.ToString();
                string dateFormat = processor.Parameters["dateFormat"].Value.ToString();
                string language = processor.Parameters["Language"].Value.ToString();
                string userRole = processor.Parameters["userRole"].Value.ToString();

                #endregion

                #region Define Date

                // GetCompany is called with the code before the empty-code check further down. With
                // no company found, the setting lookup takes the first company setting.
                Models.Company company = CompanyService.GetCompany(companyCode);

                string fontName = Helper.Utility.Telerik_GetDefaultFontName();
                // A zero id is only reached when no company was found, and in that case the null
                // check in the predicate decides the match first.
                long companyLookupId = company != null ? company.ID : 0;
                Models.CompanySetting companySetting = CompanySettingService.GetCompanySetting(w => company == null || w.CompanyId == companyLookupId);
                long companyId = 0;
                // With a non-empty code the id comes from a second company lookup. With an empty
                // code it comes from the setting chosen above.
                if (companyCode != "")
                    companyId = CompanyService.GetCompany(companyCode).ID;
                else
                    companyId = companySetting.CompanyId;

                // The Sunday default is always overwritten by the setting check below.
                DayOfWeek firstDayOfWeek = System.DayOfWeek.Sunday;
                int operatedStartHour = 15;
                int alternateOperatedStartHour = 30;
                int operatedEndHour = 0;
                bool useLastYearFinancialStart = false;
                int dateFormatChoice = 1;

                // Both thread cultures are switched to the Language parameter. This happens before
                // the localized strings are read and before the numbers are formatted with
                // ToString, so labels and decimal separators follow that language. The date
                // parsing below passes InvariantCulture explicitly and is unaffected.
                System.Globalization.CultureInfo cultureInfo = new System.Globalization.CultureInfo(language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = cultureInfo;
                System.Threading.Thread.CurrentThread.CurrentCulture = cultureInfo;

                if (companySetting != null)
                {
                    // "Sunday" and "Saturday" map to those days. Any other value, including null,
                    // gives Monday.
                    firstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday" ? System.DayOfWeek.Sunday :
                    companySetting.FirstDayOfWeek == "Saturday" ? System.DayOfWeek.Saturday :
                    System.DayOfWeek.Monday;
                }
                else
                {
                    // With no company setting at all, weeks start on Monday.
                    firstDayOfWeek = System.DayOfWeek.Monday;
                }

                DateTime start = new DateTime();
                DateTime end = new DateTime();

                // "dateFirst" reads the parameters as day/month/year, and any other value reads
                // them as month/day/year. For example, "03/04/2024" is 3 April in the first case
                // and 4 March in the second. A string that does not match the pattern exactly
                // makes ParseExact throw.
                if (dateFormat == "dateFirst")
                {
                    start = DateTime.ParseExact(dayDateProperty.ToString(), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    end = DateTime.ParseExact(dayDate2Property.ToString(), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    start = DateTime.ParseExact(dayDateProperty.ToString(), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    end = DateTime.ParseExact(dayDate2Property.ToString(), "MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    dateFormatChoice = 2;
                }

                // This starts equal to the requested end and is moved below to the newest date
                // actually present in the data. The availability check compares it with the end.
                DateTime latestEnd = end;

                // These timestamps bound the requested week. They are compared with the Date and
                // Timestamp values of the view models when the seven-day rows and the summary
                // table rows are filtered.
                long startTimestamp = Helper.Utility.ConvertToTimestamp(start);
                long endTimestamp = Helper.Utility.ConvertToTimestamp(end);

                // The financial-year split is taken for the start date, using the company setting.
                ViewModel.FinancialYearVM dates = Helper.Utility.GetFinancialWeekList(start, companySetting);
                DateTime ts, te;
                // With the flag false as set above, ts is this year's financial start date.
                if (!useLastYearFinancialStart)
                {
                    ts = dates.ThisYear.FinancialStartDate;
                }
                else
                {
                    ts = dates.LastYear.FinancialStartDate;
                }

                te = dates.ThisYear.FinancialEndDate;

                #endregion

                #region PREPARE DATA

                // Daily rows run from the financial-year start to the report end, so the monthly
                // and weekly trends cover the year to date. Hourly rows cover only the requested
                // week.
                List<ViewModel.BranchSummaryDailyReportViewModel> allBsr = FFCompositeService.GetBranchSummaryReport(ts, end, regionName, operatedEndHour, true, true, companyCode, userRole);
                List<ViewModel.BranchSummaryHourlyReportViewModel> allBshr = FFCompositeService.GetBranchHourlyReport(start, end, regionName, operatedEndHour, firstDayOfWeek, true, companyCode, userRole);

                // A week whose hourly rows all have zero transactions is treated below the same
                // way as having no hourly rows.
                int sumAllBshr = allBshr.Sum(s => s.TransactionCount);

                // This is the newest daily row. Its PatchStatus decides whether the newest data
                // date may replace the requested end.
                ViewModel.BranchSummaryDailyReportViewModel latestEndBSR = allBsr.OrderByDescending(o => o.Date).FirstOrDefault();
                // latestEnd only moves when hourly data exists and the newest daily row is not
                // marked "Predict". Otherwise it stays equal to end and cannot trigger the error
                // by itself.
                if (allBshr.Count > 0 && latestEndBSR != null && latestEndBSR.PatchStatus != "Predict")
                {
                    // Example: the end is 14 Jan and the newest non-predicted daily row is 12 Jan.
                    // latestEnd becomes 12 Jan, which is before the end, so the error view below
                    // is shown.
                    latestEnd = allBsr.Max(s => Helper.Utility.ConvertToDateTime(s.Date));
                }

                // Any of the three conditions replaces the report with the ERR103 error view.
                // Returning here leaves every data source unbound and the error box in its
                // designer visibility.
                if (latestEnd < end || allBshr.Count == 0 || sumAllBshr == 0)
                {
                    //an error page
                    reportTitle.Visible = false;
                    // Every content section, table, panel and title is hidden so that only the
                    // error code and message remain.
                    dayDate.Visible = false;
                    note.Visible = false;
                    dashboardBestPerformDay_table.Visible = false;
                    leagueStatisticsSection.Visible = false;
                    top15storeTable.Visible = false;
                    bottom15storeTable.Visible = false;
                    shape1.Visible = false;
                    sectionLine.Visible = false;
                    salesConversionSection.Visible = false;
                    monthlyTrend.Visible = false;
                    weeklyTrend.Visible = false;
                    dailyTrend.Visible = false;
                    visitorProfileTrend.Visible = false;
                    weekdays.Visible = false;
                    weekend.Visible = false;
                    SalesConversionTable.Visible = false;
                    branchStatisticsSection.Visible = false;
                    BranchStatisticsTable.Visible = false;
                    shape9.Visible = false;
                    top15storesTextBox.Visible = false;
                    bottom15storesTextBox.Visible = false;
                    GraphDataTextBox.Visible = false;
                    panel4.Visible = false;
                    sectionLeagueStatistics_panel.Visible = false;
                    panel1.Visible = false;
                    // The code and message are written only on this path. The normal path hides
                    // both boxes further down.
                    errorBox.Value = "ERR103";
                    errorMessage.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ReportIsNotAvailable;
                    return;
                }

                //get hourly data for day trend
                List<ViewModel.BranchSummaryHourlyReportViewModel> BranchSummaryHourlyReport = FFBranchSummaryHourlyReportService.GetDataWithinOperatingHour(allBshr, true, true, 0);

                //Get Statistics data
                ViewModel.BranchSummaryDailyReportViewModel dashboardDailyReport = FFBranchSummaryDailyReportService.CalculateMatricData(allBsr, true, end);

                //Trend Graphs details
                List<ViewModel.BranchSummaryDailyReportViewModel> TrendMatricGraph = FFBranchSummaryDailyReportService.GetTopMatricGraphTrend(allBsr, start);

                //League Statistics
                List<ViewModel.BranchSummaryDailyReportViewModel> overallSites = FFBranchSummaryDailyReportService.CalculateLeagueStatistics(allBsr, start);

                // Both start as empty lists so they are never null when a table is not bound.
                IEnumerable<ViewModel.BranchSummaryDailyReportViewModel> top15Stores = new List<ViewModel.BranchSummaryDailyReportViewModel>();
                IEnumerable<ViewModel.BranchSummaryDailyReportViewModel> bottom15Stores = new List<ViewModel.BranchSummaryDailyReportViewModel>();
                // At least 15 sites are needed to show the top table, and at least 30 to also show
                // the bottom table, so the two lists never share a site. Example: 20 sites show
                // the top 15 and hide the bottom panel. 12 sites hide the top panel and the league
                // section.
                if (overallSites.Count >= 15)
                {
                    //Data source for top 15 branches
                    top15Stores = overallSites.OrderByDescending(o => o.SalesConversion).Select((s, index) => new ViewModel.BranchSummaryDailyReportViewModel
                    {
                        Rank = index + 1,
                        BranchCode = s.BranchCode,
                        BranchName = s.BranchName,
                        SalesConversion = s.SalesConversion,
                        SalesConversionDiff = s.SalesConversionDiff
                    }).Take(30 / 2);

                    // The query is deferred, so it is evaluated only when the table reads its data
                    // source.
                    top15storeTable.DataSource = top15Stores;

                    //Data source for bottom 15 branches
                    if (overallSites.Count >= 30)
                    {
                        // Sorting ascending makes rank 1 the lowest sales conversion.
                        bottom15Stores = overallSites.OrderBy(o => o.SalesConversion).Select((s, index) => new ViewModel.BranchSummaryDailyReportViewModel
                        {
                            Rank = index + 1,
                            BranchCode = s.BranchCode,
                            BranchName = s.BranchName,
                            SalesConversion = s.SalesConversion,
                            SalesConversionDiff = s.SalesConversionDiff
                        }).Take(30 / 2);

                        bottom15storeTable.DataSource = bottom15Stores;
                    }
                    else
                    {
                        // With 15 to 29 sites, only the top table stays visible.
                        bottom15_panel.Visible = false;
                    }
                }
                else
                {
                    top15_panel.Visible = false;
                    sectionLeagueStatistics_panel.Visible = false;
                }

                //get data from monthly
                ViewModel.MonthlyDataViewModel Trend_Monthly = FFBranchSummaryDailyReportService.CalculateMonthlyTrend(allBsr, start, firstDayOfWeek, dates, companySetting, false);
                ViewModel.WeeklyDataViewModel Trend_Weekly = FFBranchSummaryDailyReportService.CalculateWeeklyTrend(allBsr, start, firstDayOfWeek, dates, false);
                ViewModel.DailyDataViewModel Trend_Daily = FFBranchSummaryDailyReportService.CalculateDailyTrend(allBsr, end, false);


                //Calculate Weekday Trend
                List<ViewModel.BranchSummaryHourlyReportViewModel> WeekdayHourData = BranchSummaryHourlyReport.Where(w => w.IsWeekend == false).OrderBy(o => o.ValueDateTime.Hour).ToList<ViewModel.BranchSummaryHourlyReportViewModel>();
                List<ViewModel.BranchSummaryHourlyReportViewModel> WeekdaysTraffic = FFBranchSummaryHourlyReportService.CalculateVisitorTrend(WeekdayHourData, true, true);


                //Calculate Weekend Trend
                List<ViewModel.BranchSummaryHourlyReportViewModel> WeekendHourData = BranchSummaryHourlyReport.Where(w => w.IsWeekend == true).OrderBy(o => o.ValueDateTime.Hour).ToList<ViewModel.BranchSummaryHourlyReportViewModel>();
                List<ViewModel.BranchSummaryHourlyReportViewModel> WeekendsTraffic = FFBranchSummaryHourlyReportService.CalculateVisitorTrend(WeekendHourData, true, true);

                //Branch Statistics
                List<ViewModel.BranchSummaryDailyReportViewModel> branchSummaryDailyReport = FFBranchSummaryDailyReportService.GetStoresRanking(allBsr, start, end, true, true);
                // This is stored in a member of the class rather than a local, so it outlives this
                // handler. It keeps only the daily rows whose timestamp lies between start and
                // end, inclusive.
                sevenDayTrendData = allBsr.Where(s => s.Date >= startTimestamp && s.Date <= endTimestamp).ToList();

                #endregion

                #region Report Properties

                // Reached only when data is available, so the error box and message are hidden.
                errorBox.Visible = false;
                errorMessage.Visible = false;

                // The title is the company name in upper case, then the region in parentheses when
                // one is given, then the localized "sales conversion" label in upper case. A
                // trailing space is kept in both forms.
                reportTitle.Value = ((regionName == "") ? companyName.ToUpper() + " " + Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_CompanySalesConversion.ToUpper() + " " : 
                    companyName.ToUpper() + " (" + regionName.ToUpper() + ") " + Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_CompanySalesConversion.ToUpper() + " ");
                // The period shows the raw Date and EndDate parameter strings as entered, not the
                // parsed dates, followed by the week parameter.
                dayDate.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ReportPeriod + ": " + dayDateProperty + " - " + dayDate2Property + " (" + Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Week + " " + weekProperty + ")";

                titleSalesConversion_txt.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion;
                titleBestPerformDay_txt.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BestPerformDay;
                titleTotalVisitor_txt.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_TotalVisitors;
                leagueStatisticsSection.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_LeagueStatistics.ToUpper();
                salesConversionSection.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion.ToUpper();
                branchStatisticsSection.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchStatistics.ToUpper();
                monthlyTrend.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_MonthlyTrend;
                weeklyTrend.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_WeeklyTrend;
                dailyTrend.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_DailyTrend;
                visitorProfileTrend.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_VisitorProfile;
                weekdays.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Weekdays;
                weekend.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Weekends;
                note.Value = "*" + Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Note + ": " + Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_VarienceVersusSameDayLastWeek;
                // Tooltips go on the section titles, and the formula text goes on the
                // sales-conversion section heading.
                monthlyTrend.ToolTip.Text = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Monthlypercentofspendingvisitors;
                weeklyTrend.ToolTip.Text = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_WeeklySpendingVisitors;
                dailyTrend.ToolTip.Text = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_DailySpendingVisitors;
                visitorProfileTrend.ToolTip.Text = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_TrafficProfileTooltip;
                salesConversionSection.ToolTip.Text = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversionFormula;

                top15storesTextBox.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Top15Stores;
                storeCodeTop.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchCode;
                storeNameTop.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchName;
                conversionTop.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + " (%)";
                changesTop.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ChangesfromLastWeek + " (%)";

                bottom15storesTextBox.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Bottom15Stores;
                storeCodeBottom.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchCode;
                storeNameBottom.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchName;
                conversionBottom.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + " (%)";
                changesBottom.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ChangesfromLastWeek + " (%)";

                week.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Week + " " + weekProperty;
                visitor.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_NoofVisitor;

                transactionCountBox.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_TransactionCount;
                conversionBox.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Conversion + " (%)";

                storeCodeHeader.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchCode;
                siteHeader.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_BranchName;
                thisWeekHeader.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ThisWeek + " (%)";
                // Unlike the other "(%)" headers, this one has no space before the bracket.
                changesHeader.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_ChangesfromLastWeek + "(%)";
                turnInRateHeader.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_TransactionCount;
                changesTIRHeader.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesAmount;
                sevenDayTrendHeader.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SevenDayTrend;
                RankHeader.Value = Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Rank;
                #endregion 

                #region sales conversion 7 day trend

                // The same trend rows feed two axis-free area charts. Both use ValueDateTime on x,
                // with sales conversion on one and visitors in on the other.
                Helper.TelerikUtility.PlotAreaGraph_NoAxes<List<ViewModel.BranchSummaryDailyReportViewModel>>(trendSalesConversion_graph.ToString(), trendSalesConversion_graph, TrendMatricGraph, "=Fields.ValueDateTime", "=Fields.SalesConversion");
                Helper.TelerikUtility.PlotAreaGraph_NoAxes<List<ViewModel.BranchSummaryDailyReportViewModel>>(trendTotalVisitors_graph.ToString(), trendTotalVisitors_graph, TrendMatricGraph, "=Fields.ValueDateTime", "=Fields.ValueIn");

                #endregion

                #region top bar dashboard summary

                Telerik.Reporting.ObjectDataSource objectDataSource = new Telerik.Reporting.ObjectDataSource();

                // All four dashboard tables bind to the same single summary object and show
                // different fields of it.
                dashboardTotalVisitors_table.DataSource = dashboardDailyReport;
                dashboardSalesConversion_table.DataSource = dashboardDailyReport;
                dashboardBestPerformDay_table.DataSource = dashboardDailyReport;
                dashboardBestPerformSite_table.DataSource = dashboardDailyReport;

                #endregion

                #region sales conversion summary
                // Only daily trend rows whose timestamp lies within the requested week are listed.
                SalesConversionTable.DataSource = Trend_Daily.ThisYear.AsReadOnly().Where(s => s.Timestamp >= startTimestamp && s.Timestamp <= endTimestamp);
                // The number is formatted with the culture set from the Language parameter, so the
                // decimal separator follows that language.
                salesConversionSum.Value = dashboardDailyReport.SalesConversion.ToString() + "%";
                #endregion

                #region sales conversion Monthly

                // The smallest and largest monthly visitor counts pick the scale divisor. The same
                // divisor also picks the label format, so the bar values and their labels stay in
                // step.
                int maxVisitorMonthly = Trend_Monthly.ThisYear.Max(s => s.ValueIn);
                int minVisitorMonthly = Trend_Monthly.ThisYear.Min(s => s.ValueIn);

                long denominatorMonthly = Helper.TelerikUtility.CheckValueDenominator(minVisitorMonthly, maxVisitorMonthly);
                string format2decimalMonthly = Helper.TelerikUtility.DenominatedStringFormat(denominatorMonthly);

                // Each month's visitor count is divided by the chosen divisor as a double, so
                // scaled values keep their fractions. Sales conversion is passed on unscaled for
                // the second y axis.
                IEnumerable<ViewModel.BranchSummaryDailyReportViewModel> obj_monthly = Trend_Monthly.ThisYear.AsReadOnly().Select(s => new ViewModel.BranchSummaryDailyReportViewModel
                {
                    ValueInDouble = (double)s.ValueIn / denominatorMonthly,
                    SalesConversion = s.SalesConversion,
                    Month = s.Month
                });

                // This draws a bar-and-line chart with month on x, scaled visitors on the first y
                // axis and sales conversion on the second. The last three arguments are the
                // visitor label format, a format of up to two decimals, and 270.
                Helper.TelerikUtility.PlotBarLineGraph_2YAxisLabel<IEnumerable<ViewModel.BranchSummaryDailyReportViewModel>>(graphSalesConversionMonthly.ToString(), graphSalesConversionMonthly, obj_monthly, "=Fields.Month",
                    Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Month, "=Fields.ValueInDouble", Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_NoofVisitor,
                    "=Fields.SalesConversion", Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + " (%)", fontName, format2decimalMonthly, "{0:0.##}", 270);

                #endregion

                #region sales conversion Weekly

                // The weekly chart follows the monthly pattern, with its own divisor taken from
                // the weekly minimum and maximum.
                int maxVisitorWeekly = Trend_Weekly.ThisYear.Max(s => s.ValueIn);
                int minVisitorWeekly = Trend_Weekly.ThisYear.Min(s => s.ValueIn);

                long denominatorWeekly = Helper.TelerikUtility.CheckValueDenominator(minVisitorWeekly, maxVisitorWeekly);
                string format2decimalWeekly = Helper.TelerikUtility.DenominatedStringFormat(denominatorWeekly);

                // Week numbers are turned into strings for the category axis.
                IEnumerable<ViewModel.BranchSummaryDailyReportViewModel> obj_weekly = Trend_Weekly.ThisYear.AsReadOnly().Select(s => new ViewModel.BranchSummaryDailyReportViewModel
                {
                    ValueInDouble = (double)s.ValueIn / denominatorWeekly,
                    SalesConversion = s.SalesConversion,
                    Week = s.Week.ToString()
                });

                Helper.TelerikUtility.PlotBarLineGraph_2YAxisLabel<IEnumerable<ViewModel.BranchSummaryDailyReportViewModel>>(graphSalesConversionWeekly.ToString(), graphSalesConversionWeekly, obj_weekly, "=Fields.Week",
                    Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Week, "=Fields.ValueInDouble", Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_NoofVisitor,
                    "=Fields.SalesConversion", Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + " (%)", fontName, format2decimalWeekly, "{0:0.##}", 270);

                #endregion

                #region sales conversion daily

                // The daily chart divisor comes from all daily trend rows, not only the requested
                // week.
                int maxVisitorDaily = Trend_Daily.ThisYear.Max(s => s.ValueIn);
                int minVisitorDaily = Trend_Daily.ThisYear.Min(s => s.ValueIn);

                long denominatorDaily = Helper.TelerikUtility.CheckValueDenominator(minVisitorDaily, maxVisitorDaily);
                string format2decimalDaily = Helper.TelerikUtility.DenominatedStringFormat(denominatorDaily);

                // The daily Date value is copied into DateString and used as the category field.
                IEnumerable<ViewModel.BranchSummaryDailyReportViewModel> obj_daily = Trend_Daily.ThisYear.AsReadOnly().Select(s => new ViewModel.BranchSummaryDailyReportViewModel
                {
                    ValueInDouble = (double)s.ValueIn / denominatorDaily,
                    SalesConversion = s.SalesConversion,
                    DateString = s.Date
                });

                Helper.TelerikUtility.PlotBarLineGraph_2YAxisLabel<IEnumerable<ViewModel.BranchSummaryDailyReportViewModel>>(graphSalesConversionDaily.ToString(), graphSalesConversionDaily, obj_daily, "=Fields.DateString",
                    Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Day, "=Fields.ValueInDouble", Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_NoofVisitor,
                    "=Fields.SalesConversion", Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + " (%)", fontName, format2decimalDaily, "{0:0.##}", 270);

                #endregion

                #region weekday sales conversion

                // Max and Min throw on an empty sequence. Unlike the weekend section, this section
                // has no count check, so an empty weekday list ends the handler in the catch.
                int maxVisitor = WeekdaysTraffic.Max(s => s.ValueIn);
                int minVisitor = WeekdaysTraffic.Min(s => s.ValueIn);

                long denominatorWeekday = Helper.TelerikUtility.CheckValueDenominator(minVisitor, maxVisitor);
                string format2decimalWeekday = Helper.TelerikUtility.DenominatedStringFormat(denominatorWeekday);

                // Hour becomes the category axis for the weekday traffic profile.
                IEnumerable<ViewModel.BranchSummaryDailyReportViewModel> obj2 = WeekdaysTraffic.AsReadOnly().Select(s => new ViewModel.BranchSummaryDailyReportViewModel
                {
                    ValueInDouble = (double)s.ValueIn / denominatorWeekday,
                    SalesConversion = s.SalesConversion,
                    Hour = s.Hour,
                });

                Helper.TelerikUtility.PlotBarLineGraph_2YAxisLabel<IEnumerable<ViewModel.BranchSummaryDailyReportViewModel>>(graphSalesConversionWeekday.ToString(), graphSalesConversionWeekday, obj2, "=Fields.Hour",
                    Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Hourly, "=Fields.ValueInDouble", Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_NoofVisitor,
                    "=Fields.SalesConversion", Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + " (%)", fontName, format2decimalWeekday, "{0:0.##}", 270);

                #endregion

                #region weekend sales conversion
                // The check is on the raw weekend hours before trend calculation. With none, a
                // message box replaces the chart and Max and Min are never called on an empty
                // list.
                if (WeekendHourData.Count == 0)
                {
                    GraphDataTextBox.Visible = true;
                    graphSalesConversionWeekend.Visible = false;
                }
                else
                {
                    GraphDataTextBox.Visible = false;
                    // Weekend scaling is computed separately from weekdays, so the two charts may
                    // use different divisors.
                    int maxVisitorWeekend = WeekendsTraffic.Max(s => s.ValueIn);
                    int minVisitorWeekend = WeekendsTraffic.Min(s => s.ValueIn);

                    long denominatorWeekend = Helper.TelerikUtility.CheckValueDenominator(minVisitorWeekend, maxVisitorWeekend);
                    string format2decimalWeekend = Helper.TelerikUtility.DenominatedStringFormat(denominatorWeekend);

                    IEnumerable<ViewModel.BranchSummaryDailyReportViewModel> obj3 = WeekendsTraffic.AsReadOnly().Select(s => new ViewModel.BranchSummaryDailyReportViewModel
                    {
                        ValueInDouble = (double)s.ValueIn / denominatorWeekend,
                        SalesConversion = s.SalesConversion,
                        Hour = s.Hour
                    });

                    Helper.TelerikUtility.PlotBarLineGraph_2YAxisLabel<IEnumerable<ViewModel.BranchSummaryDailyReportViewModel>>(graphSalesConversionWeekend.ToString(), graphSalesConversionWeekend, obj3, "=Fields.Hour",
                        Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_Hourly, "=Fields.ValueInDouble", Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_NoofVisitor,
                        "=Fields.SalesConversion", Helper.CompanySalesConversionWeeklyReportViewer.CompanySalesConversionWeeklyReportViewer_SalesConversion + " (%)", fontName, format2decimalWeekend, "{0:0.##}", 270);
                }
                #endregion

                #region branch statistics

                // The table lists branches alphabetically by name, not in rank order.
                BranchStatisticsTable.DataSource = branchSummaryDailyReport.OrderBy(s => s.BranchName);
                // Column headers repeat on every page when the table spans pages.
                BranchStatisticsTable.ColumnHeadersPrintOnEveryPage = true;

                #endregion

                #region seven day trend
                // The graph is set up with field bindings only. Unlike the other charts, no rows
                // are passed in this call.
                Helper.TelerikUtility.PlotAreaGraph_NoAxes_HasDataSource(graphSevenDayTrend.ToString(), graphSevenDayTrend, "=Fields.Date", "=Fields.SalesConversion");
                #endregion

                #region 7 day trend hyperlink

                NavigateToUrlAction sevenDayTrendLink = new NavigateToUrlAction();

                // The financial-week date is read again through the company found by id. The
                // Substring calls below need the value to be at least five characters long.
                string weekDate = CompanyService.GetCompany(companyId).Setting.FinancialWeekDate;
                // FinancialWeekDate is read as day in characters 0–1 and month in characters 3–4,
                // for example "01/04" gives 1 April. The year is the report end date's year, moved
                // back one year when that start would fall after the end date.
                DateTime fiscalStart = new DateTime(end.Year, Convert.ToInt32(weekDate.Substring(3, 2)), Convert.ToInt32(weekDate.Substring(0, 2)));
                if (fiscalStart > end)
                    fiscalStart = fiscalStart.AddYears(-1);

                // Both dates use the order chosen by the dateFormat parameter. The quoted slashes
                // force a literal "/" instead of the separator of the culture set earlier.
                if (dateFormat == "dateFirst")
                {
                    // The link spans the financial-year start to the report end. The URL prefix
                    // comes from a member of the class.
                    sevenDayTrendLink.Url = tormeToURL + "FensaTix/Analytics?range=3&selectedregionid=&parameter=101,311&start=" + fiscalStart.ToString("dd'/'MM'/'yyyy") + "&end=" + end.ToString("dd'/'MM'/'yyyy") + "&companyid=" + companyId.ToString() + "&selectedMode=company&isGeneratePDF=false";
                }
                else
                {
                    sevenDayTrendLink.Url = tormeToURL + "FensaTix/Analytics?range=3&selectedregionid=&parameter=101,311&start=" + fiscalStart.ToString("MM'/'dd'/'yyyy") + "&end=" + end.ToString("MM'/'dd'/'yyyy") + "&companyid=" + companyId.ToString() + "&selectedMode=company&isGeneratePDF=false";
                }

                // Clicking the weekly chart opens this year-to-date link.
                graphSalesConversionWeekly.Action = sevenDayTrendLink;

                NavigateToUrlAction sevenDayTrendLink2 = new NavigateToUrlAction();

                if (dateFormat == "dateFirst")
                {
                    // The daily link starts 31 days before the end date. For example, an end of 31
                    // Jan gives a start of 31 Dec.
                    sevenDayTrendLink2.Url = tormeToURL + "FensaTix/Analytics?range=2&selectedregionid=&parameter=101,311&start=" + end.AddDays(-31).ToString("dd'/'MM'/'yyyy") + "&end=" + end.ToString("dd'/'MM'/'yyyy") + "&companyid=" + companyId.ToString() + "&selectedMode=company&isGeneratePDF=false";
                }
                else
                {
                    sevenDayTrendLink2.Url = tormeToURL + "FensaTix/Analytics?range=2&selectedregionid=&parameter=101,311&start=" + end.AddDays(-31).ToString("MM'/'dd'/'yyyy") + "&end=" + end.ToString("MM'/'dd'/'yyyy") + "&companyid=" + companyId.ToString() + "&selectedMode=company&isGeneratePDF=false";
                }

                // Clicking the daily chart opens this 31-day link.
                graphSalesConversionDaily.Action = sevenDayTrendLink2;

                #endregion
            }
            catch (Exception ex)
            {
                // The log entry carries the exception, a tag built from the report type name, the
                // current user name and the run's parameters. Nothing is rethrown, so rendering
                // continues with whatever state the report reached.
                Helper.VariableExtension.WriteExceptionLog(ex, "TelerikReport-" + GetType().Name, Helper.MyHelper.UserName, processor.Parameters);
            }
        }
    }
}
