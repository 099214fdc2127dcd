namespace TormeTo
{
    partial class SalesConversionDaily
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalesConversionDaily));
            Telerik.Reporting.NavigateToReportAction navigateToReportAction1 = new Telerik.Reporting.NavigateToReportAction();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group40 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group39 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group7 = new Telerik.Reporting.TableGroup();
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
            Telerik.Reporting.TableGroup group13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group35 = new Telerik.Reporting.TableGroup();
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
            Telerik.Reporting.GraphGroup group31 = new Telerik.Reporting.GraphGroup();
            Telerik.Reporting.GraphGroup group32 = new Telerik.Reporting.GraphGroup();
            Telerik.Reporting.CategoryScale categoryScale1 = new Telerik.Reporting.CategoryScale();
            Telerik.Reporting.NumericalScale numericalScale1 = new Telerik.Reporting.NumericalScale();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            this.storeHeader = new Telerik.Reporting.TextBox();
            this.sitesHeader = new Telerik.Reporting.TextBox();
            this.visitorCountHeader = new Telerik.Reporting.TextBox();
            this.outsideTrafficHeader = new Telerik.Reporting.TextBox();
            this.turnInRateHeader = new Telerik.Reporting.TextBox();
            this.transactionQuantityHeader = new Telerik.Reporting.TextBox();
            this.AverageTransactionValueHeader = new Telerik.Reporting.TextBox();
            this.salesConversionHeader = new Telerik.Reporting.TextBox();
            this.rankingHeader = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.sectionLine = new Telerik.Reporting.Shape();
            this.salesConversionSection = new Telerik.Reporting.TextBox();
            this.storeTable = new Telerik.Reporting.Table();
            this.store = new Telerik.Reporting.TextBox();
            this.sites = new Telerik.Reporting.TextBox();
            this.visitorCount = new Telerik.Reporting.TextBox();
            this.outsideTraffic = new Telerik.Reporting.TextBox();
            this.turnInRate = new Telerik.Reporting.TextBox();
            this.transactionQuantity = new Telerik.Reporting.TextBox();
            this.salesConversion = new Telerik.Reporting.TextBox();
            this.ranking = new Telerik.Reporting.TextBox();
            this.AverageAmount = new Telerik.Reporting.TextBox();
            this.note = new Telerik.Reporting.TextBox();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.ToolTip = new Telerik.Reporting.PictureBox();
            this.graphSalesConversionSection = new Telerik.Reporting.Graph();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.overviewTable = new Telerik.Reporting.Table();
            this.textBox43 = new Telerik.Reporting.TextBox();
            this.textBox44 = new Telerik.Reporting.TextBox();
            this.OutsideTrafficDiff = new Telerik.Reporting.TextBox();
            this.textBox47 = new Telerik.Reporting.TextBox();
            this.textBox48 = new Telerik.Reporting.TextBox();
            this.textBox56 = new Telerik.Reporting.TextBox();
            this.textBox59 = new Telerik.Reporting.TextBox();
            this.textBox65 = new Telerik.Reporting.TextBox();
            this.textBox70 = new Telerik.Reporting.TextBox();
            this.OutsideTrafficTotal = new Telerik.Reporting.TextBox();
            this.textBox74 = new Telerik.Reporting.TextBox();
            this.pictureBox2 = new Telerik.Reporting.PictureBox();
            this.TurnInRateDiff = new Telerik.Reporting.TextBox();
            this.TurnInRateTotal = new Telerik.Reporting.TextBox();
            this.ValueInDiff = new Telerik.Reporting.TextBox();
            this.ValueInTotal = new Telerik.Reporting.TextBox();
            this.pictureBox4 = new Telerik.Reporting.PictureBox();
            this.pictureBox5 = new Telerik.Reporting.PictureBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.SalesConversionDiff = new Telerik.Reporting.TextBox();
            this.SalesConversionTotal = new Telerik.Reporting.TextBox();
            this.pictureBox1 = new Telerik.Reporting.PictureBox();
            this.graphOutsideTrafficOverview = new Telerik.Reporting.Graph();
            this.graphTurnInRateOverview = new Telerik.Reporting.Graph();
            this.graphTotalVisitorsOverview = new Telerik.Reporting.Graph();
            this.graphSalesConversionOverview = new Telerik.Reporting.Graph();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.outsideTrafficOverview = new Telerik.Reporting.TextBox();
            this.turnInRateOverview = new Telerik.Reporting.TextBox();
            this.valueInOverview = new Telerik.Reporting.TextBox();
            this.salesConversionOverview = new Telerik.Reporting.TextBox();
            this.graph1 = new Telerik.Reporting.Graph();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.areaSeries1 = new Telerik.Reporting.AreaSeries();
            this.cartesianCoordinateSystem1 = new Telerik.Reporting.CartesianCoordinateSystem();
            this.graphAxis2 = new Telerik.Reporting.GraphAxis();
            this.graphAxis1 = new Telerik.Reporting.GraphAxis();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.pageFooterWatermark = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // storeHeader
            // 
            this.storeHeader.Name = "storeHeader";
            this.storeHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5811499953269958D), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645D));
            this.storeHeader.Style.BorderColor.Bottom = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.storeHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.storeHeader.Style.BorderColor.Left = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.storeHeader.Style.BorderColor.Right = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.storeHeader.Style.BorderColor.Top = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.storeHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.storeHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.storeHeader.Style.Font.Bold = false;
            this.storeHeader.Style.Font.Name = "Arial Unicode MS";
            this.storeHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.storeHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.storeHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.storeHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // sitesHeader
            // 
            this.sitesHeader.Name = "sitesHeader";
            this.sitesHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4819631576538086D), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645D));
            this.sitesHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.sitesHeader.Style.BorderColor.Left = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.sitesHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.sitesHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.sitesHeader.Style.Font.Bold = false;
            this.sitesHeader.Style.Font.Name = "Arial Unicode MS";
            this.sitesHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.sitesHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.sitesHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.sitesHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // visitorCountHeader
            // 
            this.visitorCountHeader.Name = "visitorCountHeader";
            this.visitorCountHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6406378149986267D), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645D));
            this.visitorCountHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.visitorCountHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.visitorCountHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.visitorCountHeader.Style.Font.Bold = false;
            this.visitorCountHeader.Style.Font.Name = "Arial Unicode MS";
            this.visitorCountHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.visitorCountHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.visitorCountHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.visitorCountHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // outsideTrafficHeader
            // 
            this.outsideTrafficHeader.Name = "outsideTrafficHeader";
            this.outsideTrafficHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6188616752624512D), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645D));
            this.outsideTrafficHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.outsideTrafficHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.outsideTrafficHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.outsideTrafficHeader.Style.Font.Bold = false;
            this.outsideTrafficHeader.Style.Font.Name = "Arial Unicode MS";
            this.outsideTrafficHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.outsideTrafficHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.outsideTrafficHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.outsideTrafficHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.outsideTrafficHeader.StyleName = "";
            // 
            // turnInRateHeader
            // 
            this.turnInRateHeader.Name = "turnInRateHeader";
            this.turnInRateHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5084353685379028D), Telerik.Reporting.Drawing.Unit.Inch(0.40000003576278687D));
            this.turnInRateHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.turnInRateHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.turnInRateHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.turnInRateHeader.Style.Font.Bold = false;
            this.turnInRateHeader.Style.Font.Name = "Arial Unicode MS";
            this.turnInRateHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.turnInRateHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.turnInRateHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.turnInRateHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.turnInRateHeader.StyleName = "";
            // 
            // transactionQuantityHeader
            // 
            this.transactionQuantityHeader.Name = "transactionQuantityHeader";
            this.transactionQuantityHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7001534104347229D), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925D));
            this.transactionQuantityHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.transactionQuantityHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.transactionQuantityHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.transactionQuantityHeader.Style.Font.Bold = false;
            this.transactionQuantityHeader.Style.Font.Name = "Arial Unicode MS";
            this.transactionQuantityHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.transactionQuantityHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.transactionQuantityHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.transactionQuantityHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.transactionQuantityHeader.StyleName = "";
            // 
            // AverageTransactionValueHeader
            // 
            this.AverageTransactionValueHeader.Name = "AverageTransactionValueHeader";
            this.AverageTransactionValueHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.8765323162078857D), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925D));
            this.AverageTransactionValueHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.AverageTransactionValueHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.AverageTransactionValueHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.AverageTransactionValueHeader.Style.Font.Name = "Arial Unicode MS";
            this.AverageTransactionValueHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.AverageTransactionValueHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.AverageTransactionValueHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AverageTransactionValueHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.AverageTransactionValueHeader.StyleName = "";
            // 
            // salesConversionHeader
            // 
            this.salesConversionHeader.Name = "salesConversionHeader";
            this.salesConversionHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6487652063369751D), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925D));
            this.salesConversionHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.salesConversionHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.salesConversionHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.salesConversionHeader.Style.Font.Bold = false;
            this.salesConversionHeader.Style.Font.Name = "Arial Unicode MS";
            this.salesConversionHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.salesConversionHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.salesConversionHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.salesConversionHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.salesConversionHeader.StyleName = "";
            // 
            // rankingHeader
            // 
            this.rankingHeader.Name = "rankingHeader";
            this.rankingHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.4472556710243225D), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925D));
            this.rankingHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.rankingHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.rankingHeader.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.rankingHeader.Style.Font.Bold = false;
            this.rankingHeader.Style.Font.Name = "Arial Unicode MS";
            this.rankingHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.rankingHeader.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.rankingHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.rankingHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.rankingHeader.StyleName = "";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(6.366691589355469D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.sectionLine,
            this.salesConversionSection,
            this.storeTable,
            this.note,
            this.reportTitle,
            this.dayDate,
            this.ToolTip,
            this.graphSalesConversionSection,
            this.errorBox,
            this.overviewTable,
            this.errorMessage});
            this.detail.Name = "detail";
            this.detail.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            // 
            // sectionLine
            // 
            this.sectionLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(2.968928098678589D));
            this.sectionLine.Name = "sectionLine";
            this.sectionLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.519999980926514D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.sectionLine.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            // 
            // salesConversionSection
            // 
            this.salesConversionSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D), Telerik.Reporting.Drawing.Unit.Inch(2.58892822265625D));
            this.salesConversionSection.Name = "salesConversionSection";
            this.salesConversionSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.342048168182373D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            this.salesConversionSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            this.salesConversionSection.Style.Font.Name = "Arial Unicode MS";
            this.salesConversionSection.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            resources.ApplyResources(this.salesConversionSection, "salesConversionSection");
            // 
            // storeTable
            // 
            navigateToReportAction1.ReportSource = null;
            this.storeTable.Action = navigateToReportAction1;
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.5811495184898376D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.4819635152816772D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.6406375765800476D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.6188617944717407D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.5084357261657715D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.7001535296440125D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.8765331506729126D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.6487652063369751D)));
            this.storeTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.4472556412220001D)));
            this.storeTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.19166679680347443D)));
            this.storeTable.Body.SetCellContent(0, 0, this.store);
            this.storeTable.Body.SetCellContent(0, 1, this.sites);
            this.storeTable.Body.SetCellContent(0, 2, this.visitorCount);
            this.storeTable.Body.SetCellContent(0, 3, this.outsideTraffic);
            this.storeTable.Body.SetCellContent(0, 4, this.turnInRate);
            this.storeTable.Body.SetCellContent(0, 5, this.transactionQuantity);
            this.storeTable.Body.SetCellContent(0, 7, this.salesConversion);
            this.storeTable.Body.SetCellContent(0, 8, this.ranking);
            this.storeTable.Body.SetCellContent(0, 6, this.AverageAmount);
            tableGroup3.Name = "tableGroup3";
            tableGroup3.ReportItem = this.storeHeader;
            tableGroup4.Name = "tableGroup4";
            tableGroup4.ReportItem = this.sitesHeader;
            tableGroup5.Name = "tableGroup5";
            tableGroup5.ReportItem = this.visitorCountHeader;
            group1.Name = "group1";
            group1.ReportItem = this.outsideTrafficHeader;
            group2.Name = "group2";
            group2.ReportItem = this.turnInRateHeader;
            group3.Name = "group3";
            group3.ReportItem = this.transactionQuantityHeader;
            group.Name = "group";
            group.ReportItem = this.AverageTransactionValueHeader;
            group4.Name = "group4";
            group4.ReportItem = this.salesConversionHeader;
            group5.Name = "group5";
            group5.ReportItem = this.rankingHeader;
            this.storeTable.ColumnGroups.Add(tableGroup3);
            this.storeTable.ColumnGroups.Add(tableGroup4);
            this.storeTable.ColumnGroups.Add(tableGroup5);
            this.storeTable.ColumnGroups.Add(group1);
            this.storeTable.ColumnGroups.Add(group2);
            this.storeTable.ColumnGroups.Add(group3);
            this.storeTable.ColumnGroups.Add(group);
            this.storeTable.ColumnGroups.Add(group4);
            this.storeTable.ColumnGroups.Add(group5);
            this.storeTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.store,
            this.sites,
            this.visitorCount,
            this.outsideTraffic,
            this.turnInRate,
            this.transactionQuantity,
            this.AverageAmount,
            this.salesConversion,
            this.ranking,
            this.storeHeader,
            this.sitesHeader,
            this.visitorCountHeader,
            this.outsideTrafficHeader,
            this.turnInRateHeader,
            this.transactionQuantityHeader,
            this.AverageTransactionValueHeader,
            this.salesConversionHeader,
            this.rankingHeader});
            this.storeTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08166742324829102D), Telerik.Reporting.Drawing.Unit.Inch(5.389166355133057D));
            this.storeTable.Name = "storeTable";
            detailTableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup1.Name = "detailTableGroup1";
            this.storeTable.RowGroups.Add(detailTableGroup1);
            this.storeTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.3660149574279785D), Telerik.Reporting.Drawing.Unit.Inch(0.5916668176651001D));
            this.storeTable.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.storeTable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.storeTable.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            this.storeTable.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.storeTable.Style.Font.Name = "Calibri Light";
            this.storeTable.Style.LineColor = System.Drawing.Color.Silver;
            this.storeTable.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Point(0.8000000119209289D);
            // 
            // store
            // 
            this.store.Name = "store";
            this.store.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5811499953269958D), Telerik.Reporting.Drawing.Unit.Inch(0.19166676700115204D));
            this.store.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.store.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.store.Style.Font.Name = "Arial Unicode MS";
            this.store.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.store.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.store.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(this.store, "store");
            // 
            // sites
            // 
            this.sites.Name = "sites";
            this.sites.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.481963038444519D), Telerik.Reporting.Drawing.Unit.Inch(0.19166676700115204D));
            this.sites.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.sites.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.sites.Style.Font.Name = "Arial Unicode MS";
            this.sites.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.sites.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.sites.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(this.sites, "sites");
            // 
            // visitorCount
            // 
            this.visitorCount.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckTransactionCount(Fields.ValueIn)"));
            this.visitorCount.Format = "{0:N0}";
            this.visitorCount.Name = "visitorCount";
            this.visitorCount.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6406375169754028D), Telerik.Reporting.Drawing.Unit.Inch(0.19166676700115204D));
            this.visitorCount.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.visitorCount.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.visitorCount.Style.Font.Name = "Arial Unicode MS";
            this.visitorCount.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.visitorCount.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.visitorCount.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(this.visitorCount, "visitorCount");
            // 
            // outsideTraffic
            // 
            this.outsideTraffic.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckTransactionCount(Fields.OutsideTraffic)"));
            this.outsideTraffic.Format = "{0:N0}";
            this.outsideTraffic.Name = "outsideTraffic";
            this.outsideTraffic.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6188616752624512D), Telerik.Reporting.Drawing.Unit.Inch(0.19166676700115204D));
            this.outsideTraffic.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.outsideTraffic.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.outsideTraffic.Style.Font.Name = "Arial Unicode MS";
            this.outsideTraffic.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.outsideTraffic.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.outsideTraffic.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.outsideTraffic.StyleName = "";
            resources.ApplyResources(this.outsideTraffic, "outsideTraffic");
            // 
            // turnInRate
            // 
            this.turnInRate.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversion(Fields.SalesAmount)"));
            this.turnInRate.Format = "{0:N2}";
            this.turnInRate.Name = "turnInRate";
            this.turnInRate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.5084353685379028D), Telerik.Reporting.Drawing.Unit.Inch(0.19166673719882965D));
            this.turnInRate.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.turnInRate.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.turnInRate.Style.Font.Name = "Arial Unicode MS";
            this.turnInRate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.turnInRate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.turnInRate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.turnInRate.StyleName = "";
            resources.ApplyResources(this.turnInRate, "turnInRate");
            // 
            // transactionQuantity
            // 
            this.transactionQuantity.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckTransactionCount(Fields.TransactionCount)"));
            this.transactionQuantity.Format = "{0:N0}";
            this.transactionQuantity.Name = "transactionQuantity";
            this.transactionQuantity.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7001534104347229D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.transactionQuantity.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.transactionQuantity.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.transactionQuantity.Style.Font.Name = "Arial Unicode MS";
            this.transactionQuantity.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.transactionQuantity.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.transactionQuantity.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.transactionQuantity.StyleName = "";
            resources.ApplyResources(this.transactionQuantity, "transactionQuantity");
            // 
            // salesConversion
            // 
            this.salesConversion.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversion(Fields.SalesConversion)"));
            this.salesConversion.Name = "salesConversion";
            this.salesConversion.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6487652063369751D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.salesConversion.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.salesConversion.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.salesConversion.Style.Font.Name = "Arial Unicode MS";
            this.salesConversion.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.salesConversion.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.salesConversion.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.salesConversion.StyleName = "";
            resources.ApplyResources(this.salesConversion, "salesConversion");
            // 
            // ranking
            // 
            this.ranking.Bindings.Add(new Telerik.Reporting.Binding("Value", "= CheckRanking(Fields.SalesConversion, Fields.Rank)"));
            this.ranking.Format = "{0:## ###k}";
            this.ranking.Name = "ranking";
            this.ranking.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.4472556710243225D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.ranking.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.ranking.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.ranking.Style.Font.Name = "Arial Unicode MS";
            this.ranking.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.ranking.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ranking.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ranking.StyleName = "";
            // 
            // AverageAmount
            // 
            this.AverageAmount.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversion(Fields.AverageAmount)"));
            this.AverageAmount.Name = "AverageAmount";
            this.AverageAmount.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.8765323162078857D), Telerik.Reporting.Drawing.Unit.Inch(0.19166675209999084D));
            this.AverageAmount.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.AverageAmount.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.AverageAmount.Style.Font.Name = "Arial Unicode MS";
            this.AverageAmount.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.AverageAmount.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.AverageAmount.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.AverageAmount.StyleName = "";
            resources.ApplyResources(this.AverageAmount, "AverageAmount");
            // 
            // note
            // 
            this.note.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1499994844198227D), Telerik.Reporting.Drawing.Unit.Inch(2.0470235347747803D));
            this.note.Name = "note";
            this.note.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.note.Style.Color = System.Drawing.Color.Red;
            this.note.Style.Font.Name = "Arial Unicode MS";
            this.note.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.note.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(this.note, "note");
            // 
            // reportTitle
            // 
            this.reportTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08666738122701645D), Telerik.Reporting.Drawing.Unit.Inch(0.11650911718606949D));
            this.reportTitle.Name = "reportTitle";
            this.reportTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.335000038146973D), Telerik.Reporting.Drawing.Unit.Inch(0.32499998807907104D));
            this.reportTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.reportTitle.Style.Font.Name = "Arial Unicode MS";
            this.reportTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(13D);
            this.reportTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.reportTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(this.reportTitle, "reportTitle");
            // 
            // dayDate
            // 
            this.dayDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08666753768920898D), Telerik.Reporting.Drawing.Unit.Inch(0.3499999940395355D));
            this.dayDate.Name = "dayDate";
            this.dayDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.335000514984131D), Telerik.Reporting.Drawing.Unit.Inch(0.202887162566185D));
            this.dayDate.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.dayDate.Style.Font.Name = "Arial Unicode MS";
            this.dayDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.dayDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.dayDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(this.dayDate, "dayDate");
            // 
            // ToolTip
            // 
            this.ToolTip.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.457334518432617D), Telerik.Reporting.Drawing.Unit.Inch(2.6389284133911133D));
            this.ToolTip.MimeType = "image/jpeg";
            this.ToolTip.Name = "ToolTip";
            this.ToolTip.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3499999940395355D), Telerik.Reporting.Drawing.Unit.Inch(0.3499999940395355D));
            this.ToolTip.ToolTip.Text = resources.GetString("ToolTip.ToolTip.Text");
            this.ToolTip.Value = resources.GetObject("ToolTip.Value");
            // 
            // graphSalesConversionSection
            // 
            this.graphSalesConversionSection.Action = null;
            this.graphSalesConversionSection.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphSalesConversionSection.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphSalesConversionSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.061667390167713165D), Telerik.Reporting.Drawing.Unit.Inch(3.2891666889190674D));
            this.graphSalesConversionSection.Name = "graphSalesConversionSection";
            this.graphSalesConversionSection.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphSalesConversionSection.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphSalesConversionSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.360000133514404D), Telerik.Reporting.Drawing.Unit.Inch(2D));
            this.graphSalesConversionSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphSalesConversionSection.Style.Font.Bold = true;
            this.graphSalesConversionSection.Style.Font.Name = "Arial Unicode MS";
            this.graphSalesConversionSection.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(15D);
            this.graphSalesConversionSection.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphSalesConversionSection.StyleName = "";
            // 
            // errorBox
            // 
            this.errorBox.CanGrow = false;
            this.errorBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D), Telerik.Reporting.Drawing.Unit.Inch(0.4399999976158142D));
            this.errorBox.Multiline = false;
            this.errorBox.Name = "errorBox";
            this.errorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.6618053317070007D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.errorBox.Style.Color = System.Drawing.Color.Transparent;
            this.errorBox.Style.Font.Name = "Arial Unicode MS";
            this.errorBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.errorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(this.errorBox, "errorBox");
            // 
            // overviewTable
            // 
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.3018055558204651D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.2600001096725464D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8499999046325684D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.20007343590259552D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.2999999523162842D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.2600956857204437D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8499999046325684D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.20007343590259552D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.2999999523162842D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.25999999046325684D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8499999046325684D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.1999998837709427D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.2999999523162842D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.2599998414516449D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8499999046325684D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.21000005304813385D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.22999998927116394D)));
            this.overviewTable.Body.SetCellContent(1, 3, this.textBox43);
            this.overviewTable.Body.SetCellContent(1, 7, this.textBox44);
            this.overviewTable.Body.SetCellContent(2, 2, this.OutsideTrafficDiff);
            this.overviewTable.Body.SetCellContent(2, 3, this.textBox47);
            this.overviewTable.Body.SetCellContent(2, 4, this.textBox48);
            this.overviewTable.Body.SetCellContent(2, 7, this.textBox56);
            this.overviewTable.Body.SetCellContent(2, 8, this.textBox59);
            this.overviewTable.Body.SetCellContent(3, 3, this.textBox65);
            this.overviewTable.Body.SetCellContent(3, 7, this.textBox70);
            this.overviewTable.Body.SetCellContent(1, 0, this.OutsideTrafficTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 0, this.textBox74);
            this.overviewTable.Body.SetCellContent(2, 5, this.pictureBox2);
            this.overviewTable.Body.SetCellContent(2, 6, this.TurnInRateDiff);
            this.overviewTable.Body.SetCellContent(1, 4, this.TurnInRateTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 10, this.ValueInDiff);
            this.overviewTable.Body.SetCellContent(1, 8, this.ValueInTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 9, this.pictureBox4);
            this.overviewTable.Body.SetCellContent(2, 1, this.pictureBox5);
            this.overviewTable.Body.SetCellContent(1, 11, this.textBox2);
            this.overviewTable.Body.SetCellContent(2, 11, this.textBox3);
            this.overviewTable.Body.SetCellContent(3, 11, this.textBox4);
            this.overviewTable.Body.SetCellContent(2, 12, this.textBox7);
            this.overviewTable.Body.SetCellContent(2, 14, this.SalesConversionDiff);
            this.overviewTable.Body.SetCellContent(1, 12, this.SalesConversionTotal, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 13, this.pictureBox1);
            this.overviewTable.Body.SetCellContent(3, 0, this.graphOutsideTrafficOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 4, this.graphTurnInRateOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 8, this.graphTotalVisitorsOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 12, this.graphSalesConversionOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 3, this.textBox13);
            this.overviewTable.Body.SetCellContent(0, 7, this.textBox17);
            this.overviewTable.Body.SetCellContent(0, 11, this.textBox21);
            this.overviewTable.Body.SetCellContent(0, 0, this.outsideTrafficOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 4, this.turnInRateOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 8, this.valueInOverview, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 12, this.salesConversionOverview, 1, 3);
            group40.Name = "group40";
            group39.Name = "group39";
            group7.Name = "group7";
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
            this.overviewTable.ColumnGroups.Add(group40);
            this.overviewTable.ColumnGroups.Add(group39);
            this.overviewTable.ColumnGroups.Add(group7);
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
            this.outsideTrafficOverview,
            this.textBox13,
            this.turnInRateOverview,
            this.textBox17,
            this.valueInOverview,
            this.textBox21,
            this.salesConversionOverview,
            this.OutsideTrafficTotal,
            this.textBox43,
            this.TurnInRateTotal,
            this.textBox44,
            this.ValueInTotal,
            this.textBox2,
            this.SalesConversionTotal,
            this.textBox74,
            this.pictureBox5,
            this.OutsideTrafficDiff,
            this.textBox47,
            this.textBox48,
            this.pictureBox2,
            this.TurnInRateDiff,
            this.textBox56,
            this.textBox59,
            this.pictureBox4,
            this.ValueInDiff,
            this.textBox3,
            this.textBox7,
            this.pictureBox1,
            this.SalesConversionDiff,
            this.graphOutsideTrafficOverview,
            this.textBox65,
            this.graphTurnInRateOverview,
            this.textBox70,
            this.graphTotalVisitorsOverview,
            this.textBox4,
            this.graphSalesConversionOverview,
            this.graph1});
            this.overviewTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.15000000596046448D), Telerik.Reporting.Drawing.Unit.Inch(1.0686111450195312D));
            this.overviewTable.Name = "overviewTable";
            group13.Name = "group13";
            group6.Name = "group6";
            group12.Name = "group12";
            group35.Name = "group35";
            detailTableGroup.ChildGroups.Add(group13);
            detailTableGroup.ChildGroups.Add(group6);
            detailTableGroup.ChildGroups.Add(group12);
            detailTableGroup.ChildGroups.Add(group35);
            detailTableGroup.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup.Name = "detailTableGroup";
            this.overviewTable.RowGroups.Add(detailTableGroup);
            this.overviewTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.2420477867126465D), Telerik.Reporting.Drawing.Unit.Inch(0.8800001740455627D));
            this.overviewTable.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.overviewTable.Style.Font.Name = "Calibri Light";
            this.overviewTable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.overviewTable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox43
            // 
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20007339119911194D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox43.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox43.Style.Font.Bold = true;
            this.textBox43.Style.Font.Name = "Arial Unicode MS";
            this.textBox43.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox43.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox43.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox43.StyleName = "";
            // 
            // textBox44
            // 
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20007339119911194D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox44.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox44.Style.Font.Bold = true;
            this.textBox44.Style.Font.Name = "Arial Unicode MS";
            this.textBox44.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox44.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox44.StyleName = "";
            // 
            // OutsideTrafficDiff
            // 
            this.OutsideTrafficDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.OutsideTrafficDiff)"));
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("=Fields.OutsideTrafficDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule1.Style.Color = System.Drawing.Color.Brown;
            formattingRule2.Filters.Add(new Telerik.Reporting.Filter("= Fields.OutsideTrafficDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule3.Filters.Add(new Telerik.Reporting.Filter("= Fields.OutsideTrafficDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule3.Style.Color = System.Drawing.Color.SeaGreen;
            this.OutsideTrafficDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1,
            formattingRule2,
            formattingRule3});
            this.OutsideTrafficDiff.Format = "{0:N2}";
            this.OutsideTrafficDiff.Name = "OutsideTrafficDiff";
            this.OutsideTrafficDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8499999642372131D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.OutsideTrafficDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.OutsideTrafficDiff.Style.Font.Bold = true;
            this.OutsideTrafficDiff.Style.Font.Name = "Arial Unicode MS";
            this.OutsideTrafficDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.OutsideTrafficDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.OutsideTrafficDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.OutsideTrafficDiff.StyleName = "";
            resources.ApplyResources(this.OutsideTrafficDiff, "OutsideTrafficDiff");
            // 
            // textBox47
            // 
            this.textBox47.Name = "textBox47";
            this.textBox47.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20007342100143433D), Telerik.Reporting.Drawing.Unit.Inch(0.20999999344348907D));
            this.textBox47.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox47.Style.Font.Bold = true;
            this.textBox47.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox47.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox47.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox47.StyleName = "";
            // 
            // textBox48
            // 
            this.textBox48.Name = "textBox48";
            this.textBox48.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.29999998211860657D), Telerik.Reporting.Drawing.Unit.Inch(0.21000005304813385D));
            this.textBox48.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox48.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox48.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox48.Style.Font.Bold = true;
            this.textBox48.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox48.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox48.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox48.StyleName = "";
            // 
            // textBox56
            // 
            this.textBox56.Name = "textBox56";
            this.textBox56.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20007342100143433D), Telerik.Reporting.Drawing.Unit.Inch(0.20999999344348907D));
            this.textBox56.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox56.Style.Font.Bold = true;
            this.textBox56.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox56.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox56.StyleName = "";
            // 
            // textBox59
            // 
            this.textBox59.Name = "textBox59";
            this.textBox59.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.29999998211860657D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox59.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox59.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox59.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox59.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox59.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox59.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox59.Style.Font.Bold = true;
            this.textBox59.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox59.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox59.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox59.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox59.StyleName = "";
            // 
            // textBox65
            // 
            this.textBox65.Name = "textBox65";
            this.textBox65.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20007342100143433D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            this.textBox65.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox65.Style.Font.Bold = true;
            this.textBox65.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox65.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox65.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox65.StyleName = "";
            // 
            // textBox70
            // 
            this.textBox70.Name = "textBox70";
            this.textBox70.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20007342100143433D), Telerik.Reporting.Drawing.Unit.Inch(0.23000000417232513D));
            this.textBox70.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox70.Style.Font.Bold = true;
            this.textBox70.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox70.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox70.StyleName = "";
            // 
            // OutsideTrafficTotal
            // 
            this.OutsideTrafficTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "= CheckTransactionCount(Fields.OutsideTraffic)"));
            this.OutsideTrafficTotal.Format = "{0:N0}";
            this.OutsideTrafficTotal.Name = "OutsideTrafficTotal";
            this.OutsideTrafficTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4118056297302246D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            this.OutsideTrafficTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.OutsideTrafficTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.OutsideTrafficTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.OutsideTrafficTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.OutsideTrafficTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.OutsideTrafficTotal.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.OutsideTrafficTotal.Style.Font.Bold = true;
            this.OutsideTrafficTotal.Style.Font.Name = "Arial Unicode MS";
            this.OutsideTrafficTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.OutsideTrafficTotal.Style.LineColor = System.Drawing.Color.Transparent;
            this.OutsideTrafficTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.OutsideTrafficTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox74
            // 
            this.textBox74.Name = "textBox74";
            this.textBox74.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3018055260181427D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox74.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox74.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox74.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox74.Style.Font.Bold = true;
            this.textBox74.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox74.Style.LineColor = System.Drawing.Color.Transparent;
            this.textBox74.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox74.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox74.StyleName = "";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.TurnInRateDiff)"));
            this.pictureBox2.MimeType = "";
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2600955665111542D), Telerik.Reporting.Drawing.Unit.Inch(0.20999999344348907D));
            this.pictureBox2.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.pictureBox2.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.pictureBox2.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox2.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.pictureBox2.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.pictureBox2.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox2.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox2.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.pictureBox2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.pictureBox2.Style.Font.Bold = true;
            this.pictureBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.pictureBox2.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox2.StyleName = "";
            this.pictureBox2.Value = "";
            // 
            // TurnInRateDiff
            // 
            this.TurnInRateDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.TurnInRateDiff)"));
            formattingRule4.Filters.Add(new Telerik.Reporting.Filter("= Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule4.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule5.Filters.Add(new Telerik.Reporting.Filter("= Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule5.Style.Color = System.Drawing.Color.Brown;
            formattingRule6.Filters.Add(new Telerik.Reporting.Filter("= Fields.TurnInRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.TurnInRateDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule4,
            formattingRule5,
            formattingRule6});
            this.TurnInRateDiff.Format = "{0:N2}";
            this.TurnInRateDiff.Name = "TurnInRateDiff";
            this.TurnInRateDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8500000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.21000005304813385D));
            this.TurnInRateDiff.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.TurnInRateDiff.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.TurnInRateDiff.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.TurnInRateDiff.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.TurnInRateDiff.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TurnInRateDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.TurnInRateDiff.Style.Font.Bold = true;
            this.TurnInRateDiff.Style.Font.Name = "Arial Unicode MS";
            this.TurnInRateDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.TurnInRateDiff.Style.LineColor = System.Drawing.Color.DarkGray;
            this.TurnInRateDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.TurnInRateDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(this.TurnInRateDiff, "TurnInRateDiff");
            // 
            // TurnInRateTotal
            // 
            this.TurnInRateTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "= CheckSalesConversionOverview(Fields.TurnInRate)"));
            this.TurnInRateTotal.Name = "TurnInRateTotal";
            this.TurnInRateTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4100956916809082D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            this.TurnInRateTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.TurnInRateTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.TurnInRateTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.TurnInRateTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.TurnInRateTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.TurnInRateTotal.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.TurnInRateTotal.Style.Font.Bold = true;
            this.TurnInRateTotal.Style.Font.Name = "Arial Unicode MS";
            this.TurnInRateTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.TurnInRateTotal.Style.LineColor = System.Drawing.Color.DarkGray;
            this.TurnInRateTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.TurnInRateTotal.StyleName = "";
            // 
            // ValueInDiff
            // 
            this.ValueInDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.ValueInDiff)"));
            formattingRule7.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule7.Style.Color = System.Drawing.Color.Brown;
            formattingRule8.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule8.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule9.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.ValueInDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule7,
            formattingRule8,
            formattingRule9});
            this.ValueInDiff.Format = "{0:N2}";
            this.ValueInDiff.Name = "ValueInDiff";
            this.ValueInDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8500000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.21000005304813385D));
            this.ValueInDiff.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.ValueInDiff.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.ValueInDiff.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.ValueInDiff.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.ValueInDiff.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.ValueInDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.ValueInDiff.Style.Font.Bold = true;
            this.ValueInDiff.Style.Font.Name = "Arial Unicode MS";
            this.ValueInDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.ValueInDiff.Style.LineColor = System.Drawing.Color.DarkGray;
            this.ValueInDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.ValueInDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ValueInDiff.StyleName = "";
            resources.ApplyResources(this.ValueInDiff, "ValueInDiff");
            // 
            // ValueInTotal
            // 
            this.ValueInTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "= CheckTransactionCount(Fields.ValueIn)"));
            this.ValueInTotal.Format = "{0:N0}";
            this.ValueInTotal.Name = "ValueInTotal";
            this.ValueInTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.409999966621399D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            this.ValueInTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.ValueInTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.ValueInTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.ValueInTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.ValueInTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.ValueInTotal.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.ValueInTotal.Style.Font.Bold = true;
            this.ValueInTotal.Style.Font.Name = "Arial Unicode MS";
            this.ValueInTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.ValueInTotal.Style.LineColor = System.Drawing.Color.DarkGray;
            this.ValueInTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.ValueInTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.ValueInTotal.StyleName = "";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ValueInDiff)"));
            this.pictureBox4.MimeType = "";
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.25999999046325684D), Telerik.Reporting.Drawing.Unit.Inch(0.21000005304813385D));
            this.pictureBox4.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.pictureBox4.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.pictureBox4.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox4.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.pictureBox4.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.pictureBox4.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox4.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox4.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.pictureBox4.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.pictureBox4.Style.Font.Bold = true;
            this.pictureBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.pictureBox4.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox4.StyleName = "";
            this.pictureBox4.Value = "";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.OutsideTrafficDiff)"));
            this.pictureBox5.MimeType = "";
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2600000202655792D), Telerik.Reporting.Drawing.Unit.Inch(0.21000000834465027D));
            this.pictureBox5.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.pictureBox5.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.pictureBox5.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox5.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.pictureBox5.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.pictureBox5.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox5.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox5.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.pictureBox5.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.pictureBox5.Style.Font.Bold = true;
            this.pictureBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.pictureBox5.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox5.StyleName = "";
            this.pictureBox5.Value = "";
            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D), Telerik.Reporting.Drawing.Unit.Inch(0.25D));
            this.textBox2.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox2.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox2.Style.Font.Bold = true;
            this.textBox2.Style.Font.Name = "Arial Unicode MS";
            this.textBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox2.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.StyleName = "";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D), Telerik.Reporting.Drawing.Unit.Inch(0.21000000834465027D));
            this.textBox3.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox3.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox3.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox3.Style.Font.Bold = true;
            this.textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox3.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.StyleName = "";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D), Telerik.Reporting.Drawing.Unit.Inch(0.23000001907348633D));
            this.textBox4.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox4.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox4.Style.Font.Bold = true;
            this.textBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox4.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.StyleName = "";
            // 
            // textBox7
            // 
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.29999998211860657D), Telerik.Reporting.Drawing.Unit.Inch(0.21000005304813385D));
            this.textBox7.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox7.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox7.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox7.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox7.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox7.Style.Font.Bold = true;
            this.textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox7.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox7.StyleName = "";
            // 
            // SalesConversionDiff
            // 
            this.SalesConversionDiff.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckSalesConversionOverview(Fields.SalesConversionDiff)"));
            formattingRule10.Filters.Add(new Telerik.Reporting.Filter("= Fields.SalesConversionDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule10.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule11.Filters.Add(new Telerik.Reporting.Filter("= Fields.SalesConversionDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule12.Filters.Add(new Telerik.Reporting.Filter("= Fields.SalesConversionDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule12.Style.Color = System.Drawing.Color.Brown;
            this.SalesConversionDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule10,
            formattingRule11,
            formattingRule12});
            this.SalesConversionDiff.Culture = new System.Globalization.CultureInfo("");
            this.SalesConversionDiff.Format = "{0:N2}";
            this.SalesConversionDiff.Name = "SalesConversionDiff";
            this.SalesConversionDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8500000238418579D), Telerik.Reporting.Drawing.Unit.Inch(0.21000005304813385D));
            this.SalesConversionDiff.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.SalesConversionDiff.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.SalesConversionDiff.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.SalesConversionDiff.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.SalesConversionDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.SalesConversionDiff.Style.Font.Bold = true;
            this.SalesConversionDiff.Style.Font.Name = "Arial Unicode MS";
            this.SalesConversionDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.SalesConversionDiff.Style.LineColor = System.Drawing.Color.DarkGray;
            this.SalesConversionDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.SalesConversionDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SalesConversionDiff.StyleName = "";
            // 
            // SalesConversionTotal
            // 
            this.SalesConversionTotal.Bindings.Add(new Telerik.Reporting.Binding("Value", "= CheckSalesConversionOverview(Fields.SalesConversion)"));
            this.SalesConversionTotal.Name = "SalesConversionTotal";
            this.SalesConversionTotal.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4099998474121094D), Telerik.Reporting.Drawing.Unit.Inch(0.25000011920928955D));
            this.SalesConversionTotal.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.SalesConversionTotal.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.SalesConversionTotal.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.SalesConversionTotal.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.SalesConversionTotal.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.SalesConversionTotal.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.SalesConversionTotal.Style.Font.Bold = true;
            this.SalesConversionTotal.Style.Font.Name = "Arial Unicode MS";
            this.SalesConversionTotal.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.SalesConversionTotal.Style.LineColor = System.Drawing.Color.DarkGray;
            this.SalesConversionTotal.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.SalesConversionTotal.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.SalesConversionTotal.StyleName = "";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.SalesConversionDiff)"));
            this.pictureBox1.MimeType = "";
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.25999999046325684D), Telerik.Reporting.Drawing.Unit.Inch(0.21000000834465027D));
            this.pictureBox1.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.pictureBox1.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.pictureBox1.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox1.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.pictureBox1.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.pictureBox1.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox1.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox1.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.pictureBox1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.pictureBox1.Style.Font.Bold = true;
            this.pictureBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.pictureBox1.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox1.StyleName = "";
            this.pictureBox1.Value = "";
            // 
            // graphOutsideTrafficOverview
            // 
            this.graphOutsideTrafficOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphOutsideTrafficOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphOutsideTrafficOverview.Name = "graphOutsideTrafficOverview";
            this.graphOutsideTrafficOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphOutsideTrafficOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphOutsideTrafficOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4118056297302246D), Telerik.Reporting.Drawing.Unit.Inch(0.22999997437000275D));
            this.graphOutsideTrafficOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphOutsideTrafficOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphOutsideTrafficOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphOutsideTrafficOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphOutsideTrafficOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.graphOutsideTrafficOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphOutsideTrafficOverview.Style.Font.Bold = true;
            this.graphOutsideTrafficOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.graphOutsideTrafficOverview.Style.LineColor = System.Drawing.Color.Transparent;
            this.graphOutsideTrafficOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphOutsideTrafficOverview.StyleName = "";
            // 
            // graphTurnInRateOverview
            // 
            this.graphTurnInRateOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphTurnInRateOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTurnInRateOverview.Name = "graphTurnInRateOverview";
            this.graphTurnInRateOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphTurnInRateOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTurnInRateOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4100956916809082D), Telerik.Reporting.Drawing.Unit.Inch(0.22999997437000275D));
            this.graphTurnInRateOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphTurnInRateOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphTurnInRateOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphTurnInRateOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphTurnInRateOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.graphTurnInRateOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphTurnInRateOverview.Style.Font.Bold = true;
            this.graphTurnInRateOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.graphTurnInRateOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.graphTurnInRateOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphTurnInRateOverview.StyleName = "";
            // 
            // graphTotalVisitorsOverview
            // 
            this.graphTotalVisitorsOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphTotalVisitorsOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTotalVisitorsOverview.Name = "graphTotalVisitorsOverview";
            this.graphTotalVisitorsOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphTotalVisitorsOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTotalVisitorsOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.409999966621399D), Telerik.Reporting.Drawing.Unit.Inch(0.22999997437000275D));
            this.graphTotalVisitorsOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphTotalVisitorsOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphTotalVisitorsOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphTotalVisitorsOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphTotalVisitorsOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.graphTotalVisitorsOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphTotalVisitorsOverview.Style.Font.Bold = true;
            this.graphTotalVisitorsOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.graphTotalVisitorsOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.graphTotalVisitorsOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphTotalVisitorsOverview.StyleName = "";
            // 
            // graphSalesConversionOverview
            // 
            this.graphSalesConversionOverview.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphSalesConversionOverview.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphSalesConversionOverview.Name = "graphSalesConversionOverview";
            this.graphSalesConversionOverview.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphSalesConversionOverview.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphSalesConversionOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4099998474121094D), Telerik.Reporting.Drawing.Unit.Inch(0.22999997437000275D));
            this.graphSalesConversionOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphSalesConversionOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphSalesConversionOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphSalesConversionOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphSalesConversionOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.graphSalesConversionOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphSalesConversionOverview.Style.Font.Bold = true;
            this.graphSalesConversionOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.graphSalesConversionOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.graphSalesConversionOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphSalesConversionOverview.StyleName = "";
            // 
            // textBox13
            // 
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20007337629795074D), Telerik.Reporting.Drawing.Unit.Inch(0.1899999976158142D));
            this.textBox13.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox13.Style.Font.Bold = false;
            this.textBox13.Style.Font.Name = "Arial Unicode MS";
            this.textBox13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox13.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox13.StyleName = "";
            // 
            // textBox17
            // 
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.20007337629795074D), Telerik.Reporting.Drawing.Unit.Inch(0.1899999976158142D));
            this.textBox17.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox17.Style.Font.Bold = false;
            this.textBox17.Style.Font.Name = "Arial Unicode MS";
            this.textBox17.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox17.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox17.StyleName = "";
            // 
            // textBox21
            // 
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19999997317790985D), Telerik.Reporting.Drawing.Unit.Inch(0.1899999976158142D));
            this.textBox21.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox21.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox21.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox21.Style.Font.Bold = false;
            this.textBox21.Style.Font.Name = "Arial Unicode MS";
            this.textBox21.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox21.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox21.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox21.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox21.StyleName = "";
            // 
            // outsideTrafficOverview
            // 
            this.outsideTrafficOverview.Name = "outsideTrafficOverview";
            this.outsideTrafficOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4118056297302246D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            this.outsideTrafficOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.outsideTrafficOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.outsideTrafficOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.outsideTrafficOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.outsideTrafficOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.outsideTrafficOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.outsideTrafficOverview.Style.Font.Bold = false;
            this.outsideTrafficOverview.Style.Font.Name = "Arial Unicode MS";
            this.outsideTrafficOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.outsideTrafficOverview.Style.LineColor = System.Drawing.Color.Transparent;
            this.outsideTrafficOverview.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.outsideTrafficOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.outsideTrafficOverview.StyleName = "";
            resources.ApplyResources(this.outsideTrafficOverview, "outsideTrafficOverview");
            // 
            // turnInRateOverview
            // 
            this.turnInRateOverview.Name = "turnInRateOverview";
            this.turnInRateOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4100956916809082D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000274181366D));
            this.turnInRateOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.turnInRateOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.turnInRateOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.turnInRateOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.turnInRateOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.turnInRateOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.turnInRateOverview.Style.Font.Bold = false;
            this.turnInRateOverview.Style.Font.Name = "Arial Unicode MS";
            this.turnInRateOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.turnInRateOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.turnInRateOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.turnInRateOverview.StyleName = "";
            // 
            // valueInOverview
            // 
            this.valueInOverview.Name = "valueInOverview";
            this.valueInOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.409999966621399D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            this.valueInOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.valueInOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.valueInOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.valueInOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.valueInOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.valueInOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.valueInOverview.Style.Font.Bold = false;
            this.valueInOverview.Style.Font.Name = "Arial Unicode MS";
            this.valueInOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.valueInOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.valueInOverview.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.valueInOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.valueInOverview.StyleName = "";
            // 
            // salesConversionOverview
            // 
            this.salesConversionOverview.Name = "salesConversionOverview";
            this.salesConversionOverview.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4099998474121094D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            this.salesConversionOverview.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.salesConversionOverview.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.salesConversionOverview.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.salesConversionOverview.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.salesConversionOverview.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.salesConversionOverview.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.salesConversionOverview.Style.Font.Bold = false;
            this.salesConversionOverview.Style.Font.Name = "Arial Unicode MS";
            this.salesConversionOverview.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.salesConversionOverview.Style.LineColor = System.Drawing.Color.DarkGray;
            this.salesConversionOverview.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.salesConversionOverview.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.salesConversionOverview.StyleName = "";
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
            // errorMessage
            // 
            this.errorMessage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.05768246203660965D), Telerik.Reporting.Drawing.Unit.Inch(0.44158798456192017D));
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.389999866485596D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.errorMessage.Style.Color = System.Drawing.Color.Brown;
            this.errorMessage.Style.Font.Name = "Arial Unicode MS";
            this.errorMessage.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.errorMessage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorMessage.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            resources.ApplyResources(this.errorMessage, "errorMessage");
            // 
            // areaSeries1
            // 
            this.areaSeries1.AreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            group31.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.Date"));
            group31.Name = "dateGroup";
            group31.Sortings.Add(new Telerik.Reporting.Sorting("= Fields.Date", Telerik.Reporting.SortDirection.Asc));
            this.areaSeries1.CategoryGroup = group31;
            this.areaSeries1.CoordinateSystem = this.cartesianCoordinateSystem1;
            resources.ApplyResources(this.areaSeries1, "areaSeries1");
            this.areaSeries1.DataPointLabelStyle.Visible = false;
            this.areaSeries1.DataPointStyle.Visible = false;
            this.areaSeries1.LegendItem.Value = resources.GetString("areaSeries1.LegendItem.Value");
            this.areaSeries1.MarkerSize = Telerik.Reporting.Drawing.Unit.Mm(2D);
            this.areaSeries1.Name = "areaSeries1";
            group32.Name = "seriesGroup";
            this.areaSeries1.SeriesGroup = group32;
            this.areaSeries1.ToolTip.Text = resources.GetString("areaSeries1.ToolTip.Text");
            this.areaSeries1.ToolTip.Title = resources.GetString("areaSeries1.ToolTip.Title");
            this.areaSeries1.Y = "= Sum(Fields.OutsideTraffic)";
            // 
            // cartesianCoordinateSystem1
            // 
            this.cartesianCoordinateSystem1.Name = "cartesianCoordinateSystem1";
            this.cartesianCoordinateSystem1.XAxis = this.graphAxis2;
            this.cartesianCoordinateSystem1.YAxis = this.graphAxis1;
            // 
            // graphAxis2
            // 
            this.graphAxis2.MajorGridLineStyle.BorderColor.Default = System.Drawing.Color.Transparent;
            this.graphAxis2.MajorGridLineStyle.Color = System.Drawing.Color.Transparent;
            this.graphAxis2.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphAxis2.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            this.graphAxis2.MinorGridLineStyle.Color = System.Drawing.Color.Transparent;
            this.graphAxis2.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphAxis2.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            this.graphAxis2.MinorGridLineStyle.Visible = false;
            this.graphAxis2.Name = "graphAxis2";
            this.graphAxis2.Scale = categoryScale1;
            // 
            // graphAxis1
            // 
            this.graphAxis1.MajorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphAxis1.MajorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            this.graphAxis1.MinorGridLineStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphAxis1.MinorGridLineStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Pixel(1D);
            this.graphAxis1.MinorGridLineStyle.Visible = false;
            this.graphAxis1.Name = "graphAxis1";
            this.graphAxis1.Scale = numericalScale1;
            // 
            // htmlTextBoxFooterWatermark
            // 
            this.htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08666769415140152D), Telerik.Reporting.Drawing.Unit.Inch(0.457812637090683D));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8702423572540283D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            resources.ApplyResources(this.htmlTextBoxFooterWatermark, "htmlTextBoxFooterWatermark");
            // 
            // pageFooterWatermark
            // 
            this.pageFooterWatermark.Height = Telerik.Reporting.Drawing.Unit.Inch(0.7604165077209473D);
            this.pageFooterWatermark.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber,
            this.htmlTextBoxReportCode});
            this.pageFooterWatermark.Name = "pageFooterWatermark";
            // 
            // htmlTextBoxPageNumber
            // 
            this.htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.521815776824951D), Telerik.Reporting.Drawing.Unit.Inch(0.4791666567325592D));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxPageNumber.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxPageNumber.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxPageNumber.Style.Visible = true;
            resources.ApplyResources(this.htmlTextBoxPageNumber, "htmlTextBoxPageNumber");
            // 
            // htmlTextBoxReportCode
            // 
            this.htmlTextBoxReportCode.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.521814823150635D), Telerik.Reporting.Drawing.Unit.Inch(0.2624702453613281D));
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.htmlTextBoxReportCode.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxReportCode.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxReportCode.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxReportCode.Style.Visible = true;
            resources.ApplyResources(this.htmlTextBoxReportCode, "htmlTextBoxReportCode");
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterWatermark});
            this.Name = "SalesConversionDaily";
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
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            this.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.Style.Font.Name = "Calibri Light";
            this.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.519999980926514D);
            this.NeedDataSource += new System.EventHandler(this.SalesConversionDaily_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion
    }
}
