/*
 * Builds Telerik Reporting graphs from lists of hourly view-model rows, all sharing one recipe.
 * Each method binds the list to a graph, groups categories by a date/time expression, and sets an
 * X axis in hour steps with vertical labels and a Y axis whose label format the caller chooses.
 * The first two methods draw two solid lines on one coordinate system, with in and out legends in
 * blue and coral. The third draws one stepped, filled area on a 0 to 1 Y scale.
 * PlotHourlyLineGraphs only styles a graph the caller supplies and leaves its placement to the
 * caller. The other two create a fixed-size graph and add it to detail's items at a given vertical
 * offset, so each call also changes the report layout.
 */
using Telerik.Reporting.Drawing;
using Telerik.Reporting;
using System.Drawing;
using System.Collections.Generic;

namespace TormeTo
{
	public partial class DataIntegrityReport : Telerik.Reporting.Report
	{
        /// <summary>
        /// Configures the caller-supplied graph in place and returns that same instance without
        /// adding it to any report section, so the caller must size and place it. The group,
        /// coordinate-system and series collections are appended to, never cleared, so calling this
        /// twice on one graph leaves two category groups, two coordinate systems and four series.
        /// </summary>
        public Telerik.Reporting.Graph PlotHourlyLineGraphs(string graphName, Graph reportGraphName, List<TormeTo.ViewModel.BranchSummaryHourlyReportViewModel> dataList, string categoryGraphGroup, string yAxisGroup, string yAxisGroup2, string font, string format)
        {
            reportGraphName.Name = graphName;

            reportGraphName.Style.Font.Size = new Unit(10d);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;

            // The graph binds directly to the list, and the grouping, X and Y expressions below
            // are evaluated against each row's members; an empty list gives no data points.
            reportGraphName.DataSource = dataList;

            GraphGroup categoryGroup = new GraphGroup();
            categoryGroup.Name = "categoryGroup";
            // Creates one category per distinct value of the categoryGraphGroup expression.
            // Because the X axis uses a DateTimeScale, that expression must yield date/time
            // values, and rows sharing a timestamp fall into the same category.
            categoryGroup.Groupings.Add(new Grouping(categoryGraphGroup));
            reportGraphName.CategoryGroups.Add(categoryGroup);

            // This series group has no groupings, so all rows stay in one series group and each
            // LineSeries draws exactly one line rather than one line per group.
            GraphGroup seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";
            reportGraphName.SeriesGroups.Add(seriesGroup);

            GraphAxis axisX = new GraphAxis();
            axisX.Name = "X Axis";
            DateTimeScale scaleX = new DateTimeScale();
            scaleX.LabelUnit = DateTimeScaleUnits.Hours;
            // Labels are spaced in hour units with a step of 4, so a day of hourly rows gets a
            // label every fourth hour, about six per day instead of 24.
            scaleX.LabelStep = 4;
            axisX.Scale = scaleX;
            axisX.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            axisX.Style.Font.Size = new Unit(9d);
            axisX.Style.Font.Style = System.Drawing.FontStyle.Regular;
            axisX.Style.Font.Name = font;
            axisX.TitleStyle.Font.Name = font;
            // The axis title is drawn beyond the labels rather than between the labels and the
            // axis line.
            axisX.TitlePlacement = GraphAxisTitlePlacement.AfterTickMarks;
            axisX.MajorGridLineStyle.Visible = false;
            axisX.MinorGridLineStyle.Visible = false;
            // The axis line is drawn white and tick marks and grid lines are switched off, so only
            // the labels and the title stand out.
            axisX.Style.LineColor = Color.White;
            axisX.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisX.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            // Day comes before month and the hour uses the 24-hour clock, so a point at 5 March
            // 14:00 is labelled 05/03 14:00.
            axisX.LabelFormat = "{0: dd/MM HH:mm}";

            GraphAxis axisY = new GraphAxis();
            axisY.Name = "Y Axis";
            axisY.Scale = new NumericalScale();
            axisY.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            axisY.Style.Font.Name = font;
            axisY.TitleStyle.Font.Name = font;
            axisY.Style.Font.Style = System.Drawing.FontStyle.Regular;
            axisY.Style.Font.Size = new Unit(10d);
            axisY.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisY.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisY.Style.LineColor = Color.White;
            // The caller's format string controls the Y labels; for example "{0:N0}" would show
            // 1234.5 as 1,235 under an en-US culture.
            axisY.LabelFormat = format;

            GraphAxis secondaryAxisY = new GraphAxis();
            secondaryAxisY.Name = "Y Axis 2";
            secondaryAxisY.Scale = new NumericalScale();
            secondaryAxisY.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            secondaryAxisY.Style.Font.Name = font;
            secondaryAxisY.TitleStyle.Font.Name = font;
            secondaryAxisY.Style.Font.Style = System.Drawing.FontStyle.Regular;
            secondaryAxisY.Style.Font.Size = new Unit(10d);
            secondaryAxisY.MajorGridLineStyle.Visible = false;
            secondaryAxisY.MinorGridLineStyle.Visible = false;
            secondaryAxisY.Style.LineColor = Color.White;
            secondaryAxisY.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            secondaryAxisY.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            // Both series share this single coordinate system, so the two lines are plotted
            // against the same X and Y axes and one common Y range. Its name is fixed and does not
            // depend on graphName.
            CartesianCoordinateSystem cartesianSystem5 = new CartesianCoordinateSystem();
            cartesianSystem5.Name = "cartesianCoordinateSystem5";
            cartesianSystem5.XAxis = axisX;
            cartesianSystem5.YAxis = axisY;
            cartesianSystem5.XAxis.Style.Font.Name = font;
            cartesianSystem5.YAxis.Style.Font.Name = font;
            // Moves the point where the Y axis crosses the X scale to the X maximum, so the Y axis
            // sits beside the latest timestamp instead of the earliest.
            cartesianSystem5.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Max;
            reportGraphName.CoordinateSystems.Add(cartesianSystem5);

            // Turns the X labels vertical so the date-and-time strings can sit next to each other
            // without overlapping.
            cartesianSystem5.XAxis.LabelAngle = 270;

            // X uses the same expression as the category grouping, so each point lines up with its
            // own category. Y reads the first plotted value, yAxisGroup, from the same row.
            LineSeries transaction = new LineSeries();
            transaction.CategoryGroup = categoryGroup;
            transaction.CoordinateSystem = cartesianSystem5;
            transaction.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorIn;
            transaction.SeriesGroup = seriesGroup;
            transaction.Y = yAxisGroup;
            transaction.X = categoryGraphGroup;
            transaction.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;
            reportGraphName.Series.Add(transaction);
            // A one-colour palette gives this line a fixed blue (RGB 63, 168, 202). The palette is
            // set after Add and still takes effect, because the collection holds this same series
            // object.
            transaction.ColorPalette = new ColorPalette(Color.FromArgb(63, 168, 202));
            // Reuses the Y expression string as the tooltip text, so the tooltip and the plotted
            // value come from one source.
            transaction.ToolTip.Text = yAxisGroup;

            LineSeries profitability = new LineSeries();
            profitability.CategoryGroup = categoryGroup;
            profitability.CoordinateSystem = cartesianSystem5;
            profitability.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorOut;
            profitability.SeriesGroup = seriesGroup;
            // The second line reads yAxisGroup2 from the same rows and shares the Y range with the
            // first line. If one value is far larger than the other, the smaller line is flattened
            // near the bottom.
            profitability.Y = yAxisGroup2;
            profitability.X = categoryGraphGroup;
            profitability.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;

            reportGraphName.Legend.Position = GraphItemPosition.Bottom;
            reportGraphName.Series.Add(profitability);
            profitability.ColorPalette = new ColorPalette(Color.FromArgb(253, 131, 115));
            profitability.ToolTip.Text = yAxisGroup2;

            // Returns the argument itself, so the caller's own reference is already fully
            // configured.
            return reportGraphName;


        }

        /// <summary>
        /// Draws the same two-line chart over SummaryHourlyVM rows, but creates the graph itself
        /// and adds it to detail's items. Each call therefore adds one more graph to the report,
        /// and the returned graph is already placed.
        /// </summary>
        public Telerik.Reporting.Graph PlotHourlyLineGraphs2(string graphName, List<TormeTo.ViewModel.SummaryHourlyVM> dataList, string categoryGraphGroup, string yAxisGroup, string yAxisGroup2, string font, string format, double yPosition)
        {

            Telerik.Reporting.Graph reportGraphName = new Telerik.Reporting.Graph();

            reportGraphName.Name = graphName;
            // The size is fixed at 6.3 by 1.8 inches, so with the 0.1-inch left offset the graph
            // spans 0.1 to 6.4 inches across.
            reportGraphName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.3), Telerik.Reporting.Drawing.Unit.Inch(1.8));
            // yPosition is the top edge in inches. Because each graph is 1.8 inches tall, graphs
            // stacked in one section need offsets at least 1.8 apart, for example 0.2 then 2.0, or
            // they overlap.
            reportGraphName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1), Telerik.Reporting.Drawing.Unit.Inch(yPosition));

            // The graph is added before its styling and series are set. The items collection holds
            // this same object, so the later changes still show up in the rendered report.
            detail.Items.Add(reportGraphName);

            reportGraphName.Style.Font.Size = new Unit(10d);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;

            reportGraphName.DataSource = dataList;

            GraphGroup categoryGroup = new GraphGroup();
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(categoryGraphGroup));
            reportGraphName.CategoryGroups.Add(categoryGroup);

            GraphGroup seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";
            reportGraphName.SeriesGroups.Add(seriesGroup);

            GraphAxis axisX = new GraphAxis();
            axisX.Name = "X Axis";
            DateTimeScale scaleX = new DateTimeScale();
            scaleX.LabelUnit = DateTimeScaleUnits.Hours;
            scaleX.LabelStep = 4;
            axisX.Scale = scaleX;
            axisX.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            axisX.Style.Font.Size = new Unit(9d);
            axisX.Style.Font.Style = System.Drawing.FontStyle.Regular;
            axisX.Style.Font.Name = font;
            axisX.TitleStyle.Font.Name = font;
            axisX.TitlePlacement = GraphAxisTitlePlacement.AfterTickMarks;
            axisX.MajorGridLineStyle.Visible = false;
            axisX.MinorGridLineStyle.Visible = false;
            axisX.Style.LineColor = Color.White;
            axisX.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisX.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisX.LabelFormat = "{0: dd/MM HH:mm}";

            GraphAxis axisY = new GraphAxis();
            axisY.Name = "Y Axis";
            axisY.Scale = new NumericalScale();
            axisY.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            axisY.Style.Font.Name = font;
            axisY.TitleStyle.Font.Name = font;
            axisY.Style.Font.Style = System.Drawing.FontStyle.Regular;
            axisY.Style.Font.Size = new Unit(10d);
            axisY.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisY.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisY.Style.LineColor = Color.White;
            // Only this primary Y axis receives the caller's format, as in PlotHourlyLineGraphs.
            axisY.LabelFormat = format;

            GraphAxis secondaryAxisY = new GraphAxis();
            secondaryAxisY.Name = "Y Axis 2";
            secondaryAxisY.Scale = new NumericalScale();
            secondaryAxisY.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor;
            secondaryAxisY.Style.Font.Name = font;
            secondaryAxisY.TitleStyle.Font.Name = font;
            secondaryAxisY.Style.Font.Style = System.Drawing.FontStyle.Regular;
            secondaryAxisY.Style.Font.Size = new Unit(10d);
            secondaryAxisY.MajorGridLineStyle.Visible = false;
            secondaryAxisY.MinorGridLineStyle.Visible = false;
            secondaryAxisY.Style.LineColor = Color.White;
            secondaryAxisY.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            secondaryAxisY.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            CartesianCoordinateSystem cartesianSystem5 = new CartesianCoordinateSystem();
            cartesianSystem5.Name = "cartesianCoordinateSystem5";
            cartesianSystem5.XAxis = axisX;
            cartesianSystem5.YAxis = axisY;
            cartesianSystem5.XAxis.Style.Font.Name = font;
            cartesianSystem5.YAxis.Style.Font.Name = font;
            // The Y axis crosses the X axis at the latest timestamp, as in the first method.
            cartesianSystem5.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Max;
            reportGraphName.CoordinateSystems.Add(cartesianSystem5);
            cartesianSystem5.XAxis.LabelAngle = 270;

            LineSeries transaction = new LineSeries();
            transaction.CategoryGroup = categoryGroup;
            transaction.CoordinateSystem = cartesianSystem5;
            transaction.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorIn;
            transaction.SeriesGroup = seriesGroup;
            transaction.Y = yAxisGroup;
            transaction.X = categoryGraphGroup;
            transaction.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;
            reportGraphName.Series.Add(transaction);
            transaction.ColorPalette = new ColorPalette(Color.FromArgb(63, 168, 202));
            transaction.ToolTip.Text = yAxisGroup;

            // The out line shares the category group, coordinate system and Y range with the in
            // line, as in PlotHourlyLineGraphs.
            LineSeries profitability = new LineSeries();
            profitability.CategoryGroup = categoryGroup;
            profitability.CoordinateSystem = cartesianSystem5;
            profitability.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorOut;
            profitability.SeriesGroup = seriesGroup;
            profitability.Y = yAxisGroup2;
            profitability.X = categoryGraphGroup;
            profitability.LineStyle.LineStyle = Telerik.Reporting.Drawing.LineStyle.Solid;

            reportGraphName.Legend.Position = GraphItemPosition.Bottom;
            reportGraphName.Series.Add(profitability);
            profitability.ColorPalette = new ColorPalette(Color.FromArgb(253, 131, 115));
            profitability.ToolTip.Text = yAxisGroup2;

            return reportGraphName;
        }

        /// <summary>
        /// Single-series variant with the same size, placement and X axis as PlotHourlyLineGraphs2.
        /// It takes no second Y expression and draws one stepped area on a fixed 0 to 1 Y scale.
        /// </summary>
        public Telerik.Reporting.Graph PlotHourlyLineGraphs3(string graphName, List<TormeTo.ViewModel.SummaryHourlyVM> dataList, string categoryGraphGroup, string yAxisGroup, string font, string format, double yPosition)
        {


            Telerik.Reporting.Graph reportGraphName = new Telerik.Reporting.Graph();
            reportGraphName.Name = graphName;
            reportGraphName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.3), Telerik.Reporting.Drawing.Unit.Inch(1.8));
            reportGraphName.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1), Telerik.Reporting.Drawing.Unit.Inch(yPosition));

            // Like PlotHourlyLineGraphs2, this adds the new graph to detail's items at once, so
            // the returned graph must not be added again.
            detail.Items.Add(reportGraphName);

            reportGraphName.Style.Font.Size = new Unit(10d);
            reportGraphName.Style.Font.Bold = false;
            reportGraphName.Style.Font.Name = font;

            reportGraphName.DataSource = dataList;

            GraphGroup categoryGroup = new GraphGroup();
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(categoryGraphGroup));
            reportGraphName.CategoryGroups.Add(categoryGroup);

            GraphGroup seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";
            reportGraphName.SeriesGroups.Add(seriesGroup);

            GraphAxis axisX = new GraphAxis();
            axisX.Name = "X Axis";
            DateTimeScale scaleX = new DateTimeScale();
            scaleX.LabelUnit = DateTimeScaleUnits.Hours;
            scaleX.LabelStep = 4;
            axisX.Scale = scaleX;
            axisX.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_Date;
            axisX.Style.Font.Size = new Unit(9d);
            axisX.Style.Font.Style = System.Drawing.FontStyle.Regular;
            axisX.Style.Font.Name = font;
            axisX.TitleStyle.Font.Name = font;
            axisX.TitlePlacement = GraphAxisTitlePlacement.AfterTickMarks;
            axisX.MajorGridLineStyle.Visible = false;
            axisX.MinorGridLineStyle.Visible = false;
            axisX.Style.LineColor = Color.White;
            axisX.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisX.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisX.LabelFormat = "{0: dd/MM HH:mm}";

            GraphAxis axisY = new GraphAxis();
            axisY.Name = "Y Axis";
            NumericalScale scaleY = new NumericalScale();
            // A fixed Minimum of 0, Maximum of 1 and LabelStep of 1 give exactly two Y labels, 0
            // and 1. The range does not grow with the data, so yAxisGroup is expected to evaluate
            // within 0 to 1.
            scaleY.Maximum = 1;
            scaleY.Minimum = 0;
            scaleY.LabelStep = 1;
            axisY.Scale = scaleY;
            // The axis title and the legend entry below use the same helper string, so only one
            // text needs changing to relabel both.
            axisY.Title = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_OnlineStatus;
            axisY.Style.Font.Name = font;
            axisY.TitleStyle.Font.Name = font;
            axisY.Style.Font.Style = System.Drawing.FontStyle.Regular;
            axisY.Style.Font.Size = new Unit(10d);
            axisY.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisY.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            axisY.Style.LineColor = Color.White;
            axisY.LabelFormat = format;

            CartesianCoordinateSystem cartesianSystem5 = new CartesianCoordinateSystem();
            cartesianSystem5.Name = "cartesianCoordinateSystem5";
            cartesianSystem5.XAxis = axisX;
            cartesianSystem5.YAxis = axisY;
            cartesianSystem5.XAxis.Style.Font.Name = font;
            cartesianSystem5.YAxis.Style.Font.Name = font;
            cartesianSystem5.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Max;
            reportGraphName.CoordinateSystems.Add(cartesianSystem5);
            cartesianSystem5.XAxis.LabelAngle = 270;

            // Uses a filled area series instead of a line, bound to the same category group,
            // series group and coordinate system pattern as the line methods.
            AreaSeries transaction = new AreaSeries();
            transaction.CategoryGroup = categoryGroup;
            transaction.CoordinateSystem = cartesianSystem5;
            transaction.LegendItem.Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_OnlineStatus;
            transaction.SeriesGroup = seriesGroup;
            // The step line type holds each value flat until the next category. A change from 1 at
            // 10:00 to 0 at 11:00 appears as a vertical drop at 11:00 rather than a slope between
            // the two hours.
            transaction.LineType = Telerik.Reporting.AreaSeries.LineTypes.Step;
            transaction.Y = yAxisGroup;
            transaction.X = categoryGraphGroup;
            reportGraphName.Series.Add(transaction);
            // The four-argument FromArgb takes alpha first, so this is green (RGB 50, 205, 50) at
            // alpha 225 of 255, slightly translucent.
            transaction.ColorPalette = new ColorPalette(Color.FromArgb(225, 50, 205, 50));
            // A zero-width outline means only the filled area is drawn, with no border along its
            // top edge.
            transaction.AreaStyle.LineWidth = new Unit(0);
            transaction.ToolTip.Text = yAxisGroup;

            // Puts the single legend entry at the bottom, the same position the two line methods
            // use.
            reportGraphName.Legend.Position = GraphItemPosition.Bottom;

            return reportGraphName;
        }
    }
}
