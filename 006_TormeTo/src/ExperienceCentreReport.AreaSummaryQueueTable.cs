/*
 * Builds one Telerik Reporting table that summarises the areas under a parent area. Each item of a
 * list of area view models becomes one body row, showing visitor rate, visitor target, visitor
 * count, returning-customer rate and three queue-duration percentages. Every text box, picture
 * box, formatting rule and table group is created locally, styled, and then nested into a
 * column-header tree whose leaf count matches the 17 body columns set up at the end. All item
 * names and the table name embed appendCount, and yPosition sets the table's vertical place, so
 * several tables can be built for one report. The table is only returned; it is not added to any
 * container here.
 */
namespace TormeTo
{
    using System.Collections.Generic;
    using System.Drawing;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using TormeTo.ViewModel;
    using TormeTo.Helper;

    /// <summary>
    /// Summary description for ExperienceCentreReport.
    /// </summary>
    public partial class ExperienceCentreReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// dataSource is bound to the table as given. firstInterval and secondInterval only shape
        /// the three queue sub-header labels, because the per-row queue percentages come from model
        /// fields. appendCount affects only names, and yPosition only the Y location in inches.
        /// </summary>
        private Table AreaSummaryTable_Queue(List<AreaDailyViewModel> dataSource, int appendCount, double yPosition, int firstInterval, int secondInterval)
        {
            // The font name is resolved once and applied to every text and picture box below, so
            // the whole table uses one font, and changing this call changes every cell.
            string defaultFont = TelerikUtility.GetDefaultFontName();

            // When firstInterval is 60 or more, the bound is shown in minutes with at most one
            // decimal; otherwise the raw number of seconds is used. For example, 90 gives 90 /
            // 60.0 = 1.5, formatted as "1.5", and 120 gives "2" because the "0.#" pattern drops a
            // zero decimal. The decimal separator follows the current culture.
            string fInterval = firstInterval >= 60 ? (firstInterval / 60.0).ToString("0.#") : firstInterval.ToString();
            // The minutes-or-seconds choice for the second bound is also taken from firstInterval,
            // so both bounds share one unit. For example, first 30 and second 90 keeps "90" as
            // seconds, while first 60 and second 150 gives 150 / 60.0 = "2.5".
            string sInterval = firstInterval >= 60 ? (secondInterval / 60.0).ToString("0.#") : secondInterval.ToString();

            // These are the labels for the three queue sub-headers: below the first bound, between
            // the bounds, and above the second bound. With firstInterval 120 and secondInterval
            // 300 they read "2 mins", "2-5 mins" and "5 mins". With 30 and 90 they read "30
            // seconds", "30-90 seconds" and "90 seconds".
            string fIntervalStr = fInterval + (firstInterval >= 60 ? " mins" : " seconds");
            // The range label joins both numbers with a hyphen and appends a single unit suffix,
            // which reads correctly only because both numbers were converted with the same unit
            // choice above.
            string sIntervalStr = fInterval + "-" + sInterval + (firstInterval >= 60 ? " mins" : " seconds");
            string tIntervalStr = sInterval + (firstInterval >= 60 ? " mins" : " seconds");

            // All parts are created up front and wired together further down. The TableGroup
            // objects form the column-header tree, the FormattingRule objects colour the three
            // difference cells, and detailTableGroup1 makes the body row repeat per data item.
            Table areaSummary_table = new Table();
            TextBox areaSummary_table_header1 = new Telerik.Reporting.TextBox();
            TextBox textBox12 = new Telerik.Reporting.TextBox();
            TextBox textBox73 = new Telerik.Reporting.TextBox();
            TextBox textBox16 = new Telerik.Reporting.TextBox();
            TextBox textBox5 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_locationHeader = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_emptyHeader = new Telerik.Reporting.TextBox();
            // Only tableGroup3 is handed to the table as a column group. Every other header group
            // reaches the table through the ChildGroups of tableGroup3 or its descendants, and
            // detailTableGroup1 becomes the single row group.
            TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            TableGroup group28 = new Telerik.Reporting.TableGroup();
            TableGroup group29 = new Telerik.Reporting.TableGroup();
            TableGroup group11 = new Telerik.Reporting.TableGroup();
            TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            TableGroup group12 = new Telerik.Reporting.TableGroup();
            TableGroup group5 = new Telerik.Reporting.TableGroup();
            TableGroup group34 = new Telerik.Reporting.TableGroup();
            TableGroup group35 = new Telerik.Reporting.TableGroup();
            TableGroup group30 = new Telerik.Reporting.TableGroup();
            TableGroup group13 = new Telerik.Reporting.TableGroup();
            TableGroup group7 = new Telerik.Reporting.TableGroup();
            TableGroup group14 = new Telerik.Reporting.TableGroup();
            TableGroup group10 = new Telerik.Reporting.TableGroup();
            TableGroup group31 = new Telerik.Reporting.TableGroup();
            TableGroup group20 = new Telerik.Reporting.TableGroup();
            TableGroup group22 = new Telerik.Reporting.TableGroup();
            TableGroup group24 = new Telerik.Reporting.TableGroup();
            TableGroup group26 = new Telerik.Reporting.TableGroup();
            TableGroup group32 = new Telerik.Reporting.TableGroup();
            TableGroup group9 = new Telerik.Reporting.TableGroup();
            TableGroup group39 = new Telerik.Reporting.TableGroup();
            TableGroup group16 = new Telerik.Reporting.TableGroup();
            TableGroup group40 = new Telerik.Reporting.TableGroup();
            TableGroup group21 = new Telerik.Reporting.TableGroup();
            TableGroup group41 = new Telerik.Reporting.TableGroup();
            TableGroup group33 = new Telerik.Reporting.TableGroup();
            TableGroup detailTableGroup1 = new Telerik.Reporting.TableGroup();
            // There are nine rules, three per difference column: negative, zero and positive, for
            // each of VisitorRateDiff, ValueInDiff and ReturningRateDiff.
            FormattingRule formattingRule1 = new Telerik.Reporting.Drawing.FormattingRule();
            FormattingRule formattingRule2 = new Telerik.Reporting.Drawing.FormattingRule();
            FormattingRule formattingRule3 = new Telerik.Reporting.Drawing.FormattingRule();
            FormattingRule formattingRule4 = new Telerik.Reporting.Drawing.FormattingRule();
            FormattingRule formattingRule5 = new Telerik.Reporting.Drawing.FormattingRule();
            FormattingRule formattingRule6 = new Telerik.Reporting.Drawing.FormattingRule();
            FormattingRule formattingRule7 = new Telerik.Reporting.Drawing.FormattingRule();
            FormattingRule formattingRule8 = new Telerik.Reporting.Drawing.FormattingRule();
            FormattingRule formattingRule9 = new Telerik.Reporting.Drawing.FormattingRule();
            TextBox areaSummary_table_subheader1 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_subheader2 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_subheader3 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_content1 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_content2 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_emptyTxt1 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_content4 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_emptyTxt2 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_content5 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_content7 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_content8 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_emptyTxt3 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_content10 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_content11 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_content12 = new Telerik.Reporting.TextBox();
            // These three picture boxes show an image produced per row from a difference value,
            // through bindings set further down. Each sits between a spacer cell and a difference
            // text cell.
            PictureBox areaSummary_table_content3 = new Telerik.Reporting.PictureBox();
            PictureBox areaSummary_table_content6 = new Telerik.Reporting.PictureBox();
            PictureBox areaSummary_table_content9 = new Telerik.Reporting.PictureBox();
            TextBox areaSummary_table_content13 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_header6 = new Telerik.Reporting.TextBox();
            TextBox areaSummary_table_content14 = new Telerik.Reporting.TextBox();
            // 
            // areaSummary_table_header1
            // 
            areaSummary_table_header1.Name = "areaSummary_table" + appendCount.ToString() + "_header1";
            // Header widths must stay aligned with the body column widths set at the end. This
            // 1.3496 inch header sits over column 0, which is declared with the same width.
            areaSummary_table_header1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.349593162536621), Telerik.Reporting.Drawing.Unit.Inch(0.24152788519859314));
            // Header cells use a light grey fill with dim grey solid borders. Body cells get no
            // background here, which sets the header rows apart from the data rows.
            areaSummary_table_header1.Style.BackgroundColor = System.Drawing.Color.LightGray;
            areaSummary_table_header1.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_header1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_header1.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            // Every header and body cell uses 6 point text; only the two top header rows, the
            // empty header and the location header, use 8 point bold.
            areaSummary_table_header1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_header1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D);
            areaSummary_table_header1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_header1.Style.Font.Name = defaultFont;
            // This expression is evaluated in a column header, outside the repeating detail rows,
            // so it shows a ParentAreaName taken from the table's data above the per-row area
            // names of column 0.
            areaSummary_table_header1.Value = "=Fields.ParentAreaName";
            // 
            // textBox12
            // 
            textBox12.Name = "areaSummary_table" + appendCount.ToString() + "_header2";
            // The width of 1.1872 inches equals the sum of body columns 1 to 4 (0.5208 + 0.1078 +
            // 0.1655 + 0.3931), because this header spans the visitor-rate value, spacer, image
            // and difference text.
            textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1871927976608276), Telerik.Reporting.Drawing.Unit.Inch(0.24152781069278717));
            textBox12.Style.BackgroundColor = System.Drawing.Color.LightGray;
            textBox12.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            textBox12.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            textBox12.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox12.Style.Font.Name = defaultFont;
            // The label text comes from a helper property and " (%)" is appended here, so the
            // percent marker is not part of the helper text.
            textBox12.Value = TormeTo.Helper.ExperienceCentreReport.ExperienceCentreReport_VisitorRate + " (%)";
            // 
            // textBox73
            // 
            textBox73.Name = "areaSummary_table" + appendCount.ToString() + "_header3";
            // The width of 1.1833 inches matches columns 6 to 9 (0.5172 + 0.1078 + 0.1652 +
            // 0.3931): the visitor-count value, spacer, image and difference cells.
            textBox73.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.183312177658081), Telerik.Reporting.Drawing.Unit.Inch(0.24152781069278717));
            textBox73.Style.BackgroundColor = System.Drawing.Color.LightGray;
            textBox73.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            textBox73.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox73.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            textBox73.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox73.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox73.Style.Font.Name = defaultFont;
            textBox73.StyleName = "";
            // No " (%)" suffix is added here, unlike the rate and returning headers, because the
            // column below shows a count formatted with N0.
            textBox73.Value = TormeTo.Helper.ExperienceCentreReport.ExperienceCentreReport_VisitorCount;
            // 
            // textBox16
            // 
            textBox16.Name = "areaSummary_table" + appendCount.ToString() + "_header4";
            // The width of 1.1836 inches matches columns 10 to 13 (0.5172 + 0.1078 + 0.1655 +
            // 0.3931), the returning-rate block.
            textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.1835999488830566), Telerik.Reporting.Drawing.Unit.Inch(0.24152781069278717));
            textBox16.Style.BackgroundColor = System.Drawing.Color.LightGray;
            textBox16.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            textBox16.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox16.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            textBox16.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox16.Style.Font.Name = defaultFont;
            textBox16.StyleName = "";
            textBox16.Value = TormeTo.Helper.ExperienceCentreReport.ExperienceCentreReport_ReturningCustomer + " (%)";
            // 
            // areaSummary_table_subheader1
            // 
            areaSummary_table_subheader1.Name = "areaSummary_table" + appendCount.ToString() + "_subheader1";
            // The three sub-headers form a row under the queue-duration header, each as wide as
            // one of body columns 14, 15 and 16 (0.5007, 0.5198 and 0.5146 inches). Their 0.12
            // inch height plus the 0.1215 inch header above gives the 0.2415 inch height of the
            // other headers, so the header rows line up.
            areaSummary_table_subheader1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5007069110870361), Telerik.Reporting.Drawing.Unit.Inch(0.12000007182359695));
            areaSummary_table_subheader1.Style.BackgroundColor = System.Drawing.Color.LightGray;
            areaSummary_table_subheader1.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_subheader1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_subheader1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_subheader1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_subheader1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_subheader1.Style.Font.Name = defaultFont;
            areaSummary_table_subheader1.StyleName = "";
            // This takes the below-first-bound label built at the top and heads column 14, where
            // content11 shows LessIntervalWifiPercentage.
            areaSummary_table_subheader1.Value = fIntervalStr;
            // 
            // areaSummary_table_subheader2
            // 
            areaSummary_table_subheader2.Name = "areaSummary_table" + appendCount.ToString() + "_subheader2";
            areaSummary_table_subheader2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5197684168815613), Telerik.Reporting.Drawing.Unit.Inch(0.12000007182359695));
            areaSummary_table_subheader2.Style.BackgroundColor = System.Drawing.Color.LightGray;
            areaSummary_table_subheader2.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_subheader2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_subheader2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_subheader2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_subheader2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_subheader2.Style.Font.Name = defaultFont;
            areaSummary_table_subheader2.StyleName = "";
            // This is the between-bounds label, heading column 15 over
            // BetweenIntervalWifiPercentage.
            areaSummary_table_subheader2.Value = sIntervalStr;
            // 
            // areaSummary_table_subheader3
            // 
            areaSummary_table_subheader3.Name = "areaSummary_table" + appendCount.ToString() + "_subheader3";
            areaSummary_table_subheader3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.514596164226532), Telerik.Reporting.Drawing.Unit.Inch(0.12000007182359695));
            areaSummary_table_subheader3.Style.BackgroundColor = System.Drawing.Color.LightGray;
            areaSummary_table_subheader3.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_subheader3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_subheader3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_subheader3.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_subheader3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_subheader3.Style.Font.Name = defaultFont;
            areaSummary_table_subheader3.StyleName = "";
            // This is the above-second-bound label, heading column 16 over
            // OverIntervalMinWifiPercentage.
            areaSummary_table_subheader3.Value = tIntervalStr;
            // 
            // textBox5
            // 
            textBox5.Name = "areaSummary_table" + appendCount.ToString() + "_header5";
            // The width of 1.5351 inches is the sum of the three sub-header widths. The height is
            // about half that of the other headers because the interval sub-headers fill the lower
            // half.
            textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.5350714921951294), Telerik.Reporting.Drawing.Unit.Inch(0.12152782082557678));
            textBox5.Style.BackgroundColor = System.Drawing.Color.LightGray;
            textBox5.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            textBox5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            textBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            textBox5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            textBox5.Style.Font.Name = defaultFont;
            textBox5.StyleName = "";
            // Like the visitor-target header, this label is literal text rather than coming from
            // the helper properties used for the other headers.
            textBox5.Value = "Queue Duration (%)";
            // 
            // areaSummary_table_locationHeader
            // 
            areaSummary_table_locationHeader.Name = "areaSummary_table" + appendCount.ToString() + "_locationHeader";
            // The location header spans the full 6.9414 inch table width, the sum of all 17 body
            // column widths, and is drawn with dashed borders in 8 point bold.
            areaSummary_table_locationHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.94144868850708), Telerik.Reporting.Drawing.Unit.Inch(0.15138888359069824));
            areaSummary_table_locationHeader.Style.BackgroundColor = System.Drawing.Color.Transparent;
            areaSummary_table_locationHeader.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_locationHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            areaSummary_table_locationHeader.Style.Font.Bold = true;
            areaSummary_table_locationHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            areaSummary_table_locationHeader.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            areaSummary_table_locationHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_locationHeader.Style.Font.Name = defaultFont;
            areaSummary_table_locationHeader.StyleName = "";
            // The expression is assembled in C#: the helper's location text is placed inside a
            // quoted string literal of the expression, so that text must contain no double quote
            // for the expression to stay valid. At render time it joins the parent area name, " -
            // ", the COUNT aggregate of ParentAreaName over the table's data, and the location
            // text. For five rows under a parent named Hall it begins "Hall - 5 ".
            areaSummary_table_locationHeader.Value = "=Fields.ParentAreaName + \" - \" + COUNT(Fields.ParentAreaName) + \" " + TormeTo.Helper.ExperienceCentreReport.ExperienceCentreReport_Location + "\"";
            // 
            // areaSummary_table_emptyHeader
            // 
            areaSummary_table_emptyHeader.Name = "areaSummary_table" + appendCount.ToString() + "_emptyHeader";
            // This header has no value. As the outermost column-group item it is full width and
            // 0.1042 inches high, and forms a blank band above the location header.
            areaSummary_table_emptyHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.94144868850708), Telerik.Reporting.Drawing.Unit.Inch(0.10416662693023682));
            areaSummary_table_emptyHeader.Style.BackgroundColor = System.Drawing.Color.Transparent;
            areaSummary_table_emptyHeader.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_emptyHeader.Style.Font.Bold = true;
            areaSummary_table_emptyHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            areaSummary_table_emptyHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_emptyHeader.Style.Font.Name = defaultFont;
            areaSummary_table_emptyHeader.StyleName = "";
            // 
            // group28
            // 
            group28.Name = "group28";
            // group28 has no children, so it yields exactly one column, column 0, headed by the
            // parent-area header.
            group28.ReportItem = areaSummary_table_header1;
            // 
            // group11
            // 
            group11.Name = "group11";
            // 
            // tableGroup5
            // 
            tableGroup5.Name = "tableGroup5";
            // 
            // group12
            // 
            group12.Name = "group12";
            // 
            // group5
            // 
            group5.Name = "group5";
            // The four childless groups under group29 give the visitor-rate header four leaf
            // columns, 1 to 4. The children have no ReportItem of their own.
            group29.ChildGroups.Add(group11);
            group29.ChildGroups.Add(tableGroup5);
            group29.ChildGroups.Add(group12);
            group29.ChildGroups.Add(group5);
            group29.Name = "group29";
            group29.ReportItem = textBox12;
            // 
            // group35
            // 
            group35.Name = "group35";
            // A single child makes the visitor-target header exactly one column wide: column 5.
            group34.ChildGroups.Add(group35);
            group34.Name = "group34";
            group34.ReportItem = areaSummary_table_header6;
            // 
            // group13
            // 
            group13.Name = "group13";
            // 
            // group7
            // 
            group7.Name = "group7";
            // 
            // group14
            // 
            group14.Name = "group14";
            // 
            // group10
            // 
            group10.Name = "group10";
            // Four children again, so the visitor-count header spans columns 6 to 9.
            group30.ChildGroups.Add(group13);
            group30.ChildGroups.Add(group7);
            group30.ChildGroups.Add(group14);
            group30.ChildGroups.Add(group10);
            group30.Name = "group30";
            group30.ReportItem = textBox73;
            // 
            // group20
            // 
            group20.Name = "group20";
            // 
            // group22
            // 
            group22.Name = "group22";
            // 
            // group24
            // 
            group24.Name = "group24";
            // 
            // group26
            // 
            group26.Name = "group26";
            // These four children give the returning-customer header columns 10 to 13.
            group31.ChildGroups.Add(group20);
            group31.ChildGroups.Add(group22);
            group31.ChildGroups.Add(group24);
            group31.ChildGroups.Add(group26);
            group31.Name = "group31";
            group31.ReportItem = textBox16;
            // 
            // group9
            // 
            group9.Name = "group9";
            // Each interval sub-header sits in its own group with one childless child, so it heads
            // exactly one column. Together the three give the queue header columns 14 to 16.
            group39.ChildGroups.Add(group9);
            group39.Name = "group39";
            group39.ReportItem = areaSummary_table_subheader1;
            // 
            // group16
            // 
            group16.Name = "group16";
            group40.ChildGroups.Add(group16);
            group40.Name = "group40";
            group40.ReportItem = areaSummary_table_subheader2;
            // 
            // group21
            // 
            group21.Name = "group21";
            group41.ChildGroups.Add(group21);
            group41.Name = "group41";
            group41.ReportItem = areaSummary_table_subheader3;
            // The order of the ChildGroups.Add calls sets the left-to-right order, so the
            // sub-headers run below, between, then above the bounds, matching content11, content12
            // and content13.
            group32.ChildGroups.Add(group39);
            group32.ChildGroups.Add(group40);
            group32.ChildGroups.Add(group41);
            group32.Name = "group32";
            group32.ReportItem = textBox5;
            // 
            // group33
            // 
            group33.ChildGroups.Add(group28);
            // The six header groups are added left to right. Their leaf counts, 1 + 4 + 1 + 4 + 4
            // + 3 = 17, must equal the number of body columns, and their order must match the
            // column indexes used in SetCellContent. Adding a body column means adding a leaf
            // group in the matching place.
            group33.ChildGroups.Add(group29);
            group33.ChildGroups.Add(group34);
            group33.ChildGroups.Add(group30);
            group33.ChildGroups.Add(group31);
            group33.ChildGroups.Add(group32);
            group33.Name = "group33";
            group33.ReportItem = areaSummary_table_locationHeader;
            // 
            // tableGroup3
            // 
            tableGroup3.ChildGroups.Add(group33);
            // tableGroup3 is the root of the column tree and the only group passed to
            // ColumnGroups, so its item, the empty header, forms the top header row.
            tableGroup3.Name = "tableGroup3";
            tableGroup3.ReportItem = areaSummary_table_emptyHeader;
            // 
            // areaSummary_table_content1
            // 
            areaSummary_table_content1.Name = "areaSummary_table" + appendCount.ToString() + "_content1";
            // Body cells share the 0.24 inch row height, and each cell's width equals its column's
            // width. content1 shows each row's AreaName in column 0.
            areaSummary_table_content1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.349593162536621), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content1.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0.10000000149011612D);
            areaSummary_table_content1.Style.Font.Name = defaultFont;
            areaSummary_table_content1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content1.Value = "=Fields.AreaName";
            // 
            // areaSummary_table_content2
            // 
            areaSummary_table_content2.Format = "{0:#,##0.##}";
            // The format set just above, "{0:#,##0.##}", adds group separators and up to two
            // decimals; under a culture with comma grouping, 1234.567 renders as 1,234.57.
            areaSummary_table_content2.Name = "areaSummary_table" + appendCount.ToString() + "_content2";
            areaSummary_table_content2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5208250284194946), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content2.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_content2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content2.Style.Font.Name = defaultFont;
            areaSummary_table_content2.Value = "=Fields.VisitorRate";
            // 
            // areaSummary_table_emptyTxt1
            // 
            areaSummary_table_emptyTxt1.Name = "areaSummary_table" + appendCount.ToString() + "_emptyTxt1";
            // The spacer in column 2 is 0.1078 inches wide and has no value. Its solid left, top
            // and bottom borders, with the dashed default left for the right side, open a box that
            // continues through the image and difference cells.
            areaSummary_table_emptyTxt1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.10781671851873398), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_emptyTxt1.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_emptyTxt1.Style.BorderColor.Left = System.Drawing.Color.DimGray;
            areaSummary_table_emptyTxt1.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_emptyTxt1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            areaSummary_table_emptyTxt1.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_emptyTxt1.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_emptyTxt1.Style.Font.Name = defaultFont;
            areaSummary_table_emptyTxt1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_emptyTxt1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // areaSummary_table_content4
            // 
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("=Fields.VisitorRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            // The rule just above turns a negative VisitorRateDiff brown and formattingRule3 turns
            // a positive one sea green. The zero rule sets no style, so a difference of zero keeps
            // the default colour.
            formattingRule1.Style.Color = System.Drawing.Color.Brown;
            formattingRule2.Filters.Add(new Telerik.Reporting.Filter("=Fields.VisitorRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule3.Filters.Add(new Telerik.Reporting.Filter("=Fields.VisitorRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule3.Style.Color = System.Drawing.Color.SeaGreen;
            // Each difference cell gets its own three rule objects, because the filters name a
            // different field in each column.
            areaSummary_table_content4.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1,
            formattingRule2,
            formattingRule3});
            areaSummary_table_content4.Format = "{0:# ##0.##}";
            areaSummary_table_content4.Name = "areaSummary_table" + appendCount.ToString() + "_content4";
            // This cell has top, right and bottom borders only, closing the box opened by the
            // spacer in column 2.
            areaSummary_table_content4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3930966258049011), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content4.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content4.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content4.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content4.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content4.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D);
            areaSummary_table_content4.Style.Font.Name = defaultFont;
            areaSummary_table_content4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content4.StyleName = "";
            // The text shows the absolute difference followed by a percent sign, and the sign is
            // conveyed only by the colour rules. A difference of -3.5 shows "3.5%" in brown, 2
            // shows "2%" in sea green, and exactly 0 shows "-".
            areaSummary_table_content4.Value = "=IIF(Fields.VisitorRateDiff <> CDbl(0), Abs(Fields.VisitorRateDiff) + \"%\", \"-\")";
            // 
            // areaSummary_table_emptyTxt2
            // 
            areaSummary_table_emptyTxt2.Name = "areaSummary_table" + appendCount.ToString() + "_emptyTxt2";
            // This is the second spacer, in column 7, with the same borders as the first; it opens
            // the visitor-count difference box.
            areaSummary_table_emptyTxt2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.10781671851873398), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_emptyTxt2.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_emptyTxt2.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_emptyTxt2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            areaSummary_table_emptyTxt2.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_emptyTxt2.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_emptyTxt2.Style.Font.Name = defaultFont;
            areaSummary_table_emptyTxt2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_emptyTxt2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_emptyTxt2.StyleName = "";
            // 
            // areaSummary_table_content5
            // 
            areaSummary_table_content5.Format = "{0:N0}";
            // The format set just above, "{0:N0}", shows ValueIn as a whole number with group
            // separators; for example, 1234.6 renders as 1,235 under a comma-grouping culture.
            areaSummary_table_content5.Name = "areaSummary_table" + appendCount.ToString() + "_content5";
            areaSummary_table_content5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5172321200370789), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content5.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content5.Style.Font.Name = defaultFont;
            areaSummary_table_content5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_content5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content5.StyleName = "";
            // ValueIn fills column 6 under the visitor-count header, and its change is carried
            // separately in ValueInDiff.
            areaSummary_table_content5.Value = "=Fields.ValueIn";
            // 
            // areaSummary_table_content7
            // 
            formattingRule4.Filters.Add(new Telerik.Reporting.Filter("=Fields.ValueInDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            // These rules colour a negative ValueInDiff brown, leave zero unstyled and colour a
            // positive value sea green, the same pattern as the visitor-rate rules.
            formattingRule4.Style.Color = System.Drawing.Color.Brown;
            formattingRule5.Filters.Add(new Telerik.Reporting.Filter("=Fields.ValueInDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule6.Filters.Add(new Telerik.Reporting.Filter("=Fields.ValueInDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule6.Style.Color = System.Drawing.Color.SeaGreen;
            areaSummary_table_content7.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule4,
            formattingRule5,
            formattingRule6});
            areaSummary_table_content7.Format = "{0:# ##0.##}";
            areaSummary_table_content7.Name = "areaSummary_table" + appendCount.ToString() + "_content7";
            areaSummary_table_content7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3930966258049011), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content7.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content7.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content7.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content7.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content7.Style.Font.Name = defaultFont;
            areaSummary_table_content7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content7.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D);
            areaSummary_table_content7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content7.StyleName = "";
            // This uses the same absolute-value-plus-percent text as column 4, now for
            // ValueInDiff, and shows "-" when it is zero.
            areaSummary_table_content7.Value = "=IIF(Fields.ValueInDiff <> CDbl(0), Abs(Fields.ValueInDiff) + \"%\", \"-\")";
            // 
            // areaSummary_table_content8
            // 
            areaSummary_table_content8.Format = "{0:#,##0.##}";
            // ReturningRate uses the same grouped, up-to-two-decimal format as VisitorRate.
            areaSummary_table_content8.Name = "areaSummary_table" + appendCount.ToString() + "_content8";
            areaSummary_table_content8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5172321200370789), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content8.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content8.Style.Font.Name = defaultFont;
            areaSummary_table_content8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content8.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_content8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content8.StyleName = "";
            areaSummary_table_content8.Value = "=Fields.ReturningRate";
            // 
            // areaSummary_table_emptyTxt3
            // 
            areaSummary_table_emptyTxt3.Name = "areaSummary_table" + appendCount.ToString() + "_emptyTxt3";
            // This is the third spacer, in column 11, opening the returning-rate difference box.
            areaSummary_table_emptyTxt3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.10781671851873398), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_emptyTxt3.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_emptyTxt3.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_emptyTxt3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            areaSummary_table_emptyTxt3.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_emptyTxt3.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_emptyTxt3.Style.Font.Name = defaultFont;
            areaSummary_table_emptyTxt3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_emptyTxt3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_emptyTxt3.StyleName = "";
            // 
            // areaSummary_table_content10
            // 
            formattingRule7.Filters.Add(new Telerik.Reporting.Filter("=Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            // These rules cover ReturningRateDiff with the same colours and order as the other two
            // difference columns.
            formattingRule7.Style.Color = System.Drawing.Color.Brown;
            formattingRule8.Filters.Add(new Telerik.Reporting.Filter("=Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule9.Filters.Add(new Telerik.Reporting.Filter("=Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule9.Style.Color = System.Drawing.Color.SeaGreen;
            areaSummary_table_content10.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule7,
            formattingRule8,
            formattingRule9});
            areaSummary_table_content10.Format = "{0:# ##0.##}";
            areaSummary_table_content10.Name = "areaSummary_table" + appendCount.ToString() + "_content10";
            areaSummary_table_content10.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3930966258049011), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content10.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content10.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content10.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content10.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content10.Style.Font.Name = defaultFont;
            areaSummary_table_content10.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content10.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D);
            areaSummary_table_content10.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content10.StyleName = "";
            // The cell shows the absolute ReturningRateDiff with a percent sign, or "-" when the
            // difference is exactly zero.
            areaSummary_table_content10.Value = "=IIF(Fields.ReturningRateDiff <> CDbl(0), Abs(Fields.ReturningRateDiff) + \"%\", \"-\")";
            // 
            // areaSummary_table_content11
            // 
            areaSummary_table_content11.Format = "{0:# ##0.##}";
            // The queue columns have no spacer, image or difference cells. content11 to content13
            // each fill one column, 14 to 16, directly under their interval sub-header.
            areaSummary_table_content11.Name = "areaSummary_table" + appendCount.ToString() + "_content11";
            areaSummary_table_content11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5007069110870361), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content11.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content11.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content11.Style.Font.Name = defaultFont;
            areaSummary_table_content11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_content11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content11.StyleName = "";
            areaSummary_table_content11.Value = "=Fields.LessIntervalWifiPercentage";
            // 
            // areaSummary_table_content12
            // 
            areaSummary_table_content12.Format = "{0:# ##0.##}";
            areaSummary_table_content12.Name = "areaSummary_table" + appendCount.ToString() + "_content12";
            // All four sides are solid; the explicit side settings repeat the solid default.
            areaSummary_table_content12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5197684168815613), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content12.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content12.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content12.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content12.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content12.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content12.Style.Font.Name = defaultFont;
            areaSummary_table_content12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content12.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_content12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content12.StyleName = "";
            areaSummary_table_content12.Value = "=Fields.BetweenIntervalWifiPercentage";
            // 
            // areaSummary_table_content3
            // 
            areaSummary_table_content3.Bindings.Add(new Telerik.Reporting.Binding("Value", "=TormeTo.Helper.TelerikUtility.GetDiffImage(Fields.VisitorRateDiff)"));
            // The Value binding set just above calls TelerikUtility.GetDiffImage with the row's
            // VisitorRateDiff, so the picture is produced per row when the report renders. This
            // cell is column 3, between the spacer and the difference text.
            areaSummary_table_content3.Name = "areaSummary_table" + appendCount.ToString() + "_content3";
            areaSummary_table_content3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.1656062752008438), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            // ScaleProportional fits the image into the 0.1656 by 0.24 inch cell while keeping its
            // aspect ratio.
            areaSummary_table_content3.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            areaSummary_table_content3.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content3.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content3.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content3.Style.Font.Name = defaultFont;
            areaSummary_table_content3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content3.StyleName = "";
            // 
            // areaSummary_table_content6
            // 
            areaSummary_table_content6.Bindings.Add(new Telerik.Reporting.Binding("Value", "=TormeTo.Helper.TelerikUtility.GetDiffImage(Fields.ValueInDiff)"));
            // This picture box is bound the same way to GetDiffImage, here with ValueInDiff, and
            // sits in column 8.
            areaSummary_table_content6.Name = "areaSummary_table" + appendCount.ToString() + "_content6";
            areaSummary_table_content6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.16531841456890106), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content6.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            areaSummary_table_content6.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content6.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content6.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content6.Style.Font.Name = defaultFont;
            areaSummary_table_content6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content6.StyleName = "";
            // 
            // areaSummary_table_content9
            // 
            areaSummary_table_content9.Bindings.Add(new Telerik.Reporting.Binding("Value", "=TormeTo.Helper.TelerikUtility.GetDiffImage(Fields.ReturningRateDiff)"));
            // This picture box calls GetDiffImage with ReturningRateDiff and sits in column 12.
            areaSummary_table_content9.Name = "areaSummary_table" + appendCount.ToString() + "_content9";
            areaSummary_table_content9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.1656062752008438), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content9.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            areaSummary_table_content9.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content9.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content9.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content9.Style.Font.Name = defaultFont;
            areaSummary_table_content9.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content9.StyleName = "";
            // 
            // areaSummary_table_content13
            // 
            areaSummary_table_content13.Format = "{0:# ##0.##}";
            areaSummary_table_content13.Name = "areaSummary_table" + appendCount.ToString() + "_content13";
            areaSummary_table_content13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.514596164226532), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content13.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content13.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content13.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content13.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content13.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content13.Style.Font.Name = defaultFont;
            areaSummary_table_content13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content13.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_content13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content13.StyleName = "";
            // OverIntervalMinWifiPercentage fills the last column, 16, under the
            // above-second-bound label.
            areaSummary_table_content13.Value = "=Fields.OverIntervalMinWifiPercentage";
            // 
            // areaSummary_table_header6
            // 
            areaSummary_table_header6.Name = "areaSummary_table" + appendCount.ToString() + "_header6";
            // This width is given in centimetres: 1.2768 cm is about 0.5027 inches. Body column 5
            // and content14 use the same centimetre value, so a change here must be repeated in
            // both.
            areaSummary_table_header6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.276807427406311), Telerik.Reporting.Drawing.Unit.Inch(0.24152788519859314));
            areaSummary_table_header6.Style.BackgroundColor = System.Drawing.Color.LightGray;
            areaSummary_table_header6.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_header6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_header6.Style.Font.Name = defaultFont;
            areaSummary_table_header6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_header6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_header6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_header6.StyleName = "";
            // The newline splits the label over two lines inside the 0.2415 inch header.
            areaSummary_table_header6.Value = "Visitor\nTarget";
            // 
            // areaSummary_table_content14
            // 
            areaSummary_table_content14.Format = "{0:N0}";
            // The format set just above, "{0:N0}", renders a numeric target as a whole number with
            // group separators.
            areaSummary_table_content14.Name = "areaSummary_table" + appendCount.ToString() + "_content14";
            areaSummary_table_content14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.276807427406311), Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958));
            areaSummary_table_content14.Style.BorderColor.Default = System.Drawing.Color.DimGray;
            areaSummary_table_content14.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content14.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content14.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content14.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            areaSummary_table_content14.Style.Font.Name = defaultFont;
            areaSummary_table_content14.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            areaSummary_table_content14.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            areaSummary_table_content14.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            areaSummary_table_content14.StyleName = "";
            // A target of 0 or less shows "-"; otherwise the target itself is shown, so 250
            // renders as 250.
            areaSummary_table_content14.Value = "=IIF(Fields.VisitorTarget > 0, Fields.VisitorTarget, \"-\")";
            // 
            // areaSummary_table
            // 
            areaSummary_table.DataSource = dataSource;
            // dataSource, assigned just above, is bound as given, and no sorting is set here. The
            // seventeen columns are added left to right, and their position in this sequence is
            // the column index used by SetCellContent. Their widths sum to the 6.9414 inch table
            // width.
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.349593162536621)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.5208250880241394)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.10775689035654068)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.1655142605304718)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.3930965065956116)));
            // Column 5, the visitor target, is the only column sized in centimetres, matching
            // header6 and content14.
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.2768077850341797)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.5172315239906311)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.10775689035654068)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.16522659361362457)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.3930965065956116)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.5172315239906311)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.10775689035654068)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.1655142605304718)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.3930965065956116)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.5007070302963257)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.519768476486206)));
            areaSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.5145961046218872)));
            // There is one body row template, 0.24 inches high, which the detail group repeats for
            // each item in dataSource.
            areaSummary_table.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.23999996483325958)));
            // Each call places one item at row 0 and the given column. The calls are not in column
            // order, which does not matter because each names its own column. Columns 2, 7 and 11
            // take spacers, and columns 3, 8 and 12 take images.
            areaSummary_table.Body.SetCellContent(0, 0, areaSummary_table_content1);
            areaSummary_table.Body.SetCellContent(0, 1, areaSummary_table_content2);
            areaSummary_table.Body.SetCellContent(0, 2, areaSummary_table_emptyTxt1);
            areaSummary_table.Body.SetCellContent(0, 4, areaSummary_table_content4);
            areaSummary_table.Body.SetCellContent(0, 7, areaSummary_table_emptyTxt2);
            areaSummary_table.Body.SetCellContent(0, 6, areaSummary_table_content5);
            areaSummary_table.Body.SetCellContent(0, 9, areaSummary_table_content7);
            areaSummary_table.Body.SetCellContent(0, 10, areaSummary_table_content8);
            areaSummary_table.Body.SetCellContent(0, 11, areaSummary_table_emptyTxt3);
            areaSummary_table.Body.SetCellContent(0, 13, areaSummary_table_content10);
            areaSummary_table.Body.SetCellContent(0, 14, areaSummary_table_content11);
            areaSummary_table.Body.SetCellContent(0, 15, areaSummary_table_content12);
            areaSummary_table.Body.SetCellContent(0, 3, areaSummary_table_content3);
            areaSummary_table.Body.SetCellContent(0, 8, areaSummary_table_content6);
            areaSummary_table.Body.SetCellContent(0, 12, areaSummary_table_content9);
            areaSummary_table.Body.SetCellContent(0, 16, areaSummary_table_content13);
            // The visitor target goes in column 5, between the visitor-rate block and the
            // visitor-count block, matching group34's place among the header groups.
            areaSummary_table.Body.SetCellContent(0, 5, areaSummary_table_content14);
            // Only the root column group is added here; the whole header tree hangs from it.
            areaSummary_table.ColumnGroups.Add(tableGroup3);
            // Every text and picture box created above is registered in the table's Items, 28 in
            // all, including header items as well as body cells.
            areaSummary_table.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            areaSummary_table_content1,
            areaSummary_table_content2,
            areaSummary_table_emptyTxt1,
            areaSummary_table_content3,
            areaSummary_table_content4,
            areaSummary_table_content5,
            areaSummary_table_emptyTxt2,
            areaSummary_table_content6,
            areaSummary_table_content7,
            areaSummary_table_content8,
            areaSummary_table_emptyTxt3,
            areaSummary_table_content9,
            areaSummary_table_content10,
            areaSummary_table_content11,
            areaSummary_table_content12,
            areaSummary_table_content13,
            areaSummary_table_emptyHeader,
            areaSummary_table_locationHeader,
            areaSummary_table_header1,
            textBox12,
            textBox73,
            textBox16,
            textBox5,
            areaSummary_table_subheader1,
            areaSummary_table_subheader2,
            areaSummary_table_subheader3,
            areaSummary_table_header6,
            areaSummary_table_content14});
            // The X offset is a fixed 0.000278 inches. yPosition is used as the table's top edge
            // in inches.
            areaSummary_table.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.00027804903220385313), Telerik.Reporting.Drawing.Unit.Inch(yPosition));
            // The table and all its items carry appendCount in their names: with appendCount 2 the
            // table is "areaSummary_table2" and the first header "areaSummary_table2_header1".
            // Calls with different counts therefore give distinct names, while repeating a count
            // repeats the names.
            areaSummary_table.Name = "areaSummary_table" + appendCount.ToString();
            // A Grouping with a null expression has no grouping key, so the group is a detail
            // group and each data item yields its own body row.
            detailTableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup1.Name = "detailTableGroup1";
            // The detail group is the table's only row group; without it the body row would not be
            // tied to the data items.
            areaSummary_table.RowGroups.Add(detailTableGroup1);
            // The design height of 0.7371 inches is the three header rows plus one body row:
            // 0.1042 + 0.1514 + 0.2415 + 0.24.
            areaSummary_table.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.94144868850708), Telerik.Reporting.Drawing.Unit.Inch(0.737083375453949));
            areaSummary_table.Style.Visible = true;
            return areaSummary_table;
        }
    }
}
