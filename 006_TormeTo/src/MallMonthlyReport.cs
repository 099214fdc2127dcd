/*
 * Builds a mall's monthly traffic report when the report asks for data. It reads the Month,
 * Language, company, store, branch and role parameters and fetches a window of daily branch
 * summaries that ends with the selected month. It slices that window into the selected month and
 * the month before it, and ranks entrance and corridor cameras against the same month a year
 * earlier. The results feed an overview table, a daily area graph, a twelve-month bar-line graph
 * and a corridor table, and componentAppearance switches the sections between the data layout and
 * the error layout. Static helpers format numbers and pick a trend-arrow image from the sign of a
 * value.
 */
namespace TormeTo
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Linq.Expressions;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using Telerik.Reporting.Processing;
    using System.Globalization;
    using TormeTo.Models;
    using TormeTo.Helper;
    using TormeTo.Controllers;
    using System.Threading;
    using TormeTo.ViewModel;
    using TormeTo.Services.SingularService;
    using System.Web;
    using TormeTo.Services.CompositeService;

    public partial class MallMonthlyReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Controls built by InitializeComponent; NeedDataSource fills their values and data
        /// sources, and componentAppearance sets their visibility.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        /// <summary>
        /// Holds the "ERR106" code, shown only when the selected month has no daily data.
        /// </summary>
        private Telerik.Reporting.TextBox errorBox;
        /// <summary>
        /// Bound to the result of GetTopMatricMallMonthly, which compares the selected month with
        /// the month before it.
        /// </summary>
        private Telerik.Reporting.Table overviewTable;
        private Telerik.Reporting.TextBox textBox43;
        private Telerik.Reporting.TextBox textBox44;
        private Telerik.Reporting.TextBox totalVisitorDiff;
        private Telerik.Reporting.TextBox textBox47;
        private Telerik.Reporting.TextBox textBox48;
        private Telerik.Reporting.TextBox textBox56;
        private Telerik.Reporting.TextBox textBox65;
        private Telerik.Reporting.TextBox textBox70;
        private Telerik.Reporting.TextBox textBox74;
        private Telerik.Reporting.TextBox viisitDurationDiff;
        private Telerik.Reporting.TextBox visitDurationValue;
        private Telerik.Reporting.TextBox empty_txt;
        private Telerik.Reporting.TextBox returningCustomerValue_txt;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox peakDayValue;
        private Telerik.Reporting.TextBox peakDayDate_txt;
        /// <summary>
        /// Daily area graph of the selected month's ValueIn, plotted without axes.
        /// </summary>
        private Telerik.Reporting.Graph graphTotalVisitor;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox totalVisitorsTitle;
        private Telerik.Reporting.TextBox visitorDurationTitle;
        private Telerik.Reporting.TextBox titleReturningCustomer_txt;
        private Telerik.Reporting.TextBox titlePeakDay_txt;
        private Telerik.Reporting.PictureBox pictureBox5;
        private Telerik.Reporting.PictureBox pictureBox6;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox22;
        private Telerik.Reporting.TextBox textBox23;
        private Telerik.Reporting.Graph graph1;
        private Telerik.Reporting.Shape sectionLine;
        private Telerik.Reporting.TextBox shoppingMallOverviewSection;
        private Telerik.Reporting.TextBox monthTb;
        private Telerik.Reporting.Shape sectionLine2;
        private Telerik.Reporting.TextBox monthlyTrafficCountersSection;
        private Telerik.Reporting.Table EntraceRankingTable;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox counterTableHeader1;
        private Telerik.Reporting.TextBox rankTableHeader1;
        private Telerik.Reporting.TextBox tbCurrentMonthYear;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox tbLastMonthYear;
        private Telerik.Reporting.Shape sectionLine3;
        private Telerik.Reporting.TextBox monthlyTrafficCorridorsSection;
        private Telerik.Reporting.Table CorridorRankingTable;
        private Telerik.Reporting.TextBox textBox19;
        private Telerik.Reporting.TextBox textBox24;
        private Telerik.Reporting.TextBox textBox25;
        private Telerik.Reporting.TextBox textBox26;
        private Telerik.Reporting.TextBox counterTableHeader2;
        private Telerik.Reporting.TextBox rankTableHeader2;
        private Telerik.Reporting.TextBox tbCurrentMonthYear2;
        private Telerik.Reporting.TextBox tbLastMonthYear2;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.Panel panel2;
        private Telerik.Reporting.Panel panel3;
        private Telerik.Reporting.TextBox errorMessage;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.PictureBox TurnInRateTrendIcon;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox changesPTableHeader1;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.PictureBox pictureBox1;
        private Telerik.Reporting.TextBox changesPTableHeader2;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.HtmlTextBox htmlTextBox1;
        private Telerik.Reporting.Panel section1Panel;
        private Telerik.Reporting.TextBox titleMonthlyTrend_txt;
        private Telerik.Reporting.Shape shape1;
        /// <summary>
        /// Bar-line graph with one row per month, comparing each month with the same month a year
        /// earlier.
        /// </summary>
        private Telerik.Reporting.Graph last12Months_barLineGraph;
        private Telerik.Reporting.TextBox totalVisitorsValue;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox textBox29;
        private Telerik.Reporting.PictureBox pictureBox2;
        private Telerik.Reporting.TextBox tooltipMonthlyOverview_txt;
        private Telerik.Reporting.TextBox tooltipLast12Months_txt;
        private Telerik.Reporting.TextBox tooltipMonthlyDataPerAreaTag_txt;
        private Telerik.Reporting.TextBox returningRateDiff_txt;

        /// <summary>
        /// InitializeComponent must run before any handler touches the control fields, because it
        /// creates them.
        /// </summary>
        public MallMonthlyReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Fills every control from the report parameters at render time. Any exception is only
        /// logged. The controls then keep whatever values and visibility were set before the
        /// failure, and no error text is added.
        /// </summary>
        private void MallMonthlyReport_NeedDataSource(object sender, EventArgs e)
        {
            // The default font name is passed to the twelve-month bar-line graph at the end of
            // this method.
            string code = Utility.Telerik_GetDefaultFontName();

            #region Object Declaration
            // Each service is resolved from the container on every render; nothing is cached on
            // the report instance.
            FFCompositeService ffCompositeService = MvcApplication.container.GetInstance<FFCompositeService>();
            FFBranchSummaryDailyReportService ffBranchSummaryDailyReportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            FFBranchSummaryHourlyReportService ffBranchSummaryHourlyReportService = MvcApplication.container.GetInstance<FFBranchSummaryHourlyReportService>();
            FFCameraHourlyValueService ffCameraHourlyValueService = MvcApplication.container.GetInstance<FFCameraHourlyValueService>();
            FFCameraService ffCameraService = MvcApplication.container.GetInstance<FFCameraService>();
            FFCorridorService ffCorridorService = MvcApplication.container.GetInstance<FFCorridorService>();
            // Resolves FFBranchSummaryDailyReportService a second time. This instance makes the
            // top-metrics, monthly-trend and Rearrange calls.
            FFBranchSummaryDailyReportService ffBranchHourlyDetailService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            FFReportSummaryDailyService ffReportSummaryDailyService = MvcApplication.container.GetInstance<FFReportSummaryDailyService>();
            CompanySettingService companySettingService = MvcApplication.container.GetInstance<CompanySettingService>();
            FensaTixController fensaTixController = MvcApplication.container.GetInstance<FensaTixController>();
            #endregion

            // The sender is the processing report, which holds the parameter values supplied for
            // this run.
            Telerik.Reporting.Processing.Report report = (Telerik.Reporting.Processing.Report)sender;

            try
            {
                DateTime startDate;
                DateTime startDateLastMonth;

                ffCompositeService.checkIfArialUnicodeInstalled();

                // A null parameter value makes ToString throw, and the catch block only logs it.
                string month = report.Parameters["Month"].Value.ToString();
                string language = report.Parameters["Language"].Value.ToString();
                // Month must be a full month name and a four-digit year in the Language culture,
                // for example "March" followed by the year in English. An unknown culture name or
                // a mismatched text throws and is only logged.
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(language);

                startDate = DateTime.MinValue;
                // ParseExact with no day yields the first day of the month at midnight. The
                // MinValue assignment on the previous line is always overwritten.
                startDate = DateTime.ParseExact(month, "MMMM yyyy", culture);

                // These timestamps bound the FFReportSummaryDaily queries for the selected month
                // and for the same month one year earlier.
                var startDateTimestamp = Utility.ConvertToTimestamp(startDate);
                var startDateLastYearTimestamp = Utility.ConvertToTimestamp(startDate.AddYears(-1));

                // endDate is midnight of the month's last day, not its end. A 30-day month gives
                // day 30.
                var dayInMonth = DateTime.DaysInMonth(startDate.Year, startDate.Month);
                var endDate = new DateTime(startDate.Year, startDate.Month, dayInMonth);
                var endDateTimestamp = Utility.ConvertToTimestamp(endDate);
                var endDateLastYearTimestamp = Utility.ConvertToTimestamp(endDate.AddYears(-1));

                //calculate for % changes
                startDateLastMonth = DateTime.MinValue;
                // Parses the month again and steps back one month. This gives the comparison
                // period for the percentage changes in the overview table.
                startDateLastMonth = DateTime.ParseExact(month, "MMMM yyyy", culture).AddMonths(-1);

                // The last day of that earlier month closes the comparison range. A leap-year
                // February gives day 29.
                var dayInMonthLastMonth = DateTime.DaysInMonth(startDateLastMonth.Year, startDateLastMonth.Month);
                var endDateLastMonth = new DateTime(startDateLastMonth.Year, startDateLastMonth.Month, dayInMonthLastMonth);

                #region Check Params -Company Name and Stores
                // Check for params selected by users.
                string companyCode = report.Parameters["CompanyCode"].Value.ToString();
                string companyName = report.Parameters["CompanyName"].Value.ToString();
                string store = report.Parameters["Stores"].Value.ToString();
                // Convert.ToInt64 turns a null value into 0, unlike the ToString calls around it.
                long branchId = Convert.ToInt64(report.Parameters["BranchID"].Value);
                string userRole = report.Parameters["userRole"].Value.ToString();
                #endregion Check Params -Company Name and Stores

                System.Globalization.CultureInfo culture1 = new System.Globalization.CultureInfo(language);
                // Both cultures follow the Language parameter from here on, so the later
                // ToString("MMMM yyyy") and ToUpper calls format and case by that language.
                Thread.CurrentThread.CurrentUICulture = culture1;
                Thread.CurrentThread.CurrentCulture = culture1;

                //data for overview
                DateTime dataStartDate = startDate;
                // This gives the same value as endDate: the month's first day plus one month,
                // minus one day.
                DateTime dataEndDate = startDate.AddMonths(1).AddDays(-1);

                //calculate from 12 months
                DateTime LastYearStartDate = startDate.AddYears(-1);
                DateTime LastYearEndDate = LastYearStartDate.AddMonths(1).AddDays(-1);
                // This is one year plus eleven months before the selected month. The single fetch
                // below therefore spans 24 months: the last twelve months and the twelve months
                // before them.
                DateTime LastYearStartDate1 = LastYearStartDate.AddMonths(-11);

                #region composite service - overview
                // Can return null when the company has no setting; the week-start logic below
                // handles that case.
                CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.Company.CompanyCode == companyCode);
                FinancialYearVM financialYearList = fensaTixController.GetFinancialWeekList(startDate, companySetting);
                DayOfWeek firstDayOfWeek = System.DayOfWeek.Sunday;
                if (companySetting != null)
                {
                    // "Sunday" maps to 0 and "Saturday" maps to 6. Any other text, including null,
                    // maps to 1 (Monday). With no company setting the week also starts on Monday.
                    firstDayOfWeek = (System.DayOfWeek)(companySetting.FirstDayOfWeek == "Sunday" ? 0 : companySetting.FirstDayOfWeek == "Saturday" ? 6 : 1);
                }
                else
                {
                    firstDayOfWeek = System.DayOfWeek.Monday;
                }

                // One fetch covers the whole 24-month window; the two lists below are filtered in
                // memory from it.
                List<BranchSummaryDailyReportViewModel> ffBranchSummaryDailyReportFilteredList = ffCompositeService.GetBranchSummaryReport(LastYearStartDate1, dataEndDate, "", branchId, false, true, "", userRole);
                // The selected month, with both bounds inclusive. An empty result switches the
                // report to the error layout further down.
                List<BranchSummaryDailyReportViewModel> ffBranchSummaryDaily = ffBranchSummaryDailyReportFilteredList.Where(w => w.ValueDateTime >= dataStartDate && w.ValueDateTime <= dataEndDate).ToList();
                // The previous calendar month, used as the baseline for the overview changes.
                List<BranchSummaryDailyReportViewModel> ffBranchSummaryDailyfromStartDateLastMonth = ffBranchSummaryDailyReportFilteredList.Where(w => w.ValueDateTime >= startDateLastMonth && w.ValueDateTime <= endDateLastMonth).ToList();
                #endregion

                #region Report Title
                // Section titles are uppercased with the culture set above.
                shoppingMallOverviewSection.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_MonthlyOverview.ToUpper();
                titleMonthlyTrend_txt.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_Last12Months.ToUpper();
                monthlyTrafficCountersSection.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_MonthlyTrafficCounters.ToUpper();
                monthlyTrafficCorridorsSection.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_MonthlyDataPerAreaTag.ToUpper();

                totalVisitorsTitle.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_TotalVisitors;
                visitorDurationTitle.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_VisitDuration;
                titleReturningCustomer_txt.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_ReturningCustomer;
                titlePeakDay_txt.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_PeakDate;

                counterTableHeader1.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_Counter;
                counterTableHeader2.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_AreaTag;
                rankTableHeader1.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_Rank;
                rankTableHeader2.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_Rank;
                changesPTableHeader1.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_ChangesPercentage;
                changesPTableHeader2.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_ChangesPercentage;

                tooltipMonthlyOverview_txt.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_Tooltip_MonthlyOverview;
                tooltipLast12Months_txt.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_Tooltip_MonthlyTrend;
                tooltipMonthlyDataPerAreaTag_txt.Value = MallMonthlyReportViewer.MallMonthlyReportViewer_Tooltip_MonthlyDataPerAreaTag;
                #endregion

                // This panel is hidden on every path.
                panel2.Visible = false;

                #region data validation - no data -> hide
                // The selected month alone decides the layout; data for earlier months does not
                // prevent the error view.
                if (ffBranchSummaryDaily.Count == 0 || ffBranchSummaryDaily == null)
                {
                    // componentAppearance(false) hides the data sections and already shows
                    // errorBox and errorMessage. The next lines set their text.
                    componentAppearance(false);
                    /* show error message box */
                    errorBox.Value = "ERR106";
                    errorMessage.Visible = true;
                    errorMessage.Value = LanguageOthers.Others_ReportIsNotAvailable;
                    shoppingMallOverviewSection.Visible = false;
                }
                else
                {
                    componentAppearance(true);
                    // An empty Stores parameter titles the report with the company name followed
                    // by two spaces; otherwise the store name is used.
                    this.reportTitle.Value = (store == "") ? companyName.ToUpper() + "  " + LanguageTitle.Title_MonthlyReport.ToUpper() + " " : store.ToUpper() + " " + LanguageTitle.Title_MonthlyReport.ToUpper() + " ";
                    this.monthTb.Value = month;

                    #region composite service
                    // Keeps only cameras linked to at least one corridor and pairs each camera ID
                    // with its corridor list for the corridor ranking.
                    List<CorridorCameraViewModel> corridorCameraList = ffCameraService.GetAllCamerasByBranchId(branchId).Where(x => x.FFCorridors.Count >= 1).Select(x => new CorridorCameraViewModel
                    {
                        CameraId = x.ID,
                        CorridorList = x.FFCorridors.ToList()
                    }).ToList();
                    bool checkIfCorridorExist = (corridorCameraList.Count > 0);
                    // The entrance list holds every camera of the branch, corridor cameras
                    // included. The Union below removes duplicate IDs, so allCameraIds equals this
                    // list's IDs.
                    var entranceCameraList = ffCameraService.GetAllCamerasByBranchId(branchId).ToList();
                    bool checkIfEntranceExist = (entranceCameraList.Count > 0);

                    List<long> allCameraIds = new List<long>();
                    allCameraIds = corridorCameraList.Select(x => x.CameraId).Union(entranceCameraList.Select(x => x.ID)).ToList();
                    // Summaries for the selected month, matched on camera and on the timestamp
                    // range, both bounds inclusive.
                    List<FFReportSummaryDaily> filteredList = ffReportSummaryDailyService.GetMany(x => allCameraIds.Contains(x.CameraId) && x.Date >= startDateTimestamp && x.Date <= endDateTimestamp).ToList();
                    // Despite its name, this list covers the same month one year earlier, not the
                    // previous month.
                    List<FFReportSummaryDaily> filteredListLastMonth = ffReportSummaryDailyService.GetMany(x => allCameraIds.Contains(x.CameraId) && x.Date >= startDateLastYearTimestamp && x.Date <= endDateLastYearTimestamp).ToList();

                    // The mode string chooses the ranking kind. Each call receives only the camera
                    // list for its kind and null for the other.
                    List<EntraceCorridorRankingVM> entranceRankingList = ffReportSummaryDailyService.GetEntraceOrCorridorRanking(filteredList, filteredListLastMonth, "entrance", entranceCameraList, null);
                    List<EntraceCorridorRankingVM> corridorRankingList = ffReportSummaryDailyService.GetEntraceOrCorridorRanking(filteredList, filteredListLastMonth, "corridor", null, corridorCameraList);

                    // Combines the current-month and previous-month daily lists with both rankings
                    // into the rows bound to overviewTable.
                    var returnDataMonthly = ffBranchHourlyDetailService.GetTopMatricMallMonthly(ffBranchSummaryDaily, ffBranchSummaryDailyfromStartDateLastMonth, entranceRankingList, corridorRankingList);
                    // Computes the monthly trend from the full 24-month list using the week start,
                    // financial weeks and company setting. Rearrange then turns it into one row
                    // per month holding ValueIn and LastValuein.
                    MonthlyDataViewModel MonthlyData = ffBranchHourlyDetailService.CalculateMonthlyTrend(ffBranchSummaryDailyReportFilteredList, startDate, firstDayOfWeek, financialYearList, companySetting, true);
                    List<BranchSummaryDailyReportViewModel> MonthlyDataGraph = ffBranchHourlyDetailService.Rearrange(MonthlyData);

                    // The largest and smallest values across both series choose one shared scale,
                    // so the bars and the line stay comparable.
                    var maxValueMonthly = MonthlyDataGraph.Max(m => m.ValueIn > m.LastValuein ? m.ValueIn : m.LastValuein);
                    var minValueMonthly = MonthlyDataGraph.Min(m => m.ValueIn < m.LastValuein ? m.ValueIn : m.LastValuein);
                    // Both series are divided by the denominator and labelled with the matching
                    // format. For example, if it returns 1000, a month with 25000 visitors is
                    // plotted as 25.
                    var denominatorMonthly = TelerikUtility.CheckValueDenominator(maxValueMonthly, minValueMonthly);
                    var values = TelerikUtility.DenominatedStringFormat(denominatorMonthly);

                    // The query is deferred and runs only when the graph enumerates it.
                    var result = from s in MonthlyDataGraph.AsReadOnly()
                                 select new BranchSummaryDailyReportViewModel()
                                 {
                                     // Casting to double before dividing keeps fractions. Integer
                                     // division would cut 25500 / 1000 down to 25.
                                     ValueInDouble = (double)s.ValueIn / (double)denominatorMonthly,
                                     LastValueinDouble = (double)s.LastValuein / (double)denominatorMonthly,
                                     Month = Utility.getLanguagePageName(s.Month.Substring(0, 3), language) + s.Month.Substring(3),
                                 };

                    // componentAppearance(true) has already hidden both controls; these lines
                    // repeat that state.
                    errorBox.Visible = false;
                    errorMessage.Visible = false;
                    #endregion
                    #region data table - overview
                    overviewTable.DataSource = returnDataMonthly;
                    #endregion data table - overview
                    #region graph
                    // Plots one point per day of the selected month, with Date on the category
                    // axis and ValueIn as the value.
                    TelerikUtility.PlotAreaGraph_NoAxes(graphTotalVisitor.ToString(), graphTotalVisitor, ffBranchSummaryDaily, "=Fields.Date", "=Fields.ValueIn");
                    #endregion
                    // Ranking-table column headers for the selected month and the same month a
                    // year earlier, in both tables.
                    this.tbCurrentMonthYear.Value = startDate.ToString("MMMM yyyy");
                    this.tbCurrentMonthYear2.Value = startDate.ToString("MMMM yyyy");
                    this.tbLastMonthYear.Value = startDate.AddYears(-1).ToString("MMMM yyyy");
                    this.tbLastMonthYear2.Value = startDate.AddYears(-1).ToString("MMMM yyyy");
                    // The series are ValueInDouble and LastValueinDouble, scaled by the shared
                    // denominator and labelled with the format string chosen above.
                    TelerikUtility.PlotBarLineGraph_1YAxisLabel(last12Months_barLineGraph.ToString(), last12Months_barLineGraph, result, "=Fields.Month", "Month", MallMonthlyReportViewer.MallMonthlyReportViewer_NoofVisitor, "=Fields.ValueInDouble", MallMonthlyReportViewer.MallMonthlyReportViewer_Last12Months, "=Fields.LastValueinDouble", MallMonthlyReportViewer.MallMonthlyReportViewer_LastYearSameMonth, code, values, "", 270, GraphItemPosition.Outside);

                    // Without any corridor camera, the corridor title, its divider line and its
                    // table are hidden, even though componentAppearance(true) showed them.
                    if (checkIfCorridorExist)
                    {
                        #region data table - Corridor ranking
                        CorridorRankingTable.DataSource = corridorRankingList;
                        CorridorRankingTable.Visible = true;
                        #endregion data table - Corridor ranking
                    }
                    else
                    {
                        monthlyTrafficCorridorsSection.Visible = false; sectionLine3.Visible = false; CorridorRankingTable.Visible = false;
                    }
                }
                #endregion data validation - no data -> hide

            }
            catch (Exception ex)
            {
                // The log entry records the report type name, the current user and the report
                // parameters.
                ex.WriteExceptionLog("TelerikReport-" + this.GetType().Name, MyHelper.UserName, report.Parameters);
            }
        }

        /// <summary>
        /// Shows the data layout when true and the error layout when false.
        /// monthlyTrafficCountersSection stays hidden in both cases. Clearing KeepTogether lets
        /// each item break across pages instead of moving whole to the next page.
        /// </summary>
        public void componentAppearance(bool isDataAvailable)
        {
            this.shoppingMallOverviewSection.Visible = isDataAvailable;
            this.shoppingMallOverviewSection.KeepTogether = false;

            this.monthlyTrafficCountersSection.Visible = false;
            this.monthlyTrafficCountersSection.KeepTogether = false;

            this.monthlyTrafficCorridorsSection.Visible = isDataAvailable;
            this.monthlyTrafficCorridorsSection.KeepTogether = false;

            this.overviewTable.Visible = isDataAvailable;
            this.overviewTable.KeepTogether = false;

            this.CorridorRankingTable.Visible = isDataAvailable;
            this.CorridorRankingTable.KeepTogether = false;

            this.titlePeakDay_txt.Visible = isDataAvailable;
            this.titlePeakDay_txt.KeepTogether = false;

            this.peakDayValue.Visible = isDataAvailable;
            this.peakDayValue.KeepTogether = false;

            this.peakDayDate_txt.Visible = isDataAvailable;
            this.peakDayDate_txt.KeepTogether = false;

            this.EntraceRankingTable.Visible = isDataAvailable;
            this.EntraceRankingTable.KeepTogether = false;

            this.titleReturningCustomer_txt.Visible = isDataAvailable;
            this.titleReturningCustomer_txt.KeepTogether = false;

            this.empty_txt.Visible = isDataAvailable;
            this.empty_txt.KeepTogether = false;

            this.returningCustomerValue_txt.Visible = isDataAvailable;
            this.returningCustomerValue_txt.KeepTogether = false;

            this.tbCurrentMonthYear.Visible = isDataAvailable;
            this.tbCurrentMonthYear.KeepTogether = false;

            this.tbCurrentMonthYear2.Visible = isDataAvailable;
            this.tbCurrentMonthYear2.KeepTogether = false;

            this.tbLastMonthYear.Visible = isDataAvailable;
            this.tbLastMonthYear.KeepTogether = false;

            this.tbLastMonthYear2.Visible = isDataAvailable;
            this.tbLastMonthYear2.KeepTogether = false;

            this.reportTitle.Visible = isDataAvailable;
            this.reportTitle.KeepTogether = false;

            this.monthTb.Visible = isDataAvailable;
            this.monthTb.KeepTogether = false;

            this.sectionLine.Visible = isDataAvailable;
            this.sectionLine2.Visible = isDataAvailable;
            this.sectionLine3.Visible = isDataAvailable;
            // The error controls are always the opposite of the data sections, so exactly one of
            // the two layouts is visible.
            this.errorBox.Visible = !isDataAvailable;
            this.errorMessage.Visible = !isDataAvailable;
            this.titleMonthlyTrend_txt.Visible = isDataAvailable;
            this.titlePeakDay_txt.Visible = isDataAvailable;
            this.peakDayValue.Visible = isDataAvailable;
            this.peakDayDate_txt.Visible = isDataAvailable;
        }

        /// <summary>
        /// A positive finite value gives the green arrow, and any negative value, including
        /// negative infinity, gives the red arrow. Zero, NaN and positive infinity fall through to
        /// the white arrow, because NaN fails both comparisons. The file is mapped through
        /// HttpContext.Current, so it needs an active web request.
        /// </summary>
        public static System.Drawing.Image GetDiffImage(double salesConversion)
        {
            if (salesConversion > 0 && !double.IsInfinity(salesConversion))
            {
                return System.Drawing.Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/arrow-green.png"));
            }
            else if (salesConversion < 0)
            {
                return System.Drawing.Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/arrow-red.png"));
            }
            else
            {
                return System.Drawing.Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/WhiteArrow.jpg"));
            }
        }

        /// <summary>
        /// Returns true for both positive and negative infinity, exactly like double.IsInfinity.
        /// </summary>
        public static bool IsInfinity(double value)
        {
            if (double.IsInfinity(value))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Zero, including negative zero, uses the third format section and prints just "-". Any
        /// other value is rounded to two places and printed without its sign, with culture group
        /// separators. For example, -1234.567 becomes "1,234.57" in English. A value such as 0.001
        /// is not zero, so it prints "0.00".
        /// </summary>
        public static string FormatDouble(double input)
        {
            if (input == 0)
            {
                return string.Format("{0:0.00;-0;-\"\"}", input);
            }
            else
            {
                return string.Format("{0:N2}", Math.Abs(Math.Round(input, 2)));
            }
        }

        /// <summary>
        /// Zero prints "-" through the zero section of the format. Other values keep their sign and
        /// get group separators, so -1500 becomes "-1,500" in English.
        /// </summary>
        public static string CheckNoData(int input)
        {
            if (input == 0)
            {
                return string.Format("{0:0.00;-0;-\"\"}", input);
            }
            else
            {
                return string.Format("{0:N0}", input);
            }
        }
    }
}
