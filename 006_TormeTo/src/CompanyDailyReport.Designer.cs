namespace TormeTo
{
    public partial class CompanyDailyReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup40 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup39 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group36 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group38 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group43 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group41 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group42 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.FormattingRule formattingRule10 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule13 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule23 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule40 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule44 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule47 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule50 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule51 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule52 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule54 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule56 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule60 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule62 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule65 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule66 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule67 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.NavigateToReportAction navigateToReportAction1 = new Telerik.Reporting.NavigateToReportAction();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter8 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter9 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.sitesHeader = new Telerik.Reporting.TextBox();
            this.valueInHeader = new Telerik.Reporting.TextBox();
            this.outsideTrafficHeader = new Telerik.Reporting.TextBox();
            this.turnInRateHeader = new Telerik.Reporting.TextBox();
            this.visitDurationHeader = new Telerik.Reporting.TextBox();
            this.returningRateHeader = new Telerik.Reporting.TextBox();
            this.transactionQuantityHeader = new Telerik.Reporting.TextBox();
            this.salesConversionHeader = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.overviewPanel = new Telerik.Reporting.Panel();
            this.overviewTable = new Telerik.Reporting.Table();
            this.textBox43 = new Telerik.Reporting.TextBox();
            this.textBox44 = new Telerik.Reporting.TextBox();
            this.ValueInDiff = new Telerik.Reporting.TextBox();
            this.textBox47 = new Telerik.Reporting.TextBox();
            this.textBox48 = new Telerik.Reporting.TextBox();
            this.textBox56 = new Telerik.Reporting.TextBox();
            this.textBox59 = new Telerik.Reporting.TextBox();
            this.textBox65 = new Telerik.Reporting.TextBox();
            this.textBox70 = new Telerik.Reporting.TextBox();
            this.ValueInTotal = new Telerik.Reporting.TextBox();
            this.textBox74 = new Telerik.Reporting.TextBox();
            this.TurnInRateTrendIcon = new Telerik.Reporting.PictureBox();
            this.TurnInRateDiff = new Telerik.Reporting.TextBox();
            this.TurnInRateTotal = new Telerik.Reporting.TextBox();
            this.visitDurationDiff = new Telerik.Reporting.TextBox();
            this.visitDurationTotal = new Telerik.Reporting.TextBox();
            this.visitDurationTrendIcon = new Telerik.Reporting.PictureBox();
            this.ValueInTrendIcon = new Telerik.Reporting.PictureBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.returningRateDiff = new Telerik.Reporting.TextBox();
            this.returningRateTotal = new Telerik.Reporting.TextBox();
            this.returningRateTrendIcon = new Telerik.Reporting.PictureBox();
            this.graphValueInOverview = new Telerik.Reporting.Graph();
            this.graphTurnInRateOverview = new Telerik.Reporting.Graph();
            this.graphVisitDurationOverview = new Telerik.Reporting.Graph();
            this.graphReturningRateOverview = new Telerik.Reporting.Graph();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.ValueInOverview = new Telerik.Reporting.TextBox();
            this.turnInRateOverview = new Telerik.Reporting.TextBox();
            this.visitDurationOverview = new Telerik.Reporting.TextBox();
            this.returningRateOverview = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.textBox39 = new Telerik.Reporting.TextBox();
            this.salesConversionTrendIcon = new Telerik.Reporting.PictureBox();
            this.salesConversionOverview = new Telerik.Reporting.TextBox();
            this.salesConversionTotal = new Telerik.Reporting.TextBox();
            this.salesConversionDiff = new Telerik.Reporting.TextBox();
            this.graphSalesConversionOverview = new Telerik.Reporting.Graph();
            this.textBox26 = new Telerik.Reporting.TextBox();
            this.graph1 = new Telerik.Reporting.Graph();
            this.visitorCountsSectionPanel = new Telerik.Reporting.Panel();
            this.sectionLine = new Telerik.Reporting.Shape();
            this.visitorCountsSection = new Telerik.Reporting.TextBox();
            this.graphVisitorCountsSection = new Telerik.Reporting.Graph();
            this.storeTable = new Telerik.Reporting.Table();
            this.store = new Telerik.Reporting.TextBox();
            this.valueIn = new Telerik.Reporting.TextBox();
            this.outsideTraffic = new Telerik.Reporting.TextBox();
            this.turnInRate = new Telerik.Reporting.TextBox();
            this.transactionQuantity = new Telerik.Reporting.TextBox();
            this.salesConversion = new Telerik.Reporting.TextBox();
            this.visitDuration = new Telerik.Reporting.TextBox();
            this.returningRate = new Telerik.Reporting.TextBox();
            this.notePanel = new Telerik.Reporting.Panel();
            this.note = new Telerik.Reporting.TextBox();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.valueErrorBox = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // sitesHeader
            // 
            this.sitesHeader.Name = "sitesHeader";
            this.sitesHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2200000286102295), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925));
            this.sitesHeader.Style.BorderColor.Bottom = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.sitesHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.sitesHeader.Style.BorderColor.Left = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.sitesHeader.Style.BorderColor.Right = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.sitesHeader.Style.BorderColor.Top = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.sitesHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.sitesHeader.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.sitesHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.sitesHeader.Style.Font.Bold = false;
            this.sitesHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.sitesHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.sitesHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.sitesHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.sitesHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // valueInHeader
            // 
            this.valueInHeader.Name = "valueInHeader";
            this.valueInHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925));
            this.valueInHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.valueInHeader.Style.BorderColor.Left = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.valueInHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.valueInHeader.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.valueInHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.valueInHeader.Style.Font.Bold = false;
            this.valueInHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.valueInHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.valueInHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.valueInHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.valueInHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // outsideTrafficHeader
            // 
            this.outsideTrafficHeader.Name = "outsideTrafficHeader";
            this.outsideTrafficHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925));
            this.outsideTrafficHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.outsideTrafficHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.outsideTrafficHeader.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.outsideTrafficHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.outsideTrafficHeader.Style.Font.Bold = false;
            this.outsideTrafficHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.outsideTrafficHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.outsideTrafficHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.outsideTrafficHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.outsideTrafficHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.outsideTrafficHeader.StyleName = "";
            // 
            // turnInRateHeader
            // 
            this.turnInRateHeader.Name = "turnInRateHeader";
            this.turnInRateHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925));
            this.turnInRateHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.turnInRateHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.turnInRateHeader.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.turnInRateHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.turnInRateHeader.Style.Font.Bold = false;
            this.turnInRateHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.turnInRateHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.turnInRateHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.turnInRateHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.turnInRateHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.turnInRateHeader.StyleName = "";
            // 
            // visitDurationHeader
            // 
            this.visitDurationHeader.Name = "visitDurationHeader";
            this.visitDurationHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925));
            this.visitDurationHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.visitDurationHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.visitDurationHeader.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.visitDurationHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.visitDurationHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.visitDurationHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.visitDurationHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.visitDurationHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.visitDurationHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitDurationHeader.StyleName = "";
            // 
            // returningRateHeader
            // 
            this.returningRateHeader.Name = "returningRateHeader";
            this.returningRateHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925));
            this.returningRateHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.returningRateHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.returningRateHeader.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.returningRateHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.returningRateHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.returningRateHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.returningRateHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.returningRateHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.returningRateHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningRateHeader.StyleName = "";
            // 
            // transactionQuantityHeader
            // 
            this.transactionQuantityHeader.Name = "transactionQuantityHeader";
            this.transactionQuantityHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925));
            this.transactionQuantityHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.transactionQuantityHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.transactionQuantityHeader.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.transactionQuantityHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.transactionQuantityHeader.Style.Font.Bold = false;
            this.transactionQuantityHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.transactionQuantityHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.transactionQuantityHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.transactionQuantityHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.transactionQuantityHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.transactionQuantityHeader.StyleName = "";
            // 
            // salesConversionHeader
            // 
            this.salesConversionHeader.Name = "salesConversionHeader";
            this.salesConversionHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7500000596046448D), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925));
            this.salesConversionHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.salesConversionHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.salesConversionHeader.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.salesConversionHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.salesConversionHeader.Style.Font.Bold = false;
            this.salesConversionHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.salesConversionHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.salesConversionHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.salesConversionHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.salesConversionHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.salesConversionHeader.StyleName = "";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(18.000001907348633D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.dayDate,
            this.overviewPanel,
            this.visitorCountsSectionPanel,
            this.notePanel,
            this.errorMessage,
            this.errorBox,
            this.valueErrorBox});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Calibri Light";
            // 
            // reportTitle
            // 
            this.reportTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(3.9365557313431054E-05D));
            this.reportTitle.Name = "reportTitle";
            this.reportTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730040073394775D), Telerik.Reporting.Drawing.Unit.Inch(0.32499998807907104D));
            this.reportTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.reportTitle.Style.Font.Name = "Microsoft Sans Serif";
            this.reportTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.reportTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.reportTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.reportTitle.Value = "";
            // 
            // dayDate
            // 
            this.dayDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.2380315512418747D));
            this.dayDate.Name = "dayDate";
            this.dayDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730040073394775D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.dayDate.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.dayDate.Style.Font.Name = "Microsoft Sans Serif";
            this.dayDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.dayDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.dayDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.dayDate.Value = "";
            // 
            // overviewPanel
            // 
            this.overviewPanel.CanShrink = true;
            this.overviewPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.overviewTable});
            this.overviewPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010097090125782415D), Telerik.Reporting.Drawing.Unit.Cm(1.9258000850677491D));
            this.overviewPanel.Name = "overviewPanel";
            this.overviewPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.099899291992188D), Telerik.Reporting.Drawing.Unit.Cm(5.9739999771118164D));
            // 
            // overviewTable
            // 
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.3266872465610504D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.1912323236465454D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9200760126113892D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.21656791865825653D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.32473281025886536D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.19483846426010132D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9200760126113892D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.21656791865825653D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.32473281025886536D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.19483846426010132D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9200760126113892D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.21648843586444855D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.32473281025886536D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.19483846426010132D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9200760126113892D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.18999998271465302D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25000014901161194D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.22999997437000275D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D)));
            this.overviewTable.Body.SetCellContent(1, 3, this.textBox43);
            this.overviewTable.Body.SetCellContent(1, 7, this.textBox44);
            this.overviewTable.Body.SetCellContent(2, 2, this.ValueInDiff);
            this.overviewTable.Body.SetCellContent(2, 3, this.textBox47);
            this.overviewTable.Body.SetCellContent(2, 4, this.textBox48);
            this.overviewTable.Body.SetCellContent(2, 7, this.textBox56);
            this.overviewTable.Body.SetCellContent(2, 8, this.textBox59);
            this.overviewTable.Body.SetCellContent(3, 3, this.textBox65);
            this.overviewTable.Body.SetCellContent(3, 7, this.textBox70);
            this.overviewTable.Body.SetCellContent(1, 0, this.ValueInTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 0, this.textBox74);
            this.overviewTable.Body.SetCellContent(2, 5, this.TurnInRateTrendIcon);
            this.overviewTable.Body.SetCellContent(2, 6, this.TurnInRateDiff);
            this.overviewTable.Body.SetCellContent(1, 4, this.TurnInRateTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 10, this.visitDurationDiff);
            this.overviewTable.Body.SetCellContent(1, 8, this.visitDurationTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 9, this.visitDurationTrendIcon);
            this.overviewTable.Body.SetCellContent(2, 1, this.ValueInTrendIcon);
            this.overviewTable.Body.SetCellContent(1, 11, this.textBox2);
            this.overviewTable.Body.SetCellContent(2, 11, this.textBox3);
            this.overviewTable.Body.SetCellContent(3, 11, this.textBox4);
            this.overviewTable.Body.SetCellContent(2, 12, this.textBox7);
            this.overviewTable.Body.SetCellContent(2, 14, this.returningRateDiff);
            this.overviewTable.Body.SetCellContent(1, 12, this.returningRateTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 13, this.returningRateTrendIcon);
            this.overviewTable.Body.SetCellContent(3, 0, this.graphValueInOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 4, this.graphTurnInRateOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 8, this.graphVisitDurationOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 12, this.graphReturningRateOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 3, this.textBox13);
            this.overviewTable.Body.SetCellContent(0, 7, this.textBox17);
            this.overviewTable.Body.SetCellContent(0, 11, this.textBox21);
            this.overviewTable.Body.SetCellContent(0, 0, this.ValueInOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 4, this.turnInRateOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 8, this.visitDurationOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 12, this.returningRateOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(4, 0, this.textBox1, 1, 15);
            this.overviewTable.Body.SetCellContent(7, 0, this.textBox39);
            this.overviewTable.Body.SetCellContent(7, 1, this.salesConversionTrendIcon);
            this.overviewTable.Body.SetCellContent(5, 0, this.salesConversionOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(6, 0, this.salesConversionTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(7, 2, this.salesConversionDiff);
            this.overviewTable.Body.SetCellContent(8, 0, this.graphSalesConversionOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(5, 3, this.textBox26, 4, 12);
            tableGroup40.Name = "group40";
            tableGroup39.Name = "group39";
            tableGroup7.Name = "group7";
            group36.Name = "group36";
            group28.Name = "group28";
            group26.Name = "group26";
            tableGroup2.Name = "tableGroup2";
            group38.Name = "group38";
            group43.Name = "group43";
            group41.Name = "group41";
            group42.Name = "group42";
            group9.Name = "group9";
            group11.Name = "group11";
            group16.Name = "group16";
            group14.Name = "group14";
            this.overviewTable.ColumnGroups.Add(tableGroup40);
            this.overviewTable.ColumnGroups.Add(tableGroup39);
            this.overviewTable.ColumnGroups.Add(tableGroup7);
            this.overviewTable.ColumnGroups.Add(group36);
            this.overviewTable.ColumnGroups.Add(group28);
            this.overviewTable.ColumnGroups.Add(group26);
            this.overviewTable.ColumnGroups.Add(tableGroup2);
            this.overviewTable.ColumnGroups.Add(group38);
            this.overviewTable.ColumnGroups.Add(group43);
            this.overviewTable.ColumnGroups.Add(group41);
            this.overviewTable.ColumnGroups.Add(group42);
            this.overviewTable.ColumnGroups.Add(group9);
            this.overviewTable.ColumnGroups.Add(group11);
            this.overviewTable.ColumnGroups.Add(group16);
            this.overviewTable.ColumnGroups.Add(group14);
            this.overviewTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.ValueInOverview,
            this.textBox13,
            this.turnInRateOverview,
            this.textBox17,
            this.visitDurationOverview,
            this.textBox21,
            this.returningRateOverview,
            this.ValueInTotal,
            this.textBox43,
            this.TurnInRateTotal,
            this.textBox44,
            this.visitDurationTotal,
            this.textBox2,
            this.returningRateTotal,
            this.textBox74,
            this.ValueInTrendIcon,
            this.ValueInDiff,
            this.textBox47,
            this.textBox48,
            this.TurnInRateTrendIcon,
            this.TurnInRateDiff,
            this.textBox56,
            this.textBox59,
            this.visitDurationTrendIcon,
            this.visitDurationDiff,
            this.textBox3,
            this.textBox7,
            this.returningRateTrendIcon,
            this.returningRateDiff,
            this.graphValueInOverview,
            this.textBox65,
            this.graphTurnInRateOverview,
            this.textBox70,
            this.graphVisitDurationOverview,
            this.textBox4,
            this.graphReturningRateOverview,
            this.textBox1,
            this.salesConversionOverview,
            this.textBox26,
            this.salesConversionTotal,
            this.textBox39,
            this.salesConversionTrendIcon,
            this.salesConversionDiff,
            this.graphSalesConversionOverview,
            this.graph1});
            this.overviewTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.19681066274642944D), Telerik.Reporting.Drawing.Unit.Inch(0.22606302797794342D));
            this.overviewTable.Name = "overviewTable";
            tableGroup5.Name = "group13";
            tableGroup6.Name = "group6";
            tableGroup8.Name = "group12";
            tableGroup9.Name = "group35";
            tableGroup10.Name = "group";
            tableGroup11.Name = "group1";
            tableGroup12.Name = "group2";
            tableGroup13.Name = "group3";
            tableGroup14.Name = "group4";
            detailTableGroup.ChildGroups.Add(tableGroup5);
            detailTableGroup.ChildGroups.Add(tableGroup6);
            detailTableGroup.ChildGroups.Add(tableGroup8);
            detailTableGroup.ChildGroups.Add(tableGroup9);
            detailTableGroup.ChildGroups.Add(tableGroup10);
            detailTableGroup.ChildGroups.Add(tableGroup11);
            detailTableGroup.ChildGroups.Add(tableGroup12);
            detailTableGroup.ChildGroups.Add(tableGroup13);
            detailTableGroup.ChildGroups.Add(tableGroup14);
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.overviewTable.RowGroups.Add(detailTableGroup);
            this.overviewTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.406561851501465D), Telerik.Reporting.Drawing.Unit.Inch(1.8642522096633911D));
            this.overviewTable.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.overviewTable.Style.Font.Name = "Arial Unicode MS";
            this.overviewTable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.overviewTable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox43
            // 
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2165679633617401D), Telerik.Reporting.Drawing.Unit.Inch(0.25000014901161194D));
            this.textBox43.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox43.Style.Font.Bold = true;
            this.textBox43.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox43.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox43.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox43.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox43.StyleName = "";
            // 
            // textBox44
            // 
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2165679633617401D), Telerik.Reporting.Drawing.Unit.Inch(0.25000014901161194D));
            this.textBox44.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox44.Style.Font.Bold = true;
            this.textBox44.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox44.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox44.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox44.StyleName = "";
            // 
            // ValueInDiff
            // 
            this.ValueInDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDoublePercentage(Fields.ValueInDiff)"));
            formattingRule10.Filters.Add(new Telerik.Reporting.Filter("=Fields.ValueInDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule10.Style.Color = System.Drawing.Color.Brown;
            formattingRule13.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule23.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule23.Style.Color = System.Drawing.Color.SeaGreen;
            this.ValueInDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule10,
            formattingRule13,
            formattingRule23});
            this.ValueInDiff.Format = "{0:N2}";
            this.ValueInDiff.Name = "ValueInDiff";
            this.ValueInDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9200760722160339D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.ValueInDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.ValueInDiff.Style.Font.Bold = false;
            this.ValueInDiff.Style.Font.Name = "Microsoft Sans Serif";
            this.ValueInDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.ValueInDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.ValueInDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ValueInDiff.StyleName = "";
            this.ValueInDiff.Value = "";
            // 
            // textBox47
            // 
            this.textBox47.Name = "textBox47";
            this.textBox47.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2165679633617401D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox47.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox47.Style.Font.Bold = true;
            this.textBox47.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox47.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox47.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox47.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox47.StyleName = "";
            // 
            // textBox48
            // 
            this.textBox48.Name = "textBox48";
            this.textBox48.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.32473281025886536D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox48.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox48.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox48.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox48.Style.Font.Bold = true;
            this.textBox48.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox48.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox48.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox48.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox48.StyleName = "";
            // 
            // textBox56
            // 
            this.textBox56.Name = "textBox56";
            this.textBox56.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2165679633617401D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox56.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox56.Style.Font.Bold = true;
            this.textBox56.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox56.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox56.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox56.StyleName = "";
            // 
            // textBox59
            // 
            this.textBox59.Name = "textBox59";
            this.textBox59.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.32473281025886536D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox59.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox59.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox59.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox59.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox59.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox59.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox59.Style.Font.Bold = true;
            this.textBox59.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox59.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox59.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox59.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox59.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox59.StyleName = "";
            // 
            // textBox65
            // 
            this.textBox65.Name = "textBox65";
            this.textBox65.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2165679633617401D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            this.textBox65.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox65.Style.Font.Bold = true;
            this.textBox65.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox65.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox65.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox65.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox65.StyleName = "";
            // 
            // textBox70
            // 
            this.textBox70.Name = "textBox70";
            this.textBox70.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2165679633617401D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            this.textBox70.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox70.Style.Font.Bold = true;
            this.textBox70.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox70.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox70.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox70.StyleName = "";
            // 
            // ValueInTotal
            // 
            this.ValueInTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatPlainInteger(Fields.ValueIn)"));
            this.ValueInTotal.Format = "{0:N0}";
            this.ValueInTotal.Name = "ValueInTotal";
            this.ValueInTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4379956722259521D), Telerik.Reporting.Drawing.Unit.Inch(0.25000014901161194D));
            this.ValueInTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.ValueInTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.ValueInTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.ValueInTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.ValueInTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ValueInTotal.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.ValueInTotal.Style.Font.Bold = true;
            this.ValueInTotal.Style.Font.Name = "Microsoft Sans Serif";
            this.ValueInTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.ValueInTotal.Style.LineColor = System.Drawing.Color.Transparent;
            this.ValueInTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ValueInTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox74
            // 
            this.textBox74.Name = "textBox74";
            this.textBox74.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3266872465610504D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox74.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox74.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox74.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox74.Style.Font.Bold = true;
            this.textBox74.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox74.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox74.Style.LineColor = System.Drawing.Color.Transparent;
            this.textBox74.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox74.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox74.StyleName = "";
            // 
            // TurnInRateTrendIcon
            // 
            this.TurnInRateTrendIcon.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.TurnInRateDiff)"));
            this.TurnInRateTrendIcon.MimeType = "";
            this.TurnInRateTrendIcon.Name = "TurnInRateTrendIcon";
            this.TurnInRateTrendIcon.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19483841955661774D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.TurnInRateTrendIcon.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.TurnInRateTrendIcon.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.TurnInRateTrendIcon.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.TurnInRateTrendIcon.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.TurnInRateTrendIcon.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.TurnInRateTrendIcon.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.TurnInRateTrendIcon.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.TurnInRateTrendIcon.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TurnInRateTrendIcon.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.TurnInRateTrendIcon.Style.Font.Bold = true;
            this.TurnInRateTrendIcon.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.TurnInRateTrendIcon.Style.LineColor = System.Drawing.Color.DarkGray;
            this.TurnInRateTrendIcon.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.TurnInRateTrendIcon.StyleName = "";
            this.TurnInRateTrendIcon.Value = "";
            // 
            // TurnInRateDiff
            // 
            this.TurnInRateDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDoublePercentage(Fields.TurnInRateDiff)"));
            formattingRule40.Filters.Add(new Telerik.Reporting.Filter("= Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule40.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule44.Filters.Add(new Telerik.Reporting.Filter("= Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule44.Style.Color = System.Drawing.Color.Brown;
            formattingRule47.Filters.Add(new Telerik.Reporting.Filter("= Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.TurnInRateDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule40,
            formattingRule44,
            formattingRule47});
            this.TurnInRateDiff.Format = "{0:N2}";
            this.TurnInRateDiff.Name = "TurnInRateDiff";
            this.TurnInRateDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9200760722160339D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.TurnInRateDiff.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.TurnInRateDiff.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.TurnInRateDiff.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.TurnInRateDiff.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.TurnInRateDiff.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.TurnInRateDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.TurnInRateDiff.Style.Font.Bold = false;
            this.TurnInRateDiff.Style.Font.Name = "Microsoft Sans Serif";
            this.TurnInRateDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.TurnInRateDiff.Style.LineColor = System.Drawing.Color.DarkGray;
            this.TurnInRateDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.TurnInRateDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.TurnInRateDiff.Value = "";
            // 
            // TurnInRateTotal
            // 
            this.TurnInRateTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDoublePercentage(Fields.TurnInRate)"));
            this.TurnInRateTotal.Name = "TurnInRateTotal";
            this.TurnInRateTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4396473169326782D), Telerik.Reporting.Drawing.Unit.Inch(0.25000014901161194D));
            this.TurnInRateTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.TurnInRateTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.TurnInRateTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.TurnInRateTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.TurnInRateTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TurnInRateTotal.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.TurnInRateTotal.Style.Font.Bold = true;
            this.TurnInRateTotal.Style.Font.Name = "Microsoft Sans Serif";
            this.TurnInRateTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.TurnInRateTotal.Style.LineColor = System.Drawing.Color.DarkGray;
            this.TurnInRateTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.TurnInRateTotal.StyleName = "";
            // 
            // visitDurationDiff
            // 
            this.visitDurationDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDoublePercentage(Fields.VisitDurationDiff)"));
            formattingRule50.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule50.Style.Color = System.Drawing.Color.Brown;
            formattingRule51.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule51.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule52.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.visitDurationDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule50,
            formattingRule51,
            formattingRule52});
            this.visitDurationDiff.Format = "{0:N2}";
            this.visitDurationDiff.Name = "visitDurationDiff";
            this.visitDurationDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9200760722160339D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.visitDurationDiff.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.visitDurationDiff.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.visitDurationDiff.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.visitDurationDiff.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.visitDurationDiff.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.visitDurationDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.visitDurationDiff.Style.Font.Bold = false;
            this.visitDurationDiff.Style.Font.Name = "Microsoft Sans Serif";
            this.visitDurationDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.visitDurationDiff.Style.LineColor = System.Drawing.Color.DarkGray;
            this.visitDurationDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.visitDurationDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitDurationDiff.StyleName = "";
            this.visitDurationDiff.Value = "";
            // 
            // visitDurationTotal
            // 
            this.visitDurationTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatMinutes(Fields.VisitDuration)"));
            this.visitDurationTotal.Format = "{0:N0}";
            this.visitDurationTotal.Name = "visitDurationTotal";
            this.visitDurationTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4396473169326782D), Telerik.Reporting.Drawing.Unit.Inch(0.25000014901161194D));
            this.visitDurationTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.visitDurationTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.visitDurationTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.visitDurationTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.visitDurationTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.visitDurationTotal.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.visitDurationTotal.Style.Font.Bold = true;
            this.visitDurationTotal.Style.Font.Name = "Microsoft Sans Serif";
            this.visitDurationTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.visitDurationTotal.Style.LineColor = System.Drawing.Color.DarkGray;
            this.visitDurationTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.visitDurationTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitDurationTotal.StyleName = "";
            // 
            // visitDurationTrendIcon
            // 
            this.visitDurationTrendIcon.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.VisitDurationDiff)"));
            this.visitDurationTrendIcon.MimeType = "";
            this.visitDurationTrendIcon.Name = "visitDurationTrendIcon";
            this.visitDurationTrendIcon.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19483841955661774D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.visitDurationTrendIcon.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.visitDurationTrendIcon.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.visitDurationTrendIcon.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.visitDurationTrendIcon.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.visitDurationTrendIcon.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.visitDurationTrendIcon.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.visitDurationTrendIcon.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.visitDurationTrendIcon.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.visitDurationTrendIcon.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.visitDurationTrendIcon.Style.Font.Bold = true;
            this.visitDurationTrendIcon.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.visitDurationTrendIcon.Style.LineColor = System.Drawing.Color.DarkGray;
            this.visitDurationTrendIcon.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitDurationTrendIcon.StyleName = "";
            this.visitDurationTrendIcon.Value = "";
            // 
            // ValueInTrendIcon
            // 
            this.ValueInTrendIcon.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ValueInDiff)"));
            this.ValueInTrendIcon.MimeType = "";
            this.ValueInTrendIcon.Name = "ValueInTrendIcon";
            this.ValueInTrendIcon.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.1912323236465454D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.ValueInTrendIcon.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.ValueInTrendIcon.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.ValueInTrendIcon.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.ValueInTrendIcon.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.ValueInTrendIcon.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.ValueInTrendIcon.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.ValueInTrendIcon.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.ValueInTrendIcon.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ValueInTrendIcon.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.ValueInTrendIcon.Style.Font.Bold = true;
            this.ValueInTrendIcon.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.ValueInTrendIcon.Style.LineColor = System.Drawing.Color.DarkGray;
            this.ValueInTrendIcon.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ValueInTrendIcon.StyleName = "";
            this.ValueInTrendIcon.Value = "";
            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.21648839116096497D), Telerik.Reporting.Drawing.Unit.Inch(0.25000014901161194D));
            this.textBox2.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox2.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox2.Style.Font.Bold = true;
            this.textBox2.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox2.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.StyleName = "";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.21648839116096497D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox3.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox3.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox3.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox3.Style.Font.Bold = true;
            this.textBox3.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox3.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.StyleName = "";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.21648839116096497D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            this.textBox4.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox4.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox4.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox4.Style.Font.Bold = true;
            this.textBox4.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox4.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.StyleName = "";
            // 
            // textBox7
            // 
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.32473281025886536D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox7.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox7.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox7.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox7.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox7.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox7.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox7.StyleName = "";
            // 
            // returningRateDiff
            // 
            this.returningRateDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDoublePercentage(Fields.ReturningRateDiff)"));
            formattingRule54.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule54.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule56.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule60.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule60.Style.Color = System.Drawing.Color.Brown;
            this.returningRateDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule54,
            formattingRule56,
            formattingRule60});
            this.returningRateDiff.Culture = new System.Globalization.CultureInfo("");
            this.returningRateDiff.Format = "{0:N2}";
            this.returningRateDiff.Name = "returningRateDiff";
            this.returningRateDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9200760722160339D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.returningRateDiff.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.returningRateDiff.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.returningRateDiff.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.returningRateDiff.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.returningRateDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.returningRateDiff.Style.Font.Bold = false;
            this.returningRateDiff.Style.Font.Name = "Microsoft Sans Serif";
            this.returningRateDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.returningRateDiff.Style.LineColor = System.Drawing.Color.DarkGray;
            this.returningRateDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.returningRateDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningRateDiff.StyleName = "";
            // 
            // returningRateTotal
            // 
            this.returningRateTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDoublePercentage(Fields.ReturningRate)"));
            this.returningRateTotal.Name = "returningRateTotal";
            this.returningRateTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4396473169326782D), Telerik.Reporting.Drawing.Unit.Inch(0.25000014901161194D));
            this.returningRateTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.returningRateTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.returningRateTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.returningRateTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.returningRateTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.returningRateTotal.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.returningRateTotal.Style.Font.Bold = true;
            this.returningRateTotal.Style.Font.Name = "Microsoft Sans Serif";
            this.returningRateTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.returningRateTotal.Style.LineColor = System.Drawing.Color.DarkGray;
            this.returningRateTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.returningRateTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningRateTotal.StyleName = "";
            // 
            // returningRateTrendIcon
            // 
            this.returningRateTrendIcon.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ReturningRateDiff)"));
            this.returningRateTrendIcon.MimeType = "";
            this.returningRateTrendIcon.Name = "returningRateTrendIcon";
            this.returningRateTrendIcon.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19483843445777893D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.returningRateTrendIcon.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.returningRateTrendIcon.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.returningRateTrendIcon.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.returningRateTrendIcon.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.returningRateTrendIcon.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.returningRateTrendIcon.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.returningRateTrendIcon.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.returningRateTrendIcon.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.returningRateTrendIcon.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.returningRateTrendIcon.Style.Font.Bold = true;
            this.returningRateTrendIcon.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.returningRateTrendIcon.Style.LineColor = System.Drawing.Color.DarkGray;
            this.returningRateTrendIcon.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningRateTrendIcon.StyleName = "";
            this.returningRateTrendIcon.Value = "";
            // 
            // graphValueInOverview
            // 
            this.graphValueInOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphValueInOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphValueInOverview.Name = "graphValueInOverview";
            this.graphValueInOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphValueInOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphValueInOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4379956722259521D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            this.graphValueInOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphValueInOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphValueInOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphValueInOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphValueInOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.graphValueInOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphValueInOverview.Style.Font.Bold = true;
            this.graphValueInOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.graphValueInOverview.Style.LineColor = System.Drawing.Color.Transparent;
            this.graphValueInOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphValueInOverview.StyleName = "";
            // 
            // graphTurnInRateOverview
            // 
            this.graphTurnInRateOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphTurnInRateOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTurnInRateOverview.Name = "graphTurnInRateOverview";
            this.graphTurnInRateOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphTurnInRateOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTurnInRateOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4396473169326782D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            this.graphTurnInRateOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphTurnInRateOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphTurnInRateOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphTurnInRateOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphTurnInRateOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.graphTurnInRateOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphTurnInRateOverview.Style.Font.Bold = true;
            this.graphTurnInRateOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.graphTurnInRateOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.graphTurnInRateOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphTurnInRateOverview.StyleName = "";
            // 
            // graphVisitDurationOverview
            // 
            this.graphVisitDurationOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphVisitDurationOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphVisitDurationOverview.Name = "graphVisitDurationOverview";
            this.graphVisitDurationOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphVisitDurationOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphVisitDurationOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4396473169326782D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            this.graphVisitDurationOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphVisitDurationOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphVisitDurationOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphVisitDurationOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphVisitDurationOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.graphVisitDurationOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphVisitDurationOverview.Style.Font.Bold = true;
            this.graphVisitDurationOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.graphVisitDurationOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.graphVisitDurationOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphVisitDurationOverview.StyleName = "";
            // 
            // graphReturningRateOverview
            // 
            this.graphReturningRateOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphReturningRateOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphReturningRateOverview.Name = "graphReturningRateOverview";
            this.graphReturningRateOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphReturningRateOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphReturningRateOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4396473169326782D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            this.graphReturningRateOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphReturningRateOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphReturningRateOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphReturningRateOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphReturningRateOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.graphReturningRateOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphReturningRateOverview.Style.Font.Bold = true;
            this.graphReturningRateOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.graphReturningRateOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.graphReturningRateOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphReturningRateOverview.StyleName = "";
            // 
            // textBox13
            // 
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2165679633617401D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.textBox13.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox13.Style.Font.Bold = false;
            this.textBox13.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox13.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox13.StyleName = "";
            // 
            // textBox17
            // 
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2165679633617401D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.textBox17.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox17.Style.Font.Bold = false;
            this.textBox17.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox17.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox17.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox17.StyleName = "";
            // 
            // textBox21
            // 
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.21648839116096497D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.textBox21.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox21.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox21.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox21.Style.Font.Bold = false;
            this.textBox21.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox21.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox21.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox21.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox21.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox21.StyleName = "";
            // 
            // ValueInOverview
            // 
            this.ValueInOverview.Name = "ValueInOverview";
            this.ValueInOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4379956722259521D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.ValueInOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.ValueInOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.ValueInOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.ValueInOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.ValueInOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.ValueInOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.ValueInOverview.Style.Font.Bold = false;
            this.ValueInOverview.Style.Font.Name = "Microsoft Sans Serif";
            this.ValueInOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.ValueInOverview.Style.LineColor = System.Drawing.Color.Transparent;
            this.ValueInOverview.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ValueInOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ValueInOverview.StyleName = "";
            this.ValueInOverview.Value = "";
            // 
            // turnInRateOverview
            // 
            this.turnInRateOverview.Name = "turnInRateOverview";
            this.turnInRateOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4396473169326782D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.turnInRateOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.turnInRateOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.turnInRateOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.turnInRateOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.turnInRateOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.turnInRateOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.turnInRateOverview.Style.Font.Bold = false;
            this.turnInRateOverview.Style.Font.Name = "Microsoft Sans Serif";
            this.turnInRateOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.turnInRateOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.turnInRateOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.turnInRateOverview.StyleName = "";
            // 
            // visitDurationOverview
            // 
            this.visitDurationOverview.Name = "visitDurationOverview";
            this.visitDurationOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4396473169326782D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.visitDurationOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.visitDurationOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.visitDurationOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.visitDurationOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.visitDurationOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.visitDurationOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.visitDurationOverview.Style.Font.Bold = false;
            this.visitDurationOverview.Style.Font.Name = "Microsoft Sans Serif";
            this.visitDurationOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.visitDurationOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.visitDurationOverview.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.visitDurationOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitDurationOverview.StyleName = "";
            // 
            // returningRateOverview
            // 
            this.returningRateOverview.Name = "returningRateOverview";
            this.returningRateOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4396473169326782D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.returningRateOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.returningRateOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.returningRateOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.returningRateOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.returningRateOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.returningRateOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.returningRateOverview.Style.Font.Bold = false;
            this.returningRateOverview.Style.Font.Name = "Microsoft Sans Serif";
            this.returningRateOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.returningRateOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.returningRateOverview.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.returningRateOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningRateOverview.StyleName = "";
            // 
            // textBox1
            // 
            this.textBox1.CanShrink = false;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.406561851501465D), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D));
            this.textBox1.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox1.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox1.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox1.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox1.Style.Font.Bold = true;
            this.textBox1.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox1.Style.LineColor = System.Drawing.Color.Transparent;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.StyleName = "";
            // 
            // textBox39
            // 
            this.textBox39.CanShrink = true;
            this.textBox39.Name = "textBox39";
            this.textBox39.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3266872465610504D), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D));
            this.textBox39.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox39.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox39.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox39.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox39.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox39.Style.Font.Bold = true;
            this.textBox39.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox39.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox39.Style.LineColor = System.Drawing.Color.Transparent;
            this.textBox39.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox39.StyleName = "";
            // 
            // salesConversionTrendIcon
            // 
            this.salesConversionTrendIcon.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.SalesConversionDiff)"));
            this.salesConversionTrendIcon.MimeType = "";
            this.salesConversionTrendIcon.Name = "salesConversionTrendIcon";
            this.salesConversionTrendIcon.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.1912323236465454D), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D));
            this.salesConversionTrendIcon.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.salesConversionTrendIcon.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.salesConversionTrendIcon.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.salesConversionTrendIcon.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.salesConversionTrendIcon.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.salesConversionTrendIcon.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.salesConversionTrendIcon.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.salesConversionTrendIcon.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.salesConversionTrendIcon.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.salesConversionTrendIcon.Style.Font.Bold = true;
            this.salesConversionTrendIcon.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.salesConversionTrendIcon.Style.LineColor = System.Drawing.Color.DarkGray;
            this.salesConversionTrendIcon.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.salesConversionTrendIcon.StyleName = "";
            this.salesConversionTrendIcon.Value = "";
            // 
            // salesConversionOverview
            // 
            this.salesConversionOverview.CanShrink = true;
            this.salesConversionOverview.Name = "salesConversionOverview";
            this.salesConversionOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4379956722259521D), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D));
            this.salesConversionOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.salesConversionOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.salesConversionOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.salesConversionOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.salesConversionOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.salesConversionOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.salesConversionOverview.Style.Font.Bold = false;
            this.salesConversionOverview.Style.Font.Name = "Microsoft Sans Serif";
            this.salesConversionOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.salesConversionOverview.Style.LineColor = System.Drawing.Color.Transparent;
            this.salesConversionOverview.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.salesConversionOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.salesConversionOverview.StyleName = "";
            this.salesConversionOverview.Value = "";
            // 
            // salesConversionTotal
            // 
            this.salesConversionTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDoublePercentage(Fields.SalesConversion)"));
            this.salesConversionTotal.CanShrink = true;
            formattingRule62.Filters.Add(new Telerik.Reporting.Filter("=Fields.SalesConversion Is Null", Telerik.Reporting.FilterOperator.Equal, "= True"));
            formattingRule62.Style.Visible = false;
            this.salesConversionTotal.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule62});
            this.salesConversionTotal.Format = "{0:N0}";
            this.salesConversionTotal.Name = "salesConversionTotal";
            this.salesConversionTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4379956722259521D), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D));
            this.salesConversionTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.salesConversionTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.salesConversionTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.salesConversionTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.salesConversionTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.salesConversionTotal.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.salesConversionTotal.Style.Font.Bold = true;
            this.salesConversionTotal.Style.Font.Name = "Microsoft Sans Serif";
            this.salesConversionTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.salesConversionTotal.Style.LineColor = System.Drawing.Color.Transparent;
            this.salesConversionTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.salesConversionTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // salesConversionDiff
            // 
            this.salesConversionDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDoublePercentage(Fields.SalesConversionDiff)"));
            this.salesConversionDiff.CanShrink = true;
            formattingRule65.Filters.Add(new Telerik.Reporting.Filter("=Fields.SalesConversionDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule65.Style.Color = System.Drawing.Color.Brown;
            formattingRule66.Filters.Add(new Telerik.Reporting.Filter("=Fields.SalesConversionDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule67.Filters.Add(new Telerik.Reporting.Filter("=Fields.SalesConversionDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule67.Style.Color = System.Drawing.Color.SeaGreen;
            this.salesConversionDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule65,
            formattingRule66,
            formattingRule67});
            this.salesConversionDiff.Format = "{0:N2}";
            this.salesConversionDiff.Name = "salesConversionDiff";
            this.salesConversionDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9200760722160339D), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D));
            this.salesConversionDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.salesConversionDiff.Style.Font.Bold = false;
            this.salesConversionDiff.Style.Font.Name = "Microsoft Sans Serif";
            this.salesConversionDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.salesConversionDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.salesConversionDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.salesConversionDiff.StyleName = "";
            this.salesConversionDiff.Value = "";
            // 
            // graphSalesConversionOverview
            // 
            this.graphSalesConversionOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphSalesConversionOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphSalesConversionOverview.Name = "graphSalesConversionOverview";
            this.graphSalesConversionOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphSalesConversionOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphSalesConversionOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4379956722259521D), Telerik.Reporting.Drawing.Unit.Cm(0.5000000596046448D));
            this.graphSalesConversionOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphSalesConversionOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphSalesConversionOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphSalesConversionOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphSalesConversionOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.graphSalesConversionOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphSalesConversionOverview.Style.Font.Bold = true;
            this.graphSalesConversionOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.graphSalesConversionOverview.Style.LineColor = System.Drawing.Color.Transparent;
            this.graphSalesConversionOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphSalesConversionOverview.StyleName = "";
            // 
            // textBox26
            // 
            this.textBox26.CanShrink = true;
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.968566417694092D), Telerik.Reporting.Drawing.Unit.Cm(2.000000238418579D));
            this.textBox26.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox26.Style.Font.Bold = true;
            this.textBox26.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox26.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox26.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox26.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox26.StyleName = "";
            // 
            // graph1
            // 
            this.graph1.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graph1.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graph1.Name = "graph1";
            this.graph1.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graph1.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graph1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4005142450332642D), Telerik.Reporting.Drawing.Unit.Inch(0.4400000274181366D));
            this.graph1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graph1.Style.Font.Bold = true;
            this.graph1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Inch(12D);
            this.graph1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graph1.StyleName = "";
            // 
            // visitorCountsSectionPanel
            // 
            this.visitorCountsSectionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.sectionLine,
            this.visitorCountsSection,
            this.graphVisitorCountsSection,
            this.storeTable});
            this.visitorCountsSectionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(8.9000015258789063D));
            this.visitorCountsSectionPanel.Name = "visitorCountsSectionPanel";
            this.visitorCountsSectionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.09990119934082D), Telerik.Reporting.Drawing.Unit.Cm(9.1000003814697266D));
            // 
            // sectionLine
            // 
            this.sectionLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.937863584724255E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.501443088054657D));
            this.sectionLine.Name = "sectionLine";
            this.sectionLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.729921817779541D), Telerik.Reporting.Drawing.Unit.Inch(0.04666680470108986D));
            this.sectionLine.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            // 
            // visitorCountsSection
            // 
            this.visitorCountsSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.13333334028720856D), Telerik.Reporting.Drawing.Unit.Inch(0.1181098073720932D));
            this.visitorCountsSection.Name = "visitorCountsSection";
            this.visitorCountsSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.469999313354492D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            this.visitorCountsSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            this.visitorCountsSection.Style.Font.Name = "Microsoft Sans Serif";
            this.visitorCountsSection.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.visitorCountsSection.Value = "";
            // 
            // graphVisitorCountsSection
            // 
            this.graphVisitorCountsSection.Action = null;
            this.graphVisitorCountsSection.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphVisitorCountsSection.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphVisitorCountsSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.13333334028720856D), Telerik.Reporting.Drawing.Unit.Inch(0.6692905426025391D));
            this.graphVisitorCountsSection.Name = "graphVisitorCountsSection";
            this.graphVisitorCountsSection.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphVisitorCountsSection.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphVisitorCountsSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.4700398445129395D), Telerik.Reporting.Drawing.Unit.Inch(2D));
            this.graphVisitorCountsSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphVisitorCountsSection.Style.Font.Bold = true;
            this.graphVisitorCountsSection.Style.Font.Name = "Arial Unicode MS";
            this.graphVisitorCountsSection.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(15D);
            this.graphVisitorCountsSection.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphVisitorCountsSection.StyleName = "";
            // 
            // storeTable
            // 
            navigateToReportAction1.ReportSource = null;
            this.storeTable.Action = navigateToReportAction1;
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.21999990940094D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.7500002384185791D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.7500002384185791D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.75D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.75D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.75D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.75D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.75D)));
            this.storeTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D)));
            this.storeTable.Body.SetCellContent(0, 0, this.store);
            this.storeTable.Body.SetCellContent(0, 1, this.valueIn);
            this.storeTable.Body.SetCellContent(0, 2, this.outsideTraffic);
            this.storeTable.Body.SetCellContent(0, 3, this.turnInRate);
            this.storeTable.Body.SetCellContent(0, 6, this.transactionQuantity);
            this.storeTable.Body.SetCellContent(0, 7, this.salesConversion);
            this.storeTable.Body.SetCellContent(0, 4, this.visitDuration);
            this.storeTable.Body.SetCellContent(0, 5, this.returningRate);
            tableGroup3.Name = "tableGroup3";
            tableGroup3.ReportItem = this.sitesHeader;
            tableGroup4.Name = "tableGroup4";
            tableGroup4.ReportItem = this.valueInHeader;
            group1.Name = "group1";
            group1.ReportItem = this.outsideTrafficHeader;
            group2.Name = "group2";
            group2.ReportItem = this.turnInRateHeader;
            group5.Name = "group5";
            group5.ReportItem = this.visitDurationHeader;
            group8.Name = "group8";
            group8.ReportItem = this.returningRateHeader;
            group3.Name = "group3";
            group3.ReportItem = this.transactionQuantityHeader;
            group4.Name = "group4";
            group4.ReportItem = this.salesConversionHeader;
            this.storeTable.ColumnGroups.Add(tableGroup3);
            this.storeTable.ColumnGroups.Add(tableGroup4);
            this.storeTable.ColumnGroups.Add(group1);
            this.storeTable.ColumnGroups.Add(group2);
            this.storeTable.ColumnGroups.Add(group5);
            this.storeTable.ColumnGroups.Add(group8);
            this.storeTable.ColumnGroups.Add(group3);
            this.storeTable.ColumnGroups.Add(group4);
            this.storeTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.store,
            this.valueIn,
            this.outsideTraffic,
            this.turnInRate,
            this.visitDuration,
            this.returningRate,
            this.transactionQuantity,
            this.salesConversion,
            this.sitesHeader,
            this.valueInHeader,
            this.outsideTrafficHeader,
            this.turnInRateHeader,
            this.visitDurationHeader,
            this.returningRateHeader,
            this.transactionQuantityHeader,
            this.salesConversionHeader});
            this.storeTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.13333334028720856D), Telerik.Reporting.Drawing.Unit.Inch(2.874016046524048D));
            this.storeTable.Name = "storeTable";
            detailTableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup1.Name = "detailTableGroup1";
            this.storeTable.RowGroups.Add(detailTableGroup1);
            this.storeTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.470000267028809D), Telerik.Reporting.Drawing.Unit.Inch(0.5916668176651001D));
            this.storeTable.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.storeTable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.storeTable.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.storeTable.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.storeTable.Style.Font.Name = "Calibri Light";
            this.storeTable.Style.LineColor = System.Drawing.Color.Silver;
            this.storeTable.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            // 
            // store
            // 
            this.store.Name = "store";
            this.store.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2200000286102295D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.store.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.store.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.store.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.store.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.store.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.store.Style.Font.Name = "Microsoft Sans Serif";
            this.store.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.store.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.store.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.store.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.store.Value = "= BranchName";
            // 
            // valueIn
            // 
            this.valueIn.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatPlainInteger(Fields.ValueIn)"));
            this.valueIn.Format = "";
            this.valueIn.Name = "valueIn";
            this.valueIn.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.valueIn.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.valueIn.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.valueIn.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.valueIn.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.valueIn.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.valueIn.Style.Font.Name = "Microsoft Sans Serif";
            this.valueIn.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.valueIn.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.valueIn.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.valueIn.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.valueIn.Value = "= ValueIn";
            // 
            // outsideTraffic
            // 
            this.outsideTraffic.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatPlainInteger(Fields.OutsideTraffic)"));
            this.outsideTraffic.Format = "{0:N0}";
            this.outsideTraffic.Name = "outsideTraffic";
            this.outsideTraffic.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.outsideTraffic.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.outsideTraffic.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.outsideTraffic.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.outsideTraffic.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.outsideTraffic.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.outsideTraffic.Style.Font.Name = "Microsoft Sans Serif";
            this.outsideTraffic.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.outsideTraffic.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.outsideTraffic.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.outsideTraffic.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.outsideTraffic.StyleName = "";
            this.outsideTraffic.Value = "= OutsideTraffic";
            // 
            // turnInRate
            // 
            this.turnInRate.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDouble(Fields.TurnInRate)"));
            this.turnInRate.Format = "{0:N2}";
            this.turnInRate.Name = "turnInRate";
            this.turnInRate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.turnInRate.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.turnInRate.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.turnInRate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.turnInRate.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.turnInRate.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.turnInRate.Style.Font.Name = "Microsoft Sans Serif";
            this.turnInRate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.turnInRate.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.turnInRate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.turnInRate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.turnInRate.StyleName = "";
            this.turnInRate.Value = "= TurnInRate";
            // 
            // transactionQuantity
            // 
            this.transactionQuantity.Bindings.Add(new Telerik.Reporting.Binding("Value", "=FormatPlainInteger(Fields.TransactionCount)"));
            this.transactionQuantity.Format = "{0:N0}";
            this.transactionQuantity.Name = "transactionQuantity";
            this.transactionQuantity.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.transactionQuantity.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.transactionQuantity.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.transactionQuantity.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.transactionQuantity.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.transactionQuantity.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.transactionQuantity.Style.Font.Name = "Microsoft Sans Serif";
            this.transactionQuantity.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.transactionQuantity.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.transactionQuantity.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.transactionQuantity.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.transactionQuantity.StyleName = "";
            this.transactionQuantity.Value = "= TransactionCount";
            // 
            // salesConversion
            // 
            this.salesConversion.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDouble(Fields.SalesConversion)"));
            this.salesConversion.Name = "salesConversion";
            this.salesConversion.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7500000596046448D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.salesConversion.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.salesConversion.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.salesConversion.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.salesConversion.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.salesConversion.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.salesConversion.Style.Font.Name = "Microsoft Sans Serif";
            this.salesConversion.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.salesConversion.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.salesConversion.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.salesConversion.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.salesConversion.StyleName = "";
            this.salesConversion.Value = "= SalesConversion";
            // 
            // visitDuration
            // 
            this.visitDuration.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDouble(Fields.VisitDuration)"));
            this.visitDuration.Format = "{0:N2}";
            this.visitDuration.Name = "visitDuration";
            this.visitDuration.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.visitDuration.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.visitDuration.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.visitDuration.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.visitDuration.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.visitDuration.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.visitDuration.Style.Font.Name = "Microsoft Sans Serif";
            this.visitDuration.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.visitDuration.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.visitDuration.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.visitDuration.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitDuration.StyleName = "";
            this.visitDuration.Value = "= VisitDuration";
            // 
            // returningRate
            // 
            this.returningRate.Bindings.Add(new Telerik.Reporting.Binding("Value", "= FormatDouble(Fields.ReturningRate)"));
            this.returningRate.Format = "{0:N2}";
            this.returningRate.Name = "returningRate";
            this.returningRate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.75D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.returningRate.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.returningRate.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.returningRate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.returningRate.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.returningRate.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.returningRate.Style.Font.Name = "Microsoft Sans Serif";
            this.returningRate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.returningRate.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.80000001192092896D);
            this.returningRate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.returningRate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningRate.StyleName = "";
            this.returningRate.Value = "= ReturningRate";
            // 
            // notePanel
            // 
            this.notePanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.note});
            this.notePanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.006098895333707333D), Telerik.Reporting.Drawing.Unit.Cm(7.899999618530273D));
            this.notePanel.Name = "notePanel";
            this.notePanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.09400177001953D), Telerik.Reporting.Drawing.Unit.Cm(0.9995996952056885D));
            // 
            // note
            // 
            this.note.Docking = Telerik.Reporting.DockingStyle.Right;
            this.note.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.4997994303703308D), Telerik.Reporting.Drawing.Unit.Cm(0D));
            this.note.Name = "note";
            this.note.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.5331501960754395D), Telerik.Reporting.Drawing.Unit.Cm(0.9995996952056885D));
            this.note.Style.Color = System.Drawing.Color.Red;
            this.note.Style.Font.Name = "Microsoft Sans Serif";
            this.note.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.note.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.note.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.note.Value = "";
            // 
            // errorMessage
            // 
            this.errorMessage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.0024011400528252125D), Telerik.Reporting.Drawing.Unit.Inch(0.4381103515625D));
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.7322845458984375D), Telerik.Reporting.Drawing.Unit.Inch(0.31999924778938293D));
            this.errorMessage.Style.Color = System.Drawing.Color.Brown;
            this.errorMessage.Style.Font.Name = "Microsoft Sans Serif";
            this.errorMessage.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.errorMessage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorMessage.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorMessage.Style.Visible = false;
            this.errorMessage.Value = "";
            // 
            // errorBox
            // 
            this.errorBox.CanGrow = false;
            this.errorBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.4381099343299866D));
            this.errorBox.Multiline = false;
            this.errorBox.Name = "errorBox";
            this.errorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7147700190544128D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.errorBox.Style.Color = System.Drawing.Color.Transparent;
            this.errorBox.Style.Font.Name = "Microsoft Sans Serif";
            this.errorBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.errorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorBox.Style.Visible = true;
            this.errorBox.Value = "";
            // 
            // valueErrorBox
            // 
            this.valueErrorBox.CanGrow = false;
            this.valueErrorBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.7147700190544128D), Telerik.Reporting.Drawing.Unit.Inch(0.4381096065044403D));
            this.valueErrorBox.Multiline = false;
            this.valueErrorBox.Name = "valueErrorBox";
            this.valueErrorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7147700190544128D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.valueErrorBox.Style.Color = System.Drawing.Color.Transparent;
            this.valueErrorBox.Style.Font.Name = "Microsoft Sans Serif";
            this.valueErrorBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.valueErrorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.valueErrorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.valueErrorBox.Style.Visible = true;
            this.valueErrorBox.Value = "";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.9055113196372986D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.htmlTextBoxPageNumber,
            this.htmlTextBoxReportCode,
            this.htmlTextBoxFooterWatermark});
            this.pageFooterSection1.Name = "pageFooterSection1";
            this.pageFooterSection1.Style.Font.Name = "Calibri Light";
            // 
            // htmlTextBoxPageNumber
            // 
            this.htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(6.062952518463135D), Telerik.Reporting.Drawing.Unit.Inch(0.5511805415153503D));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5404208302497864D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxPageNumber.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBoxPageNumber.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxPageNumber.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxPageNumber.Style.Visible = true;
            this.htmlTextBoxPageNumber.Value = "{PageNumber}/{PageCount}";
            // 
            // htmlTextBoxReportCode
            // 
            this.htmlTextBoxReportCode.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.703559398651123D), Telerik.Reporting.Drawing.Unit.Inch(0.3191719055175781D));
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.htmlTextBoxReportCode.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.23192965984344482D));
            this.htmlTextBoxReportCode.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBoxReportCode.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxReportCode.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxReportCode.Style.Visible = true;
            this.htmlTextBoxReportCode.Value = "RE-CDR01";
            // 
            // htmlTextBoxFooterWatermark
            // 
            this.htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.13333351910114288D), Telerik.Reporting.Drawing.Unit.Inch(0.5428473353385925D));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(4.079225063323975D), Telerik.Reporting.Drawing.Unit.Inch(0.22307269275188446D));
            this.htmlTextBoxFooterWatermark.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            this.htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px" +
    "; font-family: consolas\">Generated by Fensatix Analytics Manager V8</span></sp" +
    "an>";
            // 
            // CompanyDailyReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1});
            this.Name = "CompanyDailyReport";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(24D), Telerik.Reporting.Drawing.Unit.Mm(15D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "Date";
            reportParameter2.Name = "CompanyCode";
            reportParameter3.Name = "CompanyName";
            reportParameter4.Name = "Region";
            reportParameter5.Name = "Language";
            reportParameter6.Name = "dateFormat";
            reportParameter7.Name = "userRole";
            reportParameter8.Name = "isEmailScheduler";
            reportParameter9.Name = "UserName";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            this.ReportParameters.Add(reportParameter8);
            this.ReportParameters.Add(reportParameter9);
            this.Style.Font.Name = "Calibri Light";
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.734685897827148D);
            this.NeedDataSource += new System.EventHandler(this.CompanyDailyReport_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
