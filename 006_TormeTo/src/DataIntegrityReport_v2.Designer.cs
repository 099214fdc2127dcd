namespace TormeTo
{
    partial class DataIntegrityReport_v2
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
            this.siteHourly7DaysTextbox = new Telerik.Reporting.TextBox();
            this.siteDetail14DaysTextbox = new Telerik.Reporting.TextBox();
            this.branchDetailTable = new Telerik.Reporting.Table();
            this.DayDateTextBox = new Telerik.Reporting.TextBox();
            this.NoOfVisitor = new Telerik.Reporting.TextBox();
            this.NoOfVisitorOut = new Telerik.Reporting.TextBox();
            this.discrepancies = new Telerik.Reporting.TextBox();
            this.Date = new Telerik.Reporting.TextBox();
            this.textBox12 = new Telerik.Reporting.TextBox();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.discrepancy = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.operatingHourBox = new Telerik.Reporting.TextBox();
            this.panel4 = new Telerik.Reporting.Panel();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            this.panel3 = new Telerik.Reporting.Panel();
            this.graphBranchDailySummary = new Telerik.Reporting.Graph();
            this.graphAxis1 = new Telerik.Reporting.GraphAxis();
            this.graphAxis2 = new Telerik.Reporting.GraphAxis();
            this.graphAxis3 = new Telerik.Reporting.GraphAxis();
            this.panel1 = new Telerik.Reporting.Panel();
            this.counterRebootTable = new Telerik.Reporting.Table();
            this.counterReboot = new Telerik.Reporting.TextBox();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.highTemperatreTable = new Telerik.Reporting.Table();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.networkFailureTable = new Telerik.Reporting.Table();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.tuningSettingUpdateTable = new Telerik.Reporting.Table();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.slowNetworkSpeedTable = new Telerik.Reporting.Table();
            this.textBox11 = new Telerik.Reporting.TextBox();
            this.lowStorageTable = new Telerik.Reporting.Table();
            this.textBox15 = new Telerik.Reporting.TextBox();
            this.graphBranchHourly = new Telerik.Reporting.Graph();
            this.salesConversion = new Telerik.Reporting.TextBox();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.panel7 = new Telerik.Reporting.Panel();
            this.textBox25 = new Telerik.Reporting.TextBox();
            this.panel2 = new Telerik.Reporting.Panel();
            this.dashboard_title = new Telerik.Reporting.TextBox();
            this.panel6 = new Telerik.Reporting.Panel();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.incidentLogTable = new Telerik.Reporting.Table();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.textBox18 = new Telerik.Reporting.TextBox();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.textBox22 = new Telerik.Reporting.TextBox();
            this.textBox23 = new Telerik.Reporting.TextBox();
            this.textBox24 = new Telerik.Reporting.TextBox();
            this.textBox26 = new Telerik.Reporting.TextBox();
            this.textBox19 = new Telerik.Reporting.TextBox();
            this.reportTitle.Name = "reportTitle";
            this.dayDate.Name = "dayDate";
            this.siteHourly7DaysTextbox.Name = "siteHourly7DaysTextbox";
            this.siteDetail14DaysTextbox.Name = "siteDetail14DaysTextbox";
            this.branchDetailTable.Name = "branchDetailTable";
            this.DayDateTextBox.Name = "DayDateTextBox";
            this.NoOfVisitor.Name = "NoOfVisitor";
            this.NoOfVisitorOut.Name = "NoOfVisitorOut";
            this.discrepancies.Name = "discrepancies";
            this.Date.Name = "Date";
            this.textBox12.Name = "textBox12";
            this.textBox13.Name = "textBox13";
            this.discrepancy.Name = "discrepancy";
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.operatingHourBox.Name = "operatingHourBox";
            this.panel4.Name = "panel4";
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.panel3.Name = "panel3";
            this.graphBranchDailySummary.Name = "graphBranchDailySummary";
            this.panel1.Name = "panel1";
            this.counterRebootTable.Name = "counterRebootTable";
            this.counterReboot.Name = "counterReboot";
            this.textBox2.Name = "textBox2";
            this.highTemperatreTable.Name = "highTemperatreTable";
            this.textBox5.Name = "textBox5";
            this.networkFailureTable.Name = "networkFailureTable";
            this.textBox7.Name = "textBox7";
            this.tuningSettingUpdateTable.Name = "tuningSettingUpdateTable";
            this.textBox9.Name = "textBox9";
            this.slowNetworkSpeedTable.Name = "slowNetworkSpeedTable";
            this.textBox11.Name = "textBox11";
            this.lowStorageTable.Name = "lowStorageTable";
            this.textBox15.Name = "textBox15";
            this.graphBranchHourly.Name = "graphBranchHourly";
            this.salesConversion.Name = "salesConversion";
            this.textBox1.Name = "textBox1";
            this.panel7.Name = "panel7";
            this.textBox25.Name = "textBox25";
            this.panel2.Name = "panel2";
            this.dashboard_title.Name = "dashboard_title";
            this.panel6.Name = "panel6";
            this.textBox20.Name = "textBox20";
            this.textBox4.Name = "textBox4";
            this.textBox3.Name = "textBox3";
            this.textBox6.Name = "textBox6";
            this.textBox8.Name = "textBox8";
            this.textBox10.Name = "textBox10";
            this.incidentLogTable.Name = "incidentLogTable";
            this.textBox14.Name = "textBox14";
            this.textBox16.Name = "textBox16";
            this.textBox17.Name = "textBox17";
            this.textBox18.Name = "textBox18";
            this.textBox21.Name = "textBox21";
            this.textBox22.Name = "textBox22";
            this.textBox23.Name = "textBox23";
            this.textBox24.Name = "textBox24";
            this.textBox26.Name = "textBox26";
            this.textBox19.Name = "textBox19";
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.dayDate,
            this.siteHourly7DaysTextbox,
            this.siteDetail14DaysTextbox,
            this.branchDetailTable,
            this.DayDateTextBox,
            this.NoOfVisitor,
            this.NoOfVisitorOut,
            this.discrepancies,
            this.Date,
            this.textBox12,
            this.textBox13,
            this.discrepancy,
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber,
            this.operatingHourBox,
            this.panel4,
            this.htmlTextBoxReportCode,
            this.panel3,
            this.graphBranchDailySummary,
            this.panel1,
            this.counterRebootTable,
            this.counterReboot,
            this.textBox2,
            this.highTemperatreTable,
            this.textBox5,
            this.networkFailureTable,
            this.textBox7,
            this.tuningSettingUpdateTable,
            this.textBox9,
            this.slowNetworkSpeedTable,
            this.textBox11,
            this.lowStorageTable,
            this.textBox15,
            this.graphBranchHourly,
            this.salesConversion,
            this.textBox1,
            this.panel7,
            this.textBox25,
            this.panel2,
            this.dashboard_title,
            this.panel6,
            this.textBox20,
            this.textBox4,
            this.textBox3,
            this.textBox6,
            this.textBox8,
            this.textBox10,
            this.incidentLogTable,
            this.textBox14,
            this.textBox16,
            this.textBox17,
            this.textBox18,
            this.textBox21,
            this.textBox22,
            this.textBox23,
            this.textBox24,
            this.textBox26,
            this.textBox19,
            });
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1,
            });
            this.Name = "DataIntegrityReport_v2";
            this.NeedDataSource += new System.EventHandler(this.DataIntegrityReport_v2_NeedDataSource);
        }
    }
}
