// Stands in for Telerik Reporting (commercial, not served by any registry): the measures and styles
// the report designer code sets. Plain value holders; nothing here draws.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Telerik.Reporting.Drawing
{
    public enum UnitType { Pixel, Point, Pica, Inch, Mm, Cm, Em, Ex, Percent }

    public struct Unit
    {
        public Unit(double value, UnitType type) { Value = value; Type = type; }
        public Unit(double value) : this(value, UnitType.Pixel) { }

        public double Value { get; }
        public UnitType Type { get; }

        public static Unit Inch(double v) => new Unit(v, UnitType.Inch);
        public static Unit Cm(double v) => new Unit(v, UnitType.Cm);
        public static Unit Mm(double v) => new Unit(v, UnitType.Mm);
        public static Unit Point(double v) => new Unit(v, UnitType.Point);
        public static Unit Pixel(double v) => new Unit(v, UnitType.Pixel);
    }

    public struct SizeU
    {
        public SizeU(Unit width, Unit height) { Width = width; Height = height; }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
    }

    public struct PointU
    {
        public PointU(Unit x, Unit y) { X = x; Y = y; }
        public PointU(Point point) : this(Unit.Pixel(point.X), Unit.Pixel(point.Y)) { }
        public Unit X { get; set; }
        public Unit Y { get; set; }
    }

    public class MarginsU
    {
        public MarginsU() { }
        public MarginsU(Unit left, Unit right, Unit top, Unit bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
        public Unit Left { get; set; }
        public Unit Right { get; set; }
        public Unit Top { get; set; }
        public Unit Bottom { get; set; }
    }

    public enum HorizontalAlign { Left, Center, Right, Justify }
    public enum VerticalAlign { Top, Middle, Bottom }
    public enum BorderType { None, Solid, Dashed, Dotted, Double, Inset, Outset, Groove, Ridge }
    public enum LineStyle { Solid, Dashed, Dotted }
    public enum ImageSizeMode { Normal, Stretch, ScaleProportional, AutoSize, Center }

    /// <summary>One value per side, with Default for the sides not set.</summary>
    public class Sides<T>
    {
        public T Default { get; set; }
        public T Top { get; set; }
        public T Bottom { get; set; }
        public T Left { get; set; }
        public T Right { get; set; }
    }

    public class BorderStyle : Sides<BorderType> { }
    public class BorderColor : Sides<Color> { }
    public class BorderWidth : Sides<Unit> { }
    public class Padding : Sides<Unit> { }

    public class Font
    {
        public string Name { get; set; } = "Arial";
        public Unit Size { get; set; } = Unit.Point(10);
        public bool Bold { get; set; }
        public bool Strikeout { get; set; }
        public FontStyle Style { get; set; }
    }

    public class Style
    {
        public Color Color { get; set; }
        public Color BackgroundColor { get; set; }
        public Color LineColor { get; set; }
        public Unit LineWidth { get; set; }
        public LineStyle LineStyle { get; set; }
        public bool Visible { get; set; } = true;
        public Font Font { get; } = new Font();
        public HorizontalAlign TextAlign { get; set; }
        public VerticalAlign VerticalAlign { get; set; }
        public BorderStyle BorderStyle { get; } = new BorderStyle();
        public BorderColor BorderColor { get; } = new BorderColor();
        public BorderWidth BorderWidth { get; } = new BorderWidth();
        public Padding Padding { get; } = new Padding();
    }

    public interface ISelector { }

    public class TypeSelector : ISelector
    {
        public TypeSelector(Type type) { Type = type; }
        public Type Type { get; }
    }

    public class StyleRule
    {
        public List<ISelector> Selectors { get; } = new List<ISelector>();
        public Style Style { get; } = new Style();
    }

    public class StyleRuleCollection : List<StyleRule> { }

    public class FormattingRule
    {
        public bool StopIfTrue { get; set; }
        public List<Filter> Filters { get; } = new List<Filter>();
        public Style Style { get; } = new Style();
    }

    public class ColorPalette
    {
        public ColorPalette() { }
        public ColorPalette(params Color[] colors) { Colors.AddRange(colors); }

        /// <summary>Colors given as comma-separated byte values, three (red, green, blue) a color.</summary>
        public ColorPalette(string colors)
        {
            var b = Array.ConvertAll(colors.Split(','), v => Convert.ToInt32(v.Trim(), v.Trim().StartsWith("0x") ? 16 : 10));
            for (int i = 0; i + 2 < b.Length; i += 3) Colors.Add(Color.FromArgb(b[i], b[i + 1], b[i + 2]));
        }
        public List<Color> Colors { get; } = new List<Color>();
    }
}

namespace Telerik.Reporting.Drawing.Shapes
{
    public enum LineDirection { NS, EW, TopLeft, TopRight, BottomLeft, BottomRight }

    public interface IShapeType { }

    public class LineShape : IShapeType
    {
        public LineShape() { }
        public LineShape(LineDirection direction) { Direction = direction; }
        public LineDirection Direction { get; set; }
    }
}
