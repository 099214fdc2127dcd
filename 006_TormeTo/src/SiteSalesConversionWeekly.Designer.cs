namespace TormeTo
{
    partial class SiteSalesConversionWeekly
    {
        /// <summary>
        /// Written for this build in its plainest form (the designer file of this report is not in the
        /// project): creates the items the other pieces of the class use, puts the sections on the
        /// report and the other items in the detail section, declares the two date parameters that
        /// NeedDataSource reads as DateTime, and hooks NeedDataSource.
        /// </summary>
        private void InitializeComponent()
        {
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.WeeklyConversionTable = new Telerik.Reporting.Table();
            this.ThisStore = new Telerik.Reporting.TextBox();
            this.leagueStatisticsSalesConversion = new Telerik.Reporting.TextBox();
            this.companyRank = new Telerik.Reporting.TextBox();
            this.textBox26 = new Telerik.Reporting.TextBox();
            this.LSWeeklyConversionSolesConversion = new Telerik.Reporting.TextBox();
            this.CoRank = new Telerik.Reporting.TextBox();
            this.WeeklyConversion = new Telerik.Reporting.TextBox();
            this.CompanyTable = new Telerik.Reporting.Table();
            this.Average = new Telerik.Reporting.TextBox();
            this.AverageSalesConversion = new Telerik.Reporting.TextBox();
            this.Lowest = new Telerik.Reporting.TextBox();
            this.LowestSalesConversion = new Telerik.Reporting.TextBox();
            this.Highest = new Telerik.Reporting.TextBox();
            this.HighestSalesConversionLeague = new Telerik.Reporting.TextBox();
            this.Range = new Telerik.Reporting.TextBox();
            this.LSCompanySalesConversion = new Telerik.Reporting.TextBox();
            this.Company = new Telerik.Reporting.TextBox();
            this.SalesConversionTable = new Telerik.Reporting.Table();
            this.Week = new Telerik.Reporting.TextBox();
            this.NoOfVisitor = new Telerik.Reporting.TextBox();
            this.Transaction = new Telerik.Reporting.TextBox();
            this.SalesConversionValue = new Telerik.Reporting.TextBox();
            this.SCWeek = new Telerik.Reporting.TextBox();
            this.SCNoofVisitor = new Telerik.Reporting.TextBox();
            this.SCTransaction = new Telerik.Reporting.TextBox();
            this.SCConversion = new Telerik.Reporting.TextBox();
            this.monthlyTrendSalesConversion = new Telerik.Reporting.Graph();
            this.LeagueStatistics = new Telerik.Reporting.TextBox();
            this.Note = new Telerik.Reporting.TextBox();
            this.sectionLine = new Telerik.Reporting.Shape();
            this.SalesConversionSection = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.SCMonthlyTrend = new Telerik.Reporting.TextBox();
            this.SCWeeklyTrend = new Telerik.Reporting.TextBox();
            this.weeklyTrendSalesConversion = new Telerik.Reporting.Graph();
            this.SCVisitorProfile = new Telerik.Reporting.TextBox();
            this.weekdayTrendSalesConversion = new Telerik.Reporting.Graph();
            this.weekendTrendSalesConversion = new Telerik.Reporting.Graph();
            this.OTMonthlyTrend = new Telerik.Reporting.TextBox();
            this.shape2 = new Telerik.Reporting.Shape();
            this.monthlyTrendOutsideTraffic = new Telerik.Reporting.Graph();
            this.titleOutsideTrafficSection_txt = new Telerik.Reporting.TextBox();
            this.OutsideTrafficTable = new Telerik.Reporting.Table();
            this.Week2 = new Telerik.Reporting.TextBox();
            this.outsideTraffic2 = new Telerik.Reporting.TextBox();
            this.noOfVisitor2 = new Telerik.Reporting.TextBox();
            this.TurnInRate2 = new Telerik.Reporting.TextBox();
            this.OTWeek = new Telerik.Reporting.TextBox();
            this.OTOutsideTraffic = new Telerik.Reporting.TextBox();
            this.OTNoofVisitor = new Telerik.Reporting.TextBox();
            this.OTTurnInRate = new Telerik.Reporting.TextBox();
            this.OTWeeklyTrend = new Telerik.Reporting.TextBox();
            this.weeklyTrendOutsideTraffic = new Telerik.Reporting.Graph();
            this.OTWeeklyTrendTooltip = new Telerik.Reporting.PictureBox();
            this.OTDailyTrend = new Telerik.Reporting.TextBox();
            this.dailyTrendOutsideTraffic = new Telerik.Reporting.Graph();
            this.OTVisitorProfile = new Telerik.Reporting.TextBox();
            this.weekdayTrendOutsideTraffic = new Telerik.Reporting.Graph();
            this.weekendTrendOutsideTraffic = new Telerik.Reporting.Graph();
            this.OTDailyTrendTooltip = new Telerik.Reporting.PictureBox();
            this.OTVisitorProfileTooltip = new Telerik.Reporting.PictureBox();
            this.overviewTable = new Telerik.Reporting.Table();
            this.textBox82 = new Telerik.Reporting.TextBox();
            this.textBox84 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.LastWeekSalesConversionValue = new Telerik.Reporting.TextBox();
            this.HighestSalesConversionDay = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.textBox15 = new Telerik.Reporting.TextBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.OutsideTrafficDiff = new Telerik.Reporting.TextBox();
            this.textBox24 = new Telerik.Reporting.TextBox();
            this.textBox25 = new Telerik.Reporting.TextBox();
            this.TurnInRateDiff = new Telerik.Reporting.TextBox();
            this.textBox28 = new Telerik.Reporting.TextBox();
            this.textBox29 = new Telerik.Reporting.TextBox();
            this.ValueInDiff = new Telerik.Reporting.TextBox();
            this.textBox32 = new Telerik.Reporting.TextBox();
            this.textBox33 = new Telerik.Reporting.TextBox();
            this.textBox34 = new Telerik.Reporting.TextBox();
            this.textBox35 = new Telerik.Reporting.TextBox();
            this.textBox39 = new Telerik.Reporting.TextBox();
            this.textBox43 = new Telerik.Reporting.TextBox();
            this.textBox47 = new Telerik.Reporting.TextBox();
            this.textBox48 = new Telerik.Reporting.TextBox();
            this.textBox49 = new Telerik.Reporting.TextBox();
            this.textBox50 = new Telerik.Reporting.TextBox();
            this.textBox54 = new Telerik.Reporting.TextBox();
            this.textBox58 = new Telerik.Reporting.TextBox();
            this.textBox59 = new Telerik.Reporting.TextBox();
            this.textBox60 = new Telerik.Reporting.TextBox();
            this.textBox61 = new Telerik.Reporting.TextBox();
            this.textBox62 = new Telerik.Reporting.TextBox();
            this.textBox63 = new Telerik.Reporting.TextBox();
            this.textBox64 = new Telerik.Reporting.TextBox();
            this.textBox65 = new Telerik.Reporting.TextBox();
            this.textBox69 = new Telerik.Reporting.TextBox();
            this.textBox73 = new Telerik.Reporting.TextBox();
            this.textBox77 = new Telerik.Reporting.TextBox();
            this.textBox78 = new Telerik.Reporting.TextBox();
            this.textBox79 = new Telerik.Reporting.TextBox();
            this.textBox80 = new Telerik.Reporting.TextBox();
            this.textBox88 = new Telerik.Reporting.TextBox();
            this.textBox92 = new Telerik.Reporting.TextBox();
            this.textBox96 = new Telerik.Reporting.TextBox();
            this.textBox97 = new Telerik.Reporting.TextBox();
            this.textBox98 = new Telerik.Reporting.TextBox();
            this.textBox99 = new Telerik.Reporting.TextBox();
            this.ValueInTotal = new Telerik.Reporting.TextBox();
            this.SalesConversionDiff = new Telerik.Reporting.TextBox();
            this.HighestSalesConversion = new Telerik.Reporting.TextBox();
            this.SalesConversion = new Telerik.Reporting.TextBox();
            this.OutsideTraffic = new Telerik.Reporting.TextBox();
            this.TurnInRate = new Telerik.Reporting.TextBox();
            this.VisitorCount = new Telerik.Reporting.TextBox();
            this.OutsideTrafficValue = new Telerik.Reporting.TextBox();
            this.TurnInRateValue = new Telerik.Reporting.TextBox();
            this.ValueIn = new Telerik.Reporting.TextBox();
            this.ThisWeek = new Telerik.Reporting.TextBox();
            this.textBox81 = new Telerik.Reporting.TextBox();
            this.LastWeek = new Telerik.Reporting.TextBox();
            this.textBox83 = new Telerik.Reporting.TextBox();
            this.Changes = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.BestPerformDay = new Telerik.Reporting.TextBox();
            this.graph2 = new Telerik.Reporting.Graph();
            this.graph11 = new Telerik.Reporting.Graph();
            this.graph12 = new Telerik.Reporting.Graph();
            this.graph13 = new Telerik.Reporting.Graph();
            this.graph14 = new Telerik.Reporting.Graph();
            this.SCDailyTrend = new Telerik.Reporting.TextBox();
            this.dailyTrendSalesConversion = new Telerik.Reporting.Graph();
            this.pictureBox2 = new Telerik.Reporting.PictureBox();
            this.pictureBox3 = new Telerik.Reporting.PictureBox();
            this.pictureBox4 = new Telerik.Reporting.PictureBox();
            this.pictureBox6 = new Telerik.Reporting.PictureBox();
            this.SCTotal = new Telerik.Reporting.TextBox();
            this.TotalNoOfVisitor = new Telerik.Reporting.TextBox();
            this.TotalTransactionCount = new Telerik.Reporting.TextBox();
            this.TotalSalesConversionValue = new Telerik.Reporting.TextBox();
            this.OTTotal = new Telerik.Reporting.TextBox();
            this.TotalOutsideTraffic = new Telerik.Reporting.TextBox();
            this.TotalNoOfVisitor2 = new Telerik.Reporting.TextBox();
            this.TotalTurnInRate = new Telerik.Reporting.TextBox();
            this.SCWeekends = new Telerik.Reporting.TextBox();
            this.SCWeekdays = new Telerik.Reporting.TextBox();
            this.OTWeekdays = new Telerik.Reporting.TextBox();
            this.OTWeekends = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.textBox12 = new Telerik.Reporting.TextBox();
            this.textBox18 = new Telerik.Reporting.TextBox();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.textBox36 = new Telerik.Reporting.TextBox();
            this.textBox37 = new Telerik.Reporting.TextBox();
            this.textBox40 = new Telerik.Reporting.TextBox();
            this.textBox41 = new Telerik.Reporting.TextBox();
            this.textBox42 = new Telerik.Reporting.TextBox();
            this.weekendsDataNotAvailable_txt = new Telerik.Reporting.TextBox();
            this.OTWeekendsDataNotAvailable_txt = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            this.panel1 = new Telerik.Reporting.Panel();
            this.sectionOutsideTraffic_panel = new Telerik.Reporting.Panel();
            this.outsideTraffic2_panel = new Telerik.Reporting.Panel();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.OTMonthlyTrendTooltip = new Telerik.Reporting.PictureBox();
            this.reportTitle.Name = "reportTitle";
            this.dayDate.Name = "dayDate";
            this.WeeklyConversionTable.Name = "WeeklyConversionTable";
            this.ThisStore.Name = "ThisStore";
            this.leagueStatisticsSalesConversion.Name = "leagueStatisticsSalesConversion";
            this.companyRank.Name = "companyRank";
            this.textBox26.Name = "textBox26";
            this.LSWeeklyConversionSolesConversion.Name = "LSWeeklyConversionSolesConversion";
            this.CoRank.Name = "CoRank";
            this.WeeklyConversion.Name = "WeeklyConversion";
            this.CompanyTable.Name = "CompanyTable";
            this.Average.Name = "Average";
            this.AverageSalesConversion.Name = "AverageSalesConversion";
            this.Lowest.Name = "Lowest";
            this.LowestSalesConversion.Name = "LowestSalesConversion";
            this.Highest.Name = "Highest";
            this.HighestSalesConversionLeague.Name = "HighestSalesConversionLeague";
            this.Range.Name = "Range";
            this.LSCompanySalesConversion.Name = "LSCompanySalesConversion";
            this.Company.Name = "Company";
            this.SalesConversionTable.Name = "SalesConversionTable";
            this.Week.Name = "Week";
            this.NoOfVisitor.Name = "NoOfVisitor";
            this.Transaction.Name = "Transaction";
            this.SalesConversionValue.Name = "SalesConversionValue";
            this.SCWeek.Name = "SCWeek";
            this.SCNoofVisitor.Name = "SCNoofVisitor";
            this.SCTransaction.Name = "SCTransaction";
            this.SCConversion.Name = "SCConversion";
            this.monthlyTrendSalesConversion.Name = "monthlyTrendSalesConversion";
            this.LeagueStatistics.Name = "LeagueStatistics";
            this.Note.Name = "Note";
            this.sectionLine.Name = "sectionLine";
            this.SalesConversionSection.Name = "SalesConversionSection";
            this.shape1.Name = "shape1";
            this.SCMonthlyTrend.Name = "SCMonthlyTrend";
            this.SCWeeklyTrend.Name = "SCWeeklyTrend";
            this.weeklyTrendSalesConversion.Name = "weeklyTrendSalesConversion";
            this.SCVisitorProfile.Name = "SCVisitorProfile";
            this.weekdayTrendSalesConversion.Name = "weekdayTrendSalesConversion";
            this.weekendTrendSalesConversion.Name = "weekendTrendSalesConversion";
            this.OTMonthlyTrend.Name = "OTMonthlyTrend";
            this.shape2.Name = "shape2";
            this.monthlyTrendOutsideTraffic.Name = "monthlyTrendOutsideTraffic";
            this.titleOutsideTrafficSection_txt.Name = "titleOutsideTrafficSection_txt";
            this.OutsideTrafficTable.Name = "OutsideTrafficTable";
            this.Week2.Name = "Week2";
            this.outsideTraffic2.Name = "outsideTraffic2";
            this.noOfVisitor2.Name = "noOfVisitor2";
            this.TurnInRate2.Name = "TurnInRate2";
            this.OTWeek.Name = "OTWeek";
            this.OTOutsideTraffic.Name = "OTOutsideTraffic";
            this.OTNoofVisitor.Name = "OTNoofVisitor";
            this.OTTurnInRate.Name = "OTTurnInRate";
            this.OTWeeklyTrend.Name = "OTWeeklyTrend";
            this.weeklyTrendOutsideTraffic.Name = "weeklyTrendOutsideTraffic";
            this.OTWeeklyTrendTooltip.Name = "OTWeeklyTrendTooltip";
            this.OTDailyTrend.Name = "OTDailyTrend";
            this.dailyTrendOutsideTraffic.Name = "dailyTrendOutsideTraffic";
            this.OTVisitorProfile.Name = "OTVisitorProfile";
            this.weekdayTrendOutsideTraffic.Name = "weekdayTrendOutsideTraffic";
            this.weekendTrendOutsideTraffic.Name = "weekendTrendOutsideTraffic";
            this.OTDailyTrendTooltip.Name = "OTDailyTrendTooltip";
            this.OTVisitorProfileTooltip.Name = "OTVisitorProfileTooltip";
            this.overviewTable.Name = "overviewTable";
            this.textBox82.Name = "textBox82";
            this.textBox84.Name = "textBox84";
            this.textBox3.Name = "textBox3";
            this.LastWeekSalesConversionValue.Name = "LastWeekSalesConversionValue";
            this.HighestSalesConversionDay.Name = "HighestSalesConversionDay";
            this.textBox6.Name = "textBox6";
            this.textBox10.Name = "textBox10";
            this.textBox11.Name = "textBox11";
            this.textBox13.Name = "textBox13";
            this.textBox15.Name = "textBox15";
            this.textBox17.Name = "textBox17";
            this.textBox21.Name = "textBox21";
            this.OutsideTrafficDiff.Name = "OutsideTrafficDiff";
            this.textBox24.Name = "textBox24";
            this.textBox25.Name = "textBox25";
            this.TurnInRateDiff.Name = "TurnInRateDiff";
            this.textBox28.Name = "textBox28";
            this.textBox29.Name = "textBox29";
            this.ValueInDiff.Name = "ValueInDiff";
            this.textBox32.Name = "textBox32";
            this.textBox33.Name = "textBox33";
            this.textBox34.Name = "textBox34";
            this.textBox35.Name = "textBox35";
            this.textBox39.Name = "textBox39";
            this.textBox43.Name = "textBox43";
            this.textBox47.Name = "textBox47";
            this.textBox48.Name = "textBox48";
            this.textBox49.Name = "textBox49";
            this.textBox50.Name = "textBox50";
            this.textBox54.Name = "textBox54";
            this.textBox58.Name = "textBox58";
            this.textBox59.Name = "textBox59";
            this.textBox60.Name = "textBox60";
            this.textBox61.Name = "textBox61";
            this.textBox62.Name = "textBox62";
            this.textBox63.Name = "textBox63";
            this.textBox64.Name = "textBox64";
            this.textBox65.Name = "textBox65";
            this.textBox69.Name = "textBox69";
            this.textBox73.Name = "textBox73";
            this.textBox77.Name = "textBox77";
            this.textBox78.Name = "textBox78";
            this.textBox79.Name = "textBox79";
            this.textBox80.Name = "textBox80";
            this.textBox88.Name = "textBox88";
            this.textBox92.Name = "textBox92";
            this.textBox96.Name = "textBox96";
            this.textBox97.Name = "textBox97";
            this.textBox98.Name = "textBox98";
            this.textBox99.Name = "textBox99";
            this.ValueInTotal.Name = "ValueInTotal";
            this.SalesConversionDiff.Name = "SalesConversionDiff";
            this.HighestSalesConversion.Name = "HighestSalesConversion";
            this.SalesConversion.Name = "SalesConversion";
            this.OutsideTraffic.Name = "OutsideTraffic";
            this.TurnInRate.Name = "TurnInRate";
            this.VisitorCount.Name = "VisitorCount";
            this.OutsideTrafficValue.Name = "OutsideTrafficValue";
            this.TurnInRateValue.Name = "TurnInRateValue";
            this.ValueIn.Name = "ValueIn";
            this.ThisWeek.Name = "ThisWeek";
            this.textBox81.Name = "textBox81";
            this.LastWeek.Name = "LastWeek";
            this.textBox83.Name = "textBox83";
            this.Changes.Name = "Changes";
            this.textBox8.Name = "textBox8";
            this.BestPerformDay.Name = "BestPerformDay";
            this.graph2.Name = "graph2";
            this.graph11.Name = "graph11";
            this.graph12.Name = "graph12";
            this.graph13.Name = "graph13";
            this.graph14.Name = "graph14";
            this.SCDailyTrend.Name = "SCDailyTrend";
            this.dailyTrendSalesConversion.Name = "dailyTrendSalesConversion";
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox6.Name = "pictureBox6";
            this.SCTotal.Name = "SCTotal";
            this.TotalNoOfVisitor.Name = "TotalNoOfVisitor";
            this.TotalTransactionCount.Name = "TotalTransactionCount";
            this.TotalSalesConversionValue.Name = "TotalSalesConversionValue";
            this.OTTotal.Name = "OTTotal";
            this.TotalOutsideTraffic.Name = "TotalOutsideTraffic";
            this.TotalNoOfVisitor2.Name = "TotalNoOfVisitor2";
            this.TotalTurnInRate.Name = "TotalTurnInRate";
            this.SCWeekends.Name = "SCWeekends";
            this.SCWeekdays.Name = "SCWeekdays";
            this.OTWeekdays.Name = "OTWeekdays";
            this.OTWeekends.Name = "OTWeekends";
            this.errorBox.Name = "errorBox";
            this.textBox1.Name = "textBox1";
            this.textBox5.Name = "textBox5";
            this.textBox12.Name = "textBox12";
            this.textBox18.Name = "textBox18";
            this.textBox20.Name = "textBox20";
            this.textBox22.Name = "textBox22";
            this.textBox36.Name = "textBox36";
            this.textBox37.Name = "textBox37";
            this.textBox40.Name = "textBox40";
            this.textBox41.Name = "textBox41";
            this.textBox42.Name = "textBox42";
            this.weekendsDataNotAvailable_txt.Name = "weekendsDataNotAvailable_txt";
            this.OTWeekendsDataNotAvailable_txt.Name = "OTWeekendsDataNotAvailable_txt";
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.panel1.Name = "panel1";
            this.sectionOutsideTraffic_panel.Name = "sectionOutsideTraffic_panel";
            this.outsideTraffic2_panel.Name = "outsideTraffic2_panel";
            this.errorMessage.Name = "errorMessage";
            this.OTMonthlyTrendTooltip.Name = "OTMonthlyTrendTooltip";
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.dayDate,
            this.WeeklyConversionTable,
            this.ThisStore,
            this.leagueStatisticsSalesConversion,
            this.companyRank,
            this.textBox26,
            this.LSWeeklyConversionSolesConversion,
            this.CoRank,
            this.WeeklyConversion,
            this.CompanyTable,
            this.Average,
            this.AverageSalesConversion,
            this.Lowest,
            this.LowestSalesConversion,
            this.Highest,
            this.HighestSalesConversionLeague,
            this.Range,
            this.LSCompanySalesConversion,
            this.Company,
            this.SalesConversionTable,
            this.Week,
            this.NoOfVisitor,
            this.Transaction,
            this.SalesConversionValue,
            this.SCWeek,
            this.SCNoofVisitor,
            this.SCTransaction,
            this.SCConversion,
            this.monthlyTrendSalesConversion,
            this.LeagueStatistics,
            this.Note,
            this.sectionLine,
            this.SalesConversionSection,
            this.shape1,
            this.SCMonthlyTrend,
            this.SCWeeklyTrend,
            this.weeklyTrendSalesConversion,
            this.SCVisitorProfile,
            this.weekdayTrendSalesConversion,
            this.weekendTrendSalesConversion,
            this.OTMonthlyTrend,
            this.shape2,
            this.monthlyTrendOutsideTraffic,
            this.titleOutsideTrafficSection_txt,
            this.OutsideTrafficTable,
            this.Week2,
            this.outsideTraffic2,
            this.noOfVisitor2,
            this.TurnInRate2,
            this.OTWeek,
            this.OTOutsideTraffic,
            this.OTNoofVisitor,
            this.OTTurnInRate,
            this.OTWeeklyTrend,
            this.weeklyTrendOutsideTraffic,
            this.OTWeeklyTrendTooltip,
            this.OTDailyTrend,
            this.dailyTrendOutsideTraffic,
            this.OTVisitorProfile,
            this.weekdayTrendOutsideTraffic,
            this.weekendTrendOutsideTraffic,
            this.OTDailyTrendTooltip,
            this.OTVisitorProfileTooltip,
            this.overviewTable,
            this.textBox82,
            this.textBox84,
            this.textBox3,
            this.LastWeekSalesConversionValue,
            this.HighestSalesConversionDay,
            this.textBox6,
            this.textBox10,
            this.textBox11,
            this.textBox13,
            this.textBox15,
            this.textBox17,
            this.textBox21,
            this.OutsideTrafficDiff,
            this.textBox24,
            this.textBox25,
            this.TurnInRateDiff,
            this.textBox28,
            this.textBox29,
            this.ValueInDiff,
            this.textBox32,
            this.textBox33,
            this.textBox34,
            this.textBox35,
            this.textBox39,
            this.textBox43,
            this.textBox47,
            this.textBox48,
            this.textBox49,
            this.textBox50,
            this.textBox54,
            this.textBox58,
            this.textBox59,
            this.textBox60,
            this.textBox61,
            this.textBox62,
            this.textBox63,
            this.textBox64,
            this.textBox65,
            this.textBox69,
            this.textBox73,
            this.textBox77,
            this.textBox78,
            this.textBox79,
            this.textBox80,
            this.textBox88,
            this.textBox92,
            this.textBox96,
            this.textBox97,
            this.textBox98,
            this.textBox99,
            this.ValueInTotal,
            this.SalesConversionDiff,
            this.HighestSalesConversion,
            this.SalesConversion,
            this.OutsideTraffic,
            this.TurnInRate,
            this.VisitorCount,
            this.OutsideTrafficValue,
            this.TurnInRateValue,
            this.ValueIn,
            this.ThisWeek,
            this.textBox81,
            this.LastWeek,
            this.textBox83,
            this.Changes,
            this.textBox8,
            this.BestPerformDay,
            this.graph2,
            this.graph11,
            this.graph12,
            this.graph13,
            this.graph14,
            this.SCDailyTrend,
            this.dailyTrendSalesConversion,
            this.pictureBox2,
            this.pictureBox3,
            this.pictureBox4,
            this.pictureBox6,
            this.SCTotal,
            this.TotalNoOfVisitor,
            this.TotalTransactionCount,
            this.TotalSalesConversionValue,
            this.OTTotal,
            this.TotalOutsideTraffic,
            this.TotalNoOfVisitor2,
            this.TotalTurnInRate,
            this.SCWeekends,
            this.SCWeekdays,
            this.OTWeekdays,
            this.OTWeekends,
            this.errorBox,
            this.textBox1,
            this.textBox5,
            this.textBox12,
            this.textBox18,
            this.textBox20,
            this.textBox22,
            this.textBox36,
            this.textBox37,
            this.textBox40,
            this.textBox41,
            this.textBox42,
            this.weekendsDataNotAvailable_txt,
            this.OTWeekendsDataNotAvailable_txt,
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber,
            this.htmlTextBoxReportCode,
            this.panel1,
            this.sectionOutsideTraffic_panel,
            this.outsideTraffic2_panel,
            this.errorMessage,
            this.OTMonthlyTrendTooltip,
            });
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1,
            });
            this.Name = "SiteSalesConversionWeekly";
            this.ReportParameters.Add(new Telerik.Reporting.ReportParameter { Name = "Date", Type = Telerik.Reporting.ReportParameterType.DateTime });
            this.ReportParameters.Add(new Telerik.Reporting.ReportParameter { Name = "endDate", Type = Telerik.Reporting.ReportParameterType.DateTime });
            this.NeedDataSource += new System.EventHandler(this.SiteSalesConversionWeekly_NeedDataSource);
        }
    }
}
