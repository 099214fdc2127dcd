namespace TormeTo
{
    partial class TelerikReportTemplate
    {
        /// <summary>
        /// Written for this build in its plainest form (the designer file of this report is not in the
        /// project): creates the items the other pieces of the class use, puts the sections on the
        /// report and the other items in the detail section, and hooks NeedDataSource.
        /// </summary>
        private void InitializeComponent()
        {
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.panel2 = new Telerik.Reporting.Panel();
            this.module1Table = new Telerik.Reporting.Table();
            this.module1MainValue = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.module1Title = new Telerik.Reporting.TextBox();
            this.module2Table = new Telerik.Reporting.Table();
            this.textBox58 = new Telerik.Reporting.TextBox();
            this.module2Title = new Telerik.Reporting.TextBox();
            this.module5Table = new Telerik.Reporting.Table();
            this.textBox62 = new Telerik.Reporting.TextBox();
            this.module5MainValue = new Telerik.Reporting.TextBox();
            this.module5PicBox = new Telerik.Reporting.PictureBox();
            this.textBox69 = new Telerik.Reporting.TextBox();
            this.module5Title = new Telerik.Reporting.TextBox();
            this.module6Table = new Telerik.Reporting.Table();
            this.textBox80 = new Telerik.Reporting.TextBox();
            this.module6MainValue = new Telerik.Reporting.TextBox();
            this.module6PicBox = new Telerik.Reporting.PictureBox();
            this.module6Graph = new Telerik.Reporting.Graph();
            this.module6Title = new Telerik.Reporting.TextBox();
            this.module3Table = new Telerik.Reporting.Table();
            this.module3Graph = new Telerik.Reporting.Graph();
            this.module3Title = new Telerik.Reporting.TextBox();
            this.module4Table = new Telerik.Reporting.Table();
            this.module4MainValue = new Telerik.Reporting.TextBox();
            this.module4SubValue = new Telerik.Reporting.TextBox();
            this.module4Graph = new Telerik.Reporting.Graph();
            this.module4Title = new Telerik.Reporting.TextBox();
            this.module7Table = new Telerik.Reporting.Table();
            this.textBox37 = new Telerik.Reporting.TextBox();
            this.textBox90 = new Telerik.Reporting.TextBox();
            this.module7MainValue = new Telerik.Reporting.TextBox();
            this.module7SubValue = new Telerik.Reporting.TextBox();
            this.module7PicBox = new Telerik.Reporting.PictureBox();
            this.module7Title = new Telerik.Reporting.TextBox();
            this.module8Table = new Telerik.Reporting.Table();
            this.textBox95 = new Telerik.Reporting.TextBox();
            this.module8MainValue = new Telerik.Reporting.TextBox();
            this.module8SubValue = new Telerik.Reporting.TextBox();
            this.module8PicBox = new Telerik.Reporting.PictureBox();
            this.module8Title = new Telerik.Reporting.TextBox();
            this.module8Graph = new Telerik.Reporting.Graph();
            this.panel1 = new Telerik.Reporting.Panel();
            this.section1Title = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.panel3 = new Telerik.Reporting.Panel();
            this.panel4 = new Telerik.Reporting.Panel();
            this.panel5 = new Telerik.Reporting.Panel();
            this.panel6 = new Telerik.Reporting.Panel();
            this.panel7 = new Telerik.Reporting.Panel();
            this.panel8 = new Telerik.Reporting.Panel();
            this.section1Subtitle = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.panel10 = new Telerik.Reporting.Panel();
            this.section3Title = new Telerik.Reporting.TextBox();
            this.shape3 = new Telerik.Reporting.Shape();
            this.section3Subtitle = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.panel12 = new Telerik.Reporting.Panel();
            this.section4Title = new Telerik.Reporting.TextBox();
            this.shape5 = new Telerik.Reporting.Shape();
            this.section4Subtitle = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.panel9 = new Telerik.Reporting.Panel();
            this.section2Title = new Telerik.Reporting.TextBox();
            this.shape2 = new Telerik.Reporting.Shape();
            this.section2Subtitle = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.panel11 = new Telerik.Reporting.Panel();
            this.section5Title = new Telerik.Reporting.TextBox();
            this.shape4 = new Telerik.Reporting.Shape();
            this.section5Subtitle = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            this.salesConversionWeeklyTrendGraph = new Telerik.Reporting.Graph();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.salesConversionWeeklyTrendGraph2 = new Telerik.Reporting.Graph();
            this.bottom15storeTable = new Telerik.Reporting.Table();
            this.Bottom15Stores = new Telerik.Reporting.TextBox();
            this.storeCodeBottom15Stores = new Telerik.Reporting.TextBox();
            this.storeNameBottom15Stores = new Telerik.Reporting.TextBox();
            this.pictureBox6 = new Telerik.Reporting.PictureBox();
            this.textBox67 = new Telerik.Reporting.TextBox();
            this.salesConversionBottom15Stores = new Telerik.Reporting.TextBox();
            this.changesBottom15Stores = new Telerik.Reporting.TextBox();
            this.textBox15 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.storeCodeBottom = new Telerik.Reporting.TextBox();
            this.storeNameBottom = new Telerik.Reporting.TextBox();
            this.conversionBottom = new Telerik.Reporting.TextBox();
            this.changesBottom = new Telerik.Reporting.TextBox();
            this.top15storeTable = new Telerik.Reporting.Table();
            this.Top15Stores = new Telerik.Reporting.TextBox();
            this.storesCodeTop15Stores = new Telerik.Reporting.TextBox();
            this.salesConversionTop15Stores = new Telerik.Reporting.TextBox();
            this.storeNameTop15Stores = new Telerik.Reporting.TextBox();
            this.changesTop15Stores = new Telerik.Reporting.TextBox();
            this.textBox57 = new Telerik.Reporting.TextBox();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.pictureBox3 = new Telerik.Reporting.PictureBox();
            this.storeHeader = new Telerik.Reporting.TextBox();
            this.storeCodeTop = new Telerik.Reporting.TextBox();
            this.storeNameTop = new Telerik.Reporting.TextBox();
            this.conversionTop = new Telerik.Reporting.TextBox();
            this.changesTop = new Telerik.Reporting.TextBox();
            this.section1Subtitle2 = new Telerik.Reporting.TextBox();
            this.module3MainValue = new Telerik.Reporting.TextBox();
            this.module2MainValue = new Telerik.Reporting.TextBox();
            this.module2SubValue = new Telerik.Reporting.TextBox();
            this.section2Subtitle2 = new Telerik.Reporting.TextBox();
            this.BranchStatisticsTable = new Telerik.Reporting.Table();
            this.storeCodeBranchStatistics = new Telerik.Reporting.TextBox();
            this.branchNameBranchStatistics = new Telerik.Reporting.TextBox();
            this.changesBranchStatistics = new Telerik.Reporting.TextBox();
            this.transactionBranchStatistics = new Telerik.Reporting.TextBox();
            this.rankingBranchStatistics = new Telerik.Reporting.TextBox();
            this.pictureBox9 = new Telerik.Reporting.PictureBox();
            this.salesConversionBranchStatistics = new Telerik.Reporting.TextBox();
            this.salesAmountBranchStatistics = new Telerik.Reporting.TextBox();
            this.graphSevenDayTrend = new Telerik.Reporting.Graph();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.storeCodeHeader = new Telerik.Reporting.TextBox();
            this.siteHeader = new Telerik.Reporting.TextBox();
            this.thisWeekHeader = new Telerik.Reporting.TextBox();
            this.changesHeader = new Telerik.Reporting.TextBox();
            this.turnInRateHeader = new Telerik.Reporting.TextBox();
            this.changesTIRHeader = new Telerik.Reporting.TextBox();
            this.sevenDayTrendHeader = new Telerik.Reporting.TextBox();
            this.RankHeader = new Telerik.Reporting.TextBox();
            this.salesConversionWeeklyTrendGraph3 = new Telerik.Reporting.Graph();
            this.section2Subtitle3 = new Telerik.Reporting.TextBox();
            this.bulletGraphTable = new Telerik.Reporting.Table();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox18 = new Telerik.Reporting.TextBox();
            this.textBox12 = new Telerik.Reporting.TextBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox19 = new Telerik.Reporting.TextBox();
            this.bulletGraph = new Telerik.Reporting.Graph();
            this.textBox26 = new Telerik.Reporting.TextBox();
            this.textBox25 = new Telerik.Reporting.TextBox();
            this.textBox23 = new Telerik.Reporting.TextBox();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.textBox27 = new Telerik.Reporting.TextBox();
            this.textBox24 = new Telerik.Reporting.TextBox();
            this.panel13 = new Telerik.Reporting.Panel();
            this.siteTrendAnalysisPanel = new Telerik.Reporting.Panel();
            this.siteTrendAnalysisTitle = new Telerik.Reporting.TextBox();
            this.shape6 = new Telerik.Reporting.Shape();
            this.textBox28 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysisVisitorCountGraph = new Telerik.Reporting.Graph();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysisVisitDurationGraph = new Telerik.Reporting.Graph();
            this.reportTitle.Name = "reportTitle";
            this.dayDate.Name = "dayDate";
            this.errorBox.Name = "errorBox";
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.panel2.Name = "panel2";
            this.module1Table.Name = "module1Table";
            this.module1MainValue.Name = "module1MainValue";
            this.textBox3.Name = "textBox3";
            this.module1Title.Name = "module1Title";
            this.module2Table.Name = "module2Table";
            this.textBox58.Name = "textBox58";
            this.module2Title.Name = "module2Title";
            this.module5Table.Name = "module5Table";
            this.textBox62.Name = "textBox62";
            this.module5MainValue.Name = "module5MainValue";
            this.module5PicBox.Name = "module5PicBox";
            this.textBox69.Name = "textBox69";
            this.module5Title.Name = "module5Title";
            this.module6Table.Name = "module6Table";
            this.textBox80.Name = "textBox80";
            this.module6MainValue.Name = "module6MainValue";
            this.module6PicBox.Name = "module6PicBox";
            this.module6Graph.Name = "module6Graph";
            this.module6Title.Name = "module6Title";
            this.module3Table.Name = "module3Table";
            this.module3Graph.Name = "module3Graph";
            this.module3Title.Name = "module3Title";
            this.module4Table.Name = "module4Table";
            this.module4MainValue.Name = "module4MainValue";
            this.module4SubValue.Name = "module4SubValue";
            this.module4Graph.Name = "module4Graph";
            this.module4Title.Name = "module4Title";
            this.module7Table.Name = "module7Table";
            this.textBox37.Name = "textBox37";
            this.textBox90.Name = "textBox90";
            this.module7MainValue.Name = "module7MainValue";
            this.module7SubValue.Name = "module7SubValue";
            this.module7PicBox.Name = "module7PicBox";
            this.module7Title.Name = "module7Title";
            this.module8Table.Name = "module8Table";
            this.textBox95.Name = "textBox95";
            this.module8MainValue.Name = "module8MainValue";
            this.module8SubValue.Name = "module8SubValue";
            this.module8PicBox.Name = "module8PicBox";
            this.module8Title.Name = "module8Title";
            this.module8Graph.Name = "module8Graph";
            this.panel1.Name = "panel1";
            this.section1Title.Name = "section1Title";
            this.shape1.Name = "shape1";
            this.panel3.Name = "panel3";
            this.panel4.Name = "panel4";
            this.panel5.Name = "panel5";
            this.panel6.Name = "panel6";
            this.panel7.Name = "panel7";
            this.panel8.Name = "panel8";
            this.section1Subtitle.Name = "section1Subtitle";
            this.textBox1.Name = "textBox1";
            this.panel10.Name = "panel10";
            this.section3Title.Name = "section3Title";
            this.shape3.Name = "shape3";
            this.section3Subtitle.Name = "section3Subtitle";
            this.textBox2.Name = "textBox2";
            this.panel12.Name = "panel12";
            this.section4Title.Name = "section4Title";
            this.shape5.Name = "shape5";
            this.section4Subtitle.Name = "section4Subtitle";
            this.textBox5.Name = "textBox5";
            this.panel9.Name = "panel9";
            this.section2Title.Name = "section2Title";
            this.shape2.Name = "shape2";
            this.section2Subtitle.Name = "section2Subtitle";
            this.textBox4.Name = "textBox4";
            this.panel11.Name = "panel11";
            this.section5Title.Name = "section5Title";
            this.shape4.Name = "shape4";
            this.section5Subtitle.Name = "section5Subtitle";
            this.textBox6.Name = "textBox6";
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.salesConversionWeeklyTrendGraph.Name = "salesConversionWeeklyTrendGraph";
            this.textBox7.Name = "textBox7";
            this.textBox9.Name = "textBox9";
            this.textBox10.Name = "textBox10";
            this.textBox8.Name = "textBox8";
            this.salesConversionWeeklyTrendGraph2.Name = "salesConversionWeeklyTrendGraph2";
            this.bottom15storeTable.Name = "bottom15storeTable";
            this.Bottom15Stores.Name = "Bottom15Stores";
            this.storeCodeBottom15Stores.Name = "storeCodeBottom15Stores";
            this.storeNameBottom15Stores.Name = "storeNameBottom15Stores";
            this.pictureBox6.Name = "pictureBox6";
            this.textBox67.Name = "textBox67";
            this.salesConversionBottom15Stores.Name = "salesConversionBottom15Stores";
            this.changesBottom15Stores.Name = "changesBottom15Stores";
            this.textBox15.Name = "textBox15";
            this.textBox21.Name = "textBox21";
            this.storeCodeBottom.Name = "storeCodeBottom";
            this.storeNameBottom.Name = "storeNameBottom";
            this.conversionBottom.Name = "conversionBottom";
            this.changesBottom.Name = "changesBottom";
            this.top15storeTable.Name = "top15storeTable";
            this.Top15Stores.Name = "Top15Stores";
            this.storesCodeTop15Stores.Name = "storesCodeTop15Stores";
            this.salesConversionTop15Stores.Name = "salesConversionTop15Stores";
            this.storeNameTop15Stores.Name = "storeNameTop15Stores";
            this.changesTop15Stores.Name = "changesTop15Stores";
            this.textBox57.Name = "textBox57";
            this.textBox13.Name = "textBox13";
            this.pictureBox3.Name = "pictureBox3";
            this.storeHeader.Name = "storeHeader";
            this.storeCodeTop.Name = "storeCodeTop";
            this.storeNameTop.Name = "storeNameTop";
            this.conversionTop.Name = "conversionTop";
            this.changesTop.Name = "changesTop";
            this.section1Subtitle2.Name = "section1Subtitle2";
            this.module3MainValue.Name = "module3MainValue";
            this.module2MainValue.Name = "module2MainValue";
            this.module2SubValue.Name = "module2SubValue";
            this.section2Subtitle2.Name = "section2Subtitle2";
            this.BranchStatisticsTable.Name = "BranchStatisticsTable";
            this.storeCodeBranchStatistics.Name = "storeCodeBranchStatistics";
            this.branchNameBranchStatistics.Name = "branchNameBranchStatistics";
            this.changesBranchStatistics.Name = "changesBranchStatistics";
            this.transactionBranchStatistics.Name = "transactionBranchStatistics";
            this.rankingBranchStatistics.Name = "rankingBranchStatistics";
            this.pictureBox9.Name = "pictureBox9";
            this.salesConversionBranchStatistics.Name = "salesConversionBranchStatistics";
            this.salesAmountBranchStatistics.Name = "salesAmountBranchStatistics";
            this.graphSevenDayTrend.Name = "graphSevenDayTrend";
            this.textBox11.Name = "textBox11";
            this.textBox16.Name = "textBox16";
            this.storeCodeHeader.Name = "storeCodeHeader";
            this.siteHeader.Name = "siteHeader";
            this.thisWeekHeader.Name = "thisWeekHeader";
            this.changesHeader.Name = "changesHeader";
            this.turnInRateHeader.Name = "turnInRateHeader";
            this.changesTIRHeader.Name = "changesTIRHeader";
            this.sevenDayTrendHeader.Name = "sevenDayTrendHeader";
            this.RankHeader.Name = "RankHeader";
            this.salesConversionWeeklyTrendGraph3.Name = "salesConversionWeeklyTrendGraph3";
            this.section2Subtitle3.Name = "section2Subtitle3";
            this.bulletGraphTable.Name = "bulletGraphTable";
            this.textBox14.Name = "textBox14";
            this.textBox18.Name = "textBox18";
            this.textBox12.Name = "textBox12";
            this.textBox17.Name = "textBox17";
            this.textBox19.Name = "textBox19";
            this.bulletGraph.Name = "bulletGraph";
            this.textBox26.Name = "textBox26";
            this.textBox25.Name = "textBox25";
            this.textBox23.Name = "textBox23";
            this.textBox20.Name = "textBox20";
            this.textBox27.Name = "textBox27";
            this.textBox24.Name = "textBox24";
            this.panel13.Name = "panel13";
            this.siteTrendAnalysisPanel.Name = "siteTrendAnalysisPanel";
            this.siteTrendAnalysisTitle.Name = "siteTrendAnalysisTitle";
            this.shape6.Name = "shape6";
            this.textBox28.Name = "textBox28";
            this.siteTrendAnalysisVisitorCountGraph.Name = "siteTrendAnalysisVisitorCountGraph";
            this.textBox22.Name = "textBox22";
            this.siteTrendAnalysisVisitDurationGraph.Name = "siteTrendAnalysisVisitDurationGraph";
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.dayDate,
            this.errorBox,
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber,
            this.panel2,
            this.module1Table,
            this.module1MainValue,
            this.textBox3,
            this.module1Title,
            this.module2Table,
            this.textBox58,
            this.module2Title,
            this.module5Table,
            this.textBox62,
            this.module5MainValue,
            this.module5PicBox,
            this.textBox69,
            this.module5Title,
            this.module6Table,
            this.textBox80,
            this.module6MainValue,
            this.module6PicBox,
            this.module6Graph,
            this.module6Title,
            this.module3Table,
            this.module3Graph,
            this.module3Title,
            this.module4Table,
            this.module4MainValue,
            this.module4SubValue,
            this.module4Graph,
            this.module4Title,
            this.module7Table,
            this.textBox37,
            this.textBox90,
            this.module7MainValue,
            this.module7SubValue,
            this.module7PicBox,
            this.module7Title,
            this.module8Table,
            this.textBox95,
            this.module8MainValue,
            this.module8SubValue,
            this.module8PicBox,
            this.module8Title,
            this.module8Graph,
            this.panel1,
            this.section1Title,
            this.shape1,
            this.panel3,
            this.panel4,
            this.panel5,
            this.panel6,
            this.panel7,
            this.panel8,
            this.section1Subtitle,
            this.textBox1,
            this.panel10,
            this.section3Title,
            this.shape3,
            this.section3Subtitle,
            this.textBox2,
            this.panel12,
            this.section4Title,
            this.shape5,
            this.section4Subtitle,
            this.textBox5,
            this.panel9,
            this.section2Title,
            this.shape2,
            this.section2Subtitle,
            this.textBox4,
            this.panel11,
            this.section5Title,
            this.shape4,
            this.section5Subtitle,
            this.textBox6,
            this.htmlTextBoxReportCode,
            this.salesConversionWeeklyTrendGraph,
            this.textBox7,
            this.textBox9,
            this.textBox10,
            this.textBox8,
            this.salesConversionWeeklyTrendGraph2,
            this.bottom15storeTable,
            this.Bottom15Stores,
            this.storeCodeBottom15Stores,
            this.storeNameBottom15Stores,
            this.pictureBox6,
            this.textBox67,
            this.salesConversionBottom15Stores,
            this.changesBottom15Stores,
            this.textBox15,
            this.textBox21,
            this.storeCodeBottom,
            this.storeNameBottom,
            this.conversionBottom,
            this.changesBottom,
            this.top15storeTable,
            this.Top15Stores,
            this.storesCodeTop15Stores,
            this.salesConversionTop15Stores,
            this.storeNameTop15Stores,
            this.changesTop15Stores,
            this.textBox57,
            this.textBox13,
            this.pictureBox3,
            this.storeHeader,
            this.storeCodeTop,
            this.storeNameTop,
            this.conversionTop,
            this.changesTop,
            this.section1Subtitle2,
            this.module3MainValue,
            this.module2MainValue,
            this.module2SubValue,
            this.section2Subtitle2,
            this.BranchStatisticsTable,
            this.storeCodeBranchStatistics,
            this.branchNameBranchStatistics,
            this.changesBranchStatistics,
            this.transactionBranchStatistics,
            this.rankingBranchStatistics,
            this.pictureBox9,
            this.salesConversionBranchStatistics,
            this.salesAmountBranchStatistics,
            this.graphSevenDayTrend,
            this.textBox11,
            this.textBox16,
            this.storeCodeHeader,
            this.siteHeader,
            this.thisWeekHeader,
            this.changesHeader,
            this.turnInRateHeader,
            this.changesTIRHeader,
            this.sevenDayTrendHeader,
            this.RankHeader,
            this.salesConversionWeeklyTrendGraph3,
            this.section2Subtitle3,
            this.bulletGraphTable,
            this.textBox14,
            this.textBox18,
            this.textBox12,
            this.textBox17,
            this.textBox19,
            this.bulletGraph,
            this.textBox26,
            this.textBox25,
            this.textBox23,
            this.textBox20,
            this.textBox27,
            this.textBox24,
            this.panel13,
            this.siteTrendAnalysisPanel,
            this.siteTrendAnalysisTitle,
            this.shape6,
            this.textBox28,
            this.siteTrendAnalysisVisitorCountGraph,
            this.textBox22,
            this.siteTrendAnalysisVisitDurationGraph,
            });
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1,
            });
            this.Name = "TelerikReportTemplate";
            this.NeedDataSource += new System.EventHandler(this.TelerikReportTemplate_NeedDataSource);
        }
    }
}
