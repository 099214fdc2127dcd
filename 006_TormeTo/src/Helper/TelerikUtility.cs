/*
 * Builds Telerik Reporting Graph charts in code and supplies small helpers for formatting report
 * values. Each Plot method takes a Graph the caller already created, names it, usually binds the
 * data source, and then adds its parts. Those parts are one category group that groups rows by the
 * given x expression, one series group with no groupings, one or two Cartesian coordinate systems
 * with their own axes, and one to three series that point back at those groups and systems. The
 * same Graph instance is returned. The helpers pick a font size, turn numbers into text, choose an
 * up or down arrow image, build a Format expression, and pick a 1/1000/1000000 divisor;
 * CheckValueDenominator's result is the input DenominatedStringFormat expects.
 */
using Telerik.Reporting;
using System;
using System.Web;
using System.Web.Script.Serialization;
using Telerik.Reporting.Drawing;
using System.Drawing;

namespace TormeTo.Helper
{
    /// <summary>
    /// The class is static and has no fields, so calls share no state. Each Plot method changes
    /// only the Graph passed to it. Because every Plot method adds to the graph's collections
    /// rather than clearing them, calling two of them on one Graph leaves both sets of groups,
    /// systems and series in it.
    /// </summary>
    public static class TelerikUtility // Halaman ini untuk membuat Bar Chart pada Todays Performance Page. Untuk fungsi dan function-nya, jika tidak mengerti bisa cek Telerik Documentation (https://www.telerik.com/products/reporting.aspx)
    {
        /// <summary>
        /// Returns initialSize unchanged for short or empty text, and a smaller fixed size for long
        /// text. Example with lengthThreshold 20: a 25-character value with initialSize 18 gives
        /// 10, with initialSize 12 gives 8, and a 5-character value keeps initialSize.
        /// </summary>
        public static PointU AutoFontSizing(string value, int initialSize, int lengthThreshold) // Fungsi Report Builder
        {
            var initSize = initialSize;

            if (value.IsNotNullOrEmpty())
            {
                var stringValue = (string)value;

                // The comparison is >=, so text exactly lengthThreshold characters long already
                // counts as long.
                if (stringValue.Length >= lengthThreshold)
                {
                    // Only two reduced sizes exist. Any starting size of 16 or more drops to 10,
                    // and anything smaller drops to 8, even when 8 is larger than the start
                    // (initialSize 6 becomes 8).
                    if (initSize >= 16)
                        initSize = 10;
                    else
                        initSize = 8;
                }
                else
                    return new PointU(new Point(initSize));
            }

            // System.Drawing.Point(int) puts the low 16 bits of the int in X and the high 16 bits
            // in Y. A size such as 10 therefore becomes X = 10, Y = 0 before it is wrapped in
            // PointU. This line is also reached when value fails IsNotNullOrEmpty, returning
            // initialSize as given.
            return new PointU(new Point(initSize));
        }
        /// <summary>
        /// Produces display text with two decimals and no sign. Zero, including negative zero since
        /// -0.0 == 0 is true, becomes a dash. Every other value loses its sign, so direction has to
        /// be shown some other way.
        /// </summary>
        public static string FormatDouble(double input) // Fungsi Report Builder
        {
            if (input == 0)
            {
                // Only zero reaches this branch, and zero selects the third section of the custom
                // format. That section is a dash followed by an empty quoted literal, so the
                // result is "-".
                return string.Format("{0:0.00;-0;-\"\"}", input);
            }
            else
            {
                // The value is rounded to two places first and then made positive. Example:
                // -1234.567 rounds to -1234.57, Abs gives 1234.57, and N2 prints it with the
                // current culture's group and decimal separators. A tiny value such as 0.001 is
                // not zero here but rounds to 0 and prints as "0.00", not "-". Math.Round with no
                // mode rounds midpoints to even.
                return string.Format("{0:N2}", Math.Abs(Math.Round(input,2)));
            }
        }
        /// <summary>
        /// Maps the sign of value to an arrow picture: green for positive, red for negative, null
        /// for zero. NaN fails both comparisons and also gives null, so callers must accept a null
        /// image.
        /// </summary>
        public static Image GetDiffImage(double value) // Fungsi Report Builder
        {
            if (value > 0)
            {
                // Needs a live HttpContext.Current, so it only works while an ASP.NET request is
                // being handled. Server.MapPath turns the app-relative path into a disk path.
                // Image.FromFile keeps the file open until the returned image is disposed, which
                // makes the caller the owner of that image.
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/arrow-green.png"));
            }
            else if (value < 0)
            {
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/arrow-red.png"));
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Wraps a field expression in a Telerik Format call. Example: param "=Fields.Sales" and
        /// stringValue "Sales: {0:N2}" give "=Format('Sales: {0:N2}', Fields.Sales)". Used for the
        /// tooltips in PlotBarLineGraph_1YAxisLabel.
        /// </summary>
        public static string FormatExpressionBuilder(string param, string stringValue) // Fungsi Report Builder
        {
            // Any leading "=" is removed because the result supplies its own; without this,
            // "=Fields.Sales" would appear as a nested "=Fields.Sales" inside Format. Substring(0,
            // 1) throws on an empty param, and a null param throws before any check.
            if (param.Substring(0, 1) == "=")
            {
                param = param.Substring(1);
            }

            // stringValue is placed between single quotes as the format argument, and param, now
            // without "=", becomes the value argument.
            return "=Format('" + stringValue + "', " + param + ")";
        }
        /// <summary>
        /// Returns a fixed font family name as a plain string.
        /// </summary>
        public static string GetDefaultFontName() // Fungsi Report Builder
        {
            return "Arial Unicode MS";
        }

        /// <summary>
        /// Picks the divisor for scaling axis values. maxValue has to reach thirty times the unit,
        /// but minValue only has to reach the unit itself. Examples: max 50,000,000 gives
        /// 1,000,000; min 1,500,000 with max 2,000,000 also gives 1,000,000 through the min test;
        /// max 5,000 gives 1,000; min 999 with max 2,999 gives 1.
        /// </summary>
        public static long CheckValueDenominator(long minValue, long maxValue) // Fungsi Report Builder
        {
            // The checks run from largest to smallest, so a value that passes the million test
            // never reaches the thousand test.
            if ((maxValue >= 30000000) || (minValue >= 1000000))
                return 1000000;
            else if ((maxValue >= 3000) || (minValue >= 1000))
                return 1000;
            else
                return 1;
        }

        /// <summary>
        /// Pairs with CheckValueDenominator: 1,000,000 adds an M suffix, 1,000 adds a k suffix, and
        /// any other value, not just 1, gets the plain pattern. These patterns only append a letter
        /// and do not divide, so the number being formatted must already have been divided by the
        /// denominator.
        /// </summary>
        public static string DenominatedStringFormat(long denominator) // Fungsi Report Builder
        {
            if (denominator == 1000000)
                return "{0:## ##0.##M}";
            else if (denominator == 1000)
                return "{0:## ##0.##k}";
            else
                return "{0:## ##0}";
        }
        /// <summary>
        /// Builds a bare area chart for use as a small trend line. Both axes, their grid lines and
        /// the legend entry are hidden, so only the filled area shows. xAxis_CategoryGroup is the
        /// grouping expression for the x categories, and yAxisGroup is the expression for the
        /// plotted value.
        /// </summary>
        public static Graph PlotAreaGraph_NoAxes<T>(string graphName, Graph graph, T dataSource, string xAxis_CategoryGroup, string yAxisGroup) // Fungsi Report Builder
        {
            graph.Name = graphName;
            // After this line and the null-checked one below, graph.DataSource equals dataSource
            // in every case, null included.
            graph.DataSource = dataSource;

            if (dataSource != null)
            {
                graph.DataSource = dataSource;
            }

            // Rows are grouped into x categories by the xAxis_CategoryGroup expression. The series
            // below is tied to this group, so the group must exist on the graph before the series
            // refers to it.
            var categoryGroup = new GraphGroup();
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(xAxis_CategoryGroup));
            graph.CategoryGroups.Add(categoryGroup);

            // The series group has no Groupings, so the rows are not split into several series by
            // any field.
            var seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";
            graph.SeriesGroups.Add(seriesGroup);

            // A category scale spaces the x values as distinct labels rather than measuring them.
            // Hiding Style as well as both grid line styles removes the axis line, its labels and
            // the grid.
            var xaAxis = new GraphAxis();
            xaAxis.Name = "X Axis";
            xaAxis.Scale = new CategoryScale();
            xaAxis.Style.Visible = false;
            xaAxis.MajorGridLineStyle.Visible = false;
            xaAxis.MinorGridLineStyle.Visible = false;

            var yAxis = new GraphAxis();
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();
            yAxis.Style.Visible = false;
            yAxis.MajorGridLineStyle.Visible = false;
            yAxis.MinorGridLineStyle.Visible = false;

            // The coordinate system joins the two axes and is added to the graph. The series is
            // attached to this same instance through CoordinateSystem.
            var cs = new CartesianCoordinateSystem();
            cs.Name = "cartesianCoordinateSystemOverview";
            cs.XAxis = xaAxis;
            cs.YAxis = yAxis;
            graph.CoordinateSystems.Add(cs);

            // The series ties together the category group, series group and coordinate system
            // created above. Its value comes from the yAxisGroup expression, and its legend entry
            // is hidden.
            var series = new AreaSeries();
            series.CategoryGroup = categoryGroup;
            series.CoordinateSystem = cs;
            series.LegendItem.Style.Visible = false;
            series.SeriesGroup = seriesGroup;
            series.Y = yAxisGroup;

            // A palette with a single color is set on the whole graph, so every series it draws
            // uses that one color.
            graph.ColorPalette = new ColorPalette(Color.FromArgb(136, 217, 201));

            graph.Series.Add(series);

            return graph;
        }

        /// <summary>
        /// Builds the same bare area chart as PlotAreaGraph_NoAxes but never touches
        /// graph.DataSource. The caller must bind the data on the Graph separately, before or after
        /// this call.
        /// </summary>
        public static Graph PlotAreaGraph_NoAxes_HasDataSource(string graphName, Graph graph, string xAxis_CategoryGroup, string yAxisGroup) // Fungsi Report Builder
        {
            graph.Name = graphName;

            var categoryGroup = new GraphGroup();
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(xAxis_CategoryGroup));
            graph.CategoryGroups.Add(categoryGroup);

            var seriesGroup = new GraphGroup();
            seriesGroup.Name = "seriesGroup";
            graph.SeriesGroups.Add(seriesGroup);

            var xaAxis = new GraphAxis();
            xaAxis.Name = "X Axis";
            xaAxis.Scale = new CategoryScale();
            xaAxis.Style.Visible = false;
            xaAxis.MajorGridLineStyle.Visible = false;
            xaAxis.MinorGridLineStyle.Visible = false;

            var yAxis = new GraphAxis();
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();
            yAxis.Style.Visible = false;
            yAxis.MajorGridLineStyle.Visible = false;
            yAxis.MinorGridLineStyle.Visible = false;

            var cs = new CartesianCoordinateSystem();
            cs.Name = "cartesianCoordinateSystemOverview";
            cs.XAxis = xaAxis;
            cs.YAxis = yAxis;
            graph.CoordinateSystems.Add(cs);

            var series = new AreaSeries();
            series.CategoryGroup = categoryGroup;
            series.CoordinateSystem = cs;
            series.LegendItem.Style.Visible = false;
            series.SeriesGroup = seriesGroup;
            series.Y = yAxisGroup;

            graph.ColorPalette = new ColorPalette(Color.FromArgb(136, 217, 201));

            graph.Series.Add(series);

            return graph;
        }

        /// <summary>
        /// Builds a single-series bar chart with titled axes, labels rotated by xAxisLabelAngle
        /// (default 270), a legend on the right, and a tooltip on each bar. The font argument sets
        /// the graph's font family at size 10, not bold. format is used both as the Y axis label
        /// format and inside the tooltip text.
        /// </summary>
        public static Graph PlotBarGraph_Default<T>(string graphName, Graph graph, T dataSource, string xAxis_CategoryGraph, string xAxisName, string yAxisGroup, string yAxisName, string font, string format, int xAxisLabelAngle = 270) // Membuat Bar Graph Kosong
        {
            graph.Name = graphName;
            // These font settings are on the graph's own style; the axes below set their own size
            // 9 and the legend sets size 8.
            graph.Style.Font.Size = new Unit(10);
            graph.Style.Font.Bold = false;
            graph.Style.Font.Name = font;
            graph.DataSource = dataSource;

            var categoryGroup = new GraphGroup(); // Membuat CategoryGroup
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(xAxis_CategoryGraph)); // Group By Hour
            graph.CategoryGroups.Add(categoryGroup); // Menambahkan CategoryGroup pada Main Category

            var seriesGroup = new GraphGroup(); // Membuat seriesGroup
            seriesGroup.Name = "seriesGroup";
            graph.SeriesGroups.Add(seriesGroup); // Menambahkan SeriesGroup pada Main Category

            var xaAxis = new GraphAxis(); // Membuat X Axis
            xaAxis.Name = "X Axis";
            xaAxis.Scale = new CategoryScale();
            xaAxis.Title = xAxisName;
            xaAxis.Style.Font.Size = new Unit(9);
            xaAxis.TitlePlacement = GraphAxisTitlePlacement.Far;
            xaAxis.MajorGridLineStyle.Visible = false;
            xaAxis.MinorGridLineStyle.Visible = false;
            xaAxis.Style.LineColor = Color.White;
            xaAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xaAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            // Setting Minimum to 0 makes the value axis start at zero, so bar heights compare
            // against zero rather than against the smallest value in the data.
            var numericalScale = new NumericalScale();
            numericalScale.Minimum = 0;

            var yAxis = new GraphAxis(); // Membuat Y Axis
            yAxis.Name = "Y Axis";
            yAxis.Scale = numericalScale;
            yAxis.Title = yAxisName;
            yAxis.Style.Font.Size = new Unit(9);
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;
            yAxis.LabelFormat = format;

            var cs = new CartesianCoordinateSystem(); // Membuat CoordinateSystem untuk Graph
            cs.Name = "cartesianCoordinateSystem";
            cs.XAxis = xaAxis;
            cs.YAxis = yAxis;
            // CrossAxisPosition on the category scale sets where the Y axis meets the X axis.
            // Minimum places the value axis at the start of the categories.
            cs.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Minimum;
            graph.CoordinateSystems.Add(cs);

            // cs.XAxis is the same xaAxis object, so setting the angle through cs changes that
            // axis.
            cs.XAxis.LabelAngle = xAxisLabelAngle;

            var series = new BarSeries(); // Membuat Series Bar pada Graph
            series.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series.CoordinateSystem = cs; // Menghubungkan cs ke BarSeries
            series.LegendItem.Value = yAxisName;
            series.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series.Y = yAxisGroup;

            graph.Series.Add(series); // Menambahkan Series ke Graph

            // The series object was already added to graph.Series, but it is the same reference,
            // so setting its palette afterwards still takes effect.
            series.ColorPalette = new ColorPalette(Color.FromArgb(136, 217, 201)); // Set warna Bar

            // The tooltip text joins the axis name and the format. Example: yAxisName "Sales" with
            // format "{0:N0}" gives "Sales: {0:N0}", which Utility.Telerik_FormatExpression
            // combines with the yAxisGroup expression.
            series.ToolTip.Text = Utility.Telerik_FormatExpression(yAxisGroup, yAxisName + ": " + format);

            graph.Legend.Position = GraphItemPosition.RightCenter;
            graph.Legend.Style.Font.Size = new Unit(8);

            return graph;
        }

        /// <summary>
        /// Set up like PlotBarGraph_Default but draws a RangeBarSeries. Its Y axis uses a category
        /// scale with no label format, so format only reaches the tooltip.
        /// </summary>
        public static Graph PlotRangeBarChart<T>(string graphName, Graph graph, T dataSource, string xAxis_CategoryGraph, string xAxisName, string yAxisGroup, string yAxisName, string font, string format, int xAxisLabelAngle = 270) // Membuat Bar Graph Kosong
        {
            graph.Name = graphName;
            graph.Style.Font.Size = new Unit(10);
            graph.Style.Font.Bold = false;
            graph.Style.Font.Name = font;
            graph.DataSource = dataSource;

            var categoryGroup = new GraphGroup(); // Membuat CategoryGroup
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(xAxis_CategoryGraph)); // Group By Hour
            graph.CategoryGroups.Add(categoryGroup); // Menambahkan CategoryGroup pada Main Category

            var seriesGroup = new GraphGroup(); // Membuat seriesGroup
            seriesGroup.Name = "seriesGroup";
            graph.SeriesGroups.Add(seriesGroup); // Menambahkan SeriesGroup pada Main Category

            var xaAxis = new GraphAxis(); // Membuat X Axis
            xaAxis.Name = "X Axis";
            xaAxis.Scale = new CategoryScale();
            xaAxis.Title = xAxisName;
            xaAxis.Style.Font.Size = new Unit(9);
            xaAxis.TitlePlacement = GraphAxisTitlePlacement.Far;
            xaAxis.MajorGridLineStyle.Visible = false;
            xaAxis.MinorGridLineStyle.Visible = false;
            xaAxis.Style.LineColor = Color.White;
            xaAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xaAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            var yAxis = new GraphAxis(); // Membuat Y Axis
            yAxis.Name = "Y Axis";
            // A CategoryScale on the value axis places Y values as discrete labels rather than on
            // a numeric range. This is the main difference from PlotBarGraph_Default.
            yAxis.Scale = new CategoryScale();
            yAxis.Title = yAxisName;
            yAxis.Style.Font.Size = new Unit(9);
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;

            var cs = new CartesianCoordinateSystem(); // Membuat CoordinateSystem untuk Graph
            cs.Name = "cartesianCoordinateSystem";
            cs.XAxis = xaAxis;
            cs.YAxis = yAxis;
            cs.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Minimum;
            graph.CoordinateSystems.Add(cs);

            cs.XAxis.LabelAngle = xAxisLabelAngle;

            var series = new RangeBarSeries(); // Membuat Series Bar pada Graph
            series.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series.CoordinateSystem = cs; // Menghubungkan cs ke BarSeries
            series.LegendItem.Value = yAxisName;
            series.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series.Y = yAxisGroup;

            graph.Series.Add(series); // Menambahkan Series ke Graph

            series.ColorPalette = new ColorPalette(Color.FromArgb(136, 217, 201)); // Set warna Bar

            // Built the same way as the bar chart tooltip: axis name, ": " and format, combined
            // with the yAxisGroup expression.
            series.ToolTip.Text = Utility.Telerik_FormatExpression(yAxisGroup, yAxisName + ": " + format);

            graph.Legend.Position = GraphItemPosition.RightCenter;
            graph.Legend.Style.Font.Size = new Unit(8);

            return graph;
        }

        /// <summary>
        /// Draws bars on a left value axis and a smooth, filled area on a second value axis on the
        /// right. Both share one category group, so each x category gets one bar and one area
        /// point. yAxisFormat2 falls back to yAxisFormat when left empty.
        /// </summary>
        public static Graph PlotBarAreaGraph_2YAxisLabel<T>(string graphName, Graph graph, T dataSource, string xAxis_CategoryGroup, string xAxisName, string yAxisGroup, string yAxisName, string yAxisGroup2, string yAxisName2, string font, string yAxisFormat, string yAxisFormat2 = "", int xAxisLabelAngle = 270) // Membuat Bar Graph Kosong
        {
            // Only the exact empty string triggers the fallback. A null yAxisFormat2 is kept as
            // null.
            if (yAxisFormat2 == "")
            {
                yAxisFormat2 = yAxisFormat;
            }

            graph.Name = graphName;
            graph.DataSource = dataSource;

            var categoryGroup = new GraphGroup(); // Membuat CategoryGroup
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(xAxis_CategoryGroup)); // Group By Hour
            graph.CategoryGroups.Add(categoryGroup); // Menambahkan CategoryGroup pada Main Category

            var seriesGroup = new GraphGroup(); // Membuat seriesGroup
            seriesGroup.Name = "seriesGroup";
            graph.SeriesGroups.Add(seriesGroup); // Menambahkan SeriesGroup pada Main Category

            var xaAxis = new GraphAxis(); // Membuat X Axis
            xaAxis.Name = "X Axis";
            xaAxis.Scale = new CategoryScale();
            xaAxis.Title = xAxisName;
            xaAxis.Style.Font.Size = new Unit(9);
            xaAxis.TitlePlacement = GraphAxisTitlePlacement.Far;
            xaAxis.MajorGridLineStyle.Visible = false;
            xaAxis.MinorGridLineStyle.Visible = false;
            xaAxis.Style.LineColor = Color.White;
            xaAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xaAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            // The second coordinate system needs its own X axis. This one is hidden entirely, so
            // only the first X axis shows its labels and title.
            var xaAxis2 = new GraphAxis(); // Membuat X Axis
            xaAxis2.Name = "X Axis 2";
            xaAxis2.Scale = new CategoryScale();
            xaAxis2.Style.Visible = false;
            xaAxis2.MajorGridLineStyle.Visible = false;
            xaAxis2.MinorGridLineStyle.Visible = false;

            // This NumericalScale instance is given to both Y axes below, so both axes refer to
            // one scale object whose Minimum is 0.
            var numericalScale = new NumericalScale();
            numericalScale.Minimum = 0;

            var yAxis = new GraphAxis(); // Membuat Y Axis
            yAxis.Name = "Y Axis";
            yAxis.Scale = numericalScale;
            yAxis.Title = yAxisName;
            yAxis.Style.Font.Size = new Unit(9);
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;
            yAxis.LabelFormat = yAxisFormat;

            // The right-hand axis hides its grid lines, so the only grid drawn is the one from the
            // left axis.
            var yAxis2 = new GraphAxis(); // Membuat Y Axis
            yAxis2.Name = "Y Axis 2";
            yAxis2.Scale = numericalScale;
            yAxis2.Title = yAxisName2;
            yAxis2.Style.Font.Size = new Unit(9);
            yAxis2.MajorGridLineStyle.Visible = false;
            yAxis2.MinorGridLineStyle.Visible = false;
            yAxis2.Style.LineColor = Color.White;
            yAxis2.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis2.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis2.LabelFormat = yAxisFormat2;

            var cs = new CartesianCoordinateSystem(); // Membuat CoordinateSystem untuk Graph
            cs.Name = "cartesianCoordinateSystem";
            cs.XAxis = xaAxis;
            cs.YAxis = yAxis;
            // Minimum on the first X axis puts its Y axis at the start of the categories. The
            // second system uses Maximum, which places Y Axis 2 at the far end, opposite the
            // first.
            cs.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Minimum;

            cs.XAxis.LabelAngle = xAxisLabelAngle;
            graph.CoordinateSystems.Add(cs);

            var cs6 = new CartesianCoordinateSystem(); // Membuat CoordinateSystem untuk Graph
            cs6.Name = "cartesianCoordinateSystem6";
            cs6.XAxis = xaAxis2;
            cs6.YAxis = yAxis2;
            cs6.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Maximum;
            graph.CoordinateSystems.Add(cs6);

            var series = new BarSeries(); // Membuat Series Bar pada Graph
            series.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series.CoordinateSystem = cs; // Menghubungkan cs ke BarSeries
            series.LegendItem.Value = yAxisName;
            series.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series.Y = yAxisGroup;

            // This bar color differs from the one used by the other bar methods in this class.
            series.ColorPalette = new ColorPalette(Color.FromArgb(18, 179, 148)); // Set warna Bar

            series.ToolTip.Text = Utility.Telerik_FormatExpression(yAxisGroup, yAxisName + ": " + yAxisFormat);

            var series6 = new AreaSeries(); // Membuat Series Bar pada Graph
            series6.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series6.CoordinateSystem = cs6; // Menghubungkan cs ke BarSeries
            series6.LegendItem.Value = yAxisName2;
            // The legend mark is given the same color as the area's outline rather than a color
            // from the area's translucent palette.
            series6.LegendItem.MarkStyle.BackgroundColor = Color.FromArgb(91, 166, 214);
            series6.LegendItem.Style.Visible = true;
            series6.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series6.Y = yAxisGroup2;

            series6.AreaStyle.LineStyle = LineStyle.Solid;

            series6.AreaStyle.LineColor = Color.FromArgb(91, 166, 214);
            // The LineType and marker members are reached through a cast to LineSeries. AreaSeries
            // derives from LineSeries, so the cast returns the same series object, and Smooth
            // makes the area's outline curved.
            series6.AreaStyle.LineWidth = new Unit(1);
            (series6 as LineSeries).LineType = LineSeries.LineTypes.Smooth;

            (series6 as LineSeries).MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            (series6 as LineSeries).MarkerSize = new Unit(10);

            // A color made from alpha 0 and black is fully transparent. The markers are switched
            // on but draw no fill and no outline.
            series6.DataPointStyle.BackgroundColor = Color.FromArgb(0, Color.Black);
            series6.DataPointStyle.LineColor = Color.FromArgb(0, Color.Black);
            series6.DataPointStyle.Visible = true;

            // An alpha of 128 out of 255 makes the area fill partly see-through, so bars behind it
            // remain visible.
            series6.ColorPalette = new ColorPalette(Color.FromArgb(128, 136, 217, 201));

            series6.ToolTip.Text = Utility.Telerik_FormatExpression(yAxisGroup2, yAxisName2 + ": " + yAxisFormat2);

            // The area series is added first and the bar series second, so the area comes first in
            // graph.Series.
            graph.Series.Add(series6); // Menambahkan Series ke Graph
            graph.Series.Add(series); // Menambahkan Series ke Graph

            graph.Legend.Position = GraphItemPosition.RightTop;
            graph.Legend.Style.Font.Size = new Unit(8);

            return graph;
        }

        /// <summary>
        /// Draws bars on a left value axis and a dashed black line on a separate right value axis,
        /// both grouped by the same category group. Unlike PlotBarAreaGraph_2YAxisLabel, each Y
        /// axis gets its own NumericalScale with no Minimum, and the bar series is added before the
        /// line.
        /// </summary>
        public static Graph PlotBarLineGraph_2YAxisLabel<T>(string graphName, Graph graph, T dataSource, string xAxis_CategoryGroup, string xAxisName, string yAxisGroup, string yAxisName, string yAxisGroup2, string yAxisName2, string font, string yAxisFormat, string yAxisFormat2 = "", int xAxisLabelAngle = 270) // Membuat Bar Graph Kosong
        {
            if (yAxisFormat2 == "")
            {
                yAxisFormat2 = yAxisFormat;
            }

            graph.Name = graphName;
            graph.DataSource = dataSource;

            var categoryGroup = new GraphGroup(); // Membuat CategoryGroup
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(xAxis_CategoryGroup)); // Group By Hour
            graph.CategoryGroups.Add(categoryGroup); // Menambahkan CategoryGroup pada Main Category

            var seriesGroup = new GraphGroup(); // Membuat seriesGroup
            seriesGroup.Name = "seriesGroup";
            graph.SeriesGroups.Add(seriesGroup); // Menambahkan SeriesGroup pada Main Category

            var xaAxis = new GraphAxis(); // Membuat X Axis
            xaAxis.Name = "X Axis";
            xaAxis.Scale = new CategoryScale();
            xaAxis.Title = xAxisName;
            xaAxis.Style.Font.Size = new Unit(9);
            xaAxis.TitlePlacement = GraphAxisTitlePlacement.Far;
            xaAxis.MajorGridLineStyle.Visible = false;
            xaAxis.MinorGridLineStyle.Visible = false;
            xaAxis.Style.LineColor = Color.White;
            xaAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xaAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            var xaAxis2 = new GraphAxis(); // Membuat X Axis
            xaAxis2.Name = "X Axis 2";
            xaAxis2.Scale = new CategoryScale();
            xaAxis2.Style.Visible = false;
            xaAxis2.MajorGridLineStyle.Visible = false;
            xaAxis2.MinorGridLineStyle.Visible = false;

            // Separate NumericalScale instances let each Y axis get its own range from its own
            // series.
            var yAxis = new GraphAxis(); // Membuat Y Axis
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();
            yAxis.Title = yAxisName;
            yAxis.Style.Font.Size = new Unit(9);
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;
            yAxis.LabelFormat = yAxisFormat;

            var yAxis2 = new GraphAxis(); // Membuat Y Axis
            yAxis2.Name = "Y Axis 2";
            yAxis2.Scale = new NumericalScale();
            yAxis2.Title = yAxisName2;
            yAxis2.Style.Font.Size = new Unit(9);
            yAxis2.MajorGridLineStyle.Visible = false;
            yAxis2.MinorGridLineStyle.Visible = false;
            yAxis2.Style.LineColor = Color.White;
            yAxis2.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis2.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis2.LabelFormat = yAxisFormat2;

            var cs = new CartesianCoordinateSystem(); // Membuat CoordinateSystem untuk Graph
            cs.Name = "cartesianCoordinateSystem";
            cs.XAxis = xaAxis;
            cs.YAxis = yAxis;
            cs.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Minimum;

            cs.XAxis.LabelAngle = xAxisLabelAngle;
            graph.CoordinateSystems.Add(cs);

            var cs6 = new CartesianCoordinateSystem(); // Membuat CoordinateSystem untuk Graph
            cs6.Name = "cartesianCoordinateSystem6";
            cs6.XAxis = xaAxis2;
            cs6.YAxis = yAxis2;
            // Maximum puts Y Axis 2 at the far end of the category range, on the side opposite the
            // first Y axis.
            cs6.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Maximum;
            graph.CoordinateSystems.Add(cs6);

            var series = new BarSeries(); // Membuat Series Bar pada Graph
            series.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series.CoordinateSystem = cs; // Menghubungkan cs ke BarSeries
            series.LegendItem.Value = yAxisName;
            series.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series.Y = yAxisGroup;

            series.ColorPalette = new ColorPalette(Color.FromArgb(136, 217, 201)); // Set warna Bar

            series.ToolTip.Text = Utility.Telerik_FormatExpression(yAxisGroup, yAxisName + ": " + yAxisFormat);

            graph.Series.Add(series);

            var series6 = new LineSeries(); // Membuat Series Bar pada Graph
            series6.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series6.CoordinateSystem = cs6; // Menghubungkan cs ke BarSeries
            series6.LegendItem.Value = yAxisName2;
            series6.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series6.Y = yAxisGroup2;

            // The line is dashed and colored by its single black palette. Its circle markers use
            // transparent colors, so they draw no fill and no outline.
            series6.LineStyle.LineStyle = LineStyle.Dashed;
            series6.MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            series6.MarkerSize = new Unit(10);

            // Alpha 0 makes the marker fill and outline invisible while DataPointStyle stays
            // visible.
            series6.DataPointStyle.BackgroundColor = Color.FromArgb(0, Color.Black);
            series6.DataPointStyle.LineColor = Color.FromArgb(0, Color.Black);
            series6.DataPointStyle.Visible = true;

            series6.ColorPalette = new ColorPalette(Color.Black);

            series6.ToolTip.Text = Utility.Telerik_FormatExpression(yAxisGroup2, yAxisName2 + ": " + yAxisFormat2);

            graph.Series.Add(series6); // Menambahkan Series ke Graph

            graph.Legend.Position = GraphItemPosition.RightTop;
            graph.Legend.Style.Font.Size = new Unit(8);

            return graph;
        }

        /// <summary>
        /// Draws three dashed line series grouped by the same category group. The first and third
        /// use the left axis (cs), and the second uses the right axis (cs6). Each series has its
        /// own marker and line color.
        /// </summary>
        public static Graph PlotLineGraph_2YAxisLabel<T>(string graphName, Graph graph, T dataSource, string xAxis_CategoryGroup, string xAxisName, string yAxisGroup, string yAxisName, string yAxisGroup2, string yAxisName2, string yAxisGroup3, string yAxisName3, string yAxisName4, string font, string yAxisFormat, string yAxisFormat2 = "", int xAxisLabelAngle = 270) // Membuat Line Graph Kosong
        {
            graph.Name = graphName;
            graph.DataSource = dataSource;

            var categoryGroup = new GraphGroup(); // Membuat CategoryGroup
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(xAxis_CategoryGroup)); // Group By Hour
            graph.CategoryGroups.Add(categoryGroup); // Menambahkan CategoryGroup pada Main Category

            var seriesGroup = new GraphGroup(); // Membuat seriesGroup
            seriesGroup.Name = "seriesGroup";
            graph.SeriesGroups.Add(seriesGroup); // Menambahkan SeriesGroup pada Main Category

            var xaAxis = new GraphAxis(); // Membuat X Axis
            xaAxis.Name = "X Axis";
            xaAxis.Scale = new CategoryScale();
            xaAxis.Title = xAxisName;
            xaAxis.Style.Font.Size = new Unit(9);
            xaAxis.TitlePlacement = GraphAxisTitlePlacement.Far;
            xaAxis.MajorGridLineStyle.Visible = false;
            xaAxis.MinorGridLineStyle.Visible = false;
            xaAxis.Style.LineColor = Color.White;
            xaAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xaAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            var xaAxis2 = new GraphAxis(); // Membuat X Axis
            xaAxis2.Name = "X Axis 2";
            xaAxis2.Scale = new CategoryScale();
            xaAxis2.Style.Visible = false;
            xaAxis2.MajorGridLineStyle.Visible = false;
            xaAxis2.MinorGridLineStyle.Visible = false;

            var yAxis = new GraphAxis(); // Membuat Y Axis
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();
            yAxis.Title = yAxisName;
            yAxis.Style.Font.Size = new Unit(9);
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;
            yAxis.LabelFormat = yAxisFormat;

            var yAxis2 = new GraphAxis(); // Membuat Y Axis
            yAxis2.Name = "Y Axis 2";
            yAxis2.Scale = new NumericalScale();
            yAxis2.Title = yAxisName2;
            yAxis2.Style.Font.Size = new Unit(9);
            yAxis2.MajorGridLineStyle.Visible = false;
            yAxis2.MinorGridLineStyle.Visible = false;
            yAxis2.Style.LineColor = Color.White;
            yAxis2.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis2.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            // The right axis labels use yAxisFormat, the same format as the left axis.
            yAxis2.LabelFormat = yAxisFormat;

            var cs = new CartesianCoordinateSystem(); // Membuat CoordinateSystem untuk Graph
            cs.Name = "cartesianCoordinateSystem";
            cs.XAxis = xaAxis;
            cs.YAxis = yAxis;
            cs.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Minimum;
            cs.XAxis.LabelAngle = xAxisLabelAngle;
            graph.CoordinateSystems.Add(cs);

            var cs6 = new CartesianCoordinateSystem(); // Membuat CoordinateSystem untuk Graph
            cs6.Name = "cartesianCoordinateSystem6";
            cs6.XAxis = xaAxis2;
            cs6.YAxis = yAxis2;
            cs6.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Maximum;
            graph.CoordinateSystems.Add(cs6);

            var series = new LineSeries(); // Membuat Series Bar pada Graph
            series.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series.CoordinateSystem = cs; // Menghubungkan cs ke BarSeries
            // The first line's legend text comes from yAxisName4. yAxisName is only used as the
            // left axis title.
            series.LegendItem.Value = yAxisName4;
            series.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series.Y = yAxisGroup;
            series.LineStyle.LineStyle = LineStyle.Dashed;
            series.MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            series.MarkerSize = new Unit(5);
            series.DataPointStyle.BackgroundColor = Color.FromArgb(63, 168, 202);
            series.DataPointStyle.LineColor = Color.FromArgb(63, 168, 202);
            series.DataPointStyle.Visible = true;
            series.ColorPalette = new ColorPalette(Color.FromArgb(63, 168, 202));

            series.ToolTip.Text = Utility.Telerik_FormatExpression(yAxisGroup, yAxisName4 + ": " + yAxisFormat);

            graph.Series.Add(series); // Menambahkan Series ke Graph

            // This is the only series on cs6, so only its values set the range of the right axis.
            var series6 = new LineSeries(); // Membuat Series Bar pada Graph
            series6.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series6.CoordinateSystem = cs6; // Menghubungkan cs ke BarSeries
            series6.LegendItem.Value = yAxisName2;
            series6.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series6.Y = yAxisGroup2;
            series6.LineStyle.LineStyle = LineStyle.Dashed;
            series6.MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            series6.MarkerSize = new Unit(5);
            series6.DataPointStyle.BackgroundColor = Color.FromArgb(51, 255, 51);
            series6.DataPointStyle.LineColor = Color.FromArgb(51, 255, 51);
            series6.DataPointStyle.Visible = true;
            series6.ColorPalette = new ColorPalette(Color.FromArgb(51, 255, 51));

            // A literal "%" is added after the format. Example: yAxisName2 "Rate" with yAxisFormat
            // "{0:N2}" gives "Rate: {0:N2}%", which is combined with the yAxisGroup2 expression.
            series6.ToolTip.Text = Utility.Telerik_FormatExpression(yAxisGroup2, yAxisName2 + ": " + yAxisFormat + "%");

            graph.Series.Add(series6); // Menambahkan Series ke Graph

            // The third series shares the left coordinate system with the first, so both are
            // measured on one axis.
            var series7 = new LineSeries(); // Membuat Series Bar pada Graph
            series7.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series7.CoordinateSystem = cs; // Menghubungkan cs ke BarSeries
            series7.LegendItem.Value = yAxisName3;
            series7.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series7.Y = yAxisGroup3;

            series7.LineStyle.LineStyle = LineStyle.Dashed;
            series7.MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            series7.MarkerSize = new Unit(5);
            series7.DataPointStyle.BackgroundColor = Color.FromArgb(253, 131, 115);
            series7.DataPointStyle.LineColor = Color.FromArgb(253, 131, 115);
            series7.DataPointStyle.Visible = true;
            series7.ColorPalette = new ColorPalette(Color.FromArgb(253, 131, 115));

            series7.ToolTip.Text = Utility.Telerik_FormatExpression(yAxisGroup3, yAxisName3 + ": " + yAxisFormat);

            graph.Series.Add(series7); // Menambahkan Series ke Graph

            graph.Legend.Position = GraphItemPosition.RightTop;
            graph.Legend.Style.Font.Size = new Unit(8);

            return graph;
        }

        /// <summary>
        /// Draws bars and a dashed black line on one shared coordinate system, so both series are
        /// measured on the same left axis. The legend position can be chosen and defaults to
        /// RightCenter. yAxisFormat2 only affects the line's tooltip.
        /// </summary>
        public static Graph PlotBarLineGraph_1YAxisLabel<T>(string graphName, Graph graph, T dataSource, string xAxis_CategoryGroup, string xAxisName, string yAxisLabel, string yAxisGroup, string yAxisName, string yAxisGroup2, string yAxisName2, string font, string yAxisFormat, string yAxisFormat2 = "", int xAxisLabelAngle = 270, GraphItemPosition graphItemPosition = GraphItemPosition.RightCenter) // Membuat Bar Graph Kosong
        {
            if (yAxisFormat2 == "")
            {
                yAxisFormat2 = yAxisFormat;
            }

            graph.Name = graphName;
            graph.DataSource = dataSource;

            var categoryGroup = new GraphGroup(); // Membuat CategoryGroup
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(xAxis_CategoryGroup)); // Group By Hour
            graph.CategoryGroups.Add(categoryGroup); // Menambahkan CategoryGroup pada Main Category

            var seriesGroup = new GraphGroup(); // Membuat seriesGroup
            seriesGroup.Name = "seriesGroup";
            graph.SeriesGroups.Add(seriesGroup); // Menambahkan SeriesGroup pada Main Category

            var xaAxis = new GraphAxis(); // Membuat X Axis
            xaAxis.Name = "X Axis";
            xaAxis.Scale = new CategoryScale();
            xaAxis.Title = xAxisName;
            xaAxis.Style.Font.Size = new Unit(9);
            xaAxis.TitlePlacement = GraphAxisTitlePlacement.Far;
            xaAxis.MajorGridLineStyle.Visible = false;
            xaAxis.MinorGridLineStyle.Visible = false;
            xaAxis.Style.LineColor = Color.White;
            xaAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xaAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            var yAxis = new GraphAxis(); // Membuat Y Axis
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();
            yAxis.Title = yAxisName;
            yAxis.Style.Font.Size = new Unit(9);
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;
            yAxis.LabelFormat = yAxisFormat;

            var cs = new CartesianCoordinateSystem(); // Membuat CoordinateSystem untuk Graph
            cs.Name = "cartesianCoordinateSystem";
            cs.XAxis = xaAxis;
            cs.YAxis = yAxis;
            // cs.YAxis is the yAxis object built above, so this replaces the yAxisName title set
            // earlier. Example: yAxisName "Sales" and yAxisLabel "Amount" leave the axis titled
            // "Amount", while "Sales" remains the bar's legend text.
            cs.YAxis.Title = yAxisLabel;
            cs.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Minimum;
            graph.CoordinateSystems.Add(cs);

            cs.XAxis.LabelAngle = xAxisLabelAngle;

            var series = new BarSeries(); // Membuat Series Bar pada Graph
            series.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series.CoordinateSystem = cs; // Menghubungkan cs ke BarSeries
            series.LegendItem.Value = yAxisName;
            series.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series.Y = yAxisGroup;

            graph.Series.Add(series); // Menambahkan Series ke Graph

            series.ColorPalette = new ColorPalette(Color.FromArgb(136, 217, 201)); // Set warna Bar

            // Tooltips here are built with FormatExpressionBuilder. Example: yAxisGroup
            // "=Fields.Sales", yAxisName "Sales" and yAxisFormat "{0:N0}" give "=Format('Sales:
            // {0:N0}', Fields.Sales)".
            series.ToolTip.Text = FormatExpressionBuilder(yAxisGroup, yAxisName + ": " + yAxisFormat);

            // The line series uses cs, the same coordinate system as the bars, so both share one Y
            // scale.
            var series2 = new LineSeries(); // Membuat Series Bar pada Graph
            series2.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series2.CoordinateSystem = cs; // Menghubungkan cs ke BarSeries
            series2.LegendItem.Value = yAxisName2;
            series2.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series2.Y = yAxisGroup2;
            series2.LineStyle.LineStyle = LineStyle.Dashed;

            series2.ToolTip.Text = FormatExpressionBuilder(yAxisGroup2, yAxisName2 + ": " + yAxisFormat2);

            series2.LineStyle.LineColor = Color.Black;
            series2.MarkerType = Telerik.Reporting.DataPointMarkerType.Circle;
            series2.MarkerSize = new Unit(10);
            series2.DataPointStyle.Visible = true;
            // FromArgb(0, 0, 0, 0) is fully transparent, so the size 10 circle markers are drawn
            // without a visible fill or outline.
            series2.DataPointStyle.BackgroundColor = Color.FromArgb(0, 0, 0, 0);
            series2.DataPointStyle.LineColor = Color.FromArgb(0, 0, 0, 0);

            graph.Series.Add(series2);

            series2.ColorPalette = new ColorPalette(Color.Black); // Set warna Bar

            graph.Legend.Position = graphItemPosition;
            graph.Legend.Style.Font.Size = new Unit(8);

            return graph;
        }

        /// <summary>
        /// Same single-axis bar and dashed line layout as PlotBarLineGraph_1YAxisLabel. Here the
        /// bar tooltip is built with Utility.Telerik_FormatExpression and adds tooltipUnit after
        /// the format, and the line series gets no tooltip and no markers.
        /// </summary>
        public static Graph PlotBarLineGraph_1YAxisLabel_CustomizableTooltip<T>(string graphName, Graph graph, T dataSource, string xAxis_CategoryGroup, string xAxisName, string yAxisLabel, string yAxisGroup, string yAxisName, string yAxisGroup2, string yAxisName2, string font, string yAxisFormat, string yAxisFormat2 = "", int xAxisLabelAngle = 270, GraphItemPosition graphItemPosition = GraphItemPosition.RightCenter, string tooltipUnit = "") // Membuat Bar Graph Kosong
        {
            if (yAxisFormat2 == "")
            {
                yAxisFormat2 = yAxisFormat;
            }

            graph.Name = graphName;
            graph.DataSource = dataSource;

            var categoryGroup = new GraphGroup(); // Membuat CategoryGroup
            categoryGroup.Name = "categoryGroup";
            categoryGroup.Groupings.Add(new Grouping(xAxis_CategoryGroup)); // Group By Hour
            graph.CategoryGroups.Add(categoryGroup); // Menambahkan CategoryGroup pada Main Category

            var seriesGroup = new GraphGroup(); // Membuat seriesGroup
            seriesGroup.Name = "seriesGroup";
            graph.SeriesGroups.Add(seriesGroup); // Menambahkan SeriesGroup pada Main Category

            var xaAxis = new GraphAxis(); // Membuat X Axis
            xaAxis.Name = "X Axis";
            xaAxis.Scale = new CategoryScale();
            xaAxis.Title = xAxisName;
            xaAxis.Style.Font.Size = new Unit(9);
            xaAxis.TitlePlacement = GraphAxisTitlePlacement.Far;
            xaAxis.MajorGridLineStyle.Visible = false;
            xaAxis.MinorGridLineStyle.Visible = false;
            xaAxis.Style.LineColor = Color.White;
            xaAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            xaAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;

            var yAxis = new GraphAxis(); // Membuat Y Axis
            yAxis.Name = "Y Axis";
            yAxis.Scale = new NumericalScale();
            yAxis.Title = yAxisName;
            yAxis.Style.Font.Size = new Unit(9);
            yAxis.MajorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.MinorTickMarkDisplayType = GraphAxisTickMarkDisplayType.None;
            yAxis.Style.LineColor = Color.White;
            yAxis.LabelFormat = yAxisFormat;

            var cs = new CartesianCoordinateSystem(); // Membuat CoordinateSystem untuk Graph
            cs.Name = "cartesianCoordinateSystem";
            cs.XAxis = xaAxis;
            cs.YAxis = yAxis;
            cs.YAxis.Title = yAxisLabel;
            cs.XAxis.Scale.CrossAxisPosition = GraphScaleCrossAxisPosition.Minimum;
            graph.CoordinateSystems.Add(cs);

            cs.XAxis.LabelAngle = xAxisLabelAngle;

            var series = new BarSeries(); // Membuat Series Bar pada Graph
            series.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series.CoordinateSystem = cs; // Menghubungkan cs ke BarSeries
            series.LegendItem.Value = yAxisName;
            series.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series.Y = yAxisGroup;

            graph.Series.Add(series); // Menambahkan Series ke Graph

            series.ColorPalette = new ColorPalette(Color.FromArgb(136, 217, 201)); // Set warna Bar

            // tooltipUnit is added directly after the format with no separator. Example: yAxisName
            // "Weight", yAxisFormat "{0:N1}" and tooltipUnit " kg" give "Weight: {0:N1} kg". The
            // default empty tooltipUnit leaves the text as in the other bar methods.
            series.ToolTip.Text = Utility.Telerik_FormatExpression(yAxisGroup, yAxisName + ": " + yAxisFormat + tooltipUnit);

            // The line is dashed, colored black by its line style and palette, and drawn on the
            // same coordinate system as the bars.
            var series2 = new LineSeries(); // Membuat Series Bar pada Graph
            series2.CategoryGroup = categoryGroup; // Menghubungkan categoryGroup ke BarSeries
            series2.CoordinateSystem = cs; // Menghubungkan cs ke BarSeries
            series2.LegendItem.Value = yAxisName2;
            series2.SeriesGroup = seriesGroup; // Menghubungkan seriesGroup ke BarSeries
            series2.Y = yAxisGroup2;
            series2.LineStyle.LineStyle = LineStyle.Dashed;
            series2.LineStyle.LineColor = Color.Black;

            series2.ColorPalette = new ColorPalette(Color.Black); // Set warna Bar
            graph.Series.Add(series2);

            graph.Legend.Position = graphItemPosition;
            graph.Legend.Style.Font.Size = new Unit(8);

            return graph;
        }
    }
}
