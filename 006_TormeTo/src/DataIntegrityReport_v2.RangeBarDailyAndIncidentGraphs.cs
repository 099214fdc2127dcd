/*
 * Builds Telerik Reporting graphs for the data integrity report: an hourly range-bar chart on
 * date-time axes, a daily three-line chart with a visitor-count axis and a second sales-conversion
 * axis, and an incident-log line chart with the same two-axis layout. The hourly method creates
 * its own graph, positions it and adds it to the report's detail section. The other two fill in a
 * graph the caller passes in and return that same instance. Each binds the caller's list as its
 * data source and takes field expressions as strings, and the category string drives both the
 * grouping and every series' X value.
 */
namespace TormeTo
{
    public partial class DataIntegrityReport_v2 : Telerik.Reporting.Report
    {

        #region HTM
        /// <summary>
        /// Creates a 6.3 by 1.8 inch graph placed 0.1 inch from the left and yPosition inches from
        /// the top of the detail section. For example, yPosition 2.0 fills the band from 2.0 to 3.8
        /// inches, so a chart stacked below it needs a yPosition of at least 3.8 to avoid overlap.
        /// It draws one range bar per category, each spanning from the isAlive value to the
        /// yAxisGroup value on a day-based date-time Y scale.
        /// </summary>
        [System.Obsolete]
        public Telerik.Reporting.Graph PlotHourlyLineRangeBarChart(string graphName,
           System.Collections.Generic.List<TormeTo.ViewModel.SummaryHourlyVM> dataList,
            string categoryGraphGroup, string yAxisGroup, string isAlive, string font, string format, double yPosition)
        {
            Telerik.Reporting.Graph graph1 = new Telerik.Reporting.Graph();
            graph1.Name = graphName;
            graph1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.3), Telerik.Reporting.Drawing.Unit.Inch(1.8));
            graph1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1), Telerik.Reporting.Drawing.Unit.Inch(yPosition));
            // The graph joins the detail section as soon as it is created. Each call adds another
            // graph item, so calling this repeatedly stacks graphs there at the given positions.
            this.detail.Items.Add(graph1);
            graph1.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(10);
            graph1.Style.Font.Bold = false;
            graph1.Style.Font.Name = font;
            // The list is bound unchanged, and its rows are read only through the field
            // expressions passed in categoryGraphGroup, yAxisGroup and isAlive.
            graph1.DataSource = dataList;
            // 
            // categoryGroup2
            // 
            Telerik.Reporting.GraphGroup categoryGroup2 = new Telerik.Reporting.GraphGroup();
            categoryGroup2.Name = "categoryGroup";
            // Each distinct value of the categoryGraphGroup expression becomes one category. The
            // series below also uses the same expression as its X value, so both must agree on
            // what a category is.
            categoryGroup2.Groupings.Add(new Telerik.Reporting.Grouping(categoryGraphGroup));
            graph1.CategoryGroups.Add(categoryGroup2);
            //
            // seriesGroup2
            //
            Telerik.Reporting.GraphGroup seriesGroup2 = new Telerik.Reporting.GraphGroup();
            // This group has no grouping expression, so all rows fall into one series instance.
            seriesGroup2.Name = "seriesGroup";
            graph1.SeriesGroups.Add(seriesGroup2);
            // 
            // graphAxis3
            //                     
            Telerik.Reporting.GraphAxis xAxis = new Telerik.Reporting.GraphAxis();
            xAxis.Name = "X Axis";
            // A date-time scale with hour label units and step 1 puts one label at every hour. The
            // categoryGraphGroup values are therefore expected to be date-time values.
            Telerik.Reporting.DateTimeScale xAxis_dttimescale = new Telerik.Reporting.DateTimeScale();
            xAxis_dttimescale.LabelUnit = Telerik.Reporting.DateTimeScaleUnits.Hours;
            xAxis_dttimescale.LabelStep = 1;
            xAxis.Scale = xAxis_dttimescale;
            xAxis.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_Hour;
            xAxis.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(9);
            xAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitleStyle.Font.Name = font;
            // The axis title is drawn at the far, maximum end of the axis rather than centred.
            xAxis.TitlePlacement = Telerik.Reporting.GraphAxisTitlePlacement.AtMaximum;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;
            // The axis line is drawn in white, and grid lines and tick marks are turned off, so
            // only the labels and title mark the hour axis.
            xAxis.Style.LineColor = System.Drawing.Color.White;
            xAxis.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;

            // 
            // graphAxis4
            // 
            Telerik.Reporting.GraphAxis yAxis = new Telerik.Reporting.GraphAxis();
            yAxis.Name = "Y Axis";
            Telerik.Reporting.DateTimeScale yAxis_dttimescale = new Telerik.Reporting.DateTimeScale();
            // Day units with step 1 give one label per day. Both ends of each bar, Y and Y0, are
            // placed on this date-time scale.
            yAxis_dttimescale.LabelUnit = Telerik.Reporting.DateTimeScaleUnits.Days;
            yAxis_dttimescale.LabelStep = 1;
            yAxis.Scale = yAxis_dttimescale;
            yAxis.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            yAxis.Style.Font.Name = font;
            yAxis.TitleStyle.Font.Name = font;
            yAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            yAxis.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(10);
            yAxis.Style.LineColor = System.Drawing.Color.White;
            yAxis.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            // Date labels show the abbreviated day name, then a two-digit day and month. The
            // leading space inside the format is printed literally, and the '/' becomes the
            // current culture's date separator.
            yAxis.LabelFormat = "{0: ddd dd/MM}";
            // 
            // cartesianCoordinateSystem5
            // 
            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem.Name = "cartesianCoordinateSystem5";
            coordinateSystem.XAxis = xAxis;
            coordinateSystem.YAxis = yAxis;
            coordinateSystem.XAxis.Style.Font.Name = font;
            coordinateSystem.YAxis.Style.Font.Name = font;
            // CrossAxisPosition on the X scale sets where the other axis meets it. Minimum places
            // the Y axis at the earliest hour.
            coordinateSystem.XAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Minimum;
            graph1.CoordinateSystems.Add(coordinateSystem);
            // At 270 degrees the hourly labels run vertically, which keeps adjacent hour labels
            // from overlapping on the 6.3 inch width.
            coordinateSystem.XAxis.LabelAngle = 270;

            // 
            // rangeBarSeries2
            // 
            Telerik.Reporting.RangeBarSeries rangeBarSeries2 = new Telerik.Reporting.RangeBarSeries();
            rangeBarSeries2.CategoryGroup = categoryGroup2;
            rangeBarSeries2.CoordinateSystem = coordinateSystem;
            // The legend entry shows the result of the isAlive expression, the same expression
            // used as the bar's start value.
            rangeBarSeries2.LegendItem.Value = isAlive;
            rangeBarSeries2.SeriesGroup = seriesGroup2;
            rangeBarSeries2.Y = yAxisGroup;
            rangeBarSeries2.X = categoryGraphGroup;
            // For a range bar, Y0 is where the bar starts and Y is where it ends. Each bar
            // therefore runs from the isAlive value to the yAxisGroup value for its category.
            rangeBarSeries2.Y0 = isAlive;
            graph1.Series.Add(rangeBarSeries2);
            // The palette holds one color, so every bar shares it. Its alpha of 225 out of 255
            // makes the bars slightly translucent.
            rangeBarSeries2.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(new System.Drawing.Color[] {
            System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(50)))), ((int)(((byte)(205)))), ((int)(((byte)(50))))),
            });
            // Each bar's tooltip shows its end value, the result of the yAxisGroup expression.
            rangeBarSeries2.ToolTip.Text = yAxisGroup;
            graph1.Legend.Position = Telerik.Reporting.GraphItemPosition.Right;
            return graph1;
        }
        #endregion

        #region Daily Graph
        /// <summary>
        /// Configures a caller-supplied graph with three line series over a day-based X axis. The
        /// first two series, bound to yAxisGroup and yAxisGroup2, use the visitor-count Y axis. The
        /// third, bound to yAxisGroup3, uses a separate sales-conversion Y axis. The graph is
        /// changed in place and returned. Every group, axis, system and series is appended with
        /// Add, so calling this twice on the same graph leaves duplicate groups and series.
        /// </summary>
        public Telerik.Reporting.Graph PlotDailyLineGraphs(string graphName, Telerik.Reporting.Graph reportGraphName,
                System.Collections.Generic.List<TormeTo.ViewModel.BranchSummaryDailyReportViewModel> dataList,
                string categoryGraphGroup, string yAxisGroup, string yAxisGroup2, string yAxisGroup3, string font, string format)
        {
            reportGraphName.Name = graphName;
            reportGraphName.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(10);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;
            // Setting DataSource replaces any source the graph already had. All three series read
            // their Y values from this list through the expression strings.
            reportGraphName.DataSource = dataList;
            #region chart
            //
            // categoryGroup
            // 
            Telerik.Reporting.GraphGroup categoryGroup3 = new Telerik.Reporting.GraphGroup();
            categoryGroup3.Name = "categoryGroup";
            // Each distinct categoryGraphGroup value becomes one point position on the X axis, and
            // all three series share this category group.
            categoryGroup3.Groupings.Add(new Telerik.Reporting.Grouping(categoryGraphGroup));
            reportGraphName.CategoryGroups.Add(categoryGroup3);
            //
            // seriesGroup
            //
            Telerik.Reporting.GraphGroup seriesGroup = new Telerik.Reporting.GraphGroup();
            seriesGroup.Name = "seriesGroup";
            // With no grouping on the series group, every row belongs to a single series instance
            // for each of the three line series.
            reportGraphName.SeriesGroups.Add(seriesGroup);
            //
            // xAxis 
            //
            Telerik.Reporting.GraphAxis xAxis = new Telerik.Reporting.GraphAxis();
            xAxis.Name = "X Axis";
            Telerik.Reporting.DateTimeScale xAxis_dttimescale = new Telerik.Reporting.DateTimeScale();
            // Day units with step 1 give one X label per day, so the category expression is
            // expected to yield date-time values.
            xAxis_dttimescale.LabelUnit = Telerik.Reporting.DateTimeScaleUnits.Days;
            xAxis_dttimescale.LabelStep = 1;
            xAxis.Scale = xAxis_dttimescale;
            xAxis.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            xAxis.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(9);
            xAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitleStyle.Font.Name = font;
            xAxis.TitlePlacement = Telerik.Reporting.GraphAxisTitlePlacement.AtMaximum;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;
            xAxis.Style.LineColor = System.Drawing.Color.White;
            xAxis.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            // Day labels read as the abbreviated day name, then a two-digit day and month. The
            // leading space in the format is kept, and '/' follows the culture's date separator.
            xAxis.LabelFormat = "{0: ddd dd/MM}";
            //
            //Y-Axis
            //
            Telerik.Reporting.GraphAxis yAxis = new Telerik.Reporting.GraphAxis();
            yAxis.Name = "Y Axis";
            // The numerical scale has no fixed minimum or maximum set here, so its range comes
            // from the visitor values plotted on it.
            Telerik.Reporting.NumericalScale yAxisVisitor = new Telerik.Reporting.NumericalScale();
            yAxis.Scale = yAxisVisitor;
            yAxis.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            yAxis.Style.Font.Name = font;
            yAxis.TitleStyle.Font.Name = font;
            yAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            yAxis.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(10);
            yAxis.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = System.Drawing.Color.White;
            // The caller's format string applies to both numeric axes. For example, "{0:N0}" would
            // show 1234 as "1,234" under an English culture.
            yAxis.LabelFormat = format;
            //
            //Y-axis2
            //
            Telerik.Reporting.GraphAxis yAxis2 = new Telerik.Reporting.GraphAxis();
            yAxis2.Name = "Y Axis 2";
            Telerik.Reporting.NumericalScale yAxis2_1 = new Telerik.Reporting.NumericalScale();
            // This scale is separate from the visitor scale, so the sales-conversion line is sized
            // on its own range rather than against visitor counts.
            yAxis2.Scale = yAxis2_1;
            yAxis2.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SalesConversion;
            yAxis2.Style.Font.Name = font;
            yAxis2.TitleStyle.Font.Name = font;
            yAxis2.Style.Font.Style = System.Drawing.FontStyle.Regular;
            yAxis2.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(10);
            yAxis2.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis2.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis2.Style.LineColor = System.Drawing.Color.White;
            yAxis2.LabelFormat = format;
            //
            // CartesianCoordinateSystem outbound
            //
            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem22 = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem22.Name = "cartesianCoordinateSystemSalesConv";
            coordinateSystem22.XAxis = xAxis;
            coordinateSystem22.YAxis = yAxis2;
            coordinateSystem22.XAxis.Style.Font.Name = font;
            coordinateSystem22.YAxis.Style.Font.Name = font;
            // xAxis is the same object used by the visitor system further down. Its scale's
            // CrossAxisPosition is assigned again there, and the last assignment is the value both
            // systems use.
            coordinateSystem22.XAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Maximum;
            // Maximum on this Y scale makes the cross axis meet yAxis2 at its upper end.
            coordinateSystem22.YAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Maximum;
            // This system is added to the graph before the visitor system, so it comes first in
            // the CoordinateSystems collection.
            reportGraphName.CoordinateSystems.Add(coordinateSystem22);
            //
            // cartesianCoordinateSystem5
            //
            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem2 = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem2.Name = "cartesianCoordinateSystem5";
            coordinateSystem2.XAxis = xAxis;
            coordinateSystem2.YAxis = yAxis;
            coordinateSystem2.XAxis.Style.Font.Name = font;
            coordinateSystem2.YAxis.Style.Font.Name = font;
            // This replaces the Maximum set on the shared X scale earlier. Both coordinate systems
            // end with Minimum, which places the cross axis at the earliest date.
            coordinateSystem2.XAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Minimum;
            // Maximum on the visitor Y scale makes the cross axis meet it at its upper end, the
            // same as on yAxis2.
            coordinateSystem2.YAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Maximum;
            reportGraphName.CoordinateSystems.Add(coordinateSystem2);
            //
            //lineSeries1
            //
            Telerik.Reporting.LineSeries lineSeries1 = new Telerik.Reporting.LineSeries();
            lineSeries1.CategoryGroup = categoryGroup3;
            // Lines one and two share this coordinate system, so both are measured against the
            // visitor-count Y axis.
            lineSeries1.CoordinateSystem = coordinateSystem2;
            lineSeries1.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorIn;
            lineSeries1.SeriesGroup = seriesGroup;
            lineSeries1.Y = yAxisGroup;
            lineSeries1.X = categoryGraphGroup;
            // Circle markers show each daily value, which keeps single-day data visible, since a
            // line needs two points.
            lineSeries1.MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            lineSeries1.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;
            reportGraphName.Series.Add(lineSeries1);
            // A three-argument FromArgb gives an opaque color. This one-color palette tints only
            // this series.
            lineSeries1.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(new System.Drawing.Color[] {
    System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(168)))), ((int)(((byte)(202))))),
            });
            // The tooltip shows the value of the yAxisGroup expression at each point.
            lineSeries1.ToolTip.Text = yAxisGroup;
            //
            //lineSeries2
            //
            Telerik.Reporting.LineSeries lineSeries2 = new Telerik.Reporting.LineSeries();
            lineSeries2.CategoryGroup = categoryGroup3;
            lineSeries2.CoordinateSystem = coordinateSystem2;
            lineSeries2.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorOut;
            lineSeries2.SeriesGroup = seriesGroup;
            lineSeries2.Y = yAxisGroup2;
            lineSeries2.X = categoryGraphGroup;
            lineSeries2.MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            lineSeries2.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;
            // The legend is placed on the right here and again before the third series is added,
            // both times with the same value.
            reportGraphName.Legend.Position = Telerik.Reporting.GraphItemPosition.Right;
            reportGraphName.Series.Add(lineSeries2);
            lineSeries2.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(new System.Drawing.Color[] {
    System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(131)))), ((int)(((byte)(115))))),
            });
            // The tooltip shows the yAxisGroup2 value at each point.
            lineSeries2.ToolTip.Text = yAxisGroup2;

            //
            //lineSeries3
            //
            Telerik.Reporting.LineSeries lineSeries3 = new Telerik.Reporting.LineSeries();
            lineSeries3.CategoryGroup = categoryGroup3;
            // Binding to the sales-conversion coordinate system measures this line against yAxis2,
            // independently of the two visitor lines.
            lineSeries3.CoordinateSystem = coordinateSystem22;
            lineSeries3.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SalesConversion;
            lineSeries3.SeriesGroup = seriesGroup;
            lineSeries3.Y = yAxisGroup3;
            lineSeries3.X = categoryGraphGroup;
            lineSeries3.MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            lineSeries3.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;
            reportGraphName.Legend.Position = Telerik.Reporting.GraphItemPosition.Right;
            reportGraphName.Series.Add(lineSeries3);
            // A distinct opaque color for the third line keeps it apart from the two visitor lines
            // in the legend.
            lineSeries3.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(new System.Drawing.Color[] {
System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(255)))), ((int)(((byte)(51))))),});
            lineSeries3.ToolTip.Text = yAxisGroup3;

            #endregion
            // The same graph instance the caller passed in is returned, now holding all groups,
            // axes and series.
            return reportGraphName;
        }
        #endregion


        #region IncidentLog
        /// <summary>
        /// Configures a caller-supplied graph the same way as the daily graph, but with
        /// incident-log rows as the data source and two line series. Series one and two read
        /// yAxisGroup and yAxisGroup2 and both use the visitor-count axis. It still builds both
        /// coordinate systems and both Y axes. The graph is changed in place, so each call appends
        /// another full set of groups and series.
        /// </summary>
        public Telerik.Reporting.Graph PlotIncidentLogGraph(string graphName, Telerik.Reporting.Graph reportGraphName,
                System.Collections.Generic.List<TormeTo.ViewModel.IncidentLogVM> dataList,
                string categoryGraphGroup, string yAxisGroup, string yAxisGroup2, string yAxisGroup3, string font, string format)
        {
            reportGraphName.Name = graphName;
            reportGraphName.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(10);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;
            // The incident-log list replaces any earlier data source, and rows are read through
            // the expression strings only.
            reportGraphName.DataSource = dataList;
            #region chart
            //
            // categoryGroup
            // 
            Telerik.Reporting.GraphGroup categoryGroup3 = new Telerik.Reporting.GraphGroup();
            categoryGroup3.Name = "categoryGroup";
            // Each distinct categoryGraphGroup value becomes one X position, shared by both line
            // series.
            categoryGroup3.Groupings.Add(new Telerik.Reporting.Grouping(categoryGraphGroup));
            reportGraphName.CategoryGroups.Add(categoryGroup3);
            //
            // seriesGroup
            //
            Telerik.Reporting.GraphGroup seriesGroup = new Telerik.Reporting.GraphGroup();
            seriesGroup.Name = "seriesGroup";
            reportGraphName.SeriesGroups.Add(seriesGroup);
            //
            // xAxis 
            //
            Telerik.Reporting.GraphAxis xAxis = new Telerik.Reporting.GraphAxis();
            xAxis.Name = "X Axis";
            Telerik.Reporting.DateTimeScale xAxis_dttimescale = new Telerik.Reporting.DateTimeScale();
            // One label per day, so the category expression is expected to yield date-time values.
            xAxis_dttimescale.LabelUnit = Telerik.Reporting.DateTimeScaleUnits.Days;
            xAxis_dttimescale.LabelStep = 1;
            xAxis.Scale = xAxis_dttimescale;
            xAxis.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            xAxis.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(9);
            xAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitleStyle.Font.Name = font;
            xAxis.TitlePlacement = Telerik.Reporting.GraphAxisTitlePlacement.AtMaximum;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;
            xAxis.Style.LineColor = System.Drawing.Color.White;
            xAxis.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            // Day name, then a two-digit day and month. The literal leading space is kept, and '/'
            // takes the culture's date separator.
            xAxis.LabelFormat = "{0: ddd dd/MM}";
            //
            //Y-Axis
            //
            Telerik.Reporting.GraphAxis yAxis = new Telerik.Reporting.GraphAxis();
            yAxis.Name = "Y Axis";
            Telerik.Reporting.NumericalScale yAxisVisitor = new Telerik.Reporting.NumericalScale();
            yAxis.Scale = yAxisVisitor;
            yAxis.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            yAxis.Style.Font.Name = font;
            yAxis.TitleStyle.Font.Name = font;
            yAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            yAxis.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(10);
            yAxis.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = System.Drawing.Color.White;
            // The caller's format string drives the numeric labels on both Y axes.
            yAxis.LabelFormat = format;
            //
            //Y-axis2
            //
            Telerik.Reporting.GraphAxis yAxis2 = new Telerik.Reporting.GraphAxis();
            yAxis2.Name = "Y Axis 2";
            Telerik.Reporting.NumericalScale yAxis2_1 = new Telerik.Reporting.NumericalScale();
            yAxis2.Scale = yAxis2_1;
            yAxis2.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SalesConversion;
            yAxis2.Style.Font.Name = font;
            yAxis2.TitleStyle.Font.Name = font;
            yAxis2.Style.Font.Style = System.Drawing.FontStyle.Regular;
            yAxis2.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(10);
            yAxis2.MajorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis2.MinorTickMarkDisplayType = Telerik.Reporting.GraphAxisTickMarkDisplayType.None;
            yAxis2.Style.LineColor = System.Drawing.Color.White;
            yAxis2.LabelFormat = format;
            //
            // CartesianCoordinateSystem outbound
            //
            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem22 = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem22.Name = "cartesianCoordinateSystemSalesConv";
            coordinateSystem22.XAxis = xAxis;
            coordinateSystem22.YAxis = yAxis2;
            coordinateSystem22.XAxis.Style.Font.Name = font;
            coordinateSystem22.YAxis.Style.Font.Name = font;
            // This Maximum is overwritten further down, because the visitor system sets the same
            // shared X scale to Minimum.
            coordinateSystem22.XAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Maximum;
            coordinateSystem22.YAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Maximum;
            reportGraphName.CoordinateSystems.Add(coordinateSystem22);
            //
            // cartesianCoordinateSystem5
            //
            Telerik.Reporting.CartesianCoordinateSystem coordinateSystem2 = new Telerik.Reporting.CartesianCoordinateSystem();
            coordinateSystem2.Name = "cartesianCoordinateSystem5";
            coordinateSystem2.XAxis = xAxis;
            coordinateSystem2.YAxis = yAxis;
            coordinateSystem2.XAxis.Style.Font.Name = font;
            coordinateSystem2.YAxis.Style.Font.Name = font;
            // Being the last assignment to the shared X scale, Minimum is the value both systems
            // use.
            coordinateSystem2.XAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Minimum;
            coordinateSystem2.YAxis.Scale.CrossAxisPosition = Telerik.Reporting.GraphScaleCrossAxisPosition.Maximum;
            reportGraphName.CoordinateSystems.Add(coordinateSystem2);
            //
            //lineSeries1
            //
            Telerik.Reporting.LineSeries lineSeries1 = new Telerik.Reporting.LineSeries();
            lineSeries1.CategoryGroup = categoryGroup3;
            // Both line series are bound to this system, so both are scaled against the
            // visitor-count Y axis.
            lineSeries1.CoordinateSystem = coordinateSystem2;
            lineSeries1.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorIn;
            lineSeries1.SeriesGroup = seriesGroup;
            lineSeries1.Y = yAxisGroup;
            lineSeries1.X = categoryGraphGroup;
            // Circle markers mark each row's point, so a lone day still shows when no line can be
            // drawn.
            lineSeries1.MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            lineSeries1.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;
            reportGraphName.Series.Add(lineSeries1);
            lineSeries1.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(new System.Drawing.Color[] {
    System.Drawing.Color.FromArgb(((int)(((byte)(63)))), ((int)(((byte)(168)))), ((int)(((byte)(202))))),
            });
            lineSeries1.ToolTip.Text = yAxisGroup;
            //
            //lineSeries2
            //
            Telerik.Reporting.LineSeries lineSeries2 = new Telerik.Reporting.LineSeries();
            lineSeries2.CategoryGroup = categoryGroup3;
            lineSeries2.CoordinateSystem = coordinateSystem2;
            lineSeries2.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorOut;
            lineSeries2.SeriesGroup = seriesGroup;
            lineSeries2.Y = yAxisGroup2;
            lineSeries2.X = categoryGraphGroup;
            lineSeries2.MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            lineSeries2.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;
            // The legend is placed on the right of the graph, alongside the two series entries.
            reportGraphName.Legend.Position = Telerik.Reporting.GraphItemPosition.Right;
            reportGraphName.Series.Add(lineSeries2);
            lineSeries2.ColorPalette = new Telerik.Reporting.Drawing.ColorPalette(new System.Drawing.Color[] {
    System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(131)))), ((int)(((byte)(115))))),
            });
            // The tooltip shows the yAxisGroup2 value at each point.
            lineSeries2.ToolTip.Text = yAxisGroup2;


            #endregion
            // The caller's graph is returned, now configured and bound to the incident-log list.
            return reportGraphName;
        }
        #endregion

    }
}
