/*
 * Defines shapes for chart data. ChartOption is a tree of nested option classes for chart size,
 * title, tooltip, legend, axes and series, with camelCase property names that pass through
 * unchanged when a serializer keeps member names as written. ChartViewModel carries categories,
 * series and raw in and traffic lists. SeriesVM describes one series, SeriesWithData<T> adds its
 * points, and BulletChartData holds a value and target pair.
 */
using System.Collections.Generic;

namespace TormeTo.ViewModel
{
    public class ChartOption
    {
        public Chart chart { get; set; }
        public Title title { get; set; }
        public Tooltip tooltip { get; set; }
        public Legend legend { get; set; }
        public List<YAxis> yAxis { get; set; }
        public List<XAxis> xAxis { get; set; }
        public List<Series> series { get; set; }

        /// <summary>
        /// Margins and size are ints, so fractional pixel values cannot be expressed.
        /// </summary>
        public class Chart
        {
            public int marginTop { get; set; }
            public int marginBottom { get; set; }
            public int width { get; set; }
            public int height { get; set; }
        }

        public class Style
        {
            public string color { get; set; }
            public string fontSize { get; set; }
            public string fontWeight { get; set; }
        }

        /// <summary>
        /// The chart title and both axis types share Title, so a change to this class affects all
        /// three.
        /// </summary>
        public class Title
        {
            public string text { get; set; }
            public Style style { get; set; }
            public int margin { get; set; }
        }

        public class Tooltip
        {
            public bool shared { get; set; }
        }

        public class Legend
        {
            public bool enabled { get; set; }
            public string align { get; set; }
            public string backgroundColor { get; set; }
            public int borderWidth { get; set; }
            public string layout { get; set; }
            public string verticalAlign { get; set; }
            public int x { get; set; }
            public int y { get; set; }
        }
        public class Labels
        {
            public string align { get; set; }
            public int x { get; set; }
        }
        /// <summary>
        /// top and height are strings, so they carry text values, while min is an int that reads 0
        /// when unset rather than being absent.
        /// </summary>
        public class YAxis
        {
            public bool opposite { get; set; }
            public int gridLineWidth { get; set; }
            public int lineWidth { get; set; }
            public Labels labels { get; set; }
            public Title title { get; set; }
            public string top { get; set; }
            public string height { get; set; }
            public int min { get; set; }
        }
        public class DateTimeLabelFormats
        {
            public string month { get; set; }
            public string year { get; set; }
        }
        public class XAxis
        {
            public string type { get; set; }
            public DateTimeLabelFormats dateTimeLabelFormats { get; set; }
            public int lineWidth { get; set; }
            public Title title { get; set; }
        }

        public class DataGrouping
        {
            public string approximation { get; set; }
        }
        /// <summary>
        /// Each double[] in data is one point. The class sets no array length, so callers decide
        /// which positions hold which values.
        /// </summary>
        public class Series
        {
            public string type { get; set; }
            public string name { get; set; }
            public string fillColor { get; set; }
            public string color { get; set; }
            public int yAxis { get; set; }
            public List<double[]> data { get; set; }
            public DataGrouping dataGrouping { get; set; }
        }
    }

    public class ChartViewModel
    {
        public List<string> categories { get; set; }
        public int tickInterval { get; set; }
        public List<SeriesVM> series { get; set; }
        public List<SeriesVM<int>> SeriesT { get; set; }
        public List<string> date { get; set; }
        public string background { get; set; }
        public double ratio { get; set; }
        public List<int> valueIn { get; set; }
        public List<int> outsideTraffic { get; set; }

        /// <summary>
        /// Only the two series lists are created here. categories, date, valueIn and outsideTraffic
        /// stay null until assigned, so adding to them before assigning throws.
        /// </summary>
        public ChartViewModel()
        {
            series = new List<SeriesVM>();
            SeriesT = new List<SeriesVM<int>>();
        }
    }

    public class SeriesVM
    {
        public string type { get; set; }
        public string name { get; set; }
        public string color { get; set; }
        public string fillColor { get; set; }
        public string stack { get; set; }
        public string categories { get; set; }
        public string linkedTo { get; set; }
        public int yAxis { get; set; }
        public bool visible { get; set; }
    }

    public class peakHourLowestHourVM
    {
        public string highestHour { get; set; }
        public string lowestHour { get; set; }
        public int highestVisitorCount { get; set; }
        public int lowestVisitorCount { get; set; }
    }

    /// <summary>
    /// Because it derives from SeriesVM, an instance fits in ChartViewModel.series while still
    /// carrying a typed data list.
    /// </summary>
    public class SeriesWithData<T> : SeriesVM
    {
        public List<T> data { get; set; }
    }

    /// <summary>
    /// These are public fields, not properties, so code that reflects only over properties will not
    /// see y or target.
    /// </summary>
    public class BulletChartData
    {
        public double y;
        public double target;
    }
}
