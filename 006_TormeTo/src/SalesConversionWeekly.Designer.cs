namespace TormeTo
{
    partial class SalesConversionWeekly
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
            this.sectionLine = new Telerik.Reporting.Shape();
            this.dashboardBestPerformDay_table = new Telerik.Reporting.Table();
            this.dayBestPerformDay_txt = new Telerik.Reporting.TextBox();
            this.titleBestPerformDay_txt = new Telerik.Reporting.TextBox();
            this.note = new Telerik.Reporting.TextBox();
            this.top15storeTable = new Telerik.Reporting.Table();
            this.Top15Stores = new Telerik.Reporting.TextBox();
            this.storesCodeTop15Stores = new Telerik.Reporting.TextBox();
            this.salesConversionTop15Stores = new Telerik.Reporting.TextBox();
            this.storeHeader = new Telerik.Reporting.TextBox();
            this.storeCodeTop = new Telerik.Reporting.TextBox();
            this.storeNameTop = new Telerik.Reporting.TextBox();
            this.conversionTop = new Telerik.Reporting.TextBox();
            this.storeNameTop15Stores = new Telerik.Reporting.TextBox();
            this.salesConversionSection = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.monthlyTrend = new Telerik.Reporting.TextBox();
            this.branchStatisticsSection = new Telerik.Reporting.TextBox();
            this.shape9 = new Telerik.Reporting.Shape();
            this.bottom15storeTable = new Telerik.Reporting.Table();
            this.Bottom15Stores = new Telerik.Reporting.TextBox();
            this.storeCodeBottom15Stores = new Telerik.Reporting.TextBox();
            this.storeNameBottom15Stores = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.storeCodeBottom = new Telerik.Reporting.TextBox();
            this.storeNameBottom = new Telerik.Reporting.TextBox();
            this.conversionBottom = new Telerik.Reporting.TextBox();
            this.SalesConversionTable = new Telerik.Reporting.Table();
            this.Date = new Telerik.Reporting.TextBox();
            this.noOfVisitor = new Telerik.Reporting.TextBox();
            this.salesConversion = new Telerik.Reporting.TextBox();
            this.transactionCount = new Telerik.Reporting.TextBox();
            this.week = new Telerik.Reporting.TextBox();
            this.visitor = new Telerik.Reporting.TextBox();
            this.transactionCountBox = new Telerik.Reporting.TextBox();
            this.conversionBox = new Telerik.Reporting.TextBox();
            this.BranchStatisticsTable = new Telerik.Reporting.Table();
            this.storeCodeBranchStatistics = new Telerik.Reporting.TextBox();
            this.branchNameBranchStatistics = new Telerik.Reporting.TextBox();
            this.changesBranchStatistics = new Telerik.Reporting.TextBox();
            this.transactionBranchStatistics = new Telerik.Reporting.TextBox();
            this.rankingBranchStatistics = new Telerik.Reporting.TextBox();
            this.storeCodeHeader = new Telerik.Reporting.TextBox();
            this.siteHeader = new Telerik.Reporting.TextBox();
            this.thisWeekHeader = new Telerik.Reporting.TextBox();
            this.turnInRateHeader = new Telerik.Reporting.TextBox();
            this.changesTIRHeader = new Telerik.Reporting.TextBox();
            this.sevenDayTrendHeader = new Telerik.Reporting.TextBox();
            this.RankHeader = new Telerik.Reporting.TextBox();
            this.total = new Telerik.Reporting.TextBox();
            this.textBox39 = new Telerik.Reporting.TextBox();
            this.textBox63 = new Telerik.Reporting.TextBox();
            this.salesConversionSum = new Telerik.Reporting.TextBox();
            this.weeklyTrend = new Telerik.Reporting.TextBox();
            this.dailyTrend = new Telerik.Reporting.TextBox();
            this.visitorProfileTrend = new Telerik.Reporting.TextBox();
            this.changesTop15Stores = new Telerik.Reporting.TextBox();
            this.pictureBox6 = new Telerik.Reporting.PictureBox();
            this.pictureBox9 = new Telerik.Reporting.PictureBox();
            this.salesConversionBranchStatistics = new Telerik.Reporting.TextBox();
            this.textBox57 = new Telerik.Reporting.TextBox();
            this.changesTop = new Telerik.Reporting.TextBox();
            this.textBox67 = new Telerik.Reporting.TextBox();
            this.changesBottom = new Telerik.Reporting.TextBox();
            this.salesAmountBranchStatistics = new Telerik.Reporting.TextBox();
            this.graphSevenDayTrend = new Telerik.Reporting.Graph();
            this.graphSalesConversionMonthly = new Telerik.Reporting.Graph();
            this.graphSalesConversionWeekly = new Telerik.Reporting.Graph();
            this.graphSalesConversionDaily = new Telerik.Reporting.Graph();
            this.graphSalesConversionWeekday = new Telerik.Reporting.Graph();
            this.graphSalesConversionWeekend = new Telerik.Reporting.Graph();
            this.weekdays = new Telerik.Reporting.TextBox();
            this.weekend = new Telerik.Reporting.TextBox();
            this.salesConversionBottom15Stores = new Telerik.Reporting.TextBox();
            this.changesBottom15Stores = new Telerik.Reporting.TextBox();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.changesHeader = new Telerik.Reporting.TextBox();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.pictureBox3 = new Telerik.Reporting.PictureBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.top15storesTextBox = new Telerik.Reporting.TextBox();
            this.bottom15storesTextBox = new Telerik.Reporting.TextBox();
            this.valueBestPerformDay_txt = new Telerik.Reporting.TextBox();
            this.graph5 = new Telerik.Reporting.Graph();
            this.leagueStatisticsSection = new Telerik.Reporting.TextBox();
            this.GraphDataTextBox = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            this.panel1 = new Telerik.Reporting.Panel();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.panel2 = new Telerik.Reporting.Panel();
            this.panel3 = new Telerik.Reporting.Panel();
            this.panel4 = new Telerik.Reporting.Panel();
            this.dashboardTotalVisitors_table = new Telerik.Reporting.Table();
            this.changesTotalVisitors_txt = new Telerik.Reporting.TextBox();
            this.valueTotalVisitors_txt = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.changesTotalVisitors_picbox = new Telerik.Reporting.PictureBox();
            this.trendTotalVisitors_graph = new Telerik.Reporting.Graph();
            this.titleTotalVisitor_txt = new Telerik.Reporting.TextBox();
            this.graph7 = new Telerik.Reporting.Graph();
            this.panel5 = new Telerik.Reporting.Panel();
            this.dashboardSalesConversion_table = new Telerik.Reporting.Table();
            this.changesSalesConversion_txt = new Telerik.Reporting.TextBox();
            this.valueSalesConversion_txt = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.changesSalesConversion_picbox = new Telerik.Reporting.PictureBox();
            this.trendSalesConversion_graph = new Telerik.Reporting.Graph();
            this.titleSalesConversion_txt = new Telerik.Reporting.TextBox();
            this.graph6 = new Telerik.Reporting.Graph();
            this.panel6 = new Telerik.Reporting.Panel();
            this.panel7 = new Telerik.Reporting.Panel();
            this.dashboardBestPerformSite_table = new Telerik.Reporting.Table();
            this.siteBestPerformSite_txt = new Telerik.Reporting.TextBox();
            this.valueBestPerformSite_txt = new Telerik.Reporting.TextBox();
            this.graph4 = new Telerik.Reporting.Graph();
            this.titleBestPerformSite_txt = new Telerik.Reporting.TextBox();
            this.sectionLeagueStatistics_panel = new Telerik.Reporting.Panel();
            this.bottom15_panel = new Telerik.Reporting.Panel();
            this.top15_panel = new Telerik.Reporting.Panel();
            this.reportTitle.Name = "reportTitle";
            this.dayDate.Name = "dayDate";
            this.sectionLine.Name = "sectionLine";
            this.dashboardBestPerformDay_table.Name = "dashboardBestPerformDay_table";
            this.dayBestPerformDay_txt.Name = "dayBestPerformDay_txt";
            this.titleBestPerformDay_txt.Name = "titleBestPerformDay_txt";
            this.note.Name = "note";
            this.top15storeTable.Name = "top15storeTable";
            this.Top15Stores.Name = "Top15Stores";
            this.storesCodeTop15Stores.Name = "storesCodeTop15Stores";
            this.salesConversionTop15Stores.Name = "salesConversionTop15Stores";
            this.storeHeader.Name = "storeHeader";
            this.storeCodeTop.Name = "storeCodeTop";
            this.storeNameTop.Name = "storeNameTop";
            this.conversionTop.Name = "conversionTop";
            this.storeNameTop15Stores.Name = "storeNameTop15Stores";
            this.salesConversionSection.Name = "salesConversionSection";
            this.shape1.Name = "shape1";
            this.monthlyTrend.Name = "monthlyTrend";
            this.branchStatisticsSection.Name = "branchStatisticsSection";
            this.shape9.Name = "shape9";
            this.bottom15storeTable.Name = "bottom15storeTable";
            this.Bottom15Stores.Name = "Bottom15Stores";
            this.storeCodeBottom15Stores.Name = "storeCodeBottom15Stores";
            this.storeNameBottom15Stores.Name = "storeNameBottom15Stores";
            this.textBox21.Name = "textBox21";
            this.storeCodeBottom.Name = "storeCodeBottom";
            this.storeNameBottom.Name = "storeNameBottom";
            this.conversionBottom.Name = "conversionBottom";
            this.SalesConversionTable.Name = "SalesConversionTable";
            this.Date.Name = "Date";
            this.noOfVisitor.Name = "noOfVisitor";
            this.salesConversion.Name = "salesConversion";
            this.transactionCount.Name = "transactionCount";
            this.week.Name = "week";
            this.visitor.Name = "visitor";
            this.transactionCountBox.Name = "transactionCountBox";
            this.conversionBox.Name = "conversionBox";
            this.BranchStatisticsTable.Name = "BranchStatisticsTable";
            this.storeCodeBranchStatistics.Name = "storeCodeBranchStatistics";
            this.branchNameBranchStatistics.Name = "branchNameBranchStatistics";
            this.changesBranchStatistics.Name = "changesBranchStatistics";
            this.transactionBranchStatistics.Name = "transactionBranchStatistics";
            this.rankingBranchStatistics.Name = "rankingBranchStatistics";
            this.storeCodeHeader.Name = "storeCodeHeader";
            this.siteHeader.Name = "siteHeader";
            this.thisWeekHeader.Name = "thisWeekHeader";
            this.turnInRateHeader.Name = "turnInRateHeader";
            this.changesTIRHeader.Name = "changesTIRHeader";
            this.sevenDayTrendHeader.Name = "sevenDayTrendHeader";
            this.RankHeader.Name = "RankHeader";
            this.total.Name = "total";
            this.textBox39.Name = "textBox39";
            this.textBox63.Name = "textBox63";
            this.salesConversionSum.Name = "salesConversionSum";
            this.weeklyTrend.Name = "weeklyTrend";
            this.dailyTrend.Name = "dailyTrend";
            this.visitorProfileTrend.Name = "visitorProfileTrend";
            this.changesTop15Stores.Name = "changesTop15Stores";
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox9.Name = "pictureBox9";
            this.salesConversionBranchStatistics.Name = "salesConversionBranchStatistics";
            this.textBox57.Name = "textBox57";
            this.changesTop.Name = "changesTop";
            this.textBox67.Name = "textBox67";
            this.changesBottom.Name = "changesBottom";
            this.salesAmountBranchStatistics.Name = "salesAmountBranchStatistics";
            this.graphSevenDayTrend.Name = "graphSevenDayTrend";
            this.graphSalesConversionMonthly.Name = "graphSalesConversionMonthly";
            this.graphSalesConversionWeekly.Name = "graphSalesConversionWeekly";
            this.graphSalesConversionDaily.Name = "graphSalesConversionDaily";
            this.graphSalesConversionWeekday.Name = "graphSalesConversionWeekday";
            this.graphSalesConversionWeekend.Name = "graphSalesConversionWeekend";
            this.weekdays.Name = "weekdays";
            this.weekend.Name = "weekend";
            this.salesConversionBottom15Stores.Name = "salesConversionBottom15Stores";
            this.changesBottom15Stores.Name = "changesBottom15Stores";
            this.textBox9.Name = "textBox9";
            this.changesHeader.Name = "changesHeader";
            this.textBox16.Name = "textBox16";
            this.pictureBox3.Name = "pictureBox3";
            this.errorBox.Name = "errorBox";
            this.top15storesTextBox.Name = "top15storesTextBox";
            this.bottom15storesTextBox.Name = "bottom15storesTextBox";
            this.valueBestPerformDay_txt.Name = "valueBestPerformDay_txt";
            this.graph5.Name = "graph5";
            this.leagueStatisticsSection.Name = "leagueStatisticsSection";
            this.GraphDataTextBox.Name = "GraphDataTextBox";
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.panel1.Name = "panel1";
            this.errorMessage.Name = "errorMessage";
            this.panel2.Name = "panel2";
            this.panel3.Name = "panel3";
            this.panel4.Name = "panel4";
            this.dashboardTotalVisitors_table.Name = "dashboardTotalVisitors_table";
            this.changesTotalVisitors_txt.Name = "changesTotalVisitors_txt";
            this.valueTotalVisitors_txt.Name = "valueTotalVisitors_txt";
            this.textBox22.Name = "textBox22";
            this.changesTotalVisitors_picbox.Name = "changesTotalVisitors_picbox";
            this.trendTotalVisitors_graph.Name = "trendTotalVisitors_graph";
            this.titleTotalVisitor_txt.Name = "titleTotalVisitor_txt";
            this.graph7.Name = "graph7";
            this.panel5.Name = "panel5";
            this.dashboardSalesConversion_table.Name = "dashboardSalesConversion_table";
            this.changesSalesConversion_txt.Name = "changesSalesConversion_txt";
            this.valueSalesConversion_txt.Name = "valueSalesConversion_txt";
            this.textBox5.Name = "textBox5";
            this.changesSalesConversion_picbox.Name = "changesSalesConversion_picbox";
            this.trendSalesConversion_graph.Name = "trendSalesConversion_graph";
            this.titleSalesConversion_txt.Name = "titleSalesConversion_txt";
            this.graph6.Name = "graph6";
            this.panel6.Name = "panel6";
            this.panel7.Name = "panel7";
            this.dashboardBestPerformSite_table.Name = "dashboardBestPerformSite_table";
            this.siteBestPerformSite_txt.Name = "siteBestPerformSite_txt";
            this.valueBestPerformSite_txt.Name = "valueBestPerformSite_txt";
            this.graph4.Name = "graph4";
            this.titleBestPerformSite_txt.Name = "titleBestPerformSite_txt";
            this.sectionLeagueStatistics_panel.Name = "sectionLeagueStatistics_panel";
            this.bottom15_panel.Name = "bottom15_panel";
            this.top15_panel.Name = "top15_panel";
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.dayDate,
            this.sectionLine,
            this.dashboardBestPerformDay_table,
            this.dayBestPerformDay_txt,
            this.titleBestPerformDay_txt,
            this.note,
            this.top15storeTable,
            this.Top15Stores,
            this.storesCodeTop15Stores,
            this.salesConversionTop15Stores,
            this.storeHeader,
            this.storeCodeTop,
            this.storeNameTop,
            this.conversionTop,
            this.storeNameTop15Stores,
            this.salesConversionSection,
            this.shape1,
            this.monthlyTrend,
            this.branchStatisticsSection,
            this.shape9,
            this.bottom15storeTable,
            this.Bottom15Stores,
            this.storeCodeBottom15Stores,
            this.storeNameBottom15Stores,
            this.textBox21,
            this.storeCodeBottom,
            this.storeNameBottom,
            this.conversionBottom,
            this.SalesConversionTable,
            this.Date,
            this.noOfVisitor,
            this.salesConversion,
            this.transactionCount,
            this.week,
            this.visitor,
            this.transactionCountBox,
            this.conversionBox,
            this.BranchStatisticsTable,
            this.storeCodeBranchStatistics,
            this.branchNameBranchStatistics,
            this.changesBranchStatistics,
            this.transactionBranchStatistics,
            this.rankingBranchStatistics,
            this.storeCodeHeader,
            this.siteHeader,
            this.thisWeekHeader,
            this.turnInRateHeader,
            this.changesTIRHeader,
            this.sevenDayTrendHeader,
            this.RankHeader,
            this.total,
            this.textBox39,
            this.textBox63,
            this.salesConversionSum,
            this.weeklyTrend,
            this.dailyTrend,
            this.visitorProfileTrend,
            this.changesTop15Stores,
            this.pictureBox6,
            this.pictureBox9,
            this.salesConversionBranchStatistics,
            this.textBox57,
            this.changesTop,
            this.textBox67,
            this.changesBottom,
            this.salesAmountBranchStatistics,
            this.graphSevenDayTrend,
            this.graphSalesConversionMonthly,
            this.graphSalesConversionWeekly,
            this.graphSalesConversionDaily,
            this.graphSalesConversionWeekday,
            this.graphSalesConversionWeekend,
            this.weekdays,
            this.weekend,
            this.salesConversionBottom15Stores,
            this.changesBottom15Stores,
            this.textBox9,
            this.changesHeader,
            this.textBox16,
            this.pictureBox3,
            this.errorBox,
            this.top15storesTextBox,
            this.bottom15storesTextBox,
            this.valueBestPerformDay_txt,
            this.graph5,
            this.leagueStatisticsSection,
            this.GraphDataTextBox,
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber,
            this.htmlTextBoxReportCode,
            this.panel1,
            this.errorMessage,
            this.panel2,
            this.panel3,
            this.panel4,
            this.dashboardTotalVisitors_table,
            this.changesTotalVisitors_txt,
            this.valueTotalVisitors_txt,
            this.textBox22,
            this.changesTotalVisitors_picbox,
            this.trendTotalVisitors_graph,
            this.titleTotalVisitor_txt,
            this.graph7,
            this.panel5,
            this.dashboardSalesConversion_table,
            this.changesSalesConversion_txt,
            this.valueSalesConversion_txt,
            this.textBox5,
            this.changesSalesConversion_picbox,
            this.trendSalesConversion_graph,
            this.titleSalesConversion_txt,
            this.graph6,
            this.panel6,
            this.panel7,
            this.dashboardBestPerformSite_table,
            this.siteBestPerformSite_txt,
            this.valueBestPerformSite_txt,
            this.graph4,
            this.titleBestPerformSite_txt,
            this.sectionLeagueStatistics_panel,
            this.bottom15_panel,
            this.top15_panel,
            });
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1,
            });
            this.Name = "SalesConversionWeekly";
            this.NeedDataSource += new System.EventHandler(this.SalesConversionWeekly_NeedDataSource);
        }
    }
}
