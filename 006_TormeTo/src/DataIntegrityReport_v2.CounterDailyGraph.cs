/*
 * Builds a Telerik line graph that plots two daily counts against date, and computes the
 * percentage gap between an in count and an out count. PlotDailyLineGraphs2 adds a new graph to
 * the report's detail section and binds it to the given list. It draws two line series from
 * caller-supplied field names. Both series share one category grouping, one series group and one
 * Cartesian coordinate system. CheckValueInValueOut is static and does not touch the graph code.
 */
namespace TormeTo
{
    using System.Drawing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    /// <summary>
    ///     Summary description for DataIntegrityReport.
    /// </summary>
    public partial class DataIntegrityReport_v2 : Telerik.Reporting.Report
    {

        /// <summary>
        ///     Plots the basic graph
        /// </summary>
        public Graph PlotDailyLineGraphs2(string graphName, System.Collections.Generic.List<ViewModel.SummaryDailyVM> dataList, string categoryGraphGroup, string yAxisGroup, string yAxisGroup2, string font, string format, double yPosition)
        {
            // The graph is 6.3 by 1.8 inches at 0.1 inch from the left, with yPosition as its top
            // in inches, so graphs placed less than 1.8 inches apart vertically would overlap.
            var graph = new Graph();
            graph.Name = graphName;
            graph.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.3), Unit.Inch(1.8));
            graph.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.1), Unit.Inch(yPosition));

            // The graph joins the detail section before it is styled, and the later settings
            // change this same object.
            detail.Items.Add(graph);
            graph.Style.Font.Size = new Unit(10);
            graph.Style.Font.Bold = false;
            graph.Style.Font.Name = font;
            graph.DataSource = dataList;

            var graphCategory = new GraphGroup();
            graphCategory.Name = "categoryGroup";
            // The same categoryGraphGroup string is the grouping expression here and the X value
            // of both series, so each distinct category value yields one point per line.
            graphCategory.Groupings.Add(new Grouping(categoryGraphGroup));
            graph.CategoryGroups.Add(graphCategory);

            // The series group has no groupings, so the two lines are told apart only by their Y
            // fields and legend texts.
            var graphSeries = new GraphGroup();
            graphSeries.Name = "seriesGroup";
            graph.SeriesGroups.Add(graphSeries);

            // x axis
            var xAxis = new GraphAxis();
            xAxis.Name = "X Axis";
            // A DateTimeScale needs date values in the category field; with LabelStep 3, only
            // every third day is labelled, for example the 1st, 4th and 7th.
            var scaleXCategory = new Telerik.Reporting.DateTimeScale();
            scaleXCategory.LabelUnit = Telerik.Reporting.DateTimeScaleUnits.Days;
            scaleXCategory.LabelStep = 3;
            xAxis.Scale = scaleXCategory;
            xAxis.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_Date;


            xAxis.Style.Font.Size = new Unit(8);
            xAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitleStyle.Font.Name = font;

            xAxis.TitlePlacement = GraphAxisTitlePlacement.Center;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;
            xAxis.Style.LineColor = Color.White; 
            xAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            // This gives labels such as "Mon 05/02" (weekday, day, month); they are turned 270
            // degrees further down to read vertically.
            xAxis.LabelFormat = "{0: ddd dd/MM}";

            // y axis
            var yAxis = new GraphAxis();
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();

            yAxis.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;

            yAxis.Style.Font.Name = font;
            yAxis.TitleStyle.Font.Name = font;

            yAxis.Style.Font.Style = System.Drawing.FontStyle.Regular;
            yAxis.Style.Font.Size = new Unit(10);
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;

            // The caller's format string sets how the Y values are shown, for example "{0:N0}" for
            // whole numbers with separators.
            yAxis.LabelFormat = format;

            //cartesian CoordinateSystem
            var cartesianCoordinateSystem = new CartesianCoordinateSystem();
            cartesianCoordinateSystem.Name = "cartesianCoordinateSystem5";
            cartesianCoordinateSystem.XAxis = xAxis;
            cartesianCoordinateSystem.YAxis = yAxis;

            cartesianCoordinateSystem.XAxis.Style.Font.Name = font;
            cartesianCoordinateSystem.YAxis.Style.Font.Name = font;

            // Crossing at the minimum keeps the date axis at the lowest Y value, so the labels
            // stay at the bottom.
            cartesianCoordinateSystem.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Minimum;
            graph.CoordinateSystems.Add(cartesianCoordinateSystem);

            cartesianCoordinateSystem.XAxis.LabelAngle = 270;

            //line series
            var lineSeries = new LineSeries();
            lineSeries.CategoryGroup = graphCategory;
            lineSeries.CoordinateSystem = cartesianCoordinateSystem;
            lineSeries.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorIn;
            lineSeries.SeriesGroup = graphSeries;
            // yAxisGroup and yAxisGroup2 name the plotted fields, and the same strings also become
            // each line's tooltip text.
            lineSeries.Y = yAxisGroup;
            lineSeries.X = categoryGraphGroup;
            lineSeries.LineStyle.LineStyle = LineStyle.Solid;
            graph.Series.Add(lineSeries);

            lineSeries.ColorPalette = new ColorPalette(Color.FromArgb(63, 168, 202)); //Blue
            lineSeries.ToolTip.Text = yAxisGroup;

            //line series
            var lineSeries2 = new LineSeries();
            lineSeries2.CategoryGroup = graphCategory;
            lineSeries2.CoordinateSystem = cartesianCoordinateSystem;
            lineSeries2.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorOut;
            lineSeries2.SeriesGroup = graphSeries;
            lineSeries2.Y = yAxisGroup2;
            lineSeries2.X = categoryGraphGroup;
            lineSeries2.LineStyle.LineStyle = LineStyle.Solid;

            // The legend is positioned once for the whole graph and shows both series' texts.
            graph.Legend.Position = GraphItemPosition.Right;

            graph.Series.Add(lineSeries2);

            lineSeries2.ColorPalette = new ColorPalette(Color.FromArgb(253, 131, 115)); //red
            lineSeries2.ToolTip.Text = yAxisGroup2;

            return graph;

        }

        /// <summary>
        /// Returns how far the smaller count falls short of the larger one, as a percentage of the
        /// larger, whichever side is bigger. For example, in 200 and out 150 gives 100 - 75 = 25,
        /// and in 150 and out 200 also gives 25. When both counts are zero it returns -1, which
        /// keeps "no data" apart from 0, "exact match".
        /// </summary>
        public static double CheckValueInValueOut(int ValueIn, int ValueOut)
        {
            if (ValueIn > ValueOut)
            {
                return 100.0 - (((double)ValueOut / (double)ValueIn) * 100.00);
            }
            else if (ValueIn < ValueOut)
            {
                return 100.0 - (((double)ValueIn / (double)ValueOut) * 100.00);
            }
            else if (ValueIn == ValueOut)
                //prevent div by 0
                if (ValueIn == 0 && ValueOut == 0)
                    return -1;
                else 
                    return 0;
            else 
                return 0;
        }

    }
}
