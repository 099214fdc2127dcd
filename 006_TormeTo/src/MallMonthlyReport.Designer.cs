using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using System;
using System.Drawing;

namespace TormeTo
{
    public partial class MallMonthlyReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Builds the layout; data arrives later through the NeedDataSource handler.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup group40 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group39 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group36 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group38 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group42 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group35 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.Drawing.FormattingRule formattingRule20 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule21 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule22 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule23 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule24 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule25 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule26 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule27 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule28 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule29 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule30 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.Drawing.FormattingRule formattingRule31 = new Telerik.Reporting.Drawing.FormattingRule();
            Telerik.Reporting.TableGroup tableGroup = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.counterTableHeader1 = new Telerik.Reporting.TextBox();
            this.rankTableHeader1 = new Telerik.Reporting.TextBox();
            this.tbCurrentMonthYear = new Telerik.Reporting.TextBox();
            this.tbLastMonthYear = new Telerik.Reporting.TextBox();
            this.changesPTableHeader1 = new Telerik.Reporting.TextBox();
            this.counterTableHeader2 = new Telerik.Reporting.TextBox();
            this.rankTableHeader2 = new Telerik.Reporting.TextBox();
            this.tbCurrentMonthYear2 = new Telerik.Reporting.TextBox();
            this.tbLastMonthYear2 = new Telerik.Reporting.TextBox();
            this.changesPTableHeader2 = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.shoppingMallOverviewSection = new Telerik.Reporting.TextBox();
            this.monthTb = new Telerik.Reporting.TextBox();
            this.panel1 = new Telerik.Reporting.Panel();
            this.overviewTable = new Telerik.Reporting.Table();
            this.textBox43 = new Telerik.Reporting.TextBox();
            this.textBox44 = new Telerik.Reporting.TextBox();
            this.totalVisitorDiff = new Telerik.Reporting.TextBox();
            this.textBox47 = new Telerik.Reporting.TextBox();
            this.textBox48 = new Telerik.Reporting.TextBox();
            this.textBox56 = new Telerik.Reporting.TextBox();
            this.textBox65 = new Telerik.Reporting.TextBox();
            this.textBox70 = new Telerik.Reporting.TextBox();
            this.totalVisitorsValue = new Telerik.Reporting.TextBox();
            this.textBox74 = new Telerik.Reporting.TextBox();
            this.viisitDurationDiff = new Telerik.Reporting.TextBox();
            this.visitDurationValue = new Telerik.Reporting.TextBox();
            this.empty_txt = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.peakDayValue = new Telerik.Reporting.TextBox();
            this.peakDayDate_txt = new Telerik.Reporting.TextBox();
            this.graphTotalVisitor = new Telerik.Reporting.Graph();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.totalVisitorsTitle = new Telerik.Reporting.TextBox();
            this.visitorDurationTitle = new Telerik.Reporting.TextBox();
            this.titlePeakDay_txt = new Telerik.Reporting.TextBox();
            this.pictureBox5 = new Telerik.Reporting.PictureBox();
            this.pictureBox6 = new Telerik.Reporting.PictureBox();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.textBox23 = new Telerik.Reporting.TextBox();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.textBox29 = new Telerik.Reporting.TextBox();
            this.titleReturningCustomer_txt = new Telerik.Reporting.TextBox();
            this.returningCustomerValue_txt = new Telerik.Reporting.TextBox();
            this.pictureBox2 = new Telerik.Reporting.PictureBox();
            this.returningRateDiff_txt = new Telerik.Reporting.TextBox();
            this.graph1 = new Telerik.Reporting.Graph();
            this.tooltipMonthlyOverview_txt = new Telerik.Reporting.TextBox();
            this.sectionLine = new Telerik.Reporting.Shape();
            this.panel3 = new Telerik.Reporting.Panel();
            this.CorridorRankingTable = new Telerik.Reporting.Table();
            this.textBox19 = new Telerik.Reporting.TextBox();
            this.textBox24 = new Telerik.Reporting.TextBox();
            this.textBox25 = new Telerik.Reporting.TextBox();
            this.textBox26 = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.pictureBox1 = new Telerik.Reporting.PictureBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.monthlyTrafficCorridorsSection = new Telerik.Reporting.TextBox();
            this.sectionLine3 = new Telerik.Reporting.Shape();
            this.tooltipMonthlyDataPerAreaTag_txt = new Telerik.Reporting.TextBox();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.section1Panel = new Telerik.Reporting.Panel();
            this.titleMonthlyTrend_txt = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.last12Months_barLineGraph = new Telerik.Reporting.Graph();
            this.tooltipLast12Months_txt = new Telerik.Reporting.TextBox();
            this.panel2 = new Telerik.Reporting.Panel();
            this.EntraceRankingTable = new Telerik.Reporting.Table();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.TurnInRateTrendIcon = new Telerik.Reporting.PictureBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.monthlyTrafficCountersSection = new Telerik.Reporting.TextBox();
            this.sectionLine2 = new Telerik.Reporting.Shape();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBox1 = new Telerik.Reporting.HtmlTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // counterTableHeader1
            // 
            this.counterTableHeader1.Name = "counterTableHeader1";
            this.counterTableHeader1.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(4.9188475608825684), Unit.Cm(0.40569442510604858));
            this.counterTableHeader1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.counterTableHeader1.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.counterTableHeader1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.counterTableHeader1.Style.Font.Bold = true;
            this.counterTableHeader1.Style.Font.Name = "Arial Unicode MS";
            this.counterTableHeader1.Style.Font.Size = Unit.Point(9D);
            this.counterTableHeader1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.counterTableHeader1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.counterTableHeader1.Value = "Counter";
            // 
            // rankTableHeader1
            // 
            this.rankTableHeader1.Name = "rankTableHeader1";
            this.rankTableHeader1.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.0510320663452148), Unit.Cm(0.40569442510604858));
            this.rankTableHeader1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.rankTableHeader1.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.rankTableHeader1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.rankTableHeader1.Style.Font.Bold = true;
            this.rankTableHeader1.Style.Font.Name = "Arial Unicode MS";
            this.rankTableHeader1.Style.Font.Size = Unit.Point(9D);
            this.rankTableHeader1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.rankTableHeader1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.rankTableHeader1.Value = "Rank";
            // 
            // tbCurrentMonthYear
            // 
            this.tbCurrentMonthYear.Format = "";
            this.tbCurrentMonthYear.Name = "tbCurrentMonthYear";
            this.tbCurrentMonthYear.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.0510320663452148), Unit.Cm(0.40569442510604858));
            this.tbCurrentMonthYear.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.tbCurrentMonthYear.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tbCurrentMonthYear.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.tbCurrentMonthYear.Style.Font.Bold = true;
            this.tbCurrentMonthYear.Style.Font.Name = "Arial Unicode MS";
            this.tbCurrentMonthYear.Style.Font.Size = Unit.Point(9D);
            this.tbCurrentMonthYear.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tbCurrentMonthYear.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tbCurrentMonthYear.Value = "";
            // 
            // tbLastMonthYear
            // 
            this.tbLastMonthYear.Name = "tbLastMonthYear";
            this.tbLastMonthYear.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.0580358505249023), Unit.Cm(0.40569442510604858));
            this.tbLastMonthYear.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.tbLastMonthYear.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tbLastMonthYear.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.tbLastMonthYear.Style.Font.Bold = true;
            this.tbLastMonthYear.Style.Font.Name = "Arial Unicode MS";
            this.tbLastMonthYear.Style.Font.Size = Unit.Point(9D);
            this.tbLastMonthYear.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tbLastMonthYear.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tbLastMonthYear.StyleName = "";
            this.tbLastMonthYear.Value = "";
            // 
            // changesPTableHeader1
            // 
            this.changesPTableHeader1.Name = "changesPTableHeader1";
            this.changesPTableHeader1.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.5845949649810791), Unit.Cm(0.40569442510604858));
            this.changesPTableHeader1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.changesPTableHeader1.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.changesPTableHeader1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.changesPTableHeader1.Style.Font.Bold = true;
            this.changesPTableHeader1.Style.Font.Name = "Arial Unicode MS";
            this.changesPTableHeader1.Style.Font.Size = Unit.Point(9D);
            this.changesPTableHeader1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.changesPTableHeader1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.changesPTableHeader1.StyleName = "";
            this.changesPTableHeader1.Value = "Changes (%)";
            // 
            // counterTableHeader2
            // 
            this.counterTableHeader2.Name = "counterTableHeader2";
            this.counterTableHeader2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(4.794772148132324), Unit.Cm(0.40569442510604858));
            this.counterTableHeader2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.counterTableHeader2.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.counterTableHeader2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.counterTableHeader2.Style.Font.Bold = true;
            this.counterTableHeader2.Style.Font.Name = "Arial Unicode MS";
            this.counterTableHeader2.Style.Font.Size = Unit.Point(9D);
            this.counterTableHeader2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.counterTableHeader2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.counterTableHeader2.Value = "Area Tag";
            // 
            // rankTableHeader2
            // 
            this.rankTableHeader2.Name = "rankTableHeader2";
            this.rankTableHeader2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.1258680820465088), Unit.Cm(0.40569442510604858));
            this.rankTableHeader2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.rankTableHeader2.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.rankTableHeader2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.rankTableHeader2.Style.Font.Bold = true;
            this.rankTableHeader2.Style.Font.Name = "Arial Unicode MS";
            this.rankTableHeader2.Style.Font.Size = Unit.Point(9D);
            this.rankTableHeader2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.rankTableHeader2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.rankTableHeader2.Value = "Rank";
            // 
            // tbCurrentMonthYear2
            // 
            this.tbCurrentMonthYear2.Name = "tbCurrentMonthYear2";
            this.tbCurrentMonthYear2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.4433679580688477), Unit.Cm(0.40569442510604858));
            this.tbCurrentMonthYear2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.tbCurrentMonthYear2.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.tbCurrentMonthYear2.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.tbCurrentMonthYear2.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tbCurrentMonthYear2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.tbCurrentMonthYear2.Style.Font.Bold = true;
            this.tbCurrentMonthYear2.Style.Font.Name = "Arial Unicode MS";
            this.tbCurrentMonthYear2.Style.Font.Size = Unit.Point(9D);
            this.tbCurrentMonthYear2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tbCurrentMonthYear2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tbCurrentMonthYear2.Value = "";
            // 
            // tbLastMonthYear2
            // 
            this.tbLastMonthYear2.Name = "tbLastMonthYear2";
            this.tbLastMonthYear2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.468628406524658), Unit.Cm(0.40569442510604858));
            this.tbLastMonthYear2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.tbLastMonthYear2.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.tbLastMonthYear2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.tbLastMonthYear2.Style.Font.Bold = true;
            this.tbLastMonthYear2.Style.Font.Name = "Arial Unicode MS";
            this.tbLastMonthYear2.Style.Font.Size = Unit.Point(9D);
            this.tbLastMonthYear2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.tbLastMonthYear2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.tbLastMonthYear2.StyleName = "";
            this.tbLastMonthYear2.Value = "";
            // 
            // changesPTableHeader2
            // 
            this.changesPTableHeader2.Name = "changesPTableHeader2";
            this.changesPTableHeader2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.7824695110321045), Unit.Cm(0.40569442510604858));
            this.changesPTableHeader2.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.changesPTableHeader2.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.changesPTableHeader2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.changesPTableHeader2.Style.Font.Bold = true;
            this.changesPTableHeader2.Style.Font.Name = "Arial Unicode MS";
            this.changesPTableHeader2.Style.Font.Size = Unit.Point(9D);
            this.changesPTableHeader2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.changesPTableHeader2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.changesPTableHeader2.StyleName = "";
            this.changesPTableHeader2.Value = "Changes (%)";
            // 
            // detail
            // 
            this.detail.Height = Unit.Cm(22.799999237060547F);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.reportTitle, this.errorBox, this.shoppingMallOverviewSection, this.monthTb, this.panel1, this.sectionLine, this.panel3, this.errorMessage, this.section1Panel, this.panel2 });
            this.detail.Name = "detail";
            this.detail.Style.BackgroundColor = System.Drawing.Color.Empty;
            // 
            // reportTitle
            // 
            this.reportTitle.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(3.938749432563782E-05), Unit.Inch(0.11811023205518723F));
            this.reportTitle.Name = "reportTitle";
            this.reportTitle.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.9499220848083496F), Unit.Inch(0.32499998807907104F));
            this.reportTitle.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.reportTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.reportTitle.Style.Font.Name = "Arial Unicode MS";
            this.reportTitle.Style.Font.Size = Unit.Point(14D);
            this.reportTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.reportTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.reportTitle.Value = "";
            // 
            // errorBox
            // 
            this.errorBox.CanGrow = false;
            this.errorBox.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(3.938749432563782E-05), Unit.Inch(0.43307095766067505F));
            this.errorBox.Multiline = false;
            this.errorBox.Name = "errorBox";
            this.errorBox.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8181871771812439F), Unit.Inch(0.3199999928474426F));
            this.errorBox.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.errorBox.Style.Color = System.Drawing.Color.Transparent;
            this.errorBox.Style.Font.Name = "Calibri Light";
            this.errorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorBox.Value = "";
            // 
            // shoppingMallOverviewSection
            // 
            this.shoppingMallOverviewSection.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.1574803739786148F), Unit.Inch(0.94488185644149780F));
            this.shoppingMallOverviewSection.Name = "shoppingMallOverviewSection";
            this.shoppingMallOverviewSection.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.653543472290039F), Unit.Inch(0.4300000071525574F));
            this.shoppingMallOverviewSection.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.shoppingMallOverviewSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            this.shoppingMallOverviewSection.Style.Font.Name = "Arial Unicode MS";
            this.shoppingMallOverviewSection.Style.Font.Size = Unit.Point(24D);
            this.shoppingMallOverviewSection.Value = "";
            // 
            // monthTb
            // 
            this.monthTb.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(3.9365557313431054E-05), Unit.Inch(0.3543306887149811F));
            this.monthTb.Name = "monthTb";
            this.monthTb.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.9499216079711914F), Unit.Inch(0.20000000298023224F));
            this.monthTb.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.monthTb.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.monthTb.Style.Font.Name = "Arial Unicode MS";
            this.monthTb.Style.Font.Size = Unit.Point(9D);
            this.monthTb.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.monthTb.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.monthTb.Value = "";
            // 
            // panel1
            // 
            this.panel1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.overviewTable, this.tooltipMonthlyOverview_txt });
            this.panel1.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(8.187894806610529E-16), Unit.Cm(3.4924004077911377F));
            this.panel1.Name = "panel1";
            this.panel1.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(17.65290069580078F), Unit.Cm(3.9073991775512695F));
            // 
            // overviewTable
            // 
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.271803081035614F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.23556269705295563F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.8359203338623047F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.18126864731311798F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.271803081035614F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.23556257784366608F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.9748097062110901F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.18126864731311798F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.3102998435497284F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(0.5712518095970154F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(2.449795961380005F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(0.18120232224464417F)));
            this.overviewTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Inch(1.5290489196777344F)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.1900000125169754F)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.25000014901161194F)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.21000000834465027F)));
            this.overviewTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Inch(0.22999955713748932F)));
            this.overviewTable.Body.SetCellContent(1, 3, this.textBox43);
            this.overviewTable.Body.SetCellContent(1, 7, this.textBox44);
            this.overviewTable.Body.SetCellContent(2, 2, this.totalVisitorDiff);
            this.overviewTable.Body.SetCellContent(2, 3, this.textBox47);
            this.overviewTable.Body.SetCellContent(2, 4, this.textBox48);
            this.overviewTable.Body.SetCellContent(2, 7, this.textBox56);
            this.overviewTable.Body.SetCellContent(3, 3, this.textBox65);
            this.overviewTable.Body.SetCellContent(3, 7, this.textBox70);
            this.overviewTable.Body.SetCellContent(1, 0, this.totalVisitorsValue, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 0, this.textBox74);
            this.overviewTable.Body.SetCellContent(2, 6, this.viisitDurationDiff);
            this.overviewTable.Body.SetCellContent(1, 4, this.visitDurationValue, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 8, this.empty_txt);
            this.overviewTable.Body.SetCellContent(1, 11, this.textBox2);
            this.overviewTable.Body.SetCellContent(2, 11, this.textBox3);
            this.overviewTable.Body.SetCellContent(3, 11, this.textBox4);
            this.overviewTable.Body.SetCellContent(2, 12, this.peakDayValue);
            this.overviewTable.Body.SetCellContent(1, 12, this.peakDayDate_txt);
            this.overviewTable.Body.SetCellContent(3, 0, this.graphTotalVisitor, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 3, this.textBox13);
            this.overviewTable.Body.SetCellContent(0, 7, this.textBox17);
            this.overviewTable.Body.SetCellContent(0, 11, this.textBox21);
            this.overviewTable.Body.SetCellContent(0, 0, this.totalVisitorsTitle, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 4, this.visitorDurationTitle, 1, 3);
            this.overviewTable.Body.SetCellContent(0, 12, this.titlePeakDay_txt);
            this.overviewTable.Body.SetCellContent(2, 1, this.pictureBox5);
            this.overviewTable.Body.SetCellContent(2, 5, this.pictureBox6);
            this.overviewTable.Body.SetCellContent(3, 4, this.textBox20, 1, 3);
            this.overviewTable.Body.SetCellContent(3, 8, this.textBox22);
            this.overviewTable.Body.SetCellContent(3, 12, this.textBox23);
            this.overviewTable.Body.SetCellContent(3, 10, this.textBox16);
            this.overviewTable.Body.SetCellContent(3, 9, this.textBox29);
            this.overviewTable.Body.SetCellContent(0, 8, this.titleReturningCustomer_txt, 1, 3);
            this.overviewTable.Body.SetCellContent(1, 8, this.returningCustomerValue_txt, 1, 3);
            this.overviewTable.Body.SetCellContent(2, 9, this.pictureBox2);
            this.overviewTable.Body.SetCellContent(2, 10, this.returningRateDiff_txt);
            group40.Name = "group40";
            group39.Name = "group39";
            group7.Name = "group7";
            group36.Name = "group36";
            group28.Name = "group28";
            group26.Name = "group26";
            tableGroup2.Name = "tableGroup2";
            group38.Name = "group38";
            group42.Name = "group42";
            group16.Name = "group16";
            group15.Name = "group15";
            group9.Name = "group9";
            group11.Name = "group11";
            this.overviewTable.ColumnGroups.Add(group40);
            this.overviewTable.ColumnGroups.Add(group39);
            this.overviewTable.ColumnGroups.Add(group7);
            this.overviewTable.ColumnGroups.Add(group36);
            this.overviewTable.ColumnGroups.Add(group28);
            this.overviewTable.ColumnGroups.Add(group26);
            this.overviewTable.ColumnGroups.Add(tableGroup2);
            this.overviewTable.ColumnGroups.Add(group38);
            this.overviewTable.ColumnGroups.Add(group42);
            this.overviewTable.ColumnGroups.Add(group16);
            this.overviewTable.ColumnGroups.Add(group15);
            this.overviewTable.ColumnGroups.Add(group9);
            this.overviewTable.ColumnGroups.Add(group11);
            this.overviewTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.totalVisitorsTitle, this.textBox13, this.visitorDurationTitle, this.textBox17, this.titleReturningCustomer_txt, this.textBox21, this.titlePeakDay_txt, this.totalVisitorsValue, this.textBox43, this.visitDurationValue, this.textBox44, this.returningCustomerValue_txt, this.textBox2, this.peakDayDate_txt, this.textBox74, this.pictureBox5, this.totalVisitorDiff, this.textBox47, this.textBox48, this.pictureBox6, this.viisitDurationDiff, this.textBox56, this.empty_txt, this.pictureBox2, this.returningRateDiff_txt, this.textBox3, this.peakDayValue, this.graphTotalVisitor, this.textBox65, this.textBox20, this.textBox70, this.textBox22, this.textBox29, this.textBox16, this.textBox4, this.textBox23, this.graph1 });
            this.overviewTable.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.3108603060245514F), Unit.Inch(0.47543272376060486F));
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
            this.overviewTable.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.3979387283325195F), Unit.Inch(0.8799997568130493F));
            this.overviewTable.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.overviewTable.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.overviewTable.Style.Font.Name = "Calibri Light";
            this.overviewTable.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.overviewTable.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // textBox43
            // 
            this.textBox43.Name = "textBox43";
            this.textBox43.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18126873672008514F), Unit.Inch(0.2500001788139343F));
            this.textBox43.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox43.Style.Font.Bold = true;
            this.textBox43.Style.Font.Size = Unit.Point(16D);
            this.textBox43.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox43.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox43.StyleName = "";
            // 
            // textBox44
            // 
            this.textBox44.Name = "textBox44";
            this.textBox44.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18126873672008514F), Unit.Inch(0.2500001788139343F));
            this.textBox44.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox44.Style.Font.Bold = true;
            this.textBox44.Style.Font.Size = Unit.Point(16D);
            this.textBox44.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox44.StyleName = "";
            // 
            // totalVisitorDiff
            // 
            formattingRule20.Filters.Add(new Telerik.Reporting.Filter("=Fields.ValueInDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule20.Style.Color = System.Drawing.Color.Brown;
            formattingRule21.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            formattingRule21.StopIfTrue = true;
            formattingRule22.Filters.Add(new Telerik.Reporting.Filter("= Fields.ValueInDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule22.Style.Color = System.Drawing.Color.SeaGreen;
            this.totalVisitorDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] { formattingRule20, formattingRule21, formattingRule22 });
            this.totalVisitorDiff.Format = "{0:N2}";
            this.totalVisitorDiff.Name = "totalVisitorDiff";
            this.totalVisitorDiff.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8359204530715942F), Unit.Inch(0.21000003814697266F));
            this.totalVisitorDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.totalVisitorDiff.Style.Font.Bold = false;
            this.totalVisitorDiff.Style.Font.Name = "Arial Unicode MS";
            this.totalVisitorDiff.Style.Font.Size = Unit.Point(10D);
            this.totalVisitorDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.totalVisitorDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.totalVisitorDiff.StyleName = "";
            this.totalVisitorDiff.Value = "=IIF(IsInfinity(Fields.ValueInDiff)=false, Fields.ValueInDiff, \"-\") + \"%\"";
            // 
            // textBox47
            // 
            this.textBox47.Name = "textBox47";
            this.textBox47.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18126873672008514F), Unit.Inch(0.21000006794929504F));
            this.textBox47.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox47.Style.Font.Bold = true;
            this.textBox47.Style.Font.Size = Unit.Point(16D);
            this.textBox47.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox47.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox47.StyleName = "";
            // 
            // textBox48
            // 
            this.textBox48.Name = "textBox48";
            this.textBox48.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.2718033194541931F), Unit.Inch(0.21000006794929504F));
            this.textBox48.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox48.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox48.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox48.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox48.Style.Font.Bold = true;
            this.textBox48.Style.Font.Size = Unit.Point(16D);
            this.textBox48.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox48.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox48.StyleName = "";
            // 
            // textBox56
            // 
            this.textBox56.Name = "textBox56";
            this.textBox56.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18126873672008514F), Unit.Inch(0.21000006794929504F));
            this.textBox56.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox56.Style.Font.Bold = true;
            this.textBox56.Style.Font.Size = Unit.Point(16D);
            this.textBox56.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox56.StyleName = "";
            // 
            // textBox65
            // 
            this.textBox65.Name = "textBox65";
            this.textBox65.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18126873672008514F), Unit.Inch(0.2299995869398117F));
            this.textBox65.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox65.Style.Font.Bold = true;
            this.textBox65.Style.Font.Size = Unit.Point(16D);
            this.textBox65.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox65.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox65.StyleName = "";
            // 
            // textBox70
            // 
            this.textBox70.Name = "textBox70";
            this.textBox70.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18126873672008514F), Unit.Inch(0.2299995869398117F));
            this.textBox70.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox70.Style.Font.Bold = true;
            this.textBox70.Style.Font.Size = Unit.Point(16D);
            this.textBox70.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox70.StyleName = "";
            // 
            // totalVisitorsValue
            // 
            this.totalVisitorsValue.Format = "{0:N0}";
            this.totalVisitorsValue.Name = "totalVisitorsValue";
            this.totalVisitorsValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.3432867527008057F), Unit.Inch(0.25000014901161194F));
            this.totalVisitorsValue.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.totalVisitorsValue.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.totalVisitorsValue.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.totalVisitorsValue.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.totalVisitorsValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.totalVisitorsValue.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.totalVisitorsValue.Style.Font.Bold = false;
            this.totalVisitorsValue.Style.Font.Name = "Arial Unicode MS";
            this.totalVisitorsValue.Style.Font.Size = Unit.Point(14D);
            this.totalVisitorsValue.Style.LineColor = System.Drawing.Color.Transparent;
            this.totalVisitorsValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.totalVisitorsValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.totalVisitorsValue.Value = "=Fields.ValueIn";
            // 
            // textBox74
            // 
            this.textBox74.Name = "textBox74";
            this.textBox74.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.2718033194541931F), Unit.Inch(0.21000006794929504F));
            this.textBox74.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox74.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox74.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox74.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox74.Style.Font.Bold = true;
            this.textBox74.Style.Font.Size = Unit.Point(16D);
            this.textBox74.Style.LineColor = System.Drawing.Color.Transparent;
            this.textBox74.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox74.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox74.StyleName = "";
            // 
            // viisitDurationDiff
            // 
            formattingRule23.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule23.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule24.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule24.Style.Color = System.Drawing.Color.Brown;
            formattingRule25.Filters.Add(new Telerik.Reporting.Filter("= Fields.VisitDurationDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.viisitDurationDiff.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] { formattingRule23, formattingRule24, formattingRule25 });
            this.viisitDurationDiff.Format = "{0:N2}";
            this.viisitDurationDiff.Name = "viisitDurationDiff";
            this.viisitDurationDiff.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.9748093485832214F), Unit.Inch(0.21000003814697266F));
            this.viisitDurationDiff.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.viisitDurationDiff.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.viisitDurationDiff.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.viisitDurationDiff.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.viisitDurationDiff.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.viisitDurationDiff.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.viisitDurationDiff.Style.Font.Bold = false;
            this.viisitDurationDiff.Style.Font.Name = "Arial Unicode MS";
            this.viisitDurationDiff.Style.Font.Size = Unit.Point(10D);
            this.viisitDurationDiff.Style.LineColor = System.Drawing.Color.DarkGray;
            this.viisitDurationDiff.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.viisitDurationDiff.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.viisitDurationDiff.Value = "=(Fields.VisitDurationDiff) + \"%\"";
            // 
            // visitDurationValue
            // 
            this.visitDurationValue.Name = "visitDurationValue";
            this.visitDurationValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.4821752309799194F), Unit.Inch(0.25000014901161194F));
            this.visitDurationValue.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.visitDurationValue.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.visitDurationValue.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.visitDurationValue.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.visitDurationValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.visitDurationValue.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.visitDurationValue.Style.Font.Bold = false;
            this.visitDurationValue.Style.Font.Name = "Arial Unicode MS";
            this.visitDurationValue.Style.Font.Size = Unit.Point(14D);
            this.visitDurationValue.Style.LineColor = System.Drawing.Color.DarkGray;
            this.visitDurationValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitDurationValue.StyleName = "";
            this.visitDurationValue.Value = "=(Fields.VisitDuration)+ \"min\"";
            // 
            // empty_txt
            // 
            formattingRule26.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule26.Style.Color = System.Drawing.Color.Brown;
            formattingRule27.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule27.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule28.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.empty_txt.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] { formattingRule26, formattingRule27, formattingRule28 });
            this.empty_txt.Format = "{0:N2}";
            this.empty_txt.Name = "empty_txt";
            this.empty_txt.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.31029993295669556F), Unit.Inch(0.21000003814697266F));
            this.empty_txt.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.empty_txt.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.empty_txt.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.empty_txt.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.empty_txt.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.empty_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.empty_txt.Style.Font.Bold = false;
            this.empty_txt.Style.Font.Name = "Arial Unicode MS";
            this.empty_txt.Style.Font.Size = Unit.Point(10D);
            this.empty_txt.Style.LineColor = System.Drawing.Color.DarkGray;
            this.empty_txt.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.empty_txt.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.empty_txt.StyleName = "";
            // 
            // textBox2
            // 
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18120232224464417F), Unit.Inch(0.2500001788139343F));
            this.textBox2.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox2.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox2.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox2.Style.Font.Bold = true;
            this.textBox2.Style.Font.Size = Unit.Point(16D);
            this.textBox2.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox2.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox2.StyleName = "";
            // 
            // textBox3
            // 
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18120232224464417F), Unit.Inch(0.21000006794929504F));
            this.textBox3.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox3.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox3.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox3.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox3.Style.Font.Bold = true;
            this.textBox3.Style.Font.Size = Unit.Point(16D);
            this.textBox3.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox3.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox3.StyleName = "";
            // 
            // textBox4
            // 
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18120232224464417F), Unit.Inch(0.2299995869398117F));
            this.textBox4.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox4.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox4.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox4.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox4.Style.Font.Bold = true;
            this.textBox4.Style.Font.Size = Unit.Point(16D);
            this.textBox4.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox4.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox4.StyleName = "";
            // 
            // peakDayValue
            // 
            this.peakDayValue.Format = "{0:N0}";
            this.peakDayValue.Name = "peakDayValue";
            this.peakDayValue.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.5290501117706299F), Unit.Inch(0.21000003814697266F));
            this.peakDayValue.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.peakDayValue.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.peakDayValue.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.peakDayValue.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.peakDayValue.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.peakDayValue.Style.Font.Bold = false;
            this.peakDayValue.Style.Font.Name = "Arial Unicode MS";
            this.peakDayValue.Style.Font.Size = Unit.Point(10D);
            this.peakDayValue.Style.LineColor = System.Drawing.Color.DarkGray;
            this.peakDayValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.peakDayValue.StyleName = "";
            this.peakDayValue.Value = "=Fields.HighestStoreVisitorCount";
            // 
            // peakDayDate_txt
            // 
            this.peakDayDate_txt.Name = "peakDayDate_txt";
            this.peakDayDate_txt.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.5290501117706299F), Unit.Inch(0.25000014901161194F));
            this.peakDayDate_txt.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.peakDayDate_txt.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.peakDayDate_txt.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.peakDayDate_txt.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.peakDayDate_txt.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.peakDayDate_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.peakDayDate_txt.Style.Font.Bold = false;
            this.peakDayDate_txt.Style.Font.Name = "Arial Unicode MS";
            this.peakDayDate_txt.Style.Font.Size = Unit.Point(14D);
            this.peakDayDate_txt.Style.LineColor = System.Drawing.Color.DarkGray;
            this.peakDayDate_txt.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.peakDayDate_txt.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.peakDayDate_txt.StyleName = "";
            this.peakDayDate_txt.Value = "=Fields.DateString";
            // 
            // graphTotalVisitor
            // 
            this.graphTotalVisitor.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphTotalVisitor.Legend.Style.LineWidth = Unit.Inch(0D);
            this.graphTotalVisitor.Name = "graphTotalVisitor";
            this.graphTotalVisitor.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphTotalVisitor.PlotAreaStyle.LineWidth = Unit.Inch(0D);
            this.graphTotalVisitor.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.3432867527008057F), Unit.Inch(0.2299995720386505F));
            this.graphTotalVisitor.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.graphTotalVisitor.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.graphTotalVisitor.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.graphTotalVisitor.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.graphTotalVisitor.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.graphTotalVisitor.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graphTotalVisitor.Style.Font.Bold = true;
            this.graphTotalVisitor.Style.Font.Size = Unit.Point(16D);
            this.graphTotalVisitor.Style.LineColor = System.Drawing.Color.Transparent;
            this.graphTotalVisitor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graphTotalVisitor.StyleName = "";
            // 
            // textBox13
            // 
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18126873672008514F), Unit.Inch(0.19000005722045898F));
            this.textBox13.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox13.Style.Font.Bold = false;
            this.textBox13.Style.Font.Size = Unit.Point(10D);
            this.textBox13.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox13.StyleName = "";
            // 
            // textBox17
            // 
            this.textBox17.Name = "textBox17";
            this.textBox17.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18126873672008514F), Unit.Inch(0.19000005722045898F));
            this.textBox17.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox17.Style.Font.Bold = false;
            this.textBox17.Style.Font.Size = Unit.Point(10D);
            this.textBox17.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox17.StyleName = "";
            // 
            // textBox21
            // 
            this.textBox21.Name = "textBox21";
            this.textBox21.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.18120232224464417F), Unit.Inch(0.19000005722045898F));
            this.textBox21.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox21.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox21.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox21.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox21.Style.Font.Bold = false;
            this.textBox21.Style.Font.Size = Unit.Point(10D);
            this.textBox21.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox21.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox21.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox21.StyleName = "";
            // 
            // totalVisitorsTitle
            // 
            this.totalVisitorsTitle.Name = "totalVisitorsTitle";
            this.totalVisitorsTitle.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.3432867527008057F), Unit.Inch(0.1900000274181366F));
            this.totalVisitorsTitle.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.totalVisitorsTitle.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.totalVisitorsTitle.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.totalVisitorsTitle.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.totalVisitorsTitle.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.totalVisitorsTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.totalVisitorsTitle.Style.Font.Bold = false;
            this.totalVisitorsTitle.Style.Font.Name = "Arial Unicode MS";
            this.totalVisitorsTitle.Style.Font.Size = Unit.Point(10D);
            this.totalVisitorsTitle.Style.LineColor = System.Drawing.Color.Transparent;
            this.totalVisitorsTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.totalVisitorsTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.totalVisitorsTitle.StyleName = "";
            this.totalVisitorsTitle.Value = "Total Visitors";
            // 
            // visitorDurationTitle
            // 
            this.visitorDurationTitle.Name = "visitorDurationTitle";
            this.visitorDurationTitle.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.4821752309799194F), Unit.Inch(0.1900000274181366F));
            this.visitorDurationTitle.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.visitorDurationTitle.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.visitorDurationTitle.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.visitorDurationTitle.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.visitorDurationTitle.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.visitorDurationTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.visitorDurationTitle.Style.Font.Bold = false;
            this.visitorDurationTitle.Style.Font.Name = "Arial Unicode MS";
            this.visitorDurationTitle.Style.Font.Size = Unit.Point(10D);
            this.visitorDurationTitle.Style.LineColor = System.Drawing.Color.DarkGray;
            this.visitorDurationTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitorDurationTitle.StyleName = "";
            this.visitorDurationTitle.Value = "Visit Duration";
            // 
            // titlePeakDay_txt
            // 
            this.titlePeakDay_txt.Name = "titlePeakDay_txt";
            this.titlePeakDay_txt.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.5290501117706299F), Unit.Inch(0.1900000274181366F));
            this.titlePeakDay_txt.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.titlePeakDay_txt.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.titlePeakDay_txt.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.titlePeakDay_txt.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.titlePeakDay_txt.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.titlePeakDay_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.titlePeakDay_txt.Style.Font.Bold = false;
            this.titlePeakDay_txt.Style.Font.Name = "Arial Unicode MS";
            this.titlePeakDay_txt.Style.Font.Size = Unit.Point(10D);
            this.titlePeakDay_txt.Style.LineColor = System.Drawing.Color.DarkGray;
            this.titlePeakDay_txt.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.titlePeakDay_txt.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.titlePeakDay_txt.StyleName = "";
            this.titlePeakDay_txt.Value = "Peak Day";
            // 
            // pictureBox5
            // 
            this.pictureBox5.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ValueInDiff)"));
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.23556293547153473F), Unit.Inch(0.21000006794929504F));
            this.pictureBox5.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBox5.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox5.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox5.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.pictureBox5.Style.Font.Bold = true;
            this.pictureBox5.Style.Font.Size = Unit.Point(16D);
            this.pictureBox5.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox5.StyleName = "";
            // 
            // pictureBox6
            // 
            this.pictureBox6.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.VisitDurationDiff)"));
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.23556269705295563F), Unit.Inch(0.21000006794929504F));
            this.pictureBox6.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBox6.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox6.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox6.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.pictureBox6.Style.Font.Bold = true;
            this.pictureBox6.Style.Font.Size = Unit.Point(16D);
            this.pictureBox6.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox6.StyleName = "";
            // 
            // textBox20
            // 
            this.textBox20.Name = "textBox20";
            this.textBox20.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.4821752309799194F), Unit.Inch(0.2299995720386505F));
            this.textBox20.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox20.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox20.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox20.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox20.Style.Font.Bold = true;
            this.textBox20.Style.Font.Size = Unit.Point(16D);
            this.textBox20.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox20.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox20.StyleName = "";
            // 
            // textBox22
            // 
            this.textBox22.Name = "textBox22";
            this.textBox22.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.31029993295669556F), Unit.Inch(0.2299995720386505F));
            this.textBox22.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox22.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox22.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox22.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox22.Style.Font.Bold = true;
            this.textBox22.Style.Font.Size = Unit.Point(16D);
            this.textBox22.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox22.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox22.StyleName = "";
            // 
            // textBox23
            // 
            this.textBox23.Name = "textBox23";
            this.textBox23.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.5290501117706299F), Unit.Inch(0.2299995720386505F));
            this.textBox23.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox23.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox23.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox23.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox23.Style.Font.Bold = true;
            this.textBox23.Style.Font.Size = Unit.Point(16D);
            this.textBox23.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox23.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox23.StyleName = "";
            // 
            // textBox16
            // 
            this.textBox16.Name = "textBox16";
            this.textBox16.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.449795722961426F), Unit.Inch(0.2299995720386505F));
            this.textBox16.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox16.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox16.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox16.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox16.Style.Font.Bold = true;
            this.textBox16.Style.Font.Size = Unit.Point(16D);
            this.textBox16.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox16.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox16.StyleName = "";
            // 
            // textBox29
            // 
            this.textBox29.Name = "textBox29";
            this.textBox29.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(0.5712515711784363F), Unit.Inch(0.2299995720386505F));
            this.textBox29.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox29.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox29.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox29.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox29.Style.Font.Bold = true;
            this.textBox29.Style.Font.Size = Unit.Point(16D);
            this.textBox29.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox29.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox29.StyleName = "";
            // 
            // titleReturningCustomer_txt
            // 
            this.titleReturningCustomer_txt.Name = "titleReturningCustomer_txt";
            this.titleReturningCustomer_txt.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.4996888637542725F), Unit.Inch(0.1900000274181366F));
            this.titleReturningCustomer_txt.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.titleReturningCustomer_txt.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.titleReturningCustomer_txt.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.titleReturningCustomer_txt.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.titleReturningCustomer_txt.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.titleReturningCustomer_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.titleReturningCustomer_txt.Style.Font.Bold = false;
            this.titleReturningCustomer_txt.Style.Font.Name = "Arial Unicode MS";
            this.titleReturningCustomer_txt.Style.Font.Size = Unit.Point(10D);
            this.titleReturningCustomer_txt.Style.LineColor = System.Drawing.Color.DarkGray;
            this.titleReturningCustomer_txt.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.titleReturningCustomer_txt.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.titleReturningCustomer_txt.StyleName = "";
            this.titleReturningCustomer_txt.Value = "Returning Customer";
            // 
            // returningCustomerValue_txt
            // 
            this.returningCustomerValue_txt.Format = "";
            this.returningCustomerValue_txt.Name = "returningCustomerValue_txt";
            this.returningCustomerValue_txt.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.4996888637542725F), Unit.Inch(0.25000014901161194F));
            this.returningCustomerValue_txt.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.returningCustomerValue_txt.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.returningCustomerValue_txt.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.returningCustomerValue_txt.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.returningCustomerValue_txt.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.returningCustomerValue_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.returningCustomerValue_txt.Style.Font.Bold = false;
            this.returningCustomerValue_txt.Style.Font.Name = "Arial Unicode MS";
            this.returningCustomerValue_txt.Style.Font.Size = Unit.Point(14D);
            this.returningCustomerValue_txt.Style.LineColor = System.Drawing.Color.DarkGray;
            this.returningCustomerValue_txt.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.returningCustomerValue_txt.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningCustomerValue_txt.StyleName = "";
            this.returningCustomerValue_txt.Value = "=(Fields.ReturningRate)+ \"%\"";
            // 
            // pictureBox2
            // 
            this.pictureBox2.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.ReturningRateDiff)"));
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(0.5712515711784363F), Unit.Inch(0.21000003814697266F));
            this.pictureBox2.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBox2.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox2.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox2.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.pictureBox2.Style.Font.Bold = true;
            this.pictureBox2.Style.Font.Size = Unit.Point(16D);
            this.pictureBox2.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox2.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox2.StyleName = "";
            // 
            // returningRateDiff_txt
            // 
            formattingRule29.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.GreaterThan, "0"));
            formattingRule29.Style.Color = System.Drawing.Color.SeaGreen;
            formattingRule30.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.LessThan, "0"));
            formattingRule30.Style.Color = System.Drawing.Color.Brown;
            formattingRule31.Filters.Add(new Telerik.Reporting.Filter("= Fields.ReturningRateDiff", Telerik.Reporting.FilterOperator.Equal, "0"));
            this.returningRateDiff_txt.ConditionalFormatting.AddRange(new Telerik.Reporting.Drawing.FormattingRule[] { formattingRule29, formattingRule30, formattingRule31 });
            this.returningRateDiff_txt.Format = "{0:N2}";
            this.returningRateDiff_txt.Name = "returningRateDiff_txt";
            this.returningRateDiff_txt.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.449795722961426F), Unit.Inch(0.21000003814697266F));
            this.returningRateDiff_txt.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.returningRateDiff_txt.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.returningRateDiff_txt.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.returningRateDiff_txt.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.returningRateDiff_txt.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.returningRateDiff_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.returningRateDiff_txt.Style.Font.Bold = false;
            this.returningRateDiff_txt.Style.Font.Name = "Arial Unicode MS";
            this.returningRateDiff_txt.Style.Font.Size = Unit.Point(10D);
            this.returningRateDiff_txt.Style.LineColor = System.Drawing.Color.DarkGray;
            this.returningRateDiff_txt.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.returningRateDiff_txt.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.returningRateDiff_txt.Value = "=(Fields.ReturningRateDiff) + \"%\"";
            // 
            // graph1
            // 
            this.graph1.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graph1.Legend.Style.LineWidth = Unit.Inch(0D);
            this.graph1.Name = "graph1";
            this.graph1.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graph1.PlotAreaStyle.LineWidth = Unit.Inch(0D);
            this.graph1.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(1.4005142450332642F), Unit.Inch(0.4400000274181366F));
            this.graph1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.graph1.Style.Font.Bold = true;
            this.graph1.Style.Font.Size = Unit.Inch(12D);
            this.graph1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.graph1.StyleName = "";
            // 
            // tooltipMonthlyOverview_txt
            // 
            this.tooltipMonthlyOverview_txt.CanGrow = false;
            this.tooltipMonthlyOverview_txt.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0.4163559377193451F), Unit.Cm(0.10759934782981873F));
            this.tooltipMonthlyOverview_txt.Name = "tooltipMonthlyOverview_txt";
            this.tooltipMonthlyOverview_txt.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(16.88364028930664F), Unit.Cm(0.6999999284744263F));
            this.tooltipMonthlyOverview_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipMonthlyOverview_txt.Style.Font.Size = Unit.Point(7D);
            this.tooltipMonthlyOverview_txt.Value = "This Dashboard shows the total number of shopper who entered the building from th" +
    "e entrances for the selected month. Only counters marked as “entrance” will be " +
    "included in this dashboard.    ";
            // 
            // sectionLine
            // 
            this.sectionLine.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0F), Unit.Inch(1.3248820304870605F));
            this.sectionLine.Name = "sectionLine";
            this.sectionLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.950000762939453F), Unit.Inch(0.05000000074505806F));
            this.sectionLine.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            // 
            // panel3
            // 
            this.panel3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.CorridorRankingTable, this.monthlyTrafficCorridorsSection, this.sectionLine3, this.tooltipMonthlyDataPerAreaTag_txt });
            this.panel3.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0.02815709449350834D), Unit.Cm(16.2729434967041D));
            this.panel3.Name = "panel3";
            this.panel3.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(17.652803421020508F), Unit.Cm(3.3631768226623535F));
            // 
            // CorridorRankingTable
            // 
            this.CorridorRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(4.794772624969482F)));
            this.CorridorRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(2.125868082046509F)));
            this.CorridorRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(2.4433677196502686F)));
            this.CorridorRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(2.468628406524658F)));
            this.CorridorRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(0.5754425525665283F)));
            this.CorridorRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(0.560200035572052F)));
            this.CorridorRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(1.6468265056610107F)));
            this.CorridorRankingTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Cm(0.4056944251060486F)));
            this.CorridorRankingTable.Body.SetCellContent(0, 0, this.textBox19);
            this.CorridorRankingTable.Body.SetCellContent(0, 1, this.textBox24);
            this.CorridorRankingTable.Body.SetCellContent(0, 2, this.textBox25);
            this.CorridorRankingTable.Body.SetCellContent(0, 3, this.textBox26);
            this.CorridorRankingTable.Body.SetCellContent(0, 6, this.textBox8);
            this.CorridorRankingTable.Body.SetCellContent(0, 5, this.pictureBox1);
            this.CorridorRankingTable.Body.SetCellContent(0, 4, this.textBox1);
            tableGroup.Name = "tableGroup";
            tableGroup.ReportItem = this.counterTableHeader2;
            tableGroup1.Name = "tableGroup1";
            tableGroup1.ReportItem = this.rankTableHeader2;
            tableGroup3.Name = "tableGroup3";
            tableGroup3.ReportItem = this.tbCurrentMonthYear2;
            group.Name = "group";
            group.ReportItem = this.tbLastMonthYear2;
            group14.Name = "group14";
            group10.Name = "group10";
            group8.Name = "group8";
            group1.ChildGroups.Add(group14);
            group1.ChildGroups.Add(group10);
            group1.ChildGroups.Add(group8);
            group1.Name = "group1";
            group1.ReportItem = this.changesPTableHeader2;
            this.CorridorRankingTable.ColumnGroups.Add(tableGroup);
            this.CorridorRankingTable.ColumnGroups.Add(tableGroup1);
            this.CorridorRankingTable.ColumnGroups.Add(tableGroup3);
            this.CorridorRankingTable.ColumnGroups.Add(group);
            this.CorridorRankingTable.ColumnGroups.Add(group1);
            this.CorridorRankingTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.textBox19, this.textBox24, this.textBox25, this.textBox26, this.textBox1, this.pictureBox1, this.textBox8, this.counterTableHeader2, this.rankTableHeader2, this.tbCurrentMonthYear2, this.tbLastMonthYear2, this.changesPTableHeader2 });
            this.CorridorRankingTable.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(1.3400182723999023F), Unit.Cm(2.163177013397217F));
            this.CorridorRankingTable.Name = "CorridorRankingTable";
            detailTableGroup1.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup1.Name = "detailTableGroup1";
            this.CorridorRankingTable.RowGroups.Add(detailTableGroup1);
            this.CorridorRankingTable.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(14.615105628967285F), Unit.Cm(0.8113888502120972F));
            this.CorridorRankingTable.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.CorridorRankingTable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            // 
            // textBox19
            // 
            this.textBox19.Name = "textBox19";
            this.textBox19.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(4.794772148132324F), Unit.Cm(0.40569442510604858F));
            this.textBox19.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox19.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox19.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox19.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox19.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox19.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox19.Style.Font.Bold = false;
            this.textBox19.Style.Font.Name = "Arial Unicode MS";
            this.textBox19.Style.Font.Size = Unit.Point(9D);
            this.textBox19.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox19.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox19.Value = "=Fields.EntraceCorridorName";
            // 
            // textBox24
            // 
            this.textBox24.Name = "textBox24";
            this.textBox24.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.125868082046509F), Unit.Cm(0.40569442510604858F));
            this.textBox24.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox24.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox24.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox24.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox24.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox24.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox24.Style.Font.Bold = false;
            this.textBox24.Style.Font.Name = "Arial Unicode MS";
            this.textBox24.Style.Font.Size = Unit.Point(9D);
            this.textBox24.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox24.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox24.Value = "=Fields.Ranking";
            // 
            // textBox25
            // 
            this.textBox25.Format = "{0:N0}";
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.4433679580688477F), Unit.Cm(0.40569442510604858F));
            this.textBox25.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox25.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox25.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox25.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox25.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox25.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox25.Style.Font.Bold = false;
            this.textBox25.Style.Font.Name = "Arial Unicode MS";
            this.textBox25.Style.Font.Size = Unit.Point(9D);
            this.textBox25.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox25.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox25.Value = "=Fields.EntraceCorridorCurrentValueIn";
            // 
            // textBox26
            // 
            this.textBox26.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckNoData(Fields.EntraceCorridorLastValueIn)"));
            this.textBox26.Format = "{0:N0}";
            this.textBox26.Name = "textBox26";
            this.textBox26.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.468628406524658F), Unit.Cm(0.40569442510604858F));
            this.textBox26.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox26.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox26.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox26.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox26.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox26.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox26.Style.Font.Bold = false;
            this.textBox26.Style.Font.Name = "Arial Unicode MS";
            this.textBox26.Style.Font.Size = Unit.Point(9D);
            this.textBox26.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox26.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox26.Style.Visible = true;
            this.textBox26.StyleName = "";
            this.textBox26.Value = "=Fields.EntraceCorridorLastValueIn";
            // 
            // textBox8
            // 
            this.textBox8.Bindings.Add(new Telerik.Reporting.Binding("Value", "=FormatDouble(Fields.EntraceCorridorChanges)"));
            this.textBox8.Name = "textBox8";
            this.textBox8.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(1.64682674407959F), Unit.Cm(0.40569442510604858F));
            this.textBox8.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox8.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox8.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox8.Style.Font.Bold = false;
            this.textBox8.Style.Font.Name = "Arial Unicode MS";
            this.textBox8.Style.Font.Size = Unit.Point(9D);
            this.textBox8.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox8.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox8.StyleName = "";
            this.textBox8.Value = "=IIf(Fields.EntraceCorridorChanges > 0, Fields.EntraceCorridorChanges, \"\")";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.EntraceCorridorChanges)"));
            this.pictureBox1.MimeType = "";
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(0.5602000951766968F), Unit.Cm(0.40569442510604858F));
            this.pictureBox1.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBox1.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.pictureBox1.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.pictureBox1.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.pictureBox1.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.pictureBox1.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.pictureBox1.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox1.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox1.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.pictureBox1.Style.Font.Bold = true;
            this.pictureBox1.Style.Font.Size = Unit.Point(16D);
            this.pictureBox1.Style.LineColor = System.Drawing.Color.DarkGray;
            this.pictureBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.pictureBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox1.StyleName = "";
            this.pictureBox1.Value = "";
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(0.5754425525665283F), Unit.Cm(0.40569442510604858F));
            this.textBox1.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.textBox1.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.textBox1.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox1.Style.Font.Bold = true;
            this.textBox1.Style.Font.Size = Unit.Point(16D);
            this.textBox1.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox1.StyleName = "";
            // 
            // monthlyTrafficCorridorsSection
            // 
            this.monthlyTrafficCorridorsSection.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.15748031437397003F), Unit.Inch(3.941853719879873E-05F));
            this.monthlyTrafficCorridorsSection.Name = "monthlyTrafficCorridorsSection";
            this.monthlyTrafficCorridorsSection.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.647103786468506F), Unit.Inch(0.4300000071525574F));
            this.monthlyTrafficCorridorsSection.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.monthlyTrafficCorridorsSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(189)))), ((int)(((byte)(104)))));
            this.monthlyTrafficCorridorsSection.Style.Font.Name = "Arial Unicode MS";
            this.monthlyTrafficCorridorsSection.Style.Font.Size = Unit.Point(24D);
            this.monthlyTrafficCorridorsSection.Value = "MONTHLY TRAFFIC - CORRIDORS";
            // 
            // sectionLine3
            // 
            this.sectionLine3.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0F), Unit.Inch(0.3800392150878906F));
            this.sectionLine3.Name = "sectionLine3";
            this.sectionLine3.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine3.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.9227552413940430F), Unit.Inch(0.05000000074505806F));
            this.sectionLine3.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(189)))), ((int)(((byte)(104)))));
            // 
            // tooltipMonthlyDataPerAreaTag_txt
            // 
            this.tooltipMonthlyDataPerAreaTag_txt.CanGrow = false;
            this.tooltipMonthlyDataPerAreaTag_txt.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0.446845680475235F), Unit.Cm(1.1631766557693481F));
            this.tooltipMonthlyDataPerAreaTag_txt.Name = "tooltipMonthlyDataPerAreaTag_txt";
            this.tooltipMonthlyDataPerAreaTag_txt.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(16.8367977142334F), Unit.Cm(0.6999999284744263F));
            this.tooltipMonthlyDataPerAreaTag_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipMonthlyDataPerAreaTag_txt.Style.Font.Size = Unit.Point(7D);
            this.tooltipMonthlyDataPerAreaTag_txt.Value = "Monthly data of shopper based on the custom area tag set by the user for the sele" +
    "cted month. The data represent the sum of the counters’ data in the area tag.  ";
            // 
            // errorMessage
            // 
            this.errorMessage.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0F), Unit.Inch(0.4431890845298767F));
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.9499220848083496F), Unit.Inch(0.3199999928474426F));
            this.errorMessage.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.errorMessage.Style.Color = System.Drawing.Color.Brown;
            this.errorMessage.Style.Font.Name = "Calibri Light";
            this.errorMessage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorMessage.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorMessage.Value = "";
            // 
            // section1Panel
            // 
            this.section1Panel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.titleMonthlyTrend_txt, this.shape1, this.last12Months_barLineGraph, this.tooltipLast12Months_txt });
            this.section1Panel.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0.005902417469769716F), Unit.Cm(7.400000095367432F));
            this.section1Panel.Name = "section1Panel";
            this.section1Panel.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(17.647098541259766F), Unit.Cm(8.872742652893066F));
            // 
            // titleMonthlyTrend_txt
            // 
            this.titleMonthlyTrend_txt.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0.3940993845462799F), Unit.Cm(0.23611930012702942F));
            this.titleMonthlyTrend_txt.Name = "titleMonthlyTrend_txt";
            this.titleMonthlyTrend_txt.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(16.89999771118164F), Unit.Cm(1.0002003908157349F));
            this.titleMonthlyTrend_txt.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.titleMonthlyTrend_txt.Style.Font.Name = "Arial Unicode MS";
            this.titleMonthlyTrend_txt.Style.Font.Size = Unit.Point(24D);
            this.titleMonthlyTrend_txt.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.titleMonthlyTrend_txt.Value = "";
            // 
            // shape1
            // 
            this.shape1.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(9.998850873671472E-05F), Unit.Cm(1.1863197088241577F));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(17.64699935913086F), Unit.Cm(0.13229165971279144F));
            this.shape1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(124)))), ((int)(((byte)(174)))));
            // 
            // last12Months_barLineGraph
            // 
            this.last12Months_barLineGraph.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.last12Months_barLineGraph.Legend.Style.LineWidth = Unit.Inch(0D);
            this.last12Months_barLineGraph.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.161596417427063F), Unit.Inch(0.959101676940918F));
            this.last12Months_barLineGraph.Name = "last12Months_barLineGraph";
            this.last12Months_barLineGraph.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.last12Months_barLineGraph.PlotAreaStyle.LineWidth = Unit.Inch(0D);
            this.last12Months_barLineGraph.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.647104263305664F), Unit.Inch(2.374504566192627F));
            // 
            // tooltipLast12Months_txt
            // 
            this.tooltipLast12Months_txt.CanGrow = false;
            this.tooltipLast12Months_txt.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0.39409926533699036F), Unit.Cm(1.4361189603805542F));
            this.tooltipLast12Months_txt.Name = "tooltipLast12Months_txt";
            this.tooltipLast12Months_txt.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(16.89999771118164F), Unit.Cm(0.6999999284744263F));
            this.tooltipLast12Months_txt.Style.Font.Name = "Arial Unicode MS";
            this.tooltipLast12Months_txt.Style.Font.Size = Unit.Point(7D);
            this.tooltipLast12Months_txt.Value = "Total number of shopper who entered the building from the entrances for the last" +
    " 12 months. Only counters marked as “entrance” will be included in this graph.";
            // 
            // panel2
            // 
            this.panel2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.EntraceRankingTable, this.monthlyTrafficCountersSection, this.sectionLine2 });
            this.panel2.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(0.006000824738293886D), Unit.Cm(19.636320114135742D));
            this.panel2.Name = "panel2";
            this.panel2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(17.652999877929688F), Unit.Cm(1.9038866758346558F));
            // 
            // EntraceRankingTable
            // 
            this.EntraceRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(4.918850898742676F)));
            this.EntraceRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(2.0510308742523193F)));
            this.EntraceRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(2.0510308742523193F)));
            this.EntraceRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(2.058039903640747F)));
            this.EntraceRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(0.544792115688324F)));
            this.EntraceRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(0.46313562989234924F)));
            this.EntraceRankingTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Unit.Cm(1.5766663551330566F)));
            this.EntraceRankingTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Unit.Cm(0.4056944251060486F)));
            this.EntraceRankingTable.Body.SetCellContent(0, 0, this.textBox7);
            this.EntraceRankingTable.Body.SetCellContent(0, 1, this.textBox9);
            this.EntraceRankingTable.Body.SetCellContent(0, 2, this.textBox11);
            this.EntraceRankingTable.Body.SetCellContent(0, 3, this.textBox14);
            this.EntraceRankingTable.Body.SetCellContent(0, 6, this.textBox5);
            this.EntraceRankingTable.Body.SetCellContent(0, 5, this.TurnInRateTrendIcon);
            this.EntraceRankingTable.Body.SetCellContent(0, 4, this.textBox6);
            tableGroup4.Name = "tableGroup";
            tableGroup4.ReportItem = this.counterTableHeader1;
            tableGroup5.Name = "tableGroup1";
            tableGroup5.ReportItem = this.rankTableHeader1;
            tableGroup6.Name = "tableGroup3";
            tableGroup6.ReportItem = this.tbCurrentMonthYear;
            group17.Name = "group";
            group17.ReportItem = this.tbLastMonthYear;
            group5.Name = "group5";
            group3.Name = "group3";
            group2.Name = "group2";
            group4.ChildGroups.Add(group5);
            group4.ChildGroups.Add(group3);
            group4.ChildGroups.Add(group2);
            group4.Name = "group4";
            group4.ReportItem = this.changesPTableHeader1;
            this.EntraceRankingTable.ColumnGroups.Add(tableGroup4);
            this.EntraceRankingTable.ColumnGroups.Add(tableGroup5);
            this.EntraceRankingTable.ColumnGroups.Add(tableGroup6);
            this.EntraceRankingTable.ColumnGroups.Add(group17);
            this.EntraceRankingTable.ColumnGroups.Add(group4);
            this.EntraceRankingTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.textBox7, this.textBox9, this.textBox11, this.textBox14, this.textBox6, this.TurnInRateTrendIcon, this.textBox5, this.counterTableHeader1, this.rankTableHeader1, this.tbCurrentMonthYear, this.tbLastMonthYear, this.changesPTableHeader1 });
            this.EntraceRankingTable.Location = new Telerik.Reporting.Drawing.PointU(Unit.Cm(1.225601315498352D), Unit.Cm(1.0924978256225586D));
            this.EntraceRankingTable.Name = "EntraceRankingTable";
            detailTableGroup2.Groupings.Add(new Telerik.Reporting.Grouping(null));
            detailTableGroup2.Name = "detailTableGroup1";
            this.EntraceRankingTable.RowGroups.Add(detailTableGroup2);
            this.EntraceRankingTable.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(13.663546562194824F), Unit.Cm(0.8113888502120972F));
            this.EntraceRankingTable.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.EntraceRankingTable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dotted;
            // 
            // textBox7
            // 
            this.textBox7.Name = "textBox7";
            this.textBox7.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(4.918847560882568F), Unit.Cm(0.40569442510604858F));
            this.textBox7.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox7.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox7.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox7.Style.Font.Bold = false;
            this.textBox7.Style.Font.Name = "Arial Unicode MS";
            this.textBox7.Style.Font.Size = Unit.Point(9D);
            this.textBox7.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox7.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox7.Value = "=Fields.EntraceCorridorName";
            // 
            // textBox9
            // 
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.051032066345215F), Unit.Cm(0.40569442510604858F));
            this.textBox9.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox9.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox9.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox9.Style.Font.Bold = false;
            this.textBox9.Style.Font.Name = "Arial Unicode MS";
            this.textBox9.Style.Font.Size = Unit.Point(9D);
            this.textBox9.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox9.Value = "=Fields.Ranking";
            // 
            // textBox11
            // 
            this.textBox11.Format = "{0:N0}";
            this.textBox11.Name = "textBox11";
            this.textBox11.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.051032066345215F), Unit.Cm(0.40569442510604858F));
            this.textBox11.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox11.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox11.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox11.Style.Font.Bold = false;
            this.textBox11.Style.Font.Name = "Arial Unicode MS";
            this.textBox11.Style.Font.Size = Unit.Point(9D);
            this.textBox11.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox11.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox11.Value = "=Fields.EntraceCorridorCurrentValueIn";
            // 
            // textBox14
            // 
            this.textBox14.Bindings.Add(new Telerik.Reporting.Binding("Value", "=CheckNoData(Fields.EntraceCorridorLastValueIn)"));
            this.textBox14.Format = "{0:N0}";
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(2.0580358505249023F), Unit.Cm(0.40569442510604858F));
            this.textBox14.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox14.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox14.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox14.Style.Font.Bold = false;
            this.textBox14.Style.Font.Name = "Arial Unicode MS";
            this.textBox14.Style.Font.Size = Unit.Point(9D);
            this.textBox14.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox14.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox14.Style.Visible = true;
            this.textBox14.StyleName = "";
            this.textBox14.Value = "=Fields.EntraceCorridorLastValueIn";
            // 
            // textBox5
            // 
            this.textBox5.Bindings.Add(new Telerik.Reporting.Binding("Value", "=FormatDouble(Fields.EntraceCorridorChanges)"));
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(1.5766669511795044F), Unit.Cm(0.40569442510604858F));
            this.textBox5.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox5.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox5.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox5.Style.Font.Bold = false;
            this.textBox5.Style.Font.Name = "Arial Unicode MS";
            this.textBox5.Style.Font.Size = Unit.Point(9D);
            this.textBox5.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox5.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox5.StyleName = "";
            this.textBox5.Value = "=IIf(Fields.EntraceCorridorChanges > 0, Fields.EntraceCorridorChanges, \"\")";
            // 
            // TurnInRateTrendIcon
            // 
            this.TurnInRateTrendIcon.Bindings.Add(new Telerik.Reporting.Binding("Value", "=GetDiffImage(Fields.EntraceCorridorChanges)"));
            this.TurnInRateTrendIcon.MimeType = "";
            this.TurnInRateTrendIcon.Name = "TurnInRateTrendIcon";
            this.TurnInRateTrendIcon.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(0.4631359577178955F), Unit.Cm(0.40569442510604858F));
            this.TurnInRateTrendIcon.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.TurnInRateTrendIcon.Style.BorderColor.Bottom = System.Drawing.Color.Transparent;
            this.TurnInRateTrendIcon.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.TurnInRateTrendIcon.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.TurnInRateTrendIcon.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.TurnInRateTrendIcon.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.TurnInRateTrendIcon.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TurnInRateTrendIcon.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TurnInRateTrendIcon.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.TurnInRateTrendIcon.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.TurnInRateTrendIcon.Style.Font.Bold = true;
            this.TurnInRateTrendIcon.Style.Font.Size = Unit.Point(16D);
            this.TurnInRateTrendIcon.Style.LineColor = System.Drawing.Color.DarkGray;
            this.TurnInRateTrendIcon.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.TurnInRateTrendIcon.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.TurnInRateTrendIcon.StyleName = "";
            this.TurnInRateTrendIcon.Value = "";
            // 
            // textBox6
            // 
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Cm(0.5447920560836792F), Unit.Cm(0.40569442510604858F));
            this.textBox6.Style.BorderColor.Default = System.Drawing.Color.Transparent;
            this.textBox6.Style.BorderColor.Top = System.Drawing.Color.Gainsboro;
            this.textBox6.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Dotted;
            this.textBox6.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.textBox6.Style.Font.Bold = true;
            this.textBox6.Style.Font.Size = Unit.Point(16D);
            this.textBox6.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox6.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.textBox6.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox6.StyleName = "";
            // 
            // monthlyTrafficCountersSection
            // 
            this.monthlyTrafficCountersSection.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.1639196127653122F), Unit.Inch(3.899468356394209E-05F));
            this.monthlyTrafficCountersSection.Name = "monthlyTrafficCountersSection";
            this.monthlyTrafficCountersSection.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.653543472290039F), Unit.Inch(0.4300000071525574F));
            this.monthlyTrafficCountersSection.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.monthlyTrafficCountersSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.monthlyTrafficCountersSection.Style.Font.Name = "Arial Unicode MS";
            this.monthlyTrafficCountersSection.Style.Font.Size = Unit.Point(24D);
            this.monthlyTrafficCountersSection.Value = "MONTHLY TRAFFIC - COUNTERS";
            // 
            // sectionLine2
            // 
            this.sectionLine2.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(0.008722941391170025F), Unit.Inch(0.3800387978553772F));
            this.sectionLine2.Name = "sectionLine2";
            this.sectionLine2.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.sectionLine2.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(6.922834396362305F), Unit.Inch(0.05000000074505806F));
            this.sectionLine2.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Unit.Inch(0.6631763577461243F);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.htmlTextBoxFooterWatermark, this.htmlTextBoxPageNumber, this.htmlTextBox1 });
            this.pageFooterSection1.Name = "pageFooterSection1";
            this.pageFooterSection1.Style.BackgroundColor = System.Drawing.Color.Empty;
            // 
            // htmlTextBoxFooterWatermark
            // 
            this.htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(3.973643106292002E-05F), Unit.Inch(0.3662312924861908F));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(3.806184291839599F), Unit.Inch(0.21661746501922607F));
            this.htmlTextBoxFooterWatermark.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            this.htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px; " +
    "font-family: consolas\">Generated by Fensatix Analytics Manager V8</span></spa" +
    "n>";
            // 
            // htmlTextBoxPageNumber
            // 
            this.htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(5.911170959472656F), Unit.Inch(0.37417665123939514F));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8998524546623230F), Unit.Inch(0.21661746501922607F));
            this.htmlTextBoxPageNumber.Style.BackgroundColor = System.Drawing.Color.Empty;
            this.htmlTextBoxPageNumber.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxPageNumber.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxPageNumber.Style.Visible = true;
            this.htmlTextBoxPageNumber.Value = "{PageNumber}/{PageCount}";
            // 
            // htmlTextBox1
            // 
            this.htmlTextBox1.Location = new Telerik.Reporting.Drawing.PointU(Unit.Inch(5.911170482635498F), Unit.Inch(0.15748023986816406F));
            this.htmlTextBox1.Name = "htmlTextBox1";
            this.htmlTextBox1.Size = new Telerik.Reporting.Drawing.SizeU(Unit.Inch(0.8998524546623230F), Unit.Inch(0.21661746501922607F));
            this.htmlTextBox1.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBox1.Style.Visible = true;
            this.htmlTextBox1.Value = "RE-MMR01";
            // 
            // MallMonthlyReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] { this.detail, this.pageFooterSection1 });
            this.Name = "MallMonthlyReport";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Unit.Mm(20D), Unit.Mm(20D), Unit.Mm(24D), Unit.Mm(15D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "Month";
            reportParameter2.Name = "CompanyCode";
            reportParameter3.Name = "CompanyName";
            reportParameter4.Name = "Language";
            reportParameter5.Name = "Stores";
            reportParameter6.Name = "BranchID";
            reportParameter7.Name = "userRole";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            this.Style.Font.Name = "Calibri Light";
            styleRule1.Selectors.AddRange(new Telerik.Reporting.Drawing.ISelector[] { new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.TextItemBase)), new Telerik.Reporting.Drawing.TypeSelector(typeof(Telerik.Reporting.HtmlTextBox))});
            styleRule1.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Point(2D);
            styleRule1.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Point(2D);
            this.StyleSheet.AddRange(new Telerik.Reporting.Drawing.StyleRule[] { styleRule1});
            this.Width = Unit.Inch(6.961008071899414F);
            this.NeedDataSource += new System.EventHandler(this.MallMonthlyReport_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
    }
}
