/*
 * Builds a one-page daily sales-conversion report for a single site and fills it when the report
 * engine raises NeedDataSource. The handler reads the report parameters, parses the requested
 * date, and checks the site's operating hours and latest summary data. If the day is closed or has
 * no usable data, it hides the content and shows an error code and message. Otherwise it binds the
 * overview table, four sparkline graphs, a visitors/conversion graph and an hourly table. The
 * public static methods are called by name from binding expressions set up in InitializeComponent,
 * to format cell values and pick trend arrows per row.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Web;
using System.Globalization;
using System.Security;
using Telerik.Reporting.Drawing;
using TormeTo.Services.SingularService;
using TormeTo.Helper;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;
using System.Configuration;
using TormeTo.Services;
using TormeTo.Models;

namespace TormeTo
{
    /// <summary>
    /// Each field is a report item created and positioned in InitializeComponent; the data handler
    /// only changes their values, visibility, fonts and data sources before rendering.
    /// </summary>
    public class SiteSalesConversionDaily : Telerik.Reporting.Report
    {
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox dayDate;
        private Telerik.Reporting.Table overviewTable;
        private Telerik.Reporting.TextBox textBox82;
        private Telerik.Reporting.TextBox textBox84;
        private Telerik.Reporting.TextBox textBox87;
        private Telerik.Reporting.TextBox textBox95;
        private Telerik.Reporting.TextBox textBox102;
        private Telerik.Reporting.TextBox textBox108;
        private Telerik.Reporting.TextBox textBox117;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox OutsideTrafficTotal;
        private Telerik.Reporting.TextBox TurnInRateTotal;
        private Telerik.Reporting.TextBox ValueInTotal;
        private Telerik.Reporting.TextBox SalesConversionTotal;
        private Telerik.Reporting.TextBox OutsideTrafficDiff;
        private Telerik.Reporting.TextBox TurnInRateDiff;
        private Telerik.Reporting.TextBox ValueInDiff;
        private Telerik.Reporting.TextBox SalesConversionDiff;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox19;
        private Telerik.Reporting.TextBox textBox100;
        private Telerik.Reporting.TextBox textBox81;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox83;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.Graph graphTurnInRateOverview;
        private Telerik.Reporting.Graph graphTotalVisitorsOverview;
        private Telerik.Reporting.Graph graphSalesConversionOverview;
        private Telerik.Reporting.Graph graphOutsideTrafficOverview;
        private Telerik.Reporting.TextBox note;
        private Telerik.Reporting.PictureBox pictureBox1;
        private Telerik.Reporting.PictureBox pictureBox2;
        private Telerik.Reporting.PictureBox pictureBox3;
        private Telerik.Reporting.PictureBox pictureBox4;
        private Telerik.Reporting.TextBox salesConversionSection;
        private Telerik.Reporting.Shape sectionLine;
        private Telerik.Reporting.Graph graph1;
        private Telerik.Reporting.Table storeTable;
        private Telerik.Reporting.TextBox store;
        private Telerik.Reporting.TextBox visitorCount;
        private Telerik.Reporting.TextBox outsideTraffic;
        private Telerik.Reporting.TextBox turnInRate;
        private Telerik.Reporting.TextBox transactionQuantity;
        private Telerik.Reporting.TextBox salesConversion;
        private Telerik.Reporting.TextBox storeHeader;
        private Telerik.Reporting.TextBox visitorCountHeader;
        private Telerik.Reporting.TextBox outsideTrafficHeader;
        private Telerik.Reporting.TextBox turnInRateHeader;
        private Telerik.Reporting.TextBox transactionQuantityHeader;
        private Telerik.Reporting.TextBox salesConversionHeader;
        private Telerik.Reporting.PictureBox ToolTip;
        private Telerik.Reporting.TextBox dailyTrend;
        private Telerik.Reporting.TextBox errorBox;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        private Telerik.Reporting.TextBox AverageTransactionValueHeader;
        private Telerik.Reporting.TextBox averageTransactionValue;
        private Telerik.Reporting.TextBox errorMessage;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;

        /// <summary>
        /// The value is prefixed directly to "FensaTix/Analytics", so the setting must end with
        /// "/".
        /// </summary>
        string tormeToURL = ConfigurationManager.AppSettings["TormeToURL"];


        /// <summary>
        /// InitializeComponent must run first: it creates every item the handler touches and
        /// attaches the NeedDataSource handler as its last step.
        /// </summary>
        public SiteSalesConversionDaily()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        #region Telerik

        /// <summary>
        /// Runs once per rendering. Any exception is caught and logged at the end, so the report
        /// still renders with whatever values and visibility were set before the failure.
        /// </summary>
        private void SiteSalesConversionDaily_NeedDataSource(object sender, EventArgs e)
        {
            // Services are resolved from the application's container on every rendering rather
            // than held in fields.
            FFBranchSummaryHourlyReportService FFBranchSummaryHourlyReportService = MvcApplication.container.GetInstance<FFBranchSummaryHourlyReportService>();
            FFBranchSummaryDailyReportService FFBranchSummaryDailyReportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            FFCompositeService FFCompositeService = MvcApplication.container.GetInstance<FFCompositeService>();
            CompanyService CompanyService = MvcApplication.container.GetInstance<CompanyService>();
            CompanySettingService _CompanySettingService = MvcApplication.container.GetInstance<CompanySettingService>();

            TormeTo.Models.Company company;
            TormeTo.Models.CompanySetting CompanySetting;

            // The sender is the processing-time report, which holds the run-time parameter values;
            // the parameter definitions in InitializeComponent only declare their names.
            Telerik.Reporting.Processing.Report r = (Telerik.Reporting.Processing.Report)sender;

            try
            {
                #region ------  Parameter  ------

                // Each parameter is read through ToString, so a missing or null parameter value
                // throws here and ends in the catch block.
                string Date = ((object)r.Parameters["Date"].Value).ToString();
                string dateFormat = ((object)r.Parameters["dateFormat"].Value).ToString();
                // 1 means day-first and 2 means month-first. The value is reused to format the
                // latest data date and the drill-down URL in the same order as the incoming Date
                // string.
                int numDateFormat = 1 ;
                string CompanyCode = ((object)r.Parameters["CompanyCode"].Value).ToString();
                string CompanyName = ((object)r.Parameters["CompanyName"].Value).ToString();
                string BranchID = ((object)r.Parameters["BranchID"].Value).ToString();
                string Language = ((object)r.Parameters["Language"].Value).ToString();
                string Stores = ((object)r.Parameters["Stores"].Value).ToString();
                string userRole = ((object)r.Parameters["userRole"].Value).ToString(); 

                DateTime startDate;
                // The same Language name drives date parsing, the day name and, further down, the
                // thread cultures.
                CultureInfo culture = new CultureInfo(Language);
                

                // "dateFirst" selects dd/MM/yyyy, and any other value selects MM/dd/yyyy. In each
                // pair, the quoted '/' pattern accepts a literal slash, and the unquoted one
                // accepts the culture's own date separator.
                if (dateFormat == "dateFirst" )
                {
                startDate = DateTime.ParseExact(Date, new[] { "dd'/'MM'/'yyyy", "dd/MM/yyyy" }, culture, DateTimeStyles.None);

                }
                else
                {
                startDate = DateTime.ParseExact(Date, new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, culture, DateTimeStyles.None);
                numDateFormat = 2;

                }

                // The localized day name is shown before the date in the dayDate heading.
                DayOfWeek dow = startDate.DayOfWeek;
                string dayName = culture.DateTimeFormat.GetDayName(dow);

                #endregion 

                bool checkLastWeekIsPatch = false;
                // This starts as the requested date string and is replaced by the latest summary
                // date, formatted the same way. The later string comparison with Date is what
                // tells whether data reaches the requested day.
                string lastWeekDate= Date;
                string fontstyle = Utility.Telerik_GetDefaultFontName();
                DateTime tempmaxDate = startDate;

                // Setting both thread cultures makes later culture-sensitive formatting and
                // localized label text on this thread follow Language.
                CultureInfo SetLanguage = new CultureInfo(Language);
                Thread.CurrentThread.CurrentUICulture = SetLanguage;
                Thread.CurrentThread.CurrentCulture = SetLanguage;

                company = CompanyService.GetCompany(CompanyCode);

                /* CompanySetting  */
                CompanySetting = _CompanySettingService.GetCompanySetting(x => x.CompanyId == company.ID);

                FFBranchSpecialOperatingHourService FFBranchSpecialOperatingHourService = MvcApplication.container.GetInstance<FFBranchSpecialOperatingHourService>();
                // Only a special-hours entry dated exactly startDate counts. BranchID goes through
                // decimal before long, so a value such as "12.0" is accepted.
                FFBranchSpecialOperatingHourViewModel _specialOperatingHour = FFBranchSpecialOperatingHourService.GetSiteSpecialOperatingHour(Convert.ToInt64(Convert.ToDecimal(BranchID))).FirstOrDefault(x => x.Date == startDate);

                FFBranchOperatingHourService FFBranchOperatingHourService = MvcApplication.container.GetInstance<FFBranchOperatingHourService>();
                // Regular hours for the requested weekday, excluding days off. Day is compared
                // with the DayOfWeek number, so Sunday is 0 and Saturday is 6.
                List<FFBranchOperatingHourViewModel> _operatingHour = FFBranchOperatingHourService.GetStoreOperatingHour(Convert.ToInt64(Convert.ToDecimal(BranchID))).Where(x => x.isDayOff == false && x.Day == ((int)dow)).ToList();


                
                // companyID is used only in the drill-down URL. It comes from CompanyCode when one
                // is given, and otherwise from the company setting.
                long companyID = 0;
                if (CompanyCode != "") companyID = CompanyService.GetCompany(CompanyCode).ID;
                else companyID = CompanySetting.CompanyId;
                DayOfWeek FirstdayofWeek = DayOfWeek.Sunday;
                int DwellMin = 15;
                int DwellMax = 30;
                string[] FinancialWeek = { "1", "1" };
                if (CompanySetting != null)
                {
                    // A zero in the company setting means "not set", so the defaults of 15 and 30
                    // stay.
                    DwellMin = CompanySetting.DwellTimeCategoriesMin != 0 ? CompanySetting.DwellTimeCategoriesMin : 15;
                    DwellMax = CompanySetting.DwellTimeCategoriesMax != 0 ? CompanySetting.DwellTimeCategoriesMax : 30;
                    if (CompanySetting.FinancialWeekDate != null)
                        FinancialWeek = new string[] { CompanySetting.FinancialWeekDate };
                    // "Sunday" maps to 0, "Saturday" to 6, and any other text, including null, to
                    // Monday (1).
                    FirstdayofWeek = (DayOfWeek)(CompanySetting.FirstDayOfWeek == "Sunday" ? 0 : CompanySetting.FirstDayOfWeek == "Saturday" ? 6 : 1);
                }
                else
                {
                    FirstdayofWeek = DayOfWeek.Sunday;
                }

                // For Chinese languages, the title, date and overview headers get the default
                // font, and the section heading is enlarged to 30.
                if (Language == "zh-TW" || Language == "zh")
                {
                    fontstyle = Utility.Telerik_GetDefaultFontName();
                    reportTitle.Style.Font.Name = fontstyle;
                    dayDate.Style.Font.Name = fontstyle;
                    textBox100.Style.Font.Name = fontstyle; //OutsideTraffic
                    textBox14.Style.Font.Name = fontstyle; //TrunInRate
                    textBox12.Style.Font.Name = fontstyle; //SalesConversion
                    textBox16.Style.Font.Name = fontstyle; //TotalVisitor
                    salesConversionSection.Style.Font.Name = fontstyle;
                    
                    salesConversionSection.Style.Font.Size = new Unit(30);
                }

                // An empty branch id becomes "0" before it is converted for the summary query.
                if (BranchID == "") BranchID = "0";
                // Summary rows for startDate, newest first, so the first row is the latest day.
                var summaryDailyReport = FFCompositeService.GetBranchSummaryReport(startDate, null, branchId: Convert.ToInt64(BranchID), userRole: userRole).OrderByDescending(o => o.Date).ToList();

                int todayCount = 0;
                // The latest row decides availability. If its PatchStatus is "Predict",
                // lastWeekDate keeps the requested date and todayCount stays 0, which forces the
                // error path below.
                var todayrecord = summaryDailyReport.OrderByDescending(o => o.Date).FirstOrDefault();
                if (todayrecord != null && (summaryDailyReport.Count > 0))
                {
                    if (todayrecord.PatchStatus != "Predict"){

                        // Formats the newest summary date with the same day/month order as the
                        // input. The string then equals Date only when the newest data is for the
                        // requested day.
                        lastWeekDate = numDateFormat == 2 ? (summaryDailyReport.Max(s => Utility.ConvertToDateTime(s.Date))).ToString("MM'/'dd'/'yyyy") : (summaryDailyReport.Max(s => Utility.ConvertToDateTime(s.Date))).ToString("dd'/'MM'/'yyyy");
                        tempmaxDate = summaryDailyReport.Max(s => Utility.ConvertToDateTime(s.Date));
                        // Sums TransactionCount over all rows stamped with the newest date. A
                        // total of 0 means the day had no transactions.
                        todayCount = summaryDailyReport.Where(s => s.Date == Utility.ConvertToTimestamp(tempmaxDate)).Sum(s => s.TransactionCount);
                    }
                }

                // Shows the error layout in three cases: when no transactions were found; when
                // there is no special-hours entry and the latest data is not for the requested
                // day, there are no summary rows, or there are no regular hours; or when a
                // special-hours entry marks the day off. A special-hours entry that is not a day
                // off overrides the date and regular-hours checks, but it does not override the
                // transaction check.
                if (todayCount == 0 || ((lastWeekDate != Date || summaryDailyReport.Count == 0 || _operatingHour.Count == 0) && _specialOperatingHour == null) || (_specialOperatingHour != null && _specialOperatingHour.isDayOff == true))
                {
                    // Hides every content item so that only the error code and message remain on
                    // the page.
                    reportTitle.Visible = false;
                    dayDate.Visible = false;

                    note.Visible = false;
                    ToolTip.Visible = false;

                    overviewTable.Visible = false;
                    salesConversionSection.Visible = false;
                    sectionLine.Visible = false;
                    dailyTrend.Visible = false;
                    graph1.Visible = false;
                    storeTable.Visible = false;

                    // ERR101 is used when the site is closed that day: there are no regular hours
                    // and no special entry, or the special entry is a day off. Every other failure
                    // gets ERR103.
                    if ((_operatingHour.Count == 0 && _specialOperatingHour == null) || (_specialOperatingHour != null && _specialOperatingHour.isDayOff == true))
                    {
                        // errorBox is laid out with transparent text, so the code is present in
                        // the output without being visible.
                        errorBox.Value = "ERR101";
                    }
                    else
                    {
                        errorBox.Value = "ERR103";
                    }

                    // The same localized "not available" text is shown for both error codes.
                    errorMessage.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_ReportIsNotAvailable;
                }
                else
                {
                    // Hourly rows are sorted by time so the graphs and the table run in hour
                    // order.
                    var result = FFCompositeService.GetBranchHourlyReport(startDate, null, branchId: Convert.ToInt64(BranchID), userRole: userRole).OrderBy(o => o.ValueDateTime).ToList();

                    errorBox.Visible = false;
                    errorMessage.Visible = false;

                    // With a Stores value, the title is the upper-cased store name followed by the
                    // report name; without one, it is the report name alone. Both forms end with a
                    // space.
                    reportTitle.Value = Stores == "" ? Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_SalesConversionDailyReport.ToUpper() + " " : Stores.ToUpper() + " " + Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_SalesConversionDailyReport.ToUpper() + " ";
                    dayDate.Value = dayName + " " + Date;

                    var diff = FFBranchSummaryDailyReportService.CalculateDiffOfTwoDates(summaryDailyReport, false);

                    // Keeps only the hourly rows inside operating hours. These feed the sparklines
                    // and the hourly table, while hourlyReport below uses all hours for the main
                    // graph.
                    var branchSummaryHourlyReport = FFBranchSummaryHourlyReportService.GetDataInOperatingHour(result, false);

                    var hourlyReport = FFBranchSummaryHourlyReportService.CalculateOverallTrend(result, false, startDate);
                    var storeHourlyReport = FFBranchSummaryHourlyReportService.CalculateOverallTrend(branchSummaryHourlyReport, false, startDate);
                    // The overview table's cells bind to OutsideTraffic, TurnInRate, ValueIn,
                    // SalesConversion and their matching Diff fields on these rows.
                    var dailyReport = FFBranchSummaryDailyReportService.CalculateMatricData(summaryDailyReport, false, null);

                    overviewTable.DataSource = dailyReport;


                    // Each sparkline plots one metric against Hour from the in-hours data.
                    TelerikUtility.PlotAreaGraph_NoAxes<List<TormeTo.ViewModel.BranchSummaryHourlyReportViewModel>>(graphOutsideTrafficOverview.ToString(), graphOutsideTrafficOverview, storeHourlyReport, "=Fields.Hour", "=Fields.OutsideTraffic");
                    TelerikUtility.PlotAreaGraph_NoAxes<List<TormeTo.ViewModel.BranchSummaryHourlyReportViewModel>>(graphTurnInRateOverview.ToString(), graphTurnInRateOverview, storeHourlyReport, "=Fields.Hour", "=Fields.TurnInRate");
                    TelerikUtility.PlotAreaGraph_NoAxes<List<TormeTo.ViewModel.BranchSummaryHourlyReportViewModel>>(graphTotalVisitorsOverview.ToString(), graphTotalVisitorsOverview, storeHourlyReport, "=Fields.Hour", "=Fields.ValueIn");
                    TelerikUtility.PlotAreaGraph_NoAxes<List<TormeTo.ViewModel.BranchSummaryHourlyReportViewModel>>(graphSalesConversionOverview.ToString(), graphSalesConversionOverview, storeHourlyReport, "=Fields.Hour", "=Fields.SalesConversion");

                    // The lowest and highest hourly visitor counts choose a scale divisor, and
                    // yaxisTitle is the axis title text that matches that divisor.
                    var valueMax = hourlyReport.Max(s => s.ValueIn);
                    var valueMin = hourlyReport.Min(s => s.ValueIn);

                    long denominator = TelerikUtility.CheckValueDenominator(valueMin, valueMax);
                    string yaxisTitle = TelerikUtility.DenominatedStringFormat(denominator);

                    var hourlyReport2 = hourlyReport.AsReadOnly();
                    // Visitor counts are divided by the divisor as doubles. For example, 2500
                    // visitors with a divisor of 1000 give 2.5; integer division would have given
                    // 2.
                    var data = hourlyReport2.Select(s => new BranchSummaryHourlyReportViewModel()
                    {
                        ValueInDouble = (double)s.ValueIn / denominator,
                        SalesConversion = s.SalesConversion,
                        Hour = s.Hour,
                    });

                    // The graph has two vertical axes: scaled visitor counts, and conversion in
                    // percent. The "{0:0.##}" format shows up to two decimals.
                    TelerikUtility.PlotBarLineGraph_2YAxisLabel(graph1.ToString(), graph1, data, "=Fields.Hour", Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_Hour, "=Fields.ValueInDouble", Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_NoofVisitor, "=Fields.SalesConversion", Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_SalesConversion + " (%)", fontstyle, yaxisTitle, "{0:0.##}", 270);
                    // The hourly table uses only rows inside operating hours, unlike graph1.
                    storeTable.DataSource = storeHourlyReport;

                    // These four labels head the overview table's metric columns.
                    textBox100.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_OutsideTraffic;
                    textBox14.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_TurnInRate;
                    textBox16.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_TotalVisitors;
                    textBox12.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_SalesConversion;

                    // Table headers and the section labels switch to the default font in every
                    // language, not only Chinese.
                    storeHeader.Style.Font.Name = fontstyle;
                    visitorCountHeader.Style.Font.Name = fontstyle;
                    turnInRateHeader.Style.Font.Name = fontstyle;
                    outsideTrafficHeader.Style.Font.Name = fontstyle;
                    transactionQuantityHeader.Style.Font.Name = fontstyle;
                    salesConversionHeader.Style.Font.Name = fontstyle;
                    dailyTrend.Style.Font.Name = fontstyle;
                    AverageTransactionValueHeader.Style.Font.Name = fontstyle;

                    storeHeader.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_Time;
                    visitorCountHeader.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_VisitorCounts;
                    outsideTrafficHeader.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_OutsideTraffic;
                    turnInRateHeader.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_TurnInRate;
                    transactionQuantityHeader.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_TransactionQuantity;
                    AverageTransactionValueHeader.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_AverageTransactionValue;
                    salesConversionHeader.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_SalesConversion + " (%)";
                    dailyTrend.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_DailyTrend;

                    salesConversionSection.Style.Font.Name = fontstyle;
                    salesConversionSection.Value = Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_SalesConversion.ToUpper();

                    // The red note explains that the overview differences compare against last
                    // week.
                    note.Value = "* " + Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_Note + ": " + Helper.SiteSalesConversionDailyReportViewer.SiteSalesConversionDailyReportViewer_VarienceVersusLastWeek;
                    // Repeats the hourly table's column headers when it runs onto another page.
                    storeTable.ColumnHeadersPrintOnEveryPage = true;

                    Telerik.Reporting.NavigateToUrlAction MyReferalURL = new Telerik.Reporting.NavigateToUrlAction();
                    // Start and end are both the report day, formatted in the same day/month order
                    // as the input. Clicking graph1 opens this link.
                    if (numDateFormat == 2) MyReferalURL.Url = tormeToURL + "FensaTix/Analytics?range=1&parameter=101,311&start=" + startDate.ToString("MM'/'dd'/'yyyy") + "&end=" + startDate.ToString("MM'/'dd'/'yyyy") + "&companyid=" + companyID + "&branchId=" + BranchID + "&selectedMode=site&isGeneratePDF=false";

                    else MyReferalURL.Url = tormeToURL + "FensaTix/Analytics?range=1&parameter=101,311&start=" + startDate.ToString("dd'/'MM'/'yyyy") + "&end=" + startDate.ToString("dd'/'MM'/'yyyy") + "&companyid=" + companyID + "&branchId=" + BranchID + "&selectedMode=site&isGeneratePDF=false";

                    graph1.Action = MyReferalURL;
                }
            }
            catch (Exception ex)
            {
                // Logs the report type name, the current user name and the parameters. Nothing is
                // rethrown.
                VariableExtension.WriteExceptionLog(ex, new Object[] { "TelerikReport-" + GetType().Name, MyHelper.UserName, r.Parameters });
            }
        }

        /// <summary>
        /// Called per row by the overview picture boxes: a positive difference gives the green
        /// arrow, a negative one the red arrow, and zero gives the white image. NaN also gets the
        /// white image, because both comparisons are false for it. The file is loaded through the
        /// current HTTP request's path mapping on every call.
        /// </summary>
        public static Image GetDiffImage(double salesConversion)
        {
            if (salesConversion > 0)
            {
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/arrow-green.png"));
            }
            else if (salesConversion < 0)
            {
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/arrow-red.png"));
            }
            else
            {
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/WhiteArrow.jpg"));
            }
        }
        /// <summary>
        /// Zero goes through a three-section format whose zero section is a dash followed by an
        /// empty literal, so it prints "-". Any other value prints without its sign: -3.456 rounds
        /// to -3.46, and Abs gives "3.46%". The direction is shown instead by the arrow and the
        /// green or brown formatting rules.
        /// </summary>
        public static string CheckSalesConversionOverview(double salesConversion)
        {
            string out_str = "";
            if (0 == salesConversion)
            {
                out_str = string.Format("{0:0.00;-0;-\"\"}", salesConversion);
            }
            else
            {
                out_str = Math.Abs(Math.Round(salesConversion, 2)).ToString() + "%";
            }

            return out_str;
        }
        /// <summary>
        /// Zero prints "-". Other values get thousands separators and no decimals, so 12345 becomes
        /// "12,345" under an English culture. This method is also bound to visitor and transaction
        /// counts.
        /// </summary>
        public static string CheckOutsideTraffic(int OutsideTrafficTotal)
        {
            string dFormat = "{0:N0}";
            if (0 == OutsideTrafficTotal)
            {
                return string.Format("{0:0.00;-0;-\"\"}", OutsideTrafficTotal);

            }
            else
            {
                return string.Format(dFormat, OutsideTrafficTotal);
            }
        }

        /// <summary>
        /// Used for the hourly turn-in and conversion cells. Zero prints "-"; other values print as
        /// the absolute value rounded to two decimals with no percent sign, so 12.3456 becomes
        /// "12.35".
        /// </summary>
        public static string CheckValueIn(double ValueInTotal)
        {
            if (0 == ValueInTotal)
            {
                return string.Format("{0:0.00;-0;-\"\"}", ValueInTotal);

            }
            else
            {
                return Math.Abs(Math.Round(ValueInTotal, 2)).ToString();
            }
        }

        /// <summary>
        /// Same rule as CheckValueIn, applied to each hour's average transaction amount.
        /// </summary>
        public static string CheckAverageTransactionValue(double AverageTransactionValue)
        {
            if (0 == AverageTransactionValue)
            {
                return string.Format("{0:0.00;-0;-\"\"}", AverageTransactionValue);

            }
            else
            {
                return Math.Abs(Math.Round(AverageTransactionValue, 2)).ToString();
            }
        }
        #endregion

        /// <summary>
        /// Builds the layout. The overview table has four blocks of three columns separated by
        /// narrow spacer columns. In each block, row 0 holds the total spanning three cells, row 1
        /// holds the arrow and the difference, and row 2 holds the sparkline. The parameter names
        /// declared here must match the names read in the data handler.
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
            Telerik.Reporting.TableGroup tableGroup15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup23 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup25 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.FormattingRule formattingRule1 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule2 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule3 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule4 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule5 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule6 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule7 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule8 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule9 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule10 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule11 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule12 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.TableGroup tableGroup26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup27 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup29 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup30 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup31 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup32 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup33 = new Telerik.Reporting.TableGroup();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SiteSalesConversionDaily));
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter8 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            textBox100 = new Telerik.Reporting.TextBox();
            textBox81 = new Telerik.Reporting.TextBox();
            textBox14 = new Telerik.Reporting.TextBox();
            textBox83 = new Telerik.Reporting.TextBox();
            textBox16 = new Telerik.Reporting.TextBox();
            textBox2 = new Telerik.Reporting.TextBox();
            textBox12 = new Telerik.Reporting.TextBox();
            storeHeader = new Telerik.Reporting.TextBox();
            visitorCountHeader = new Telerik.Reporting.TextBox();
            outsideTrafficHeader = new Telerik.Reporting.TextBox();
            turnInRateHeader = new Telerik.Reporting.TextBox();
            transactionQuantityHeader = new Telerik.Reporting.TextBox();
            AverageTransactionValueHeader = new Telerik.Reporting.TextBox();
            salesConversionHeader = new Telerik.Reporting.TextBox();
            detail = new Telerik.Reporting.DetailSection();
            reportTitle = new Telerik.Reporting.TextBox();
            dayDate = new Telerik.Reporting.TextBox();
            overviewTable = new Telerik.Reporting.Table();
            textBox82 = new Telerik.Reporting.TextBox();
            textBox84 = new Telerik.Reporting.TextBox();
            textBox87 = new Telerik.Reporting.TextBox();
            textBox95 = new Telerik.Reporting.TextBox();
            textBox102 = new Telerik.Reporting.TextBox();
            textBox108 = new Telerik.Reporting.TextBox();
            textBox117 = new Telerik.Reporting.TextBox();
            textBox3 = new Telerik.Reporting.TextBox();
            textBox4 = new Telerik.Reporting.TextBox();
            textBox11 = new Telerik.Reporting.TextBox();
            OutsideTrafficTotal = new Telerik.Reporting.TextBox();
            TurnInRateTotal = new Telerik.Reporting.TextBox();
            ValueInTotal = new Telerik.Reporting.TextBox();
            SalesConversionTotal = new Telerik.Reporting.TextBox();
            OutsideTrafficDiff = new Telerik.Reporting.TextBox();
            TurnInRateDiff = new Telerik.Reporting.TextBox();
            ValueInDiff = new Telerik.Reporting.TextBox();
            SalesConversionDiff = new Telerik.Reporting.TextBox();
            textBox7 = new Telerik.Reporting.TextBox();
            textBox13 = new Telerik.Reporting.TextBox();
            textBox19 = new Telerik.Reporting.TextBox();
            graphOutsideTrafficOverview = new Telerik.Reporting.Graph();
            graphTurnInRateOverview = new Telerik.Reporting.Graph();
            graphTotalVisitorsOverview = new Telerik.Reporting.Graph();
            graphSalesConversionOverview = new Telerik.Reporting.Graph();
            pictureBox1 = new Telerik.Reporting.PictureBox();
            pictureBox2 = new Telerik.Reporting.PictureBox();
            pictureBox3 = new Telerik.Reporting.PictureBox();
            pictureBox4 = new Telerik.Reporting.PictureBox();
            note = new Telerik.Reporting.TextBox();
            salesConversionSection = new Telerik.Reporting.TextBox();
            sectionLine = new Telerik.Reporting.Shape();
            graph1 = new Telerik.Reporting.Graph();
            storeTable = new Telerik.Reporting.Table();
            store = new Telerik.Reporting.TextBox();
            visitorCount = new Telerik.Reporting.TextBox();
            outsideTraffic = new Telerik.Reporting.TextBox();
            turnInRate = new Telerik.Reporting.TextBox();
            transactionQuantity = new Telerik.Reporting.TextBox();
            salesConversion = new Telerik.Reporting.TextBox();
            averageTransactionValue = new Telerik.Reporting.TextBox();
            ToolTip = new Telerik.Reporting.PictureBox();
            dailyTrend = new Telerik.Reporting.TextBox();
            errorBox = new Telerik.Reporting.TextBox();
            errorMessage = new Telerik.Reporting.TextBox();
            htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBox100
            // 
            textBox100.Name = "textBox100";
            textBox100.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.400277853012085D), Telerik.Reporting.Drawing.Unit.Inch(0.18999998271465302D));
            textBox100.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox100.Style.Font.Name = "Arial Unicode MS";
            textBox100.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox100.StyleName = "";
            textBox100.Value = "";
            // 
            // textBox81
            // 
            textBox81.Name = "textBox81";
            textBox81.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.1899999976158142D));
            textBox81.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox81.Style.Font.Name = "Calibri Light";
            textBox81.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox81.StyleName = "";
            // 
            // textBox14
            // 
            textBox14.Name = "textBox14";
            textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3794445991516113D), Telerik.Reporting.Drawing.Unit.Inch(0.18999998271465302D));
            textBox14.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox14.Style.Font.Name = "Arial Unicode MS";
            textBox14.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox14.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox14.Value = "";
            // 
            // textBox83
            // 
            textBox83.Name = "textBox83";
            textBox83.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.1899999976158142D));
            textBox83.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox83.Style.Font.Name = "Calibri Light";
            textBox83.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox83.StyleName = "";
            // 
            // textBox16
            // 
            textBox16.Name = "textBox16";
            textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3725001811981201D), Telerik.Reporting.Drawing.Unit.Inch(0.18999998271465302D));
            textBox16.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox16.Style.Font.Name = "Arial Unicode MS";
            textBox16.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox16.Value = "";
            // 
            // textBox2
            // 
            textBox2.Name = "textBox2";
            textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.1899999976158142D));
            textBox2.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox2.Style.Font.Name = "Calibri Light";
            textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox2.StyleName = "";
            // 
            // textBox12
            // 
            textBox12.Name = "textBox12";
            textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3655556440353394D), Telerik.Reporting.Drawing.Unit.Inch(0.18999998271465302D));
            textBox12.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox12.Style.Font.Name = "Arial Unicode MS";
            textBox12.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox12.StyleName = "";
            textBox12.Value = "";
            // 
            // storeHeader
            // 
            storeHeader.Name = "storeHeader";
            storeHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.884566068649292D), Telerik.Reporting.Drawing.Unit.Inch(0.2315972000360489D));
            storeHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            storeHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            storeHeader.Style.Font.Bold = false;
            storeHeader.Style.Font.Name = "Arial Unicode MS";
            storeHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            storeHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            storeHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            storeHeader.Value = "";
            // 
            // visitorCountHeader
            // 
            visitorCountHeader.Name = "visitorCountHeader";
            visitorCountHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9751117825508118D), Telerik.Reporting.Drawing.Unit.Inch(0.2315972000360489D));
            visitorCountHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            visitorCountHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            visitorCountHeader.Style.Font.Bold = false;
            visitorCountHeader.Style.Font.Name = "Arial Unicode MS";
            visitorCountHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            visitorCountHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            visitorCountHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            visitorCountHeader.Value = "";
            // 
            // outsideTrafficHeader
            // 
            outsideTrafficHeader.Name = "outsideTrafficHeader";
            outsideTrafficHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9419666528701782D), Telerik.Reporting.Drawing.Unit.Inch(0.2315972000360489D));
            outsideTrafficHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            outsideTrafficHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            outsideTrafficHeader.Style.Font.Bold = false;
            outsideTrafficHeader.Style.Font.Name = "Arial Unicode MS";
            outsideTrafficHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            outsideTrafficHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            outsideTrafficHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            outsideTrafficHeader.StyleName = "";
            outsideTrafficHeader.Value = "";
            // 
            // turnInRateHeader
            // 
            turnInRateHeader.Name = "turnInRateHeader";
            turnInRateHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8795890808105469D), Telerik.Reporting.Drawing.Unit.Inch(0.2315972000360489D));
            turnInRateHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            turnInRateHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            turnInRateHeader.Style.Font.Bold = false;
            turnInRateHeader.Style.Font.Name = "Arial Unicode MS";
            turnInRateHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            turnInRateHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            turnInRateHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            turnInRateHeader.StyleName = "";
            turnInRateHeader.Value = "";
            // 
            // transactionQuantityHeader
            // 
            transactionQuantityHeader.Name = "transactionQuantityHeader";
            transactionQuantityHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9027160406112671D), Telerik.Reporting.Drawing.Unit.Inch(0.2315971851348877D));
            transactionQuantityHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            transactionQuantityHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            transactionQuantityHeader.Style.Font.Bold = false;
            transactionQuantityHeader.Style.Font.Name = "Arial Unicode MS";
            transactionQuantityHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            transactionQuantityHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            transactionQuantityHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            transactionQuantityHeader.StyleName = "";
            transactionQuantityHeader.Value = "";
            // 
            // AverageTransactionValueHeader
            // 
            AverageTransactionValueHeader.Name = "AverageTransactionValueHeader";
            AverageTransactionValueHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.0705628395080566D), Telerik.Reporting.Drawing.Unit.Inch(0.2315971702337265D));
            AverageTransactionValueHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            AverageTransactionValueHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            AverageTransactionValueHeader.Style.Font.Name = "Arial Unicode MS";
            AverageTransactionValueHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            AverageTransactionValueHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            AverageTransactionValueHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            AverageTransactionValueHeader.StyleName = "";
            // 
            // salesConversionHeader
            // 
            salesConversionHeader.Name = "salesConversionHeader";
            salesConversionHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9166061878204346D), Telerik.Reporting.Drawing.Unit.Inch(0.2315971851348877D));
            salesConversionHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            salesConversionHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            salesConversionHeader.Style.Font.Bold = false;
            salesConversionHeader.Style.Font.Name = "Arial Unicode MS";
            salesConversionHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            salesConversionHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            salesConversionHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            salesConversionHeader.StyleName = "";
            salesConversionHeader.Value = "";
            // 
            // detail
            // 
            detail.Height = Telerik.Reporting.Drawing.Unit.Inch(5.985276699066162D);
            detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            reportTitle,
            dayDate,
            overviewTable,
            note,
            salesConversionSection,
            sectionLine,
            graph1,
            storeTable,
            ToolTip,
            dailyTrend,
            errorBox,
            errorMessage});
            detail.Name = "detail";
            // 
            // reportTitle
            // 
            reportTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D), Telerik.Reporting.Drawing.Unit.Inch(0.11999999731779099D));
            reportTitle.Name = "reportTitle";
            reportTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.340000152587891D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            reportTitle.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            reportTitle.Style.Font.Name = "Arial Unicode MS";
            reportTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            reportTitle.Style.LineStyle = Telerik.Reporting.Drawing.LineStyle.Dashed;
            reportTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            reportTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            reportTitle.Value = "";
            // 
            // dayDate
            // 
            dayDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10003940016031265D), Telerik.Reporting.Drawing.Unit.Inch(0.3499999940395355D));
            dayDate.Name = "dayDate";
            dayDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.339961051940918D), Telerik.Reporting.Drawing.Unit.Inch(0.202887162566185D));
            dayDate.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            dayDate.Style.Font.Name = "Arial Unicode MS";
            dayDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            dayDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            dayDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            dayDate.Value = "";
            // 
            // overviewTable
            // 
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.17000003159046173D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9302776455879211D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.19999989867210388D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.17000003159046173D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9094444513320923D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.19999989867210388D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.17000003159046173D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9024999141693115D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.19999989867210388D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.17000003159046173D)));
            overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8955556750297546D)));
            overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25D)));
            overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D)));
            overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.23000001907348633D)));
            overviewTable.Body.SetCellContent(0, 3, textBox82);
            overviewTable.Body.SetCellContent(0, 7, textBox84);
            overviewTable.Body.SetCellContent(1, 3, textBox87);
            overviewTable.Body.SetCellContent(1, 7, textBox95);
            overviewTable.Body.SetCellContent(1, 0, textBox102);
            overviewTable.Body.SetCellContent(1, 4, textBox108);
            overviewTable.Body.SetCellContent(1, 8, textBox117);
            overviewTable.Body.SetCellContent(0, 11, textBox3);
            overviewTable.Body.SetCellContent(1, 11, textBox4);
            overviewTable.Body.SetCellContent(1, 12, textBox11);
            overviewTable.Body.SetCellContent(0, 0, OutsideTrafficTotal, 1, 3);
            overviewTable.Body.SetCellContent(0, 4, TurnInRateTotal, 1, 3);
            overviewTable.Body.SetCellContent(0, 8, ValueInTotal, 1, 3);
            overviewTable.Body.SetCellContent(0, 12, SalesConversionTotal, 1, 3);
            overviewTable.Body.SetCellContent(1, 2, OutsideTrafficDiff);
            overviewTable.Body.SetCellContent(1, 6, TurnInRateDiff);
            overviewTable.Body.SetCellContent(1, 10, ValueInDiff);
            overviewTable.Body.SetCellContent(1, 14, SalesConversionDiff);
            overviewTable.Body.SetCellContent(2, 3, textBox7);
            overviewTable.Body.SetCellContent(2, 7, textBox13);
            overviewTable.Body.SetCellContent(2, 11, textBox19);
            overviewTable.Body.SetCellContent(2, 0, graphOutsideTrafficOverview, 1, 3);
            overviewTable.Body.SetCellContent(2, 4, graphTurnInRateOverview, 1, 3);
            overviewTable.Body.SetCellContent(2, 8, graphTotalVisitorsOverview, 1, 3);
            overviewTable.Body.SetCellContent(2, 12, graphSalesConversionOverview, 1, 3);
            overviewTable.Body.SetCellContent(1, 1, pictureBox1);
            overviewTable.Body.SetCellContent(1, 5, pictureBox2);
            overviewTable.Body.SetCellContent(1, 9, pictureBox3);
            overviewTable.Body.SetCellContent(1, 13, pictureBox4);
            tableGroup2.Name = "group51";
            tableGroup3.Name = "group44";
            tableGroup4.Name = "tableGroup";
            tableGroup1.ChildGroups.Add(tableGroup2);
            tableGroup1.ChildGroups.Add(tableGroup3);
            tableGroup1.ChildGroups.Add(tableGroup4);
            tableGroup1.Name = "group45";
            tableGroup1.ReportItem = textBox100;
            tableGroup5.Name = "group39";
            tableGroup5.ReportItem = textBox81;
            tableGroup7.Name = "group52";
            tableGroup8.Name = "group46";
            tableGroup9.Name = "tableGroup1";
            tableGroup6.ChildGroups.Add(tableGroup7);
            tableGroup6.ChildGroups.Add(tableGroup8);
            tableGroup6.ChildGroups.Add(tableGroup9);
            tableGroup6.Name = "group47";
            tableGroup6.ReportItem = textBox14;
            tableGroup10.Name = "group40";
            tableGroup10.ReportItem = textBox83;
            tableGroup12.Name = "group53";
            tableGroup13.Name = "group49";
            tableGroup14.Name = "group48";
            tableGroup11.ChildGroups.Add(tableGroup12);
            tableGroup11.ChildGroups.Add(tableGroup13);
            tableGroup11.ChildGroups.Add(tableGroup14);
            tableGroup11.Name = "group50";
            tableGroup11.ReportItem = textBox16;
            tableGroup16.Name = "group9";
            tableGroup15.ChildGroups.Add(tableGroup16);
            tableGroup15.Name = "group8";
            tableGroup15.ReportItem = textBox2;
            tableGroup18.Name = "group11";
            tableGroup19.Name = "group13";
            tableGroup20.Name = "group15";
            tableGroup17.ChildGroups.Add(tableGroup18);
            tableGroup17.ChildGroups.Add(tableGroup19);
            tableGroup17.ChildGroups.Add(tableGroup20);
            tableGroup17.Name = "group10";
            tableGroup17.ReportItem = textBox12;
            overviewTable.ColumnGroups.Add(tableGroup1);
            overviewTable.ColumnGroups.Add(tableGroup5);
            overviewTable.ColumnGroups.Add(tableGroup6);
            overviewTable.ColumnGroups.Add(tableGroup10);
            overviewTable.ColumnGroups.Add(tableGroup11);
            overviewTable.ColumnGroups.Add(tableGroup15);
            overviewTable.ColumnGroups.Add(tableGroup17);
            overviewTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            OutsideTrafficTotal,
            textBox82,
            TurnInRateTotal,
            textBox84,
            ValueInTotal,
            textBox3,
            SalesConversionTotal,
            textBox102,
            pictureBox1,
            OutsideTrafficDiff,
            textBox87,
            textBox108,
            pictureBox2,
            TurnInRateDiff,
            textBox95,
            textBox117,
            pictureBox3,
            ValueInDiff,
            textBox4,
            textBox11,
            pictureBox4,
            SalesConversionDiff,
            graphOutsideTrafficOverview,
            textBox7,
            graphTurnInRateOverview,
            textBox13,
            graphTotalVisitorsOverview,
            textBox19,
            graphSalesConversionOverview,
            textBox100,
            textBox81,
            textBox14,
            textBox83,
            textBox16,
            textBox2,
            textBox12});
            overviewTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15003938972949982D), Telerik.Reporting.Drawing.Unit.Inch(1.065276026725769D));
            overviewTable.Name = "overviewTable";
            tableGroup22.Name = "group6";
            tableGroup23.Name = "group43";
            tableGroup21.ChildGroups.Add(tableGroup22);
            tableGroup21.ChildGroups.Add(tableGroup23);
            tableGroup21.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup21.Name = "detailTableGroup";
            tableGroup25.Name = "group7";
            tableGroup24.ChildGroups.Add(tableGroup25);
            tableGroup24.Name = "group";
            overviewTable.RowGroups.Add(tableGroup21);
            overviewTable.RowGroups.Add(tableGroup24);
            overviewTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.117777347564697D), Telerik.Reporting.Drawing.Unit.Inch(0.8799999356269836D));
            overviewTable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            overviewTable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox82
            // 
            textBox82.Name = "textBox82";
            textBox82.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox82.Style.Color = System.Drawing.Color.Black;
            textBox82.Style.Font.Bold = true;
            textBox82.Style.Font.Name = "Calibri Light";
            textBox82.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            textBox82.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox82.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox82.StyleName = "";
            // 
            // textBox84
            // 
            textBox84.Name = "textBox84";
            textBox84.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox84.Style.Color = System.Drawing.Color.Black;
            textBox84.Style.Font.Bold = true;
            textBox84.Style.Font.Name = "Calibri Light";
            textBox84.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            textBox84.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox84.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox84.StyleName = "";
            // 
            // textBox87
            // 
            textBox87.Name = "textBox87";
            textBox87.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.21000000834465027D));
            textBox87.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox87.Style.Font.Bold = true;
            textBox87.Style.Font.Name = "Calibri Light";
            textBox87.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox87.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox87.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox87.StyleName = "";
            // 
            // textBox95
            // 
            textBox95.Name = "textBox95";
            textBox95.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.21000000834465027D));
            textBox95.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox95.Style.Font.Bold = true;
            textBox95.Style.Font.Name = "Calibri Light";
            textBox95.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox95.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox95.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox95.StyleName = "";
            // 
            // textBox102
            // 
            textBox102.Name = "textBox102";
            textBox102.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.29999998211860657D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999636411667D));
            textBox102.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox102.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox102.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox102.Style.Font.Bold = true;
            textBox102.Style.Font.Name = "Calibri Light";
            textBox102.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox102.Style.LineColor = System.Drawing.Color.Gainsboro;
            textBox102.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox102.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox102.StyleName = "";
            // 
            // textBox108
            // 
            textBox108.Name = "textBox108";
            textBox108.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.29999998211860657D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            textBox108.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox108.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox108.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox108.Style.Font.Bold = true;
            textBox108.Style.Font.Name = "Calibri Light";
            textBox108.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox108.Style.LineColor = System.Drawing.Color.Gainsboro;
            textBox108.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox108.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox108.StyleName = "";
            // 
            // textBox117
            // 
            textBox117.Name = "textBox117";
            textBox117.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.30000001192092896D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            textBox117.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox117.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox117.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox117.Style.Font.Bold = true;
            textBox117.Style.Font.Name = "Calibri Light";
            textBox117.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox117.Style.LineColor = System.Drawing.Color.Gainsboro;
            textBox117.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox117.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox117.StyleName = "";
            // 
            // textBox3
            // 
            textBox3.Name = "textBox3";
            textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            textBox3.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            textBox3.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            textBox3.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            textBox3.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            textBox3.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox3.Style.Color = System.Drawing.Color.Black;
            textBox3.Style.Font.Bold = true;
            textBox3.Style.Font.Name = "Calibri Light";
            textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            textBox3.Style.LineColor = System.Drawing.Color.DarkGray;
            textBox3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox3.StyleName = "";
            // 
            // textBox4
            // 
            textBox4.Name = "textBox4";
            textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.21000000834465027D));
            textBox4.Style.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            textBox4.Style.Font.Bold = true;
            textBox4.Style.Font.Name = "Calibri Light";
            textBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox4.StyleName = "";
            // 
            // textBox11
            // 
            textBox11.Name = "textBox11";
            textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.29999998211860657D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            textBox11.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox11.Style.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            textBox11.Style.Font.Bold = true;
            textBox11.Style.Font.Name = "Calibri Light";
            textBox11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox11.StyleName = "";
            // 
            // OutsideTrafficTotal
            // 
            OutsideTrafficTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckOutsideTraffic(Fields.OutsideTraffic)"));
            OutsideTrafficTotal.Format = "{0:N0}";
            OutsideTrafficTotal.Name = "OutsideTrafficTotal";
            OutsideTrafficTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.400277853012085D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            OutsideTrafficTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            OutsideTrafficTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            OutsideTrafficTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            OutsideTrafficTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            OutsideTrafficTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            OutsideTrafficTotal.Style.Color = System.Drawing.Color.Black;
            OutsideTrafficTotal.Style.Font.Bold = true;
            OutsideTrafficTotal.Style.Font.Name = "Arial Unicode MS";
            OutsideTrafficTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            OutsideTrafficTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            OutsideTrafficTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // TurnInRateTotal
            // 
            TurnInRateTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.TurnInRate)"));
            TurnInRateTotal.Format = "{0:#.00}";
            TurnInRateTotal.Name = "TurnInRateTotal";
            TurnInRateTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3794445991516113D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            TurnInRateTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            TurnInRateTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            TurnInRateTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            TurnInRateTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            TurnInRateTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            TurnInRateTotal.Style.Color = System.Drawing.Color.Black;
            TurnInRateTotal.Style.Font.Bold = true;
            TurnInRateTotal.Style.Font.Name = "Arial Unicode MS";
            TurnInRateTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            TurnInRateTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            TurnInRateTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // ValueInTotal
            // 
            ValueInTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckOutsideTraffic(Fields.ValueIn)"));
            ValueInTotal.Format = "{0:N0}";
            ValueInTotal.Name = "ValueInTotal";
            ValueInTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3725001811981201D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            ValueInTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            ValueInTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            ValueInTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            ValueInTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            ValueInTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            ValueInTotal.Style.Color = System.Drawing.Color.Black;
            ValueInTotal.Style.Font.Bold = true;
            ValueInTotal.Style.Font.Name = "Arial Unicode MS";
            ValueInTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            ValueInTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            ValueInTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // SalesConversionTotal
            // 
            SalesConversionTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.SalesConversion)"));
            SalesConversionTotal.Format = "{0:N2}";
            SalesConversionTotal.Name = "SalesConversionTotal";
            SalesConversionTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3655556440353394D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            SalesConversionTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            SalesConversionTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            SalesConversionTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            SalesConversionTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            SalesConversionTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            SalesConversionTotal.Style.Color = System.Drawing.Color.Black;
            SalesConversionTotal.Style.Font.Bold = true;
            SalesConversionTotal.Style.Font.Name = "Arial Unicode MS";
            SalesConversionTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            SalesConversionTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            SalesConversionTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            SalesConversionTotal.StyleName = "";
            // 
            // OutsideTrafficDiff
            // 
            OutsideTrafficDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.OutsideTrafficDiff)"));
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("Fields.OutsideTrafficDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule1.Style.Color = System.Drawing.Color.Green;
            formattingRule2.Filters.Add(new Telerik.Reporting.Filter("Fields.OutsideTrafficDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule2.Style.Color = System.Drawing.Color.Brown;
            formattingRule3.Filters.Add(new Telerik.Reporting.Filter("Fields.OutsideTrafficDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            OutsideTrafficDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1,
            formattingRule2,
            formattingRule3});
            OutsideTrafficDiff.Format = "{0:N2}";
            OutsideTrafficDiff.Name = "OutsideTrafficDiff";
            OutsideTrafficDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9302778840065002D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            OutsideTrafficDiff.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            OutsideTrafficDiff.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            OutsideTrafficDiff.Style.Font.Bold = true;
            OutsideTrafficDiff.Style.Font.Name = "Arial Unicode MS";
            OutsideTrafficDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            OutsideTrafficDiff.Style.LineColor = System.Drawing.Color.FromArgb(73, 75, 75);
            OutsideTrafficDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            OutsideTrafficDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // TurnInRateDiff
            // 
            TurnInRateDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.TurnInRateDiff)"));
            formattingRule4.Filters.Add(new Telerik.Reporting.Filter("Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule4.Style.Color = System.Drawing.Color.Green;
            formattingRule5.Filters.Add(new Telerik.Reporting.Filter("Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule5.Style.Color = System.Drawing.Color.Brown;
            formattingRule6.Filters.Add(new Telerik.Reporting.Filter("Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            TurnInRateDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule4,
            formattingRule5,
            formattingRule6});
            TurnInRateDiff.Format = "{0:N2}";
            TurnInRateDiff.Name = "TurnInRateDiff";
            TurnInRateDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9094446301460266D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            TurnInRateDiff.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            TurnInRateDiff.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            TurnInRateDiff.Style.Font.Bold = true;
            TurnInRateDiff.Style.Font.Name = "Arial Unicode MS";
            TurnInRateDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            TurnInRateDiff.Style.LineColor = System.Drawing.Color.FromArgb(73, 75, 75);
            TurnInRateDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            TurnInRateDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // ValueInDiff
            // 
            ValueInDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.ValueInDiff)"));
            formattingRule7.Filters.Add(new Telerik.Reporting.Filter("Fields.ValueInDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule7.Style.Color = System.Drawing.Color.Green;
            formattingRule8.Filters.Add(new Telerik.Reporting.Filter("Fields.ValueInDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule8.Style.Color = System.Drawing.Color.Brown;
            formattingRule9.Filters.Add(new Telerik.Reporting.Filter("Fields.ValueInDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            ValueInDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule7,
            formattingRule8,
            formattingRule9});
            ValueInDiff.Format = "{0:N2}";
            ValueInDiff.Name = "ValueInDiff";
            ValueInDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9025001525878906D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            ValueInDiff.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            ValueInDiff.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            ValueInDiff.Style.Font.Bold = true;
            ValueInDiff.Style.Font.Name = "Arial Unicode MS";
            ValueInDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            ValueInDiff.Style.LineColor = System.Drawing.Color.FromArgb(73, 75, 75);
            ValueInDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            ValueInDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // SalesConversionDiff
            // 
            SalesConversionDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.SalesConversionDiff)"));
            formattingRule10.Filters.Add(new Telerik.Reporting.Filter("Fields.SalesConversionDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule10.Style.Color = System.Drawing.Color.Green;
            formattingRule11.Filters.Add(new Telerik.Reporting.Filter("Fields.SalesConversionDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule11.Style.Color = System.Drawing.Color.Brown;
            formattingRule12.Filters.Add(new Telerik.Reporting.Filter("Fields.SalesConversionDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            SalesConversionDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule10,
            formattingRule11,
            formattingRule12});
            SalesConversionDiff.Format = "{0:N2}";
            SalesConversionDiff.Name = "SalesConversionDiff";
            SalesConversionDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8955555558204651D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            SalesConversionDiff.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            SalesConversionDiff.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            SalesConversionDiff.Style.Font.Bold = true;
            SalesConversionDiff.Style.Font.Name = "Arial Unicode MS";
            SalesConversionDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            SalesConversionDiff.Style.LineColor = System.Drawing.Color.FromArgb(73, 75, 75);
            SalesConversionDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            SalesConversionDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox7
            // 
            textBox7.Name = "textBox7";
            textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            textBox7.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox7.Style.Font.Bold = true;
            textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(15D);
            textBox7.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox7.StyleName = "";
            // 
            // textBox13
            // 
            textBox13.Name = "textBox13";
            textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            textBox13.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            textBox13.Style.Font.Bold = true;
            textBox13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(15D);
            textBox13.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox13.StyleName = "";
            // 
            // textBox19
            // 
            textBox19.Name = "textBox19";
            textBox19.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999998807907104D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            textBox19.Style.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            textBox19.Style.Font.Bold = true;
            textBox19.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            textBox19.StyleName = "";
            // 
            // graphOutsideTrafficOverview
            // 
            graphOutsideTrafficOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            graphOutsideTrafficOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graphOutsideTrafficOverview.Name = "graphOutsideTrafficOverview";
            graphOutsideTrafficOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            graphOutsideTrafficOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graphOutsideTrafficOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.400277853012085D), Telerik.Reporting.Drawing.Unit.Inch(0.23000003397464752D));
            graphOutsideTrafficOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            graphOutsideTrafficOverview.Style.Font.Bold = true;
            graphOutsideTrafficOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(15D);
            graphOutsideTrafficOverview.Style.LineColor = System.Drawing.Color.Gainsboro;
            graphOutsideTrafficOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            graphOutsideTrafficOverview.StyleName = "";
            // 
            // graphTurnInRateOverview
            // 
            graphTurnInRateOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            graphTurnInRateOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graphTurnInRateOverview.Name = "graphTurnInRateOverview";
            graphTurnInRateOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            graphTurnInRateOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graphTurnInRateOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3794445991516113D), Telerik.Reporting.Drawing.Unit.Inch(0.23000003397464752D));
            graphTurnInRateOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            graphTurnInRateOverview.Style.Font.Bold = true;
            graphTurnInRateOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(15D);
            graphTurnInRateOverview.Style.LineColor = System.Drawing.Color.Gainsboro;
            graphTurnInRateOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            graphTurnInRateOverview.StyleName = "";
            // 
            // graphTotalVisitorsOverview
            // 
            graphTotalVisitorsOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            graphTotalVisitorsOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graphTotalVisitorsOverview.Name = "graphTotalVisitorsOverview";
            graphTotalVisitorsOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            graphTotalVisitorsOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graphTotalVisitorsOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3725001811981201D), Telerik.Reporting.Drawing.Unit.Inch(0.23000003397464752D));
            graphTotalVisitorsOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            graphTotalVisitorsOverview.Style.Font.Bold = true;
            graphTotalVisitorsOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(15D);
            graphTotalVisitorsOverview.Style.LineColor = System.Drawing.Color.Gainsboro;
            graphTotalVisitorsOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            graphTotalVisitorsOverview.StyleName = "";
            // 
            // graphSalesConversionOverview
            // 
            graphSalesConversionOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            graphSalesConversionOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graphSalesConversionOverview.Name = "graphSalesConversionOverview";
            graphSalesConversionOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            graphSalesConversionOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graphSalesConversionOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3655556440353394D), Telerik.Reporting.Drawing.Unit.Inch(0.23000003397464752D));
            graphSalesConversionOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            graphSalesConversionOverview.Style.Font.Bold = true;
            graphSalesConversionOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(15D);
            graphSalesConversionOverview.Style.LineColor = System.Drawing.Color.Gainsboro;
            graphSalesConversionOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            graphSalesConversionOverview.StyleName = "";
            // 
            // pictureBox1
            // 
            pictureBox1.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.OutsideTrafficDiff)"));
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.17000000178813934D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            pictureBox1.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            pictureBox1.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            pictureBox1.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            pictureBox1.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            pictureBox1.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            pictureBox1.Style.Font.Bold = true;
            pictureBox1.Style.Font.Name = "Calibri Light";
            pictureBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            pictureBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            pictureBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            pictureBox1.StyleName = "";
            // 
            // pictureBox2
            // 
            pictureBox2.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.TurnInRateDiff)"));
            pictureBox2.Name = "pictureBox2";
            pictureBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.17000000178813934D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            pictureBox2.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            pictureBox2.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            pictureBox2.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            pictureBox2.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            pictureBox2.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            pictureBox2.Style.Font.Bold = true;
            pictureBox2.Style.Font.Name = "Calibri Light";
            pictureBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            pictureBox2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            pictureBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            pictureBox2.StyleName = "";
            // 
            // pictureBox3
            // 
            pictureBox3.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ValueInDiff)"));
            pictureBox3.Name = "pictureBox3";
            pictureBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.16999998688697815D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            pictureBox3.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            pictureBox3.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            pictureBox3.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            pictureBox3.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            pictureBox3.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            pictureBox3.Style.Font.Bold = true;
            pictureBox3.Style.Font.Name = "Calibri Light";
            pictureBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            pictureBox3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            pictureBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            pictureBox3.StyleName = "";
            // 
            // pictureBox4
            // 
            pictureBox4.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.SalesConversionDiff)"));
            pictureBox4.Name = "pictureBox4";
            pictureBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.17000000178813934D), Telerik.Reporting.Drawing.Unit.Inch(0.2099999338388443D));
            pictureBox4.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            pictureBox4.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            pictureBox4.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            pictureBox4.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            pictureBox4.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            pictureBox4.Style.Font.Bold = true;
            pictureBox4.Style.Font.Name = "Calibri Light";
            pictureBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            pictureBox4.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            pictureBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            pictureBox4.StyleName = "";
            // 
            // note
            // 
            note.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15003938972949982D), Telerik.Reporting.Drawing.Unit.Inch(2.045275926589966D));
            note.Name = "note";
            note.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            note.Style.Color = System.Drawing.Color.Red;
            note.Style.Font.Name = "Calibri Light";
            note.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            note.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            note.Value = "";
            // 
            // salesConversionSection
            // 
            salesConversionSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10003936290740967D), Telerik.Reporting.Drawing.Unit.Inch(2.415275812149048D));
            salesConversionSection.Name = "salesConversionSection";
            salesConversionSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.809999942779541D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            salesConversionSection.Style.Color = System.Drawing.Color.FromArgb(239, 124, 174);
            salesConversionSection.Style.Font.Name = "Arial Unicode MS";
            salesConversionSection.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            salesConversionSection.Value = "";
            // 
            // sectionLine
            // 
            sectionLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(2.7952756881713867D));
            sectionLine.Name = "sectionLine";
            sectionLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            sectionLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.519999980926514D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            sectionLine.Style.Color = System.Drawing.Color.FromArgb(239, 124, 174);
            // 
            // graph1
            // 
            graph1.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            graph1.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graph1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.080039381980896D), Telerik.Reporting.Drawing.Unit.Inch(3.1952762603759766D));
            graph1.Name = "graph1";
            graph1.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            graph1.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            graph1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.360000133514404D), Telerik.Reporting.Drawing.Unit.Inch(2D));
            graph1.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            graph1.Style.Font.Name = "Arial Unicode MS";
            graph1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            graph1.Style.LineColor = System.Drawing.Color.Black;
            // 
            // storeTable
            // 
            storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8845658302307129D)));
            storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9751108288764954D)));
            storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9419658780097961D)));
            storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8795884847640991D)));
            storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.902715802192688D)));
            storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.070563316345215D)));
            storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9166061878204346D)));
            storeTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.18999998271465302D)));
            storeTable.Body.SetCellContent(0, 0, store);
            storeTable.Body.SetCellContent(0, 1, visitorCount);
            storeTable.Body.SetCellContent(0, 2, outsideTraffic);
            storeTable.Body.SetCellContent(0, 3, turnInRate);
            storeTable.Body.SetCellContent(0, 4, transactionQuantity);
            storeTable.Body.SetCellContent(0, 6, salesConversion);
            storeTable.Body.SetCellContent(0, 5, averageTransactionValue);
            tableGroup26.Name = "tableGroup3";
            tableGroup26.ReportItem = storeHeader;
            tableGroup27.Name = "tableGroup5";
            tableGroup27.ReportItem = visitorCountHeader;
            tableGroup28.Name = "group1";
            tableGroup28.ReportItem = outsideTrafficHeader;
            tableGroup29.Name = "group2";
            tableGroup29.ReportItem = turnInRateHeader;
            tableGroup30.Name = "group3";
            tableGroup30.ReportItem = transactionQuantityHeader;
            tableGroup31.Name = "group5";
            tableGroup31.ReportItem = AverageTransactionValueHeader;
            tableGroup32.Name = "group4";
            tableGroup32.ReportItem = salesConversionHeader;
            storeTable.ColumnGroups.Add(tableGroup26);
            storeTable.ColumnGroups.Add(tableGroup27);
            storeTable.ColumnGroups.Add(tableGroup28);
            storeTable.ColumnGroups.Add(tableGroup29);
            storeTable.ColumnGroups.Add(tableGroup30);
            storeTable.ColumnGroups.Add(tableGroup31);
            storeTable.ColumnGroups.Add(tableGroup32);
            storeTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            store,
            visitorCount,
            outsideTraffic,
            turnInRate,
            transactionQuantity,
            averageTransactionValue,
            salesConversion,
            storeHeader,
            visitorCountHeader,
            outsideTrafficHeader,
            turnInRateHeader,
            transactionQuantityHeader,
            AverageTransactionValueHeader,
            salesConversionHeader});
            storeTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10003936290740967D), Telerik.Reporting.Drawing.Unit.Inch(5.3952765464782715D));
            storeTable.Name = "storeTable";
            tableGroup33.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup33.Name = "detailTableGroup1";
            storeTable.RowGroups.Add(tableGroup33);
            storeTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.315735340118408D), Telerik.Reporting.Drawing.Unit.Inch(0.4215971827507019D));
            storeTable.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            storeTable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            storeTable.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            storeTable.Style.Font.Name = "Calibri Light";
            // 
            // store
            // 
            store.Name = "store";
            store.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8845660090446472D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            store.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            store.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            store.Style.Font.Name = "Arial Unicode MS";
            store.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6.5D);
            store.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            store.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            store.Value = "=Hour";
            // 
            // visitorCount
            // 
            visitorCount.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckOutsideTraffic(Fields.ValueIn)"));
            visitorCount.Name = "visitorCount";
            visitorCount.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.975111722946167D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            visitorCount.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            visitorCount.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            visitorCount.Style.Font.Name = "Arial Unicode MS";
            visitorCount.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6.5D);
            visitorCount.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            visitorCount.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // outsideTraffic
            // 
            outsideTraffic.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckOutsideTraffic(Fields.OutsideTraffic)"));
            outsideTraffic.Name = "outsideTraffic";
            outsideTraffic.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9419666528701782D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            outsideTraffic.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            outsideTraffic.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            outsideTraffic.Style.Font.Name = "Arial Unicode MS";
            outsideTraffic.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6.5D);
            outsideTraffic.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            outsideTraffic.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            outsideTraffic.StyleName = "";
            // 
            // turnInRate
            // 
            turnInRate.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckValueIn(Fields.TurnInRate)"));
            turnInRate.Format = "{0:N2}";
            turnInRate.Name = "turnInRate";
            turnInRate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8795889616012573D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            turnInRate.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            turnInRate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            turnInRate.Style.Font.Name = "Arial Unicode MS";
            turnInRate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6.5D);
            turnInRate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            turnInRate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            turnInRate.StyleName = "";
            // 
            // transactionQuantity
            // 
            transactionQuantity.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckOutsideTraffic(Fields.TransactionCount)"));
            transactionQuantity.Name = "transactionQuantity";
            transactionQuantity.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9027160406112671D), Telerik.Reporting.Drawing.Unit.Inch(0.18999998271465302D));
            transactionQuantity.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            transactionQuantity.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            transactionQuantity.Style.Font.Name = "Arial Unicode MS";
            transactionQuantity.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6.5D);
            transactionQuantity.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            transactionQuantity.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            transactionQuantity.StyleName = "";
            // 
            // salesConversion
            // 
            salesConversion.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckValueIn(Fields.SalesConversion)"));
            salesConversion.Format = "{0:N2}";
            salesConversion.Name = "salesConversion";
            salesConversion.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9166061878204346D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            salesConversion.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            salesConversion.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            salesConversion.Style.Font.Name = "Arial Unicode MS";
            salesConversion.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6.5D);
            salesConversion.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            salesConversion.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            salesConversion.StyleName = "";
            // 
            // averageTransactionValue
            // 
            averageTransactionValue.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckAverageTransactionValue(Fields.AverageAmount)"));
            averageTransactionValue.Name = "averageTransactionValue";
            averageTransactionValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.0705628395080566D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            averageTransactionValue.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            averageTransactionValue.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            averageTransactionValue.Style.Font.Name = "Arial Unicode MS";
            averageTransactionValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6.5D);
            averageTransactionValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            averageTransactionValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            averageTransactionValue.StyleName = "";
            // 
            // ToolTip
            // 
            ToolTip.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.9846051335334778D), Telerik.Reporting.Drawing.Unit.Inch(2.8451974391937256D));
            ToolTip.MimeType = "image/jpeg";
            ToolTip.Name = "ToolTip";
            ToolTip.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3499999940395355D), Telerik.Reporting.Drawing.Unit.Inch(0.3499999940395355D));
            ToolTip.ToolTip.Text = "Daily % of spending visitors";
            ToolTip.Value = resources.GetObject("ToolTip.Value");
            // 
            // dailyTrend
            // 
            dailyTrend.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10003936290740967D), Telerik.Reporting.Drawing.Unit.Inch(2.8952760696411133D));
            dailyTrend.Name = "dailyTrend";
            dailyTrend.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8845657706260681D), Telerik.Reporting.Drawing.Unit.Inch(0.2000001221895218D));
            dailyTrend.Style.Color = System.Drawing.Color.FromArgb(239, 124, 174);
            dailyTrend.Style.Font.Name = "Arial Unicode MS";
            dailyTrend.Value = "";
            // 
            // errorBox
            // 
            errorBox.CanGrow = false;
            errorBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D), Telerik.Reporting.Drawing.Unit.Inch(0.4399999976158142D));
            errorBox.Multiline = false;
            errorBox.Name = "errorBox";
            errorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7374017834663391D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            errorBox.Style.Color = System.Drawing.Color.Transparent;
            errorBox.Style.Font.Name = "Arial Unicode MS";
            errorBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            errorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            errorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            errorBox.Style.Visible = true;
            // 
            // errorMessage
            // 
            errorMessage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.050039079040288925D), Telerik.Reporting.Drawing.Unit.Inch(0.44007885456085205D));
            errorMessage.Name = "errorMessage";
            errorMessage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.389999866485596D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            errorMessage.Style.Color = System.Drawing.Color.Brown;
            errorMessage.Style.Font.Name = "Arial Unicode MS";
            errorMessage.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            errorMessage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            errorMessage.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            errorMessage.Style.Visible = true;
            // 
            // htmlTextBoxFooterWatermark
            // 
            htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.10003948211669922D), Telerik.Reporting.Drawing.Unit.Inch(0.5955740809440613D));
            htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8702423572540283D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            htmlTextBoxFooterWatermark.Style.Visible = true;
            htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px; font-family: consolas\">Generated by Fensatix Analytics Manager V8</span></span>";
            // 
            // htmlTextBoxPageNumber
            // 
            htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.540187358856201D), Telerik.Reporting.Drawing.Unit.Inch(0.6169281005859375D));
            htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            htmlTextBoxPageNumber.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            htmlTextBoxPageNumber.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            htmlTextBoxPageNumber.Style.Visible = true;
            htmlTextBoxPageNumber.Value = "{PageNumber}/{PageCount}";
            // 
            // htmlTextBoxReportCode
            // 
            htmlTextBoxReportCode.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.54014778137207D), Telerik.Reporting.Drawing.Unit.Inch(0.4002316892147064D));
            htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            htmlTextBoxReportCode.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            htmlTextBoxReportCode.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            htmlTextBoxReportCode.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            htmlTextBoxReportCode.Style.Visible = true;
            htmlTextBoxReportCode.Value = "RE-SCD01";
            // 
            // pageFooterSection1
            // 
            pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.2669973373413086D);
            pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            htmlTextBoxPageNumber,
            htmlTextBoxReportCode,
            htmlTextBoxFooterWatermark});
            pageFooterSection1.Name = "pageFooterSection1";
            // 
            // SiteSalesConversionDaily
            // 
            Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            detail,
            pageFooterSection1});
            Name = "Report2";
            PageSettings.ContinuousPaper = false;
            PageSettings.Landscape = false;
            PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(15D));
            PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "Date";
            reportParameter2.Name = "CompanyCode";
            reportParameter3.Name = "CompanyName";
            reportParameter4.Name = "BranchID";
            reportParameter5.Name = "Language";
            reportParameter6.Name = "Stores";
            reportParameter7.Name = "dateFormat";
            reportParameter8.Name = "userRole";
            ReportParameters.Add(reportParameter1);
            ReportParameters.Add(reportParameter2);
            ReportParameters.Add(reportParameter3);
            ReportParameters.Add(reportParameter4);
            ReportParameters.Add(reportParameter5);
            ReportParameters.Add(reportParameter6);
            ReportParameters.Add(reportParameter7);
            ReportParameters.Add(reportParameter8);
            Style.Font.Name = "Calibri Light";
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            Width = Telerik.Reporting.Drawing.Unit.Inch(6.519999980926514D);
            NeedDataSource += new System.EventHandler(SiteSalesConversionDaily_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
