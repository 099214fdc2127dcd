namespace TormeTo
{
    public partial class MallDailyReport : Telerik.Reporting.Report
    {
        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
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
            Telerik.Reporting.Drawing.FormattingRule formattingRule1 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule2 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule3 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule4 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule5 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule6 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule7 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule8 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule9 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter9 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter11 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter13 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter15 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.todaysHourlyFootfallTrendSectionPanel = new Telerik.Reporting.Panel();
            this.graphTodayHourlyFootfall = new Telerik.Reporting.Graph();
            this.titleHourlyTrend_txt = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.tooltipHourlyTrend_txt = new Telerik.Reporting.TextBox();
            this.shoppingMallOverviewSectionPanel = new Telerik.Reporting.Panel();
            this.overviewTable = new Telerik.Reporting.Table();
            this.textBox43 = new Telerik.Reporting.TextBox();
            this.textBox44 = new Telerik.Reporting.TextBox();
            this.totalVisitorDiff = new Telerik.Reporting.TextBox();
            this.textBox47 = new Telerik.Reporting.TextBox();
            this.textBox48 = new Telerik.Reporting.TextBox();
            this.textBox56 = new Telerik.Reporting.TextBox();
            this.textBox59 = new Telerik.Reporting.TextBox();
            this.textBox65 = new Telerik.Reporting.TextBox();
            this.textBox70 = new Telerik.Reporting.TextBox();
            this.totalVisitorsValue = new Telerik.Reporting.TextBox();
            this.textBox74 = new Telerik.Reporting.TextBox();
            this.viisitDurationDiff = new Telerik.Reporting.TextBox();
            this.visitDurationValue = new Telerik.Reporting.TextBox();
            this.returningCustomerDiff = new Telerik.Reporting.TextBox();
            this.returningCustomerValue = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.peakHourFootfall = new Telerik.Reporting.TextBox();
            this.peakHourValue = new Telerik.Reporting.TextBox();
            this.graphTotalVisitor = new Telerik.Reporting.Graph();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.totalVisitorsTitle = new Telerik.Reporting.TextBox();
            this.visitorDurationTitle = new Telerik.Reporting.TextBox();
            this.returningCustomerTitle = new Telerik.Reporting.TextBox();
            this.peakHourTitle = new Telerik.Reporting.TextBox();
            this.pictureBox5 = new Telerik.Reporting.PictureBox();
            this.pictureBox6 = new Telerik.Reporting.PictureBox();
            this.pictureBox7 = new Telerik.Reporting.PictureBox();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.textBox23 = new Telerik.Reporting.TextBox();
            this.graph1 = new Telerik.Reporting.Graph();
            this.titleDailyOverview_txt = new Telerik.Reporting.TextBox();
            this.sectionLine = new Telerik.Reporting.Shape();
            this.tooltipDailyOverview_txt = new Telerik.Reporting.TextBox();
            this.hourlyFootfallPerCorridorSectionPanel = new Telerik.Reporting.Panel();
            this.titleHourlyDataPerAreaTag_txt = new Telerik.Reporting.TextBox();
            this.shape3 = new Telerik.Reporting.Shape();
            this.tooltipHourlyDataPerAreaTag_txt = new Telerik.Reporting.TextBox();
            this.hourlyTrafficPerZoneSectionPanel = new Telerik.Reporting.Panel();
            this.hourlyTrafficPerZoneTitle = new Telerik.Reporting.TextBox();
            this.crossTabHourlyTraffic = new Telerik.Reporting.Crosstab();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox15 = new Telerik.Reporting.TextBox();
            this.shape4 = new Telerik.Reporting.Shape();
            this.hourlyFootfallPerAreaSectionPanel = new Telerik.Reporting.Panel();
            this.hourlyFootfallPerAreaTitle = new Telerik.Reporting.TextBox();
            this.shape5 = new Telerik.Reporting.Shape();
            this.panel4 = new Telerik.Reporting.Panel();
            this.dailyFootfallTrendSectionPanel = new Telerik.Reporting.Panel();
            this.graphDailyFootfall = new Telerik.Reporting.Graph();
            this.titleLast30DaysTrend_txt = new Telerik.Reporting.TextBox();
            this.shape2 = new Telerik.Reporting.Shape();
            this.tooltipLast30DaysTrend_txt = new Telerik.Reporting.TextBox();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBox1 = new Telerik.Reporting.HtmlTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // textBox14
            // 
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.5999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBox14.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox14.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox14.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox14.Style.Font.Name = "Arial Unicode MS";
            this.textBox14.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox14.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox14.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox14.StyleName = "Normal.TableGroup";
            this.textBox14.Value = "= Fields.Hour";
            // 
            // textBox16
            // 
            this.textBox16.Format = "{0:d}";
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.8399999141693115D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBox16.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox16.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox16.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox16.Style.Font.Name = "Arial Unicode MS";
            this.textBox16.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox16.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox16.Style.Visible = false;
            this.textBox16.StyleName = "Normal.TableGroup";
            this.textBox16.Value = "= Fields.CorridorName";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(30.399999618530273D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.errorBox,
            this.dayDate,
            this.todaysHourlyFootfallTrendSectionPanel,
            this.shoppingMallOverviewSectionPanel,
            this.hourlyFootfallPerCorridorSectionPanel,
            this.hourlyTrafficPerZoneSectionPanel,
            this.hourlyFootfallPerAreaSectionPanel,
            this.panel4,
            this.dailyFootfallTrendSectionPanel,
            this.errorMessage});
            this.detail.Name = "detail";
            this.detail.Style.Font.Name = "Calibri Light";
            // 
            // reportTitle
            // 
            this.reportTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(3.9365557313431054E-05D));
            this.reportTitle.Name = "reportTitle";
            this.reportTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.73224401473999D), Telerik.Reporting.Drawing.Unit.Inch(0.32499998807907104D));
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
            this.errorBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.43811020255088806D));
            this.errorBox.Multiline = false;
            this.errorBox.Name = "errorBox";
            this.errorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9842522740364075D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.errorBox.Style.Color = System.Drawing.Color.Transparent;
            this.errorBox.Style.Font.Name = "Calibri Light";
            this.errorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorBox.Value = "";
            // 
            // dayDate
            // 
            this.dayDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.2380315512418747D));
            this.dayDate.Name = "dayDate";
            this.dayDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730000019073486D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.dayDate.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.dayDate.Style.Font.Name = "Arial Unicode MS";
            this.dayDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.dayDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.dayDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.dayDate.Value = "";
            // 
            // todaysHourlyFootfallTrendSectionPanel
            // 
            this.todaysHourlyFootfallTrendSectionPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.todaysHourlyFootfallTrendSectionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.graphTodayHourlyFootfall,
            this.titleHourlyTrend_txt,
            this.shape1,
            this.tooltipHourlyTrend_txt});
            this.todaysHourlyFootfallTrendSectionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.016428664326667786D), Telerik.Reporting.Drawing.Unit.Cm(7.435399532318115D));
            this.todaysHourlyFootfallTrendSectionPanel.Name = "todaysHourlyFootfallTrendSectionPanel";
            this.todaysHourlyFootfallTrendSectionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.094200134277344D), Telerik.Reporting.Drawing.Unit.Cm(6.3646011352539062D));
            // 
            // graphTodayHourlyFootfall
            // 
            this.graphTodayHourlyFootfall.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphTodayHourlyFootfall.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTodayHourlyFootfall.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06956402212381363D), Telerik.Reporting.Drawing.Unit.Inch(0.8522050380706787D));
            this.graphTodayHourlyFootfall.Name = "graphTodayHourlyFootfall";
            this.graphTodayHourlyFootfall.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphTodayHourlyFootfall.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTodayHourlyFootfall.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.537744998931885D), Telerik.Reporting.Drawing.Unit.Inch(1.5354329347610474D));
            this.graphTodayHourlyFootfall.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphTodayHourlyFootfall.Style.Font.Name = "Arial Unicode MS";
            this.graphTodayHourlyFootfall.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.graphTodayHourlyFootfall.Style.LineColor = System.Drawing.Color.Black;
            // 
            // titleHourlyTrend_txt
            // 
            this.titleHourlyTrend_txt.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.titleHourlyTrend_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.040038425475358963D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.titleHourlyTrend_txt.Name = "titleHourlyTrend_txt";
            this.titleHourlyTrend_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.420000076293945D), Telerik.Reporting.Drawing.Unit.Inch(0.43000033497810364D));
            this.titleHourlyTrend_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.titleHourlyTrend_txt.Style.Font.Name = "Arial Unicode MS";
            this.titleHourlyTrend_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.titleHourlyTrend_txt.Value = "";
            // 
            // shape1
            // 
            this.shape1.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Cm(0.9653012156486511D));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730000019073486D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.shape1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            // 
            // tooltipHourlyTrend_txt
            // 
            this.tooltipHourlyTrend_txt.CanGrow = false;
            this.tooltipHourlyTrend_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.17779922485351562D), Telerik.Reporting.Drawing.Unit.Cm(1.199799656867981D));
            this.tooltipHourlyTrend_txt.Name = "tooltipHourlyTrend_txt";
            this.tooltipHourlyTrend_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.794198989868164D), Telerik.Reporting.Drawing.Unit.Cm(0.69999986886978149D));
            this.tooltipHourlyTrend_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipHourlyTrend_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.tooltipHourlyTrend_txt.Value = "Hourly trend of the total number of shopper who entered the building from the ent" +
                "rances. Only counters marked as “entrance” will be included in this graph." +
                "\r\n";
            // 
            // shoppingMallOverviewSectionPanel
            // 
            this.shoppingMallOverviewSectionPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.shoppingMallOverviewSectionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.overviewTable,
            this.titleDailyOverview_txt,
            this.sectionLine,
            this.tooltipDailyOverview_txt});
            this.shoppingMallOverviewSectionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.016328632831573486D), Telerik.Reporting.Drawing.Unit.Cm(2.0999999046325684D));
            this.shoppingMallOverviewSectionPanel.Name = "shoppingMallOverviewSectionPanel";
            this.shoppingMallOverviewSectionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.094200134277344D), Telerik.Reporting.Drawing.Unit.Cm(5.3351998329162598D));
            // 
            // overviewTable
            // 
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.3351861536502838D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.18028585612773895D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8716177940368652D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.1972406506538391D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.3351861536502838D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.1791614145040512D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8370571732521057D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.1972406506538391D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.3351856768131256D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.1791614145040512D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.892353892326355D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.19716832041740417D)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.4442572593688965D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.2500001788139343D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.22999998927116394D)));
            this.overviewTable.Body.SetCellContent(1, 3, this.textBox43);
            this.overviewTable.Body.SetCellContent(1, 7, this.textBox44);
            this.overviewTable.Body.SetCellContent(2, 2, this.totalVisitorDiff);
            this.overviewTable.Body.SetCellContent(2, 3, this.textBox47);
            this.overviewTable.Body.SetCellContent(2, 4, this.textBox48);
            this.overviewTable.Body.SetCellContent(2, 7, this.textBox56);
            this.overviewTable.Body.SetCellContent(2, 8, this.textBox59);
            this.overviewTable.Body.SetCellContent(3, 3, this.textBox65);
            this.overviewTable.Body.SetCellContent(3, 7, this.textBox70);
            this.overviewTable.Body.SetCellContent(1, 0, this.totalVisitorsValue, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 0, this.textBox74);
            this.overviewTable.Body.SetCellContent(2, 6, this.viisitDurationDiff);
            this.overviewTable.Body.SetCellContent(1, 4, this.visitDurationValue, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 10, this.returningCustomerDiff);
            this.overviewTable.Body.SetCellContent(1, 8, this.returningCustomerValue, 1, 3);
            this.overviewTable.Body.SetCellContent(1, 11, this.textBox2);
            this.overviewTable.Body.SetCellContent(2, 11, this.textBox3);
            this.overviewTable.Body.SetCellContent(3, 11, this.textBox4);
            this.overviewTable.Body.SetCellContent(2, 12, this.peakHourFootfall);
            this.overviewTable.Body.SetCellContent(1, 12, this.peakHourValue);
            this.overviewTable.Body.SetCellContent(3, 0, this.graphTotalVisitor, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 3, this.textBox13);
            this.overviewTable.Body.SetCellContent(0, 7, this.textBox17);
            this.overviewTable.Body.SetCellContent(0, 11, this.textBox21);
            this.overviewTable.Body.SetCellContent(0, 0, this.totalVisitorsTitle, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 4, this.visitorDurationTitle, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 8, this.returningCustomerTitle, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 12, this.peakHourTitle);
            this.overviewTable.Body.SetCellContent(2, 1, this.pictureBox5);
            this.overviewTable.Body.SetCellContent(2, 5, this.pictureBox6);
            this.overviewTable.Body.SetCellContent(2, 9, this.pictureBox7);
            this.overviewTable.Body.SetCellContent(3, 4, this.textBox20, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 8, this.textBox22, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 12, this.textBox23);
            tableGroup1.Name = "group40";
            tableGroup3.Name = "group39";
            tableGroup4.Name = "group7";
            tableGroup5.Name = "group36";
            tableGroup6.Name = "group28";
            tableGroup7.Name = "group26";
            tableGroup8.Name = "tableGroup2";
            tableGroup9.Name = "group38";
            tableGroup10.Name = "group43";
            tableGroup11.Name = "group41";
            tableGroup12.Name = "group42";
            tableGroup13.Name = "group9";
            tableGroup14.Name = "group11";
            this.overviewTable.ColumnGroups.Add(tableGroup1);
            this.overviewTable.ColumnGroups.Add(tableGroup3);
            this.overviewTable.ColumnGroups.Add(tableGroup4);
            this.overviewTable.ColumnGroups.Add(tableGroup5);
            this.overviewTable.ColumnGroups.Add(tableGroup6);
            this.overviewTable.ColumnGroups.Add(tableGroup7);
            this.overviewTable.ColumnGroups.Add(tableGroup8);
            this.overviewTable.ColumnGroups.Add(tableGroup9);
            this.overviewTable.ColumnGroups.Add(tableGroup10);
            this.overviewTable.ColumnGroups.Add(tableGroup11);
            this.overviewTable.ColumnGroups.Add(tableGroup12);
            this.overviewTable.ColumnGroups.Add(tableGroup13);
            this.overviewTable.ColumnGroups.Add(tableGroup14);
            this.overviewTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.totalVisitorsTitle,
            this.textBox13,
            this.visitorDurationTitle,
            this.textBox17,
            this.returningCustomerTitle,
            this.textBox21,
            this.peakHourTitle,
            this.totalVisitorsValue,
            this.textBox43,
            this.visitDurationValue,
            this.textBox44,
            this.returningCustomerValue,
            this.textBox2,
            this.peakHourValue,
            this.textBox74,
            this.pictureBox5,
            this.totalVisitorDiff,
            this.textBox47,
            this.textBox48,
            this.pictureBox6,
            this.viisitDurationDiff,
            this.textBox56,
            this.textBox59,
            this.pictureBox7,
            this.returningCustomerDiff,
            this.textBox3,
            this.peakHourFootfall,
            this.graphTotalVisitor,
            this.textBox65,
            this.textBox20,
            this.textBox70,
            this.textBox22,
            this.textBox4,
            this.textBox23,
            this.graph1});
            this.overviewTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.27250730991363525D), Telerik.Reporting.Drawing.Unit.Inch(0.8799999952316284D));
            this.overviewTable.Name = "overviewTable";
            tableGroup16.Name = "group13";
            tableGroup17.Name = "group6";
            tableGroup18.Name = "group12";
            tableGroup19.Name = "group35";
            tableGroup15.ChildGroups.Add(tableGroup16);
            tableGroup15.ChildGroups.Add(tableGroup17);
            tableGroup15.ChildGroups.Add(tableGroup18);
            tableGroup15.ChildGroups.Add(tableGroup19);
            tableGroup15.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup15.Name = "detailTableGroup";
            this.overviewTable.RowGroups.Add(tableGroup15);
            this.overviewTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.181102275848389D), Telerik.Reporting.Drawing.Unit.Inch(0.8800001740455627D));
            this.overviewTable.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.overviewTable.Style.Font.Name = "Calibri Light";
            this.overviewTable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.overviewTable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox43
            // 
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19724057614803314D), Telerik.Reporting.Drawing.Unit.Inch(0.2500001788139343D));
            this.textBox43.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox43.Style.Font.Bold = false;
            this.textBox43.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox43.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox43.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox43.StyleName = "";
            // 
            // textBox44
            // 
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19724057614803314D), Telerik.Reporting.Drawing.Unit.Inch(0.2500001788139343D));
            this.textBox44.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox44.Style.Font.Bold = false;
            this.textBox44.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox44.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox44.StyleName = "";
            // 
            // totalVisitorDiff
            // 
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("=Fields.ValueInDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule1.Style.Color = System.Drawing.Color.Brown;
            formattingRule2.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule2.StopIfTrue = true;
            formattingRule3.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule3.Style.Color = System.Drawing.Color.SeaGreen;
            this.totalVisitorDiff.ConditionalFormatting.Add(formattingRule1);
            this.totalVisitorDiff.ConditionalFormatting.Add(formattingRule2);
            this.totalVisitorDiff.ConditionalFormatting.Add(formattingRule3);
            this.totalVisitorDiff.Format = "{0:N2}";
            this.totalVisitorDiff.Name = "totalVisitorDiff";
            this.totalVisitorDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8716176152229309D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.totalVisitorDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.totalVisitorDiff.Style.Font.Bold = false;
            this.totalVisitorDiff.Style.Font.Name = "Arial Unicode MS";
            this.totalVisitorDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.totalVisitorDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.totalVisitorDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.totalVisitorDiff.StyleName = "";
            this.totalVisitorDiff.Value = "=(Fields.ValueInDiff) + \"%\"";
            // 
            // textBox47
            // 
            this.textBox47.Name = "textBox47";
            this.textBox47.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19724057614803314D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox47.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox47.Style.Font.Bold = false;
            this.textBox47.Style.Font.Name = "Calibri Light";
            this.textBox47.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox47.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox47.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox47.StyleName = "";
            // 
            // textBox48
            // 
            this.textBox48.Name = "textBox48";
            this.textBox48.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3351861834526062D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox48.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox48.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox48.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox48.Style.Font.Bold = false;
            this.textBox48.Style.Font.Name = "Calibri Light";
            this.textBox48.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox48.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox48.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox48.StyleName = "";
            // 
            // textBox56
            // 
            this.textBox56.Name = "textBox56";
            this.textBox56.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19724057614803314D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox56.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox56.Style.Font.Bold = false;
            this.textBox56.Style.Font.Name = "Calibri Light";
            this.textBox56.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox56.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox56.StyleName = "";
            // 
            // textBox59
            // 
            this.textBox59.Name = "textBox59";
            this.textBox59.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3351856768131256D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox59.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox59.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox59.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox59.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox59.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox59.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox59.Style.Font.Bold = false;
            this.textBox59.Style.Font.Name = "Calibri Light";
            this.textBox59.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox59.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox59.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox59.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox59.StyleName = "";
            // 
            // textBox65
            // 
            this.textBox65.Name = "textBox65";
            this.textBox65.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19724057614803314D), Telerik.Reporting.Drawing.Unit.Inch(0.22999998927116394D));
            this.textBox65.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox65.Style.Font.Bold = false;
            this.textBox65.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox65.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox65.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox65.StyleName = "";
            // 
            // textBox70
            // 
            this.textBox70.Name = "textBox70";
            this.textBox70.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19724057614803314D), Telerik.Reporting.Drawing.Unit.Inch(0.22999998927116394D));
            this.textBox70.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox70.Style.Font.Bold = false;
            this.textBox70.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox70.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox70.StyleName = "";
            // 
            // totalVisitorsValue
            // 
            this.totalVisitorsValue.Format = "{0:N0}";
            this.totalVisitorsValue.Name = "totalVisitorsValue";
            this.totalVisitorsValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3870896100997925D), Telerik.Reporting.Drawing.Unit.Inch(0.2500001788139343D));
            this.totalVisitorsValue.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.totalVisitorsValue.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.totalVisitorsValue.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.totalVisitorsValue.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.totalVisitorsValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.totalVisitorsValue.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.totalVisitorsValue.Style.Font.Bold = false;
            this.totalVisitorsValue.Style.Font.Name = "Arial Unicode MS";
            this.totalVisitorsValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.totalVisitorsValue.Style.LineColor = System.Drawing.Color.Transparent;
            this.totalVisitorsValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.totalVisitorsValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.totalVisitorsValue.Value = "=Fields.ValueIn";
            // 
            // textBox74
            // 
            this.textBox74.Name = "textBox74";
            this.textBox74.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.3351861834526062D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox74.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox74.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox74.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox74.Style.Font.Bold = false;
            this.textBox74.Style.Font.Name = "Calibri Light";
            this.textBox74.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox74.Style.LineColor = System.Drawing.Color.Transparent;
            this.textBox74.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox74.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox74.StyleName = "";
            // 
            // viisitDurationDiff
            // 
            formattingRule4.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule4.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule5.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule5.Style.Color = System.Drawing.Color.Brown;
            formattingRule6.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.viisitDurationDiff.ConditionalFormatting.Add(formattingRule4);
            this.viisitDurationDiff.ConditionalFormatting.Add(formattingRule5);
            this.viisitDurationDiff.ConditionalFormatting.Add(formattingRule6);
            this.viisitDurationDiff.Format = "{0:N2}";
            this.viisitDurationDiff.Name = "viisitDurationDiff";
            this.viisitDurationDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8370571732521057D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.viisitDurationDiff.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.viisitDurationDiff.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.viisitDurationDiff.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.viisitDurationDiff.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.viisitDurationDiff.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.viisitDurationDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.viisitDurationDiff.Style.Font.Bold = false;
            this.viisitDurationDiff.Style.Font.Name = "Arial Unicode MS";
            this.viisitDurationDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.viisitDurationDiff.Style.LineColor = System.Drawing.Color.DarkGray;
            this.viisitDurationDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.viisitDurationDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.viisitDurationDiff.Value = "=(Fields.VisitDurationDiff) + \"%\"";
            // 
            // visitDurationValue
            // 
            this.visitDurationValue.Name = "visitDurationValue";
            this.visitDurationValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3514047861099243D), Telerik.Reporting.Drawing.Unit.Inch(0.2500001788139343D));
            this.visitDurationValue.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.visitDurationValue.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.visitDurationValue.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.visitDurationValue.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.visitDurationValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.visitDurationValue.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.visitDurationValue.Style.Font.Bold = false;
            this.visitDurationValue.Style.Font.Name = "Arial Unicode MS";
            this.visitDurationValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.visitDurationValue.Style.LineColor = System.Drawing.Color.DarkGray;
            this.visitDurationValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitDurationValue.StyleName = "";
            this.visitDurationValue.Value = "=(Fields.VisitDuration)+ \"min\"";
            // 
            // returningCustomerDiff
            // 
            formattingRule7.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule7.Style.Color = System.Drawing.Color.Brown;
            formattingRule8.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule8.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule9.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.returningCustomerDiff.ConditionalFormatting.Add(formattingRule7);
            this.returningCustomerDiff.ConditionalFormatting.Add(formattingRule8);
            this.returningCustomerDiff.ConditionalFormatting.Add(formattingRule9);
            this.returningCustomerDiff.Format = "{0:N2}";
            this.returningCustomerDiff.Name = "returningCustomerDiff";
            this.returningCustomerDiff.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8923538327217102D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.returningCustomerDiff.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.returningCustomerDiff.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.returningCustomerDiff.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.returningCustomerDiff.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.returningCustomerDiff.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.returningCustomerDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.returningCustomerDiff.Style.Font.Bold = false;
            this.returningCustomerDiff.Style.Font.Name = "Arial Unicode MS";
            this.returningCustomerDiff.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.returningCustomerDiff.Style.LineColor = System.Drawing.Color.DarkGray;
            this.returningCustomerDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.returningCustomerDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningCustomerDiff.StyleName = "";
            this.returningCustomerDiff.Value = "=(Fields.ReturningRateDiff)+\"%\"";
            // 
            // returningCustomerValue
            // 
            this.returningCustomerValue.Format = "{0:N0}";
            this.returningCustomerValue.Name = "returningCustomerValue";
            this.returningCustomerValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.406700849533081D), Telerik.Reporting.Drawing.Unit.Inch(0.2500001788139343D));
            this.returningCustomerValue.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.returningCustomerValue.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.returningCustomerValue.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.returningCustomerValue.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.returningCustomerValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.returningCustomerValue.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.returningCustomerValue.Style.Font.Bold = false;
            this.returningCustomerValue.Style.Font.Name = "Arial Unicode MS";
            this.returningCustomerValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.returningCustomerValue.Style.LineColor = System.Drawing.Color.DarkGray;
            this.returningCustomerValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.returningCustomerValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningCustomerValue.StyleName = "";
            this.returningCustomerValue.Value = "=(Fields.ReturningRate) + \"%\"";
            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19716830551624298D), Telerik.Reporting.Drawing.Unit.Inch(0.2500001788139343D));
            this.textBox2.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox2.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox2.Style.Font.Bold = false;
            this.textBox2.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox2.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.StyleName = "";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19716830551624298D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.textBox3.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox3.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox3.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox3.Style.Font.Bold = false;
            this.textBox3.Style.Font.Name = "Calibri Light";
            this.textBox3.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox3.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.StyleName = "";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19716830551624298D), Telerik.Reporting.Drawing.Unit.Inch(0.22999998927116394D));
            this.textBox4.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox4.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox4.Style.Font.Bold = false;
            this.textBox4.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox4.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.StyleName = "";
            // 
            // peakHourFootfall
            // 
            this.peakHourFootfall.Name = "peakHourFootfall";
            this.peakHourFootfall.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4442572593688965D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.peakHourFootfall.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.peakHourFootfall.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.peakHourFootfall.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.peakHourFootfall.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.peakHourFootfall.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.peakHourFootfall.Style.Font.Bold = false;
            this.peakHourFootfall.Style.Font.Name = "Arial Unicode MS";
            this.peakHourFootfall.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.peakHourFootfall.Style.LineColor = System.Drawing.Color.DarkGray;
            this.peakHourFootfall.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.peakHourFootfall.StyleName = "";
            // 
            // peakHourValue
            // 
            this.peakHourValue.Name = "peakHourValue";
            this.peakHourValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4442572593688965D), Telerik.Reporting.Drawing.Unit.Inch(0.2500001788139343D));
            this.peakHourValue.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.peakHourValue.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.peakHourValue.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.peakHourValue.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.peakHourValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Double;
            this.peakHourValue.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.peakHourValue.Style.Font.Bold = false;
            this.peakHourValue.Style.Font.Name = "Arial Unicode MS";
            this.peakHourValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.peakHourValue.Style.LineColor = System.Drawing.Color.DarkGray;
            this.peakHourValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.peakHourValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.peakHourValue.StyleName = "";
            // 
            // graphTotalVisitor
            // 
            this.graphTotalVisitor.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphTotalVisitor.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTotalVisitor.Name = "graphTotalVisitor";
            this.graphTotalVisitor.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphTotalVisitor.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphTotalVisitor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3870896100997925D), Telerik.Reporting.Drawing.Unit.Inch(0.22999998927116394D));
            this.graphTotalVisitor.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphTotalVisitor.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphTotalVisitor.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphTotalVisitor.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphTotalVisitor.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.graphTotalVisitor.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphTotalVisitor.Style.Font.Bold = false;
            this.graphTotalVisitor.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.graphTotalVisitor.Style.LineColor = System.Drawing.Color.Transparent;
            this.graphTotalVisitor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphTotalVisitor.StyleName = "";
            // 
            // textBox13
            // 
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19724057614803314D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.textBox13.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox13.Style.Font.Bold = false;
            this.textBox13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox13.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox13.StyleName = "";
            // 
            // textBox17
            // 
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19724057614803314D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.textBox17.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox17.Style.Font.Bold = false;
            this.textBox17.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox17.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox17.StyleName = "";
            // 
            // textBox21
            // 
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.19716830551624298D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.textBox21.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox21.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox21.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox21.Style.Font.Bold = false;
            this.textBox21.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox21.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox21.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox21.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox21.StyleName = "";
            // 
            // totalVisitorsTitle
            // 
            this.totalVisitorsTitle.Name = "totalVisitorsTitle";
            this.totalVisitorsTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3870896100997925D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.totalVisitorsTitle.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.totalVisitorsTitle.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.totalVisitorsTitle.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.totalVisitorsTitle.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.totalVisitorsTitle.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.totalVisitorsTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.totalVisitorsTitle.Style.Font.Bold = false;
            this.totalVisitorsTitle.Style.Font.Name = "Arial Unicode MS";
            this.totalVisitorsTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.totalVisitorsTitle.Style.LineColor = System.Drawing.Color.Transparent;
            this.totalVisitorsTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.totalVisitorsTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.totalVisitorsTitle.StyleName = "";
            this.totalVisitorsTitle.Value = "";
            // 
            // visitorDurationTitle
            // 
            this.visitorDurationTitle.Name = "visitorDurationTitle";
            this.visitorDurationTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3514047861099243D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.visitorDurationTitle.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.visitorDurationTitle.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.visitorDurationTitle.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.visitorDurationTitle.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.visitorDurationTitle.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.visitorDurationTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.visitorDurationTitle.Style.Font.Bold = false;
            this.visitorDurationTitle.Style.Font.Name = "Arial Unicode MS";
            this.visitorDurationTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.visitorDurationTitle.Style.LineColor = System.Drawing.Color.DarkGray;
            this.visitorDurationTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitorDurationTitle.StyleName = "";
            this.visitorDurationTitle.Value = "";
            // 
            // returningCustomerTitle
            // 
            this.returningCustomerTitle.Name = "returningCustomerTitle";
            this.returningCustomerTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.406700849533081D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.returningCustomerTitle.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.returningCustomerTitle.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.returningCustomerTitle.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.returningCustomerTitle.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.returningCustomerTitle.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.returningCustomerTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.returningCustomerTitle.Style.Font.Bold = false;
            this.returningCustomerTitle.Style.Font.Name = "Arial Unicode MS";
            this.returningCustomerTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.returningCustomerTitle.Style.LineColor = System.Drawing.Color.DarkGray;
            this.returningCustomerTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.returningCustomerTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningCustomerTitle.StyleName = "";
            this.returningCustomerTitle.Value = "";
            // 
            // peakHourTitle
            // 
            this.peakHourTitle.Name = "peakHourTitle";
            this.peakHourTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4442572593688965D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.peakHourTitle.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.peakHourTitle.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.peakHourTitle.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.peakHourTitle.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.peakHourTitle.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.peakHourTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.peakHourTitle.Style.Font.Bold = false;
            this.peakHourTitle.Style.Font.Name = "Arial Unicode MS";
            this.peakHourTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.peakHourTitle.Style.LineColor = System.Drawing.Color.DarkGray;
            this.peakHourTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.peakHourTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.peakHourTitle.StyleName = "";
            this.peakHourTitle.Value = "";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ValueInDiff)"));
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.18028584122657776D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.pictureBox5.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBox5.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox5.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox5.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.pictureBox5.Style.Font.Bold = false;
            this.pictureBox5.Style.Font.Name = "Calibri Light";
            this.pictureBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.pictureBox5.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox5.StyleName = "";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.VisitDurationDiff)"));
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.1791614145040512D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.pictureBox6.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBox6.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox6.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox6.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.pictureBox6.Style.Font.Bold = false;
            this.pictureBox6.Style.Font.Name = "Calibri Light";
            this.pictureBox6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.pictureBox6.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox6.StyleName = "";
            // 
            // pictureBox7
            // 
            this.pictureBox7.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ReturningRateDiff)"));
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.1791614145040512D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.pictureBox7.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBox7.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox7.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox7.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Double;
            this.pictureBox7.Style.Font.Bold = false;
            this.pictureBox7.Style.Font.Name = "Calibri Light";
            this.pictureBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.pictureBox7.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox7.StyleName = "";
            // 
            // textBox20
            // 
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.3514047861099243D), Telerik.Reporting.Drawing.Unit.Inch(0.22999998927116394D));
            this.textBox20.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox20.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox20.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox20.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox20.Style.Font.Bold = false;
            this.textBox20.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox20.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox20.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox20.StyleName = "";
            // 
            // textBox22
            // 
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.406700849533081D), Telerik.Reporting.Drawing.Unit.Inch(0.22999998927116394D));
            this.textBox22.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox22.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox22.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox22.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox22.Style.Font.Bold = false;
            this.textBox22.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox22.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox22.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox22.StyleName = "";
            // 
            // textBox23
            // 
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4442572593688965D), Telerik.Reporting.Drawing.Unit.Inch(0.22999998927116394D));
            this.textBox23.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox23.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox23.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox23.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox23.Style.Font.Bold = false;
            this.textBox23.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox23.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox23.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox23.StyleName = "";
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
            this.graph1.Style.Font.Bold = false;
            this.graph1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Inch(12D);
            this.graph1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graph1.StyleName = "";
            // 
            // titleDailyOverview_txt
            // 
            this.titleDailyOverview_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.03360982611775398D), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D));
            this.titleDailyOverview_txt.Name = "titleDailyOverview_txt";
            this.titleDailyOverview_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.689961910247803D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            this.titleDailyOverview_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            this.titleDailyOverview_txt.Style.Font.Name = "Arial Unicode MS";
            this.titleDailyOverview_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.titleDailyOverview_txt.Value = "";
            // 
            // sectionLine
            // 
            this.sectionLine.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.sectionLine.Angle = 0D;
            this.sectionLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Cm(0.9652999639511108D));
            this.sectionLine.Name = "sectionLine";
            this.sectionLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730000019073486D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.sectionLine.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            // 
            // tooltipDailyOverview_txt
            // 
            this.tooltipDailyOverview_txt.CanGrow = false;
            this.tooltipDailyOverview_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.16147054731845856D), Telerik.Reporting.Drawing.Unit.Cm(1.2352001667022705D));
            this.tooltipDailyOverview_txt.Name = "tooltipDailyOverview_txt";
            this.tooltipDailyOverview_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.794198989868164D), Telerik.Reporting.Drawing.Unit.Cm(0.69999992847442627D));
            this.tooltipDailyOverview_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipDailyOverview_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.tooltipDailyOverview_txt.Value = "This Dashboard shows the total number of shopper who entered the building from th" +
                "e entrances. Only counters marked as “entrance” will be included in th" +
                "is dashboard.    \r\n";
            // 
            // hourlyFootfallPerCorridorSectionPanel
            // 
            this.hourlyFootfallPerCorridorSectionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.titleHourlyDataPerAreaTag_txt,
            this.shape3,
            this.tooltipHourlyDataPerAreaTag_txt});
            this.hourlyFootfallPerCorridorSectionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(19.900197982788086D));
            this.hourlyFootfallPerCorridorSectionPanel.Name = "hourlyFootfallPerCorridorSectionPanel";
            this.hourlyFootfallPerCorridorSectionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.094200134277344D), Telerik.Reporting.Drawing.Unit.Cm(4.0998034477233887D));
            // 
            // titleHourlyDataPerAreaTag_txt
            // 
            this.titleHourlyDataPerAreaTag_txt.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.titleHourlyDataPerAreaTag_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06357108056545258D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.titleHourlyDataPerAreaTag_txt.Name = "titleHourlyDataPerAreaTag_txt";
            this.titleHourlyDataPerAreaTag_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.420000076293945D), Telerik.Reporting.Drawing.Unit.Inch(0.41765648126602173D));
            this.titleHourlyDataPerAreaTag_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(165)))), ((int)(((byte)(218)))));
            this.titleHourlyDataPerAreaTag_txt.Style.Font.Name = "Arial Unicode MS";
            this.titleHourlyDataPerAreaTag_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.titleHourlyDataPerAreaTag_txt.Style.Visible = true;
            this.titleHourlyDataPerAreaTag_txt.Value = "";
            // 
            // shape3
            // 
            this.shape3.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.shape3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Cm(1.061145305633545D));
            this.shape3.Name = "shape3";
            this.shape3.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730000019073486D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.shape3.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(165)))), ((int)(((byte)(218)))));
            // 
            // tooltipHourlyDataPerAreaTag_txt
            // 
            this.tooltipHourlyDataPerAreaTag_txt.CanGrow = false;
            this.tooltipHourlyDataPerAreaTag_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.17779922485351562D), Telerik.Reporting.Drawing.Unit.Cm(1.2998000383377075D));
            this.tooltipHourlyDataPerAreaTag_txt.Name = "tooltipHourlyDataPerAreaTag_txt";
            this.tooltipHourlyDataPerAreaTag_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.794198989868164D), Telerik.Reporting.Drawing.Unit.Cm(0.6999977231025696D));
            this.tooltipHourlyDataPerAreaTag_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipHourlyDataPerAreaTag_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.tooltipHourlyDataPerAreaTag_txt.Value = "This table shows hourly data of shopper based on the custom area tag set by the us" +
                "er. The data represent the sum of the counters’ data in the area tag.  ";
            // 
            // hourlyTrafficPerZoneSectionPanel
            // 
            this.hourlyTrafficPerZoneSectionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.hourlyTrafficPerZoneTitle,
            this.crossTabHourlyTraffic,
            this.shape4});
            this.hourlyTrafficPerZoneSectionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.016428664326667786D), Telerik.Reporting.Drawing.Unit.Cm(27.30440330505371D));
            this.hourlyTrafficPerZoneSectionPanel.Name = "hourlyTrafficPerZoneSectionPanel";
            this.hourlyTrafficPerZoneSectionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.09990119934082D), Telerik.Reporting.Drawing.Unit.Cm(2.5997986793518066D));
            // 
            // hourlyTrafficPerZoneTitle
            // 
            this.hourlyTrafficPerZoneTitle.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.hourlyTrafficPerZoneTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06999969482421875D), Telerik.Reporting.Drawing.Unit.Cm(9.904649050440639E-05D));
            this.hourlyTrafficPerZoneTitle.Name = "hourlyTrafficPerZoneTitle";
            this.hourlyTrafficPerZoneTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.420000076293945D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            this.hourlyTrafficPerZoneTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            this.hourlyTrafficPerZoneTitle.Style.Font.Name = "Arial Unicode MS";
            this.hourlyTrafficPerZoneTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.hourlyTrafficPerZoneTitle.Style.Visible = false;
            this.hourlyTrafficPerZoneTitle.Value = "";
            // 
            // crossTabHourlyTraffic
            // 
            this.crossTabHourlyTraffic.Anchoring = ((Telerik.Reporting.AnchoringStyles)((Telerik.Reporting.AnchoringStyles.Top | Telerik.Reporting.AnchoringStyles.Left)));
            this.crossTabHourlyTraffic.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.5999999046325684D)));
            this.crossTabHourlyTraffic.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5D)));
            this.crossTabHourlyTraffic.Body.SetCellContent(0, 0, this.textBox8);
            tableGroup20.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.Hour"));
            tableGroup20.Name = "Hour";
            tableGroup20.ReportItem = this.textBox14;
            this.crossTabHourlyTraffic.ColumnGroups.Add(tableGroup20);
            this.crossTabHourlyTraffic.Corner.SetCellContent(0, 0, this.textBox15);
            this.crossTabHourlyTraffic.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox15,
            this.textBox8,
            this.textBox14,
            this.textBox16});
            this.crossTabHourlyTraffic.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.17779922485351562D), Telerik.Reporting.Drawing.Unit.Cm(1.402298092842102D));
            this.crossTabHourlyTraffic.Name = "crossTabHourlyTraffic";
            tableGroup21.Groupings.Add(new Telerik.Reporting.Grouping("= Fields.CorridorName"));
            tableGroup21.Name = "date1";
            tableGroup21.ReportItem = this.textBox16;
            tableGroup21.Sortings.Add(new Telerik.Reporting.Sorting("= Fields.CorridorName", Telerik.Reporting.SortDirection.Asc));
            this.crossTabHourlyTraffic.RowGroups.Add(tableGroup21);
            this.crossTabHourlyTraffic.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.43999981880188D), Telerik.Reporting.Drawing.Unit.Cm(1D));
            this.crossTabHourlyTraffic.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.crossTabHourlyTraffic.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.crossTabHourlyTraffic.Style.Visible = false;
            this.crossTabHourlyTraffic.StyleName = "Normal.TableNormal";
            // 
            // textBox8
            // 
            this.textBox8.Format = "{0:N0}";
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.5999999046325684D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBox8.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox8.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox8.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox8.Style.Font.Name = "Arial Unicode MS";
            this.textBox8.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox8.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox8.StyleName = "Normal.TableBody";
            this.textBox8.TextWrap = true;
            this.textBox8.Value = "= Fields.OutsideTraffic";
            // 
            // textBox15
            // 
            this.textBox15.Name = "textBox15";
            this.textBox15.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.8399999141693115D), Telerik.Reporting.Drawing.Unit.Cm(0.5D));
            this.textBox15.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox15.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Double;
            this.textBox15.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox15.Style.Font.Name = "Arial Unicode MS";
            this.textBox15.StyleName = "Normal.TableHeader";
            this.textBox15.Value = "";
            // 
            // shape4
            // 
            this.shape4.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.shape4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Cm(0.9652996063232422D));
            this.shape4.Name = "shape4";
            this.shape4.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730000019073486D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.shape4.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            this.shape4.Style.Visible = false;
            // 
            // hourlyFootfallPerAreaSectionPanel
            // 
            this.hourlyFootfallPerAreaSectionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.hourlyFootfallPerAreaTitle,
            this.shape5});
            this.hourlyFootfallPerAreaSectionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.016428664326667786D), Telerik.Reporting.Drawing.Unit.Cm(24.732662200927734D));
            this.hourlyFootfallPerAreaSectionPanel.Name = "hourlyFootfallPerAreaSectionPanel";
            this.hourlyFootfallPerAreaSectionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.110528945922852D), Telerik.Reporting.Drawing.Unit.Cm(2.5715394020080566D));
            // 
            // hourlyFootfallPerAreaTitle
            // 
            this.hourlyFootfallPerAreaTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.07603200525045395D), Telerik.Reporting.Drawing.Unit.Cm(9.904649050440639E-05D));
            this.hourlyFootfallPerAreaTitle.Name = "hourlyFootfallPerAreaTitle";
            this.hourlyFootfallPerAreaTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.420000076293945D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            this.hourlyFootfallPerAreaTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(81)))), ((int)(((byte)(47)))));
            this.hourlyFootfallPerAreaTitle.Style.Font.Name = "Arial Unicode MS";
            this.hourlyFootfallPerAreaTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.hourlyFootfallPerAreaTitle.Style.Visible = true;
            this.hourlyFootfallPerAreaTitle.Value = "";
            // 
            // shape5
            // 
            this.shape5.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.0064284005202353D), Telerik.Reporting.Drawing.Unit.Cm(0.9652996063232422D));
            this.shape5.Name = "shape5";
            this.shape5.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730000019073486D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.shape5.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(177)))), ((int)(((byte)(81)))), ((int)(((byte)(47)))));
            this.shape5.Style.Visible = true;
            // 
            // panel4
            // 
            this.panel4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.016428664326667786D), Telerik.Reporting.Drawing.Unit.Cm(24.000198364257812D));
            this.panel4.Name = "panel4";
            this.panel4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.7300004959106445D), Telerik.Reporting.Drawing.Unit.Cm(0.732265830039978D));
            // 
            // dailyFootfallTrendSectionPanel
            // 
            this.dailyFootfallTrendSectionPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.dailyFootfallTrendSectionPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.graphDailyFootfall,
            this.titleLast30DaysTrend_txt,
            this.shape2,
            this.tooltipLast30DaysTrend_txt});
            this.dailyFootfallTrendSectionPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(13.800201416015625D));
            this.dailyFootfallTrendSectionPanel.Name = "dailyFootfallTrendSectionPanel";
            this.dailyFootfallTrendSectionPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.094200134277344D), Telerik.Reporting.Drawing.Unit.Cm(6.0997986793518066D));
            // 
            // graphDailyFootfall
            // 
            this.graphDailyFootfall.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphDailyFootfall.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphDailyFootfall.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11168166249990463D), Telerik.Reporting.Drawing.Unit.Inch(0.8266923427581787D));
            this.graphDailyFootfall.Name = "graphDailyFootfall";
            this.graphDailyFootfall.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphDailyFootfall.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphDailyFootfall.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.496063232421875D), Telerik.Reporting.Drawing.Unit.Inch(1.4566929340362549D));
            this.graphDailyFootfall.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphDailyFootfall.Style.Font.Name = "Arial Unicode MS";
            this.graphDailyFootfall.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.graphDailyFootfall.Style.LineColor = System.Drawing.Color.Black;
            // 
            // titleLast30DaysTrend_txt
            // 
            this.titleLast30DaysTrend_txt.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.titleLast30DaysTrend_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06357108056545258D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.titleLast30DaysTrend_txt.Name = "titleLast30DaysTrend_txt";
            this.titleLast30DaysTrend_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.420000076293945D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            this.titleLast30DaysTrend_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(189)))), ((int)(((byte)(104)))));
            this.titleLast30DaysTrend_txt.Style.Font.Name = "Arial Unicode MS";
            this.titleLast30DaysTrend_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.titleLast30DaysTrend_txt.Value = "";
            // 
            // shape2
            // 
            this.shape2.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.shape2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Cm(0.9653012156486511D));
            this.shape2.Name = "shape2";
            this.shape2.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730000019073486D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.shape2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(189)))), ((int)(((byte)(104)))));
            // 
            // tooltipLast30DaysTrend_txt
            // 
            this.tooltipLast30DaysTrend_txt.CanGrow = false;
            this.tooltipLast30DaysTrend_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.17779922485351562D), Telerik.Reporting.Drawing.Unit.Cm(1.199799656867981D));
            this.tooltipLast30DaysTrend_txt.Name = "tooltipLast30DaysTrend_txt";
            this.tooltipLast30DaysTrend_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.794198989868164D), Telerik.Reporting.Drawing.Unit.Cm(0.6999977231025696D));
            this.tooltipLast30DaysTrend_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipLast30DaysTrend_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.tooltipLast30DaysTrend_txt.Value = "Daily trend of the total number of shopper who entered the building from the entr" +
                "ances. Only counters marked as “entrance” will be included in this graph";
            // 
            // errorMessage
            // 
            this.errorMessage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.43811026215553284D));
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.732244491577148D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.errorMessage.Style.Color = System.Drawing.Color.Brown;
            this.errorMessage.Style.Font.Name = "Calibri Light";
            this.errorMessage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorMessage.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorMessage.Value = "";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.6943053007125854D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber,
            this.htmlTextBoxReportCode,
            this.htmlTextBox1});
            this.pageFooterSection1.Name = "pageFooterSection1";
            this.pageFooterSection1.Style.Font.Name = "Calibri Light";
            // 
            // htmlTextBoxFooterWatermark
            // 
            this.htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.07603200525045395D), Telerik.Reporting.Drawing.Unit.Inch(0.3919105529785156D));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8702423572540283D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxFooterWatermark.Style.Font.Bold = false;
            this.htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            this.htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px;" +
    " font-family: consolas\">Generated by Fensatix Analytics Manager V8</span></spa" +
    "n>";
            // 
            // htmlTextBoxPageNumber
            // 
            this.htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.707892894744873D), Telerik.Reporting.Drawing.Unit.Inch(0.3919105529785156D));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxPageNumber.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxPageNumber.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxPageNumber.Style.Visible = true;
            this.htmlTextBoxPageNumber.Value = "{PageNumber}/{PageCount}";
            // 
            // htmlTextBoxReportCode
            // 
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            // 
            // htmlTextBox1
            // 
            this.htmlTextBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.707891941070557D), Telerik.Reporting.Drawing.Unit.Inch(0.17521412670612335D));
            this.htmlTextBox1.Name = "htmlTextBox1";
            this.htmlTextBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBox1.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBox1.Style.Visible = true;
            this.htmlTextBox1.Value = "RE-MDR01";
            // 
            // MallDailyReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1});
            this.Name = "MallDailyReport";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(24D), Telerik.Reporting.Drawing.Unit.Mm(15D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "Date";
            reportParameter3.Name = "CompanyCode";
            reportParameter5.Name = "CompanyName";
            reportParameter7.Name = "BranchID";
            reportParameter9.Name = "Language";
            reportParameter11.Name = "Stores";
            reportParameter13.Name = "dateFormat";
            reportParameter15.Name = "userRole";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter7);
            this.ReportParameters.Add(reportParameter9);
            this.ReportParameters.Add(reportParameter11);
            this.ReportParameters.Add(reportParameter13);
            this.ReportParameters.Add(reportParameter15);
            this.Style.Font.Name = "Calibri Light";
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] {
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)),
            new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] {
            styleRule1});
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.742897033691406D);
            this.NeedDataSource += new System.EventHandler(this.MallDailyReport_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

}
        #endregion
    }
}
