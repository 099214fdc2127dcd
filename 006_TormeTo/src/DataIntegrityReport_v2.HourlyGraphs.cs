/*
 * Builds Telerik Reporting graphs of hourly data for this report, using one fixed recipe in all
 * three methods. Each method sets the graph font, binds the given list as its data source, and
 * groups categories by the category expression. It builds a date-time X axis labelled every four
 * hours and a numeric Y axis, joins them in a cartesian coordinate system, and adds series that
 * read their Y values from named fields. The first method fills in a Graph the caller passes and
 * does not place it on the page. The other two create, size and position a new Graph and add it to
 * the detail section themselves, drawing two in/out lines or one step area of online status.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using TormeTo.Helper;
using TormeTo.ViewModel;
using System.Web;
using System.Web.UI;

namespace TormeTo
{
    public partial class DataIntegrityReport_v2 : Telerik.Reporting.Report
    {
        /// <summary>
        /// Configures and returns the same Graph instance it receives, so sizing, placing and
        /// adding it to a report section stay with the caller. The category expression serves
        /// twice: as the category grouping and as each series' X value. Every collection here is
        /// only appended to, so calling this twice on one Graph adds a second category group,
        /// coordinate system and pair of series rather than replacing the first.
        /// </summary>
        public Graph PlotHourlyLineGraphs(string graphName, Graph reportGraphName, List<BranchSummaryHourlyReportViewModel> dataList, string categoryGraphGroup, string yAxisGroup, string yAxisGroup2, string font, string format)
        {
            reportGraphName.Name = graphName;
            reportGraphName.Style.Font.Size = new Unit(10);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;

            // Set the data source
            reportGraphName.DataSource = dataList;

            // Create the category group
            var categoryGroup = new GraphGroup();
            categoryGroup.Name = "categoryGroup";
            // Rows whose category expression gives the same value fall into one category, so one X
            // position is shared by all rows with the same timestamp.
            categoryGroup.Groupings.Add(new Grouping(categoryGraphGroup));

            // Add the group to the graph
            reportGraphName.CategoryGroups.Add(categoryGroup);

            // Create the series group
            var seriesGroup = new GraphGroup();
            // The series group gets no grouping, so rows are not split into extra series; each
            // LineSeries added below draws exactly one line.
            seriesGroup.Name = "seriesGroup";

            reportGraphName.SeriesGroups.Add(seriesGroup);

            var xAxis = new GraphAxis();
            xAxis.Name = "X Axis";
            // A LabelUnit of hours with a step of 4 puts a label every fourth hour. Over one day
            // that gives 00:00, 04:00, 08:00, 12:00, 16:00 and 20:00, six labels in all. This
            // scale needs the category expression to yield date-time values.
            xAxis.Scale = new DateTimeScale()
            {
                LabelUnit = DateTimeScaleUnits.Hours,
                LabelStep = 4
            };
            xAxis.Title = DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            xAxis.Style.Font.Size = new Unit(9);
            xAxis.Style.Font.Style = FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitleStyle.Font.Name = font;
            xAxis.TitlePlacement = GraphAxisTitlePlacement.AxisCenter;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;
            // With the axis line drawn in white and both tick kinds and grid lines switched off,
            // the X axis shows only its labels and title.
            xAxis.Style.LineColor = Color.White;
            xAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            // The text after the colon is the whole custom format, including its leading space, so
            // 14:00 on 5 March renders as " 05/03 14:00" with a space in front.
            xAxis.LabelFormat = "{0: dd/MM HH:mm}";
            
            var yAxis = new GraphAxis();
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();
            yAxis.Title = DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            yAxis.Style.Font.Name = font;
            yAxis.TitleStyle.Font.Name = font;
            yAxis.Style.Font.Style = FontStyle.Regular;
            yAxis.Style.Font.Size = new Unit(10);

            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;
            // The numeric label format comes from the caller, so the same graph can show counts,
            // decimals or percentages depending on what is passed.
            yAxis.LabelFormat = format;

            var yAxis2 = new GraphAxis();
            yAxis2.Name = "Y Axis 2";
            yAxis2.Scale = new NumericalScale();
            yAxis2.Title = DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            yAxis2.Style.Font.Name = font;
            yAxis2.TitleStyle.Font.Name = font;
            yAxis2.Style.Font.Style = FontStyle.Regular;
            yAxis2.Style.Font.Size = new Unit(10);
            yAxis2.MajorGridLineStyle.Visible = false;
            yAxis2.MinorGridLineStyle.Visible = false;
            yAxis2.Style.LineColor = Color.White;

            yAxis2.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis2.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            // Create the coordinate system
            var cartesianCoordinateSystem = new CartesianCoordinateSystem();
            cartesianCoordinateSystem.Name = "cartesianCoordinateSystem5";
            cartesianCoordinateSystem.XAxis = xAxis;
            cartesianCoordinateSystem.YAxis = yAxis;
            cartesianCoordinateSystem.XAxis.Style.Font.Name = font;
            cartesianCoordinateSystem.YAxis.Style.Font.Name = font;
            // Setting the cross position to the low value makes the Y axis meet the X axis at its
            // earliest time, which puts it at the left edge of the plot.
            cartesianCoordinateSystem.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.LowValue;
            // Add the coordinate system to the graph
            reportGraphName.CoordinateSystems.Add(cartesianCoordinateSystem);

            // A 270 degree angle turns each X label to read vertically, so labels in the "dd/MM
            // HH:mm" format take up height rather than width along the axis.
            cartesianCoordinateSystem.XAxis.LabelAngle = 270;
            // Add the series - they read from the coordinate system and the graph itself
            var lineSeries1 = new LineSeries();
            // Both series share one category group, series group and coordinate system, so their
            // points line up on the same time positions and the same Y scale.
            lineSeries1.CategoryGroup = categoryGroup;
            lineSeries1.CoordinateSystem = cartesianCoordinateSystem;
            lineSeries1.LegendItem.Value = DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorIn;
            lineSeries1.SeriesGroup = seriesGroup;
            lineSeries1.Y = yAxisGroup;
            lineSeries1.X = categoryGraphGroup;
            lineSeries1.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;

            reportGraphName.Series.Add(lineSeries1);
            // A palette with a single colour gives the whole line that RGB colour. The second
            // series uses a different one, so the legend tells the two lines apart.
            lineSeries1.ColorPalette = new ColorPalette(Color.FromArgb(63, 168, 202));
            // The tooltip text is set to the same string used for Y, so what it shows depends on
            // whether the caller passed a field expression or plain text.
            lineSeries1.ToolTip.Text = yAxisGroup;

            var lineSeries2 = new LineSeries();
            lineSeries2.CategoryGroup = categoryGroup;
            lineSeries2.CoordinateSystem = cartesianCoordinateSystem;
            lineSeries2.LegendItem.Value = DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorOut;
            lineSeries2.SeriesGroup = seriesGroup;
            lineSeries2.Y = yAxisGroup2;
            lineSeries2.X = categoryGraphGroup;
            lineSeries2.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;
            // Legend position is a graph-wide setting, so placing this line between the two series
            // has no effect on either; both legend entries appear at the top.
            reportGraphName.Legend.Position = GraphItemPosition.Top;
            reportGraphName.Series.Add(lineSeries2);
            lineSeries2.ColorPalette = new ColorPalette(Color.FromArgb(253, 131, 115));
            lineSeries2.ToolTip.Text = yAxisGroup2;

            return reportGraphName;
        }

        /// <summary>
        /// PlotHourlyLineGraphs2 is use for In vs Out
        /// </summary>
        /// <param name="yPosition"> Vertical position in inches </param>
        public Graph PlotHourlyLineGraphs2(string graphName, List<SummaryHourlyVM> dataList, string categoryGraphGroup, string yAxisGroup, string yAxisGroup2, string font, string format, double yPosition)
        {

            // Unlike the first method, this one creates its own Graph and places it, so the caller
            // passes only a vertical offset.
            Graph reportGraphName = new Graph();
            reportGraphName.Name = graphName;
            // Each graph is 6.3 by 1.8 inches at 0.1 inch from the left. Offsets of 0, 1.9 and 3.8
            // inches would stack three graphs with a 0.1 inch gap between each.
            reportGraphName.Size = new SizeU(Unit.Inch(6.3), Unit.Inch(1.8));
            reportGraphName.Location = new PointU(Unit.Inch(0.1), Unit.Inch(yPosition));
            // The graph is added to the detail section before it is configured. The section holds
            // a reference to this same object, so every setting made below still shows in the
            // report, and the caller does not need to add it again.
            detail.Items.Add(reportGraphName);

            reportGraphName.Style.Font.Size = new Unit(10);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;

            // Set the data source
            reportGraphName.DataSource = dataList;

            // Create the category group
            var categoryGroup = new GraphGroup();
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(categoryGraphGroup));

            // Add the group to the graph
            reportGraphName.CategoryGroups.Add(categoryGroup);

            // Create the series group
            var seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";

            reportGraphName.SeriesGroups.Add(seriesGroup);

            // The X axis setup matches the first method, four-hour labels and the leading-space
            // date format included, so changes to one usually need copying to the others.
            var xAxis = new GraphAxis();
            xAxis.Name = "X Axis";
            xAxis.Scale = new DateTimeScale()
            {
                LabelUnit = DateTimeScaleUnits.Hours,
                LabelStep = 4
            };
            xAxis.Title = DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            xAxis.Style.Font.Size = new Unit(9);
            xAxis.Style.Font.Style = FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitleStyle.Font.Name = font;
            xAxis.TitlePlacement = GraphAxisTitlePlacement.AxisCenter;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;
            xAxis.Style.LineColor = Color.White;
            xAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xAxis.LabelFormat = "{0: dd/MM HH:mm}";

            var yAxis = new GraphAxis();
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();
            yAxis.Title = DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            yAxis.Style.Font.Name = font;
            yAxis.TitleStyle.Font.Name = font;
            yAxis.Style.Font.Style = FontStyle.Regular;
            yAxis.Style.Font.Size = new Unit(10);

            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;
            yAxis.LabelFormat = format;

            var yAxis2 = new GraphAxis();
            yAxis2.Name = "Y Axis 2";
            yAxis2.Scale = new NumericalScale();
            yAxis2.Title = DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            yAxis2.Style.Font.Name = font;
            yAxis2.TitleStyle.Font.Name = font;
            yAxis2.Style.Font.Style = FontStyle.Regular;
            yAxis2.Style.Font.Size = new Unit(10);
            yAxis2.MajorGridLineStyle.Visible = false;
            yAxis2.MinorGridLineStyle.Visible = false;
            yAxis2.Style.LineColor = Color.White;

            yAxis2.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis2.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            // Create the coordinate system
            var cartesianCoordinateSystem = new CartesianCoordinateSystem();
            // The coordinate system name here is the same fixed string used by the other two
            // methods.
            cartesianCoordinateSystem.Name = "cartesianCoordinateSystem5";
            cartesianCoordinateSystem.XAxis = xAxis;
            cartesianCoordinateSystem.YAxis = yAxis;
            cartesianCoordinateSystem.XAxis.Style.Font.Name = font;
            cartesianCoordinateSystem.YAxis.Style.Font.Name = font;
            cartesianCoordinateSystem.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.LowValue;
            // Add the coordinate system to the graph
            reportGraphName.CoordinateSystems.Add(cartesianCoordinateSystem);

            cartesianCoordinateSystem.XAxis.LabelAngle = 270;
            // Add the series - they read from the coordinate system and the graph itself
            var lineSeries1 = new LineSeries();
            lineSeries1.CategoryGroup = categoryGroup;
            lineSeries1.CoordinateSystem = cartesianCoordinateSystem;
            lineSeries1.LegendItem.Value = DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorIn;
            lineSeries1.SeriesGroup = seriesGroup;
            lineSeries1.Y = yAxisGroup;
            lineSeries1.X = categoryGraphGroup;
            lineSeries1.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;

            reportGraphName.Series.Add(lineSeries1);
            lineSeries1.ColorPalette = new ColorPalette(Color.FromArgb(63, 168, 202));
            lineSeries1.ToolTip.Text = yAxisGroup;

            // The second series differs from the first only in its Y expression, legend text and
            // colour.
            var lineSeries2 = new LineSeries();
            lineSeries2.CategoryGroup = categoryGroup;
            lineSeries2.CoordinateSystem = cartesianCoordinateSystem;
            lineSeries2.LegendItem.Value = DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorOut;
            lineSeries2.SeriesGroup = seriesGroup;
            lineSeries2.Y = yAxisGroup2;
            lineSeries2.X = categoryGraphGroup;
            lineSeries2.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;
            reportGraphName.Legend.Position = GraphItemPosition.Top;
            reportGraphName.Series.Add(lineSeries2);
            lineSeries2.ColorPalette = new ColorPalette(Color.FromArgb(253, 131, 115));
            lineSeries2.ToolTip.Text = yAxisGroup2;

            return reportGraphName;
        }

        /// <summary>
        /// PlotHourlyLineGraphs3 is use for  Online status 
        /// </summary>
        /// <param name="yPosition"> Vertical position in inches </param>
        public Graph PlotHourlyLineGraphs3(string graphName, List<SummaryHourlyVM> dataList, string categoryGraphGroup, string yAxisGroup, string font, string format, double yPosition)
        {
            Graph reportGraphName = new Graph();
            reportGraphName.Name = graphName;
            reportGraphName.Size = new SizeU(Unit.Inch(6.3), Unit.Inch(1.8));
            reportGraphName.Location = new PointU(Unit.Inch(0.1), Unit.Inch(yPosition));
            detail.Items.Add(reportGraphName);

            reportGraphName.Style.Font.Size = new Unit(10);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;

            // Set the data source
            reportGraphName.DataSource = dataList;

            // Create the category group
            var categoryGroup = new GraphGroup();
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(categoryGraphGroup));

            // Add the group to the graph
            reportGraphName.CategoryGroups.Add(categoryGroup);

            // Create the series group
            var seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";

            reportGraphName.SeriesGroups.Add(seriesGroup);

            var xAxis = new GraphAxis();
            xAxis.Name = "X Axis";
            xAxis.Scale = new DateTimeScale()
            {
                LabelUnit = DateTimeScaleUnits.Hours,
                LabelStep = 4
            };
            xAxis.Title = DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            xAxis.Style.Font.Size = new Unit(9);
            xAxis.Style.Font.Style = FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitleStyle.Font.Name = font;
            xAxis.TitlePlacement = GraphAxisTitlePlacement.AxisCenter;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;
            xAxis.Style.LineColor = Color.White;
            xAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xAxis.LabelFormat = "{0: dd/MM HH:mm}";

            var yAxis = new GraphAxis();
            yAxis.Name = "Y Axis";
            // Fixing the range at 0 to 1 with a label step of 1 yields exactly two labels, 0 and
            // 1. The Y field is therefore read as a binary status, and the scale does not stretch
            // to fit the data.
            yAxis.Scale = new NumericalScale()
            {
                Maximum = 1,
                Minimum = 0,
                LabelStep = 1,
            }; ;
            yAxis.Title = DataIntegrityReportViewer.DataIntegrityReportViewer_OnlineStatus;
            yAxis.Style.Font.Name = font;
            yAxis.TitleStyle.Font.Name = font;
            yAxis.Style.Font.Style = FontStyle.Regular;
            yAxis.Style.Font.Size = new Unit(10);

            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;
            yAxis.LabelFormat = format;

            // Create the coordinate system
            var cartesianCoordinateSystem = new CartesianCoordinateSystem();
            cartesianCoordinateSystem.Name = "cartesianCoordinateSystem5";
            cartesianCoordinateSystem.XAxis = xAxis;
            cartesianCoordinateSystem.YAxis = yAxis;
            cartesianCoordinateSystem.XAxis.Style.Font.Name = font;
            cartesianCoordinateSystem.YAxis.Style.Font.Name = font;
            cartesianCoordinateSystem.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.LowValue;
            // Add the coordinate system to the graph
            reportGraphName.CoordinateSystems.Add(cartesianCoordinateSystem);

            cartesianCoordinateSystem.XAxis.LabelAngle = 270;
            // Add the series - they read from the coordinate system and the graph itself
            var lineSeries1 = new AreaSeries();
            lineSeries1.CategoryGroup = categoryGroup;
            lineSeries1.CoordinateSystem = cartesianCoordinateSystem;
            lineSeries1.LegendItem.Value = DataIntegrityReportViewer.DataIntegrityReportViewer_OnlineStatus;
            lineSeries1.SeriesGroup = seriesGroup;
            // Step rendering holds each value flat until the next category and then jumps. A
            // status of 1 at 10:00 and 0 at 14:00 therefore draws a solid block from 10:00 to
            // 14:00 instead of a slope between them.
            lineSeries1.LineType = LineSeries.LineTypes.Step;
            lineSeries1.Y = yAxisGroup;
            lineSeries1.X = categoryGraphGroup;
            
            reportGraphName.Series.Add(lineSeries1);
            // The first argument is alpha: 225 of 255 is about 88 percent opaque, so whatever lies
            // behind the area stays faintly visible through the green fill.
            lineSeries1.ColorPalette = new ColorPalette(Color.FromArgb(225, 50, 205, 50));
            // A zero border width draws the area as fill only, with no outline along the step
            // edges.
            lineSeries1.AreaStyle.LineWidth = new Unit(0);
            lineSeries1.ToolTip.Text = yAxisGroup;
            // With one series the legend shows a single online-status entry, placed at the top as
            // in the other two graphs.
            reportGraphName.Legend.Position = GraphItemPosition.Top;

            return reportGraphName;
        }
    }
}
