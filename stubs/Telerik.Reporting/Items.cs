// Stands in for Telerik Reporting (commercial, not served by any registry): the report definition
// model (report, sections, items, tables, parameters, filters, bindings) as plain objects that the
// report classes' designer code fills and that Processing.ReportProcessor reads back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Telerik.Reporting.Drawing;

namespace Telerik.Reporting
{
    public class ReportItemBase : Component, ISupportInitialize
    {
        public ReportItemBase() { Items = new ItemCollection(this); }
        public string Name { get; set; }
        public ItemCollection Items { get; }
        public ReportItemBase Parent { get; internal set; }
        public Style Style { get; } = new Style();
        public string StyleName { get; set; }
        public bool Visible { get; set; } = true;
        public List<Binding> Bindings { get; } = new List<Binding>();
        public List<FormattingRule> ConditionalFormatting { get; } = new List<FormattingRule>();
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class ItemCollection : ListBase<ReportItemBase>
    {
        private readonly ReportItemBase owner;
        public ItemCollection(ReportItemBase owner) { this.owner = owner; }
        protected override void OnAdd(ReportItemBase item) { if (item != null) item.Parent = owner; }
    }

    /// <summary>A list that lets a subclass see each added element.</summary>
    public class ListBase<T> : System.Collections.ObjectModel.Collection<T>
    {
        protected virtual void OnAdd(T item) { }
        protected override void InsertItem(int index, T item) { OnAdd(item); base.InsertItem(index, item); }
        protected override void SetItem(int index, T item) { OnAdd(item); base.SetItem(index, item); }
        public void AddRange(IEnumerable<T> items) { foreach (var i in items) Add(i); }
    }

    public enum AnchoringStyles { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8 }
    public enum DockingStyle { None, Top, Bottom, Left, Right, Fill }
    public enum PageBreak { None, Before, After, BeforeAndAfter }

    public class ReportItem : ReportItemBase
    {
        public PointU Location { get; set; }
        public SizeU Size { get; set; }
        public Unit Width { get => Size.Width; set => Size = new SizeU(value, Size.Height); }
        public Unit Height { get => Size.Height; set => Size = new SizeU(Size.Width, value); }
        public Unit Left { get => Location.X; set => Location = new PointU(value, Location.Y); }
        public Unit Top { get => Location.Y; set => Location = new PointU(Location.X, value); }
        public AnchoringStyles Anchoring { get; set; }
        public DockingStyle Docking { get; set; }
        public IAction Action { get; set; }
        public ToolTip ToolTip { get; } = new ToolTip();
        public PageBreak PageBreak { get; set; }
        public bool KeepTogether { get; set; }
    }

    public abstract class TextItemBase : ReportItem
    {
        public string Value { get; set; } = "";
        public bool CanGrow { get; set; } = true;
        public bool CanShrink { get; set; }
        public bool Multiline { get; set; } = true;
        public bool TextWrap { get; set; } = true;
        public System.Globalization.CultureInfo Culture { get; set; }
        public string Format { get; set; }
    }

    public class TextBox : TextItemBase { }

    public class HtmlTextBox : TextItemBase { }

    public class PictureBox : ReportItem
    {
        public object Value { get; set; }
        public ImageSizeMode Sizing { get; set; }
        public string MimeType { get; set; }
    }

    public class Panel : ReportItem
    {
        public bool CanShrink { get; set; }
    }

    public class Shape : ReportItem
    {
        public Drawing.Shapes.IShapeType ShapeType { get; set; }
        public double Angle { get; set; }
        public bool Stretch { get; set; }
    }

    public class Barcode : ReportItem
    {
        public string Value { get; set; }
    }

    public class DataItem : ReportItem
    {
        public object DataSource { get; set; }
        public List<Filter> Filters { get; } = new List<Filter>();
        public List<Sorting> Sortings { get; } = new List<Sorting>();
    }

    public class ReportSectionBase : ReportItemBase
    {
        public Unit Height { get; set; }
        public bool CanShrink { get; set; }
        public PageBreak PageBreak { get; set; }
        public bool KeepTogether { get; set; }
    }

    public class DetailSection : ReportSectionBase { }
    public class PageHeaderSection : ReportSectionBase { }
    public class PageFooterSection : ReportSectionBase { }
    public class ReportHeaderSection : ReportSectionBase { }
    public class ReportFooterSection : ReportSectionBase { }
    public class GroupHeaderSection : ReportSectionBase { }
    public class GroupFooterSection : ReportSectionBase { }

    public class PageSettings
    {
        public bool Landscape { get; set; }
        public System.Drawing.Printing.PaperKind PaperKind { get; set; } = System.Drawing.Printing.PaperKind.A4;
        public MarginsU Margins { get; set; } = new MarginsU();
        public bool ContinuousPaper { get; set; }
    }

    public interface IReportDocument { string DocumentName { get; } }

    public class Report : ReportItemBase, IReportDocument
    {
        public object DataSource { get; set; }
        public PageSettings PageSettings { get; set; } = new PageSettings();
        public ReportParameterCollection ReportParameters { get; } = new ReportParameterCollection();
        public StyleRuleCollection StyleSheet { get; } = new StyleRuleCollection();
        public List<Filter> Filters { get; } = new List<Filter>();
        public List<Sorting> Sortings { get; } = new List<Sorting>();
        public Unit Width { get; set; }
        public string DocumentName { get; set; }
        public event EventHandler NeedDataSource;

        /// <summary>Raises NeedDataSource with the processing report as sender.</summary>
        internal void OnNeedDataSource(Processing.Report processing) => NeedDataSource?.Invoke(processing, EventArgs.Empty);
    }

    public class ReportParameter
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public object Value { get; set; }
        public bool Visible { get; set; }
        public ReportParameterType Type { get; set; }
    }

    public enum ReportParameterType { String, DateTime, Integer, Float, Boolean }

    public class ReportParameterCollection : ListBase<ReportParameter> { }

    public enum FilterOperator { Equal, NotEqual, GreaterThan, GreaterOrEqual, LessThan, LessOrEqual, Like, NotLike, In, NotIn, TopN, BottomN, TopPercent, BottomPercent }

    public class Filter
    {
        public Filter() { }
        public Filter(string expression, FilterOperator op, string value) { Expression = expression; Operator = op; Value = value; }
        public string Expression { get; set; }
        public FilterOperator Operator { get; set; }
        public string Value { get; set; }
    }

    public class Grouping
    {
        public Grouping() { }
        public Grouping(string expression) { Expression = expression; }
        public string Expression { get; set; }
    }

    public enum SortDirection { Asc, Desc }

    public class Sorting
    {
        public Sorting() { }
        public Sorting(string expression) : this(expression, SortDirection.Asc) { }
        public Sorting(string expression, SortDirection direction) { Expression = expression; Direction = direction; }
        public string Expression { get; set; }
        public SortDirection Direction { get; set; }
    }

    public class Binding
    {
        public Binding() { }
        public Binding(string propertyPath, string expression) { PropertyPath = propertyPath; Expression = expression; }
        public string PropertyPath { get; set; }
        public string Expression { get; set; }
    }

    public interface IAction { }

    public class NavigateToUrlAction : IAction
    {
        public string Url { get; set; }
    }

    public class NavigateToReportAction : IAction
    {
        public ReportSource ReportSource { get; set; }
    }

    public abstract class DataSource
    {
        public string Name { get; set; }
    }

    public class ObjectDataSource : DataSource
    {
        public object DataSource { get; set; }
        public string DataMember { get; set; }
    }

    // Tables and crosstabs: a grid of cells fed by the DataSource, one body row per data row.

    public class TableBodyColumn
    {
        public TableBodyColumn() { }
        public TableBodyColumn(Unit width) { Width = width; }
        public Unit Width { get; set; }
    }

    public class TableBodyRow
    {
        public TableBodyRow() { }
        public TableBodyRow(Unit height) { Height = height; }
        public Unit Height { get; set; }
    }

    public class TableCell
    {
        public int RowIndex { get; internal set; }
        public int ColumnIndex { get; internal set; }
        public ReportItem ReportItem { get; internal set; }
    }

    public class TableCells
    {
        private readonly List<TableCell> cells = new List<TableCell>();
        public void SetCellContent(int row, int column, ReportItem item)
        {
            cells.RemoveAll(c => c.RowIndex == row && c.ColumnIndex == column);
            cells.Add(new TableCell { RowIndex = row, ColumnIndex = column, ReportItem = item });
        }
        public void SetCellContent(int row, int column, ReportItem item, int rowSpan, int columnSpan) => SetCellContent(row, column, item);
        public IList<TableCell> Cells => cells;
    }

    public class TableBody : TableCells
    {
        public List<TableBodyColumn> Columns { get; } = new List<TableBodyColumn>();
        public List<TableBodyRow> Rows { get; } = new List<TableBodyRow>();
    }

    public class TableGroup
    {
        public string Name { get; set; }
        public ReportItem ReportItem { get; set; }
        public List<TableGroup> ChildGroups { get; } = new List<TableGroup>();
        public List<Grouping> Groupings { get; } = new List<Grouping>();
        public List<Sorting> Sortings { get; } = new List<Sorting>();
        public List<Filter> Filters { get; } = new List<Filter>();
        public List<Binding> Bindings { get; } = new List<Binding>();
    }

    public class Table : DataItem
    {
        public TableBody Body { get; } = new TableBody();
        public TableCells Corner { get; } = new TableCells();
        public List<TableGroup> ColumnGroups { get; } = new List<TableGroup>();
        public List<TableGroup> RowGroups { get; } = new List<TableGroup>();
        public bool ColumnHeadersPrintOnEveryPage { get; set; }
        public bool RowHeadersPrintOnEveryPage { get; set; }
    }

    public class Crosstab : Table { }
}
