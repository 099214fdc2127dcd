/*
 * Builds one Telerik Reporting table that summarises the areas under a parent area, with one body
 * row per AreaDailyViewModel in the supplied list, placed at a given vertical offset. It first
 * turns the two interval lengths into header captions. It then creates the header text boxes, a
 * nested column-group tree, a one-row body of 17 cells and a detail row group, and binds the list
 * as the data source last. Every cell value is a Telerik expression string resolved against each
 * item's properties when the report renders, so this code fixes only the layout. The appendCount
 * argument goes into every item name, so tables from repeated calls get distinct item names.
 */
using TormeTo.Helper;
using TormeTo.ViewModel;
using System.Collections.Generic;
using System.Drawing;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace TormeTo
{
    public partial class ExperienceCentreReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Returns the finished table but does not add it to any report, so the caller must place
        /// it. yPosition is in inches and becomes the table's top edge. The interval arguments are
        /// counted in seconds: they are printed as-is below 60 and divided by 60 and labelled
        /// "mins" otherwise. The dataSource property names must match the field names used in the
        /// expression strings below, because those strings are only resolved when the report
        /// renders and the compiler never checks them.
        /// </summary>
        private Table AreaSummaryTable(List<AreaDailyViewModel> dataSource, int appendCount, double yPosition, int firstInterval, int secondInterval)
        {
            // The font name is read once here and assigned to Style.Font.Name on every text box
            // and picture box, so the whole table uses one face.
            string fontName = TelerikUtility.GetDefaultFontName();

            // When firstInterval is 60 or more it is shown in minutes with at most one decimal.
            // For example, 90 becomes 90 / 60.0 = 1.5 and shows as "1.5", while 120 shows as "2"
            // because the "0.#" format drops a zero decimal. Below 60 the integer is shown
            // unchanged, so 30 stays "30".
            string firstIntervalDisplay = (firstInterval >= 60 ? (firstInterval / 60.0).ToString("0.#") : firstInterval.ToString());
            // The minutes-or-seconds choice here also tests firstInterval, so both captions always
            // share one unit. With firstInterval 90 and secondInterval 300 this gives "5". With
            // firstInterval 30 and secondInterval 45 it gives "45".
            string secondIntervalDisplay = (firstInterval >= 60 ? (secondInterval / 60.0).ToString("0.#") : secondInterval.ToString());

            // These three captions head the visit-duration sub-columns from left to right. With 90
            // and 300 they read "1.5 mins", "1.5-5 mins" and "5 mins". With 30 and 45 they read
            // "30 seconds", "30-45 seconds" and "45 seconds". The first caption is built from
            // firstIntervalDisplay.
            string secondIntervalHeaderLblTxt = firstIntervalDisplay + (firstInterval >= 60 ? " mins" : " seconds");
            string betweenIntervalHeaderLblTxt = firstIntervalDisplay + "-" + secondIntervalDisplay
                + (firstInterval >= 60 ? " mins" : " seconds");
            string overIntervalHeaderLblTxt = secondIntervalDisplay + (firstInterval >= 60 ? " mins" : " seconds");

            // Area (location) parent label
            TableGroup locationGroup = new TableGroup();

            // Store Summary First Column Group
            TableGroup parentAreaGroup = new TableGroup();

            //Store Summary Second Column Group
            TableGroup visitorRateGroup = new TableGroup();
            // The _2 to _5 groups become leaf column groups under visitorRateGroup. Each leaf owns
            // one body column, so these four give the visitor-rate caption columns 1 to 4: value,
            // spacer, arrow image and difference.
            TableGroup visitorRateGroup_2 = new TableGroup();
            TableGroup visitorRateGroup_3 = new TableGroup();
            TableGroup visitorRateGroup_4 = new TableGroup();
            TableGroup visitorRateGroup_5 = new TableGroup();

            // Visitor Target Column Group
            TableGroup visitorTargetGroup = new TableGroup();
            // This single leaf gives the visitor-target caption exactly one body column, column 5.
            TableGroup visitorTargetGroup_2 = new TableGroup();

            //Store Summary Third Column Group
            TableGroup visitorCntGroup = new TableGroup();
            // These four leaves map to body columns 6 to 9, using the same value, spacer, image
            // and difference pattern as the visitor-rate group.
            TableGroup visitorCntGroup_2 = new TableGroup();
            TableGroup visitorCntGroup_3 = new TableGroup();
            TableGroup visitorCntGroup_4 = new TableGroup();
            TableGroup visitorCntGroup_5 = new TableGroup();

            // Store Summary Fourth Column Group
            TableGroup returningRateGroup = new TableGroup();
            // These four leaves map to body columns 10 to 13: returning rate, spacer, image and
            // difference.
            TableGroup returningRateGroup_2 = new TableGroup();
            TableGroup returningRateGroup_3 = new TableGroup();
            TableGroup returningRateGroup_4 = new TableGroup();
            TableGroup returningRateGroup_5 = new TableGroup();

            // Store Summary Visit Duration Column Group
            TableGroup visitDurationGroup = new TableGroup();
            // The visit-duration header has two levels. Three sub-groups each carry one interval
            // caption and own one detail leaf, which places the captions over columns 14, 15 and
            // 16.
            TableGroup subVisitDurationGroup = new TableGroup();
            TableGroup subVisitDurationGroup_2 = new TableGroup();
            TableGroup subVisitDurationGroup_3 = new TableGroup();
            TableGroup subVisitDurationDetailGroup = new TableGroup();
            TableGroup subVisitDurationDetailGroup_2 = new TableGroup();
            TableGroup subVisitDurationDetailGroup_3 = new TableGroup();

            //Store Summary Detail Group
            TableGroup detailTableGroup = new TableGroup();

            //Store Summary First Column Information
            TextBox parentAreaTbx = new TextBox();
            // Item names follow the pattern "areaSummary_table" + appendCount + suffix, so
            // appendCount 2 gives "areaSummary_table2_header1". Passing a different appendCount on
            // each call keeps item names distinct between tables in one report.
            parentAreaTbx.Name = "areaSummary_table" + appendCount + "_header1";
            // The width of 1.3496 in equals body column 0, so this caption sits exactly over the
            // area-name column. The height of 0.2415 in is shared by all second-level captions.
            parentAreaTbx.Size = new SizeU(Unit.Inch((double)1.34959316F), Unit.Inch((double)0.24152788519859314));
            parentAreaTbx.Style.BackgroundColor = System.Drawing.Color.LightGray;
            parentAreaTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaTbx.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaTbx.Style.BorderStyle.Left = BorderType.Solid;
            parentAreaTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaTbx.Style.Padding.Left = Unit.Inch((double)0.100000001F);
            parentAreaTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaTbx.Style.Font.Name = fontName;
            // The leading "=" makes Telerik evaluate the text as an expression against the bound
            // data rather than print it literally.
            parentAreaTbx.Value = "=Fields.ParentAreaName";

            TextBox parentAreaVisitorRatTbx = new TextBox();
            parentAreaVisitorRatTbx.Name = "areaSummary_table" + appendCount + "_header2";
            // The width of 1.1872 in is the sum of body columns 1 to 4 (0.5208 + 0.1078 + 0.1655 +
            // 0.3931), so the caption spans the four visitor-rate cells.
            parentAreaVisitorRatTbx.Size = new SizeU(
                Unit.Inch((double)1.1871927976608276), Unit.Inch((double)0.24152781069278717));
            parentAreaVisitorRatTbx.Style.BackgroundColor = System.Drawing.Color.LightGray;
            parentAreaVisitorRatTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorRatTbx.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaVisitorRatTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorRatTbx.Style.TextAlign = HorizontalAlign.Center;
            parentAreaVisitorRatTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaVisitorRatTbx.Style.Font.Name = fontName;
            // The caption text comes from a static member in TormeTo.Helper, with " (%)" appended.
            parentAreaVisitorRatTbx.Value = TormeTo.Helper.ExperienceCentreReport.ExperienceCentreReport_VisitorRate + " (%)";

            TextBox parentAreaVisitorCountTbx = new TextBox();
            parentAreaVisitorCountTbx.Name = "areaSummary_table" + appendCount + "_header3";
            // The width of 1.1833 in is the sum of body columns 6 to 9 (0.5172 + 0.1078 + 0.1652 +
            // 0.3931).
            parentAreaVisitorCountTbx.Size = new SizeU(
                Unit.Inch((double)1.18331217765808105), Unit.Inch((double)0.24152781069278717));
            parentAreaVisitorCountTbx.Style.BackgroundColor = System.Drawing.Color.LightGray;
            parentAreaVisitorCountTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorCountTbx.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaVisitorCountTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorCountTbx.Style.TextAlign = HorizontalAlign.Center;
            parentAreaVisitorCountTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaVisitorCountTbx.Style.Font.Name = fontName;
            parentAreaVisitorCountTbx.StyleName = "";
            parentAreaVisitorCountTbx.Value = TormeTo.Helper.ExperienceCentreReport.ExperienceCentreReport_VisitorCount;

            TextBox parentAreaReturningCustomerTbx = new TextBox();
            parentAreaReturningCustomerTbx.Name = "areaSummary_table" + appendCount + "_header4";
            // The width of 1.1836 in is the sum of body columns 10 to 13 (0.5172 + 0.1078 + 0.1655
            // + 0.3931).
            parentAreaReturningCustomerTbx.Size = new SizeU(
                Unit.Inch((double)1.1835999488830566), Unit.Inch((double)0.24152781069278717));
            parentAreaReturningCustomerTbx.Style.BackgroundColor = System.Drawing.Color.LightGray;
            parentAreaReturningCustomerTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaReturningCustomerTbx.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaReturningCustomerTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaReturningCustomerTbx.Style.TextAlign = HorizontalAlign.Center;
            parentAreaReturningCustomerTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaReturningCustomerTbx.Style.Font.Name = fontName;
            parentAreaReturningCustomerTbx.StyleName = "";
            parentAreaReturningCustomerTbx.Value = TormeTo.Helper.ExperienceCentreReport.ExperienceCentreReport_ReturningCustomer + " (%)";

            TextBox subHeaderReturningRateTbx = new TextBox();
            subHeaderReturningRateTbx.Name = "areaSummary_table" + appendCount + "_subheader1";
            // The width of 0.5007 in matches body column 14. The height of 0.12 in, added to the
            // 0.1215 in of the visit-duration caption above it, gives about 0.2415 in, so the
            // two-level header lines up with the single-level captions beside it.
            subHeaderReturningRateTbx.Size = new SizeU(
                Unit.Inch((double)0.5007069110870361), Unit.Inch((double)0.12000007182359695));
            subHeaderReturningRateTbx.Style.BackgroundColor = System.Drawing.Color.LightGray;
            subHeaderReturningRateTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            subHeaderReturningRateTbx.Style.BorderStyle.Default = BorderType.Solid;
            subHeaderReturningRateTbx.Style.Font.Size = Unit.Point(6D);
            subHeaderReturningRateTbx.Style.TextAlign = HorizontalAlign.Center;
            subHeaderReturningRateTbx.Style.VerticalAlign = VerticalAlign.Middle;
            subHeaderReturningRateTbx.Style.Font.Name = fontName;
            subHeaderReturningRateTbx.StyleName = "";
            // This sub-caption carries the first interval, for example "1.5 mins".
            subHeaderReturningRateTbx.Value = (secondIntervalHeaderLblTxt);

            TextBox subHeaderReturningRateTbx_2 = new TextBox();
            subHeaderReturningRateTbx_2.Name = "areaSummary_table" + appendCount + "_subheader2";
            subHeaderReturningRateTbx_2.Size = new SizeU(
                Unit.Inch((double)0.5197684168815613), Unit.Inch((double)0.12000007182359695));
            subHeaderReturningRateTbx_2.Style.BackgroundColor = System.Drawing.Color.LightGray;
            subHeaderReturningRateTbx_2.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            subHeaderReturningRateTbx_2.Style.BorderStyle.Default = BorderType.Solid;
            subHeaderReturningRateTbx_2.Style.Font.Size = Unit.Point(6D);
            subHeaderReturningRateTbx_2.Style.TextAlign = HorizontalAlign.Center;
            subHeaderReturningRateTbx_2.Style.VerticalAlign = VerticalAlign.Middle;
            subHeaderReturningRateTbx_2.Style.Font.Name = fontName;
            subHeaderReturningRateTbx_2.StyleName = "";
            // This sub-caption carries the range between the two intervals, for example "1.5-5
            // mins".
            subHeaderReturningRateTbx_2.Value = (betweenIntervalHeaderLblTxt);

            TextBox subHeaderReturningRateTbx_3 = new TextBox();
            subHeaderReturningRateTbx_3.Name = "areaSummary_table" + appendCount + "_subheader3";
            subHeaderReturningRateTbx_3.Size = new SizeU(
                Unit.Inch((double)0.5145961642265320), Unit.Inch((double)0.12000007182359695));
            subHeaderReturningRateTbx_3.Style.BackgroundColor = System.Drawing.Color.LightGray;
            subHeaderReturningRateTbx_3.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            subHeaderReturningRateTbx_3.Style.BorderStyle.Default = BorderType.Solid;
            subHeaderReturningRateTbx_3.Style.Font.Size = Unit.Point(6D);
            subHeaderReturningRateTbx_3.Style.TextAlign = HorizontalAlign.Center;
            subHeaderReturningRateTbx_3.Style.VerticalAlign = VerticalAlign.Middle;
            subHeaderReturningRateTbx_3.Style.Font.Name = fontName;
            subHeaderReturningRateTbx_3.StyleName = "";
            // This sub-caption carries the second interval, for example "5 mins".
            subHeaderReturningRateTbx_3.Value = (overIntervalHeaderLblTxt);

            TextBox visitDurationTbx = new TextBox();
            visitDurationTbx.Name = "areaSummary_table" + appendCount + "_header5";
            visitDurationTbx.Size = new SizeU(
                Unit.Inch((double)1.5350714921951294), Unit.Inch((double)0.12152782082557678));
            visitDurationTbx.Style.BackgroundColor = System.Drawing.Color.LightGray;
            visitDurationTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            visitDurationTbx.Style.BorderStyle.Default = BorderType.Solid;
            visitDurationTbx.Style.Font.Size = Unit.Point(6D);
            visitDurationTbx.Style.TextAlign = HorizontalAlign.Center;
            visitDurationTbx.Style.VerticalAlign = VerticalAlign.Middle;
            visitDurationTbx.Style.Font.Name = fontName;
            visitDurationTbx.StyleName = "";
            // The " (%)" suffix fits the three columns beneath, which are bound to the *Percentage
            // fields.
            visitDurationTbx.Value = TormeTo.Helper.ExperienceCentreReport.ExperienceCentreReport_VisitDuration + " (%)";

            // Summary table -> location label
            TextBox locationTbx = new TextBox();
            locationTbx.Name = "areaSummary_table" + appendCount + "_locationHeader";
            locationTbx.Size = new SizeU(
                Unit.Inch((double)6.9414486885070801), Unit.Inch((double)0.15138888359069824));
            locationTbx.Style.BackgroundColor = System.Drawing.Color.Transparent;
            locationTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            locationTbx.Style.BorderStyle.Default = BorderType.None;
            locationTbx.Style.Font.Bold = true;
            locationTbx.Style.Font.Size = Unit.Point(8D);
            locationTbx.Style.Padding.Left = Unit.Inch((double)0);
            locationTbx.Style.VerticalAlign = VerticalAlign.Middle;
            locationTbx.Style.Font.Name = fontName;
            locationTbx.StyleName = "";
            // The text from the static member is spliced inside double quotes in the expression,
            // so it must not contain a double quote. COUNT aggregates over the rows bound to the
            // table. For example, three items whose ParentAreaName is "Lobby" give "Lobby - 3 "
            // followed by that text.
            locationTbx.Value = "=Fields.ParentAreaName + \" - \" + COUNT(Fields.ParentAreaName) + \" " + TormeTo.Helper.ExperienceCentreReport.ExperienceCentreReport_Location + "\"";

            // Summary table -> emptyHeader
            TextBox emptyHeaderTbx = new TextBox();
            // This text box gets no Value, so it prints as a blank 0.104 in band on top of the
            // header stack.
            emptyHeaderTbx.Name = "areaSummary_table" + appendCount + "_emptyHeader";
            emptyHeaderTbx.Size = new SizeU(Unit.Inch((double)6.9414486885070801), Unit.Inch((double)0.104166627F));
            emptyHeaderTbx.Style.BackgroundColor = System.Drawing.Color.Transparent;
            emptyHeaderTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            emptyHeaderTbx.Style.Font.Bold = true;
            emptyHeaderTbx.Style.Font.Size = Unit.Point(8D);
            emptyHeaderTbx.Style.VerticalAlign = VerticalAlign.Middle;
            emptyHeaderTbx.Style.Font.Name = fontName;
            emptyHeaderTbx.StyleName = "";

            //Store Summary Table Style Information 
            var areaSummaryTbl = new Table();
            // The body has 17 columns, indexed 0 to 16. That count must equal the number of leaf
            // column groups (1 + 4 + 1 + 4 + 4 + 3 = 17), and each width must match the caption
            // sizes set above.
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)1.34959316F)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.52082508802413940)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.107756890356540680)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.16551426053047180)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.39309650659561160)));
            // Column 5 is the visitor-target column, which is sized in centimetres rather than
            // inches.
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Cm((double)1.2768077850341797)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.51723152399063110)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.107756890356540680)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.16522659361362460)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.393096506595611600)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.5172315239906311)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.10775689035654068)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.1655142605304718)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.3930965065956116)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.50070703029632570)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.519768476486206000)));
            areaSummaryTbl.Body.Columns.Add(new TableBodyColumn(Unit.Inch((double)0.514596104621887100)));
            // The body has one template row 0.24 in high. The detail row group repeats it once for
            // each item in dataSource.
            areaSummaryTbl.Body.Rows.Add(new TableBodyRow(Unit.Inch((double)0.23999996483325958)));

            //Store Summary Content 
            TextBox parentAreaVisitorRateDiffLblTbx = new TextBox();
            TextBox parentAreaVisitorRateTbx = new TextBox();
            TextBox parentAreaVisitorRateDifferenceLblEmptyTbx = new TextBox();
            TextBox parentAreaVisitorRateDifferenceLbl = new TextBox();
            TextBox parentAreaVisitorCountDifferenceLblEmptyTbx = new TextBox();
            TextBox parentAreaVisitorCountLbl = new TextBox();
            TextBox parentAreaVisitorCountDifferenceLbl = new TextBox();
            TextBox parentAreaReturnRateLbl = new TextBox();
            TextBox subContentReturningRateEmptyLbl = new TextBox();
            TextBox parentAreaReturnRateDifferenceLbl = new TextBox();
            TextBox parentAreaWithinExpectTbx = new TextBox();
            TextBox parentAreaWifiWithinExpectTbx = new TextBox();
            PictureBox visitorRateNotch = new PictureBox();
            PictureBox visitorCountNotch = new PictureBox();
            PictureBox returnRateNotch = new PictureBox();
            TextBox parentAreaBetweenExpectTbx = new TextBox();
            TextBox parentAreaVisitorTargetTbx = new TextBox();
            TextBox parentAreaVisitorTargetLbl = new TextBox();

            // SetCellContent takes (row, column, item). Only the index matters, not the call
            // order, which is why column 7 is set before column 6. The resulting layout is: 0 area
            // name, 1 to 4 visitor rate, 5 target, 6 to 9 visitor count, 10 to 13 returning rate,
            // and 14 to 16 visit duration.
            areaSummaryTbl.Body.SetCellContent(0, 0, parentAreaVisitorRateDiffLblTbx);
            areaSummaryTbl.Body.SetCellContent(0, 1, parentAreaVisitorRateTbx);
            areaSummaryTbl.Body.SetCellContent(0, 2, parentAreaVisitorRateDifferenceLblEmptyTbx);
            areaSummaryTbl.Body.SetCellContent(0, 4, parentAreaVisitorRateDifferenceLbl);
            areaSummaryTbl.Body.SetCellContent(0, 7, parentAreaVisitorCountDifferenceLblEmptyTbx);
            areaSummaryTbl.Body.SetCellContent(0, 6, parentAreaVisitorCountLbl);
            areaSummaryTbl.Body.SetCellContent(0, 9, parentAreaVisitorCountDifferenceLbl);
            areaSummaryTbl.Body.SetCellContent(0, 10, parentAreaReturnRateLbl);
            areaSummaryTbl.Body.SetCellContent(0, 11, subContentReturningRateEmptyLbl);
            areaSummaryTbl.Body.SetCellContent(0, 13, parentAreaReturnRateDifferenceLbl);
            areaSummaryTbl.Body.SetCellContent(0, 14, parentAreaWithinExpectTbx);
            areaSummaryTbl.Body.SetCellContent(0, 15, parentAreaWifiWithinExpectTbx);
            // The arrow picture boxes sit in columns 3, 8 and 12, each between a spacer cell and a
            // difference cell.
            areaSummaryTbl.Body.SetCellContent(0, 3, visitorRateNotch);
            areaSummaryTbl.Body.SetCellContent(0, 8, visitorCountNotch);
            areaSummaryTbl.Body.SetCellContent(0, 12, returnRateNotch);
            areaSummaryTbl.Body.SetCellContent(0, 16, parentAreaBetweenExpectTbx);
            areaSummaryTbl.Body.SetCellContent(0, 5, parentAreaVisitorTargetLbl);

            //Store Summary First Column Information
            parentAreaGroup.Name = "group28";
            // parentAreaGroup has no child groups, so it is itself the leaf that owns column 0,
            // and its caption sits directly above that column.
            parentAreaGroup.ReportItem = parentAreaTbx;

            //Store Summary Second Column Information
            visitorRateGroup_2.Name = "group11";

            // The leaf groups get only a name and no ReportItem. The header cell text is supplied
            // by their parent group's caption.
            visitorRateGroup_3.Name = "tableGroup5";

            visitorRateGroup_4.Name = "group12";

            visitorRateGroup_5.Name = "group5";

            // The order of ChildGroups.Add fixes the left-to-right column order. It must stay in
            // step with the SetCellContent column indexes.
            visitorRateGroup.ChildGroups.Add(visitorRateGroup_2);
            visitorRateGroup.ChildGroups.Add(visitorRateGroup_3);
            visitorRateGroup.ChildGroups.Add(visitorRateGroup_4);
            visitorRateGroup.ChildGroups.Add(visitorRateGroup_5);
            visitorRateGroup.Name = "group29";
            visitorRateGroup.ReportItem = parentAreaVisitorRatTbx;

            //Visitor Target Column Information
            visitorTargetGroup_2.Name = "group35";
            // This one child makes the visitor-target caption a single-column header over column
            // 5.
            visitorTargetGroup.ChildGroups.Add(visitorTargetGroup_2);
            visitorTargetGroup.Name = "group34";
            visitorTargetGroup.ReportItem = parentAreaVisitorTargetTbx;

            //Store Summary Third Column Information
            visitorCntGroup_2.Name = "group13";

            visitorCntGroup_3.Name = "group7";

            visitorCntGroup_4.Name = "group14";

            visitorCntGroup_5.Name = "group10";

            visitorCntGroup.ChildGroups.Add(visitorCntGroup_2);
            visitorCntGroup.ChildGroups.Add(visitorCntGroup_3);
            visitorCntGroup.ChildGroups.Add(visitorCntGroup_4);
            visitorCntGroup.ChildGroups.Add(visitorCntGroup_5);
            visitorCntGroup.Name = "group30";
            visitorCntGroup.ReportItem = parentAreaVisitorCountTbx;

            //Store Summary Forth Column Information
            returningRateGroup_2.Name = "group20";

            returningRateGroup_3.Name = "group22";

            returningRateGroup_4.Name = "group24";

            returningRateGroup_5.Name = "group26";

            returningRateGroup.ChildGroups.Add(returningRateGroup_2);
            returningRateGroup.ChildGroups.Add(returningRateGroup_3);
            returningRateGroup.ChildGroups.Add(returningRateGroup_4);
            returningRateGroup.ChildGroups.Add(returningRateGroup_5);
            returningRateGroup.Name = "group31";
            returningRateGroup.ReportItem = parentAreaReturningCustomerTbx;

            //Store Summary Visit Duration Column Information
            subVisitDurationDetailGroup.Name = "group9";
            // Each duration sub-group has one detail leaf, so its caption lands on exactly one
            // body column.
            subVisitDurationGroup.ChildGroups.Add(subVisitDurationDetailGroup);
            subVisitDurationGroup.Name = "group39";
            subVisitDurationGroup.ReportItem = subHeaderReturningRateTbx;

            subVisitDurationDetailGroup_2.Name = "group16";
            subVisitDurationGroup_2.ChildGroups.Add(subVisitDurationDetailGroup_2);
            subVisitDurationGroup_2.Name = "group40";
            subVisitDurationGroup_2.ReportItem = subHeaderReturningRateTbx_2;

            subVisitDurationDetailGroup_3.Name = "group21";
            subVisitDurationGroup_3.ChildGroups.Add(subVisitDurationDetailGroup_3);
            subVisitDurationGroup_3.Name = "group41";
            subVisitDurationGroup_3.ReportItem = subHeaderReturningRateTbx_3;

            // These are added in the order first, between and over, matching columns 14, 15 and
            // 16. Those columns are bound to the Less, Between and OverIntervalMin percentage
            // fields.
            visitDurationGroup.ChildGroups.Add(subVisitDurationGroup);
            visitDurationGroup.ChildGroups.Add(subVisitDurationGroup_2);
            visitDurationGroup.ChildGroups.Add(subVisitDurationGroup_3);
            visitDurationGroup.Name = "group32";
            visitDurationGroup.ReportItem = visitDurationTbx;

            //Store Summary Location Row
            locationGroup.ChildGroups.Add(parentAreaGroup);
            // The six top-level groups take columns 0, 1 to 4, 5, 6 to 9, 10 to 13 and 14 to 16 in
            // this order. Reordering them means moving the cell indexes and column widths to
            // match.
            locationGroup.ChildGroups.Add(visitorRateGroup);
            locationGroup.ChildGroups.Add(visitorTargetGroup);
            locationGroup.ChildGroups.Add(visitorCntGroup);
            locationGroup.ChildGroups.Add(returningRateGroup);
            locationGroup.ChildGroups.Add(visitDurationGroup);
            locationGroup.Name = "group33";
            locationGroup.ReportItem = locationTbx;

            // tableGroup3 is the outermost column group. The header stacks from top to bottom as:
            // blank band, location label, column captions, then duration sub-captions.
            TableGroup tableGroup3 = new TableGroup();
            tableGroup3.ChildGroups.Add(locationGroup);
            tableGroup3.Name = "tableGroup3";
            tableGroup3.ReportItem = emptyHeaderTbx;

            //Store Summary Column Grouping
            areaSummaryTbl.ColumnGroups.Add(tableGroup3);

            //Store Summary Table Row Information
            areaSummaryTbl.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            parentAreaVisitorRateDiffLblTbx,
            parentAreaVisitorRateTbx,
            parentAreaVisitorRateDifferenceLblEmptyTbx,
            visitorRateNotch,
            parentAreaVisitorRateDifferenceLbl,
            parentAreaVisitorCountLbl,
            parentAreaVisitorCountDifferenceLblEmptyTbx,
            visitorCountNotch,
            parentAreaVisitorCountDifferenceLbl,
            parentAreaReturnRateLbl,
            subContentReturningRateEmptyLbl,
            returnRateNotch,
            parentAreaReturnRateDifferenceLbl,
            parentAreaWithinExpectTbx,
            parentAreaWifiWithinExpectTbx,
            parentAreaBetweenExpectTbx,
            emptyHeaderTbx,
            locationTbx,
            parentAreaTbx,
            parentAreaVisitorRatTbx,
            parentAreaVisitorCountTbx,
            parentAreaReturningCustomerTbx,
            visitDurationTbx,
            subHeaderReturningRateTbx,
            subHeaderReturningRateTbx_2,
            subHeaderReturningRateTbx_3,
            parentAreaVisitorTargetTbx,
            parentAreaVisitorTargetLbl});
            // The table sits almost flush with the left edge, at 0.00028 in. Its top comes from
            // the caller's yPosition.
            areaSummaryTbl.Location = new PointU(
                Unit.Inch((double)0.00027804903220385313), Unit.Inch((double)yPosition));
            areaSummaryTbl.Name = "areaSummary_table" + appendCount;

            //Store Summary Detail Group 
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping((string)null));
            detailTableGroup.Name = "detailTableGroup1";

            //Detail Table Grouping
            areaSummaryTbl.RowGroups.Add(detailTableGroup);
            // The design height of 0.7371 in is the sum of the header stack and body row: 0.1042 +
            // 0.1514 + 0.2415 + 0.24.
            areaSummaryTbl.Size = new SizeU(
                Unit.Inch((double)6.9414486885070801), Unit.Inch((double)0.737083375453949));
            areaSummaryTbl.Style.Visible = true;

            // Visitor Rate
            parentAreaVisitorRateDiffLblTbx.Name = "areaSummary_table" + appendCount + "_content1";
            parentAreaVisitorRateDiffLblTbx.Size = new SizeU(
                Unit.Inch((double)1.349593162536621), Unit.Inch((double)0.23999996483325958));
            parentAreaVisitorRateDiffLblTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorRateDiffLblTbx.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaVisitorRateDiffLblTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorRateDiffLblTbx.Style.Padding.Left = Unit.Inch((double)0.100000001F);
            parentAreaVisitorRateDiffLblTbx.Style.Font.Name = fontName;
            parentAreaVisitorRateDiffLblTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaVisitorRateDiffLblTbx.Value = "=Fields.AreaName";

            // This format rounds to at most two decimals and adds group separators, so 1234.567
            // shows as "1,234.57" and 12.5 shows as "12.5".
            parentAreaVisitorRateTbx.Format = "{0:#,##0.##}";
            parentAreaVisitorRateTbx.Name = "areaSummary_table" + appendCount + "_content2";
            parentAreaVisitorRateTbx.Size = new SizeU(
                Unit.Inch((double)0.520825028419494600), Unit.Inch((double)0.23999996483325958));
            parentAreaVisitorRateTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorRateTbx.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaVisitorRateTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorRateTbx.Style.TextAlign = HorizontalAlign.Center;
            parentAreaVisitorRateTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaVisitorRateTbx.Style.Font.Name = fontName;
            parentAreaVisitorRateTbx.Value = "=Fields.VisitorRate";

            // The spacer, arrow and difference cells split their borders so that the three
            // together read as one boxed cell with no inner lines. The spacer draws left, top and
            // bottom borders, the arrow draws top and bottom, and the difference cell draws top,
            // right and bottom.
            parentAreaVisitorRateDifferenceLblEmptyTbx.Name = "areaSummary_table" + appendCount + "_emptyTxt1";
            parentAreaVisitorRateDifferenceLblEmptyTbx.Size = new SizeU(
                Unit.Inch((double)0.107816718518733980), Unit.Inch((double)0.23999996483325958));
            parentAreaVisitorRateDifferenceLblEmptyTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorRateDifferenceLblEmptyTbx.Style.BorderColor.Left = System.Drawing.Color.DimGray;
            parentAreaVisitorRateDifferenceLblEmptyTbx.Style.BorderStyle.Bottom = BorderType.Solid;
            parentAreaVisitorRateDifferenceLblEmptyTbx.Style.BorderStyle.Default = BorderType.None;
            parentAreaVisitorRateDifferenceLblEmptyTbx.Style.BorderStyle.Left = BorderType.Solid;
            parentAreaVisitorRateDifferenceLblEmptyTbx.Style.BorderStyle.Top = BorderType.Solid;
            parentAreaVisitorRateDifferenceLblEmptyTbx.Style.Font.Name = fontName;
            parentAreaVisitorRateDifferenceLblEmptyTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorRateDifferenceLblEmptyTbx.Style.VerticalAlign = VerticalAlign.Middle;

            // The three rules cover a negative, zero and positive difference, so exactly one
            // matches any numeric value. Negative values turn Brown and positive values turn
            // SeaGreen. The zero rule sets no style, so zero keeps the default colour.
            FormattingRule visitorRateDecreaseRule = new FormattingRule();
            visitorRateDecreaseRule.Filters.Add(new Filter("=Fields.VisitorRateDiff", FilterOperator.LessThan, "0"));
            visitorRateDecreaseRule.Style.Color = System.Drawing.Color.Brown;
            FormattingRule visitorRateEqualRule = new FormattingRule();
            visitorRateEqualRule.Filters.Add(new Filter("=Fields.VisitorRateDiff", FilterOperator.Equal, "0"));
            FormattingRule visitorRateIncreaseRule = new FormattingRule();
            visitorRateIncreaseRule.Filters.Add(new Filter("=Fields.VIsitorRateDiff", FilterOperator.GreaterThan, "0"));
            visitorRateIncreaseRule.Style.Color = System.Drawing.Color.SeaGreen;
            parentAreaVisitorRateDifferenceLbl.ConditionalFormatting.AddRange(new FormattingRule[] {
                visitorRateDecreaseRule, visitorRateEqualRule, visitorRateIncreaseRule });
            parentAreaVisitorRateDifferenceLbl.Format = "{0:# ##0.##}";
            parentAreaVisitorRateDifferenceLbl.Name = "areaSummary_table" + appendCount + "_content4";
            parentAreaVisitorRateDifferenceLbl.Size = new SizeU(Unit.Inch((double)0.393096625804901120), Unit.Inch((double)0.23999996483325958));
            parentAreaVisitorRateDifferenceLbl.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorRateDifferenceLbl.Style.BorderStyle.Bottom = BorderType.Solid;
            parentAreaVisitorRateDifferenceLbl.Style.BorderStyle.Right = BorderType.Solid;
            parentAreaVisitorRateDifferenceLbl.Style.BorderStyle.Top = BorderType.Solid;
            parentAreaVisitorRateDifferenceLbl.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorRateDifferenceLbl.Style.Padding.Left = Unit.Inch((double)0.0500000007450581);
            parentAreaVisitorRateDifferenceLbl.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaVisitorRateDifferenceLbl.Style.Font.Name = fontName;
            parentAreaVisitorRateDifferenceLbl.StyleName = "";
            // Abs removes the sign, so the direction is conveyed only by the colour rules and the
            // arrow image. For example, -3.5 shows "3.5%" in Brown, 2 shows "2%" in SeaGreen, and
            // exactly 0 shows "-".
            parentAreaVisitorRateDifferenceLbl.Value = "=IIF(Fields.VisitorRateDiff <> CDbl(0), Abs(Fields.VisitorRateDiff) + \"%\", \"-\")";

            // Visitor Count
            parentAreaVisitorCountDifferenceLblEmptyTbx.Name = "areaSummary_table" + appendCount + "_emptyTxt2";
            parentAreaVisitorCountDifferenceLblEmptyTbx.Size = new SizeU(
                Unit.Inch((double)0.107816718518733980), Unit.Inch((double)0.23999996483325958));
            parentAreaVisitorCountDifferenceLblEmptyTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorCountDifferenceLblEmptyTbx.Style.BorderStyle.Bottom = BorderType.Solid;
            parentAreaVisitorCountDifferenceLblEmptyTbx.Style.BorderStyle.Default = BorderType.None;
            parentAreaVisitorCountDifferenceLblEmptyTbx.Style.BorderStyle.Left = BorderType.Solid;
            parentAreaVisitorCountDifferenceLblEmptyTbx.Style.BorderStyle.Top = BorderType.Solid;
            parentAreaVisitorCountDifferenceLblEmptyTbx.Style.Font.Name = fontName;
            parentAreaVisitorCountDifferenceLblEmptyTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorCountDifferenceLblEmptyTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaVisitorCountDifferenceLblEmptyTbx.StyleName = "";

            // N0 rounds to a whole number with group separators, so under an en-US culture 1234.6
            // shows as "1,235".
            parentAreaVisitorCountLbl.Format = "{0:N0}";
            parentAreaVisitorCountLbl.Name = "areaSummary_table" + appendCount + "_content5";
            parentAreaVisitorCountLbl.Size = new SizeU(
                Unit.Inch((double)0.517232120037078900), Unit.Inch((double)0.23999996483325958));
            parentAreaVisitorCountLbl.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorCountLbl.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaVisitorCountLbl.Style.Font.Name = fontName;
            parentAreaVisitorCountLbl.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorCountLbl.Style.TextAlign = HorizontalAlign.Center;
            parentAreaVisitorCountLbl.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaVisitorCountLbl.StyleName = "";
            // The visitor-count column is bound to the ValueIn field, and its difference cell and
            // arrow use ValueInDiff.
            parentAreaVisitorCountLbl.Value = "=Fields.ValueIn";

            FormattingRule valueInDecreaseRule = new FormattingRule();
            valueInDecreaseRule.Filters.Add(new Filter("=Fields.ValueInDiff", FilterOperator.LessThan, "0"));
            valueInDecreaseRule.Style.Color = System.Drawing.Color.Brown;
            FormattingRule valueInEqualRule = new FormattingRule();
            valueInEqualRule.Filters.Add(new Filter("=Fields.ValueInDiff", FilterOperator.Equal, "0"));
            FormattingRule valueInIncreaseRule = new FormattingRule();
            valueInIncreaseRule.Filters.Add(new Filter("=Fields.ValueInDiff", FilterOperator.GreaterThan, "0"));
            valueInIncreaseRule.Style.Color = System.Drawing.Color.SeaGreen;
            parentAreaVisitorCountDifferenceLbl.ConditionalFormatting.AddRange(new FormattingRule[] {
                valueInDecreaseRule, valueInEqualRule, valueInIncreaseRule });
            parentAreaVisitorCountDifferenceLbl.Format = "{0:# ##0.##}";
            parentAreaVisitorCountDifferenceLbl.Name = "areaSummary_table" + appendCount + "_content7";
            parentAreaVisitorCountDifferenceLbl.Size = new SizeU(Unit.Inch((double)0.393096625804901120), Unit.Inch((double)0.23999996483325958));
            parentAreaVisitorCountDifferenceLbl.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorCountDifferenceLbl.Style.BorderStyle.Bottom = BorderType.Solid;
            parentAreaVisitorCountDifferenceLbl.Style.BorderStyle.Right = BorderType.Solid;
            parentAreaVisitorCountDifferenceLbl.Style.BorderStyle.Top = BorderType.Solid;
            parentAreaVisitorCountDifferenceLbl.Style.Font.Name = fontName;
            parentAreaVisitorCountDifferenceLbl.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorCountDifferenceLbl.Style.Padding.Left = Unit.Inch((double)0.0500000007450581);
            parentAreaVisitorCountDifferenceLbl.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaVisitorCountDifferenceLbl.StyleName = "";
            // This uses the same pattern as the visitor-rate difference, driven by ValueInDiff:
            // the absolute value with "%", or "-" when the difference is zero.
            parentAreaVisitorCountDifferenceLbl.Value = "=IIF(Fields.ValueInDiff <> CDbl(0), Abs(Fields.ValueInDiff) + \"%\", \"-\")";

            // Return Rate
            parentAreaReturnRateLbl.Format = "{0:#,##0.##}";
            parentAreaReturnRateLbl.Name = "areaSummary_table" + appendCount + "_content8";
            parentAreaReturnRateLbl.Size = new SizeU(
                Unit.Inch((double)0.51723212003707886), Unit.Inch((double)0.23999996483325958));
            parentAreaReturnRateLbl.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaReturnRateLbl.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaReturnRateLbl.Style.Font.Name = fontName;
            parentAreaReturnRateLbl.Style.Font.Size = Unit.Point(6D);
            parentAreaReturnRateLbl.Style.TextAlign = HorizontalAlign.Center;
            parentAreaReturnRateLbl.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaReturnRateLbl.StyleName = "";
            parentAreaReturnRateLbl.Value = "=Fields.ReturningRate";

            subContentReturningRateEmptyLbl.Name = "areaSummary_table" + appendCount + "_emptyTxt3";
            subContentReturningRateEmptyLbl.Size = new SizeU(
                Unit.Inch((double)0.107816718518733980), Unit.Inch((double)0.23999996483325958));
            subContentReturningRateEmptyLbl.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            subContentReturningRateEmptyLbl.Style.BorderStyle.Bottom = BorderType.Solid;
            subContentReturningRateEmptyLbl.Style.BorderStyle.Default = BorderType.None;
            subContentReturningRateEmptyLbl.Style.BorderStyle.Left = BorderType.Solid;
            subContentReturningRateEmptyLbl.Style.BorderStyle.Top = BorderType.Solid;
            subContentReturningRateEmptyLbl.Style.Font.Name = fontName;
            subContentReturningRateEmptyLbl.Style.Font.Size = Unit.Point(6D);
            subContentReturningRateEmptyLbl.Style.VerticalAlign = VerticalAlign.Middle;
            subContentReturningRateEmptyLbl.StyleName = "";

            // The same Brown, no-style and SeaGreen rules are applied here, this time tested
            // against ReturningRateDiff.
            FormattingRule returningRateDecreaseRule = new FormattingRule();
            returningRateDecreaseRule.Filters.Add(new Filter("=Fields.ReturningRateDiff", FilterOperator.LessThan, "0"));
            returningRateDecreaseRule.Style.Color = System.Drawing.Color.Brown;
            FormattingRule returningRateEqualRule = new FormattingRule();
            returningRateEqualRule.Filters.Add(new Filter("=Fields.ReturningRateDiff", FilterOperator.Equal, "0"));
            FormattingRule returningRateIncreaseRule = new FormattingRule();
            returningRateIncreaseRule.Filters.Add(new Filter("=Fields.ReturningRateDiff", FilterOperator.GreaterThan, "0"));
            returningRateIncreaseRule.Style.Color = System.Drawing.Color.SeaGreen;
            parentAreaReturnRateDifferenceLbl.ConditionalFormatting.AddRange(new FormattingRule[] {
                returningRateDecreaseRule, returningRateEqualRule, returningRateIncreaseRule });
            parentAreaReturnRateDifferenceLbl.Format = "{0:# ##0.##}";
            parentAreaReturnRateDifferenceLbl.Name = "areaSummary_table" + appendCount + "_content10";
            parentAreaReturnRateDifferenceLbl.Size = new SizeU(Unit.Inch((double)0.393096625804901120), Unit.Inch((double)0.23999996483325958));
            parentAreaReturnRateDifferenceLbl.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaReturnRateDifferenceLbl.Style.BorderStyle.Bottom = BorderType.Solid;
            parentAreaReturnRateDifferenceLbl.Style.BorderStyle.Right = BorderType.Solid;
            parentAreaReturnRateDifferenceLbl.Style.BorderStyle.Top = BorderType.Solid;
            parentAreaReturnRateDifferenceLbl.Style.Font.Name = fontName;
            parentAreaReturnRateDifferenceLbl.Style.Font.Size = Unit.Point(6D);
            parentAreaReturnRateDifferenceLbl.Style.Padding.Left = Unit.Inch((double)0.0500000007450581);
            parentAreaReturnRateDifferenceLbl.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaReturnRateDifferenceLbl.StyleName = "";
            // This cell shows the absolute returning-rate difference with "%", or "-" when the
            // difference is zero. Direction comes from the colour rules and the image in column
            // 12.
            parentAreaReturnRateDifferenceLbl.Value = "=IIF(Fields.ReturningRateDiff <> CDbl(0), Abs(Fields.ReturningRateDiff) + \"%\", \"-\")";

            parentAreaWithinExpectTbx.Format = "{0:# ##0.##}";
            parentAreaWithinExpectTbx.Name = "areaSummary_table" + appendCount + "_content11";
            parentAreaWithinExpectTbx.Size = new SizeU(
                Unit.Inch((double)0.5007069110870361), Unit.Inch((double)0.23999996483325958));
            parentAreaWithinExpectTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaWithinExpectTbx.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaWithinExpectTbx.Style.Font.Name = fontName;
            parentAreaWithinExpectTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaWithinExpectTbx.Style.TextAlign = HorizontalAlign.Center;
            parentAreaWithinExpectTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaWithinExpectTbx.StyleName = "";
            // Column 14 sits under the first-interval caption and is bound to
            // LessIntervalWifiPercentage.
            parentAreaWithinExpectTbx.Value = "=Fields.LessIntervalWifiPercentage";

            parentAreaWifiWithinExpectTbx.Format = "{0:# ##0.##}";
            parentAreaWifiWithinExpectTbx.Name = "areaSummary_table" + appendCount + "_content12";
            parentAreaWifiWithinExpectTbx.Size = new SizeU(
                Unit.Inch((double)0.51976841688156130), Unit.Inch((double)0.23999996483325958));
            parentAreaWifiWithinExpectTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaWifiWithinExpectTbx.Style.BorderStyle.Bottom = BorderType.Solid;
            parentAreaWifiWithinExpectTbx.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaWifiWithinExpectTbx.Style.BorderStyle.Left = BorderType.Solid;
            parentAreaWifiWithinExpectTbx.Style.BorderStyle.Top = BorderType.Solid;
            parentAreaWifiWithinExpectTbx.Style.Font.Name = fontName;
            parentAreaWifiWithinExpectTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaWifiWithinExpectTbx.Style.TextAlign = HorizontalAlign.Center;
            parentAreaWifiWithinExpectTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaWifiWithinExpectTbx.StyleName = "";
            // Column 15 sits under the between-intervals caption and is bound to
            // BetweenIntervalWifiPercentage.
            parentAreaWifiWithinExpectTbx.Value = "=Fields.BetweenIntervalWifiPercentage";

            visitorRateNotch.Name = "areaSummary_table" + appendCount + "_content3";
            visitorRateNotch.Size = new SizeU(
                Unit.Inch((double)0.1656062752008438), Unit.Inch((double)0.23999996483325958));
            // ScaleProportional keeps the image's aspect ratio inside the 0.1656 by 0.24 in cell.
            visitorRateNotch.Sizing = ImageSizeMode.ScaleProportional;
            visitorRateNotch.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            visitorRateNotch.Style.BorderStyle.Bottom = BorderType.Solid;
            visitorRateNotch.Style.BorderStyle.Top = BorderType.Solid;
            visitorRateNotch.Style.Font.Size = Unit.Point(6D);
            visitorRateNotch.Style.VerticalAlign = VerticalAlign.Middle;
            visitorRateNotch.Style.Font.Name = fontName;
            visitorRateNotch.StyleName = "";
            // The picture's Value is bound to an expression that calls the static
            // TelerikUtility.GetDiffImage with each row's VisitorRateDiff. The expression names
            // the method by its full namespace path, so renaming or moving that helper only fails
            // when the report renders.
            visitorRateNotch.Bindings.Add(new Telerik.Reporting.Binding("Value", "=TormeTo.Helper.TelerikUtility.GetDiffImage(Fields.VisitorRateDiff)"));

            visitorCountNotch.Name = "areaSummary_table" + appendCount + "_content6";
            visitorCountNotch.Size = new SizeU(
                Unit.Inch((double)0.16531841456890106), Unit.Inch((double)0.23999996483325958));
            visitorCountNotch.Sizing = ImageSizeMode.ScaleProportional;
            visitorCountNotch.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            visitorCountNotch.Style.BorderStyle.Bottom = BorderType.Solid;
            visitorCountNotch.Style.BorderStyle.Top = BorderType.Solid;
            visitorCountNotch.Style.Font.Size = Unit.Point(6D);
            visitorCountNotch.Style.VerticalAlign = VerticalAlign.Middle;
            visitorCountNotch.Style.Font.Name = fontName;
            visitorCountNotch.StyleName = "";
            // Same as the visitor-rate arrow, but fed with ValueInDiff.
            visitorCountNotch.Bindings.Add(new Telerik.Reporting.Binding("Value", "=TormeTo.Helper.TelerikUtility.GetDiffImage(Fields.ValueInDiff)"));

            returnRateNotch.Name = "areaSummary_table" + appendCount + "_content9";
            returnRateNotch.Size = new SizeU(
                Unit.Inch((double)0.1656062752008438), Unit.Inch((double)0.23999996483325958));
            returnRateNotch.Sizing = ImageSizeMode.ScaleProportional;
            returnRateNotch.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            returnRateNotch.Style.BorderStyle.Bottom = BorderType.Solid;
            returnRateNotch.Style.BorderStyle.Top = BorderType.Solid;
            returnRateNotch.Style.Font.Size = Unit.Point(6D);
            returnRateNotch.Style.VerticalAlign = VerticalAlign.Middle;
            returnRateNotch.Style.Font.Name = fontName;
            returnRateNotch.StyleName = "";
            // Same as the visitor-rate arrow, but fed with ReturningRateDiff.
            returnRateNotch.Bindings.Add(new Telerik.Reporting.Binding("Value", "=TormeTo.Helper.TelerikUtility.GetDiffImage(Fields.ReturningRateDiff)"));

            parentAreaBetweenExpectTbx.Format = "{0:# ##0.##}";
            parentAreaBetweenExpectTbx.Name = "areaSummary_table" + appendCount + "_content13";
            parentAreaBetweenExpectTbx.Size = new SizeU(
                Unit.Inch((double)0.51459616422653320), Unit.Inch((double)0.23999996483325958));
            parentAreaBetweenExpectTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaBetweenExpectTbx.Style.BorderStyle.Bottom = BorderType.Solid;
            parentAreaBetweenExpectTbx.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaBetweenExpectTbx.Style.BorderStyle.Left = BorderType.Solid;
            parentAreaBetweenExpectTbx.Style.BorderStyle.Top = BorderType.Solid;
            parentAreaBetweenExpectTbx.Style.Font.Name = fontName;
            parentAreaBetweenExpectTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaBetweenExpectTbx.Style.TextAlign = HorizontalAlign.Center;
            parentAreaBetweenExpectTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaBetweenExpectTbx.StyleName = "";
            // Column 16 sits under the second-interval caption and is bound to
            // OverIntervalMinWifiPercentage.
            parentAreaBetweenExpectTbx.Value = "=Fields.OverIntervalMinWifiPercentage";

            parentAreaVisitorTargetTbx.Name = "areaSummary_table" + appendCount + "_header6";
            // This header's width is given in centimetres to match body column 5. Its height
            // matches the other second-level captions.
            parentAreaVisitorTargetTbx.Size = new SizeU(
                Unit.Cm((double)1.2768074274063110), Unit.Inch(
                    (double)0.24152788519859314));
            parentAreaVisitorTargetTbx.Style.BackgroundColor = System.Drawing.Color.LightGray;
            parentAreaVisitorTargetTbx.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorTargetTbx.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaVisitorTargetTbx.Style.Font.Name = fontName;
            parentAreaVisitorTargetTbx.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorTargetTbx.Style.TextAlign = HorizontalAlign.Center;
            parentAreaVisitorTargetTbx.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaVisitorTargetTbx.StyleName = "";
            // The caption is a literal with a line break, not a static text member, so it prints
            // on two lines within the narrow column.
            parentAreaVisitorTargetTbx.Value = "Visitor\nTarget";

            parentAreaVisitorTargetLbl.Format = "{0:N0}";
            parentAreaVisitorTargetLbl.Name = "areaSummary_table" + appendCount + "_content14";
            parentAreaVisitorTargetLbl.Size = new SizeU(
                Unit.Cm((double)1.2768074274063110), Unit.Inch((double)0.23999996483325958));
            parentAreaVisitorTargetLbl.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            parentAreaVisitorTargetLbl.Style.BorderStyle.Bottom = BorderType.Solid;
            parentAreaVisitorTargetLbl.Style.BorderStyle.Default = BorderType.Solid;
            parentAreaVisitorTargetLbl.Style.BorderStyle.Right = BorderType.Solid;
            parentAreaVisitorTargetLbl.Style.BorderStyle.Top = BorderType.Solid;
            parentAreaVisitorTargetLbl.Style.Font.Name = fontName;
            parentAreaVisitorTargetLbl.Style.Font.Size = Unit.Point(6D);
            parentAreaVisitorTargetLbl.Style.TextAlign = HorizontalAlign.Center;
            parentAreaVisitorTargetLbl.Style.VerticalAlign = VerticalAlign.Middle;
            parentAreaVisitorTargetLbl.StyleName = "";
            // A target above zero is shown with N0 formatting, so 1500 becomes "1,500" under
            // en-US. Zero or a negative target shows "-".
            parentAreaVisitorTargetLbl.Value = "=IIF(Fields.VisitorTarget > 0, Fields.VisitorTarget, \"-\")";

            // The list is bound last. Rows are produced from it when the report is processed, not
            // here.
            areaSummaryTbl.DataSource = dataSource;

            // The returned table has its position and name set, but it is not yet attached to any
            // report section.
            return areaSummaryTbl;
        }
    }
}
