// Stands in for Telerik Reporting (commercial, not served by any registry): the graph item with its
// axes, scales, series and groups as plain settings. The stand-in document lists a graph's data
// points as text; nothing is plotted.
using System;
using System.Collections.Generic;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public enum GraphAxisTickMarkDisplayType { None, Inside, Outside, Cross }
    public enum GraphAxisTitlePlacement { Default, AtMaximum, AtMinimum, Center, Far, NearOuterEdge, FarOuterEdge, AxisCenter, AfterTickMarks }
    public enum GraphAxisLabelPlacement { Default, Outside, Inside, NextToAxis }
    public enum GraphScaleCrossAxisPosition { Auto, Minimum, Maximum, Value, Min, Max, AtMinimum, LowValue }
    public enum GraphItemPosition { Default, Top, Bottom, Left, Right, TopLeft, TopRight, BottomLeft, BottomRight, RightCenter, RightTop, RightInside, Outside, LeftCenter, TopCenter, BottomCenter }
    public enum GraphSeriesArrangeMode { Overlapped, Clustered, Stacked, Stacked100 }
    public enum DataPointMarkerType { None, Circle, Square, Diamond, Triangle }
    public enum DateTimeScaleUnits { Auto, Milliseconds, Seconds, Minutes, Hours, Days, Weeks, Months, Years }
    public enum BarDataPointLabelAlignment { Center, InsideBase, InsideEnd, OutsideEnd, End }
    public enum AngularAxisLabelOrientation { Horizontal, Radial, Tangential }

    public class GraphGroup
    {
        public string Name { get; set; }
        public List<Grouping> Groupings { get; } = new List<Grouping>();
        public List<Sorting> Sortings { get; } = new List<Sorting>();
        public List<Filter> Filters { get; } = new List<Filter>();
        public List<GraphGroup> ChildGroups { get; } = new List<GraphGroup>();
    }

    public class GraphLegend
    {
        public Style Style { get; } = new Style();
        public GraphItemPosition Position { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class GraphAxisLineStyle : Style { }

    public abstract class Scale
    {
        public GraphScaleCrossAxisPosition CrossAxisPosition { get; set; }
        public double SpacingSlotCount { get; set; }
    }

    public class NumericalScale : Scale
    {
        public double? Minimum { get; set; }
        public double? Maximum { get; set; }
        public int LabelStep { get; set; }
    }

    public class CategoryScale : Scale { }

    public class DateTimeScale : Scale
    {
        public DateTime? Minimum { get; set; }
        public DateTime? Maximum { get; set; }
        public DateTimeScaleUnits LabelUnit { get; set; }
        public int LabelStep { get; set; }
    }

    public class GraphAxis
    {
        public string Name { get; set; }
        public Scale Scale { get; set; }
        public string Title { get; set; }
        public Style TitleStyle { get; } = new Style();
        public GraphAxisTitlePlacement TitlePlacement { get; set; }
        public string LabelFormat { get; set; }
        public double LabelAngle { get; set; }
        public GraphAxisLabelPlacement LabelPlacement { get; set; }
        public GraphAxisTickMarkDisplayType MajorTickMarkDisplayType { get; set; }
        public GraphAxisTickMarkDisplayType MinorTickMarkDisplayType { get; set; }
        public Style MajorGridLineStyle { get; } = new Style();
        public Style MinorGridLineStyle { get; } = new Style();
        public Style LineStyle { get; } = new Style();
        public Style Style { get; } = new Style();
        public bool MultiLevelCategoryLabels { get; set; }
        public bool Visible { get; set; } = true;
    }

    public abstract class GraphCoordinateSystem
    {
        public string Name { get; set; }
        public Style Style { get; } = new Style();
    }

    public class CartesianCoordinateSystem : GraphCoordinateSystem
    {
        public GraphAxis XAxis { get; set; }
        public GraphAxis YAxis { get; set; }
    }

    public class PolarCoordinateSystem : GraphCoordinateSystem
    {
        public GraphAxis AngularAxis { get; set; }
        public GraphAxis RadialAxis { get; set; }
        public double AngularAxisSweepAngle { get; set; }
        public AngularAxisLabelOrientation AngularAxisLabelOrientation { get; set; }
    }

    public class LegendItem
    {
        public string Value { get; set; }
        public Style Style { get; } = new Style();
        public Style MarkStyle { get; } = new Style();
    }

    public class ToolTip
    {
        public string Text { get; set; }
        public string Title { get; set; }
    }

    public abstract class GraphSeriesBase
    {
        public string Name { get; set; }
        public GraphGroup CategoryGroup { get; set; }
        public GraphGroup SeriesGroup { get; set; }
        public GraphCoordinateSystem CoordinateSystem { get; set; }
        public string DataPointLabel { get; set; }
        public string DataPointLabelFormat { get; set; }
        public Style DataPointLabelStyle { get; } = new Style();
        public Style DataPointLabelConnectorStyle { get; } = new Style();
        public Style DataPointStyle { get; } = new Style();
        public Unit DataPointLabelOffset { get; set; }
        public LegendItem LegendItem { get; } = new LegendItem();
        public ToolTip ToolTip { get; } = new ToolTip();
        public GraphSeriesArrangeMode ArrangeMode { get; set; }
        public ColorPalette ColorPalette { get; set; }
        public IAction Action { get; set; }
        public List<Sorting> Sortings { get; } = new List<Sorting>();
        public List<Filter> Filters { get; } = new List<Filter>();
        public List<Binding> Bindings { get; } = new List<Binding>();
        public string X { get; set; }
        public string Y { get; set; }
    }

    public abstract class CartesianSeries : GraphSeriesBase { }

    public class BarSeries : CartesianSeries
    {
        public string Y0 { get; set; }
        public BarDataPointLabelAlignment DataPointLabelAlignment { get; set; }
    }

    public class RangeBarSeries : BarSeries { }

    public class LineSeries : CartesianSeries
    {
        public Style LineStyle { get; } = new Style();
        public DataPointMarkerType MarkerType { get; set; }
        public Unit MarkerSize { get; set; }
        public LineSeries.LineTypes LineType { get; set; }

        public enum LineTypes { Straight, Smooth, Step, Stepped }
    }

    public class AreaSeries : LineSeries
    {
        public Style AreaStyle { get; } = new Style();
    }

    public class Graph : DataItem
    {
        public List<GraphGroup> CategoryGroups { get; } = new List<GraphGroup>();
        public List<GraphGroup> SeriesGroups { get; } = new List<GraphGroup>();
        public List<GraphCoordinateSystem> CoordinateSystems { get; } = new List<GraphCoordinateSystem>();
        public List<GraphSeriesBase> Series { get; } = new List<GraphSeriesBase>();
        public GraphLegend Legend { get; } = new GraphLegend();
        public Style PlotAreaStyle { get; } = new Style();
        public ColorPalette ColorPalette { get; set; }
    }
}
