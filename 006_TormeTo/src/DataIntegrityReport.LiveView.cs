using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using System.Collections.Generic;

namespace TormeTo
{
    public partial class DataIntegrityReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Places a counter's live-view photos yPosition inches down the detail section: the last
        /// verified photo (when verifiedLiveViewPath is not empty) and beside it one column per
        /// month of the year's photos, the month over its photo with lines (or without, when only
        /// that one was taken).
        /// </summary>
        public Table PlotTableForLiveView(List<TormeTo.ViewModel.YearlyCounterLiveView> dataList, double yPosition, string verifiedLiveViewPath)
        {
            string name = "liveView" + yPosition;
            if (verifiedLiveViewPath != "")
            {
                TextBox verifiedTitle = new TextBox { Name = name + "VerifiedTitle", Value = TormeTo.Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_LastVerifiedLiveView };
                verifiedTitle.Size = new SizeU(Unit.Inch(1.6), Unit.Inch(0.2));
                verifiedTitle.Location = new PointU(Unit.Inch(0.1), Unit.Inch(yPosition));
                PictureBox verified = new PictureBox { Name = name + "Verified", Value = verifiedLiveViewPath, Sizing = ImageSizeMode.ScaleProportional };
                verified.Size = new SizeU(Unit.Inch(1.6), Unit.Inch(1.2));
                verified.Location = new PointU(Unit.Inch(0.1), Unit.Inch(yPosition + 0.2));
                detail.Items.AddRange(new ReportItemBase[] { verifiedTitle, verified });
            }

            TextBox month = new TextBox { Name = name + "Month", Value = "=Fields.monthString" };
            PictureBox photo = new PictureBox { Name = name + "Photo", Value = "=IIF(Fields.HasLiveViewWithLine, Fields.LiveViewWithLinePath, Fields.LiveViewWithoutLinePath)", Sizing = ImageSizeMode.ScaleProportional };
            Table table = new Table { Name = name + "Table", DataSource = dataList };
            table.Location = new PointU(Unit.Inch(1.8), Unit.Inch(yPosition));
            table.Size = new SizeU(Unit.Inch(4.6), Unit.Inch(1.4));
            table.Body.Columns.Add(new TableBodyColumn(Unit.Inch(0.38)));
            table.Body.Rows.Add(new TableBodyRow(Unit.Inch(1.2)));
            table.Body.SetCellContent(0, 0, photo);
            TableGroup monthGroup = new TableGroup { Name = name + "MonthGroup", ReportItem = month };
            monthGroup.Groupings.Add(new Grouping("=Fields.Month"));
            table.ColumnGroups.Add(monthGroup);
            table.RowGroups.Add(new TableGroup { Name = name + "RowGroup" });
            table.Items.AddRange(new ReportItemBase[] { month, photo });
            detail.Items.Add(table);
            return table;
        }
    }
}
