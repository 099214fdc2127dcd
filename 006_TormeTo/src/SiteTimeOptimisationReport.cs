/*
 * Builds a one-page report that compares each day's current store opening and closing times with
 * suggested times derived from hourly outside-traffic history, plus hourly weekday and weekend
 * charts. The report engine raises NeedDataSource, which reads the report parameters and sets the
 * thread culture. It then resolves services from the application container, fetches daily and
 * hourly footfall, and either shows a not-available message or fills the table and charts.
 * getTableDate turns hourly averages into one table row per day, getGraphData builds 24-hour chart
 * series, and GetFinancialWeekList finds the pair of financial years around the report start. The
 * static Check* formatters and GetDiffImage are called from binding expressions on the table cells
 * that InitializeComponent sets up; the constructor must run InitializeComponent first so that
 * every item the handler writes to exists.
 */
namespace TormeTo
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using TormeTo.ViewModel;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using System.Globalization;
    using TormeTo.Helper;
    using System.Threading;
    using System.Drawing.Imaging;

    /// <summary>
    /// Summary description for StoreHour.
    /// </summary>
    public class SiteTimeOptimisationReport: Telerik.Reporting.Report
    {
        /// <summary>
        /// Detail section holding the title, period line, error items, chart panel, time table and
        /// note; InitializeComponent adds them in that order.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox dayDate;
        private Telerik.Reporting.TextBox Note;
        private Telerik.Reporting.Graph weekdayTrendOutsideTraffic;
        private Telerik.Reporting.Graph weekendTrendOutsideTraffic;
        private Telerik.Reporting.TextBox OTWeekdays;
        private Telerik.Reporting.TextBox OTWeekends;
        /// <summary>
        /// Receives the "ERR104" code on the not-available path; InitializeComponent gives it
        /// transparent text, so the code is rendered but not seen on the page.
        /// </summary>
        private Telerik.Reporting.TextBox errorBox;
        /// <summary>
        /// Designer text says weekend data is not available; it is shown in place of the weekend
        /// chart when getGraphData returns no weekend series.
        /// </summary>
        private Telerik.Reporting.TextBox graphDataTextBox2;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        private Telerik.Reporting.Panel panel3;
        /// <summary>
        /// One body row per report day; its DataSource is the StoreHourData list from getTableDate,
        /// and each cell expression names a field of that type.
        /// </summary>
        private Telerik.Reporting.Table timeTable;
        private Telerik.Reporting.TextBox closeSuggested;
        private Telerik.Reporting.TextBox closeCurrent;
        private Telerik.Reporting.TextBox openSuggested;
        private Telerik.Reporting.TextBox openCurrent;
        private Telerik.Reporting.TextBox Day;
        private Telerik.Reporting.TextBox expectedSaved;
        private Telerik.Reporting.TextBox expectedIncreased;
        private Telerik.Reporting.TextBox hourExtended;
        private Telerik.Reporting.TextBox dayHeader;
        private Telerik.Reporting.TextBox oCurrent;
        private Telerik.Reporting.TextBox oSuggested;
        private Telerik.Reporting.TextBox openTimeHeader;
        private Telerik.Reporting.TextBox cCurrent;
        private Telerik.Reporting.TextBox cSuggested;
        private Telerik.Reporting.TextBox closeTimeHeader;
        private Telerik.Reporting.TextBox extendedHeader;
        private Telerik.Reporting.TextBox savedHeader;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox increasedHeader;
        /// <summary>
        /// Table cell whose image is chosen by GetDiffImage from the row's expected footfall
        /// increase.
        /// </summary>
        private Telerik.Reporting.PictureBox pictureBox7;
        /// <summary>
        /// Brown, centred text that carries the localized not-available message; NeedDataSource
        /// makes it visible only when hourly data falls short of the requested end date.
        /// </summary>
        private Telerik.Reporting.TextBox errorMessage;

        /// <summary>
        /// Base address read from the application settings when the report object is created; it is
        /// prefixed as-is to the two analytics links built at the end of NeedDataSource, so it
        /// needs its own trailing slash.
        /// </summary>
        private string tormeToURL = ConfigurationManager.AppSettings["TormeToURL"];
        /// <summary>
        /// Only builds the layout and hooks the data handler; no data is fetched until the report
        /// engine raises NeedDataSource.
        /// </summary>
        public SiteTimeOptimisationReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Fills the report when the engine asks for data. It reads the parameters, picks culture
        /// and first day of the week, fetches summaries for the report week and a four-week
        /// history, and then either hides the content behind an error message or binds the time
        /// table and draws both charts. Any exception is logged and swallowed, so a failure leaves
        /// items with whatever values they had when it was thrown.
        /// </summary>
        private void SiteTimeOptimisationReport_NeedDataSource(object sender, EventArgs e)
        {
            var fFBranchSummaryHourlyReportService = MvcApplication.container.GetInstance<TormeTo.Services.SingularService.FFBranchSummaryHourlyReportService>();
            var fFBranchSummaryDailyReportService = MvcApplication.container.GetInstance<TormeTo.Services.SingularService.FFBranchSummaryDailyReportService>();
            var fFCompositeService = MvcApplication.container.GetInstance<TormeTo.Services.CompositeService.FFCompositeService>();
            var companyService = MvcApplication.container.GetInstance<TormeTo.Services.SingularService.CompanyService>();
            var companySettingService = MvcApplication.container.GetInstance<TormeTo.Services.SingularService.CompanySettingService>();

            // The sender is the processing instance of this report; its Parameters hold the
            // runtime values of the nine parameters declared in InitializeComponent, looked up by
            // the same names.
            var processor = (Telerik.Reporting.Processing.Report)sender;

            try
            {
                var startDate = processor.Parameters["Date"].Value; //get Start Date parameter
                var endDate = processor.Parameters["endDate"].Value; //get End Date parameter
                var weekData = processor.Parameters["Week"].Value; // get Range parameter
                // Calling ToString on a parameter whose Value is null throws
                // NullReferenceException; the catch at the end logs it and the page keeps designer
                // defaults such as the literal "companyName" title.
                var dateFormat = (processor.Parameters["dateFormat"].Value).ToString();
                string branchCode = (processor.Parameters["CompanyCode"].Value).ToString();
                string companyName = (processor.Parameters["CompanyName"].Value).ToString();
                string branchId = (processor.Parameters["BranchID"].Value).ToString();
                string stores = (processor.Parameters["Stores"].Value).ToString();
                string language = (processor.Parameters["Language"].Value).ToString();
                string fontName = Utility.Telerik_GetDefaultFontName();

                // Both thread cultures switch to the report language, so the localized resource
                // strings used below and culture-sensitive formatting, including the Check*
                // formatters, follow it; an unknown culture name makes the constructor throw and
                // the report falls through to the catch.
                CultureInfo ci = new CultureInfo(language);
                Thread.CurrentThread.CurrentUICulture = ci;
                Thread.CurrentThread.CurrentCulture = ci;
                // The company is looked up by the CompanyCode parameter; its ID selects the
                // company setting that drives first day of week and financial-year dates.
                var fetchCompany = companyService.GetCompany(branchCode);
                var companySetting = companySettingService.GetCompanySetting(_ => _.CompanyId == fetchCompany.ID);
                // A non-empty company code takes the ID from a second lookup by that code; an
                // empty one falls back to the setting's own CompanyId.
                long companyId = 0;
                if (branchCode != "")
                    companyId = companyService.GetCompany(branchCode).ID;
                else
                    companyId = companySetting.CompanyId;
                // Placeholder only; the if/else on the company setting below always overwrites it.
                DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;

                // For traditional or generic Chinese the default font is pushed onto every title,
                // header and body cell, presumably so CJK glyphs render; other languages keep the
                // designer fonts.
                if (language == "zh-TW" || language == "zh")
                {
                    fontName = Utility.Telerik_GetDefaultFontName();

                    reportTitle.Style.Font.Name = fontName;

                    dayDate.Style.Font.Name = fontName;
                    OTWeekdays.Style.Font.Name = fontName;
                    OTWeekends.Style.Font.Name = fontName;
                    graphDataTextBox2.Style.Font.Name = fontName;

                    dayHeader.Style.Font.Name = fontName;
                    openTimeHeader.Style.Font.Name = fontName;
                    closeTimeHeader.Style.Font.Name = fontName;
                    increasedHeader.Style.Font.Name = fontName;
                    savedHeader.Style.Font.Name = fontName;
                    extendedHeader.Style.Font.Name = fontName;
                    cCurrent.Style.Font.Name = fontName;
                    cSuggested.Style.Font.Name = fontName;
                    oCurrent.Style.Font.Name = fontName;
                    oSuggested.Style.Font.Name = fontName;
                    Day.Style.Font.Name = fontName;
                    openCurrent.Style.Font.Name = fontName;
                    openSuggested.Style.Font.Name = fontName;
                    closeCurrent.Style.Font.Name = fontName;
                    closeSuggested.Style.Font.Name = fontName;
                    hourExtended.Style.Font.Name = fontName;
                    expectedIncreased.Style.Font.Name = fontName;
                    expectedSaved.Style.Font.Name = fontName;
                }
                // "Sunday" and "Saturday" map directly, any other text, "Friday" included, gives
                // Monday; a missing setting also gives Monday.
                if (companySetting != null)
                {
                    firstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : (companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday);
                }
                else
                {
                    firstDayOfWeek = DayOfWeek.Monday;
                }

                DateTime currentStart;
                DateTime currentEnd;

                // Dates are parsed with the invariant culture, so only the parameter order
                // matters: "dateFirst" means dd/MM/yyyy, anything else MM/dd/yyyy; a mismatch
                // throws FormatException into the catch.
                if (dateFormat == "dateFirst")
                {
                    currentStart = DateTime.ParseExact(startDate.ToString(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    currentEnd = DateTime.ParseExact(endDate.ToString(), "dd/MM/yyyy", CultureInfo.InvariantCulture);
                }
                else
                {
                    currentStart = DateTime.ParseExact(startDate.ToString(), "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    currentEnd = DateTime.ParseExact(endDate.ToString(), "MM/dd/yyyy", CultureInfo.InvariantCulture);
                }

                // Start of the four-week history window; the history queries below run from here
                // to a week before the report end, e.g. a 8–14 March report reads 8 February to 7
                // March.
                var currentStart1 = currentStart.AddDays(-28);
                var currentEnd1 = currentEnd;

                // Timestamps bound the daily rows by their Timestamp field, inclusive on both
                // ends, for the report week and the week before it.
                var startTimestamp = Utility.ConvertToTimestamp(currentStart);
                var endTimestamp = Utility.ConvertToTimestamp(currentEnd);
                var lastWeekStartTimestamp = Utility.ConvertToTimestamp(currentStart.AddDays(-7));
                var lastWeekEndTimestamp = Utility.ConvertToTimestamp(currentEnd.AddDays(-7));

                // LastYear starts the range and ThisYear ends it, so the daily summary below spans
                // both financial years at once.
                var fYWeekList = GetFinancialWeekList(currentStart, companySetting);
                var ffWeekRangeLastYear = fYWeekList.LastYear.FinancialStartDate;
                var ffWeekRangeThisYear = fYWeekList.ThisYear.FinancialEndDate;

                // Week number of the report start counted from the financial-year start month and
                // day, using the chosen first day of week.
                int storeWeek = Utility.GetWeekCount(currentStart, fYWeekList.LastYear.FinancialStartDate.Month, fYWeekList.LastYear.FinancialStartDate.Day, firstDayOfWeek);
                DateTime startOfFirstYear = new DateTime(currentStart.Year - 1, 1, 1);
                // Day-of-week values run Sunday = 0, so 4 minus the value lands on the Thursday of
                // the Sunday-based week containing 1 January of the previous year; e.g. a Saturday
                // 1 January gives -2 and 30 December.
                int daysUntilMonday =  4 - (int)startOfFirstYear.DayOfWeek;
                DateTime startOfMonday = startOfFirstYear.AddDays(daysUntilMonday);
                int firstWeek = Utility.GetWeekCount(startOfMonday, fYWeekList.LastYear.FinancialStartDate.Month, fYWeekList.LastYear.FinancialStartDate.Day, firstDayOfWeek);
                int decreasingStoreWeek = storeWeek;
                // When that Thursday already counts as week 1 or earlier, the store week is
                // reduced by one so the offset below is counted from week 1 itself.
                if (firstWeek <= 1)
                {
                    decreasingStoreWeek--;
                }

                // Counts whole weeks forward from that Thursday in the previous year; moving back
                // three days gives the Monday, and the window ends six days later on Sunday, a
                // Monday-to-Sunday week about one year before the report week.
                DateTime startOfDecreasingStoreWeek = startOfMonday.AddDays(decreasingStoreWeek * 7);
                DateTime getCurrentWeekStart = startOfDecreasingStoreWeek.AddDays(-3);
                DateTime getCurrentWeekEnd = getCurrentWeekStart.AddDays(6);
                List<SummaryDailyVM> lastYearDailyFootfall = new List<SummaryDailyVM>();
                List<SummaryHourlyVM> thisYearHourlyFootfall = new List<SummaryHourlyVM>();
                List<SummaryHourlyVM> thisYearHourlyFootfallWeekend = new List<SummaryHourlyVM>();
                List<SummaryHourlyVM> thisYearHourlyFootfallWeekday = new List<SummaryHourlyVM>();
                string parameter = "";
                // Daily summaries across both financial years feed the availability check and the
                // daily trend models; the empty parameter string is also used in the title below.
                var singularBranchDailySummaryResult = fFCompositeService.GetBranchSummaryReport(ffWeekRangeLastYear, ffWeekRangeThisYear, parameter, Convert.ToInt64(branchId), leagueStatistic: true, true, "", "");
                var singularBranchHourlySummaryResult = fFCompositeService.GetBranchHourlyReport(currentStart, currentEnd, parameter, Convert.ToInt64(branchId), firstDayOfWeek, scReport: true, "", "");
                // Latest daily row by date; its PatchStatus tells whether the newest figures are
                // measured or marked "Predict".
                var checkLiveOrPredict = singularBranchDailySummaryResult.OrderByDescending(o => o.Date).FirstOrDefault();
                //Check if is prediction or data not avaible
                if (singularBranchHourlySummaryResult.Count > 0 && checkLiveOrPredict != null && checkLiveOrPredict.PatchStatus != "Predict")
                {
                    currentEnd1 = singularBranchHourlySummaryResult.Max(s => s.ValueDateTime).Date;
                }
                // The report is unavailable when hourly data stops before the requested end or
                // none was returned; e.g. end 14 March with the last reading on 12 March hides
                // everything.
                if (currentEnd1 < currentEnd || singularBranchHourlySummaryResult.Count == 0)
                {
                    reportTitle.Visible = false;
                    dayDate.Visible = false;
                    Note.Visible = false;
                    OTWeekdays.Visible = false;
                    OTWeekends.Visible = false;
                    weekdayTrendOutsideTraffic.Visible = false;
                    weekendTrendOutsideTraffic.Visible = false;
                    timeTable.Visible = false;
                    graphDataTextBox2.Visible = false;
                    // Error code and localized message are the only visible content on this path;
                    // no table data source is set.
                    errorBox.Value = "ERR104";
                    errorMessage.Visible = true;
                    errorMessage.Value = StoreHourReport.StoreHourReport_ReportIsNotAvailable;

                }
                else
                {
                    // Success path: error items are hidden and titles, table and charts are
                    // filled.
                    errorBox.Visible = false;
                    errorMessage.Visible = false;
                    dayDate.Value = StoreHourReport.StoreHourReport_ReportPeriod + ": " + startDate + " - " + endDate + " (" + StoreHourReport.StoreHourReport_Week + " " + weekData + ")";
                    reportTitle.Value = stores.ToUpper() + " " + StoreHourReport.StoreHourReport_StoreOpeningandClosingTimeAnalysis.ToUpper();
                    OTWeekdays.Value = StoreHourReport.StoreHourReport_Weekdays;
                    OTWeekends.Value = StoreHourReport.StoreHourReport_Weekends;
                    List<BranchSummaryHourlyReportViewModel> withinOpeningHourSummaryHourlyReport = fFBranchSummaryHourlyReportService.GetDataWithinOperatingHour(singularBranchHourlySummaryResult, true, true, 0);
                    MonthlyDataViewModel monthlyData = fFBranchSummaryDailyReportService.CalculateMonthlyTrend(singularBranchDailySummaryResult, currentStart, firstDayOfWeek, fYWeekList, companySetting, false);
                    WeeklyDataViewModel weeklyData = fFBranchSummaryDailyReportService.CalculateWeeklyTrend(singularBranchDailySummaryResult, currentStart, firstDayOfWeek, fYWeekList, false);
                    DailyDataViewModel dailyData = fFBranchSummaryDailyReportService.CalculateDailyTrend(singularBranchDailySummaryResult, currentEnd, false);
                    BranchSummaryDailyReportViewModel calculatedMetrics = fFBranchSummaryDailyReportService.CalculateMatricData(singularBranchDailySummaryResult, true, currentEnd);
                    var getCurrentThisYearDailyData = dailyData.ThisYear.Where(w => w.Timestamp >= startTimestamp && w.Timestamp <= endTimestamp);

                    // These services come from the container on the success path only, so the
                    // not-available path makes none of these queries.
                    var reportService = MvcApplication.container.GetInstance<TormeTo.Services.SingularService.IFFReportSummaryDailyService>();
                    var cameraHourlyService = MvcApplication.container.GetInstance<TormeTo.Services.SingularService.IFFCameraHourlyValueService>();
                    var operatingHourService = MvcApplication.container.GetInstance<TormeTo.Services.SingularService.IFFBranchOperatingHourService>();
                    // Daily history over the four-week window; it is used only to decide whether
                    // the table is computed.
                    lastYearDailyFootfall = reportService.GetStoreSummaryDaily(Convert.ToInt32(branchId), currentStart1, currentEnd.AddDays(-7));
                    // Hourly rows for the report week itself; getTableDate uses them for turn-in
                    // rate and per-hour outside traffic.
                    thisYearHourlyFootfall = cameraHourlyService.GetStoreSummaryHourly(Convert.ToInt32(branchId), currentStart, currentEnd, fetchCompany, false, null);
                    // The bool picks weekend or weekday rows and the int is passed through
                    // unchanged; the 0 and 1 variants over the same window feed different
                    // groupings below.
                    thisYearHourlyFootfallWeekend = cameraHourlyService.GetStoreSummaryHourly(Convert.ToInt32(branchId), currentStart1, currentEnd.AddDays(-7), true, 0, branchCode);
                    thisYearHourlyFootfallWeekday = cameraHourlyService.GetStoreSummaryHourly(Convert.ToInt32(branchId), currentStart1, currentEnd.AddDays(-7), false, 0, branchCode);
                    var getlastWeekThisYearHourlyFootfallWeekend = cameraHourlyService.GetStoreSummaryHourly(Convert.ToInt32(branchId), currentStart1, currentEnd.AddDays(-7), true, 1, branchCode);
                    var getlastWeekThisYearHourlyFootfallWeekday = cameraHourlyService.GetStoreSummaryHourly(Convert.ToInt32(branchId), currentStart1, currentEnd.AddDays(-7), false, 1, branchCode);
                    // Same weekend/weekday split but for the report week only; these give each
                    // day's footfall total in getTableDate.
                    var thisWeekHourlyFootfallWeekend = cameraHourlyService.GetStoreSummaryHourly(Convert.ToInt32(branchId), currentStart, currentEnd, true, 1, branchCode);
                    var thisWeekHourlyFootfallWeekday = cameraHourlyService.GetStoreSummaryHourly(Convert.ToInt32(branchId), currentStart, currentEnd, false, 1, branchCode);
                    // Grouped hourly models keyed by date and hour; getTableDate averages their
                    // outside traffic per weekday and hour, and getGraphData averages them per
                    // hour for the charts.
                    HourlyDataViewModel thisWeekdayHourlyData = cameraHourlyService.GroupWeekdaysHourlyData(thisYearHourlyFootfallWeekend);
                    HourlyDataViewModel thisWeekendHourlyData = cameraHourlyService.GroupWeekEndHourlyData(thisYearHourlyFootfallWeekday);
                    HourlyDataViewModel thisWeekdayHourlyOHData = cameraHourlyService.GroupWeekdaysHourlyData(getlastWeekThisYearHourlyFootfallWeekend);
                    HourlyDataViewModel thisWeekendHourlyOHData = cameraHourlyService.GroupWeekEndHourlyData(getlastWeekThisYearHourlyFootfallWeekday);
                    // Hourly rows for the Monday-to-Sunday week a year back; getTableDate blends
                    // them with the recent averages hour by hour.
                    List<SummaryHourlyVM> lastHourlyData = cameraHourlyService.GetStoreSummaryHourly(Convert.ToInt32(branchId), getCurrentWeekStart, getCurrentWeekEnd, fetchCompany, false, null);
                    // Operating hours per weekday; getTableDate matches them on Day equal to the
                    // DayOfWeek number (Sunday = 0).
                    List<FFBranchOperatingHourViewModel> storeOperatingHourList = operatingHourService.GetStoreOperatingHour(Convert.ToInt32(branchId));

                    // Min on an empty sequence throws, so an empty list gives 0 instead.
                    int minHour = getlastWeekThisYearHourlyFootfallWeekend.Count() != 0 ? getlastWeekThisYearHourlyFootfallWeekend.Min(v => v.ValueDateTime.Hour) : 0;
                    // Table rows are computed only when both grouped histories and the daily
                    // history have rows; otherwise getTableDate returns an empty list and the
                    // table shows only headers.
                    bool hasData = thisWeekdayHourlyOHData.ThisYear.Count() != 0 && thisWeekendHourlyOHData.ThisYear.Count() != 0 && lastYearDailyFootfall.Count != 0;
                    // Arguments are positional and several share the List<SummaryHourlyVM> or
                    // HourlyDataViewModel type, so a change in order still compiles; compare with
                    // getTableDate's parameter list before editing.
                    timeTable.DataSource = getTableDate(thisWeekHourlyFootfallWeekday, thisWeekendHourlyData, thisWeekHourlyFootfallWeekend, lastHourlyData, thisWeekdayHourlyData, language, firstDayOfWeek, thisYearHourlyFootfall, storeOperatingHourList, hasData, currentStart, currentEnd, minHour);
                    var withinOpeningHourSummaryHourlyReportSorted = withinOpeningHourSummaryHourlyReport.Where(w => !w.IsWeekend).OrderBy(o => o.ValueDateTime.Hour).ToList();
                    var visitorTrend = fFBranchSummaryHourlyReportService.CalculateVisitorTrend(withinOpeningHourSummaryHourlyReportSorted, true, true);
                    // The "Today" series fills the weekend chart and the "Yesterday" series the
                    // weekday chart; each needs its grouped history and the other-named grouping
                    // as gate and values.
                    var hourlyTrendGraphDataToday = getGraphData(currentStart, thisWeekendHourlyOHData, thisWeekendHourlyData);
                    var hourlyTrendGraphDataYesterday = getGraphData(currentStart, thisWeekdayHourlyOHData, thisWeekdayHourlyData);
                    List<WeeklyData> weeklyTrendGraph = new List<WeeklyData>();
                    weeklyTrendGraph = fFBranchSummaryDailyReportService.GetThisAndLastWeekData(weeklyData, currentStart, currentEnd);
                    System.Collections.Generic.List<List<DailyData>> dailyTrendGraph = new System.Collections.Generic.List<List<DailyData>>();
                    dailyTrendGraph.Add(dailyData.ThisYear.Where(w => w.Timestamp >= lastWeekStartTimestamp && w.Timestamp <= lastWeekEndTimestamp).ToList());
                    dailyTrendGraph.Add(dailyData.ThisYear.Where(w => w.Timestamp >= startTimestamp && w.Timestamp <= endTimestamp).ToList());
                    BranchSummaryDailyReportViewModel weeklyDifference = fFBranchSummaryDailyReportService.CalculateDifference(weeklyTrendGraph);

                    // The parameter string is set to empty above and not changed, so the first
                    // branch applies: uppercased stores, uppercased title and a trailing space.
                    reportTitle.Value = parameter == "" ? stores.ToUpper() + " " + StoreHourReport.StoreHourReport_StoreOpeningandClosingTimeAnalysis.ToUpper() + " " : stores.ToUpper() + " (" + parameter.ToUpper() + ") " + StoreHourReport.StoreHourReport_StoreOpeningandClosingTimeAnalysis.ToUpper() + " ";
                    dayDate.Value = StoreHourReport.StoreHourReport_ReportPeriod + ": " + startDate + " - " + endDate + " (" + StoreHourReport.StoreHourReport_Week + " " + weekData + ")";
                    // Footnote under the table marks the suggested times with an asterisk.
                    Note.Value = "* " + StoreHourReport.StoreHourReport_SuggestedTimeBasedOnBigDataAnalysis;
                    dayHeader.Value = StoreHourReport.StoreHourReport_Day;
                    openTimeHeader.Value = StoreHourReport.StoreHourReport_OpeningTime;
                    closeTimeHeader.Value = StoreHourReport.StoreHourReport_ClosingTime;
                    increasedHeader.Value = StoreHourReport.StoreHourReport_ExpectedIncreaseInFootfall;
                    savedHeader.Value = StoreHourReport.StoreHourReport_ExpectedSavedLabourHour;
                    extendedHeader.Value = StoreHourReport.StoreHourReport_HourExtended;
                    cCurrent.Value = StoreHourReport.StoreHourReport_Current;
                    cSuggested.Value = StoreHourReport.StoreHourReport_Suggested;
                    oCurrent.Value = StoreHourReport.StoreHourReport_Current;
                    oSuggested.Value = StoreHourReport.StoreHourReport_Suggested;
                    // Weekday axis scaling comes from TelerikUtility helpers fed the min and max
                    // of each series; a null series counts as 0 here.
                    var maxTotalInYesterday = hourlyTrendGraphDataYesterday.SeriesT[0].data?.Max() ?? 0;
                    var minTotalInYesterday = hourlyTrendGraphDataYesterday.SeriesT[0].data?.Min() ?? 0;
                    var denominatorInYesterday = TelerikUtility.CheckValueDenominator(minTotalInYesterday, maxTotalInYesterday);
                    var denominatedLabelInYesterday = TelerikUtility.DenominatedStringFormat(denominatorInYesterday);
                    var maxOutsideTrafficInYesterday = hourlyTrendGraphDataYesterday.SeriesT[1].data?.Max() ?? 0;
                    var minOutsideTrafficInYesterday = hourlyTrendGraphDataYesterday.SeriesT[1].data?.Min() ?? 0;
                    var denominatorOutsideTrafficInYesterday = TelerikUtility.CheckValueDenominator(minOutsideTrafficInYesterday, maxOutsideTrafficInYesterday);
                    var denominatedLabelOutsideTrafficInYesterday = TelerikUtility.DenominatedStringFormat(denominatorOutsideTrafficInYesterday);
                    List<BranchSummaryHourlyReportViewModel> yesterdayHourlyData = new List<BranchSummaryHourlyReportViewModel>();
                    // Rows stop at the shortest of labels and both series, a null series counting
                    // as length 0, so a weekday chart without history gets no rows; each row holds
                    // scaled doubles for plotting and raw ints.
                    for (int i = 0; i < hourlyTrendGraphDataYesterday.categories.Count && i < (hourlyTrendGraphDataYesterday.SeriesT[0].data?.Count ?? 0) && i < (hourlyTrendGraphDataYesterday.SeriesT[1].data?.Count ?? 0); i++)
                    {
                        yesterdayHourlyData.Add(new BranchSummaryHourlyReportViewModel
                        {
                            Hour = hourlyTrendGraphDataYesterday.categories[i],
                            ValueInDouble = (double)hourlyTrendGraphDataYesterday.SeriesT[0].data[i] / (double)denominatorInYesterday,
                            OutsideTrafficDouble = (double)hourlyTrendGraphDataYesterday.SeriesT[1].data[i] / (double)denominatorOutsideTrafficInYesterday,
                            ValueIn = hourlyTrendGraphDataYesterday.SeriesT[0].data[i],
                            OutsideTraffic = hourlyTrendGraphDataYesterday.SeriesT[1].data[i]
                        });
                    }
                    // getGraphData assigns both lists together, so they are null together; then
                    // the weekend chart is hidden and the text box is shown instead.
                    if (hourlyTrendGraphDataToday.valueIn == null && hourlyTrendGraphDataToday.outsideTraffic == null)
                    {
                        weekendTrendOutsideTraffic.Visible = false;
                        graphDataTextBox2.Visible = true;
                    }
                    else
                    {
                        graphDataTextBox2.Visible = false;

                        // Both series are non-null here, so Max and Min can run without null
                        // checks.
                        var maxTotalIn = hourlyTrendGraphDataToday.SeriesT[0].data.Max();
                        var minTotalIn = hourlyTrendGraphDataToday.SeriesT[0].data.Min();
                        string denominatedFormat = "{0:## ##0}";
                        int denominator = 1;
                        // Millions when the peak is at least 3,000,000 or the low at least
                        // 1,000,000, thousands on the same test with 3,000 and 1,000, units
                        // otherwise; e.g. max 4,500 and min 200 give a divisor of 1,000, so 4,500
                        // plots as 4.5 with a "k" format.
                        if (maxTotalIn >= 3000000 || minTotalIn >= 1000000)
                        {
                            denominatedFormat = "{0:## ##0M}";
                            denominator = 1000000;
                        }
                        else if (maxTotalIn >= 3000 || minTotalIn >= 1000)
                        {
                            denominatedFormat = "{0:## ##0k}";
                            denominator = 1000;
                        }

                        var maxOutsideTraffic = hourlyTrendGraphDataToday.SeriesT[1].data.Max();
                        var minOutsideTraffic = hourlyTrendGraphDataToday.SeriesT[1].data.Min();
                        // Outside traffic gets its own divisor and format by the same thresholds,
                        // so the two axes can use different units.
                        string denominatedFormatOutsideTraffic = "{0:## ##0}";
                        int denominatorOutsideTraffic = 1;
                        if (maxOutsideTraffic >= 3000000 || minOutsideTraffic >= 1000000)
                        {
                            denominatedFormatOutsideTraffic = "{0:## ##0M}";
                            denominatorOutsideTraffic = 1000000;
                        }
                        else if (maxOutsideTraffic >= 3000 || minOutsideTraffic >= 1000)
                        {
                            denominatedFormatOutsideTraffic = "{0:## ##0k}";
                            denominatorOutsideTraffic = 1000;
                        }
                        // Series 1 is indexed by the same i without its own bound; getGraphData
                        // fills both lists in one loop, so they have equal length.
                        List<BranchSummaryHourlyReportViewModel> lastWeekData = new List<BranchSummaryHourlyReportViewModel>();
                        for (int i = 0; i < hourlyTrendGraphDataToday.categories.Count && i < hourlyTrendGraphDataToday.SeriesT[0].data.Count; i++)
                        {
                            lastWeekData.Add(new BranchSummaryHourlyReportViewModel
                            {
                                Hour = hourlyTrendGraphDataToday.categories[i],
                                ValueInDouble = (double)hourlyTrendGraphDataToday.SeriesT[0].data[i] / (double)denominator,
                                OutsideTrafficDouble = (double)hourlyTrendGraphDataToday.SeriesT[1].data[i] / (double)denominatorOutsideTraffic,
                                ValueIn = hourlyTrendGraphDataToday.SeriesT[0].data[i],
                                OutsideTraffic = hourlyTrendGraphDataToday.SeriesT[1].data[i]
                            });
                        }

                        // Plotted through the shared TelerikUtility helper: Hour on the category
                        // axis, visitors and outside traffic on two value axes, each with the
                        // format chosen above.
                        TelerikUtility.PlotBarAreaGraph_2YAxisLabel<List<BranchSummaryHourlyReportViewModel>>(weekendTrendOutsideTraffic.ToString(), weekendTrendOutsideTraffic, lastWeekData, "=Fields.Hour", StoreHourReport.StoreHourReport_Hour, "=Fields.ValueInDouble", StoreHourReport.StoreHourReport_NoofVisitor, "=Fields.OutsideTrafficDouble", StoreHourReport.StoreHourReport_OutsideTraffic, fontName, denominatedFormat, denominatedFormatOutsideTraffic, 270);

                    }

                    // The weekday chart is drawn only when both series exist, with the formats
                    // from the TelerikUtility helpers; otherwise it is hidden.
                    if (hourlyTrendGraphDataYesterday.valueIn != null && hourlyTrendGraphDataYesterday.outsideTraffic != null)
                        TelerikUtility.PlotBarAreaGraph_2YAxisLabel<List<BranchSummaryHourlyReportViewModel>>(weekdayTrendOutsideTraffic.ToString(), weekdayTrendOutsideTraffic, yesterdayHourlyData, "=Fields.Hour", StoreHourReport.StoreHourReport_Hour, "=Fields.ValueInDouble", StoreHourReport.StoreHourReport_NoofVisitor, "=Fields.OutsideTrafficDouble", StoreHourReport.StoreHourReport_OutsideTraffic, fontName, denominatedLabelInYesterday, denominatedLabelOutsideTrafficInYesterday, 270);
                    else
                        weekdayTrendOutsideTraffic.Visible = false;


                    // Link to the analytics page covering the financial year to date, from the
                    // branch's financial-year start to the report end.
                    var linkEODReport = new Telerik.Reporting.NavigateToUrlAction();

                    //Branch Financial Date Setting
                    string getBranchFinancialDateSetting = companyService.GetCompany(companyId).Setting.FinancialWeekDate;
                    // FinancialWeekDate is read with the day in characters 0-1 and the month in
                    // characters 3-4, e.g. "05/04/..." gives 5 April. The year is the report end
                    // date's year, moved back one year when that start would fall after the end date.
                    DateTime getBranchFinancialDate = new DateTime(currentEnd.Year, Convert.ToInt32(getBranchFinancialDateSetting.Substring(3, 2)), Convert.ToInt32(getBranchFinancialDateSetting.Substring(0, 2)));
                    // Example: report end 10 March and setting "05/04/..." give 5 April of that
                    // year, which is after the end, so 5 April of the previous year is used.
                    if (getBranchFinancialDate > currentEnd)
                        getBranchFinancialDate = getBranchFinancialDate.AddYears(-1);
                    // The slash is quoted in the format string so it stays a literal "/"; an
                    // unquoted one would be replaced by the date separator of the culture set at
                    // the top.
                    if (dateFormat == "dateFirst")
                    {
                        linkEODReport.Url = tormeToURL + "FensaTix/Analytics?range=3&parameter=101,311&start=" + getBranchFinancialDate.ToString("dd'/'MM'/'yyyy") + "&end=" + currentEnd.ToString("dd'/'MM'/'yyyy") + "&companyid=" + companyId.ToString() + "&branchId=" + branchId + "&selectedMode=site&isGeneratePDF=false";
                    }
                    else
                    {
                        linkEODReport.Url = tormeToURL + "FensaTix/Analytics?range=3&parameter=101,311&start=" + getBranchFinancialDate.ToString("MM'/'dd'/'yyyy") + "&end=" + currentEnd.ToString("MM'/'dd'/'yyyy") + "&companyid=" + companyId.ToString() + "&branchId=" + branchId + "&selectedMode=site&isGeneratePDF=false";
                    }

                    // Second link covers the 31 days before the report end up to the end, with the
                    // other range value in the query.
                    var link30DayHourlyReport = new Telerik.Reporting.NavigateToUrlAction();

                    if (dateFormat == "dateFirst")
                    {
                        link30DayHourlyReport.Url = tormeToURL + "FensaTix/Analytics?range=2&parameter=101,311&start=" + currentEnd.AddDays(-31).ToString("dd'/'MM'/'yyyy") + "&end=" + currentEnd.ToString("dd'/'MM'/'yyyy") + "&companyid=" + companyId.ToString() + "&branchId=" + branchId + "&selectedMode=site&isGeneratePDF=false";
                    }
                    else
                    {
                        link30DayHourlyReport.Url = tormeToURL + "FensaTix/Analytics?range=2&parameter=101,311&start=" + currentEnd.AddDays(-31).ToString("MM'/'dd'/'yyyy") + "&end=" + currentEnd.ToString("MM'/'dd'/'yyyy") + "&companyid=" + companyId.ToString() + "&branchId=" + branchId + "&selectedMode=site&isGeneratePDF=false";
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with the report type name, current user and all parameter values; the
                // exception is not rethrown, so the report still renders.
                ex.WriteExceptionLog("TelerikReport-" + this.GetType().Name, MyHelper.UserName, processor.Parameters);
            }
        }
        //Get Today and Yseterday Graph Data
        public ChartViewModel getGraphData(DateTime startd, HourlyDataViewModel groupWeekEndHourlyOHData, HourlyDataViewModel groupWeekEndHourlyData)
        {
            List<string> x = new List<string>();
            int minHour = 0;
            int maxHour = 23;
            // Steps hour by hour over one day from the given start; with a midnight start, the
            // bounds 0 to 23 let every step through, giving 24 labels.
            for (DateTime chartDate = startd; chartDate < startd.AddDays(1); chartDate = chartDate.AddHours(1)
                )
            {
                if (chartDate.Hour >= minHour && chartDate.Hour <= maxHour)
                {
                    // "H" prints the hour without a leading zero, so labels run "0:00" to "23:00";
                    // the ":" is a custom format time separator, so the current culture's
                    // separator is printed.
                    x.Add(chartDate.ToString("H:00"));
                }
            }
            SeriesVM<int> newGroupWeekendOHData = new SeriesVM<int>();
            newGroupWeekendOHData.name = "Weekend Footfall In Operating Hour Profile";
            SeriesVM<int> newGroupWeekendOHData1 = new SeriesVM<int>();
            newGroupWeekendOHData1.name = "Weekend Outside Traffic In Operating Hour Profile";
            // The gate looks at the first model while the averaged values come from the second, so
            // a non-empty first model with an empty second one gives empty, non-null lists.
            if (groupWeekEndHourlyOHData.ThisYear.Count() != 0)
            {
                // GroupBy keeps groups in order of first appearance, so values line up with the
                // 0–23 labels only when the source is ordered by hour and contains every hour.
                var newGroupWeekendOHValue = groupWeekEndHourlyData.ThisYear.GroupBy(g => g.Date.Hour).Select(s => new { valueIn = s.Average(v => v.ValueIn), outsideTraffic = s.Average(v => v.OutsideTraffic) });
                newGroupWeekendOHData.data = new List<int>();
                newGroupWeekendOHData1.data = new List<int>();
                // The series starts marked as a day off and loses the mark as soon as any hour has
                // non-zero average outside traffic.
                newGroupWeekendOHData.isDayOff = true;
                foreach (var newGroupWkOH in newGroupWeekendOHValue)
                {
                    // Averages are cut toward zero, e.g. 100 and 151 average to 125.5 and plot as
                    // 125.
                    newGroupWeekendOHData.data.Add((int)newGroupWkOH.valueIn);
                    newGroupWeekendOHData1.data.Add((int)newGroupWkOH.outsideTraffic);
                    if ((int)newGroupWkOH.outsideTraffic != 0)
                    {
                        newGroupWeekendOHData.isDayOff = false;
                    }
                }
            }

            // valueIn and outsideTraffic point at the same lists as the two series, so a null
            // check on either tells whether data was built.
            ChartViewModel chart = new ChartViewModel
            {
                SeriesT = new System.Collections.Generic.List<SeriesVM<int>> { newGroupWeekendOHData, newGroupWeekendOHData1 },
                categories = x,
                valueIn = newGroupWeekendOHData.data,
                outsideTraffic = newGroupWeekendOHData1.data
            };
            return chart;
        }

        /// <summary>
        /// Produces one StoreHourData per day from start to end inclusive. A first pass fills each
        /// day's hourly outside-traffic profile, its 24 blended hourly averages and their mean; a
        /// second pass turns these into current and suggested opening and closing strings, extended
        /// hours and expected gains or savings. When calcTableData is false the result is an empty
        /// list.
        /// </summary>
        public List<StoreHourData> getTableDate(List<SummaryHourlyVM> thisWeekendHourlyOHFootfallData, HourlyDataViewModel groupWeekEndHourlyData, List<SummaryHourlyVM> thisWeekdayHourlyOHFootfallData, List<SummaryHourlyVM> lastYearData
            , HourlyDataViewModel groupWeekdaysHourlyData, string language, DayOfWeek firstDayOfWeek, List<SummaryHourlyVM> thisWeekHourlyData, List<FFBranchOperatingHourViewModel> storeOperatingHourList,
            bool calcTableData, DateTime startd, DateTime endd, int storeOpeningHour)
        {
            SeriesVM<StoreHourData> newStorehourList = new SeriesVM<StoreHourData>();
            newStorehourList.branchCode = new List<string>();
            newStorehourList.data = new List<StoreHourData>();
            if (calcTableData)
            {
                // Day-by-day loop, inclusive of the end date; a seven-day report gives seven rows.
                for (DateTime i = startd; i <= endd; i = i.AddDays(1))
                {
                    StoreHourData storehourList = new StoreHourData();
                    storehourList.operatingHours = new FFBranchOperatingHourViewModel();
                    storehourList.outsideTraffic = new List<double>();
                    storehourList.avgOutsideTraffic = new List<double>();
                    storehourList.averageOutsideTraffic = 0;
                    storehourList.averageTurnInRate = 0;
                    storehourList.totalFootfallCount = 0;
                    // The counter flag is set to true here and not changed later in this method.
                    storehourList.isCounterOn = true;

                    // The day name is taken as the invariant three-letter abbreviation, e.g.
                    // "Mon", and passed to the language lookup.
                    storehourList.reportDay = Utility.getLanguagePageName(i.ToString("ddd", CultureInfo.InvariantCulture), language);
                    // List.Find returns null when no operating-hour entry matches, and the second
                    // pass reads isDayOff from it, so every weekday in the range needs an entry.
                    storehourList.operatingHours = storeOperatingHourList.Find(f => f.Day == (int)i.DayOfWeek);
                    var getChartData = thisWeekHourlyData.Where(v => v.ValueDateTime.DayOfWeek == i.DayOfWeek);
                    // Mean turn-in rate over all of the report week's hourly rows that share this
                    // weekday, 0 when there are none.
                    storehourList.averageTurnInRate = getChartData.Any() ? getChartData.Average(v => v.TurnInRate) : 0;
                    // That date's hourly rows; the second pass indexes the outside-traffic list
                    // built from them by hour.
                    var getCurrentHourlyFootfall = (thisWeekHourlyData.Where(
                                                       g => g.ValueDateTime.Date == i.Date)).ToList();
                    int h = 0;
                    for (; h < getCurrentHourlyFootfall.Count; h++)
                    {
                        if (getCurrentHourlyFootfall[h].OutsideTraffic != 0)
                        {
                            storehourList.outsideTraffic.Add((double)getCurrentHourlyFootfall[h].OutsideTraffic);
                        }
                    }
                    storehourList.outsideTraffic.Clear();
                    // One value per hourly row in source order, so position equals hour only when
                    // the day has 24 rows starting at 0:00.
                    foreach (var s in getCurrentHourlyFootfall)
                    {
                        storehourList.outsideTraffic.Add((double)(storehourList.isCounterOn ? s.OutsideTraffic : 0));
                    }

                    // Calculate Footfall in operating hour

                    DayOfWeek d1 = DayOfWeek.Sunday;
                    // The two days before the first day of week count as the weekend; e.g. Monday
                    // gives Saturday and Sunday, Sunday gives Friday and Saturday, Saturday gives
                    // Thursday and Friday.
                    DayOfWeek d2 = DayOfWeek.Sunday;
                    if (firstDayOfWeek == DayOfWeek.Monday)
                    {
                        d1 = DayOfWeek.Saturday;
                        d2 = DayOfWeek.Sunday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Tuesday)
                    {
                        d1 = DayOfWeek.Sunday;
                        d2 = DayOfWeek.Monday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Wednesday)
                    {
                        d1 = DayOfWeek.Monday;
                        d2 = DayOfWeek.Tuesday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Thursday)
                    {
                        d1 = DayOfWeek.Tuesday;
                        d2 = DayOfWeek.Wednesday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Friday)
                    {
                        d1 = DayOfWeek.Wednesday;
                        d2 = DayOfWeek.Thursday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Saturday)
                    {
                        d1 = DayOfWeek.Thursday;
                        d2 = DayOfWeek.Friday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Sunday)
                    {
                        d1 = DayOfWeek.Friday;
                        d2 = DayOfWeek.Saturday;
                    }

                    // Weekday rows draw on the weekday grouping and weekday footfall list; weekend
                    // rows on the weekend pair, with otherwise identical steps.
                    if (i.DayOfWeek != d1 && i.DayOfWeek != d2)
                    {
                        for (int j = 0; j < 24; j++)
                        {
                            var getDataGroupByHour = groupWeekdaysHourlyData.ThisYear.Where(v => v.Date.DayOfWeek == i.DayOfWeek && v.Date.Hour == j);
                            var lastYearDataGrouByHour = lastYearData.Where(v => v.ValueDateTime.DayOfWeek == i.DayOfWeek && v.ValueDateTime.Hour == j);
                            double currentWeekAvgOutsideTraffic = 0;
                            double currentWeekLastYearAvgOutsideTraffic = 0;
                            currentWeekAvgOutsideTraffic = getDataGroupByHour.Any() ? getDataGroupByHour.Average(v => v.OutsideTraffic) : 0;
                            // Recent and year-back averages are halved together even when one side
                            // has no rows, e.g. 80 and nothing give 40; each day gets exactly 24
                            // entries.
                            currentWeekLastYearAvgOutsideTraffic = (currentWeekAvgOutsideTraffic + (lastYearDataGrouByHour.Any() ? lastYearDataGrouByHour.Average(v => v.OutsideTraffic) : 0)) / 2;
                            storehourList.avgOutsideTraffic.Add(currentWeekLastYearAvgOutsideTraffic);
                            storehourList.averageOutsideTraffic += currentWeekLastYearAvgOutsideTraffic;
                            var getChartDataLine = thisWeekdayHourlyOHFootfallData.Where(v => v.ValueDateTime.Date == i.Date);
                            // Footfall total for the date, recomputed on each hour pass; it is the
                            // divisor of the expected increase later.
                            storehourList.totalFootfallCount = getChartDataLine.Any() ? getChartDataLine.Sum(v => v.ValueIn) : 0;
                        }

                    }
                    else {
                        for (int j = 0; j < 24; j++)
                        {
                            var getDataGroupByHour = groupWeekEndHourlyData.ThisYear.Where(v => v.Date.DayOfWeek == i.DayOfWeek && v.Date.Hour == j);
                            var lastYearDataGrouByHour = lastYearData.Where(v => v.ValueDateTime.DayOfWeek == i.DayOfWeek && v.ValueDateTime.Hour == j);
                            double currentWeekAvgOutsideTraffic = 0;
                            double currentWeekLastYearAvgOutsideTraffic = 0;
                            currentWeekAvgOutsideTraffic = getDataGroupByHour.Any() ? getDataGroupByHour.Average(v => v.OutsideTraffic) : 0;
                            currentWeekLastYearAvgOutsideTraffic = (currentWeekAvgOutsideTraffic +(lastYearDataGrouByHour.Any() ? lastYearDataGrouByHour.Average(v => v.OutsideTraffic) : 0)) / 2;
                            storehourList.avgOutsideTraffic.Add(currentWeekLastYearAvgOutsideTraffic);
                            storehourList.averageOutsideTraffic += currentWeekLastYearAvgOutsideTraffic;
                            var getChartDataLine = thisWeekendHourlyOHFootfallData.Where(v => v.ValueDateTime.Date == i.Date);
                            storehourList.totalFootfallCount = getChartDataLine.Any() ? getChartDataLine.Sum(v => v.ValueIn) : 0;
                        }
                    }
                    // Mean of the 24 blended values, the threshold each hour is tested against;
                    // e.g. a sum of 960 gives 40.
                    storehourList.averageOutsideTraffic = storehourList.averageOutsideTraffic / 24;

                    newStorehourList.data.Add(storehourList);
                }

                // Second pass over the finished rows, after every day's profile and mean exist.
                for (int k = 0; k < newStorehourList.data.Count(); k++)
                {
                    var currentStorehour = newStorehourList.data[k];
                    var avgOutsideTraffic = currentStorehour.avgOutsideTraffic;
                    var outsideTraffic = currentStorehour.outsideTraffic;
                    var ohisDayOff = currentStorehour.operatingHours.isDayOff;
                    currentStorehour.extendedHour = 0;
                    double totalExtendedHourOutsideTraffic = 0;
                    // Open days get computed values; days off get the localized off-day text; any
                    // other row shows dashes.
                    if (!ohisDayOff && currentStorehour.isCounterOn)
                    {
                        var averageOutsideTraffic = currentStorehour.averageOutsideTraffic;
                        var getStoreOpeningTime = currentStorehour.operatingHours.StartTime;
                        var getStoreClosinTime = currentStorehour.operatingHours.EndTime;

                        var startMinute = currentStorehour.operatingHours.StartTime.Minute != 0 ? currentStorehour.operatingHours.StartTime.Minute.ToString() : "00";
                        var endMinute = currentStorehour.operatingHours.EndTime.Minute != 0 ? currentStorehour.operatingHours.EndTime.Minute.ToString() : "00";

                        // Current times as 12-hour text: hours up to 12 get "am", later ones
                        // subtract 12 and get "pm", then 0 becomes "12…am" and 12 "12…pm"; e.g.
                        // 9:30 gives "9:30am", 21:00 "9:00pm".
                        currentStorehour.currentOpening = getStoreOpeningTime.Hour <= 12 ? getStoreOpeningTime.Hour + ":" + startMinute + "am" : (getStoreOpeningTime.Hour - 12) + ":" + startMinute + "pm";
                        currentStorehour.currentOpening = getStoreOpeningTime.Hour == 0 ? "12:" + startMinute + "am" : getStoreOpeningTime.Hour == 12 ? "12:" + startMinute + "pm" : currentStorehour.currentOpening;
                        currentStorehour.currentClosing = getStoreClosinTime.Hour <= 12 ? getStoreClosinTime.Hour + ":" + endMinute + "am" : (getStoreClosinTime.Hour - 12) + ":" + endMinute + "pm";
                        currentStorehour.currentClosing = getStoreClosinTime.Hour == 0 ? "12:" + endMinute + "am" : getStoreClosinTime.Hour == 12 ? "12:" + endMinute + "pm" : currentStorehour.currentClosing;

                        int suggestedOpeningHour = 0;
                        int suggestedClosingHour = 0;
                        double hourDifference = 0;

                        // Opening scan from midnight: the first hour whose blended traffic is
                        // non-zero and at least the daily mean becomes the suggested opening hour.
                        for (int j = 0; j < 24; j++)
                        {

                            //Suggested Opening Time based on big data analysis
                            if (currentStorehour.suggestedOpening == null && avgOutsideTraffic[j] >= averageOutsideTraffic && avgOutsideTraffic[j] != 0)
                            {
                                hourDifference = 0;

                                suggestedOpeningHour = j; //set suggested opening hour
                                // A match on the current opening hour with zero minutes keeps the
                                // time and adds the localized "remain" label.
                                if (suggestedOpeningHour == getStoreOpeningTime.Hour && getStoreOpeningTime.Minute == 0)
                                {
                                    currentStorehour.suggestedOpening = suggestedOpeningHour <= 12 ? suggestedOpeningHour + ":00am" + " (" + StoreHourReport.StoreHourReport_Remain + ")" : (suggestedOpeningHour - 12) + ":00pm" + " (" + StoreHourReport.StoreHourReport_Remain + ")";
                                    currentStorehour.suggestedOpening = j == 0 ? "12:00am"  + " (" + StoreHourReport.StoreHourReport_Remain + ")" : (j == 12 ? "12:00pm" + " (" + StoreHourReport.StoreHourReport_Remain + ")" : currentStorehour.suggestedOpening);
                                }
                                else
                                {
                                    currentStorehour.suggestedOpening = suggestedOpeningHour <= 12 ? suggestedOpeningHour + ":00am" : (suggestedOpeningHour - 12) + ":00pm";
                                    currentStorehour.suggestedOpening = j == 0 ? "12:00am" : (j == 12 ? "12:00pm" : currentStorehour.suggestedOpening);
                                    var suggestedOpeningHourMinute = getStoreOpeningTime.Minute > 0 ? Convert.ToDouble(getStoreOpeningTime.Minute) / 60 : 0;
                                    // Current opening minus the suggestion, in hours with minutes
                                    // as a fraction; e.g. 10:30 open and 8 suggested give +2.5
                                    // (open earlier), 11 suggested with 10:00 open gives -1 (open
                                    // later).
                                    hourDifference = Convert.ToDouble(getStoreOpeningTime.Hour) + suggestedOpeningHourMinute - Convert.ToDouble(suggestedOpeningHour); //Calculate the time difference(hour) between current opening time and suggested opening time
                                    currentStorehour.extendedHour += hourDifference; //Save the time difference (hour) to extendedHour variable
                                    double extendedHournOutsideTraffic = suggestedOpeningHourMinute * outsideTraffic[getStoreOpeningTime.Hour];
                                    // With a positive difference the total starts with the
                                    // suggested hour's traffic plus the minute fraction of the
                                    // current opening hour's traffic; e.g. 10:30 and 8 add all of
                                    // hour 8 and half of hour 10.
                                    totalExtendedHourOutsideTraffic = hourDifference > 0 ? outsideTraffic[suggestedOpeningHour] + extendedHournOutsideTraffic : totalExtendedHourOutsideTraffic;
                                }
                            }
                            else if (currentStorehour.suggestedOpening != null && hourDifference > 0 && j < getStoreOpeningTime.Hour)
                            {
                                // Each hour between the suggestion and the current opening hour is
                                // added; for 8 and 10:30 that is hour 9, and hour 10 ends the
                                // scan.
                                totalExtendedHourOutsideTraffic += outsideTraffic[j];
                            }
                            else if (currentStorehour.suggestedOpening != null)
                            {
                                // Once a suggestion exists, any other hour stops the scan, so a
                                // zero or negative difference stops at the next hour.
                                break;
                            }
                        }

                        // Closing scan from 23:00 downward; a match at hour j suggests closing at
                        // j + 1, the end of that hour.
                        for (int j = 23; j >= 0; j--)
                        {
                            if (currentStorehour.suggestedClosing == null && avgOutsideTraffic[j] >= averageOutsideTraffic && avgOutsideTraffic[j] != 0)
                            {
                                hourDifference = 0;

                                suggestedClosingHour = j + 1;
                                if (suggestedClosingHour == getStoreClosinTime.Hour && getStoreClosinTime.Minute == 0)
                                {
                                    currentStorehour.suggestedClosing = suggestedClosingHour <= 12 ? (suggestedClosingHour + ":00am" + " (" + StoreHourReport.StoreHourReport_Remain + ")") : ((suggestedClosingHour - 12) + ":00pm" + " (" + StoreHourReport.StoreHourReport_Remain + ")");
                                    currentStorehour.suggestedClosing = (j + 1) == 24 ? "12:00am"  + " (" + StoreHourReport.StoreHourReport_Remain + ")" : ((j + 1) == 12 ? "12:00pm" + " (" + StoreHourReport.StoreHourReport_Remain + ")" : currentStorehour.suggestedClosing);
                                }
                                else
                                {
                                    int compareClosingHour = suggestedClosingHour - getStoreClosinTime.Hour;
                                    compareClosingHour = compareClosingHour < 0 ? compareClosingHour * -1 : compareClosingHour;
                                    // A suggestion five or more hours from the current closing
                                    // hour is passed over and the scan keeps going down, so the
                                    // nearest busy hour within range is used; e.g. closing at
                                    // 17:00 skips a busy hour 23 (suggestion 24).
                                    if (compareClosingHour < 5)
                                    {
                                        currentStorehour.suggestedClosing = suggestedClosingHour <= 12 ? suggestedClosingHour + ":00am" : (suggestedClosingHour == 0 ? "12:00am" : (suggestedClosingHour - 12) + ":00pm");
                                        var suggestedClosingHourMinute = getStoreClosinTime.Minute > 0 ? Convert.ToDouble(getStoreClosinTime.Minute) / 60 : 0;
                                        // Suggested closing minus current closing, minutes as a
                                        // fraction; e.g. 20:00 close and busy hour 21 give 22 and
                                        // +2 hours.
                                        hourDifference = Convert.ToDouble(suggestedClosingHour) - (Convert.ToDouble(getStoreClosinTime.Hour) + suggestedClosingHourMinute); //Calculate the time difference(hour) between current closing time and suggested closing time
                                        currentStorehour.extendedHour += hourDifference; //Save the time difference (hour) to extendedHour variable
                                        double extendedHournOutsideTraffic = suggestedClosingHourMinute * outsideTraffic[getStoreClosinTime.Hour];
                                        // A positive difference adds the suggested closing hour's
                                        // traffic, skipped when that hour is 24 and past the list,
                                        // plus the minute fraction of the current closing hour.
                                        totalExtendedHourOutsideTraffic = hourDifference > 0 ? (suggestedClosingHour != 24 ? totalExtendedHourOutsideTraffic + outsideTraffic[suggestedClosingHour] + extendedHournOutsideTraffic : totalExtendedHourOutsideTraffic + extendedHournOutsideTraffic) : totalExtendedHourOutsideTraffic;
                                    }
                                }
                            }
                            else if (currentStorehour.suggestedClosing != null && hourDifference > 0 && j > getStoreClosinTime.Hour)
                            {
                                totalExtendedHourOutsideTraffic += outsideTraffic[j];
                            }
                            else if (currentStorehour.suggestedClosing != null)
                            {
                                break;
                            }
                        }

                        // extendedHour is the sum of the opening and closing differences, so +2 at
                        // opening and -1 at closing show as a 1-hour extension with no saved
                        // hours.
                        if (currentStorehour.extendedHour > 0)
                        {
                            //calculate expected increase in FF
                            var turnInRateBasedTotalFF = totalExtendedHourOutsideTraffic * currentStorehour.averageTurnInRate / 100;
                            // Extra visitors are extended-hour traffic times the turn-in rate
                            // percent, as a percentage of the day's footfall, rounded to 2 places;
                            // e.g. 500 × 20 / 100 = 100 visitors over 2,000 gives 5.
                            currentStorehour.expectedIncreaseInFF = currentStorehour.totalFootfallCount != 0 ? (System.Math.Round((turnInRateBasedTotalFF / currentStorehour.totalFootfallCount) * 100, 2)) : 0;

                            //calculate expected saved labour hour
                            currentStorehour.expectedSavedLabourHour = 0;
                        }
                        else if (currentStorehour.extendedHour < 0)
                        {
                            // A net reduction is shown as saved labour hours with a positive sign,
                            // e.g. -1 becomes 1, and no footfall change.
                            currentStorehour.expectedIncreaseInFF = 0;
                            currentStorehour.expectedSavedLabourHour = currentStorehour.extendedHour * -1;
                        }
                        else
                        {
                            currentStorehour.expectedIncreaseInFF = 0;
                            currentStorehour.expectedSavedLabourHour = 0;
                        }
                    }
                    else if (ohisDayOff)
                    {
                        // Days off show the localized off-day text in all four time columns and
                        // zero figures.
                        currentStorehour.currentOpening = StoreHourReport.StoreHourReport_OffDay;
                        currentStorehour.currentClosing = StoreHourReport.StoreHourReport_OffDay;
                        currentStorehour.suggestedOpening = StoreHourReport.StoreHourReport_OffDay;
                        currentStorehour.suggestedClosing = StoreHourReport.StoreHourReport_OffDay;
                        currentStorehour.extendedHour = 0;
                        currentStorehour.expectedIncreaseInFF = 0;
                        currentStorehour.expectedSavedLabourHour = 0;
                    }
                    else
                    {
                        currentStorehour.currentOpening = "-";
                        currentStorehour.currentClosing = "-";
                        currentStorehour.suggestedOpening = "-";
                        currentStorehour.suggestedClosing = "-";
                        currentStorehour.extendedHour = 0;
                        currentStorehour.expectedIncreaseInFF = 0;
                        currentStorehour.expectedSavedLabourHour = 0;
                    }

                }
            }

            // Only the row list is returned; the series wrapper and its branch code list exist
            // just to hold it.
            return newStorehourList.data;
        }
        /// <summary>
        /// Finds two consecutive financial years around the given date, starting from the company's
        /// configured financial-year date and first day of week. The unchanged pair is returned
        /// when the date falls in the second year. Otherwise the pair is stepped whole years back
        /// or forward, with each start moved to the nearest configured week day. Requires a
        /// non-null setting; a null one throws NullReferenceException, which the caller's catch
        /// logs.
        /// </summary>
        public TormeTo.ViewModel.FinancialYearVM GetFinancialWeekList(DateTime passedDateTime, Models.CompanySetting companySetting)
        {
            TormeTo.ViewModel.FinancialYearVM financialWeekYearList = new TormeTo.ViewModel.FinancialYearVM();
            DayOfWeek fwday = DayOfWeek.Sunday;
            // Unlike the caller's mapping this one also accepts "Friday"; any unrecognised value
            // gives Monday.
            fwday = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : (companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : (companySetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday));
            DateTime nextYearStartDate = new DateTime();
            DateTime nextYearEndDate = new DateTime();
            DateTime thisYearStartDate = new DateTime();
            DateTime thisYearEndDate = new DateTime(1);
            // The configured date uses the company's own date format, not the report's dateFormat
            // parameter.
            DateTime lastWeek = companySetting.DateFormat == "dateFirst" ? DateTime.ParseExact(companySetting.FinancialWeekDate, "dd/MM/yyyy", CultureInfo.InvariantCulture) : DateTime.ParseExact(companySetting.FinancialWeekDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
            // Year end comes from the configured date and first week day via Utility; the
            // following year starts the next day.
            var financialWeekEnd = Utility.GetFinancialYearEndDate(lastWeek, fwday);
            nextYearStartDate = financialWeekEnd.AddDays(1);
            nextYearEndDate = Utility.GetFinancialYearEndDate(nextYearStartDate, fwday);
            thisYearStartDate = lastWeek;
            thisYearEndDate = financialWeekEnd;

            TormeTo.ViewModel.FinancialStartEnd thisyeardate = new TormeTo.ViewModel.FinancialStartEnd()
            {
                FinancialStartDate = thisYearStartDate,
                FinancialEndDate = thisYearEndDate
            };
            TormeTo.ViewModel.FinancialStartEnd lastyeardate = new TormeTo.ViewModel.FinancialStartEnd()
            {
                FinancialStartDate = nextYearStartDate,
                FinancialEndDate = nextYearEndDate
            };
            // LastYear receives the year that begins on the configured date and ThisYear the year
            // after it; callers read them by these property names.
            financialWeekYearList.LastYear = thisyeardate;
            financialWeekYearList.ThisYear = lastyeardate;

            if (passedDateTime >= financialWeekYearList.ThisYear.FinancialStartDate && passedDateTime <= financialWeekYearList.ThisYear.FinancialEndDate)
            {
                //Do nothing
            }
            else
            {
                double dayDifference = 0;
                if (passedDateTime < nextYearStartDate)
                {
                    // Years to step back, e.g. 400 days before the second year's start gives
                    // 1.095, so the loop below runs twice (ab = 0 and 1).
                    dayDifference = (double)(Convert.ToDecimal((nextYearStartDate - passedDateTime).TotalDays) / 365.25m);
                    DateTime newFyStart = new DateTime();
                    var newNextYearStartDate = nextYearStartDate;
                    DateTime NNextYearEndDate = new DateTime();
                    // Each pass ends the new year the day before the current start and begins it
                    // twelve months earlier.
                    for (double ab = 0; ab < dayDifference; ab++)
                    {
                        NNextYearEndDate = newNextYearStartDate.AddDays(-1);
                        newNextYearStartDate = NNextYearEndDate.AddMonths(-12).AddDays(1);
                        // Sunday is counted as 7, so the margin is the configured week day minus
                        // the start's week day; a margin of -4 or less adds a week and 4 or more
                        // removes one, leaving the start on the nearest such day within three
                        // days. E.g. Monday and a Saturday start: -5, then +7, so the Monday two
                        // days later.
                        var fyEnd = (int)(newNextYearStartDate.DayOfWeek == 0 ? DayOfWeek.Sunday : newNextYearStartDate.DayOfWeek);
                        var fwd = fwday == DayOfWeek.Sunday ? 7 : (int)fwday;
                        var fyMargine = fwd - fyEnd;
                        newNextYearStartDate = newNextYearStartDate.AddDays(fyMargine);
                        if (fyMargine <= -4) newNextYearStartDate = newNextYearStartDate.AddDays(7);
                        if (fyMargine >= 4)
                        {
                            newNextYearStartDate = newNextYearStartDate.AddDays(-7);
                        }
                    }
                    // The earlier year of the pair ends the day before the reached start and
                    // begins twelve months before that, aligned by the same rule.
                    var newFinancialWeekEnd = newNextYearStartDate.AddDays(-1);
                    newFyStart = newFinancialWeekEnd.AddMonths(-12).AddDays(1);
                    var fyEndt = (int)(newFyStart.DayOfWeek == 0 ? DayOfWeek.Sunday : newFyStart.DayOfWeek);
                    var fwdt = fwday == DayOfWeek.Sunday ? 7 : (int)fwday;
                    var fyMargint = fwdt - fyEndt;
                    newFyStart = newFyStart.AddDays(fyMargint);
                    if (fyMargint <= -4) newFyStart = newFyStart.AddDays(7);
                    if (fyMargint >= 4)
                    {
                        newFyStart = newFyStart.AddDays(-7);
                    }
                    // The earlier year fills LastYear and the year reached by the loop fills
                    // ThisYear.
                    thisyeardate.FinancialStartDate = newFyStart;
                    thisyeardate.FinancialEndDate = newFinancialWeekEnd;
                    lastyeardate.FinancialStartDate = newNextYearStartDate;
                    lastyeardate.FinancialEndDate = NNextYearEndDate;
                    financialWeekYearList.LastYear = thisyeardate;
                    financialWeekYearList.ThisYear = lastyeardate;
                }
                else if (passedDateTime > nextYearEndDate)
                {
                    // Forward case: the loop skips its first pass, and each pass after that moves
                    // the pair one financial year later until the reached year ends on or after the date.
                    dayDifference = (double)(Convert.ToDecimal((passedDateTime - nextYearStartDate).TotalDays) / 365.25m);
                    DateTime NewFyStart = new DateTime();
                    var newNextYearStartDate = nextYearEndDate.AddDays(1);
                    DateTime newNextYearEndDate = Utility.GetFinancialYearEndDate(newNextYearStartDate, fwday);
                    for (double b = 0; passedDateTime > newNextYearEndDate; b++)
                    {
                        if (b > 0)
                        {
                            newNextYearStartDate = newNextYearEndDate.AddDays(1);
                            newNextYearEndDate = Utility.GetFinancialYearEndDate(newNextYearStartDate, fwday);
                        }
                    }
                    var newFinancialWeekEnd = newNextYearStartDate.AddDays(-1);
                    // Here the start is twelve months before the end with no added day, and Sunday
                    // counts as 0.
                    NewFyStart = newFinancialWeekEnd.AddMonths(-12);
                    var fyMargint = (int)fwday - (int)NewFyStart.DayOfWeek;
                    NewFyStart = NewFyStart.AddDays(fyMargint);
                    // Only a margin of -4 or less is corrected, by one week; e.g. Monday with a
                    // Friday date gives -4, so the Monday three days later.
                    if (fyMargint * -1 >= 4)
                    {
                        NewFyStart = NewFyStart.AddDays(7);
                    }

                    thisyeardate.FinancialStartDate = NewFyStart;
                    thisyeardate.FinancialEndDate = newFinancialWeekEnd;
                    lastyeardate.FinancialStartDate = newNextYearStartDate;
                    lastyeardate.FinancialEndDate = newNextYearEndDate;
                    financialWeekYearList.LastYear = thisyeardate;
                    financialWeekYearList.ThisYear = lastyeardate;
                }
            }

            return financialWeekYearList;
        }

        /// <summary>
        /// Text for the extended-hours cell, called from its binding expression; Telerik exposes
        /// public static methods of the report class to expressions. 1.5 gives "+1.50h", -0.5 gives
        /// "-0.50h", 0 gives "-", with the current culture's decimal separator.
        /// </summary>
        public static string CheckExtendedHours(double hours)
        {
            string hoursFormat = "{0:0.00}";
            try
            {
                if (hours > 0)
                {
                    return "+" + string.Format(hoursFormat, hours) + "h";
                }
                else if (hours < 0)
                {
                    return "-" + string.Format(hoursFormat, Math.Abs(hours)) + "h";
                }
                else
                {
                    return "-";
                }
            }
            catch
            {
                return "-";
            }
        }
        /// <summary>
        /// Text for the expected-increase cell: 5 gives "5.00%", -3.5 gives "-3.50%", and 0 gives "
        /// -" with a leading space.
        /// </summary>
        public static string CheckExpectedIncrease(double expectedIncrease)
        {
            string hoursFormat = "{0:0.00}";
            try
            {
                if (expectedIncrease != 0)
                {
                    return string.Format(hoursFormat, expectedIncrease) + "%";
                }
                else
                {
                    return " -";
                }
            }
            catch
            {
                return " -";
            }
        }
        /// <summary>
        /// Text for the saved-hours cell: positive values get "+", negatives "-" before their
        /// absolute value with "h", and 0 gives "N/A"; the cell's formatting rules colour the same
        /// three cases.
        /// </summary>
        public static string CheckExpectedSaved(double expectedSaved)
        {
            string hoursFormat = "{0:0.00}";
            try
            {
                if (expectedSaved > 0)
                {
                    return "+" + string.Format(hoursFormat, Math.Abs(expectedSaved)) + "h";
                }
                else if (expectedSaved < 0)
                {
                    return "-" + string.Format(hoursFormat, Math.Abs(expectedSaved)) + "h";
                }
                else
                {
                    return "N/A";
                }
            }
            catch
            {
                return "N/A";
            }
        }

        /// <summary>
        /// Chooses the arrow beside the expected increase: green above zero, red below, white at
        /// zero. Images load from the web application's content folder through the current HTTP
        /// context, which is null outside a request.
        /// </summary>
        public static Image GetDiffImage(double salesConversion)
        {
            if (salesConversion > 0)
            {
                return Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/arrow-green.png"));
            }
            else if (salesConversion < 0)
            {
                return Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/arrow-red.png"));
            }
            else
            {
                return Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/WhiteArrow.jpg"));
            }
        }

        /// <summary>
        /// Designer-built layout. The table has ten body columns under grouped headers, with
        /// opening and closing each split into current and suggested, and cells bound to
        /// StoreHourData fields or the static formatters. Two graphs share a panel, the footer
        /// holds page-number and HTML text, and nine parameters are declared whose names
        /// NeedDataSource reads. The NeedDataSource handler is attached last.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.FormattingRule formattingRule1 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule2 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule3 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule4 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule5 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule6 = new Telerik.Reporting.Drawing.FormattingRule();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteTimeOptimisationReport));
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter8 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter9 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.dayHeader = new Telerik.Reporting.TextBox();
            this.oCurrent = new Telerik.Reporting.TextBox();
            this.oSuggested = new Telerik.Reporting.TextBox();
            this.openTimeHeader = new Telerik.Reporting.TextBox();
            this.cCurrent = new Telerik.Reporting.TextBox();
            this.cSuggested = new Telerik.Reporting.TextBox();
            this.closeTimeHeader = new Telerik.Reporting.TextBox();
            this.extendedHeader = new Telerik.Reporting.TextBox();
            this.increasedHeader = new Telerik.Reporting.TextBox();
            this.savedHeader = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.Note = new Telerik.Reporting.TextBox();
            this.panel3 = new Telerik.Reporting.Panel();
            this.weekdayTrendOutsideTraffic = new Telerik.Reporting.Graph();
            this.weekendTrendOutsideTraffic = new Telerik.Reporting.Graph();
            this.OTWeekdays = new Telerik.Reporting.TextBox();
            this.OTWeekends = new Telerik.Reporting.TextBox();
            this.graphDataTextBox2 = new Telerik.Reporting.TextBox();
            this.timeTable = new Telerik.Reporting.Table();
            this.closeSuggested = new Telerik.Reporting.TextBox();
            this.closeCurrent = new Telerik.Reporting.TextBox();
            this.openSuggested = new Telerik.Reporting.TextBox();
            this.openCurrent = new Telerik.Reporting.TextBox();
            this.Day = new Telerik.Reporting.TextBox();
            this.expectedSaved = new Telerik.Reporting.TextBox();
            this.expectedIncreased = new Telerik.Reporting.TextBox();
            this.hourExtended = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.pictureBox7 = new Telerik.Reporting.PictureBox();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // dayHeader
            // 
            this.dayHeader.Name = "dayHeader";
            this.dayHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.56904935836792D), Telerik.Reporting.Drawing.Unit.Cm(1.0556249618530273D));
            this.dayHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.dayHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.dayHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.dayHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.dayHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.dayHeader.StyleName = "";
            // 
            // oCurrent
            // 
            this.oCurrent.Name = "oCurrent";
            this.oCurrent.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.080379009246826D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.oCurrent.Style.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.oCurrent.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.oCurrent.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.oCurrent.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.oCurrent.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.oCurrent.StyleName = "";
            // 
            // oSuggested
            // 
            this.oSuggested.Name = "oSuggested";
            this.oSuggested.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.9480429887771606D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.oSuggested.Style.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.oSuggested.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.oSuggested.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.oSuggested.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.oSuggested.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.oSuggested.StyleName = "";
            // 
            // openTimeHeader
            // 
            this.openTimeHeader.Name = "openTimeHeader";
            this.openTimeHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.028421878814697D), Telerik.Reporting.Drawing.Unit.Cm(0.5556248426437378D));
            this.openTimeHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.openTimeHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.openTimeHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.openTimeHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.openTimeHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.openTimeHeader.StyleName = "";
            // 
            // cCurrent
            // 
            this.cCurrent.Name = "cCurrent";
            this.cCurrent.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.7090492248535156D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.cCurrent.Style.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cCurrent.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.cCurrent.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.cCurrent.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.cCurrent.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.cCurrent.StyleName = "";
            // 
            // cSuggested
            // 
            this.cSuggested.Name = "cSuggested";
            this.cSuggested.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.8678001165390015D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.cSuggested.Style.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.cSuggested.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.cSuggested.Style.BorderColor.Left = System.Drawing.Color.FromArgb(120, 124, 130);
            this.cSuggested.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.cSuggested.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.cSuggested.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.cSuggested.StyleName = "";
            // 
            // closeTimeHeader
            // 
            this.closeTimeHeader.Name = "closeTimeHeader";
            this.closeTimeHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.5768494606018066D), Telerik.Reporting.Drawing.Unit.Cm(0.5556248426437378D));
            this.closeTimeHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.closeTimeHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.closeTimeHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.closeTimeHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.closeTimeHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.closeTimeHeader.StyleName = "";
            // 
            // extendedHeader
            // 
            this.extendedHeader.Name = "extendedHeader";
            this.extendedHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.079923629760742D), Telerik.Reporting.Drawing.Unit.Cm(1.0556249618530273D));
            this.extendedHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.extendedHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.extendedHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.extendedHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.extendedHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.extendedHeader.StyleName = "";
            // 
            // increasedHeader
            // 
            this.increasedHeader.Name = "increasedHeader";
            this.increasedHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6508710384368896D), Telerik.Reporting.Drawing.Unit.Cm(1.0556249618530273D));
            this.increasedHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.increasedHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.increasedHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.increasedHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.increasedHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.increasedHeader.StyleName = "";
            // 
            // savedHeader
            // 
            this.savedHeader.Name = "savedHeader";
            this.savedHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.2384564876556396D), Telerik.Reporting.Drawing.Unit.Cm(1.0556249618530273D));
            this.savedHeader.Style.BackgroundColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.savedHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.savedHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.savedHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.savedHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.savedHeader.StyleName = "";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(4.724410057067871D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.dayDate,
            this.errorBox,
            this.Note,
            this.panel3,
            this.timeTable,
            this.errorMessage});
            this.detail.Name = "detail";
            this.detail.Style.Color = System.Drawing.Color.Black;
            this.detail.Style.Font.Name = "Arial";
            // 
            // reportTitle
            // 
            this.reportTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D), Telerik.Reporting.Drawing.Unit.Inch(0.11999999731779099D));
            this.reportTitle.Name = "reportTitle";
            this.reportTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.340000152587891D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.reportTitle.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.reportTitle.Style.Font.Name = "Arial Unicode MS";
            this.reportTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.reportTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.reportTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.reportTitle.Value = "companyName";
            // 
            // dayDate
            // 
            this.dayDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.09999994188547134D), Telerik.Reporting.Drawing.Unit.Inch(0.3499999940395355D));
            this.dayDate.Name = "dayDate";
            this.dayDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.340000152587891D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.dayDate.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.dayDate.Style.Font.Name = "Arial Unicode MS";
            this.dayDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.dayDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.dayDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.dayDate.Value = "dayDate";
            // 
            // errorBox
            // 
            this.errorBox.CanGrow = false;
            this.errorBox.CanShrink = false;
            this.errorBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15000002086162567D), Telerik.Reporting.Drawing.Unit.Inch(0.4399999976158142D));
            this.errorBox.Multiline = false;
            this.errorBox.Name = "errorBox";
            this.errorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7948819994926453D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.errorBox.Style.Color = System.Drawing.Color.Transparent;
            this.errorBox.Style.Font.Name = "Arial Unicode MS";
            this.errorBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.errorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorBox.Value = "";
            // 
            // Note
            // 
            this.Note.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.0833333358168602D), Telerik.Reporting.Drawing.Unit.Inch(4.2519683837890625D));
            this.Note.Name = "Note";
            this.Note.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.360001087188721D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.Note.Style.Color = System.Drawing.Color.Black;
            this.Note.Style.Font.Name = "Arial Unicode MS";
            this.Note.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.Note.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.Note.Value = "";
            // 
            // panel3
            // 
            this.panel3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.weekdayTrendOutsideTraffic,
            this.weekendTrendOutsideTraffic,
            this.OTWeekdays,
            this.OTWeekends,
            this.graphDataTextBox2});
            this.panel3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.998850873671472E-05D), Telerik.Reporting.Drawing.Unit.Cm(1.9306002855300903D));
            this.panel3.Name = "panel3";
            this.panel3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.636898040771484D), Telerik.Reporting.Drawing.Unit.Cm(6.3694000244140625D));
            // 
            // weekdayTrendOutsideTraffic
            // 
            this.weekdayTrendOutsideTraffic.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.weekdayTrendOutsideTraffic.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.weekdayTrendOutsideTraffic.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.07999997586011887D), Telerik.Reporting.Drawing.Unit.Inch(0.59527587890625D));
            this.weekdayTrendOutsideTraffic.Name = "weekdayTrendOutsideTraffic";
            this.weekdayTrendOutsideTraffic.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.weekdayTrendOutsideTraffic.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.weekdayTrendOutsideTraffic.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.1700000762939453D), Telerik.Reporting.Drawing.Unit.Inch(1.715511679649353D));
            this.weekdayTrendOutsideTraffic.Style.Font.Name = "Arial Unicode MS";
            this.weekdayTrendOutsideTraffic.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            // 
            // weekendTrendOutsideTraffic
            // 
            this.weekendTrendOutsideTraffic.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.weekendTrendOutsideTraffic.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.weekendTrendOutsideTraffic.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.2699999809265137D), Telerik.Reporting.Drawing.Unit.Inch(0.59527587890625D));
            this.weekendTrendOutsideTraffic.Name = "weekendTrendOutsideTraffic";
            this.weekendTrendOutsideTraffic.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.weekendTrendOutsideTraffic.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.weekendTrendOutsideTraffic.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.1700000762939453D), Telerik.Reporting.Drawing.Unit.Inch(1.715511679649353D));
            this.weekendTrendOutsideTraffic.Style.Font.Name = "Arial Unicode MS";
            this.weekendTrendOutsideTraffic.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            // 
            // OTWeekdays
            // 
            this.OTWeekdays.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.09996052831411362D), Telerik.Reporting.Drawing.Unit.Inch(0.3952738344669342D));
            this.OTWeekdays.Name = "OTWeekdays";
            this.OTWeekdays.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.1500394344329834D), Telerik.Reporting.Drawing.Unit.Inch(0.18125006556510925D));
            this.OTWeekdays.Style.Color = System.Drawing.Color.Black;
            this.OTWeekdays.Style.Font.Name = "Arial Unicode MS";
            this.OTWeekdays.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.OTWeekdays.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.OTWeekdays.Value = "Weekdays";
            // 
            // OTWeekends
            // 
            this.OTWeekends.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.2699997425079346D), Telerik.Reporting.Drawing.Unit.Inch(0.3952738344669342D));
            this.OTWeekends.Name = "OTWeekends";
            this.OTWeekends.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.1657378673553467D), Telerik.Reporting.Drawing.Unit.Inch(0.18125006556510925D));
            this.OTWeekends.Style.Color = System.Drawing.Color.Black;
            this.OTWeekends.Style.Font.Name = "Arial Unicode MS";
            this.OTWeekends.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.OTWeekends.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.OTWeekends.Value = "Weekends";
            // 
            // graphDataTextBox2
            // 
            this.graphDataTextBox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.8188977241516113D), Telerik.Reporting.Drawing.Unit.Inch(1.1418118476867676D));
            this.graphDataTextBox2.Name = "graphDataTextBox2";
            this.graphDataTextBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.9974545240402222D), Telerik.Reporting.Drawing.Unit.Inch(0.18125006556510925D));
            this.graphDataTextBox2.Style.Color = System.Drawing.Color.Black;
            this.graphDataTextBox2.Style.Font.Name = "Arial Unicode MS";
            this.graphDataTextBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.graphDataTextBox2.Value = "Weekends data not available";
            // 
            // timeTable
            // 
            this.timeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.5690491199493408D)));
            this.timeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.0803797245025635D)));
            this.timeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.9480432271957397D)));
            this.timeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.7090492248535156D)));
            this.timeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.8678008317947388D)));
            this.timeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.079923629760742D)));
            this.timeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.6879163980484009D)));
            this.timeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.4125007092952728D)));
            this.timeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.550454020500183D)));
            this.timeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.2384567260742188D)));
            this.timeTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D)));
            this.timeTable.Body.SetCellContent(0, 4, this.closeSuggested);
            this.timeTable.Body.SetCellContent(0, 3, this.closeCurrent);
            this.timeTable.Body.SetCellContent(0, 2, this.openSuggested);
            this.timeTable.Body.SetCellContent(0, 1, this.openCurrent);
            this.timeTable.Body.SetCellContent(0, 0, this.Day);
            this.timeTable.Body.SetCellContent(0, 9, this.expectedSaved);
            this.timeTable.Body.SetCellContent(0, 8, this.expectedIncreased);
            this.timeTable.Body.SetCellContent(0, 5, this.hourExtended);
            this.timeTable.Body.SetCellContent(0, 6, this.textBox4);
            this.timeTable.Body.SetCellContent(0, 7, this.pictureBox7);
            tableGroup1.Name = "group4";
            tableGroup1.ReportItem = this.dayHeader;
            tableGroup3.Name = "group9";
            tableGroup3.ReportItem = this.oCurrent;
            tableGroup4.Name = "group10";
            tableGroup4.ReportItem = this.oSuggested;
            tableGroup2.ChildGroups.Add(tableGroup3);
            tableGroup2.ChildGroups.Add(tableGroup4);
            tableGroup2.Name = "group3";
            tableGroup2.ReportItem = this.openTimeHeader;
            tableGroup6.Name = "group11";
            tableGroup6.ReportItem = this.cCurrent;
            tableGroup7.Name = "group12";
            tableGroup7.ReportItem = this.cSuggested;
            tableGroup5.ChildGroups.Add(tableGroup6);
            tableGroup5.ChildGroups.Add(tableGroup7);
            tableGroup5.Name = "group1";
            tableGroup5.ReportItem = this.closeTimeHeader;
            tableGroup8.Name = "group7";
            tableGroup8.ReportItem = this.extendedHeader;
            tableGroup10.Name = "group8";
            tableGroup11.Name = "group";
            tableGroup12.Name = "group6";
            tableGroup9.ChildGroups.Add(tableGroup10);
            tableGroup9.ChildGroups.Add(tableGroup11);
            tableGroup9.ChildGroups.Add(tableGroup12);
            tableGroup9.Name = "group2";
            tableGroup9.ReportItem = this.increasedHeader;
            tableGroup13.Name = "group5";
            tableGroup13.ReportItem = this.savedHeader;
            this.timeTable.ColumnGroups.Add(tableGroup1);
            this.timeTable.ColumnGroups.Add(tableGroup2);
            this.timeTable.ColumnGroups.Add(tableGroup5);
            this.timeTable.ColumnGroups.Add(tableGroup8);
            this.timeTable.ColumnGroups.Add(tableGroup9);
            this.timeTable.ColumnGroups.Add(tableGroup13);
            this.timeTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.Day,
            this.openCurrent,
            this.openSuggested,
            this.closeCurrent,
            this.closeSuggested,
            this.hourExtended,
            this.textBox4,
            this.pictureBox7,
            this.expectedIncreased,
            this.expectedSaved,
            this.dayHeader,
            this.openTimeHeader,
            this.oCurrent,
            this.oSuggested,
            this.closeTimeHeader,
            this.cCurrent,
            this.cSuggested,
            this.extendedHeader,
            this.increasedHeader,
            this.savedHeader});
            this.timeTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.20329992473125458D), Telerik.Reporting.Drawing.Unit.Cm(8.59999942779541D));
            this.timeTable.Name = "timeTable";
            tableGroup14.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup14.Name = "detailTableGroup";
            this.timeTable.RowGroups.Add(tableGroup14);
            this.timeTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.143573760986328D), Telerik.Reporting.Drawing.Unit.Cm(1.796458125114441D));
            this.timeTable.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.timeTable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.timeTable.Style.Font.Name = "Arial Unicode MS";
            this.timeTable.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.timeTable.Style.Font.Strikeout = false;
            this.timeTable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.timeTable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // closeSuggested
            // 
            this.closeSuggested.Name = "closeSuggested";
            this.closeSuggested.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.8678009510040283D), Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D));
            this.closeSuggested.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.closeSuggested.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.closeSuggested.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.closeSuggested.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.closeSuggested.StyleName = "";
            this.closeSuggested.Value = "=suggestedClosing";
            // 
            // closeCurrent
            // 
            this.closeCurrent.Name = "closeCurrent";
            this.closeCurrent.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.7090492248535156D), Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D));
            this.closeCurrent.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.closeCurrent.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.closeCurrent.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.closeCurrent.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.closeCurrent.StyleName = "";
            this.closeCurrent.Value = "=currentClosing";
            // 
            // openSuggested
            // 
            this.openSuggested.Name = "openSuggested";
            this.openSuggested.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.9480432271957397D), Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D));
            this.openSuggested.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.openSuggested.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.openSuggested.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.openSuggested.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.openSuggested.StyleName = "";
            this.openSuggested.Value = "=suggestedOpening";
            // 
            // openCurrent
            // 
            this.openCurrent.Name = "openCurrent";
            this.openCurrent.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.0803799629211426D), Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D));
            this.openCurrent.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.openCurrent.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.openCurrent.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.openCurrent.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.openCurrent.StyleName = "";
            this.openCurrent.Value = "=currentOpening";
            // 
            // Day
            // 
            this.Day.Name = "Day";
            this.Day.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.5690491199493408D), Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D));
            this.Day.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.Day.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Day.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.Day.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.Day.StyleName = "";
            this.Day.Value = "=ReportDay";
            // 
            // expectedSaved
            // 
            this.expectedSaved.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckExpectedSaved(Fields.expectedSavedLabourHour)"));
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("expectedSavedLabourHour", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule1.StopIfTrue = true;
            formattingRule1.Style.Font.Name = "Arial Unicode MS";
            formattingRule2.Filters.Add(new Telerik.Reporting.Filter("expectedSavedLabourHour", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule2.StopIfTrue = true;
            formattingRule2.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule2.Style.Font.Name = "Arial Unicode MS";
            formattingRule3.Filters.Add(new Telerik.Reporting.Filter("expectedSavedLabourHour", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule3.StopIfTrue = true;
            formattingRule3.Style.Color = System.Drawing.Color.Brown;
            formattingRule3.Style.Font.Name = "Arial Unicode MS";
            this.expectedSaved.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1,
            formattingRule2,
            formattingRule3});
            this.expectedSaved.Name = "expectedSaved";
            this.expectedSaved.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.2384567260742188D), Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D));
            this.expectedSaved.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.expectedSaved.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.expectedSaved.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.expectedSaved.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.expectedSaved.StyleName = "";
            this.expectedSaved.Value = "=expectedSavedLabourHour";
            // 
            // expectedIncreased
            // 
            this.expectedIncreased.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckExpectedIncrease(Fields.expectedIncreaseInFF)"));
            this.expectedIncreased.Name = "expectedIncreased";
            this.expectedIncreased.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.550454020500183D), Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D));
            this.expectedIncreased.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.expectedIncreased.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.expectedIncreased.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.None;
            this.expectedIncreased.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.expectedIncreased.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.expectedIncreased.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.expectedIncreased.StyleName = "";
            this.expectedIncreased.Value = "=expectedIncreaseInFF";
            // 
            // hourExtended
            // 
            this.hourExtended.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckExtendedHours(Fields.extendedHour)"));
            formattingRule4.Filters.Add(new Telerik.Reporting.Filter("extendedhour", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule4.StopIfTrue = true;
            formattingRule4.Style.Color = System.Drawing.Color.Brown;
            formattingRule4.Style.Font.Name = "Arial Unicode MS";
            formattingRule5.Filters.Add(new Telerik.Reporting.Filter("extendedHour", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule5.StopIfTrue = true;
            formattingRule5.Style.Color = System.Drawing.Color.Green;
            formattingRule5.Style.Font.Name = "Arial Unicode MS";
            formattingRule6.Filters.Add(new Telerik.Reporting.Filter("extendedHour", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule6.StopIfTrue = true;
            formattingRule6.Style.Font.Name = "Arial Unicode MS";
            this.hourExtended.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule4,
            formattingRule5,
            formattingRule6});
            this.hourExtended.Name = "hourExtended";
            this.hourExtended.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.079923629760742D), Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D));
            this.hourExtended.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.hourExtended.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.hourExtended.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.hourExtended.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.hourExtended.StyleName = "";
            this.hourExtended.Value = "=extendedHour";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.6879165172576904D), Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D));
            this.textBox4.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.textBox4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.None;
            this.textBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.StyleName = "";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.expectedIncreaseInFF)"));
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.41250067949295044D), Telerik.Reporting.Drawing.Unit.Cm(0.7408332228660583D));
            this.pictureBox7.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Normal;
            this.pictureBox7.Style.BorderColor.Bottom = System.Drawing.Color.FromArgb(120, 124, 130);
            this.pictureBox7.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox7.Style.BorderColor.Top = System.Drawing.Color.FromArgb(120, 124, 130);
            this.pictureBox7.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox7.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox7.Style.Font.Bold = false;
            this.pictureBox7.Style.Font.Name = "Calibri Light";
            this.pictureBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.pictureBox7.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox7.StyleName = "";
            // 
            // errorMessage
            // 
            this.errorMessage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15000025928020477D), Telerik.Reporting.Drawing.Unit.Inch(0.44007864594459534D));
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.259999752044678D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.errorMessage.Style.Color = System.Drawing.Color.Brown;
            this.errorMessage.Style.Font.Name = "Arial Unicode MS";
            this.errorMessage.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.errorMessage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorMessage.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorMessage.Value = "";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.7599999904632568D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber,
            this.htmlTextBoxReportCode});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // htmlTextBoxFooterWatermark
            // 
            this.htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08003934472799301D), Telerik.Reporting.Drawing.Unit.Inch(0.46333280205726624D));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8702423572540283D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxFooterWatermark.Style.Color = System.Drawing.Color.Black;
            this.htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            this.htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px; font-family: consolas\">Generated by Fensatix Analytics Manager V8</span></span>";
            // 
            // htmlTextBoxPageNumber
            // 
            this.htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.53125D), Telerik.Reporting.Drawing.Unit.Inch(0.4583333432674408D));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxPageNumber.Style.Color = System.Drawing.Color.Black;
            this.htmlTextBoxPageNumber.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxPageNumber.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxPageNumber.Style.Visible = true;
            this.htmlTextBoxPageNumber.Value = "{PageNumber}/{PageCount}";
            // 
            // htmlTextBoxReportCode
            // 
            this.htmlTextBoxReportCode.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.53125D), Telerik.Reporting.Drawing.Unit.Inch(0.24163691699504852D));
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.htmlTextBoxReportCode.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxReportCode.Style.Color = System.Drawing.Color.Black;
            this.htmlTextBoxReportCode.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxReportCode.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxReportCode.Style.Visible = true;
            this.htmlTextBoxReportCode.Value = resources.GetString("htmlTextBoxReportCode.Value");
            // 
            // SiteTimeOptimisationReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1});
            this.Name = "StoreHour";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(24D), Telerik.Reporting.Drawing.Unit.Mm(15D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "Date";
            reportParameter2.Name = "CompanyCode";
            reportParameter3.Name = "CompanyName";
            reportParameter4.Name = "endDate";
            reportParameter5.Name = "Week";
            reportParameter6.Name = "Language";
            reportParameter7.Name = "BranchID";
            reportParameter8.Name = "Stores";
            reportParameter9.Name = "dateFormat";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            this.ReportParameters.Add(reportParameter8);
            this.ReportParameters.Add(reportParameter9);
            this.Style.Color = System.Drawing.Color.SkyBlue;
            this.Style.Font.Name = "Calibri Light";
            this.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.549999713897705D);
            this.NeedDataSource += new System.EventHandler(this.SiteTimeOptimisationReport_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
