namespace TormeTo
{
    partial class CounterDailyReport
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.sectionLine = new Telerik.Reporting.Shape();
            this.shoppingMallOverviewSection = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.panel1 = new Telerik.Reporting.Panel();
            this.CounterHourlyCrossTab = new Telerik.Reporting.Crosstab();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.tooltipCounterDailyReport_txt = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            //
            // textBox3
            //
            this.textBox3.CanShrink = false;
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.5069868564605713D), Telerik.Reporting.Drawing.Unit.Inch(0.2395833432674408D));
            this.textBox3.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox3.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox3.Style.Font.Name = "Arial Unicode MS";
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.TextWrap = true;
            this.textBox3.Value = "=Fields.ValueDateTimeString";
            //
            // textBox7
            //
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.2675007581710815D), Telerik.Reporting.Drawing.Unit.Inch(0.23958329856395721D));
            this.textBox7.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox7.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.Font.Name = "Arial Unicode MS";
            this.textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox7.StyleName = "";
            this.textBox7.Value = "Total";
            //
            // textBox4
            //
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8554306626319885D), Telerik.Reporting.Drawing.Unit.Inch(0.3118055760860443D));
            this.textBox4.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox4.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.Font.Name = "Arial Unicode MS";
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.Value = "=Fields.CompanySerial";
            //
            // textBox5
            //
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8455464839935303D), Telerik.Reporting.Drawing.Unit.Inch(0.3118055760860443D));
            this.textBox5.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox5.Style.Font.Name = "Arial Unicode MS";
            this.textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox5.StyleName = "";
            this.textBox5.Value = "=Fields.CameraName";
            //
            // detail
            //
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(5.700000286102295D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.errorBox,
            this.sectionLine,
            this.shoppingMallOverviewSection,
            this.dayDate,
            this.panel1,
            this.errorMessage});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Arial Unicode MS";
            //
            // reportTitle
            //
            this.reportTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.936820576200262E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.11999999731779099D));
            this.reportTitle.Name = "reportTitle";
            this.reportTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(10.039291381835938D), Telerik.Reporting.Drawing.Unit.Inch(0.32499998807907104D));
            this.reportTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.reportTitle.Style.Font.Name = "Arial Unicode MS";
            this.reportTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.reportTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.reportTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.reportTitle.Value = "";
            //
            // errorBox
            //
            this.errorBox.CanGrow = false;
            this.errorBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.9419282984454185E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.44507870078086853D));
            this.errorBox.Multiline = false;
            this.errorBox.Name = "errorBox";
            this.errorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.181062936782837D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.errorBox.Style.Color = System.Drawing.Color.Transparent;
            this.errorBox.Style.Font.Name = "Arial Unicode MS";
            this.errorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorBox.Value = "";
            //
            // sectionLine
            //
            this.sectionLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(1.0629922151565552D));
            this.sectionLine.Name = "sectionLine";
            this.sectionLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(10.039331436157227D), Telerik.Reporting.Drawing.Unit.Inch(0.07000000029802322D));
            this.sectionLine.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            //
            // shoppingMallOverviewSection
            //
            this.shoppingMallOverviewSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11811025440692902D), Telerik.Reporting.Drawing.Unit.Inch(0.7799999713897705D));
            this.shoppingMallOverviewSection.Name = "shoppingMallOverviewSection";
            this.shoppingMallOverviewSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(9.921220779418945D), Telerik.Reporting.Drawing.Unit.Inch(0.29992109537124634D));
            this.shoppingMallOverviewSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            this.shoppingMallOverviewSection.Style.Font.Name = "Arial Unicode MS";
            this.shoppingMallOverviewSection.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.shoppingMallOverviewSection.Value = "Counter Daily Report";
            //
            // dayDate
            //
            this.dayDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.940529131796211E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645D));
            this.dayDate.Name = "dayDate";
            this.dayDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(10.039291381835938D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.dayDate.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.dayDate.Style.Font.Name = "Arial Unicode MS";
            this.dayDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.dayDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.dayDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.dayDate.Value = "";
            //
            // panel1
            //
            this.panel1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.CounterHourlyCrossTab,
            this.tooltipCounterDailyReport_txt});
            this.panel1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(2.878000497817993D));
            this.panel1.Name = "panel1";
            this.panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(25.499799728393555D), Telerik.Reporting.Drawing.Unit.Cm(2.8219997882843018D));
            this.panel1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.panel1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            //
            // CounterHourlyCrossTab
            //
            this.CounterHourlyCrossTab.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(2.506986141204834D)));
            this.CounterHourlyCrossTab.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.2675007581710815D)));
            this.CounterHourlyCrossTab.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.31180548667907715D)));
            this.CounterHourlyCrossTab.Body.SetCellContent(0, 0, this.textBox2);
            this.CounterHourlyCrossTab.Body.SetCellContent(0, 1, this.textBox8);
            tableGroup1.Groupings.Add(new Telerik.Reporting.Grouping("=Fields.ValueDateTimeString"));
            tableGroup1.Name = "columnGroup";
            tableGroup1.ReportItem = this.textBox3;
            tableGroup2.Name = "group1";
            tableGroup2.ReportItem = this.textBox7;
            this.CounterHourlyCrossTab.ColumnGroups.Add(tableGroup1);
            this.CounterHourlyCrossTab.ColumnGroups.Add(tableGroup2);
            this.CounterHourlyCrossTab.ColumnHeadersPrintOnEveryPage = true;
            this.CounterHourlyCrossTab.Corner.SetCellContent(0, 1, this.textBox1);
            this.CounterHourlyCrossTab.Corner.SetCellContent(0, 0, this.textBox6);
            this.CounterHourlyCrossTab.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox6,
            this.textBox1,
            this.textBox2,
            this.textBox8,
            this.textBox3,
            this.textBox7,
            this.textBox5,
            this.textBox4});
            this.CounterHourlyCrossTab.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1180708035826683D), Telerik.Reporting.Drawing.Unit.Inch(0.4417320787906647D));
            this.CounterHourlyCrossTab.Name = "CounterHourlyCrossTab";
            tableGroup4.Name = "group";
            tableGroup4.ReportItem = this.textBox4;
            tableGroup3.ChildGroups.Add(tableGroup4);
            tableGroup3.Groupings.Add(new Telerik.Reporting.Grouping("=Fields.CameraName"));
            tableGroup3.Groupings.Add(new Telerik.Reporting.Grouping("=Fields.CompanySerial"));
            tableGroup3.Name = "rowGroup";
            tableGroup3.ReportItem = this.textBox5;
            tableGroup3.Sortings.Add(new Telerik.Reporting.Sorting("=Fields.CameraName", Telerik.Reporting.SortDirection.Asc));
            this.CounterHourlyCrossTab.RowGroups.Add(tableGroup3);
            this.CounterHourlyCrossTab.RowHeadersPrintOnEveryPage = true;
            this.CounterHourlyCrossTab.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.706979274749756D), Telerik.Reporting.Drawing.Unit.Inch(0.5513888001441956D));
            this.CounterHourlyCrossTab.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.CounterHourlyCrossTab.Style.Font.Name = "Arial Unicode MS";
            this.CounterHourlyCrossTab.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.CounterHourlyCrossTab.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.CounterHourlyCrossTab.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            //
            // textBox2
            //
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.5069868564605713D), Telerik.Reporting.Drawing.Unit.Inch(0.3118055760860443D));
            this.textBox2.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.Font.Name = "Arial Unicode MS";
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.Value = "=Format(\'{0:N0}\', Fields.ValueIn)";
            //
            // textBox8
            //
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.2675007581710815D), Telerik.Reporting.Drawing.Unit.Inch(0.31180548667907715D));
            this.textBox8.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox8.Style.Font.Name = "Arial Unicode MS";
            this.textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox8.StyleName = "";
            this.textBox8.Value = "=Format(\'{0:N0}\', SUM(Fields.Valuein))";
            //
            // textBox1
            //
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8554306626319885D), Telerik.Reporting.Drawing.Unit.Inch(0.2395833432674408D));
            this.textBox1.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox1.Style.Font.Name = "Arial Unicode MS";
            this.textBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.Value = "Company Serial";
            //
            // textBox6
            //
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8455464839935303D), Telerik.Reporting.Drawing.Unit.Inch(0.2395833432674408D));
            this.textBox6.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.Font.Name = "Arial Unicode MS";
            this.textBox6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox6.StyleName = "";
            this.textBox6.Value = "Camera Name";
            //
            // errorMessage
            //
            this.errorMessage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.44507870078086853D));
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(10.039291381835938D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.errorMessage.Style.Color = System.Drawing.Color.Brown;
            this.errorMessage.Style.Font.Name = "Arial Unicode MS";
            this.errorMessage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorMessage.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorMessage.Value = "";
            //
            // htmlTextBoxFooterWatermark
            //
            this.htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1181102991104126D), Telerik.Reporting.Drawing.Unit.Inch(0.5118107795715332D));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8702423572540283D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            this.htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px; font-family: consolas\">Generated by Fensatix Analytics Manager V8</span></span>";
            //
            // htmlTextBoxPageNumber
            //
            this.htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(9.055118560791016D), Telerik.Reporting.Drawing.Unit.Inch(0.5168108940124512D));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.900000274181366D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxPageNumber.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxPageNumber.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxPageNumber.Style.Visible = true;
            this.htmlTextBoxPageNumber.Value = "{PageNumber}/{PageCount}";
            //
            // htmlTextBoxReportCode
            //
            this.htmlTextBoxReportCode.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(9.055118560791016D), Telerik.Reporting.Drawing.Unit.Inch(0.30011487007141113D));
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.htmlTextBoxReportCode.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.900000274181366D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxReportCode.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxReportCode.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxReportCode.Style.Visible = true;
            this.htmlTextBoxReportCode.Value = "RE-MCD01";
            //
            // pageFooterSection1
            //
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Cm(2.2999989986419678D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.htmlTextBoxPageNumber,
            this.htmlTextBoxReportCode,
            this.htmlTextBoxFooterWatermark});
            this.pageFooterSection1.Name = "pageFooterSection1";
            //
            // tooltipCounterDailyReport_txt
            //
            this.tooltipCounterDailyReport_txt.CanGrow = false;
            this.tooltipCounterDailyReport_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.29989930987358093D), Telerik.Reporting.Drawing.Unit.Cm(0.1219995766878128D));
            this.tooltipCounterDailyReport_txt.Name = "tooltipCounterDailyReport_txt";
            this.tooltipCounterDailyReport_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(24.98600196838379D), Telerik.Reporting.Drawing.Unit.Cm(0.6999999284744263D));
            this.tooltipCounterDailyReport_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipCounterDailyReport_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.tooltipCounterDailyReport_txt.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.tooltipCounterDailyReport_txt.Value = "This Dashboard shows the total number of shopper who entered the building from the entrances for the selected month. Only counters marked as “entrance” will be included in this dashboard.    ";
            //
            // CounterDailyReport
            //
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1});
            this.Name = "CounterDailyReport";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = true;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(10D), Telerik.Reporting.Drawing.Unit.Mm(10D), Telerik.Reporting.Drawing.Unit.Mm(10D), Telerik.Reporting.Drawing.Unit.Mm(10D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.A4;
            reportParameter1.Name = "Date";
            reportParameter2.Name = "CompanyCode";
            reportParameter3.Name = "CompanyName";
            reportParameter4.Name = "BranchID";
            reportParameter5.Name = "Language";
            reportParameter6.Name = "Stores";
            reportParameter7.Name = "dateFormat";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Mm(255D);
            this.NeedDataSource += new System.EventHandler(this.CounterDailyReport_GetData);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox errorBox;
        private Telerik.Reporting.TextBox dayDate;
        private Telerik.Reporting.Shape sectionLine;
        private Telerik.Reporting.TextBox shoppingMallOverviewSection;
        private Telerik.Reporting.Crosstab CounterHourlyCrossTab;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.TextBox errorMessage;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.TextBox tooltipCounterDailyReport_txt;
    }
}
