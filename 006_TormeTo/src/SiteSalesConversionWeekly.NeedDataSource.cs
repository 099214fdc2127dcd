/*
 * Fills the weekly site sales-conversion report when the report asks for its data. It reads the
 * report parameters, switches the thread culture to the requested language, loads the company and
 * its settings, parses the date range, and fetches daily and hourly branch summaries through
 * services taken from the application container. The report is marked unavailable, with every
 * section hidden and an error code and message shown, when any of these holds: the hourly data
 * ends before the requested end date, the hourly data is empty, or the hourly data has zero
 * transactions. Otherwise it computes monthly, weekly, daily and hour-of-day trends plus league
 * statistics, binds tables, sets localized labels, plots graphs scaled by a per-series denominator
 * and attaches links to an analytics page. Any exception inside the main block is written to the
 * log with the report parameters and is not rethrown.
 */
namespace TormeTo
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Threading;
    using System.Web;
    using TormeTo.Enums;
    using TormeTo.Helper;
    using TormeTo.Models;
    using TormeTo.Services.CompositeService;
    using TormeTo.Services.SingularService;
    using TormeTo.ViewModel;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using Telerik.Reporting.Processing;

    public partial class SiteSalesConversionWeekly : Telerik.Reporting.Report
    {
        /// <summary>
        /// Expects sender to be the processing-side report instance that carries the parameter
        /// values for this render. The cast on it sits before the try block, so a sender of another
        /// type throws without reaching the logging catch at the end.
        /// </summary>
        private void SiteSalesConversionWeekly_NeedDataSource(object sender, EventArgs e)
        {
            // All five services are resolved from the static application container each time this
            // handler runs. They are used only inside this call.
            var fFBranchSummaryHourlyReportService = MvcApplication.container.GetInstance<FFBranchSummaryHourlyReportService>();
            var fFBranchSummaryDailyReportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            var fFCompositeService = MvcApplication.container.GetInstance<FFCompositeService>();
            var _companyService = MvcApplication.container.GetInstance<CompanyService>();
            var _companySettingService = MvcApplication.container.GetInstance<CompanySettingService>();
           

            // The processing report is the only source of parameter values below, and it is also
            // handed to the exception log so the failing parameters are recorded.
            Telerik.Reporting.Processing.Report processor = (Telerik.Reporting.Processing.Report)sender;

            try
            {
                System.DateTime startDateUI;
                System.DateTime endDateUI;
                DateTime startd;
                DateTime endd;
                Boolean showData = false;
                long startTimestamp;
                long endTimestamp;
                long lastWeekStartTimestamp;
                long lastWeekEndTimestamp;

                // Both date parameters are cast straight to DateTime, so a missing or non-date
                // value throws here and lands in the outer catch before anything is hidden or
                // shown.
                startDateUI = (DateTime)processor.Parameters["Date"].Value;
                endDateUI = (DateTime)processor.Parameters["endDate"].Value;
                // weekNo is only displayed, in the period line and in the week column header
                // further down; no calculation uses it.
                var weekNo = processor.Parameters["Week"].Value;
                var dateFormat = processor.Parameters["dateFormat"].Value.ToString();

                // The period line formats the two dates with DateTime's default ToString. This
                // runs before the Language culture is applied a few lines below, so the date text
                // follows whatever culture the thread had on entry.
                dayDate.Value = $"{Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_ReportPeriod}: {startDateUI} - {endDateUI} ({Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Week} {weekNo})";
                var companyCode = processor.Parameters["CompanyCode"].Value.ToString();
                var companyName = processor.Parameters["CompanyName"].Value.ToString();
                var branchId = processor.Parameters["BranchID"].Value.ToString();
                // The Stores text heads the report title here and again when the title is replaced
                // on the success path.
                var stores = processor.Parameters["Stores"].Value.ToString();

                // This first title is what remains visible only if the handler fails before the
                // success branch rewrites it; on the unavailable path the title box is hidden.
                reportTitle.Value = $"{stores.ToUpper()} {Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_SiteSalesConversionWeeklyReport.ToUpper()}";

                // Language
                var language = processor.Parameters["Language"].Value.ToString();


                // The default font name is passed to every bar-and-line graph plotted further
                // down.
                var setFont = Utility.Telerik_GetDefaultFontName();
                // new CultureInfo throws for an unknown culture name, which the outer catch logs.
                // Setting both cultures on the current thread makes later {0:N0} formatting and
                // decimal ToString calls use this language's separators.
                CultureInfo newCulture = new CultureInfo(language);
                Thread.CurrentThread.CurrentUICulture = newCulture;
                Thread.CurrentThread.CurrentCulture = newCulture;

                // The company's ID selects the settings row, and its DataSettings list decides
                // later whether the report runs in coverage mode.
                var company = _companyService.GetCompany(companyCode);

                // The predicate matches settings by the company ID just loaded. The result may be
                // null, and the code below handles that case for the week start.
                var companySetting = _companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);

                // companyID feeds only the analytics links at the end. It comes from the company
                // code when one is given, and from the settings row otherwise.
                long companyID = 0;
                if(companyCode != "")
                    companyID = _companyService.GetCompany(companyCode).ID;
                else
                    companyID = companySetting.CompanyId;

                // The Sunday default never survives. Settings text "Sunday" or "Saturday" maps
                // directly, while any other text, or no settings row at all, gives Monday.
                DayOfWeek companyStartOfWeek = DayOfWeek.Sunday;

                int startTimeOfDay = 15;
                int endTimeOfDay = 30;

                var testOutDateFormat = new string[] { "1", "1" };
                if (companySetting != null)
                {
                    // The comparison is exact and case-sensitive, so "sunday" in lower case would
                    // also fall through to Monday.
                    companyStartOfWeek = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
                }
                else
                {
                    companyStartOfWeek = DayOfWeek.Monday;
                }

                // The two dates are initialized so the local parseDate function can assign them as
                // captured variables.
                startd = new DateTime();
                endd = new DateTime();
                // Reads the Date and endDate parameters (DateTime values) in the given pattern.
                void parseDate(string format)
                {
                    // Formatting with the pattern and parsing back with the same pattern keeps
                    // only day, month and year, so any time of day on a parameter becomes
                    // midnight. startd and endd are therefore whole dates, unlike startDateUI and
                    // endDateUI.
                    startd = DateTime.ParseExact(startDateUI.ToString(format, CultureInfo.InvariantCulture), format, CultureInfo.InvariantCulture);
                    endd = DateTime.ParseExact(endDateUI.ToString(format, CultureInfo.InvariantCulture), format, CultureInfo.InvariantCulture);
                }

                // monthdayyear holds the day-first pattern and daymonthyear the month-first
                // pattern. The branches below select between them by the pattern strings.
                var monthdayyear = "dd/MM/yyyy";
                var daymonthyear = "MM/dd/yyyy";

                // "dateFirst" tries the day-first pattern first and retries with the month-first
                // pattern if parsing throws; any other setting tries them in the reverse order. A
                // failure in the retry escapes to the outer catch.
                if (dateFormat == "dateFirst")
                {
                    try
                    {
                        parseDate(monthdayyear);
                    }
                    catch
                    {
                        parseDate(daymonthyear);
                    }
                }
                else
                {
                    try
                    {
                        parseDate(daymonthyear);
                    }
                    catch { parseDate(monthdayyear); }
                }

                // comparingEndday starts equal to endd and may move to the last day of hourly data
                // below. If it ends up earlier than endd, the report is treated as unavailable.
                DateTime comparingEndday = endd;

                startTimestamp = Helper.Utility.ConvertToTimestamp(startd);
                endTimestamp = Helper.Utility.ConvertToTimestamp(endd);
                // The previous-week range is the parsed range shifted back exactly seven days.
                lastWeekStartTimestamp = Helper.Utility.ConvertToTimestamp(startd.AddDays(-7));
                lastWeekEndTimestamp = Helper.Utility.ConvertToTimestamp(endd.AddDays(-7));


                // date time with financial year
                var week = Helper.Utility.GetFinancialWeekList(startd, companySetting);
                // The financial week list for startd supplies this year's financial start, which
                // opens the daily query. It also supplies the ThisMonth and LastMonth ranges that
                // the daily graphs are cut from later.
                var thisYearFYStart = week.ThisYear.FinancialStartDate;
                var thisYearFYEnd = week.ThisYear.FinancialEndDate;

                var filterStart = Helper.Utility.ConvertToTimestamp(startd);
                var filterEnd = Helper.Utility.ConvertToTimestamp(endd);

                // branchName stays empty throughout, so the queries filter by the numeric BranchID
                // and the title later takes its form without a branch name.
                var branchName = "";

                // Get Company Raw Data By Branch ID
                var branchSummaryDailyViewModel = fFCompositeService.GetBranchSummaryReport(thisYearFYStart, endd, branchName, Convert.ToInt64(branchId), true, true, "", "");
                // The daily query spans from the financial year start to endd, giving the
                // year-to-date series the monthly and weekly trends need. The hourly query covers
                // only the requested range and receives the company's week start.
                var branchSummaryHourlyViewModel = fFCompositeService.GetBranchHourlyReport(startd, endd, branchName, Convert.ToInt64(branchId), companyStartOfWeek, true, "", "");

                // validation
                var checkingValidDate = branchSummaryDailyViewModel.OrderByDescending(o => o.Date).FirstOrDefault();

                // Only when hourly rows exist and the newest daily row is not marked "Predict"
                // does the last hourly date replace endd for the availability check. Otherwise
                // comparingEndday stays equal to endd and that part of the check passes.
                if(branchSummaryHourlyViewModel.Count > 0 && checkingValidDate != null && checkingValidDate.PatchStatus != "Predict")
                {
                    // Only the date part is kept, so hourly data reaching any hour of the end day
                    // counts as reaching endd.
                    comparingEndday = branchSummaryHourlyViewModel.Max(s => s.ValueDateTime).Date;
                }

                var showDataCoverage = false;

                // Only settings of the StoreHourlyPattern type are read. If several exist, the
                // last one wins, because each match overwrites the flag.
                if (company.DataSettings.Count() > 0)
                {
                    foreach (var dataSetting in company.DataSettings)
                    {
                        // The setting's Attribute is read as a JSON boolean.
                        if (dataSetting.Type.ID == Convert.ToInt64(EnumDataSettingType.StoreHourlyPattern))
                        {
                            // true means strict -> only based on hourly aggregated data
                            showDataCoverage = Helper.Utility.ReadJson<bool>(dataSetting.Attribute);
                        }
                    }
                }
                // In coverage mode, daily rows are limited to those with resolution, and hourly
                // rows are then limited to the days that remain.
                if (showDataCoverage)
                {
                    // store summary have to check aggregation status
                    branchSummaryDailyViewModel = branchSummaryDailyViewModel.Where(w => w.AggregationStatus == (int)EnumAggregationStatus.HaveResolution).ToList();
                    // Hourly rows are kept only when the date part of their ValueDateTime equals
                    // one of the remaining daily ValueDateTime values.
                    List<DateTime> remainingDates = branchSummaryDailyViewModel.Select(s => s.ValueDateTime).Distinct().ToList();
                    branchSummaryHourlyViewModel = branchSummaryHourlyViewModel.Where(w => remainingDates.Contains(w.ValueDateTime.Date)).ToList();
                    // showData is false here. Only filtered daily rows whose graph value is
                    // non-zero are counted.
                    var coverageCount = branchSummaryDailyViewModel.Where(s => Helper.Utility.GetGraphValue(s, showData) != 0).Count();
                    // With 1 counted day the suffix reads "1 Coverage Day", with 3 it reads "3
                    // Coverage Days", and with 0 it reads "0 Coverage Day".
                    dayDate.Value += "\n" + coverageCount + " Coverage Day" + (coverageCount > 1 ? "s" : "");
                }

                // The transaction total comes from the hourly rows after any coverage filtering,
                // so a coverage filter that removes every transaction also makes the report
                // unavailable.
                var totalEntriesRawDataCount = branchSummaryHourlyViewModel.Sum(s => s.TransactionCount);

                Boolean showDenominator = false;

                // The outside-traffic panels are hidden on both the unavailable and the available
                // path.
                sectionOutsideTraffic_panel.Visible = false;
                outsideTraffic2_panel.Visible = false;

                // Unavailable when the data stops short of endd, when there are no hourly rows, or
                // when the hourly rows hold zero transactions. For example, with endd on the 7th
                // and the last hourly row on the 5th, comparingEndday < endd and the error view is
                // shown.
                if (comparingEndday < endd || branchSummaryHourlyViewModel.Count == 0 || totalEntriesRawDataCount == 0)
                {
                    // report is not avaiable
                    // invisible all items
                    reportTitle.Visible = false;
                    // Every content section, table, label and separator shape is hidden so that
                    // only the error box and message remain visible.
                    dayDate.Visible = false;
                    Note.Visible = false;
                    overviewTable.Visible = false;
                    LeagueStatistics.Visible = false;
                    WeeklyConversion.Visible = false;
                    ThisStore.Visible = false;
                    LSWeeklyConversionSolesConversion.Visible = false;
                    CoRank.Visible = false;
                    Company.Visible = false;
                    Range.Visible = false;
                    LSCompanySalesConversion.Visible = false;
                    Average.Visible = false;
                    Lowest.Visible = false;
                    Highest.Visible = false;
                    SalesConversionSection.Visible = false;
                    SCMonthlyTrend.Visible = false;
                    SCWeek.Visible = false;
                    SCNoofVisitor.Visible = false;
                    SCTransaction.Visible = false;
                    SCConversion.Visible = false;
                    SCTotal.Visible = false;
                    SCWeeklyTrend.Visible = false;
                    SCDailyTrend.Visible = false;
                    SCVisitorProfile.Visible = false;
                    SCWeekdays.Visible = false;
                    SCWeekends.Visible = false;
                    SalesConversionTable.Visible = false;
                    weekendsDataNotAvailable_txt.Visible = false;
                    sectionLine.Visible = false;
                    shape1.Visible = false;
                    WeeklyConversionTable.Visible = false;
                    CompanyTable.Visible = false;
                    shape2.Visible = false;
                    // The error box and message stay visible on this path only; the success path
                    // hides both.
                    errorBox.Value = "ERR103";
                    errorMessage.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_ReportIsNotAvailable;
                }
                else
                {
                    // Success path. Every value assigned below replaces designer defaults for this
                    // render only.
                    errorBox.Visible = false;
                    errorMessage.Visible = false;

                    // get data within operating hour only
                    List<BranchSummaryHourlyReportViewModel> branchwithinOperatingModel = fFBranchSummaryHourlyReportService.GetDataWithinOperatingHour(branchSummaryHourlyViewModel, true, true);

                    // Monthly Trend
                    MonthlyDataViewModel monthlyTrend = fFBranchSummaryDailyReportService.CalculateMonthlyTrend(branchSummaryDailyViewModel, startd, companyStartOfWeek, week, companySetting,false);

                    // Weekly Trend
                    WeeklyDataViewModel weeklyTrend = fFBranchSummaryDailyReportService.CalculateWeeklyTrend(branchSummaryDailyViewModel, startd, companyStartOfWeek, week,false);

                    // Daily Trend
                    DailyDataViewModel dailyTrend = fFBranchSummaryDailyReportService.CalculateDailyTrend(branchSummaryDailyViewModel, endd);

                    // First Panel
                    var matricData = fFBranchSummaryDailyReportService.CalculateMatricData(branchSummaryDailyViewModel, true, endd);
                    // matricData summarizes the daily series up to endd. Each total prints "-"
                    // when it is zero, so zero and absent values look alike. N0 adds the culture's
                    // group separators, for example 12345 becomes "12,345" under en-US.
                    overviewTable.DataSource = matricData;
                    TotalNoOfVisitor.Value = matricData.ValueIn == 0 ? "-" : String.Format("{0:N0}", matricData.ValueIn);
                    TotalTransactionCount.Value = matricData.TransactionCount == 0 ? "-" : String.Format("{0:N0}", matricData.TransactionCount);
                    // Ratios use plain ToString, so the number of decimals depends on the value
                    // and the separator on the current culture.
                    TotalSalesConversionValue.Value = matricData.SalesConversion == 0 ? "-" : matricData.SalesConversion.ToString();
                    TotalOutsideTraffic.Value = matricData.OutsideTraffic == 0 ? "-" : String.Format("{0:N0}", matricData.OutsideTraffic);
                    // The visitor total is written twice, once for the main panel and once for the
                    // outside-traffic panel.
                    TotalNoOfVisitor2.Value = matricData.ValueIn == 0 ? "-" : String.Format("{0:N0}", matricData.ValueIn);
                    TotalTurnInRate.Value = matricData.TurnInRate == 0 ? "-" : matricData.TurnInRate.ToString();

                    // Visitor Trend Weekdays
                    List<BranchSummaryHourlyReportViewModel> weekDay = branchwithinOperatingModel.Where(w => !w.IsWeekend).OrderBy(o => o.ValueDateTime.Hour).ToList();
                    // Operating-hour rows are split on IsWeekend and ordered by hour before
                    // CalculateVisitorTrend groups them into the hour-of-day profiles plotted
                    // later.
                    List<BranchSummaryHourlyReportViewModel> weekdayGroupList = fFBranchSummaryHourlyReportService.CalculateVisitorTrend(weekDay, true, true);
                    // Visitor Trend Weekends
                    List<BranchSummaryHourlyReportViewModel> weekend = branchwithinOperatingModel.Where(w => w.IsWeekend).OrderBy(o => o.ValueDateTime.Hour).ToList();
                    // The weekend profile may be empty. The weekend check further down relies on
                    // the ungrouped weekend list, not on this one.
                    List<BranchSummaryHourlyReportViewModel> weekendGroupList = fFBranchSummaryHourlyReportService.CalculateVisitorTrend(weekend, true, true);


                    // LEAGUE STATISTICS
                    var leagueRawData = fFCompositeService.GetBranchSummaryReport(startd, endd, "", 0, true, true, companyCode, "");
                    // League rows come from a query that passes branch 0 and the company code
                    // instead of this branch. They are sorted by descending sales conversion
                    // before CalculateLeagueStatistics derives this branch's rank and the league
                    // figures from them.
                    List<BranchSummaryDailyReportViewModel> leagueStatistics = leagueRawData.OrderByDescending(o => o.SalesConversion).ToList();
                    // The result goes to a class-level field rather than a local. The tooltip
                    // values below are read from it.
                    leagueStatisticsRawData = fFBranchSummaryDailyReportService.CalculateLeagueStatistics(leagueStatistics, startd, Convert.ToInt64(branchId));

                    // VISITOR, Sales Conversion PAGE
                    // MTD
                    SalesConversionTable.DataSource = dailyTrend.ThisYear.Where(s => s.DateTime >= startDateUI && s.DateTime <= endDateUI);
                    // Both tables filter the daily trend with the raw parameter values rather than
                    // the parsed dates, so the bounds keep any time of day the parameters carry.
                    OutsideTrafficTable.DataSource = dailyTrend.ThisYear.Where(s => s.DateTime >= startDateUI && s.DateTime <= endDateUI);

                    // WTDs
                    List<WeeklyData> thisAndLastWeekData = new List<WeeklyData>();
                    // The empty list created above is replaced by this result. It holds the
                    // this-week and last-week summaries that CalculateDifference compares.
                    thisAndLastWeekData = fFBranchSummaryDailyReportService.GetThisAndLastWeekData(weeklyTrend, startd, endd);

                    // MTW
                    List<List<DailyData>> mtwLists = new List<List<DailyData>>();
                    // mtwLists[0] is the current financial month and mtwLists[1] the previous one,
                    // both cut from the year-to-date daily trend. The area graphs below index into
                    // this list.
                    mtwLists.Add(dailyTrend.ThisYear.Where(s => s.DateTime >= week.ThisMonth.Start && s.DateTime <= week.ThisMonth.End).ToList());
                    mtwLists.Add(dailyTrend.ThisYear.Where(s => s.DateTime >= week.LastMonth.Start && s.DateTime <= week.LastMonth.End).ToList());

                    // WEEK VS WEEK VARIANCE
                    BranchSummaryDailyReportViewModel weekWeekComparison = fFBranchSummaryDailyReportService.CalculateDifference(thisAndLastWeekData);

                    // branchName is always empty at this point, so the first form is the one used.
                    // The text keeps a trailing space.
                    reportTitle.Value = (branchName == "") ?
                            $"{stores.ToUpper()} {Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_StoreSalesConversionReport.ToUpper()} "
                            : $"{stores.ToUpper()} ({branchName.ToUpper()}) {Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_StoreSalesConversionReport.ToUpper()} ";

                    // SUMMARY
                    ThisWeek.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_ThisWeek;
                    // All labels come from the same localized helper strings, fetched after the
                    // thread culture was switched.
                    LastWeek.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_LastWeek;
                    Changes.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Changes;
                    BestPerformDay.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_BestPerformDay;
                    OutsideTraffic.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_OutsideTraffic;
                    TurnInRate.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_TurnInRate;
                    VisitorCount.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_VisitorCount;
                    // LEAGUE STATISTICS
                    LeagueStatistics.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_LeagueStatistics.ToUpper();

                    // VISITOR, Sales Conversion PAGE
                    SalesConversionSection.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_SalesConversion.ToUpper();

                    SCMonthlyTrend.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_MonthlyTrend;
                    SCWeeklyTrend.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_WeeklyTrend;
                    SCDailyTrend.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_DailyTrend;
                    SCVisitorProfile.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_VisitorProfile;
                    SCWeekdays.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Weekdays;
                    SCWeekends.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Weekends;
                    WeeklyConversion.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_WeeklyConversion;
                    Company.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Company;
                    // The note line joins two localized strings with "* " in front and ": "
                    // between them.
                    Note.Value = "* " + Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Note + ": " + Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_VarienceVersusLastWeek;
                    ThisStore.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_ThisStore;
                    CoRank.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_CoRank;
                    Range.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Range;
                    Average.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Average;
                    Lowest.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Lowest;
                    Highest.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Highest;



                    // The week column header repeats the week number taken from the parameters.
                    SCWeek.Value = $"{Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Week} {weekNo}";
                    SCNoofVisitor.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_NoofVisitor;
                    SCTransaction.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_TransactionCount;
                    SCConversion.Value = $"{Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_SalesConversion} (%)";
                    SCTotal.Value = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Total;

                    // This Store Tooltip
                    leagueStatisticsSalesConversion.Value = leagueStatisticsRawData.SalesConversion > 0 ? Math.Abs(Math.Round(leagueStatisticsRawData.SalesConversion, 2)).ToString() + "%" : "-";
                    // Rank prints as position over store count, for example rank 3 of 12 stores
                    // shows "3/12". A zero rank shows "-/-".
                    companyRank.Value = leagueStatisticsRawData.Rank > 0 ? leagueStatisticsRawData.Rank.ToString() + "/" + leagueStatisticsRawData.TotalNumberOfStores.ToString() : "-/-";
                    AverageSalesConversion.Value = leagueStatisticsRawData.AverageSalesConversion > 0 ? Math.Abs(Math.Round(leagueStatisticsRawData.AverageSalesConversion, 2)).ToString() + "%" : "-";
                    LowestSalesConversion.Value = leagueStatisticsRawData.LowestSalesConversion > 0 ? Math.Abs(Math.Round(leagueStatisticsRawData.LowestSalesConversion, 2)).ToString() + "%" : "-";
                    HighestSalesConversionLeague.Value = leagueStatisticsRawData.HighestSalesConversion > 0 ? Math.Abs(Math.Round(leagueStatisticsRawData.HighestSalesConversion, 2)).ToString() + "%" : "-";
                    // The highest league value fills two text boxes with the same formatted value.
                    HighestSalesConversion.Value = leagueStatisticsRawData.HighestSalesConversion > 0 ? Math.Abs(Math.Round(leagueStatisticsRawData.HighestSalesConversion, 2)).ToString() + "%" : "-";

                    // Tooltips are set only on the four trend headings.
                    SCMonthlyTrend.ToolTip.Text = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Tooltip_MonthlyTrend;
                    SCWeeklyTrend.ToolTip.Text = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Tooltip_WeeklyTrend;
                    SCDailyTrend.ToolTip.Text = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Tooltip_DailyTrend;
                    SCVisitorProfile.ToolTip.Text = Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Tooltip_VisitorProfile;

                    // PLOT GRAPHS
                    // Daily Trend
                    TelerikUtility.PlotAreaGraph_NoAxes(graph2.ToString(), graph2, mtwLists[1], "=Fields.Timestamp", "=Fields.SalesConversion");
                    // Each graph's ToString result is passed as its identifier. graph11 plots the
                    // current month's sales conversion, while graph2, graph12, graph13 and graph14
                    // plot fields from the previous month list mtwLists[1].
                    TelerikUtility.PlotAreaGraph_NoAxes(graph11.ToString(), graph11, mtwLists[0], "=Fields.Timestamp", "=Fields.SalesConversion");
                    TelerikUtility.PlotAreaGraph_NoAxes(graph12.ToString(), graph12, mtwLists[1], "=Fields.Timestamp", "=Fields.OutsideTraffic");
                    TelerikUtility.PlotAreaGraph_NoAxes(graph13.ToString(), graph13, mtwLists[1], "=Fields.Timestamp", "=Fields.TurnInRate");
                    TelerikUtility.PlotAreaGraph_NoAxes(graph14.ToString(), graph14, mtwLists[1], "=Fields.Timestamp", "=Fields.ValueIn");

                    // Monthly Trend
                    var maxMonthVisitorCount = monthlyTrend.ThisYear.Max(s => s.ValueIn);
                    // Each series is scaled by a denominator that CheckValueDenominator picks from
                    // its minimum and maximum. DenominatedStringFormat then gives the matching
                    // axis format, so the axis labels stay consistent with the scaled bars.
                    var minMonthVisitorCount = monthlyTrend.ThisYear.Min(s => s.ValueIn);
                    var denominatorMonthlySalesConversion = TelerikUtility.CheckValueDenominator(minMonthVisitorCount, maxMonthVisitorCount);
                    var numberformatMonthlySalesConversion = TelerikUtility.DenominatedStringFormat(denominatorMonthlySalesConversion);

                    var maxMonthOutsideTraffic = monthlyTrend.ThisYear.Max(s => s.OutsideTraffic);
                    var minMonthOutsideTraffic = monthlyTrend.ThisYear.Min(s => s.OutsideTraffic);
                    var denominatorMonthlyOutsideTraffic = TelerikUtility.CheckValueDenominator(minMonthOutsideTraffic, maxMonthOutsideTraffic);
                    // Outside traffic gets its own denominator and format, independent of the
                    // visitor scaling.
                    var numberformatMonthlyOutsideTraffic = TelerikUtility.DenominatedStringFormat(denominatorMonthlyOutsideTraffic);

                    // Select builds a deferred query, so the divisions run when the graph
                    // enumerates it. For example, with a denominator of 1000, a month with 25000
                    // visitors plots as 25, while sales conversion stays unscaled.
                    IEnumerable<BranchSummaryDailyReportViewModel> mtd = monthlyTrend.ThisYear.AsReadOnly().Select(s => new BranchSummaryDailyReportViewModel
                    {
                        ValueInDouble = s.ValueIn / (double)denominatorMonthlySalesConversion,
                        SalesConversion = s.SalesConversion,
                        Month = s.Month,
                        OutsideTrafficDouble = s.OutsideTraffic / (double)denominatorMonthlyOutsideTraffic

                    });

                    // Weekly Trend
                    var maxWeeklyVisitorCount = weeklyTrend.ThisYear.Max(s => s.ValueIn);
                    var minWeeklyVisitorCount = weeklyTrend.ThisYear.Min(s => s.ValueIn);
                    // Weekly scaling follows the same min/max denominator rule, applied to this
                    // year's weekly rows.
                    var denominatorWeeklySalesConversion = TelerikUtility.CheckValueDenominator(minWeeklyVisitorCount, maxWeeklyVisitorCount);
                    var numberformatWeeklySalesConversion = TelerikUtility.DenominatedStringFormat(denominatorWeeklySalesConversion);

                    var maxWeekOutsideTraffic = weeklyTrend.ThisYear.Max(s => s.OutsideTraffic);
                    var minWeekOutsideTraffic = weeklyTrend.ThisYear.Min(s => s.OutsideTraffic);
                    var denominatorWeeklyOutsideTraffic = TelerikUtility.CheckValueDenominator(minWeekOutsideTraffic, maxWeekOutsideTraffic);
                    var numberformatWeeklyOutsideTraffic = TelerikUtility.DenominatedStringFormat(denominatorWeeklyOutsideTraffic);

                    
                    
                    
                    // Week becomes a string so the weekly chart can use it as a category label on
                    // the x axis.
                    IEnumerable<BranchSummaryDailyReportViewModel> wtd = weeklyTrend.ThisYear.AsReadOnly().Select(s => new BranchSummaryDailyReportViewModel
                    {
                        ValueInDouble = s.ValueIn / (double)denominatorWeeklySalesConversion,
                        SalesConversion = s.SalesConversion,
                        Week = s.Week.ToString(),
                        OutsideTrafficDouble = s.OutsideTraffic / (double)denominatorWeeklyOutsideTraffic
                    });

                    // Daily Trend
                    var maxDailyVisitorCount = dailyTrend.ThisYear.Max(s => s.ValueIn);
                    var minDailyVisitorCount = dailyTrend.ThisYear.Min(s => s.ValueIn);
                    // Daily scaling follows the same min/max denominator rule, applied to the
                    // whole year-to-date daily series.
                    var denominatorDailySalesConversion = TelerikUtility.CheckValueDenominator(minDailyVisitorCount, maxDailyVisitorCount);
                    var numberformatdailySalesConversion = TelerikUtility.DenominatedStringFormat(denominatorDailySalesConversion);

                    var maxDailyOutsideTraffic = dailyTrend.ThisYear.Max(s => s.OutsideTraffic);
                    var minDailyOutsideTraffic = dailyTrend.ThisYear.Min(s => s.OutsideTraffic);
                    var denominatorDailyOutsideTraffic = TelerikUtility.CheckValueDenominator(minDailyOutsideTraffic, maxDailyOutsideTraffic);
                    var numberformatdailyOutsideTraffic = TelerikUtility.DenominatedStringFormat(denominatorDailyOutsideTraffic);
                    
                    
                    
                    // The day's Date value goes into the DayOfWeek field, which the daily chart
                    // reads as its x axis.
                    IEnumerable<BranchSummaryDailyReportViewModel> dtd = dailyTrend.ThisYear.AsReadOnly().Select(s => new BranchSummaryDailyReportViewModel
                    {
                        ValueInDouble = s.ValueIn / (double)denominatorDailySalesConversion,
                        SalesConversion = s.SalesConversion,
                        DayOfWeek = s.Date,
                        OutsideTrafficDouble = s.OutsideTraffic / (double)denominatorDailyOutsideTraffic
                    });

                    // Weekday
                    var maxWeekdayVisitorCount = weekdayGroupList.Max(s => s.ValueIn);
                    var minWeekdayVisitorCount = weekdayGroupList.Min(s => s.ValueIn);
                    // Weekday scaling uses the grouped hour-of-day profile built from
                    // operating-hour rows.
                    var denominatorWeekdaySalesConversion = TelerikUtility.CheckValueDenominator(minWeekdayVisitorCount, maxWeekdayVisitorCount);
                    var numberformatWeekdaySalesConversion = TelerikUtility.DenominatedStringFormat(denominatorWeekdaySalesConversion);

                    var maxWeekdayOutsideTraffic = weekdayGroupList.Max(s => s.OutsideTraffic);
                    var minWeekdayOutsideTraffic = weekdayGroupList.Min(s => s.OutsideTraffic);
                    var denominatorWeekdayOutsideTraffic = TelerikUtility.CheckValueDenominator(minWeekdayOutsideTraffic, maxWeekdayOutsideTraffic);
                    var numberformatWeekdayOutsideTraffic = TelerikUtility.DenominatedStringFormat(denominatorWeekdayOutsideTraffic);
                    
                    
                    // Hour carries the hour-of-day grouping key that the weekday chart plots along
                    // its x axis.
                    IEnumerable<BranchSummaryDailyReportViewModel> wdtd = weekdayGroupList.AsReadOnly().Select(s => new BranchSummaryDailyReportViewModel
                    {
                        ValueInDouble = s.ValueIn / (double)denominatorWeekdaySalesConversion,
                        SalesConversion = s.SalesConversion,
                        Hour = s.Hour,
                        OutsideTrafficDouble = s.OutsideTraffic / (double)denominatorWeekdayOutsideTraffic
                    });
                    // The weekend test uses the ungrouped weekend rows. With none, both weekend
                    // charts are hidden, the not-available texts are shown, and the weekend
                    // scaling and plotting are skipped.
                    if (weekend.Count == 0)
                    {
                        weekendTrendSalesConversion.Visible = false;
                        weekendTrendOutsideTraffic.Visible = false;
                        OTWeekendsDataNotAvailable_txt.Visible = true;
                        weekendsDataNotAvailable_txt.Visible = true;
                    }
                    else
                    {
                        OTWeekendsDataNotAvailable_txt.Visible = false;
                        weekendsDataNotAvailable_txt.Visible = false;
                        // Weekend
                        var maxWeekendVisitorCount = weekendGroupList.Max(s => s.ValueIn);
                        var minWeekendVisitorCount = weekendGroupList.Min(s => s.ValueIn);
                        // Weekend scaling mirrors the weekday scaling, but is computed only when
                        // weekend rows exist.
                        var denominatorWeekendSalesConversion = TelerikUtility.CheckValueDenominator(minWeekendVisitorCount, maxWeekendVisitorCount);
                        var numberformatWeekendSalesConversion = TelerikUtility.DenominatedStringFormat(denominatorWeekendSalesConversion);

                        var maxWeekendOutsideTraffic = weekendGroupList.Max(s => s.OutsideTraffic);
                        var minWeekendOutsideTraffic = weekendGroupList.Min(s => s.OutsideTraffic);
                        var denominatorWeekendOutsideTraffic = TelerikUtility.CheckValueDenominator(minWeekendOutsideTraffic, maxWeekendOutsideTraffic);
                        var numberformatWeeklyOTWeekendOutsideTraffic = TelerikUtility.DenominatedStringFormat(denominatorWeekendOutsideTraffic);

                        IEnumerable<BranchSummaryDailyReportViewModel> wedtd = weekendGroupList.AsReadOnly().Select(s => new BranchSummaryDailyReportViewModel
                        {
                            ValueInDouble = s.ValueIn / (double)denominatorWeekendSalesConversion,
                            SalesConversion = s.SalesConversion,
                            Hour = s.Hour,
                            OutsideTrafficDouble = s.OutsideTraffic / (double)denominatorWeekendOutsideTraffic
                        });

                        // The visitor bars use the denominator format on their axis, and the
                        // sales-conversion line uses two decimals at most.
                        TelerikUtility.PlotBarLineGraph_2YAxisLabel(weekendTrendSalesConversion.ToString(), weekendTrendSalesConversion, wedtd, "=Fields.Hour", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Hour, "=Fields.ValueInDouble", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_NoofVisitor, "=Fields.SalesConversion", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_SalesConversion + " (%)", setFont, numberformatWeekendSalesConversion,"{0:0.##}", 270);
                        // The outside-traffic chart reuses the visitor bar format and takes its
                        // line format from the outside-traffic denominator.
                        TelerikUtility.PlotBarLineGraph_2YAxisLabel(weekendTrendOutsideTraffic.ToString(), weekendTrendOutsideTraffic, wedtd, "=Fields.Hour", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Hour, "=Fields.ValueInDouble", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_NoofVisitor, "=Fields.OutsideTrafficDouble", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_OutsideTraffic, setFont, numberformatWeekendSalesConversion, numberformatWeeklyOTWeekendOutsideTraffic, 270);

                    }



                    // The monthly, weekly, daily and weekday charts share the bar-plus-line
                    // layout. Bars plot scaled visitors and the line plots sales conversion with
                    // up to two decimals; only the x field, its label and the bar format differ
                    // between calls.
                    TelerikUtility.PlotBarLineGraph_2YAxisLabel(monthlyTrendSalesConversion.ToString(), monthlyTrendSalesConversion, mtd, "=Fields.Month", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Month, "=Fields.ValueInDouble", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_NoofVisitor, "=Fields.SalesConversion", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_SalesConversion + " (%)", setFont, numberformatMonthlySalesConversion, "{0:0.##}",270);
                    TelerikUtility.PlotBarLineGraph_2YAxisLabel(weeklyTrendSalesConversion.ToString(), weeklyTrendSalesConversion, wtd, "=Fields.Week", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Week, "=Fields.ValueInDouble", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_NoofVisitor, "=Fields.SalesConversion", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_SalesConversion + " (%)", setFont, numberformatWeeklySalesConversion, "{0:0.##}",270);
                    TelerikUtility.PlotBarLineGraph_2YAxisLabel(dailyTrendSalesConversion.ToString(), dailyTrendSalesConversion, dtd, "=Fields.DayOfWeek", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Day, "=Fields.ValueInDouble", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_NoofVisitor, "=Fields.SalesConversion", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_SalesConversion + " (%)", setFont, numberformatdailySalesConversion, "{0:0.##}", 270);
                    TelerikUtility.PlotBarLineGraph_2YAxisLabel(weekdayTrendSalesConversion.ToString(), weekdayTrendSalesConversion, wdtd, "=Fields.Hour", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_Hour, "=Fields.ValueInDouble", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_NoofVisitor, "=Fields.SalesConversion", Helper.SiteSalesConversionWeeklyReportViewer.SiteSalesConversionWeeklyReportViewer_SalesConversion + " (%)", setFont, numberformatWeekdaySalesConversion, "{0:0.##}",270);

                    // Clicking the weekly chart opens the analytics page for the span from the
                    // financial year start to endd, for this company and branch.
                    Telerik.Reporting.NavigateToUrlAction weeklyTrendAction = new Telerik.Reporting.NavigateToUrlAction();

                    // The company is fetched again by companyID to read its financial week date.
                    // Substring reads the day from positions 0 and 1 and the month from positions
                    // 3 and 4, so a shorter string throws and is logged by the outer catch.
                    var finanicalWeekDate = _companyService.GetCompany(companyID).Setting.FinancialWeekDate;
                    // The year is the report end date's year, moved back one year when that start
                    // would fall after the end date. For example, a setting of "01/04" gives 1 April.
                    var todayFiscalDate = new DateTime(endd.Year, Convert.ToInt32(finanicalWeekDate.Substring(3, 2)), Convert.ToInt32(finanicalWeekDate.Substring(0, 2)));
                    // Example: with endd in February and a financial start of 1 April, the first
                    // candidate falls in April of the same year, after endd. It is moved back to
                    // April of the previous year.
                    if (todayFiscalDate > endd)
                        todayFiscalDate = todayFiscalDate.AddYears(-1);

                    if (dateFormat == "dateFirst")
                    {
                        // The quoted slashes force a literal "/" in the output. An unquoted "/" in
                        // a .NET date pattern would be replaced by the current culture's date
                        // separator.
                        weeklyTrendAction.Url = tormeToURL + "FensaTix/Analytics?range=3&parameter=101,311&start=" + todayFiscalDate.ToString("dd'/'MM'/'yyyy") + "&end=" + endd.ToString("dd'/'MM'/'yyyy") + "&companyid=" + companyID + "&branchId=" + branchId + "&selectedMode=site&isGeneratePDF=false";
                    }else
                    {
                        weeklyTrendAction.Url = tormeToURL + "FensaTix/Analytics?range=3&parameter=101,311&start=" + todayFiscalDate.ToString("MM'/'dd'/'yyyy") + "&end=" + endd.ToString("MM'/'dd'/'yyyy") + "&companyid=" + companyID + "&branchId=" + branchId + "&selectedMode=site&isGeneratePDF=false";
                    }

                    
                    // The action is attached only to the weekly sales-conversion chart.
                    weeklyTrendSalesConversion.Action = weeklyTrendAction;

                    // Clicking the daily chart opens the analytics page for the 31 days before
                    // endd through endd.
                    Telerik.Reporting.NavigateToUrlAction dailyTrendAction = new Telerik.Reporting.NavigateToUrlAction();

                    // Link dates follow the same day-first or month-first order that the dateFirst
                    // parameter chose for parsing.
                    if (dateFormat == "dateFirst")
                    {
                        dailyTrendAction.Url = tormeToURL + "FensaTix/Analytics?range=2&parameter=101,311&start=" + endd.AddDays(-31).ToString("dd'/'MM'/'yyyy") + "&end=" + endd.ToString("dd'/'MM'/'yyyy") + "&companyid=" + companyID + "&branchId=" + branchId + "&selectedMode=site&isGeneratePDF=false";
                    }
                    else
                    {
                        dailyTrendAction.Url = tormeToURL + "FensaTix/Analytics?range=2&parameter=101,311&start=" + endd.AddDays(-31).ToString("MM'/'dd'/'yyyy") + "&end=" + endd.ToString("MM'/'dd'/'yyyy") + "&companyid=" + companyID + "&branchId=" + branchId + "&selectedMode=site&isGeneratePDF=false";
                    }
                    // The action is attached only to the daily sales-conversion chart.
                    dailyTrendSalesConversion.Action = dailyTrendAction;

                }

             

            }
            catch (Exception ex)
            {
                // Failures are logged under a name built from the runtime type, together with the
                // current user name and all report parameters. The exception is not rethrown, so
                // the report keeps whatever values and visibility were set before the failure.
                ex.WriteExceptionLog($"TelerikReport-{ GetType().Name}", MyHelper.UserName, processor.Parameters);
            }
        }
    }
}
