/*
 * Builds the counter daily report at render time. The designer wires CounterDailyReport_GetData to
 * NeedDataSource. That handler reads the runtime parameters, parses the chosen day, and loads that
 * day's hourly camera values for a whole company or a single branch. It then projects them into
 * rows the crosstab groups into hour columns and camera/serial rows. When nothing is found, the
 * content is hidden and a localized error message is shown instead. GetDiffImage and the two
 * PlotBarLineGraph methods are standalone helpers: one picks an arrow image by sign, and the
 * others configure a bar series on a Graph supplied by the caller.
 */
using TormeTo.Helper;
using TormeTo.Services.SingularService;
using System;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace TormeTo
{
    public partial class CounterDailyReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// InitializeComponent builds every item and registers the NeedDataSource handler, so
        /// nothing is bound without it.
        /// </summary>
        public CounterDailyReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }
        /// <summary>
        /// Called by Telerik when the report needs data. It sets text, visibility and widths on
        /// this definition's items and assigns the crosstab's DataSource; nothing is returned.
        /// </summary>
        private void CounterDailyReport_GetData(object sender, EventArgs e)
        {
            string defaultfont = Utility.Telerik_GetDefaultFontName();
            var __FFCompositeService = MvcApplication.container.GetInstance<TormeTo.Services.CompositeService.FFCompositeService>();
            var _FFCameraHourlyValueService = MvcApplication.container.GetInstance<FFCameraHourlyValueService>();
            __FFCompositeService.checkIfArialUnicodeInstalled();
            // The sender is the processing-side report, and its Parameters hold the resolved
            // runtime values.
            Telerik.Reporting.Processing.Report processor = (Telerik.Reporting.Processing.Report)sender;
            try
            {
                // A null parameter value makes ToString throw here; the catch below swallows it,
                // so the report renders without data.
                string selectedTelerikDate = processor.Parameters["Date"].Value.ToString();
                string dateFormat = processor.Parameters["dateFormat"].Value.ToString();
                int dateFormatChoice = 1;
                string languageselect = processor.Parameters["Language"].Value.ToString();
                // The Language parameter drives both date parsing and the weekday name. An unknown
                // culture name throws and ends up in the catch.
                var cul = new System.Globalization.CultureInfo(languageselect);
                DateTime selectedDate = new DateTime();
                // Only the exact value "dateFirst" selects day/month/year; every other value,
                // including an empty one, parses as month/day/year. In each pair, the quoted '/'
                // pattern requires a literal slash, while the bare '/' pattern uses the culture's
                // date separator. Input matching neither pattern throws a FormatException, which
                // is caught below.
                if (dateFormat == "dateFirst")
                {
                    selectedDate = DateTime.ParseExact(selectedTelerikDate, new[] { "dd'/'MM'/'yyyy", "dd/MM/yyyy" }, cul, System.Globalization.DateTimeStyles.None);	// do back end format check of input date string
                }
                else {																		// if it's not first date then it's second date (mm/dd/yyyy) then do this.
                    selectedDate = DateTime.ParseExact(selectedTelerikDate, new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, cul, System.Globalization.DateTimeStyles.None); // do back end format check of input date string
                    dateFormatChoice = 2;
                }
                DayOfWeek day = selectedDate.DayOfWeek;
                // The weekday name comes in the report language and is shown in the dayDate
                // header.
                var dayString = cul.DateTimeFormat.GetDayName(day);
                string companyCode = processor.Parameters["CompanyCode"].Value.ToString();
                string companyName = processor.Parameters["CompanyName"].Value.ToString();

                // A BranchID of 0 becomes the sentinel -1, meaning every branch of the company.
                // Convert.ToInt64(null) also yields 0, so a missing branch falls back to the whole
                // company.
                long storeId = Convert.ToInt64(processor.Parameters["BranchID"].Value) == 0 ? -1 : Convert.ToInt64(processor.Parameters["BranchID"].Value);
                string storesName = storeId == -1 ? "All Counters" : processor.Parameters["Stores"].Value.ToString();
                // The query covers the half-open range from selectedDate up to, but not including,
                // tomorrow. The parsed date has a midnight time, so this is exactly one calendar
                // day; a reading stamped at the next midnight belongs to the following day.
                DateTime tomorrow = selectedDate.AddDays(1);
                // The company-wide case filters on Camera.CompanyCode and the branch case on
                // Camera.BranchId. ToList runs the query once, here.
                var allData = storeId == -1 ? _FFCameraHourlyValueService.GetMany(w => w.Camera.CompanyCode == companyCode && w.ValueDateTime >= selectedDate && w.ValueDateTime < tomorrow).ToList() : _FFCameraHourlyValueService.GetMany(w => w.Camera.BranchId == storeId && w.ValueDateTime >= selectedDate && w.ValueDateTime < tomorrow).ToList();
                // An empty result switches the report into its error layout instead of binding the
                // crosstab.
                if (allData.Count() == 0 || allData == null)
                {
                    // The designer makes errorBox transparent, so this code is present in the
                    // output but not visible. The readable text goes into errorMessage.
                    errorBox.Value = "ERR105";
                    CounterHourlyCrossTab.Visible = false;
                    shoppingMallOverviewSection.Visible = false;
                    sectionLine.Visible = false;
                    pageFooterSection1.Visible = false;
                    errorMessage.Value = LanguageOthers.Others_ReportIsNotAvailable;
                }
                else
                {
                    // On the data path both error items are hidden, so only the title, date and
                    // crosstab show.
                    errorMessage.Visible = false;
                    errorBox.Visible = false;
                    // The title reads company, then store, then the localized "daily report"
                    // label, all upper-cased with a trailing space. The store part is dropped only
                    // when the Stores parameter is an empty string, because the all-branches case
                    // always sets "All Counters".
                    this.reportTitle.Value = storesName == "" ? companyName.ToUpper() + " " + TormeTo.Helper.CounterDailyReportViewer.CounterDailyReportViewer_DailyReport.ToUpper() + " " : companyName.ToUpper() + " " + storesName.ToUpper() + " " + TormeTo.Helper.CounterDailyReportViewer.CounterDailyReportViewer_DailyReport.ToUpper() + " ";
                    // The date is shown exactly as it was entered, not reformatted for the
                    // culture.
                    this.dayDate.Value = dayString + " " + selectedTelerikDate;
                    // Localized captions replace the English defaults set in the designer for the
                    // crosstab headers and the tooltip text.
                    this.textBox6.Value = CounterDailyReportViewer.CounterDailyReportViewer_CameraName;
                    this.textBox1.Value = CounterDailyReportViewer.CounterDailyReportViewer_CompanySerial;
                    this.textBox7.Value = CounterDailyReportViewer.CounterDailyReportViewer_Total;
                    tooltipCounterDailyReport_txt.Value = CounterDailyReportViewer.CounterDailyReportViewer_Tooltip_MallCounterDailyReport;
                    // Each row's hour label is the unpadded hour plus ":00"; for example, hour 9
                    // gives "9:00" and hour 14 gives "14:00". The crosstab's column group groups
                    // on this string. The Select is deferred, so the projection runs again every
                    // time the sequence is enumerated: once for the count below and again when the
                    // crosstab reads it.
                    var _datasource = __FFCompositeService.FilterCameraHourlyOperatingHours(allData, selectedDate, storeId, companyCode).Select(s => new TormeTo.ViewModel.FFCameraCountingValueHourViewModel
                    {
                        CameraName = s.Camera.CameraName,
                        CompanySerial = s.Camera.CompanySerial,
                        ValueDateTimeString = s.ValueDateTime.Hour.ToString() + ":00",
                        ValueIn = s.ValueIn
                    });

                    // This counts the distinct hour columns. Above 13 columns, each cell is
                    // narrowed to 0.8 cm instead of 0.9 cm; for example, 14 hours take 11.2 cm
                    // rather than 12.6 cm. Both textBox2 (body) and textBox3 (header) get the same
                    // width so the columns stay aligned.
                    var count = _datasource.GroupBy(g => g.ValueDateTimeString).Count();
                    if (count > 13) {
                        this.textBox2.Width = Telerik.Reporting.Drawing.Unit.Cm(0.8);
                        this.textBox3.Width = Telerik.Reporting.Drawing.Unit.Cm(0.8);
                    } else {
                        this.textBox2.Width = Telerik.Reporting.Drawing.Unit.Cm(0.9);
                        this.textBox3.Width = Telerik.Reporting.Drawing.Unit.Cm(0.9);
                    }

                    ((Telerik.Reporting.DataItem)(this.CounterHourlyCrossTab)).DataSource = _datasource;
                }
            }
            catch (Exception ex)
            {
                // The error is logged with the report type name, the user and the sender, and is
                // not rethrown. The report therefore renders with whatever items had been set
                // before the failure.
                ex.WriteExceptionLog(new object[] { "TelerikReport-" + GetType().Name, MyHelper.UserName, sender });
            }
        }


        /// <summary>
        /// A positive value gives the green arrow and a negative one the red arrow. Zero and NaN
        /// get the white arrow, because both comparisons are false for NaN. The path is resolved
        /// through HttpContext.Current, so this only works during a web request. The returned Image
        /// is owned by the caller.
        /// </summary>
        public static System.Drawing.Image GetDiffImage(double salesConversion)
        {
            if (salesConversion > 0)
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
        /// Configures the passed Graph in place and returns the same instance. categoryGraphGroup
        /// is the grouping expression for the categories. yAxisGroup is the value expression for
        /// the bars and also their tooltip text. The series group has no groupings, so there is a
        /// single bar series. Each call adds new groups, a coordinate system and a series, so
        /// calling it twice on one Graph duplicates them.
        /// </summary>
        public Telerik.Reporting.Graph PlotBarLineGraphHourly(string graphName, Telerik.Reporting.Graph reportGraphName, System.Collections.Generic.List<TormeTo.ViewModel.BranchSummaryHourlyReportViewModel> graphDataSource, string categoryGraphGroup, string xAxisName, string yAxisGroup, string font)
        {

            reportGraphName.Name = graphName;
            reportGraphName.Style.Font.Size = new Unit(11);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;
            reportGraphName.DataSource = graphDataSource;

            Telerik.Reporting.GraphGroup categoryGroup = new Telerik.Reporting.GraphGroup();
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Telerik.Reporting.Grouping(categoryGraphGroup));
            reportGraphName.CategoryGroups.Add(categoryGroup);

            reportGraphName.Style.Font.Size = new Unit(11);

            GraphGroup seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";

            reportGraphName.SeriesGroups.Add(seriesGroup);

            GraphAxis xAxis = new Telerik.Reporting.GraphAxis();
            xAxis.Name = "X Axis";
            xAxis.Scale = new Telerik.Reporting.CategoryScale();
            xAxis.Title = xAxisName;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;
            xAxis.Style.LineColor = System.Drawing.Color.White;
            xAxis.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            xAxis.Style.Font.Size = new Unit(11);
            xAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitlePlacement = Telerik.Reporting.GraphAxisTitlePlacement.Default;

            GraphAxis xAxis2 = new Telerik.Reporting.GraphAxis();
            xAxis2.Name = "X Axis 2";
            xAxis2.Scale = new Telerik.Reporting.CategoryScale();

            xAxis2.Style.Visible = false;
            xAxis2.MajorGridLineStyle.Visible = false;
            xAxis2.MinorGridLineStyle.Visible = false;

            GraphAxis yAxis = new Telerik.Reporting.GraphAxis();
            yAxis.Name = "Y Axis";
            yAxis.Scale = new Telerik.Reporting.NumericalScale();
            // The y-axis title and the legend text both use the localized visitor-count label, not
            // a parameter.
            yAxis.Title = TormeTo.Helper.CounterDailyReportViewer.CounterDailyReportViewer_NoofVisitor;
            yAxis.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = System.Drawing.Color.White;
            yAxis.Style.Font.Size = new Unit(11);
            yAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            yAxis.Style.Font.Name = font;

            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem.Name = "cartesianCoordinateSystem5";
            coordinateSystem.XAxis = xAxis;
            coordinateSystem.YAxis = yAxis;

            // This is set after the axes are attached, through the coordinate system's own XAxis
            // reference, which is the same object as xAxis.
            coordinateSystem.XAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Maximum;


            reportGraphName.CoordinateSystems.Add(coordinateSystem);

            //below the horizontal axis label, how many degree angle to rotate.
            coordinateSystem.XAxis.LabelAngle = 0;


            Telerik.Reporting.BarSeries series = new Telerik.Reporting.BarSeries();
            series.CategoryGroup = categoryGroup;
            series.CoordinateSystem = coordinateSystem;
            series.LegendItem.Value = TormeTo.Helper.CounterDailyReportViewer.CounterDailyReportViewer_NoofVisitor;
            series.SeriesGroup = seriesGroup;
            series.Y = yAxisGroup;
            reportGraphName.Series.Add(series);
            reportGraphName.Legend.Position = GraphItemPosition.Default;
            series.ColorPalette = new ColorPalette("0x88,0xd9,0xc9");
            series.ToolTip.Text = yAxisGroup;

            return reportGraphName;
        }

        /// <summary>
        /// Same construction as PlotBarLineGraphHourly, except that it takes daily view models and
        /// rotates the x-axis labels to 315 degrees. Repeat calls on one Graph likewise add
        /// duplicate groups, coordinate systems and series.
        /// </summary>
        public Telerik.Reporting.Graph PlotBarLineGraphDaily(string graphName, Telerik.Reporting.Graph reportGraphName, System.Collections.Generic.List<TormeTo.ViewModel.BranchSummaryDailyReportViewModel> graphDataSource, string categoryGraphGroup, string xAxisName, string yAxisGroup, string font)
        {
            reportGraphName.Name = graphName;
            reportGraphName.Style.Font.Size = new Unit(11);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;
            reportGraphName.DataSource = graphDataSource;

            Telerik.Reporting.GraphGroup categoryGroup = new Telerik.Reporting.GraphGroup();
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Telerik.Reporting.Grouping(categoryGraphGroup));
            reportGraphName.CategoryGroups.Add(categoryGroup);

            reportGraphName.Style.Font.Size = new Unit(11);

            GraphGroup seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";

            reportGraphName.SeriesGroups.Add(seriesGroup);

            GraphAxis xAxis = new Telerik.Reporting.GraphAxis();
            xAxis.Name = "X Axis";
            xAxis.Scale = new Telerik.Reporting.CategoryScale();
            xAxis.Title = xAxisName;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;

            xAxis.Style.LineColor = System.Drawing.Color.White;

            xAxis.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            xAxis.Style.Font.Size = new Unit(11);
            xAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitlePlacement = Telerik.Reporting.GraphAxisTitlePlacement.Default;

            GraphAxis xAxis2 = new Telerik.Reporting.GraphAxis();
            xAxis2.Name = "X Axis 2";
            xAxis2.Scale = new Telerik.Reporting.CategoryScale();
            xAxis2.Style.Visible = false;

            xAxis2.MajorGridLineStyle.Visible = false;
            xAxis2.MinorGridLineStyle.Visible = false;

            GraphAxis yAxis = new Telerik.Reporting.GraphAxis();
            yAxis.Name = "Y Axis";
            yAxis.Scale = new Telerik.Reporting.NumericalScale();
            yAxis.Title = TormeTo.Helper.CounterDailyReportViewer.CounterDailyReportViewer_NoofVisitor;
            yAxis.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = System.Drawing.Color.White;
            yAxis.Style.Font.Size = new Unit(11);
            yAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            yAxis.Style.Font.Name = font;

            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem.Name = "cartesianCoordinateSystem5";
            coordinateSystem.XAxis = xAxis;
            coordinateSystem.YAxis = yAxis;
            coordinateSystem.XAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Maximum;

            reportGraphName.CoordinateSystems.Add(coordinateSystem);

            //below the horizontal axis label, how many degree angle to rotate
            coordinateSystem.XAxis.LabelAngle = 315;

            Telerik.Reporting.BarSeries series = new Telerik.Reporting.BarSeries();
            series.CategoryGroup = categoryGroup;
            series.CoordinateSystem = coordinateSystem;
            series.LegendItem.Value = TormeTo.Helper.CounterDailyReportViewer.CounterDailyReportViewer_NoofVisitor;
            series.SeriesGroup = seriesGroup;
            series.Y = yAxisGroup;
            reportGraphName.Series.Add(series);
            reportGraphName.Legend.Position = GraphItemPosition.Default;
            series.ColorPalette = new ColorPalette("0x88,0xd9,0xc9");
            series.ToolTip.Text = yAxisGroup;

            return reportGraphName;
        }

    }
}
