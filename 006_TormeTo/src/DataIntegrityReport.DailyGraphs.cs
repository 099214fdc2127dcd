/*
 * Builds Telerik line charts that plot two numeric fields per day against a date axis, and
 * computes a percentage gap between an in count and an out count. PlotDailyLineGraphs configures a
 * Graph the caller supplies, while PlotDailyLineGraphs2 creates a new Graph, sizes and places it,
 * and adds it to this report's detail section before applying the same setup. Both methods bind
 * the graph to the given list and group categories by the caller's category expression. Both then
 * attach two line series that share one category group, one series group and one Cartesian
 * coordinate system. CheckValueInValueOut is a static helper that works independently of the
 * graphs.
 */
namespace TormeTo
{
    #region Using directives

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using System.Linq;
    using System.Web.Mvc;
    using TormeTo.Models;
    using TormeTo.ViewModel;
    using System.Text.RegularExpressions;
    using TormeTo.Helper;

    #endregion

    public partial class DataIntegrityReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// This function is used to plot graph for data integrity report daily
        /// </summary>
        /// <param name="graphName">Graph Name</param>
        /// <param name="reportGraphName">Telerik Report Item</param>
        /// <param name="dataList">Data to plot</param>
        /// <param name="categoryGraphGroup">Category Group Graph</param>
        /// <param name="yAxisGroup">Y Axis Group</param>
        /// <param name="font">Font of the graphs</param>
        public Graph PlotDailyLineGraphs(string graphName, Graph reportGraphName, List<BranchSummaryDailyReportViewModel> dataList, string categoryGraphGroup, string yAxisGroup, string yAxisGroup2, string font, string format)
        {
            // The caller's Graph is changed in place and also returned. Groups, axes and series
            // are added to its collections rather than replacing them, so calling this twice on
            // the same Graph leaves two category groups, two coordinate systems and four series.
            reportGraphName.Name = graphName;
            reportGraphName.Style.Font.Size = new Unit(10);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;

            // The category, Y and Y2 strings are used as Telerik expressions that are evaluated
            // against items of this list when the report renders.
            reportGraphName.DataSource = dataList;

            GraphGroup categoryGroup = new GraphGroup();
            categoryGroup.Name = "categoryGroup";
            // Creates one category per distinct value of the category expression. Both series
            // share this group, so their points line up on the same dates.
            categoryGroup.Groupings.Add(new Grouping(categoryGraphGroup));
            reportGraphName.CategoryGroups.Add(categoryGroup);

            GraphGroup seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";
            // The series group has no grouping, so every row falls into a single series group. The
            // two lines differ only by their separate Y expressions.
            reportGraphName.SeriesGroups.Add(seriesGroup);

            GraphAxis xAxis = new GraphAxis();
            xAxis.Name = "X Axis";
            // Labels are shown at a step of three days, so a 30-day span gets about ten date
            // labels instead of thirty.
            DateTimeScale dateScaleX = new DateTimeScale();
            dateScaleX.LabelUnit = DateTimeScaleUnits.Days;
            dateScaleX.LabelStep = 3;
            xAxis.Scale = dateScaleX;
            xAxis.Title = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            xAxis.Style.Font.Size = new Unit(9);
            xAxis.Style.Font.Style = FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitleStyle.Font.Name = font;
            xAxis.TitlePlacement = GraphAxisTitlePlacement.Center;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;
            // With a white axis line, no tick marks and no gridlines, only the labels and title of
            // the X axis remain visible.
            xAxis.Style.LineColor = System.Drawing.Color.White;
            xAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            // Renders the abbreviated weekday name in the current culture, followed by the
            // two-digit day and then the month, day first.
            xAxis.LabelFormat = "{0: ddd dd/MM}";

            GraphAxis yAxis = new GraphAxis();
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();
            yAxis.Title = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            yAxis.Style.Font.Name = font;
            yAxis.TitleStyle.Font.Name = font;
            yAxis.Style.Font.Style = FontStyle.Regular;
            yAxis.Style.Font.Size = new Unit(10);
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = System.Drawing.Color.White;
            // The Y label format comes from the caller, unlike the fixed date format used on the X
            // axis.
            yAxis.LabelFormat = format;

            CartesianCoordinateSystem cartesianCoordinateSystem = new CartesianCoordinateSystem();
            cartesianCoordinateSystem.Name = "cartesianCoordinateSystem5";
            cartesianCoordinateSystem.XAxis = xAxis;
            cartesianCoordinateSystem.YAxis = yAxis;
            cartesianCoordinateSystem.XAxis.Style.Font.Name = font;
            cartesianCoordinateSystem.YAxis.Style.Font.Name = font;
            // Sets where the other axis crosses the date scale to the minimum end of that scale.
            cartesianCoordinateSystem.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.AtMinimum; 
            
            reportGraphName.CoordinateSystems.Add(cartesianCoordinateSystem);
            // At 270 degrees the date labels are drawn vertically, which keeps them from
            // overlapping when many days are shown.
            cartesianCoordinateSystem.XAxis.LabelAngle = 270;

            // The first line takes its Y values from yAxisGroup, uses a blue palette and gets the
            // In legend text from the resource helper. Its tooltip text is the same string used as
            // the Y expression.
            LineSeries lineSeries1 = new LineSeries();
            lineSeries1.CategoryGroup = categoryGroup;
            lineSeries1.CoordinateSystem = cartesianCoordinateSystem;
            lineSeries1.LegendItem.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorIn;
            lineSeries1.SeriesGroup = seriesGroup;
            lineSeries1.Y = yAxisGroup;
            lineSeries1.X = categoryGraphGroup;
            lineSeries1.LineStyle.LineStyle = LineStyle.Solid;
            reportGraphName.Series.Add(lineSeries1);
            lineSeries1.ColorPalette = new ColorPalette(Color.FromArgb(63, 168, 202));
            lineSeries1.ToolTip.Text = yAxisGroup;

            // The second line mirrors the first, but uses yAxisGroup2, the Out legend text and a
            // red-orange palette.
            LineSeries lineSeries2 = new LineSeries();
            lineSeries2.CategoryGroup = categoryGroup;
            lineSeries2.CoordinateSystem = cartesianCoordinateSystem;
            lineSeries2.LegendItem.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorOut;
            lineSeries2.SeriesGroup = seriesGroup;
            lineSeries2.Y = yAxisGroup2;
            lineSeries2.X = categoryGraphGroup;
            lineSeries2.LineStyle.LineStyle = LineStyle.Solid;
            // Places the legend that holds both series on the right of the plot.
            reportGraphName.Legend.Position = GraphItemPosition.Right;
            reportGraphName.Series.Add(lineSeries2);
            lineSeries2.ColorPalette = new ColorPalette(Color.FromArgb(253, 131, 115));
            lineSeries2.ToolTip.Text = yAxisGroup2;


            return reportGraphName;
        }

        /// <summary>
        /// This function is used to plot the daily line graph with data from summary daily viewmodel
        /// </summary>
        /// <param name="graphName">Name of the graph</param>
        /// <param name="dataList">Data to plot</param>
        /// <param name="categoryGraphGroup">X Axis value</param>
        /// <param name="yAxisGroup">Y Axis Value Numeric In</param>
        /// <param name="yAxisGroup2">Y Axis Value Numeric Out</param>
        /// <param name="font">Font Style for the graph</param>
        /// <param name="format">formating string</param>
        /// <returns></returns>
        public Graph PlotDailyLineGraphs2(string graphName,
                                            List<SummaryDailyVM> dataList,
                                            string categoryGraphGroup,
                                            string yAxisGroup,
                                            string yAxisGroup2,
                                            string font,
                                            string format,
                                            double yPosition)
        {
            // Unlike PlotDailyLineGraphs, this method owns the Graph it creates and adds it to
            // this.detail, so each call adds one more chart to the report. Every chart is 1.8 inch
            // tall, so yPosition values must be at least 1.8 apart to avoid overlap. For example,
            // 0.1 and then 2.0 leaves a 0.1 inch gap between two charts.
            Graph reportGraphName = new Graph(); ;
            reportGraphName.Name = graphName;
            // The chart is 6.3 by 1.8 inch and sits 0.1 inch from the left, so its right edge
            // falls at 6.4 inch.
            reportGraphName.Size = new SizeU(Unit.Inch(6.3), Unit.Inch(1.8));
            reportGraphName.Location = new PointU(Unit.Inch(0.1), Unit.Inch(yPosition));
            this.detail.Items.Add(reportGraphName);
            reportGraphName.Style.Font.Size = new Unit(10);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;

            // Binds to SummaryDailyVM items, so the field expressions passed in must resolve
            // against that type rather than BranchSummaryDailyReportViewModel.
            reportGraphName.DataSource = dataList;

            GraphGroup categoryGroup = new GraphGroup();
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(categoryGraphGroup));
            reportGraphName.CategoryGroups.Add(categoryGroup);

            GraphGroup seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";
            reportGraphName.SeriesGroups.Add(seriesGroup);

            GraphAxis xAxis = new GraphAxis();
            xAxis.Name = "X Axis";
            DateTimeScale dateScaleX = new DateTimeScale();
            dateScaleX.LabelUnit = DateTimeScaleUnits.Days;
            dateScaleX.LabelStep = 3;
            xAxis.Scale = dateScaleX;
            xAxis.Title = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            // X labels are 8 point here, compared with 9 point in PlotDailyLineGraphs. Apart from
            // this the axis setup is the same.
            xAxis.Style.Font.Size = new Unit(8);
            xAxis.Style.Font.Style = FontStyle.Regular;
            xAxis.Style.Font.Name = font;
            xAxis.TitleStyle.Font.Name = font;
            xAxis.TitlePlacement = GraphAxisTitlePlacement.Center;
            xAxis.MajorGridLineStyle.Visible = false;
            xAxis.MinorGridLineStyle.Visible = false;
            xAxis.Style.LineColor = System.Drawing.Color.White;
            xAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xAxis.LabelFormat = "{0: ddd dd/MM}";

            GraphAxis yAxis = new GraphAxis();
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();
            yAxis.Title = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            yAxis.Style.Font.Name = font;
            yAxis.TitleStyle.Font.Name = font;
            yAxis.Style.Font.Style = FontStyle.Regular;
            yAxis.Style.Font.Size = new Unit(10);
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = System.Drawing.Color.White;
            yAxis.LabelFormat = format;

            // The coordinate system gets the same fixed name as in the other method. Both axes are
            // attached before it is added to the graph.
            CartesianCoordinateSystem cartesianCoordinateSystem = new CartesianCoordinateSystem();
            cartesianCoordinateSystem.Name = "cartesianCoordinateSystem5";
            cartesianCoordinateSystem.XAxis = xAxis;
            cartesianCoordinateSystem.YAxis = yAxis;
            cartesianCoordinateSystem.XAxis.Style.Font.Name = font;
            cartesianCoordinateSystem.YAxis.Style.Font.Name = font;
            cartesianCoordinateSystem.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.AtMinimum;

            reportGraphName.CoordinateSystems.Add(cartesianCoordinateSystem);
            cartesianCoordinateSystem.XAxis.LabelAngle = 270;

            // Same series setup as PlotDailyLineGraphs: yAxisGroup drives the blue In line, and
            // the category expression supplies X.
            LineSeries linesSeries1 = new LineSeries();
            linesSeries1.CategoryGroup = categoryGroup;
            linesSeries1.CoordinateSystem = cartesianCoordinateSystem;
            linesSeries1.LegendItem.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorIn;
            linesSeries1.SeriesGroup = seriesGroup;
            linesSeries1.Y = yAxisGroup;
            linesSeries1.X = categoryGraphGroup;
            linesSeries1.LineStyle.LineStyle = LineStyle.Solid;
            reportGraphName.Series.Add(linesSeries1);
            linesSeries1.ColorPalette = new ColorPalette(Color.FromArgb(63, 168, 202));
            linesSeries1.ToolTip.Text = yAxisGroup;

            // yAxisGroup2 drives the red-orange Out line. It shares the category group so its
            // points align with the In line.
            LineSeries lineSeries2 = new LineSeries();
            lineSeries2.CategoryGroup = categoryGroup;
            lineSeries2.CoordinateSystem = cartesianCoordinateSystem;
            lineSeries2.LegendItem.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorOut;
            lineSeries2.SeriesGroup = seriesGroup;
            lineSeries2.Y = yAxisGroup2;
            lineSeries2.X = categoryGraphGroup;
            lineSeries2.LineStyle.LineStyle = LineStyle.Solid;
            reportGraphName.Legend.Position = GraphItemPosition.Right;
            reportGraphName.Series.Add(lineSeries2);
            lineSeries2.ColorPalette = new ColorPalette(Color.FromArgb(253, 131, 115));
            lineSeries2.ToolTip.Text = yAxisGroup2;

            return reportGraphName;
        }

        /// <summary>
        /// This function is used to check the value in is valid with the value out 
        /// </summary>
        /// <param name="ValueIn">Value in</param>
        /// <param name="ValueOut">Value Out</param>
        /// <returns>return the value of check</returns>
        public static double CheckValueInValueOut(int ValueIn, int ValueOut)
        {
            // Returns how far, as a percentage, the smaller count falls short of the larger one.
            // The result is the same whichever side is larger. For In=200 and Out=150 it returns
            // 100 - 150/200*100 = 25, and swapping the two also returns 25.
            if (ValueIn > ValueOut)
            {
                // Both values are converted to double before dividing. Integer division would give
                // 150/200 = 0, which would wrongly make the result 100.
                return 100 - (((Convert.ToDouble(ValueOut)) / (Convert.ToDouble(ValueIn))) * 100.0);
            }
            else if (ValueIn < ValueOut)
            {
                // Mirror case where Out is larger. If In is 0 and Out is positive, the ratio is 0
                // and the result is 100.
                return 100 - (((Convert.ToDouble(ValueIn)) / (Convert.ToDouble(ValueOut))) * 100.0);
            }
            else if (ValueIn == ValueOut)
            {
                // When both counts are zero the method returns -1, which keeps "no data" apart
                // from an exact non-zero match. An exact non-zero match returns 0.
                if (ValueIn == 0 && ValueOut == 0)
                    return -1;
                return 0;
            } else
            return 0;
        }

    }
}
