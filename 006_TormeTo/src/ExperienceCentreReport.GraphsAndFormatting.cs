/*
 * Configures Telerik graphs for the experience centre report and supplies small formatting helpers
 * for its items. The two private plot methods only retitle and relabel axes and series that
 * already exist as report fields, and set name, font and data source on the graph passed in. The
 * visitor-rate method instead builds category and series groups, axes, a Cartesian coordinate
 * system and three bar series in code on the graph it is given. The static helpers load arrow and
 * map-pointer images through the current HTTP context and turn doubles into percentage or
 * k/M-scaled strings.
 */
using System.Drawing;
using System;
using System.Collections.Generic;
using TormeTo.ViewModel;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using TormeTo.Helper;

namespace TormeTo
{
    public partial class ExperienceCentreReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Writes to the report's own axis and series fields rather than to objects taken from
        /// reportGraph, so a later call overwrites titles and legends set by an earlier one. Only
        /// the first Y axis gets the label format.
        /// </summary>
        private Telerik.Reporting.Graph PlotLineLineGraph_Private(string graphName, Telerik.Reporting.Graph reportGraph, IEnumerable<BranchSummaryDailyReportViewModel> graphDataSource, string categoryGraphGroup, string xAxisName, string yAxisGroup, string yAxisName, string yAxisGroup2, string yAxisName2, string font, string format)
        {
            reportGraph.Name = graphName;
            reportGraph.Style.Font.Size = new Unit(10);
            reportGraph.Style.Font.Bold = false;
            reportGraph.Style.Font.Name = font;
            reportGraph.DataSource = graphDataSource;

            this.categoryGroup_X_Axis_1.Title = xAxisName;

            this.numericalScale_Y_Axis_1.Title = yAxisName;
            this.numericalScale_Y_Axis_1.LabelFormat = format;
            this.numericalScale_Y_Axis_2.Title = yAxisName2;                     

            this.lineSeries1.LegendItem.Value = yAxisName;

            // The Telerik expression is built as "=Format('<localized week text> {0} ({1}) {2}',
            // Fields.Week, Fields.WeekString, Fields.CampaignName)", so the tooltip is evaluated
            // for each data point.
            this.lineSeries1.ToolTip.Text = $"={"Format('" + Helper.ExperienceCentreReport.ExperienceCentreReport_Week}" + " {0} ({1}) {2}', Fields.Week, Fields.WeekString, Fields.CampaignName)";
            this.lineSeries2.LegendItem.Value = yAxisName2;

            return reportGraph;
        }

        /// <summary>
        /// Like the line-graph variant, this relabels report fields: X/Y axis 4 and the legends of
        /// the three bar series. The week tooltip goes on lineSeries4.
        /// </summary>
        private Telerik.Reporting.Graph PlotStackedBarGraph_Private(string graphName, Telerik.Reporting.Graph reportGraph, IEnumerable<BranchSummaryDailyReportViewModel> graphDataSource, string categoryGraphGroup, string xAxisName, string yAxisGroup, string yAxisGroup2, string yAxisGroup3, string yAxisName, string yValueName, string yValueName2, string yValueName3, string font, string format)
        {
            reportGraph.Name = graphName;
            reportGraph.Style.Font.Size = new Unit(10);
            reportGraph.Style.Font.Bold = false;
            reportGraph.Style.Font.Name = font;
            reportGraph.DataSource = graphDataSource;

            this.categoryGroup_X_Axis_4.Title = xAxisName;

            this.numericalScale_Y_Axis_4.Title = yAxisName;
            this.numericalScale_Y_Axis_4.LabelFormat = format;

            this.barSeries1.LegendItem.Value = yValueName;
            this.barSeries2.LegendItem.Value = yValueName2;
            this.barSeries3.LegendItem.Value = yValueName3;

            this.lineSeries4.ToolTip.Text = $"={"Format('" + Helper.ExperienceCentreReport.ExperienceCentreReport_Week}" + " {0} ({1}) {2}', Fields.Week, Fields.WeekString, Fields.CampaignName)";
            return reportGraph;
        }

        /// <summary>
        /// Every call appends a new category group, series group, coordinate system and three
        /// series to reportGraph, so calling it twice on the same graph duplicates them.
        /// </summary>
        public Telerik.Reporting.Graph PlotVisitorRateStackedBarGraph(string graphName, Telerik.Reporting.Graph reportGraph, IEnumerable<AreaDailyViewModel> graphDataSource, string categoryGraphGroup, string xAxisName, string yAxisGroup, string yAxisGroup2, string yAxisGroup3, string yAxisName, string yValueName, string yValueName2, string yValueName3, string font, string format)
        {
            reportGraph.Name = graphName;
            reportGraph.Style.Font.Size = new Unit(10);
            reportGraph.Style.Font.Bold = false;
            reportGraph.Style.Font.Name = font;
            reportGraph.DataSource = graphDataSource;

            GraphGroup categoryGraphGroupName = new GraphGroup()
            {
                Name = "categoryGroup"
            };
            // All three series share this grouping on the categoryGraphGroup expression, so their
            // bars line up on the same categories.
            categoryGraphGroupName.Groupings.Add(new Grouping(categoryGraphGroup));
            reportGraph.CategoryGroups.Add(categoryGraphGroupName);

            // The series group has no groupings, so each series draws one bar for each category.
            GraphGroup seriesGroupName = new GraphGroup() { Name = "seriesGroup" };
            reportGraph.SeriesGroups.Add(seriesGroupName);

            // Create X axis
            GraphAxis xAxis = new GraphAxis()
            {
                Name = "X Axis",
                Scale = new Telerik.Reporting.CategoryScale(),
                Title = xAxisName,
                Style = { Font = { Size = new Unit(9) } },
                TitlePlacement = GraphAxisTitlePlacement.Center,
                MajorGridLineStyle = { Visible = false },
                MinorGridLineStyle = { Visible = false }
            };
            // The axis line is drawn white and tick marks are hidden, leaving only the labels and
            // the title.
            xAxis.Style.LineColor = System.Drawing.Color.White;
            xAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;


            // Create Y axis
            GraphAxis yAxis = new GraphAxis()
            {
                Name = "Y Axis",
                Scale = new Telerik.Reporting.NumericalScale(),
                Title = yAxisName,
                Style = { Font = { Size = new Unit(9) } }
            };
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = System.Drawing.Color.White;
            yAxis.LabelFormat = format;

            // Add coordinate system to the plot area
            CartesianCoordinateSystem cartesianCoordinateSystem = new CartesianCoordinateSystem()
            {
                Name = "cartesianCoordinateSystem",
                XAxis = xAxis,
                YAxis = yAxis,
            };
            // Crossing at the minimum keeps the X axis at the bottom of the Y range, even when
            // values are negative.
            cartesianCoordinateSystem.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Min;
            reportGraph.CoordinateSystems.Add(cartesianCoordinateSystem);
            // An angle of 0 keeps category labels horizontal.
            cartesianCoordinateSystem.XAxis.LabelAngle = 0;

            // Add Series 1
            BarSeries barSeries1 = new BarSeries()
            {
                CategoryGroup = categoryGraphGroupName,
                CoordinateSystem = cartesianCoordinateSystem,
                LegendItem = { Value = yValueName },
                SeriesGroup = seriesGroupName,
                Y = yAxisGroup,
                ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(System.Drawing.Color.DarkGreen),
                ArrangeMode = Telerik.Reporting.GraphSeriesArrangeMode.Stacked
            };
            reportGraph.Series.Add(barSeries1);

            // Add Series 2
            BarSeries barSeries2 = new BarSeries()
            {
                CategoryGroup = categoryGraphGroupName,
                CoordinateSystem = cartesianCoordinateSystem,
                LegendItem = { Value = yValueName2 },
                SeriesGroup = seriesGroupName,
                Y = yAxisGroup2,
                ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(System.Drawing.Color.DarkBlue),
                ArrangeMode = Telerik.Reporting.GraphSeriesArrangeMode.Stacked
            };

            reportGraph.Series.Add(barSeries2);

            // Add Series 3

            BarSeries barSeries3 = new BarSeries()
            {
                CategoryGroup = categoryGraphGroupName,
                CoordinateSystem = cartesianCoordinateSystem,
                LegendItem = { Value = yValueName3, Style = { Visible = false } },
                SeriesGroup = seriesGroupName,
                Y = yAxisGroup3,               
                ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(System.Drawing.Color.FromArgb(0, System.Drawing.Color.Black)),
                ArrangeMode = Telerik.Reporting.GraphSeriesArrangeMode.Clustered,
                ToolTip = { Text = Utility.Telerik_FormatExpression2Values(yAxisGroup3, yAxisGroup, yValueName3 + ": {0:## ##0.##}%", yValueName + ": {1:## ##0.##}%") }
            };

            reportGraph.Series.Add(barSeries3);


            // Puts the legend at the top left in 8-point text, smaller than the 9-point axis text.
            reportGraph.Legend.Position = Telerik.Reporting.GraphItemPosition.TopLeft;
            reportGraph.Legend.Style.Font.Size = new Unit(8);


            return reportGraph;

        }
        /// <summary>
        /// The sign picks the image: above 0 gives the green arrow and below 0 gives the red one.
        /// Zero falls to the white arrow, and so does NaN, because both comparisons are false for
        /// it. This needs an active request, since HttpContext.Current is dereferenced.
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
                return Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/WhiteArrow.jpg"));

        }

        /// <summary>
        /// Codes under 10 get a zero pad and an underscore prefix, so 7 gives "map_pointer-07.png".
        /// Codes of 10 and above use a hyphenated prefix, so 12 gives "map-pointer-12.png".
        /// </summary>
        public static Image GetMarkerPointerImage(int markerColorCode)
        {
            if (markerColorCode < 10)
            {
                return Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/map_pointer/map_pointer-0" + markerColorCode.ToString() + ".png"));
            }
            else
                return Image.FromFile(System.Web.HttpContext.Current.Server.MapPath("~/Content/Images/map_pointer/map-pointer-" + markerColorCode.ToString() + ".png"));

        }

        /// <summary>
        /// Drops the sign and does not round: -12.5 gives "12.5%". The decimal separator follows
        /// the current culture.
        /// </summary>
        public static string FormatPercentage(double doubleToCheck)
        {
            return Math.Abs(doubleToCheck).ToString() + "%";
        }

        public static string FormatDenominator_Private(double value)
        {
            // Only values of 30,000,000 or more switch to millions. Values from 3,000 up switch to
            // thousands. Anything smaller, including every negative value, stays unscaled.
            int denominator = 1;
            if (value >= 30000000 && value >= 1000000)
                denominator = 1000000;
            else if (value >= 3000)
                denominator = 1000;
            else denominator = 1;

            string pattern = "{0:#,##0.##}";

            // In these patterns "M" and "k" are literal suffixes, not format specifiers.
            if (denominator == 1000000)
                pattern = "{0:##,##0.##M}";
            else if (denominator == 1000)
                pattern = "{0:##,##0.##k}";
            else
                pattern = "{0:##,##0.##}";

            // Divides and rounds to two decimals before formatting. For example, 45,678,900
            // becomes 45.68, shown as "45.68M". Because the millions threshold is 30,000,000,
            // 2,500,000 becomes 2500, shown as "2,500k".
            return string.Format(pattern, Math.Round(value / denominator, 2));
        }
    }
}
