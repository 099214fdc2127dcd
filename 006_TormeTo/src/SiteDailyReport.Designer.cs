namespace TormeTo
{
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    partial class SiteDaily
    {
        #region Component Designer generated code
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup23 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup25 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.FormattingRule formattingRule1 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule2 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule3 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule4 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule5 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule6 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule7 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule8 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule9 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule10 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule11 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule12 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.TableGroup tableGroup26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup27 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup29 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup30 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup31 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup32 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter8 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.TotalVisitorOverview = new Telerik.Reporting.TextBox();
            this.textBox81 = new Telerik.Reporting.TextBox();
            this.TurnInRateOverView = new Telerik.Reporting.TextBox();
            this.textBox83 = new Telerik.Reporting.TextBox();
            this.VisitDurationOverview = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.ReturningRateOverview = new Telerik.Reporting.TextBox();
            this.storeHeader = new Telerik.Reporting.TextBox();
            this.visitorCountHeader = new Telerik.Reporting.TextBox();
            this.outsideTrafficHeader = new Telerik.Reporting.TextBox();
            this.turnInRateHeader = new Telerik.Reporting.TextBox();
            this.transactionQuantityHeader = new Telerik.Reporting.TextBox();
            this.salesConversionHeader = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.overviewTable = new Telerik.Reporting.Table();
            this.textBox82 = new Telerik.Reporting.TextBox();
            this.textBox84 = new Telerik.Reporting.TextBox();
            this.textBox87 = new Telerik.Reporting.TextBox();
            this.textBox95 = new Telerik.Reporting.TextBox();
            this.textBox102 = new Telerik.Reporting.TextBox();
            this.textBox108 = new Telerik.Reporting.TextBox();
            this.textBox117 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.ValueInTotal = new Telerik.Reporting.TextBox();
            this.TurnInRateTotal = new Telerik.Reporting.TextBox();
            this.VisitDurationTotal = new Telerik.Reporting.TextBox();
            this.ReturningRateTotal = new Telerik.Reporting.TextBox();
            this.ValueInDiff = new Telerik.Reporting.TextBox();
            this.TurnInRateDiff = new Telerik.Reporting.TextBox();
            this.VisitDurationDiff = new Telerik.Reporting.TextBox();
            this.ReturningRateDiff = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox19 = new Telerik.Reporting.TextBox();
            this.graphVisitorCountOverview = new Telerik.Reporting.Graph();
            this.graphTurnInRateOverview = new Telerik.Reporting.Graph();
            this.graphVisitDurationOverview = new Telerik.Reporting.Graph();
            this.graphReturningRateOverview = new Telerik.Reporting.Graph();
            this.pictureBox1 = new Telerik.Reporting.PictureBox();
            this.pictureBox2 = new Telerik.Reporting.PictureBox();
            this.pictureBox3 = new Telerik.Reporting.PictureBox();
            this.pictureBox4 = new Telerik.Reporting.PictureBox();
            this.visitorCountsSection = new Telerik.Reporting.TextBox();
            this.sectionLine = new Telerik.Reporting.Shape();
            this.graph1 = new Telerik.Reporting.Graph();
            this.storeTable = new Telerik.Reporting.Table();
            this.store = new Telerik.Reporting.TextBox();
            this.visitorCount = new Telerik.Reporting.TextBox();
            this.outsideTraffic = new Telerik.Reporting.TextBox();
            this.turnInRate = new Telerik.Reporting.TextBox();
            this.transactionQuantity = new Telerik.Reporting.TextBox();
            this.salesConversion = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.note = new Telerik.Reporting.TextBox();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.valueErrorBox = new Telerik.Reporting.TextBox();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // TotalVisitorOverview
            // 
            this.TotalVisitorOverview.Name = "TotalVisitorOverview";
            this.TotalVisitorOverview.Size = new SizeU(Unit.Inch(1.400277853012085D), Unit.Inch(0.18999998271465302D));
            this.TotalVisitorOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.TotalVisitorOverview.Style.Font.Name = "Microsoft Sans Serif";
            this.TotalVisitorOverview.Style.VerticalAlign = VerticalAlign.Middle;
            this.TotalVisitorOverview.StyleName = "";
            this.TotalVisitorOverview.Value = "";
            // 
            // textBox81
            // 
            this.textBox81.Name = "textBox81";
            this.textBox81.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.1899999976158142D));
            this.textBox81.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox81.Style.Font.Name = "Calibri Light";
            this.textBox81.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox81.StyleName = "";
            // 
            // TurnInRateOverView
            // 
            this.TurnInRateOverView.Name = "TurnInRateOverView";
            this.TurnInRateOverView.Size = new SizeU(Unit.Inch(1.3794445991516113D), Unit.Inch(0.18999998271465302D));
            this.TurnInRateOverView.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.TurnInRateOverView.Style.Font.Name = "Microsoft Sans Serif";
            this.TurnInRateOverView.Style.TextAlign = HorizontalAlign.Center;
            this.TurnInRateOverView.Style.VerticalAlign = VerticalAlign.Middle;
            this.TurnInRateOverView.Value = "";
            // 
            // textBox83
            // 
            this.textBox83.Name = "textBox83";
            this.textBox83.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.1899999976158142D));
            this.textBox83.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox83.Style.Font.Name = "Calibri Light";
            this.textBox83.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox83.StyleName = "";
            // 
            // VisitDurationOverview
            // 
            this.VisitDurationOverview.Name = "VisitDurationOverview";
            this.VisitDurationOverview.Size = new SizeU(Unit.Inch(1.3725001811981201D), Unit.Inch(0.18999998271465302D));
            this.VisitDurationOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.VisitDurationOverview.Style.Font.Name = "Microsoft Sans Serif";
            this.VisitDurationOverview.Style.TextAlign = HorizontalAlign.Center;
            this.VisitDurationOverview.Value = "";
            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.1899999976158142D));
            this.textBox2.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox2.Style.Font.Name = "Calibri Light";
            this.textBox2.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox2.StyleName = "";
            // 
            // ReturningRateOverview
            // 
            this.ReturningRateOverview.Name = "ReturningRateOverview";
            this.ReturningRateOverview.Size = new SizeU(Unit.Inch(1.3655556440353394D), Unit.Inch(0.18999998271465302D));
            this.ReturningRateOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.ReturningRateOverview.Style.Font.Name = "Microsoft Sans Serif";
            this.ReturningRateOverview.Style.TextAlign = HorizontalAlign.Center;
            this.ReturningRateOverview.StyleName = "";
            this.ReturningRateOverview.Value = "";
            // 
            // storeHeader
            // 
            this.storeHeader.Name = "storeHeader";
            this.storeHeader.Size = new SizeU(Unit.Inch(0.884566068649292D), Unit.Inch(0.2315972000360489D));
            this.storeHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.storeHeader.Style.BorderStyle.Default = BorderType.Dashed;
            this.storeHeader.Style.Font.Bold = false;
            this.storeHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.storeHeader.Style.Font.Size = Unit.Point(7D);
            this.storeHeader.Style.TextAlign = HorizontalAlign.Center;
            this.storeHeader.Style.VerticalAlign = VerticalAlign.Middle;
            this.storeHeader.Value = "";
            // 
            // visitorCountHeader
            // 
            this.visitorCountHeader.Name = "visitorCountHeader";
            this.visitorCountHeader.Size = new SizeU(Unit.Inch(0.9751117825508118D), Unit.Inch(0.2315972000360489D));
            this.visitorCountHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.visitorCountHeader.Style.BorderStyle.Default = BorderType.Dashed;
            this.visitorCountHeader.Style.Font.Bold = false;
            this.visitorCountHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.visitorCountHeader.Style.Font.Size = Unit.Point(8D);
            this.visitorCountHeader.Style.TextAlign = HorizontalAlign.Center;
            this.visitorCountHeader.Style.VerticalAlign = VerticalAlign.Middle;
            this.visitorCountHeader.Value = "";
            // 
            // outsideTrafficHeader
            // 
            this.outsideTrafficHeader.Name = "outsideTrafficHeader";
            this.outsideTrafficHeader.Size = new SizeU(Unit.Inch(0.9419665932655334D), Unit.Inch(0.2315972000360489D));
            this.outsideTrafficHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.outsideTrafficHeader.Style.BorderStyle.Default = BorderType.Dashed;
            this.outsideTrafficHeader.Style.Font.Bold = false;
            this.outsideTrafficHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.outsideTrafficHeader.Style.Font.Size = Unit.Point(8D);
            this.outsideTrafficHeader.Style.TextAlign = HorizontalAlign.Center;
            this.outsideTrafficHeader.Style.VerticalAlign = VerticalAlign.Middle;
            this.outsideTrafficHeader.StyleName = "";
            this.outsideTrafficHeader.Value = "";
            // 
            // turnInRateHeader
            // 
            this.turnInRateHeader.Name = "turnInRateHeader";
            this.turnInRateHeader.Size = new SizeU(Unit.Inch(0.8795890212059021D), Unit.Inch(0.2315972000360489D));
            this.turnInRateHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.turnInRateHeader.Style.BorderStyle.Default = BorderType.Dashed;
            this.turnInRateHeader.Style.Font.Bold = false;
            this.turnInRateHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.turnInRateHeader.Style.Font.Size = Unit.Point(8D);
            this.turnInRateHeader.Style.TextAlign = HorizontalAlign.Center;
            this.turnInRateHeader.Style.VerticalAlign = VerticalAlign.Middle;
            this.turnInRateHeader.StyleName = "";
            this.turnInRateHeader.Value = "";
            // 
            // transactionQuantityHeader
            // 
            this.transactionQuantityHeader.Name = "transactionQuantityHeader";
            this.transactionQuantityHeader.Size = new SizeU(Unit.Inch(1.319382905960083D), Unit.Inch(0.2315972000360489D));
            this.transactionQuantityHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.transactionQuantityHeader.Style.BorderStyle.Default = BorderType.Dashed;
            this.transactionQuantityHeader.Style.Font.Bold = false;
            this.transactionQuantityHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.transactionQuantityHeader.Style.Font.Size = Unit.Point(8D);
            this.transactionQuantityHeader.Style.TextAlign = HorizontalAlign.Center;
            this.transactionQuantityHeader.Style.VerticalAlign = VerticalAlign.Middle;
            this.transactionQuantityHeader.StyleName = "";
            this.transactionQuantityHeader.Value = "";
            // 
            // salesConversionHeader
            // 
            this.salesConversionHeader.Name = "salesConversionHeader";
            this.salesConversionHeader.Size = new SizeU(Unit.Inch(1.3193843364715576D), Unit.Inch(0.2315972000360489D));
            this.salesConversionHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.salesConversionHeader.Style.BorderStyle.Default = BorderType.Dashed;
            this.salesConversionHeader.Style.Font.Bold = false;
            this.salesConversionHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.salesConversionHeader.Style.Font.Size = Unit.Point(8D);
            this.salesConversionHeader.Style.TextAlign = HorizontalAlign.Center;
            this.salesConversionHeader.Style.VerticalAlign = VerticalAlign.Middle;
            this.salesConversionHeader.StyleName = "";
            this.salesConversionHeader.Value = "";
            // 
            // detail
            // 
            this.detail.Height = Unit.Inch(5.8661417961120605D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.dayDate,
            this.overviewTable,
            this.visitorCountsSection,
            this.sectionLine,
            this.graph1,
            this.storeTable,
            this.errorBox,
            this.note,
            this.errorMessage,
            this.valueErrorBox});
            this.detail.Name = "detail";
            // 
            // reportTitle
            // 
            this.reportTitle.Location = new PointU(Unit.Inch(0.10000000149011612D), Unit.Inch(0.11999999731779099D));
            this.reportTitle.Name = "reportTitle";
            this.reportTitle.Size = new SizeU(Unit.Inch(6.340000152587891D), Unit.Inch(0.3199999928474426D));
            this.reportTitle.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.reportTitle.Style.Font.Name = "Microsoft Sans Serif";
            this.reportTitle.Style.Font.Size = Unit.Point(12D);
            this.reportTitle.Style.LineStyle = LineStyle.Dashed;
            this.reportTitle.Style.TextAlign = HorizontalAlign.Center;
            this.reportTitle.Style.VerticalAlign = VerticalAlign.Middle;
            this.reportTitle.Value = "";
            // 
            // dayDate
            // 
            this.dayDate.Location = new PointU(Unit.Inch(0.10003940016031265D), Unit.Inch(0.3499999940395355D));
            this.dayDate.Name = "dayDate";
            this.dayDate.Size = new SizeU(Unit.Inch(6.343294143676758D), Unit.Inch(0.202887162566185D));
            this.dayDate.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.dayDate.Style.Font.Name = "Microsoft Sans Serif";
            this.dayDate.Style.Font.Size = Unit.Point(8D);
            this.dayDate.Style.TextAlign = HorizontalAlign.Center;
            this.dayDate.Style.VerticalAlign = VerticalAlign.Middle;
            this.dayDate.Value = "";
            // 
            // overviewTable
            // 
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.30000001192092896D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.17000003159046173D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.9302774667739868D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.19999989867210388D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.30000001192092896D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.17000003159046173D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.9094444513320923D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.19999989867210388D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.30000001192092896D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.17000003159046173D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.9024999141693115D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.19999989867210388D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.30000001192092896D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.17000003159046173D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.8955556750297546D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.25D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.2099999189376831D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.23000001907348633D)));
            this.overviewTable.Body.SetCellContent(0, 3, this.textBox82);
            this.overviewTable.Body.SetCellContent(0, 7, this.textBox84);
            this.overviewTable.Body.SetCellContent(1, 3, this.textBox87);
            this.overviewTable.Body.SetCellContent(1, 7, this.textBox95);
            this.overviewTable.Body.SetCellContent(1, 0, this.textBox102);
            this.overviewTable.Body.SetCellContent(1, 4, this.textBox108);
            this.overviewTable.Body.SetCellContent(1, 8, this.textBox117);
            this.overviewTable.Body.SetCellContent(0, 11, this.textBox3);
            this.overviewTable.Body.SetCellContent(1, 11, this.textBox4);
            this.overviewTable.Body.SetCellContent(1, 12, this.textBox11);
            this.overviewTable.Body.SetCellContent(0, 0, this.ValueInTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 4, this.TurnInRateTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 8, this.VisitDurationTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 12, this.ReturningRateTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(1, 2, this.ValueInDiff);
            this.overviewTable.Body.SetCellContent(1, 6, this.TurnInRateDiff);
            this.overviewTable.Body.SetCellContent(1, 10, this.VisitDurationDiff);
            this.overviewTable.Body.SetCellContent(1, 14, this.ReturningRateDiff);
            this.overviewTable.Body.SetCellContent(2, 3, this.textBox7);
            this.overviewTable.Body.SetCellContent(2, 7, this.textBox13);
            this.overviewTable.Body.SetCellContent(2, 11, this.textBox19);
            this.overviewTable.Body.SetCellContent(2, 0, this.graphVisitorCountOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 4, this.graphTurnInRateOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 8, this.graphVisitDurationOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 12, this.graphReturningRateOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(1, 1, this.pictureBox1);
            this.overviewTable.Body.SetCellContent(1, 5, this.pictureBox2);
            this.overviewTable.Body.SetCellContent(1, 9, this.pictureBox3);
            this.overviewTable.Body.SetCellContent(1, 13, this.pictureBox4);
            tableGroup2.Name = "group51";
            tableGroup3.Name = "group44";
            tableGroup4.Name = "tableGroup";
            tableGroup1.ChildGroups.Add(tableGroup2);
            tableGroup1.ChildGroups.Add(tableGroup3);
            tableGroup1.ChildGroups.Add(tableGroup4);
            tableGroup1.Name = "group45";
            tableGroup1.ReportItem = this.TotalVisitorOverview;
            tableGroup5.Name = "group39";
            tableGroup5.ReportItem = this.textBox81;
            tableGroup7.Name = "group52";
            tableGroup8.Name = "group46";
            tableGroup9.Name = "tableGroup1";
            tableGroup6.ChildGroups.Add(tableGroup7);
            tableGroup6.ChildGroups.Add(tableGroup8);
            tableGroup6.ChildGroups.Add(tableGroup9);
            tableGroup6.Name = "group47";
            tableGroup6.ReportItem = this.TurnInRateOverView;
            tableGroup10.Name = "group40";
            tableGroup10.ReportItem = this.textBox83;
            tableGroup12.Name = "group53";
            tableGroup13.Name = "group49";
            tableGroup14.Name = "group48";
            tableGroup11.ChildGroups.Add(tableGroup12);
            tableGroup11.ChildGroups.Add(tableGroup13);
            tableGroup11.ChildGroups.Add(tableGroup14);
            tableGroup11.Name = "group50";
            tableGroup11.ReportItem = this.VisitDurationOverview;
            tableGroup16.Name = "group9";
            tableGroup15.ChildGroups.Add(tableGroup16);
            tableGroup15.Name = "group8";
            tableGroup15.ReportItem = this.textBox2;
            tableGroup18.Name = "group11";
            tableGroup19.Name = "group13";
            tableGroup20.Name = "group15";
            tableGroup17.ChildGroups.Add(tableGroup18);
            tableGroup17.ChildGroups.Add(tableGroup19);
            tableGroup17.ChildGroups.Add(tableGroup20);
            tableGroup17.Name = "group10";
            tableGroup17.ReportItem = this.ReturningRateOverview;
            this.overviewTable.ColumnGroups.Add(tableGroup1);
            this.overviewTable.ColumnGroups.Add(tableGroup5);
            this.overviewTable.ColumnGroups.Add(tableGroup6);
            this.overviewTable.ColumnGroups.Add(tableGroup10);
            this.overviewTable.ColumnGroups.Add(tableGroup11);
            this.overviewTable.ColumnGroups.Add(tableGroup15);
            this.overviewTable.ColumnGroups.Add(tableGroup17);
            this.overviewTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.ValueInTotal,
            this.textBox82,
            this.TurnInRateTotal,
            this.textBox84,
            this.VisitDurationTotal,
            this.textBox3,
            this.ReturningRateTotal,
            this.textBox102,
            this.pictureBox1,
            this.ValueInDiff,
            this.textBox87,
            this.textBox108,
            this.pictureBox2,
            this.TurnInRateDiff,
            this.textBox95,
            this.textBox117,
            this.pictureBox3,
            this.VisitDurationDiff,
            this.textBox4,
            this.textBox11,
            this.pictureBox4,
            this.ReturningRateDiff,
            this.graphVisitorCountOverview,
            this.textBox7,
            this.graphTurnInRateOverview,
            this.textBox13,
            this.graphVisitDurationOverview,
            this.textBox19,
            this.graphReturningRateOverview,
            this.TotalVisitorOverview,
            this.textBox81,
            this.TurnInRateOverView,
            this.textBox83,
            this.VisitDurationOverview,
            this.textBox2,
            this.ReturningRateOverview});
            this.overviewTable.Location = new PointU(Unit.Inch(0.09999998658895493D), Unit.Inch(0.9448819160461426D));
            this.overviewTable.Name = "overviewTable";
            tableGroup22.Name = "group6";
            tableGroup23.Name = "group43";
            tableGroup21.ChildGroups.Add(tableGroup22);
            tableGroup21.ChildGroups.Add(tableGroup23);
            tableGroup21.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup21.Name = "detailTableGroup";
            tableGroup25.Name = "group7";
            tableGroup24.ChildGroups.Add(tableGroup25);
            tableGroup24.Name = "group";
            this.overviewTable.RowGroups.Add(tableGroup21);
            this.overviewTable.RowGroups.Add(tableGroup24);
            this.overviewTable.Size = new SizeU(Unit.Inch(6.117777347564697D), Unit.Inch(0.8799999356269836D));
            this.overviewTable.Style.TextAlign = HorizontalAlign.Center;
            this.overviewTable.Style.VerticalAlign = VerticalAlign.Middle;
            // 
            // textBox82
            // 
            this.textBox82.Name = "textBox82";
            this.textBox82.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.25D));
            this.textBox82.Style.Color = System.Drawing.Color.Black;
            this.textBox82.Style.Font.Bold = true;
            this.textBox82.Style.Font.Name = "Calibri Light";
            this.textBox82.Style.Font.Size = Unit.Point(16D);
            this.textBox82.Style.TextAlign = HorizontalAlign.Center;
            this.textBox82.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox82.StyleName = "";
            // 
            // textBox84
            // 
            this.textBox84.Name = "textBox84";
            this.textBox84.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.25D));
            this.textBox84.Style.Color = System.Drawing.Color.Black;
            this.textBox84.Style.Font.Bold = true;
            this.textBox84.Style.Font.Name = "Calibri Light";
            this.textBox84.Style.Font.Size = Unit.Point(16D);
            this.textBox84.Style.TextAlign = HorizontalAlign.Center;
            this.textBox84.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox84.StyleName = "";
            // 
            // textBox87
            // 
            this.textBox87.Name = "textBox87";
            this.textBox87.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.21000000834465027D));
            this.textBox87.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox87.Style.Font.Bold = true;
            this.textBox87.Style.Font.Name = "Calibri Light";
            this.textBox87.Style.Font.Size = Unit.Point(12D);
            this.textBox87.Style.TextAlign = HorizontalAlign.Center;
            this.textBox87.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox87.StyleName = "";
            // 
            // textBox95
            // 
            this.textBox95.Name = "textBox95";
            this.textBox95.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.21000000834465027D));
            this.textBox95.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox95.Style.Font.Bold = true;
            this.textBox95.Style.Font.Name = "Calibri Light";
            this.textBox95.Style.Font.Size = Unit.Point(12D);
            this.textBox95.Style.TextAlign = HorizontalAlign.Center;
            this.textBox95.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox95.StyleName = "";
            // 
            // textBox102
            // 
            this.textBox102.Name = "textBox102";
            this.textBox102.Size = new SizeU(Unit.Inch(0.29999998211860657D), Unit.Inch(0.2099999636411667D));
            this.textBox102.Style.BorderStyle.Bottom = BorderType.Solid;
            this.textBox102.Style.BorderStyle.Top = BorderType.Solid;
            this.textBox102.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox102.Style.Font.Bold = true;
            this.textBox102.Style.Font.Name = "Calibri Light";
            this.textBox102.Style.Font.Size = Unit.Point(12D);
            this.textBox102.Style.LineColor = System.Drawing.Color.Gainsboro;
            this.textBox102.Style.TextAlign = HorizontalAlign.Center;
            this.textBox102.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox102.StyleName = "";
            // 
            // textBox108
            // 
            this.textBox108.Name = "textBox108";
            this.textBox108.Size = new SizeU(Unit.Inch(0.29999998211860657D), Unit.Inch(0.2099999338388443D));
            this.textBox108.Style.BorderStyle.Bottom = BorderType.Solid;
            this.textBox108.Style.BorderStyle.Top = BorderType.Solid;
            this.textBox108.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox108.Style.Font.Bold = true;
            this.textBox108.Style.Font.Name = "Calibri Light";
            this.textBox108.Style.Font.Size = Unit.Point(12D);
            this.textBox108.Style.LineColor = System.Drawing.Color.Gainsboro;
            this.textBox108.Style.TextAlign = HorizontalAlign.Center;
            this.textBox108.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox108.StyleName = "";
            // 
            // textBox117
            // 
            this.textBox117.Name = "textBox117";
            this.textBox117.Size = new SizeU(Unit.Inch(0.30000001192092896D), Unit.Inch(0.2099999338388443D));
            this.textBox117.Style.BorderStyle.Bottom = BorderType.Solid;
            this.textBox117.Style.BorderStyle.Top = BorderType.Solid;
            this.textBox117.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox117.Style.Font.Bold = true;
            this.textBox117.Style.Font.Name = "Calibri Light";
            this.textBox117.Style.Font.Size = Unit.Point(12D);
            this.textBox117.Style.LineColor = System.Drawing.Color.Gainsboro;
            this.textBox117.Style.TextAlign = HorizontalAlign.Center;
            this.textBox117.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox117.StyleName = "";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.25D));
            this.textBox3.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox3.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderStyle.Bottom = BorderType.Solid;
            this.textBox3.Style.Color = System.Drawing.Color.Black;
            this.textBox3.Style.Font.Bold = true;
            this.textBox3.Style.Font.Name = "Calibri Light";
            this.textBox3.Style.Font.Size = Unit.Point(16D);
            this.textBox3.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox3.Style.TextAlign = HorizontalAlign.Center;
            this.textBox3.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox3.StyleName = "";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.21000000834465027D));
            this.textBox4.Style.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.textBox4.Style.Font.Bold = true;
            this.textBox4.Style.Font.Name = "Calibri Light";
            this.textBox4.Style.Font.Size = Unit.Point(12D);
            this.textBox4.StyleName = "";
            // 
            // textBox11
            // 
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new SizeU(Unit.Inch(0.29999998211860657D), Unit.Inch(0.2099999338388443D));
            this.textBox11.Style.BorderStyle.Top = BorderType.Solid;
            this.textBox11.Style.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.textBox11.Style.Font.Bold = true;
            this.textBox11.Style.Font.Name = "Calibri Light";
            this.textBox11.Style.Font.Size = Unit.Point(12D);
            this.textBox11.StyleName = "";
            // 
            // ValueInTotal
            // 
            this.ValueInTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckOutsideTraffic(Fields.ValueIn)"));
            this.ValueInTotal.Format = "{0:N0}";
            this.ValueInTotal.Name = "ValueInTotal";
            this.ValueInTotal.Size = new SizeU(Unit.Inch(1.400277853012085D), Unit.Inch(0.25D));
            this.ValueInTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.ValueInTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.ValueInTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.ValueInTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.ValueInTotal.Style.BorderStyle.Bottom = BorderType.Dashed;
            this.ValueInTotal.Style.Color = System.Drawing.Color.Black;
            this.ValueInTotal.Style.Font.Bold = true;
            this.ValueInTotal.Style.Font.Name = "Microsoft Sans Serif";
            this.ValueInTotal.Style.Font.Size = Unit.Point(16D);
            this.ValueInTotal.Style.TextAlign = HorizontalAlign.Center;
            this.ValueInTotal.Style.VerticalAlign = VerticalAlign.Middle;
            // 
            // TurnInRateTotal
            // 
            this.TurnInRateTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.TurnInRate)"));
            this.TurnInRateTotal.Format = "{0:#.00}";
            this.TurnInRateTotal.Name = "TurnInRateTotal";
            this.TurnInRateTotal.Size = new SizeU(Unit.Inch(1.3794445991516113D), Unit.Inch(0.25D));
            this.TurnInRateTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.TurnInRateTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.TurnInRateTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.TurnInRateTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.TurnInRateTotal.Style.BorderStyle.Bottom = BorderType.Dashed;
            this.TurnInRateTotal.Style.Color = System.Drawing.Color.Black;
            this.TurnInRateTotal.Style.Font.Bold = true;
            this.TurnInRateTotal.Style.Font.Name = "Microsoft Sans Serif";
            this.TurnInRateTotal.Style.Font.Size = Unit.Point(16D);
            this.TurnInRateTotal.Style.TextAlign = HorizontalAlign.Center;
            this.TurnInRateTotal.Style.VerticalAlign = VerticalAlign.Middle;
            // 
            // VisitDurationTotal
            // 
            this.VisitDurationTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckDurationOverview(Fields.VisitDuration)"));
            this.VisitDurationTotal.Format = "{0:N0}";
            this.VisitDurationTotal.Name = "VisitDurationTotal";
            this.VisitDurationTotal.Size = new SizeU(Unit.Inch(1.3725001811981201D), Unit.Inch(0.25D));
            this.VisitDurationTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.VisitDurationTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.VisitDurationTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.VisitDurationTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.VisitDurationTotal.Style.BorderStyle.Bottom = BorderType.Dashed;
            this.VisitDurationTotal.Style.Color = System.Drawing.Color.Black;
            this.VisitDurationTotal.Style.Font.Bold = true;
            this.VisitDurationTotal.Style.Font.Name = "Microsoft Sans Serif";
            this.VisitDurationTotal.Style.Font.Size = Unit.Point(16D);
            this.VisitDurationTotal.Style.TextAlign = HorizontalAlign.Center;
            this.VisitDurationTotal.Style.VerticalAlign = VerticalAlign.Middle;
            // 
            // ReturningRateTotal
            // 
            this.ReturningRateTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.ReturningRate)"));
            this.ReturningRateTotal.Format = "{0:N2}";
            this.ReturningRateTotal.Name = "ReturningRateTotal";
            this.ReturningRateTotal.Size = new SizeU(Unit.Inch(1.3655556440353394D), Unit.Inch(0.25D));
            this.ReturningRateTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.ReturningRateTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.ReturningRateTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.ReturningRateTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.ReturningRateTotal.Style.BorderStyle.Bottom = BorderType.Dashed;
            this.ReturningRateTotal.Style.Color = System.Drawing.Color.Black;
            this.ReturningRateTotal.Style.Font.Bold = true;
            this.ReturningRateTotal.Style.Font.Name = "Microsoft Sans Serif";
            this.ReturningRateTotal.Style.Font.Size = Unit.Point(16D);
            this.ReturningRateTotal.Style.TextAlign = HorizontalAlign.Center;
            this.ReturningRateTotal.Style.VerticalAlign = VerticalAlign.Middle;
            this.ReturningRateTotal.StyleName = "";
            // 
            // ValueInDiff
            // 
            this.ValueInDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckChanges(Fields.ValueInDiff)"));
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("Fields.ValueInDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule1.Style.Color = System.Drawing.Color.Green;
            formattingRule2.Filters.Add(new Telerik.Reporting.Filter("Fields.ValueInDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule2.Style.Color = System.Drawing.Color.Brown;
            formattingRule3.Filters.Add(new Telerik.Reporting.Filter("Fields.ValueInDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.ValueInDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1,
            formattingRule2,
            formattingRule3});
            this.ValueInDiff.Format = "{0:N2}";
            this.ValueInDiff.Name = "ValueInDiff";
            this.ValueInDiff.Size = new SizeU(Unit.Inch(0.9302778840065002D), Unit.Inch(0.2099999338388443D));
            this.ValueInDiff.Style.BorderStyle.Top = BorderType.Solid;
            this.ValueInDiff.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.ValueInDiff.Style.Font.Bold = false;
            this.ValueInDiff.Style.Font.Name = "Microsoft Sans Serif";
            this.ValueInDiff.Style.Font.Size = Unit.Point(12D);
            this.ValueInDiff.Style.LineColor = System.Drawing.Color.FromArgb(73, 75, 75);
            this.ValueInDiff.Style.TextAlign = HorizontalAlign.Left;
            this.ValueInDiff.Style.VerticalAlign = VerticalAlign.Middle;
            // 
            // TurnInRateDiff
            // 
            this.TurnInRateDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckChanges(Fields.TurnInRateDiff)"));
            formattingRule4.Filters.Add(new Telerik.Reporting.Filter("Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule4.Style.Color = System.Drawing.Color.Green;
            formattingRule5.Filters.Add(new Telerik.Reporting.Filter("Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule5.Style.Color = System.Drawing.Color.Brown;
            formattingRule6.Filters.Add(new Telerik.Reporting.Filter("Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.TurnInRateDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule4,
            formattingRule5,
            formattingRule6});
            this.TurnInRateDiff.Format = "{0:N2}";
            this.TurnInRateDiff.Name = "TurnInRateDiff";
            this.TurnInRateDiff.Size = new SizeU(Unit.Inch(0.9094446301460266D), Unit.Inch(0.2099999338388443D));
            this.TurnInRateDiff.Style.BorderStyle.Top = BorderType.Solid;
            this.TurnInRateDiff.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.TurnInRateDiff.Style.Font.Bold = false;
            this.TurnInRateDiff.Style.Font.Name = "Microsoft Sans Serif";
            this.TurnInRateDiff.Style.Font.Size = Unit.Point(12D);
            this.TurnInRateDiff.Style.LineColor = System.Drawing.Color.FromArgb(73, 75, 75);
            this.TurnInRateDiff.Style.TextAlign = HorizontalAlign.Left;
            this.TurnInRateDiff.Style.VerticalAlign = VerticalAlign.Middle;
            // 
            // VisitDurationDiff
            // 
            this.VisitDurationDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckChanges(Fields.VisitDurationDiff)"));
            formattingRule7.Filters.Add(new Telerik.Reporting.Filter("Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule7.Style.Color = System.Drawing.Color.Green;
            formattingRule8.Filters.Add(new Telerik.Reporting.Filter("Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule8.Style.Color = System.Drawing.Color.Brown;
            formattingRule9.Filters.Add(new Telerik.Reporting.Filter("Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule9.Style.Font.Size = Unit.Point(10D);
            this.VisitDurationDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule7,
            formattingRule8,
            formattingRule9});
            this.VisitDurationDiff.Format = "{0:N2}";
            this.VisitDurationDiff.Name = "VisitDurationDiff";
            this.VisitDurationDiff.Size = new SizeU(Unit.Inch(0.9025001525878906D), Unit.Inch(0.2099999338388443D));
            this.VisitDurationDiff.Style.BorderStyle.Top = BorderType.Solid;
            this.VisitDurationDiff.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.VisitDurationDiff.Style.Font.Bold = false;
            this.VisitDurationDiff.Style.Font.Name = "Microsoft Sans Serif";
            this.VisitDurationDiff.Style.Font.Size = Unit.Point(12D);
            this.VisitDurationDiff.Style.LineColor = System.Drawing.Color.FromArgb(73, 75, 75);
            this.VisitDurationDiff.Style.TextAlign = HorizontalAlign.Left;
            this.VisitDurationDiff.Style.VerticalAlign = VerticalAlign.Middle;
            // 
            // ReturningRateDiff
            // 
            this.ReturningRateDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckChanges(Fields.ReturningRateDiff)"));
            formattingRule10.Filters.Add(new Telerik.Reporting.Filter("Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule10.Style.Color = System.Drawing.Color.Green;
            formattingRule11.Filters.Add(new Telerik.Reporting.Filter("Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule11.Style.Color = System.Drawing.Color.Brown;
            formattingRule12.Filters.Add(new Telerik.Reporting.Filter("Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.ReturningRateDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule10,
            formattingRule11,
            formattingRule12});
            this.ReturningRateDiff.Format = "{0:N2}";
            this.ReturningRateDiff.Name = "ReturningRateDiff";
            this.ReturningRateDiff.Size = new SizeU(Unit.Inch(0.8955555558204651D), Unit.Inch(0.2099999338388443D));
            this.ReturningRateDiff.Style.BorderStyle.Top = BorderType.Solid;
            this.ReturningRateDiff.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.ReturningRateDiff.Style.Font.Bold = false;
            this.ReturningRateDiff.Style.Font.Name = "Microsoft Sans Serif";
            this.ReturningRateDiff.Style.Font.Size = Unit.Point(12D);
            this.ReturningRateDiff.Style.LineColor = System.Drawing.Color.FromArgb(73, 75, 75);
            this.ReturningRateDiff.Style.TextAlign = HorizontalAlign.Left;
            this.ReturningRateDiff.Style.VerticalAlign = VerticalAlign.Middle;
            // 
            // textBox7
            // 
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.23000000417232513D));
            this.textBox7.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Size = Unit.Point(15D);
            this.textBox7.Style.TextAlign = HorizontalAlign.Center;
            this.textBox7.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox7.StyleName = "";
            // 
            // textBox13
            // 
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.23000000417232513D));
            this.textBox13.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox13.Style.Font.Bold = true;
            this.textBox13.Style.Font.Size = Unit.Point(15D);
            this.textBox13.Style.TextAlign = HorizontalAlign.Center;
            this.textBox13.Style.VerticalAlign = VerticalAlign.Middle;
            this.textBox13.StyleName = "";
            // 
            // textBox19
            // 
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new SizeU(Unit.Inch(0.19999998807907104D), Unit.Inch(0.23000000417232513D));
            this.textBox19.Style.Color = System.Drawing.Color.FromArgb(64, 64, 64);
            this.textBox19.Style.Font.Bold = true;
            this.textBox19.Style.Font.Size = Unit.Point(12D);
            this.textBox19.StyleName = "";
            // 
            // graphVisitorCountOverview
            // 
            this.graphVisitorCountOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphVisitorCountOverview.Legend.Style.LineWidth = Unit.Inch(0D);
            this.graphVisitorCountOverview.Name = "graphVisitorCountOverview";
            this.graphVisitorCountOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphVisitorCountOverview.PlotAreaStyle.LineWidth = Unit.Inch(0D);
            this.graphVisitorCountOverview.Size = new SizeU(Unit.Inch(1.400277853012085D), Unit.Inch(0.23000003397464752D));
            this.graphVisitorCountOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.graphVisitorCountOverview.Style.Font.Bold = true;
            this.graphVisitorCountOverview.Style.Font.Size = Unit.Point(15D);
            this.graphVisitorCountOverview.Style.LineColor = System.Drawing.Color.Gainsboro;
            this.graphVisitorCountOverview.Style.VerticalAlign = VerticalAlign.Middle;
            this.graphVisitorCountOverview.StyleName = "";
            // 
            // graphTurnInRateOverview
            // 
            this.graphTurnInRateOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphTurnInRateOverview.Legend.Style.LineWidth = Unit.Inch(0D);
            this.graphTurnInRateOverview.Name = "graphTurnInRateOverview";
            this.graphTurnInRateOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphTurnInRateOverview.PlotAreaStyle.LineWidth = Unit.Inch(0D);
            this.graphTurnInRateOverview.Size = new SizeU(Unit.Inch(1.3794445991516113D), Unit.Inch(0.23000003397464752D));
            this.graphTurnInRateOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.graphTurnInRateOverview.Style.Font.Bold = true;
            this.graphTurnInRateOverview.Style.Font.Size = Unit.Point(15D);
            this.graphTurnInRateOverview.Style.LineColor = System.Drawing.Color.Gainsboro;
            this.graphTurnInRateOverview.Style.VerticalAlign = VerticalAlign.Middle;
            this.graphTurnInRateOverview.StyleName = "";
            // 
            // graphVisitDurationOverview
            // 
            this.graphVisitDurationOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphVisitDurationOverview.Legend.Style.LineWidth = Unit.Inch(0D);
            this.graphVisitDurationOverview.Name = "graphVisitDurationOverview";
            this.graphVisitDurationOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphVisitDurationOverview.PlotAreaStyle.LineWidth = Unit.Inch(0D);
            this.graphVisitDurationOverview.Size = new SizeU(Unit.Inch(1.3725001811981201D), Unit.Inch(0.23000003397464752D));
            this.graphVisitDurationOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.graphVisitDurationOverview.Style.Font.Bold = true;
            this.graphVisitDurationOverview.Style.Font.Size = Unit.Point(15D);
            this.graphVisitDurationOverview.Style.LineColor = System.Drawing.Color.Gainsboro;
            this.graphVisitDurationOverview.Style.VerticalAlign = VerticalAlign.Middle;
            this.graphVisitDurationOverview.StyleName = "";
            // 
            // graphReturningRateOverview
            // 
            this.graphReturningRateOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphReturningRateOverview.Legend.Style.LineWidth = Unit.Inch(0D);
            this.graphReturningRateOverview.Name = "graphReturningRateOverview";
            this.graphReturningRateOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphReturningRateOverview.PlotAreaStyle.LineWidth = Unit.Inch(0D);
            this.graphReturningRateOverview.Size = new SizeU(Unit.Inch(1.3655556440353394D), Unit.Inch(0.23000003397464752D));
            this.graphReturningRateOverview.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.graphReturningRateOverview.Style.Font.Bold = true;
            this.graphReturningRateOverview.Style.Font.Size = Unit.Point(15D);
            this.graphReturningRateOverview.Style.LineColor = System.Drawing.Color.Gainsboro;
            this.graphReturningRateOverview.Style.VerticalAlign = VerticalAlign.Middle;
            this.graphReturningRateOverview.StyleName = "";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ValueInDiff)"));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new SizeU(Unit.Inch(0.17000000178813934D), Unit.Inch(0.2099999338388443D));
            this.pictureBox1.Sizing = ImageSizeMode.ScaleProportional;
            this.pictureBox1.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox1.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox1.Style.BorderStyle.Top = BorderType.Dashed;
            this.pictureBox1.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.pictureBox1.Style.Font.Bold = true;
            this.pictureBox1.Style.Font.Name = "Calibri Light";
            this.pictureBox1.Style.Font.Size = Unit.Point(12D);
            this.pictureBox1.Style.TextAlign = HorizontalAlign.Right;
            this.pictureBox1.Style.VerticalAlign = VerticalAlign.Middle;
            this.pictureBox1.StyleName = "";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.TurnInRateDiff)"));
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new SizeU(Unit.Inch(0.17000000178813934D), Unit.Inch(0.2099999338388443D));
            this.pictureBox2.Sizing = ImageSizeMode.ScaleProportional;
            this.pictureBox2.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox2.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox2.Style.BorderStyle.Top = BorderType.Dashed;
            this.pictureBox2.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.pictureBox2.Style.Font.Bold = true;
            this.pictureBox2.Style.Font.Name = "Calibri Light";
            this.pictureBox2.Style.Font.Size = Unit.Point(12D);
            this.pictureBox2.Style.TextAlign = HorizontalAlign.Right;
            this.pictureBox2.Style.VerticalAlign = VerticalAlign.Middle;
            this.pictureBox2.StyleName = "";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.VisitDurationDiff)"));
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new SizeU(Unit.Inch(0.16999998688697815D), Unit.Inch(0.2099999338388443D));
            this.pictureBox3.Sizing = ImageSizeMode.ScaleProportional;
            this.pictureBox3.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox3.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox3.Style.BorderStyle.Top = BorderType.Dashed;
            this.pictureBox3.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.pictureBox3.Style.Font.Bold = true;
            this.pictureBox3.Style.Font.Name = "Calibri Light";
            this.pictureBox3.Style.Font.Size = Unit.Point(12D);
            this.pictureBox3.Style.TextAlign = HorizontalAlign.Right;
            this.pictureBox3.Style.VerticalAlign = VerticalAlign.Middle;
            this.pictureBox3.StyleName = "";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ReturningRateDiff)"));
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new SizeU(Unit.Inch(0.17000000178813934D), Unit.Inch(0.2099999338388443D));
            this.pictureBox4.Sizing = ImageSizeMode.ScaleProportional;
            this.pictureBox4.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox4.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox4.Style.BorderStyle.Top = BorderType.Dashed;
            this.pictureBox4.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.pictureBox4.Style.Font.Bold = true;
            this.pictureBox4.Style.Font.Name = "Calibri Light";
            this.pictureBox4.Style.Font.Size = Unit.Point(12D);
            this.pictureBox4.Style.TextAlign = HorizontalAlign.Right;
            this.pictureBox4.Style.VerticalAlign = VerticalAlign.Middle;
            this.pictureBox4.StyleName = "";
            // 
            // visitorCountsSection
            // 
            this.visitorCountsSection.Location = new PointU(Unit.Inch(0.10003936290740967D), Unit.Inch(2.10239839553833D));
            this.visitorCountsSection.Name = "visitorCountsSection";
            this.visitorCountsSection.Size = new SizeU(Unit.Inch(6.314357757568359D), Unit.Inch(0.4300000071525574D));
            this.visitorCountsSection.Style.Color = System.Drawing.Color.FromArgb(239, 124, 174);
            this.visitorCountsSection.Style.Font.Name = "Microsoft Sans Serif";
            this.visitorCountsSection.Style.Font.Size = Unit.Point(24D);
            this.visitorCountsSection.Value = "";
            // 
            // sectionLine
            // 
            this.sectionLine.Location = new PointU(Unit.Inch(0D), Unit.Inch(2.4803149700164795D));
            this.sectionLine.Name = "sectionLine";
            this.sectionLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine.Size = new SizeU(Unit.Inch(6.519999980926514D), Unit.Inch(0.052083346992731094D));
            this.sectionLine.Style.Color = System.Drawing.Color.FromArgb(239, 124, 174);
            // 
            // graph1
            // 
            this.graph1.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graph1.Legend.Style.LineWidth = Unit.Inch(0D);
            this.graph1.Location = new PointU(Unit.Inch(0.10003937780857086D), Unit.Inch(2.8000001907348633D));
            this.graph1.Name = "graph1";
            this.graph1.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graph1.PlotAreaStyle.LineWidth = Unit.Inch(0D);
            this.graph1.Size = new SizeU(Unit.Inch(6.314358234405518D), Unit.Inch(2D));
            this.graph1.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.graph1.Style.Font.Name = "Arial Unicode MS";
            this.graph1.Style.Font.Size = Unit.Point(11D);
            this.graph1.Style.LineColor = System.Drawing.Color.Black;
            // 
            // storeTable
            // 
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.884566068649292D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.975111722946167D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.9419665932655334D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.8795890212059021D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.319382905960083D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.3193843364715576D)));
            this.storeTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.1899999976158142D)));
            this.storeTable.Body.SetCellContent(0, 0, this.store);
            this.storeTable.Body.SetCellContent(0, 1, this.visitorCount);
            this.storeTable.Body.SetCellContent(0, 2, this.outsideTraffic);
            this.storeTable.Body.SetCellContent(0, 3, this.turnInRate);
            this.storeTable.Body.SetCellContent(0, 4, this.transactionQuantity);
            this.storeTable.Body.SetCellContent(0, 5, this.salesConversion);
            tableGroup26.Name = "tableGroup3";
            tableGroup26.ReportItem = this.storeHeader;
            tableGroup27.Name = "tableGroup5";
            tableGroup27.ReportItem = this.visitorCountHeader;
            tableGroup28.Name = "group1";
            tableGroup28.ReportItem = this.outsideTrafficHeader;
            tableGroup29.Name = "group2";
            tableGroup29.ReportItem = this.turnInRateHeader;
            tableGroup30.Name = "group3";
            tableGroup30.ReportItem = this.transactionQuantityHeader;
            tableGroup31.Name = "group4";
            tableGroup31.ReportItem = this.salesConversionHeader;
            this.storeTable.ColumnGroups.Add(tableGroup26);
            this.storeTable.ColumnGroups.Add(tableGroup27);
            this.storeTable.ColumnGroups.Add(tableGroup28);
            this.storeTable.ColumnGroups.Add(tableGroup29);
            this.storeTable.ColumnGroups.Add(tableGroup30);
            this.storeTable.ColumnGroups.Add(tableGroup31);
            this.storeTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.store,
            this.visitorCount,
            this.outsideTraffic,
            this.turnInRate,
            this.transactionQuantity,
            this.salesConversion,
            this.storeHeader,
            this.visitorCountHeader,
            this.outsideTrafficHeader,
            this.turnInRateHeader,
            this.transactionQuantityHeader,
            this.salesConversionHeader});
            this.storeTable.Location = new PointU(Unit.Inch(0.09439599514007568D), Unit.Inch(5.275590896606445D));
            this.storeTable.Name = "storeTable";
            tableGroup32.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup32.Name = "detailTableGroup1";
            this.storeTable.RowGroups.Add(tableGroup32);
            this.storeTable.Size = new SizeU(Unit.Inch(6.320000648498535D), Unit.Inch(0.4215972125530243D));
            this.storeTable.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.storeTable.Style.BorderStyle.Default = BorderType.Dashed;
            this.storeTable.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.storeTable.Style.Font.Name = "Calibri Light";
            // 
            // store
            // 
            this.store.Name = "store";
            this.store.Size = new SizeU(Unit.Inch(0.884566068649292D), Unit.Inch(0.1900000274181366D));
            this.store.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.store.Style.BorderStyle.Default = BorderType.Dashed;
            this.store.Style.Font.Name = "Microsoft Sans Serif";
            this.store.Style.Font.Size = Unit.Point(6D);
            this.store.Style.TextAlign = HorizontalAlign.Center;
            this.store.Style.VerticalAlign = VerticalAlign.Middle;
            this.store.Value = "=Hour";
            // 
            // visitorCount
            // 
            this.visitorCount.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckOutsideTraffic(Fields.ValueIn)"));
            this.visitorCount.Name = "visitorCount";
            this.visitorCount.Size = new SizeU(Unit.Inch(0.9751117825508118D), Unit.Inch(0.1900000274181366D));
            this.visitorCount.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.visitorCount.Style.BorderStyle.Default = BorderType.Dashed;
            this.visitorCount.Style.Font.Name = "Microsoft Sans Serif";
            this.visitorCount.Style.Font.Size = Unit.Point(6D);
            this.visitorCount.Style.TextAlign = HorizontalAlign.Center;
            this.visitorCount.Style.VerticalAlign = VerticalAlign.Middle;
            // 
            // outsideTraffic
            // 
            this.outsideTraffic.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckOutsideTraffic(Fields.OutsideTraffic)"));
            this.outsideTraffic.Name = "outsideTraffic";
            this.outsideTraffic.Size = new SizeU(Unit.Inch(0.9419665932655334D), Unit.Inch(0.1900000274181366D));
            this.outsideTraffic.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.outsideTraffic.Style.BorderStyle.Default = BorderType.Dashed;
            this.outsideTraffic.Style.Font.Name = "Microsoft Sans Serif";
            this.outsideTraffic.Style.Font.Size = Unit.Point(6D);
            this.outsideTraffic.Style.TextAlign = HorizontalAlign.Center;
            this.outsideTraffic.Style.VerticalAlign = VerticalAlign.Middle;
            this.outsideTraffic.StyleName = "";
            // 
            // turnInRate
            // 
            this.turnInRate.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckValueIn(Fields.TurnInRate)"));
            this.turnInRate.Format = "{0:N2}";
            this.turnInRate.Name = "turnInRate";
            this.turnInRate.Size = new SizeU(Unit.Inch(0.8795890212059021D), Unit.Inch(0.1900000274181366D));
            this.turnInRate.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.turnInRate.Style.BorderStyle.Default = BorderType.Dashed;
            this.turnInRate.Style.Font.Name = "Microsoft Sans Serif";
            this.turnInRate.Style.Font.Size = Unit.Point(6D);
            this.turnInRate.Style.TextAlign = HorizontalAlign.Center;
            this.turnInRate.Style.VerticalAlign = VerticalAlign.Middle;
            this.turnInRate.StyleName = "";
            // 
            // transactionQuantity
            // 
            this.transactionQuantity.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckOutsideTraffic(Fields.TransactionCount)"));
            this.transactionQuantity.Name = "transactionQuantity";
            this.transactionQuantity.Size = new SizeU(Unit.Inch(1.319382905960083D), Unit.Inch(0.1900000274181366D));
            this.transactionQuantity.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.transactionQuantity.Style.BorderStyle.Default = BorderType.Dashed;
            this.transactionQuantity.Style.Font.Name = "Microsoft Sans Serif";
            this.transactionQuantity.Style.Font.Size = Unit.Point(6D);
            this.transactionQuantity.Style.TextAlign = HorizontalAlign.Center;
            this.transactionQuantity.Style.VerticalAlign = VerticalAlign.Middle;
            this.transactionQuantity.StyleName = "";
            // 
            // salesConversion
            // 
            this.salesConversion.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckValueIn(Fields.SalesConversion)"));
            this.salesConversion.Format = "{0:N2}";
            this.salesConversion.Name = "salesConversion";
            this.salesConversion.Size = new SizeU(Unit.Inch(1.3193843364715576D), Unit.Inch(0.1900000274181366D));
            this.salesConversion.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            this.salesConversion.Style.BorderStyle.Default = BorderType.Dashed;
            this.salesConversion.Style.Font.Name = "Microsoft Sans Serif";
            this.salesConversion.Style.Font.Size = Unit.Point(6D);
            this.salesConversion.Style.TextAlign = HorizontalAlign.Center;
            this.salesConversion.Style.VerticalAlign = VerticalAlign.Middle;
            this.salesConversion.StyleName = "";
            // 
            // errorBox
            // 
            this.errorBox.CanGrow = false;
            this.errorBox.Location = new PointU(Unit.Inch(9.934107758624577E-09D), Unit.Inch(0.4399999976158142D));
            this.errorBox.Multiline = false;
            this.errorBox.Name = "errorBox";
            this.errorBox.Size = new SizeU(Unit.Inch(0.9289619326591492D), Unit.Inch(0.3199999928474426D));
            this.errorBox.Style.Color = System.Drawing.Color.Transparent;
            this.errorBox.Style.Font.Name = "Microsoft Sans Serif";
            this.errorBox.Style.Font.Size = Unit.Point(9D);
            this.errorBox.Style.TextAlign = HorizontalAlign.Center;
            this.errorBox.Style.VerticalAlign = VerticalAlign.Middle;
            this.errorBox.Style.Visible = true;
            // 
            // note
            // 
            this.note.Location = new PointU(Unit.Inch(0.0833333358168602D), Unit.Inch(4.960629940032959D));
            this.note.Name = "note";
            this.note.Size = new SizeU(Unit.Inch(6.331063747406006D), Unit.Inch(0.20000000298023224D));
            this.note.Style.Color = System.Drawing.Color.Red;
            this.note.Style.Font.Name = "Microsoft Sans Serif";
            this.note.Style.Font.Size = Unit.Point(8D);
            this.note.Style.VerticalAlign = VerticalAlign.Middle;
            this.note.Value = "";
            // 
            // errorMessage
            // 
            this.errorMessage.Location = new PointU(Unit.Inch(0.024396896362304688D), Unit.Inch(0.44007864594459534D));
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.Size = new SizeU(Unit.Inch(6.389999866485596D), Unit.Inch(0.3199999928474426D));
            this.errorMessage.Style.Color = System.Drawing.Color.Brown;
            this.errorMessage.Style.Font.Name = "Microsoft Sans Serif";
            this.errorMessage.Style.Font.Size = Unit.Point(9D);
            this.errorMessage.Style.TextAlign = HorizontalAlign.Center;
            this.errorMessage.Style.VerticalAlign = VerticalAlign.Middle;
            this.errorMessage.Style.Visible = true;
            // 
            // valueErrorBox
            // 
            this.valueErrorBox.CanGrow = false;
            this.valueErrorBox.Location = new PointU(Unit.Inch(0.9290406703948975D), Unit.Inch(0.4399999976158142D));
            this.valueErrorBox.Multiline = false;
            this.valueErrorBox.Name = "valueErrorBox";
            this.valueErrorBox.Size = new SizeU(Unit.Inch(0.9289619326591492D), Unit.Inch(0.3199999928474426D));
            this.valueErrorBox.Style.Color = System.Drawing.Color.Transparent;
            this.valueErrorBox.Style.Font.Name = "Microsoft Sans Serif";
            this.valueErrorBox.Style.Font.Size = Unit.Point(9D);
            this.valueErrorBox.Style.TextAlign = HorizontalAlign.Center;
            this.valueErrorBox.Style.VerticalAlign = VerticalAlign.Middle;
            this.valueErrorBox.Style.Visible = true;
            // 
            // htmlTextBoxFooterWatermark
            // 
            this.htmlTextBoxFooterWatermark.Location = new PointU(Unit.Inch(0.1000000610947609D), Unit.Inch(0.5316569209098816D));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new SizeU(Unit.Inch(3.8702423572540283D), Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxFooterWatermark.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBoxFooterWatermark.Style.TextAlign = HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            this.htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px; font-family: consolas\">Generated by Fensatix Analytics Manager V8</span></span>";
            // 
            // htmlTextBoxPageNumber
            // 
            this.htmlTextBoxPageNumber.Location = new PointU(Unit.Inch(5.5145440101623535D), Unit.Inch(0.5316569209098816D));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new SizeU(Unit.Inch(0.899852454662323D), Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxPageNumber.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBoxPageNumber.Style.TextAlign = HorizontalAlign.Right;
            this.htmlTextBoxPageNumber.Style.VerticalAlign = VerticalAlign.Middle;
            this.htmlTextBoxPageNumber.Style.Visible = true;
            this.htmlTextBoxPageNumber.Value = "{PageNumber}/{PageCount}";
            // 
            // htmlTextBoxReportCode
            // 
            this.htmlTextBoxReportCode.Location = new PointU(Unit.Inch(5.51454496383667D), Unit.Inch(0.3149604797363281D));
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.htmlTextBoxReportCode.Size = new SizeU(Unit.Inch(0.899852454662323D), Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxReportCode.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBoxReportCode.Style.TextAlign = HorizontalAlign.Right;
            this.htmlTextBoxReportCode.Style.VerticalAlign = VerticalAlign.Middle;
            this.htmlTextBoxReportCode.Style.Visible = true;
            this.htmlTextBoxReportCode.Value = "RE-SDR01";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Unit.Cm(2.200000524520874D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.htmlTextBoxPageNumber,
            this.htmlTextBoxReportCode,
            this.htmlTextBoxFooterWatermark});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // SiteDaily
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1});
            this.Name = "Report2";
            this.PageSettings.Margins = new MarginsU(Unit.Mm(20D), Unit.Mm(20D), Unit.Mm(24D), Unit.Mm(15D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "Date";
            reportParameter2.Name = "CompanyCode";
            reportParameter3.Name = "CompanyName";
            reportParameter4.Name = "BranchID";
            reportParameter5.Name = "Language";
            reportParameter6.Name = "Stores";
            reportParameter7.Name = "dateFormat";
            reportParameter8.Name = "userRole";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            this.ReportParameters.Add(reportParameter8);
            this.Style.Font.Name = "Calibri Light";
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Unit.Point(2D);
            styleRule1.Style.Padding.Right = Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Unit.Inch(6.519999980926514D);
            this.NeedDataSource += new System.EventHandler(this.SiteDaily_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox dayDate;
        private Telerik.Reporting.Table overviewTable;
        private Telerik.Reporting.TextBox textBox82;
        private Telerik.Reporting.TextBox textBox84;
        private Telerik.Reporting.TextBox textBox87;
        private Telerik.Reporting.TextBox textBox95;
        private Telerik.Reporting.TextBox textBox102;
        private Telerik.Reporting.TextBox textBox108;
        private Telerik.Reporting.TextBox textBox117;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox ValueInTotal;
        private Telerik.Reporting.TextBox TurnInRateTotal;
        private Telerik.Reporting.TextBox VisitDurationTotal;
        private Telerik.Reporting.TextBox ReturningRateTotal;
        private Telerik.Reporting.TextBox ValueInDiff;
        private Telerik.Reporting.TextBox TurnInRateDiff;
        private Telerik.Reporting.TextBox VisitDurationDiff;
        private Telerik.Reporting.TextBox ReturningRateDiff;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox19;
        private Telerik.Reporting.TextBox TotalVisitorOverview;
        private Telerik.Reporting.TextBox textBox81;
        private Telerik.Reporting.TextBox TurnInRateOverView;
        private Telerik.Reporting.TextBox textBox83;
        private Telerik.Reporting.TextBox VisitDurationOverview;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox ReturningRateOverview;
        private Telerik.Reporting.Graph graphTurnInRateOverview;
        private Telerik.Reporting.Graph graphVisitDurationOverview;
        private Telerik.Reporting.Graph graphReturningRateOverview;
        private Telerik.Reporting.Graph graphVisitorCountOverview;
        private Telerik.Reporting.TextBox note;
        private Telerik.Reporting.PictureBox pictureBox1;
        private Telerik.Reporting.PictureBox pictureBox2;
        private Telerik.Reporting.PictureBox pictureBox3;
        private Telerik.Reporting.PictureBox pictureBox4;
        private Telerik.Reporting.TextBox visitorCountsSection;
        private Telerik.Reporting.Shape sectionLine;
        private Telerik.Reporting.Graph graph1;
        private Telerik.Reporting.Table storeTable;
        private Telerik.Reporting.TextBox store;
        private Telerik.Reporting.TextBox visitorCount;
        private Telerik.Reporting.TextBox outsideTraffic;
        private Telerik.Reporting.TextBox turnInRate;
        private Telerik.Reporting.TextBox transactionQuantity;
        private Telerik.Reporting.TextBox salesConversion;
        private Telerik.Reporting.TextBox storeHeader;
        private Telerik.Reporting.TextBox visitorCountHeader;
        private Telerik.Reporting.TextBox outsideTrafficHeader;
        private Telerik.Reporting.TextBox turnInRateHeader;
        private Telerik.Reporting.TextBox transactionQuantityHeader;
        private Telerik.Reporting.TextBox salesConversionHeader;
        private Telerik.Reporting.TextBox errorBox;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        private Telerik.Reporting.TextBox errorMessage;
        private Telerik.Reporting.TextBox valueErrorBox;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
    }
}
