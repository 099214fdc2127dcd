namespace TormeTo
{
    public partial class MallWeeklyReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Designer-generated layout; diff cells turn brown below zero and green above.
        /// </summary>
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
            Telerik.Reporting.Drawing.FormattingRule formattingRule1 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule2 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule3 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule4 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule5 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule6 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule7 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule8 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule9 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup23 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup25 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup27 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup28 = new Telerik.Reporting.TableGroup();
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
            this.headerAreaTag_tbtxt = new Telerik.Reporting.TextBox();
            this.rankHeaderTitle = new Telerik.Reporting.TextBox();
            this.thisWeekHeaderTitle = new Telerik.Reporting.TextBox();
            this.lastWeekHeaderTitle = new Telerik.Reporting.TextBox();
            this.changesHeaderTitle = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.weeklyFootfallTrendPanel = new Telerik.Reporting.Panel();
            this.graphWeeklyFootfall = new Telerik.Reporting.Graph();
            this.titleWeeklyTrend_txt = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.tooltipWeeklyTrend_txt = new Telerik.Reporting.TextBox();
            this.shoppingMallOverviewPanel = new Telerik.Reporting.Panel();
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
            this.peakDayFootfall = new Telerik.Reporting.TextBox();
            this.peakDayValue = new Telerik.Reporting.TextBox();
            this.graphTotalVisitor = new Telerik.Reporting.Graph();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.totalVisitorsTitle = new Telerik.Reporting.TextBox();
            this.visitorDurationTitle = new Telerik.Reporting.TextBox();
            this.returningCustomerTitle = new Telerik.Reporting.TextBox();
            this.peakDayTitle = new Telerik.Reporting.TextBox();
            this.pictureBox5 = new Telerik.Reporting.PictureBox();
            this.pictureBox6 = new Telerik.Reporting.PictureBox();
            this.pictureBox7 = new Telerik.Reporting.PictureBox();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.textBox23 = new Telerik.Reporting.TextBox();
            this.graph1 = new Telerik.Reporting.Graph();
            this.titleWeeklyOverview_txt = new Telerik.Reporting.TextBox();
            this.sectionLine = new Telerik.Reporting.Shape();
            this.tooltipWeeklyOverview_txt = new Telerik.Reporting.TextBox();
            this.weeklyTrafficCorridorsPanel = new Telerik.Reporting.Panel();
            this.shape3 = new Telerik.Reporting.Shape();
            this.titleWeeklyDataPerAreaTag_txt = new Telerik.Reporting.TextBox();
            this.tableWeeklyTrafficCorridors = new Telerik.Reporting.Table();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.pictureBox1 = new Telerik.Reporting.PictureBox();
            this.tooltipWeeklyDataPerAreaTag_txt = new Telerik.Reporting.TextBox();
            this.dailyFootfallTrendPanel = new Telerik.Reporting.Panel();
            this.graphDailyFootfall = new Telerik.Reporting.Graph();
            this.titleDailyTrend_txt = new Telerik.Reporting.TextBox();
            this.shape2 = new Telerik.Reporting.Shape();
            this.tooltipDailyTrend_txt = new Telerik.Reporting.TextBox();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBox1 = new Telerik.Reporting.HtmlTextBox();
            this.headerCounter_tbtxt = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // headerAreaTag_tbtxt
            // 
            this.headerAreaTag_tbtxt.CanGrow = true;
            this.headerAreaTag_tbtxt.Name = "headerAreaTag_tbtxt";
            this.headerAreaTag_tbtxt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.132190227508545D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.headerAreaTag_tbtxt.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.headerAreaTag_tbtxt.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.headerAreaTag_tbtxt.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.headerAreaTag_tbtxt.Style.Font.Bold = true;
            this.headerAreaTag_tbtxt.Style.Font.Name = "Arial Unicode MS";
            this.headerAreaTag_tbtxt.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.headerAreaTag_tbtxt.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.headerAreaTag_tbtxt.TextWrap = false;
            this.headerAreaTag_tbtxt.Value = "Area Tag";
            // 
            // rankHeaderTitle
            // 
            this.rankHeaderTitle.CanGrow = true;
            this.rankHeaderTitle.Name = "rankHeaderTitle";
            this.rankHeaderTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1566370725631714D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.rankHeaderTitle.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.rankHeaderTitle.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.rankHeaderTitle.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.rankHeaderTitle.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.rankHeaderTitle.Style.Font.Bold = true;
            this.rankHeaderTitle.Style.Font.Name = "Arial Unicode MS";
            this.rankHeaderTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.rankHeaderTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.rankHeaderTitle.TextWrap = false;
            this.rankHeaderTitle.Value = "Rank";
            // 
            // thisWeekHeaderTitle
            // 
            this.thisWeekHeaderTitle.CanGrow = true;
            this.thisWeekHeaderTitle.Name = "thisWeekHeaderTitle";
            this.thisWeekHeaderTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.435457468032837D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.thisWeekHeaderTitle.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.thisWeekHeaderTitle.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.thisWeekHeaderTitle.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.thisWeekHeaderTitle.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.thisWeekHeaderTitle.Style.Font.Bold = true;
            this.thisWeekHeaderTitle.Style.Font.Name = "Arial Unicode MS";
            this.thisWeekHeaderTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.thisWeekHeaderTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.thisWeekHeaderTitle.TextWrap = false;
            this.thisWeekHeaderTitle.Value = "This Week";
            // 
            // lastWeekHeaderTitle
            // 
            this.lastWeekHeaderTitle.CanGrow = true;
            this.lastWeekHeaderTitle.Name = "lastWeekHeaderTitle";
            this.lastWeekHeaderTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6350009441375732D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.lastWeekHeaderTitle.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.lastWeekHeaderTitle.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.lastWeekHeaderTitle.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.lastWeekHeaderTitle.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.lastWeekHeaderTitle.Style.Font.Bold = true;
            this.lastWeekHeaderTitle.Style.Font.Name = "Arial Unicode MS";
            this.lastWeekHeaderTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.lastWeekHeaderTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.lastWeekHeaderTitle.StyleName = "";
            this.lastWeekHeaderTitle.TextWrap = false;
            this.lastWeekHeaderTitle.Value = "Last Week";
            // 
            // changesHeaderTitle
            // 
            this.changesHeaderTitle.CanGrow = true;
            this.changesHeaderTitle.Name = "changesHeaderTitle";
            this.changesHeaderTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.9131951332092285D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.changesHeaderTitle.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.changesHeaderTitle.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.changesHeaderTitle.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.changesHeaderTitle.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.changesHeaderTitle.Style.Font.Bold = true;
            this.changesHeaderTitle.Style.Font.Name = "Arial Unicode MS";
            this.changesHeaderTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.changesHeaderTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.changesHeaderTitle.StyleName = "";
            this.changesHeaderTitle.TextWrap = false;
            this.changesHeaderTitle.Value = "Changes (%)";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Cm(25.600000381469727D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.errorBox,
            this.dayDate,
            this.weeklyFootfallTrendPanel,
            this.shoppingMallOverviewPanel,
            this.weeklyTrafficCorridorsPanel,
            this.dailyFootfallTrendPanel,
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
            this.errorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9448820948600769D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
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
            // weeklyFootfallTrendPanel
            // 
            this.weeklyFootfallTrendPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.weeklyFootfallTrendPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.graphWeeklyFootfall,
            this.titleWeeklyTrend_txt,
            this.shape1,
            this.tooltipWeeklyTrend_txt});
            this.weeklyFootfallTrendPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(7.4655022621154785D));
            this.weeklyFootfallTrendPanel.Name = "weeklyFootfallTrendPanel";
            this.weeklyFootfallTrendPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.099899291992188D), Telerik.Reporting.Drawing.Unit.Cm(7.147793292999268D));
            // 
            // graphWeeklyFootfall
            // 
            this.graphWeeklyFootfall.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphWeeklyFootfall.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphWeeklyFootfall.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11168146133422852D), Telerik.Reporting.Drawing.Unit.Inch(0.8266929388046265D));
            this.graphWeeklyFootfall.Name = "graphWeeklyFootfall";
            this.graphWeeklyFootfall.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphWeeklyFootfall.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphWeeklyFootfall.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.496063232421875D), Telerik.Reporting.Drawing.Unit.Inch(1.9873992204666138D));
            this.graphWeeklyFootfall.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphWeeklyFootfall.Style.Font.Name = "Arial Unicode MS";
            this.graphWeeklyFootfall.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.graphWeeklyFootfall.Style.LineColor = System.Drawing.Color.Black;
            // 
            // titleWeeklyTrend_txt
            // 
            this.titleWeeklyTrend_txt.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.titleWeeklyTrend_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06949901580810547D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.titleWeeklyTrend_txt.Name = "titleWeeklyTrend_txt";
            this.titleWeeklyTrend_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.660460948944092D), Telerik.Reporting.Drawing.Unit.Inch(0.43000033497810364D));
            this.titleWeeklyTrend_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.titleWeeklyTrend_txt.Style.Font.Name = "Arial Unicode MS";
            this.titleWeeklyTrend_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.titleWeeklyTrend_txt.Value = "";
            // 
            // shape1
            // 
            this.shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Cm(0.9653012156486511D));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730000019073486D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.shape1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            // 
            // tooltipWeeklyTrend_txt
            // 
            this.tooltipWeeklyTrend_txt.CanGrow = false;
            this.tooltipWeeklyTrend_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.17072492837905884D), Telerik.Reporting.Drawing.Unit.Cm(1.199799656867981D));
            this.tooltipWeeklyTrend_txt.Name = "tooltipWeeklyTrend_txt";
            this.tooltipWeeklyTrend_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.794198989868164D), Telerik.Reporting.Drawing.Unit.Cm(0.6999999284744263D));
            this.tooltipWeeklyTrend_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipWeeklyTrend_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.tooltipWeeklyTrend_txt.Value = "Weekly trend of the total number of shopper who entered the building from the entrances for the selected week. Only counters marked as “entrance” will be included in this graph.";
            // 
            // shoppingMallOverviewPanel
            // 
            this.shoppingMallOverviewPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.shoppingMallOverviewPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.overviewTable,
            this.titleWeeklyOverview_txt,
            this.sectionLine,
            this.tooltipWeeklyOverview_txt});
            this.shoppingMallOverviewPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(-8.742013335449883E-09D), Telerik.Reporting.Drawing.Unit.Cm(2.200000047683716D));
            this.shoppingMallOverviewPanel.Name = "shoppingMallOverviewPanel";
            this.shoppingMallOverviewPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.094200134277344D), Telerik.Reporting.Drawing.Unit.Cm(5.09999942779541D));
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
            this.overviewTable.Body.SetCellContent(2, 12, this.peakDayFootfall);
            this.overviewTable.Body.SetCellContent(1, 12, this.peakDayValue);
            this.overviewTable.Body.SetCellContent(3, 0, this.graphTotalVisitor, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 3, this.textBox13);
            this.overviewTable.Body.SetCellContent(0, 7, this.textBox17);
            this.overviewTable.Body.SetCellContent(0, 11, this.textBox21);
            this.overviewTable.Body.SetCellContent(0, 0, this.totalVisitorsTitle, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 4, this.visitorDurationTitle, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 8, this.returningCustomerTitle, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 12, this.peakDayTitle);
            this.overviewTable.Body.SetCellContent(2, 1, this.pictureBox5);
            this.overviewTable.Body.SetCellContent(2, 5, this.pictureBox6);
            this.overviewTable.Body.SetCellContent(2, 9, this.pictureBox7);
            this.overviewTable.Body.SetCellContent(3, 4, this.textBox20, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 8, this.textBox22, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 12, this.textBox23);
            tableGroup1.Name = "group40";
            tableGroup2.Name = "group39";
            tableGroup3.Name = "group7";
            tableGroup4.Name = "group36";
            tableGroup5.Name = "group28";
            tableGroup6.Name = "group26";
            tableGroup7.Name = "tableGroup2";
            tableGroup8.Name = "group38";
            tableGroup9.Name = "group43";
            tableGroup10.Name = "group41";
            tableGroup11.Name = "group42";
            tableGroup12.Name = "group9";
            tableGroup13.Name = "group11";
            this.overviewTable.ColumnGroups.Add(tableGroup1);
            this.overviewTable.ColumnGroups.Add(tableGroup2);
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
            this.overviewTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.totalVisitorsTitle,
            this.textBox13,
            this.visitorDurationTitle,
            this.textBox17,
            this.returningCustomerTitle,
            this.textBox21,
            this.peakDayTitle,
            this.totalVisitorsValue,
            this.textBox43,
            this.visitDurationValue,
            this.textBox44,
            this.returningCustomerValue,
            this.textBox2,
            this.peakDayValue,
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
            this.peakDayFootfall,
            this.graphTotalVisitor,
            this.textBox65,
            this.textBox20,
            this.textBox70,
            this.textBox22,
            this.textBox4,
            this.textBox23,
            this.graph1});
            this.overviewTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.3024695813655853D), Telerik.Reporting.Drawing.Unit.Inch(0.8267715573310852D));
            this.overviewTable.Name = "overviewTable";
            tableGroup15.Name = "group13";
            tableGroup16.Name = "group6";
            tableGroup17.Name = "group12";
            tableGroup18.Name = "group35";
            tableGroup14.ChildGroups.Add(tableGroup15);
            tableGroup14.ChildGroups.Add(tableGroup16);
            tableGroup14.ChildGroups.Add(tableGroup17);
            tableGroup14.ChildGroups.Add(tableGroup18);
            tableGroup14.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup14.Name = "detailTableGroup";
            this.overviewTable.RowGroups.Add(tableGroup14);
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
            formattingRule1.Filters.Add(new Telerik.Reporting.Filter("=Fields.ValueInDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule1.Style.Color = System.Drawing.Color.Brown;
            formattingRule2.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule2.StopIfTrue = true;
            formattingRule3.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule3.Style.Color = System.Drawing.Color.SeaGreen;
            this.totalVisitorDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule1,
            formattingRule2,
            formattingRule3});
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
            this.totalVisitorsValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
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
            formattingRule4.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule4.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule5.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule5.Style.Color = System.Drawing.Color.Brown;
            formattingRule6.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.viisitDurationDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule4,
            formattingRule5,
            formattingRule6});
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
            this.visitDurationValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.visitDurationValue.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.visitDurationValue.Style.Font.Bold = false;
            this.visitDurationValue.Style.Font.Name = "Arial Unicode MS";
            this.visitDurationValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.visitDurationValue.Style.LineColor = System.Drawing.Color.DarkGray;
            this.visitDurationValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitDurationValue.StyleName = "";
            this.visitDurationValue.Value = "=(Fields.AverageVisitDuration)+ \"min\"";
            // 
            // returningCustomerDiff
            // 
            formattingRule7.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule7.Style.Color = System.Drawing.Color.Brown;
            formattingRule8.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule8.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule9.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.returningCustomerDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] {
            formattingRule7,
            formattingRule8,
            formattingRule9});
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
            this.returningCustomerValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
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
            // peakDayFootfall
            // 
            this.peakDayFootfall.Format = "{0:N0}";
            this.peakDayFootfall.Name = "peakDayFootfall";
            this.peakDayFootfall.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4442572593688965D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.peakDayFootfall.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.peakDayFootfall.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.peakDayFootfall.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.peakDayFootfall.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.peakDayFootfall.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.peakDayFootfall.Style.Font.Bold = false;
            this.peakDayFootfall.Style.Font.Name = "Arial Unicode MS";
            this.peakDayFootfall.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.peakDayFootfall.Style.LineColor = System.Drawing.Color.DarkGray;
            this.peakDayFootfall.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.peakDayFootfall.StyleName = "";
            // 
            // peakDayValue
            // 
            this.peakDayValue.Name = "peakDayValue";
            this.peakDayValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4442572593688965D), Telerik.Reporting.Drawing.Unit.Inch(0.2500001788139343D));
            this.peakDayValue.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.peakDayValue.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.peakDayValue.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.peakDayValue.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.peakDayValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.peakDayValue.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.peakDayValue.Style.Font.Bold = false;
            this.peakDayValue.Style.Font.Name = "Arial Unicode MS";
            this.peakDayValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(14D);
            this.peakDayValue.Style.LineColor = System.Drawing.Color.DarkGray;
            this.peakDayValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.peakDayValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.peakDayValue.StyleName = "";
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
            // peakDayTitle
            // 
            this.peakDayTitle.Name = "peakDayTitle";
            this.peakDayTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4442572593688965D), Telerik.Reporting.Drawing.Unit.Inch(0.18999996781349182D));
            this.peakDayTitle.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.peakDayTitle.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.peakDayTitle.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.peakDayTitle.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.peakDayTitle.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.peakDayTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.peakDayTitle.Style.Font.Bold = false;
            this.peakDayTitle.Style.Font.Name = "Arial Unicode MS";
            this.peakDayTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.peakDayTitle.Style.LineColor = System.Drawing.Color.DarkGray;
            this.peakDayTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.peakDayTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.peakDayTitle.StyleName = "";
            this.peakDayTitle.Value = "";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ValueInDiff)"));
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.18028584122657776D), Telerik.Reporting.Drawing.Unit.Inch(0.21000003814697266D));
            this.pictureBox5.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.pictureBox5.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox5.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox5.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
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
            this.pictureBox6.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.pictureBox6.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox6.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox6.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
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
            this.pictureBox7.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.pictureBox7.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox7.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox7.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dashed;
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
            // titleWeeklyOverview_txt
            // 
            this.titleWeeklyOverview_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06949901580810547D), Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D));
            this.titleWeeklyOverview_txt.Name = "titleWeeklyOverview_txt";
            this.titleWeeklyOverview_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.66046142578125D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            this.titleWeeklyOverview_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            this.titleWeeklyOverview_txt.Style.Font.Name = "Arial Unicode MS";
            this.titleWeeklyOverview_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.titleWeeklyOverview_txt.Value = "";
            // 
            // sectionLine
            // 
            this.sectionLine.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.sectionLine.Angle = 0D;
            this.sectionLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Cm(0.9652996063232422D));
            this.sectionLine.Name = "sectionLine";
            this.sectionLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730000019073486D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.sectionLine.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            // 
            // tooltipWeeklyOverview_txt
            // 
            this.tooltipWeeklyOverview_txt.CanGrow = false;
            this.tooltipWeeklyOverview_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.17072492837905884D), Telerik.Reporting.Drawing.Unit.Cm(1.1999999284744263D));
            this.tooltipWeeklyOverview_txt.Name = "tooltipWeeklyOverview_txt";
            this.tooltipWeeklyOverview_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.794198989868164D), Telerik.Reporting.Drawing.Unit.Cm(0.6999999284744263D));
            this.tooltipWeeklyOverview_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipWeeklyOverview_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.tooltipWeeklyOverview_txt.Value = "This Dashboard shows the total number of shopper who entered the building from the entrances for the selected week. Only counters marked as “entrance” will be included in this dashboard.    ";
            // 
            // weeklyTrafficCorridorsPanel
            // 
            this.weeklyTrafficCorridorsPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.shape3,
            this.titleWeeklyDataPerAreaTag_txt,
            this.tableWeeklyTrafficCorridors,
            this.tooltipWeeklyDataPerAreaTag_txt});
            this.weeklyTrafficCorridorsPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(21.899999618530273D));
            this.weeklyTrafficCorridorsPanel.Name = "weeklyTrafficCorridorsPanel";
            this.weeklyTrafficCorridorsPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.094099044799805D), Telerik.Reporting.Drawing.Unit.Cm(3.6999990940093994D));
            // 
            // shape3
            // 
            this.shape3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(0.9286561608314514D));
            this.shape3.Name = "shape3";
            this.shape3.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.094099044799805D), Telerik.Reporting.Drawing.Unit.Inch(0.05208331346511841D));
            this.shape3.Stretch = false;
            this.shape3.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(165)))), ((int)(((byte)(218)))));
            this.shape3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Bottom;
            this.shape3.Style.Visible = true;
            // 
            // titleWeeklyDataPerAreaTag_txt
            // 
            this.titleWeeklyDataPerAreaTag_txt.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.titleWeeklyDataPerAreaTag_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06721464544534683D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.titleWeeklyDataPerAreaTag_txt.Name = "titleWeeklyDataPerAreaTag_txt";
            this.titleWeeklyDataPerAreaTag_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.662744998931885D), Telerik.Reporting.Drawing.Unit.Inch(0.41765648126602173D));
            this.titleWeeklyDataPerAreaTag_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(96)))), ((int)(((byte)(165)))), ((int)(((byte)(218)))));
            this.titleWeeklyDataPerAreaTag_txt.Style.Font.Name = "Arial Unicode MS";
            this.titleWeeklyDataPerAreaTag_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.titleWeeklyDataPerAreaTag_txt.Style.Visible = true;
            this.titleWeeklyDataPerAreaTag_txt.Value = "";
            // 
            // tableWeeklyTrafficCorridors
            // 
            this.tableWeeklyTrafficCorridors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.1321897506713867D)));
            this.tableWeeklyTrafficCorridors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(4.0813889503479D)));
            this.tableWeeklyTrafficCorridors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.1566370725631714D)));
            this.tableWeeklyTrafficCorridors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.4354565143585205D)));
            this.tableWeeklyTrafficCorridors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.635000228881836D)));
            this.tableWeeklyTrafficCorridors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.6770838499069214D)));
            this.tableWeeklyTrafficCorridors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.46541690826416016D)));
            this.tableWeeklyTrafficCorridors.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(1.770693302154541D)));
            this.tableWeeklyTrafficCorridors.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D)));
            this.tableWeeklyTrafficCorridors.Body.SetCellContent(0, 0, this.textBox5);
            this.tableWeeklyTrafficCorridors.Body.SetCellContent(0, 2, this.textBox7);
            this.tableWeeklyTrafficCorridors.Body.SetCellContent(0, 3, this.textBox9);
            this.tableWeeklyTrafficCorridors.Body.SetCellContent(0, 7, this.textBox11);
            this.tableWeeklyTrafficCorridors.Body.SetCellContent(0, 4, this.textBox14);
            this.tableWeeklyTrafficCorridors.Body.SetCellContent(0, 5, this.textBox16);
            this.tableWeeklyTrafficCorridors.Body.SetCellContent(0, 6, this.pictureBox1);
            this.tableWeeklyTrafficCorridors.Body.SetCellContent(0, 1, this.textBox6);
            tableGroup19.Name = "tableGroup";
            tableGroup19.ReportItem = this.headerAreaTag_tbtxt;
            tableGroup20.Name = "group5";
            tableGroup20.ReportItem = this.headerCounter_tbtxt;
            tableGroup21.Name = "tableGroup1";
            tableGroup21.ReportItem = this.rankHeaderTitle;
            tableGroup22.Name = "tableGroup3";
            tableGroup22.ReportItem = this.thisWeekHeaderTitle;
            tableGroup23.Name = "group1";
            tableGroup23.ReportItem = this.lastWeekHeaderTitle;
            tableGroup25.Name = "group4";
            tableGroup26.Name = "group3";
            tableGroup27.Name = "group";
            tableGroup24.ChildGroups.Add(tableGroup25);
            tableGroup24.ChildGroups.Add(tableGroup26);
            tableGroup24.ChildGroups.Add(tableGroup27);
            tableGroup24.Name = "group2";
            tableGroup24.ReportItem = this.changesHeaderTitle;
            this.tableWeeklyTrafficCorridors.ColumnGroups.Add(tableGroup19);
            this.tableWeeklyTrafficCorridors.ColumnGroups.Add(tableGroup20);
            this.tableWeeklyTrafficCorridors.ColumnGroups.Add(tableGroup21);
            this.tableWeeklyTrafficCorridors.ColumnGroups.Add(tableGroup22);
            this.tableWeeklyTrafficCorridors.ColumnGroups.Add(tableGroup23);
            this.tableWeeklyTrafficCorridors.ColumnGroups.Add(tableGroup24);
            this.tableWeeklyTrafficCorridors.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox5,
            this.textBox7,
            this.textBox9,
            this.textBox14,
            this.textBox16,
            this.pictureBox1,
            this.textBox11,
            this.headerAreaTag_tbtxt,
            this.rankHeaderTitle,
            this.thisWeekHeaderTitle,
            this.lastWeekHeaderTitle,
            this.changesHeaderTitle,
            this.headerCounter_tbtxt,
            this.textBox6});
            this.tableWeeklyTrafficCorridors.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.2778685986995697D), Telerik.Reporting.Drawing.Unit.Cm(2.1000008583068848D));
            this.tableWeeklyTrafficCorridors.Name = "tableWeeklyTrafficCorridors";
            tableGroup28.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup28.Name = "detailTableGroup1";
            this.tableWeeklyTrafficCorridors.RowGroups.Add(tableGroup28);
            this.tableWeeklyTrafficCorridors.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.353866577148438D), Telerik.Reporting.Drawing.Unit.Cm(1.2170833349227905D));
            // 
            // textBox5
            // 
            this.textBox5.CanGrow = true;
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.132190227508545D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBox5.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox5.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox5.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox5.Style.Font.Name = "Arial Unicode MS";
            this.textBox5.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox5.TextWrap = false;
            this.textBox5.Value = "=Fields.CorridorName";
            // 
            // textBox7
            // 
            this.textBox7.CanGrow = true;
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.1566370725631714D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBox7.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox7.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox7.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox7.Style.Font.Name = "Arial Unicode MS";
            this.textBox7.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox7.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox7.TextWrap = false;
            this.textBox7.Value = "=Fields.Rank";
            // 
            // textBox9
            // 
            this.textBox9.CanGrow = true;
            this.textBox9.Format = "{0:N0}";
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.435457468032837D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBox9.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox9.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox9.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox9.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox9.Style.Font.Name = "Arial Unicode MS";
            this.textBox9.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox9.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox9.TextWrap = false;
            this.textBox9.Value = "=IIF(Fields.ValueInThisWeek>0, Fields.ValueInThisWeek, \"-\")";
            // 
            // textBox11
            // 
            this.textBox11.CanGrow = true;
            this.textBox11.Format = "{0:N2}";
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(1.7706936597824097D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBox11.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox11.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox11.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox11.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox11.Style.Font.Name = "Arial Unicode MS";
            this.textBox11.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox11.StyleName = "";
            this.textBox11.TextWrap = false;
            this.textBox11.Value = "=IIF(Fields.hasLastWeekData, Fields.Changes, \"-\")";
            // 
            // textBox14
            // 
            this.textBox14.CanGrow = true;
            this.textBox14.Format = "{0:N0}";
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.6350009441375732D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBox14.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox14.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox14.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox14.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox14.Style.Font.Name = "Arial Unicode MS";
            this.textBox14.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox14.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox14.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox14.StyleName = "";
            this.textBox14.TextWrap = false;
            this.textBox14.Value = "=IIF(Fields.ValueInLastWeek>0, Fields.ValueInLastWeek, \"-\")";
            // 
            // textBox16
            // 
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.6770839095115662D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBox16.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox16.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox16.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox16.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox16.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox16.Style.Font.Name = "Arial Unicode MS";
            this.textBox16.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox16.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox16.StyleName = "";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.Changes)"));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.4654165506362915D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.pictureBox1.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.Stretch;
            this.pictureBox1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.pictureBox1.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox1.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox1.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox1.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.pictureBox1.Style.Font.Name = "Arial Unicode MS";
            this.pictureBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.pictureBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.pictureBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox1.StyleName = "";
            // 
            // tooltipWeeklyDataPerAreaTag_txt
            // 
            this.tooltipWeeklyDataPerAreaTag_txt.CanGrow = false;
            this.tooltipWeeklyDataPerAreaTag_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.17072492837905884D), Telerik.Reporting.Drawing.Unit.Cm(1.1999999284744263D));
            this.tooltipWeeklyDataPerAreaTag_txt.Name = "tooltipWeeklyDataPerAreaTag_txt";
            this.tooltipWeeklyDataPerAreaTag_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.794198989868164D), Telerik.Reporting.Drawing.Unit.Cm(0.6999999284744263D));
            this.tooltipWeeklyDataPerAreaTag_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipWeeklyDataPerAreaTag_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.tooltipWeeklyDataPerAreaTag_txt.Value = "Weekly data of shopper based on the custom area tag set by the user for the selected week. The data represent the sum of the counters’ data in the area tag.";
            // 
            // dailyFootfallTrendPanel
            // 
            this.dailyFootfallTrendPanel.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.dailyFootfallTrendPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.graphDailyFootfall,
            this.titleDailyTrend_txt,
            this.shape2,
            this.tooltipDailyTrend_txt});
            this.dailyFootfallTrendPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(14.613495826721191D));
            this.dailyFootfallTrendPanel.Name = "dailyFootfallTrendPanel";
            this.dailyFootfallTrendPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.099899291992188D), Telerik.Reporting.Drawing.Unit.Cm(7.286304950714111D));
            // 
            // graphDailyFootfall
            // 
            this.graphDailyFootfall.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphDailyFootfall.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphDailyFootfall.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1116814985871315D), Telerik.Reporting.Drawing.Unit.Inch(0.8277553915977478D));
            this.graphDailyFootfall.Name = "graphDailyFootfall";
            this.graphDailyFootfall.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphDailyFootfall.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphDailyFootfall.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.496063232421875D), Telerik.Reporting.Drawing.Unit.Inch(2.0408294200897217D));
            this.graphDailyFootfall.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphDailyFootfall.Style.Font.Name = "Arial Unicode MS";
            this.graphDailyFootfall.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.graphDailyFootfall.Style.LineColor = System.Drawing.Color.Black;
            // 
            // titleDailyTrend_txt
            // 
            this.titleDailyTrend_txt.Anchoring = Telerik.Reporting.AnchoringStyles.Top;
            this.titleDailyTrend_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.06949900090694427D), Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D));
            this.titleDailyTrend_txt.Name = "titleDailyTrend_txt";
            this.titleDailyTrend_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.660460948944092D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            this.titleDailyTrend_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(189)))), ((int)(((byte)(104)))));
            this.titleDailyTrend_txt.Style.Font.Name = "Arial Unicode MS";
            this.titleDailyTrend_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.titleDailyTrend_txt.Value = "";
            // 
            // shape2
            // 
            this.shape2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Cm(0.9653012156486511D));
            this.shape2.Name = "shape2";
            this.shape2.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.730000019073486D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.shape2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(189)))), ((int)(((byte)(104)))));
            // 
            // tooltipDailyTrend_txt
            // 
            this.tooltipDailyTrend_txt.CanGrow = false;
            this.tooltipDailyTrend_txt.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.17072492837905884D), Telerik.Reporting.Drawing.Unit.Cm(1.1865037679672241D));
            this.tooltipDailyTrend_txt.Name = "tooltipDailyTrend_txt";
            this.tooltipDailyTrend_txt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.794198989868164D), Telerik.Reporting.Drawing.Unit.Cm(0.6999999284744263D));
            this.tooltipDailyTrend_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipDailyTrend_txt.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.tooltipDailyTrend_txt.Value = "Daily trend of the total number of shopper who entered the building from the entrances for the selected week. Only counters marked as “entrance” will be included in this graph.";
            // 
            // errorMessage
            // 
            this.errorMessage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0.43811020255088806D));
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
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.8136608004570007D);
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
            this.htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11168161779642105D), Telerik.Reporting.Drawing.Unit.Inch(0.49870046973228455D));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8702423572540283D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            this.htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px; font-family: consolas\">Generated by Contoso Analytics Manager V8</span></span>";
            // 
            // htmlTextBoxPageNumber
            // 
            this.htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.694011688232422D), Telerik.Reporting.Drawing.Unit.Inch(0.49870046973228455D));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9137334823608398D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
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
            this.htmlTextBox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.694011688232422D), Telerik.Reporting.Drawing.Unit.Inch(0.2820040285587311D));
            this.htmlTextBox1.Name = "htmlTextBox1";
            this.htmlTextBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBox1.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBox1.Style.Visible = true;
            this.htmlTextBox1.Value = "RE-MWR01";
            // 
            // headerCounter_tbtxt
            // 
            this.headerCounter_tbtxt.CanGrow = true;
            this.headerCounter_tbtxt.Name = "headerCounter_tbtxt";
            this.headerCounter_tbtxt.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.081388473510742D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.headerCounter_tbtxt.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.headerCounter_tbtxt.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.headerCounter_tbtxt.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.headerCounter_tbtxt.Style.Font.Bold = true;
            this.headerCounter_tbtxt.Style.Font.Name = "Arial Unicode MS";
            this.headerCounter_tbtxt.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.headerCounter_tbtxt.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.headerCounter_tbtxt.StyleName = "";
            this.headerCounter_tbtxt.TextWrap = false;
            this.headerCounter_tbtxt.Value = "Counter";
            // 
            // textBox6
            // 
            this.textBox6.CanGrow = true;
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(4.081388473510742D), Telerik.Reporting.Drawing.Unit.Cm(0.6085416674613953D));
            this.textBox6.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox6.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox6.Style.BorderWidth.Default = Telerik.Reporting.Drawing.Unit.Point(0.5D);
            this.textBox6.Style.Font.Name = "Arial Unicode MS";
            this.textBox6.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.textBox6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox6.StyleName = "";
            this.textBox6.Value = "=Fields.CounterString";
            // 
            // MallWeeklyReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1});
            this.Name = "MallWeeklyReport";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(24D), Telerik.Reporting.Drawing.Unit.Mm(15D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "Date";
            reportParameter2.Name = "CompanyCode";
            reportParameter3.Name = "CompanyName";
            reportParameter4.Name = "BranchID";
            reportParameter5.Name = "Language";
            reportParameter6.Name = "Stores";
            reportParameter7.Name = "dateFormat";
            reportParameter8.Name = "endDate";
            reportParameter9.Name = "Week";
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
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.732244491577148D);
            this.NeedDataSource += new System.EventHandler(this.MallWeeklyReport_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        }
    }
}
