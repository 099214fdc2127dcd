using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace TormeTo{
    public partial class DataIntegrityReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// InitializeComponent also hooks NeedDataSource, so data is bound only when the report is
        /// rendered, not when it is constructed.
        /// </summary>
        public DataIntegrityReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for telerik Reporting designer support
        /// - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup group4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup detailTableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.Drawing.StyleRule styleRule1 = new Telerik.Reporting.Drawing.StyleRule();
            this.visitorCountHeader = new Telerik.Reporting.TextBox();
            this.outsideTrafficHeader = new Telerik.Reporting.TextBox();
            this.turnInRateHeader = new Telerik.Reporting.TextBox();
            this.Date = new Telerik.Reporting.TextBox();
            this.textBox12 = new Telerik.Reporting.TextBox();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.discrepancy = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.siteLevelSection = new Telerik.Reporting.TextBox();
            this.sectionLine = new Telerik.Reporting.Shape();
            this.operatingHourBox = new Telerik.Reporting.TextBox();
            this.panel1 = new Telerik.Reporting.Panel();
            this.branchSummaryTable = new Telerik.Reporting.Table();
            this.visitorCount = new Telerik.Reporting.TextBox();
            this.outsideTraffic = new Telerik.Reporting.TextBox();
            this.overallAccuracy = new Telerik.Reporting.TextBox();
            this.siteSummary14DaysTextbox = new Telerik.Reporting.TextBox();
            this.panel2 = new Telerik.Reporting.Panel();
            this.siteDetail14DaysTextbox = new Telerik.Reporting.TextBox();
            this.branchDetailTable = new Telerik.Reporting.Table();
            this.DayDateTextBox = new Telerik.Reporting.TextBox();
            this.NoOfVisitor = new Telerik.Reporting.TextBox();
            this.NoOfVisitorOut = new Telerik.Reporting.TextBox();
            this.discrepancies = new Telerik.Reporting.TextBox();
            this.panel3 = new Telerik.Reporting.Panel();
            this.siteSummary120DaysTextbox = new Telerik.Reporting.TextBox();
            this.graphBranchDailySummary = new Telerik.Reporting.Graph();
            this.panel4 = new Telerik.Reporting.Panel();
            this.siteHourly7DaysTextbox = new Telerik.Reporting.TextBox();
            this.graphBranchHourly = new Telerik.Reporting.Graph();
            this.panel5 = new Telerik.Reporting.Panel();
            this.counterLevelSection = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // visitorCountHeader
            // 
            this.visitorCountHeader.Name = "visitorCountHeader";
            this.visitorCountHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9751117825508118), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645));
            this.visitorCountHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.visitorCountHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.visitorCountHeader.Style.Font.Bold = false;
            this.visitorCountHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.visitorCountHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.visitorCountHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.visitorCountHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitorCountHeader.Value = "No. of Visitor (In)";
            // 
            // outsideTrafficHeader
            // 
            this.outsideTrafficHeader.Name = "outsideTrafficHeader";
            this.outsideTrafficHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9419665932655334), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645));
            this.outsideTrafficHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.outsideTrafficHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.outsideTrafficHeader.Style.Font.Bold = false;
            this.outsideTrafficHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.outsideTrafficHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.outsideTrafficHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.outsideTrafficHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.outsideTrafficHeader.StyleName = "";
            this.outsideTrafficHeader.Value = "No. of Visitor (Out)";
            // 
            // turnInRateHeader
            // 
            this.turnInRateHeader.Name = "turnInRateHeader";
            this.turnInRateHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0045888423919678), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925));
            this.turnInRateHeader.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.turnInRateHeader.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.turnInRateHeader.Style.Font.Bold = false;
            this.turnInRateHeader.Style.Font.Name = "Microsoft Sans Serif";
            this.turnInRateHeader.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.turnInRateHeader.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.turnInRateHeader.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.turnInRateHeader.StyleName = "";
            this.turnInRateHeader.Value = "Discrepancy (%)";
            // 
            // Date
            // 
            this.Date.Name = "Date";
            this.Date.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8845659494400024), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645));
            this.Date.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.Date.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Date.Style.Font.Bold = false;
            this.Date.Style.Font.Name = "Microsoft Sans Serif";
            this.Date.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.Date.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.Date.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.Date.Value = "Date";
            // 
            // textBox12
            // 
            this.textBox12.Name = "textBox12";
            this.textBox12.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9751117825508118), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645));
            this.textBox12.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox12.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox12.Style.Font.Bold = false;
            this.textBox12.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox12.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox12.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox12.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox12.Value = "No. of Visitor (In)";
            // 
            // textBox13
            // 
            this.textBox13.Name = "textBox13";
            this.textBox13.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9419665932655334), Telerik.Reporting.Drawing.Unit.Inch(0.4000000059604645));
            this.textBox13.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.textBox13.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox13.Style.Font.Bold = false;
            this.textBox13.Style.Font.Name = "Microsoft Sans Serif";
            this.textBox13.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.textBox13.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox13.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox13.StyleName = "";
            this.textBox13.Value = "No. of Visitor (Out)";
            // 
            // discrepancy
            // 
            this.discrepancy.Name = "discrepancy";
            this.discrepancy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0045888423919678), Telerik.Reporting.Drawing.Unit.Inch(0.40000006556510925));
            this.discrepancy.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.discrepancy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.discrepancy.Style.Font.Bold = false;
            this.discrepancy.Style.Font.Name = "Microsoft Sans Serif";
            this.discrepancy.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.discrepancy.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.discrepancy.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.discrepancy.StyleName = "";
            this.discrepancy.Value = "Discrepancy (%)";
            // 
            // detail
            // 
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(18.622047424316406D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.dayDate,
            this.siteLevelSection,
            this.sectionLine,
            this.operatingHourBox,
            this.panel1,
            this.panel2,
            this.panel3,
            this.panel4,
            this.panel5});
            this.detail.Name = "detail";
            // 
            // reportTitle
            // 
            this.reportTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11811022460460663D), Telerik.Reporting.Drawing.Unit.Inch(0.07874017208814621D));
            this.reportTitle.Name = "reportTitle";
            this.reportTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.300000190734863D), Telerik.Reporting.Drawing.Unit.Inch(0.3199999928474426D));
            this.reportTitle.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.reportTitle.Style.Font.Name = "Microsoft Sans Serif";
            this.reportTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(12D);
            this.reportTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.reportTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.reportTitle.Value = "";
            // 
            // dayDate
            // 
            this.dayDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.5118110775947571D), Telerik.Reporting.Drawing.Unit.Inch(0.31496062874794006D));
            this.dayDate.Name = "dayDate";
            this.dayDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.489008903503418D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.dayDate.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.dayDate.Style.Font.Name = "Microsoft Sans Serif";
            this.dayDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.dayDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.dayDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.dayDate.Value = "";
            // 
            // siteLevelSection
            // 
            this.siteLevelSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.03937000781297684D), Telerik.Reporting.Drawing.Unit.Inch(0.6442519426345825D));
            this.siteLevelSection.Name = "siteLevelSection";
            this.siteLevelSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.990000009536743D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            this.siteLevelSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            this.siteLevelSection.Style.Font.Name = "Microsoft Sans Serif";
            this.siteLevelSection.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.siteLevelSection.Value = "";
            // 
            // sectionLine
            // 
            this.sectionLine.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(1.024251937866211D));
            this.sectionLine.Name = "sectionLine";
            this.sectionLine.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.BottomRight);
            this.sectionLine.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.5D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.sectionLine.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(123)))), ((int)(((byte)(174)))));
            // 
            // operatingHourBox
            // 
            this.operatingHourBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.5118110179901123D), Telerik.Reporting.Drawing.Unit.Inch(0.4724408984184265D));
            this.operatingHourBox.Name = "operatingHourBox";
            this.operatingHourBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5.489008903503418D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.operatingHourBox.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.operatingHourBox.Style.Font.Name = "Microsoft Sans Serif";
            this.operatingHourBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.operatingHourBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.operatingHourBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.operatingHourBox.Value = "";
            // 
            // panel1
            // 
            this.panel1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.branchSummaryTable,
            this.siteSummary14DaysTextbox});
            this.panel1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(2.9000000953674316D));
            this.panel1.Name = "panel1";
            this.panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.485523223876953D), Telerik.Reporting.Drawing.Unit.Cm(2.3999996185302734D));
            // 
            // branchSummaryTable
            // 
            this.branchSummaryTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9751116037368774D)));
            this.branchSummaryTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9419660568237305D)));
            this.branchSummaryTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.0045889616012573D)));
            this.branchSummaryTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.1900000423192978D)));
            this.branchSummaryTable.Body.SetCellContent(0, 0, this.visitorCount);
            this.branchSummaryTable.Body.SetCellContent(0, 1, this.outsideTraffic);
            this.branchSummaryTable.Body.SetCellContent(0, 2, this.overallAccuracy);
            tableGroup5.Name = "tableGroup5";
            tableGroup5.ReportItem = this.visitorCountHeader;
            group1.Name = "group1";
            group1.ReportItem = this.outsideTrafficHeader;
            group2.Name = "group2";
            group2.ReportItem = this.turnInRateHeader;
            this.branchSummaryTable.ColumnGroups.Add(tableGroup5);
            this.branchSummaryTable.ColumnGroups.Add(group1);
            this.branchSummaryTable.ColumnGroups.Add(group2);
            this.branchSummaryTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.visitorCount,
            this.outsideTraffic,
            this.overallAccuracy,
            this.visitorCountHeader,
            this.outsideTrafficHeader,
            this.turnInRateHeader});
            this.branchSummaryTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.7716140747070312D), Telerik.Reporting.Drawing.Unit.Inch(0.2755904793739319D));
            this.branchSummaryTable.Name = "branchSummaryTable";
            tableGroup3.Groupings.Add(new Telerik.Reporting.Grouping((string)null));
            tableGroup3.Name = "detailTableGroup1";
            this.branchSummaryTable.RowGroups.Add(tableGroup3);
            this.branchSummaryTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.9216666221618652D), Telerik.Reporting.Drawing.Unit.Inch(0.5900000333786011D));
            this.branchSummaryTable.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.branchSummaryTable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.branchSummaryTable.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.branchSummaryTable.Style.Font.Name = "Calibri Light";
            // 
            // visitorCount
            // 
            this.visitorCount.Format = "{0:N0}";
            this.visitorCount.Name = "visitorCount";
            this.visitorCount.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.975111722946167D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            this.visitorCount.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.visitorCount.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.visitorCount.Style.Font.Name = "Microsoft Sans Serif";
            this.visitorCount.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.visitorCount.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.visitorCount.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.visitorCount.Value = "= ValueIn";
            // 
            // outsideTraffic
            // 
            this.outsideTraffic.Format = "{0:N0}";
            this.outsideTraffic.Name = "outsideTraffic";
            this.outsideTraffic.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9419666528701782D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            this.outsideTraffic.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.outsideTraffic.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.outsideTraffic.Style.Font.Name = "Microsoft Sans Serif";
            this.outsideTraffic.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.outsideTraffic.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.outsideTraffic.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.outsideTraffic.StyleName = "";
            this.outsideTraffic.Value = "= ValueOut";
            // 
            // overallAccuracy
            // 
            this.overallAccuracy.Format = "{0:N2}";
            this.overallAccuracy.Name = "overallAccuracy";
            this.overallAccuracy.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0045888423919678D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            this.overallAccuracy.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.overallAccuracy.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.overallAccuracy.Style.Font.Name = "Microsoft Sans Serif";
            this.overallAccuracy.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.overallAccuracy.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.overallAccuracy.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.overallAccuracy.StyleName = "";
            // 
            // siteSummary14DaysTextbox
            // 
            this.siteSummary14DaysTextbox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11814986169338226D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.siteSummary14DaysTextbox.Name = "siteSummary14DaysTextbox";
            this.siteSummary14DaysTextbox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3999998569488525D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.siteSummary14DaysTextbox.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(124)))), ((int)(((byte)(174)))));
            this.siteSummary14DaysTextbox.Style.Font.Name = "Microsoft Sans Serif";
            this.siteSummary14DaysTextbox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.siteSummary14DaysTextbox.Value = "";
            // 
            // panel2
            // 
            this.panel2.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.siteDetail14DaysTextbox,
            this.branchDetailTable});
            this.panel2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(5.300199508666992D));
            this.panel2.Name = "panel2";
            this.panel2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.48552131652832D), Telerik.Reporting.Drawing.Unit.Cm(2.699800968170166D));
            // 
            // siteDetail14DaysTextbox
            // 
            this.siteDetail14DaysTextbox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11814986169338226D), Telerik.Reporting.Drawing.Unit.Inch(0.07874022424221039D));
            this.siteDetail14DaysTextbox.Name = "siteDetail14DaysTextbox";
            this.siteDetail14DaysTextbox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3999998569488525D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.siteDetail14DaysTextbox.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(124)))), ((int)(((byte)(174)))));
            this.siteDetail14DaysTextbox.Style.Font.Name = "Microsoft Sans Serif";
            this.siteDetail14DaysTextbox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.siteDetail14DaysTextbox.Value = "";
            // 
            // branchDetailTable
            // 
            this.branchDetailTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.8845658302307129D)));
            this.branchDetailTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9751115441322327D)));
            this.branchDetailTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9419662952423096D)));
            this.branchDetailTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.0045887231826782D)));
            this.branchDetailTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.19000005722045898D)));
            this.branchDetailTable.Body.SetCellContent(0, 0, this.DayDateTextBox);
            this.branchDetailTable.Body.SetCellContent(0, 1, this.NoOfVisitor);
            this.branchDetailTable.Body.SetCellContent(0, 2, this.NoOfVisitorOut);
            this.branchDetailTable.Body.SetCellContent(0, 3, this.discrepancies);
            tableGroup4.Name = "tableGroup3";
            tableGroup4.ReportItem = this.Date;
            group3.Name = "tableGroup5";
            group3.ReportItem = this.textBox12;
            tableGroup6.Name = "group1";
            tableGroup6.ReportItem = this.textBox13;
            group4.Name = "group2";
            group4.ReportItem = this.discrepancy;
            this.branchDetailTable.ColumnGroups.Add(tableGroup4);
            this.branchDetailTable.ColumnGroups.Add(group3);
            this.branchDetailTable.ColumnGroups.Add(tableGroup6);
            this.branchDetailTable.ColumnGroups.Add(group4);
            this.branchDetailTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.DayDateTextBox,
            this.NoOfVisitor,
            this.NoOfVisitorOut,
            this.discrepancies,
            this.Date,
            this.textBox12,
            this.textBox13,
            this.discrepancy});
            this.branchDetailTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(1.4567320346832275D), Telerik.Reporting.Drawing.Unit.Inch(0.3937007188796997D));
            this.branchDetailTable.Name = "branchDetailTable";
            detailTableGroup1.Groupings.Add(new Telerik.Reporting.Grouping((string)null));
            detailTableGroup1.Name = "detailTableGroup1";
            this.branchDetailTable.RowGroups.Add(detailTableGroup1);
            this.branchDetailTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.806232452392578D), Telerik.Reporting.Drawing.Unit.Inch(0.5900000929832458D));
            this.branchDetailTable.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.branchDetailTable.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.branchDetailTable.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(73)))), ((int)(((byte)(75)))), ((int)(((byte)(75)))));
            this.branchDetailTable.Style.Font.Name = "Calibri Light";
            // 
            // DayDateTextBox
            // 
            this.DayDateTextBox.Name = "DayDateTextBox";
            this.DayDateTextBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.8845660090446472D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            this.DayDateTextBox.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.DayDateTextBox.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.DayDateTextBox.Style.Font.Name = "Microsoft Sans Serif";
            this.DayDateTextBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.DayDateTextBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.DayDateTextBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.DayDateTextBox.Value = "= DateString";
            // 
            // NoOfVisitor
            // 
            this.NoOfVisitor.Format = "{0:N0}";
            this.NoOfVisitor.Name = "NoOfVisitor";
            this.NoOfVisitor.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.975111722946167D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            this.NoOfVisitor.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.NoOfVisitor.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.NoOfVisitor.Style.Font.Name = "Microsoft Sans Serif";
            this.NoOfVisitor.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.NoOfVisitor.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.NoOfVisitor.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.NoOfVisitor.Value = "= ValueIn";
            // 
            // NoOfVisitorOut
            // 
            this.NoOfVisitorOut.Format = "{0:N0}";
            this.NoOfVisitorOut.Name = "NoOfVisitorOut";
            this.NoOfVisitorOut.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9419666528701782D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            this.NoOfVisitorOut.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.NoOfVisitorOut.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.NoOfVisitorOut.Style.Font.Name = "Microsoft Sans Serif";
            this.NoOfVisitorOut.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.NoOfVisitorOut.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.NoOfVisitorOut.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.NoOfVisitorOut.StyleName = "";
            this.NoOfVisitorOut.Value = "= ValueOut";
            // 
            // discrepancies
            // 
            this.discrepancies.Format = "{0:N2}";
            this.discrepancies.Name = "discrepancies";
            this.discrepancies.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.0045888423919678D), Telerik.Reporting.Drawing.Unit.Inch(0.1900000125169754D));
            this.discrepancies.Style.BorderColor.Default = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(124)))), ((int)(((byte)(130)))));
            this.discrepancies.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Solid;
            this.discrepancies.Style.Font.Name = "Microsoft Sans Serif";
            this.discrepancies.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(7D);
            this.discrepancies.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.discrepancies.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.discrepancies.StyleName = "";
            this.discrepancies.Value = "=IIF(Discrepancy >= 0, Discrepancy, \"-\")";
            // 
            // panel3
            // 
            this.panel3.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.siteSummary120DaysTextbox,
            this.graphBranchDailySummary});
            this.panel3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(8.000200271606445D));
            this.panel3.Name = "panel3";
            this.panel3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.485620498657227D), Telerik.Reporting.Drawing.Unit.Cm(5.89979887008667D));
            // 
            // siteSummary120DaysTextbox
            // 
            this.siteSummary120DaysTextbox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11811023205518723D), Telerik.Reporting.Drawing.Unit.Inch(0.07866117358207703D));
            this.siteSummary120DaysTextbox.Name = "siteSummary120DaysTextbox";
            this.siteSummary120DaysTextbox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3999998569488525D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.siteSummary120DaysTextbox.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(124)))), ((int)(((byte)(174)))));
            this.siteSummary120DaysTextbox.Style.Font.Name = "Microsoft Sans Serif";
            this.siteSummary120DaysTextbox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.siteSummary120DaysTextbox.Value = "";
            // 
            // graphBranchDailySummary
            // 
            this.graphBranchDailySummary.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11811023205518723D), Telerik.Reporting.Drawing.Unit.Inch(0.31488120555877686D));
            this.graphBranchDailySummary.Name = "graphBranchDailySummary";
            this.graphBranchDailySummary.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphBranchDailySummary.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphBranchDailySummary.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.300000190734863D), Telerik.Reporting.Drawing.Unit.Inch(2D));
            this.graphBranchDailySummary.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphBranchDailySummary.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            // 
            // panel4
            // 
            this.panel4.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.siteHourly7DaysTextbox,
            this.graphBranchHourly});
            this.panel4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(13.900199890136719D));
            this.panel4.Name = "panel4";
            this.panel4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.509899139404297D), Telerik.Reporting.Drawing.Unit.Cm(5.299798488616943D));
            // 
            // siteHourly7DaysTextbox
            // 
            this.siteHourly7DaysTextbox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11814986169338226D), Telerik.Reporting.Drawing.Unit.Inch(0.07866159826517105D));
            this.siteHourly7DaysTextbox.Name = "siteHourly7DaysTextbox";
            this.siteHourly7DaysTextbox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2.3999998569488525D), Telerik.Reporting.Drawing.Unit.Inch(0.20000000298023224D));
            this.siteHourly7DaysTextbox.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(124)))), ((int)(((byte)(174)))));
            this.siteHourly7DaysTextbox.Style.Font.Name = "Microsoft Sans Serif";
            this.siteHourly7DaysTextbox.Value = "";
            // 
            // graphBranchHourly
            // 
            this.graphBranchHourly.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11814986169338226D), Telerik.Reporting.Drawing.Unit.Inch(0.2787407636642456D));
            this.graphBranchHourly.Name = "graphBranchHourly";
            this.graphBranchHourly.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.graphBranchHourly.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.graphBranchHourly.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.300000190734863D), Telerik.Reporting.Drawing.Unit.Inch(1.7999999523162842D));
            this.graphBranchHourly.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.graphBranchHourly.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            // 
            // panel5
            // 
            this.panel5.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.counterLevelSection,
            this.shape1});
            this.panel5.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010012308484874666D), Telerik.Reporting.Drawing.Unit.Cm(19.200197219848633D));
            this.panel5.Name = "panel5";
            this.panel5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(16.509899139404297D), Telerik.Reporting.Drawing.Unit.Cm(1.499802827835083D));
            // 
            // counterLevelSection
            // 
            this.counterLevelSection.CanShrink = false;
            this.counterLevelSection.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.03937000781297684D), Telerik.Reporting.Drawing.Unit.Inch(0.07873959094285965D));
            this.counterLevelSection.Name = "counterLevelSection";
            this.counterLevelSection.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.799999952316284D), Telerik.Reporting.Drawing.Unit.Inch(0.4300000071525574D));
            this.counterLevelSection.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.counterLevelSection.Style.Font.Name = "Microsoft Sans Serif";
            this.counterLevelSection.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.counterLevelSection.Value = "";
            // 
            // shape1
            // 
            this.shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.5404345393180847D));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.BottomRight);
            this.shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.5D), Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D));
            this.shape1.Style.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.787402331829071D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber,
            this.htmlTextBoxReportCode});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // htmlTextBoxFooterWatermark
            // 
            this.htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.11811023205518723D), Telerik.Reporting.Drawing.Unit.Inch(0.47244134545326233D));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8702423572540283D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            this.htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px;" +
    " font-family: consolas\">Generated by Nordvik Traffic Suite V8</span></sp" +
    "an>";
            // 
            // htmlTextBoxPageNumber
            // 
            this.htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.518337726593018D), Telerik.Reporting.Drawing.Unit.Inch(0.5003585815429688D));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxPageNumber.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxPageNumber.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxPageNumber.Style.Visible = true;
            this.htmlTextBoxPageNumber.Value = "{PageNumber}/{PageCount}";
            // 
            // htmlTextBoxReportCode
            // 
            this.htmlTextBoxReportCode.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.5182576179504395D), Telerik.Reporting.Drawing.Unit.Inch(0.28366217017173767D));
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.htmlTextBoxReportCode.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxReportCode.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBoxReportCode.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxReportCode.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxReportCode.Style.Visible = true;
            this.htmlTextBoxReportCode.Value = "RE-DIR01";
            // 
            // DataIntegrityReport
            // 
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1});
            this.Name = "DataIntegrityReport";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(24D), Telerik.Reporting.Drawing.Unit.Mm(15D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "CompanyName";
            reportParameter2.Name = "CompanyCode";
            reportParameter3.Name = "Date";
            reportParameter4.Name = "BranchID";
            reportParameter5.Name = "Stores";
            reportParameter6.Name = "dateFormat";
            reportParameter7.Name = "Language";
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
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.5394096374511719D);
            this.NeedDataSource += new System.EventHandler(this.DataIntegrityReport_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }
        #endregion

        /// <summary>
        /// Column headers for the summary table; their widths match the body columns below them.
        /// </summary>
        private Telerik.Reporting.TextBox visitorCountHeader;
        private Telerik.Reporting.TextBox outsideTrafficHeader;
        private Telerik.Reporting.TextBox turnInRateHeader;
        /// <summary>
        /// Column headers for the detail table. They repeat the summary table's header texts
        /// because each header item is added to only one table's Items.
        /// </summary>
        private Telerik.Reporting.TextBox Date;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox discrepancy;
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox dayDate;
        private Telerik.Reporting.TextBox siteLevelSection;
        private Telerik.Reporting.Shape sectionLine;
        private Telerik.Reporting.TextBox operatingHourBox;
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.Table branchSummaryTable;
        private Telerik.Reporting.TextBox visitorCount;
        private Telerik.Reporting.TextBox outsideTraffic;
        private Telerik.Reporting.TextBox overallAccuracy;
        private Telerik.Reporting.TextBox siteSummary14DaysTextbox;
        private Telerik.Reporting.Panel panel2;
        private Telerik.Reporting.TextBox siteDetail14DaysTextbox;
        private Telerik.Reporting.Table branchDetailTable;
        /// <summary>
        /// Bound to DateString, so the date text comes already formatted from the data; the cell
        /// applies no format of its own.
        /// </summary>
        private Telerik.Reporting.TextBox DayDateTextBox;
        private Telerik.Reporting.TextBox NoOfVisitor;
        private Telerik.Reporting.TextBox NoOfVisitorOut;
        /// <summary>
        /// Shows Discrepancy with two decimals, but any negative value is printed as "-" instead of
        /// a number.
        /// </summary>
        private Telerik.Reporting.TextBox discrepancies;
        private Telerik.Reporting.Panel panel3;
        private Telerik.Reporting.TextBox siteSummary120DaysTextbox;
        private Telerik.Reporting.Graph graphBranchDailySummary;
        private Telerik.Reporting.Panel panel4;
        private Telerik.Reporting.TextBox siteHourly7DaysTextbox;
        private Telerik.Reporting.Graph graphBranchHourly;
        private Telerik.Reporting.Panel panel5;
        private Telerik.Reporting.TextBox counterLevelSection;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        /// <summary>
        /// Fixed code printed above the page number in the footer.
        /// </summary>
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;

    }
}
