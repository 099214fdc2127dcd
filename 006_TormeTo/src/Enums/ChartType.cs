/*
 * Named string constants: Colors gives two hex colour values and ChartType gives lowercase
 * chart-type identifiers. Each property is a getter returning a literal, so the values cannot be
 * reassigned, and callers compare or pass plain strings.
 */
using System;
using System.Web;

namespace TormeTo.Enums
{
    public class Colors
    {
        /// <summary>
        /// Values are six-digit hex strings with a leading #.
        /// </summary>
        public static String ORANGE { get { return "#F9BD71"; } }
        public static String GREEN { get { return "#8EC343"; } }
    }

    public class ChartType
    {
        /// <summary>
        /// Identifiers are lowercase with no separators, so a multi-word constant such as
        /// AREA_SPLINE_RANGE maps to areasplinerange. Comparisons against them with == are
        /// case-sensitive.
        /// </summary>
        public static String LINE { get { return "line"; } }
        public static String BAR { get { return "bar"; } }
        public static String COLUMN { get { return "column"; } }
        public static String COLUMN_RANGE { get { return "columnrange"; } }
        public static String SPLINE { get { return "spline"; } }
        public static String AREA { get { return "area"; } }
        public static String AREA_RANGE { get { return "arearange"; } }
        public static String AREA_SPLINE { get { return "areaspline"; } }
        public static String AREA_SPLINE_RANGE { get { return "areasplinerange"; } }
        public static String BOXPLOT { get { return "boxplot"; } }
        public static String BUBBLE { get { return "bubble"; } }
        public static String ERROR_BAR { get { return "errorbar"; } }
        public static String HEATMAP { get { return "heatmap"; } }
        public static String FUNNEL { get { return "funnel"; } }
        public static String PIE { get { return "pie"; } }
        public static String POLYGON { get { return "polygon"; } }
        public static String SCATTER { get { return "scatter"; } }
        public static String SOLID_GAUGE { get { return "solidgauge"; } }
        public static String TREEMAP { get { return "treemap"; } }
        public static String WATERFALL { get { return "waterfall"; } }

    }
}
