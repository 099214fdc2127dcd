namespace TormeTo
{
    partial class ExperienceCentreReport
    {
        /// <summary>
        /// Written for this build in its plainest form (the designer file of this report is not in the
        /// project): creates the items the other pieces of the class use, puts the sections on the
        /// report and the other items in the detail section, and hooks NeedDataSource.
        /// </summary>
        private void InitializeComponent()
        {
            this.detail = new Telerik.Reporting.DetailSection();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.dashboard_panel = new Telerik.Reporting.Panel();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            this.dashboard_title = new Telerik.Reporting.TextBox();
            this.dashboard_VC_table = new Telerik.Reporting.Table();
            this.textBox13 = new Telerik.Reporting.TextBox();
            this.dashboard_VC_table_chgvalue = new Telerik.Reporting.TextBox();
            this.dashboard_VC_table_value = new Telerik.Reporting.TextBox();
            this.textBox7 = new Telerik.Reporting.TextBox();
            this.dashboard_VC_table_title = new Telerik.Reporting.TextBox();
            this.dashboard_VC_table_graph = new Telerik.Reporting.Graph();
            this.dashboard_VC_table_chgpicbox = new Telerik.Reporting.PictureBox();
            this.dashboard_TIR_table = new Telerik.Reporting.Table();
            this.textBox3 = new Telerik.Reporting.TextBox();
            this.dashboard_TIR_table_chgvalue = new Telerik.Reporting.TextBox();
            this.dashboard_TIR_table_value = new Telerik.Reporting.TextBox();
            this.textBox6 = new Telerik.Reporting.TextBox();
            this.dashboard_TIR_table_graph = new Telerik.Reporting.Graph();
            this.dashboard_TIR_table_chgpicbox = new Telerik.Reporting.PictureBox();
            this.dashboard_TIR_table_title = new Telerik.Reporting.TextBox();
            this.dashboard_RC_table = new Telerik.Reporting.Table();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.dashboard_RC_table_chgvalue = new Telerik.Reporting.TextBox();
            this.dashboard_ReturningCustomer_table_value1 = new Telerik.Reporting.TextBox();
            this.dashboard_RC_table_value2 = new Telerik.Reporting.TextBox();
            this.dashboard_RC_table_graph = new Telerik.Reporting.Graph();
            this.dashboard_RC_table_chgpicbox = new Telerik.Reporting.PictureBox();
            this.dashboard_RC_table_title = new Telerik.Reporting.TextBox();
            this.dashboard_NC_table = new Telerik.Reporting.Table();
            this.textBox16 = new Telerik.Reporting.TextBox();
            this.dashboard_NC_table_chgvalue = new Telerik.Reporting.TextBox();
            this.dashboard_NC_table_value1 = new Telerik.Reporting.TextBox();
            this.dashboard_NC_table_value2 = new Telerik.Reporting.TextBox();
            this.dashboard_NC_table_graph = new Telerik.Reporting.Graph();
            this.dashboard_NC_table_chgpicbox = new Telerik.Reporting.PictureBox();
            this.dashboard_NC_table_title = new Telerik.Reporting.TextBox();
            this.dashboard_VD_table = new Telerik.Reporting.Table();
            this.textBox21 = new Telerik.Reporting.TextBox();
            this.dashboard_VD_table_chgvalue = new Telerik.Reporting.TextBox();
            this.dashboard_VD_table_value = new Telerik.Reporting.TextBox();
            this.textBox24 = new Telerik.Reporting.TextBox();
            this.dashboard_VD_table_graph = new Telerik.Reporting.Graph();
            this.dashboard_VD_table_chgpicbox = new Telerik.Reporting.PictureBox();
            this.dashboard_VD_table_title = new Telerik.Reporting.TextBox();
            this.areaCategory_panel = new Telerik.Reporting.Panel();
            this.areaCategory_table = new Telerik.Reporting.Table();
            this.areaCategory_table_content1 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_content2 = new Telerik.Reporting.TextBox();
            this.textBox32 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_content4 = new Telerik.Reporting.TextBox();
            this.textBox38 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_content5 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_content7 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_content8 = new Telerik.Reporting.TextBox();
            this.textBox48 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_content10 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_content11 = new Telerik.Reporting.TextBox();
            this.textBox37 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_content13 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_content3 = new Telerik.Reporting.PictureBox();
            this.areaCategory_table_content6 = new Telerik.Reporting.PictureBox();
            this.areaCategory_table_content9 = new Telerik.Reporting.PictureBox();
            this.areaCategory_table_content12 = new Telerik.Reporting.PictureBox();
            this.areaCategory_table_header1 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_header2 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_header3 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_header4 = new Telerik.Reporting.TextBox();
            this.areaCategory_table_header5 = new Telerik.Reporting.TextBox();
            this.areaSummary_panel = new Telerik.Reporting.Panel();
            this.areaSummary_table1 = new Telerik.Reporting.Table();
            this.areaSummary_table1_content1 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_content2 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_emptyTxt1 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_emptyTxt2 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_content5 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_content7 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_content8 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_emptyTxt3 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_content10 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_content11 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_content12 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_content3 = new Telerik.Reporting.PictureBox();
            this.areaSummary_table1_content6 = new Telerik.Reporting.PictureBox();
            this.areaSummary_table1_content9 = new Telerik.Reporting.PictureBox();
            this.areaSummary_table1_content13 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_header1 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_header2 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_header3 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_header4 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_subheader1 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_subheader2 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_subheader3 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_header5 = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_panel = new Telerik.Reporting.Panel();
            this.areaSummary_table1_content4 = new Telerik.Reporting.TextBox();
            this.panel1 = new Telerik.Reporting.Panel();
            this.textBox1 = new Telerik.Reporting.TextBox();
            this.panel2 = new Telerik.Reporting.Panel();
            this.areaCategory_title = new Telerik.Reporting.TextBox();
            this.textBox4 = new Telerik.Reporting.TextBox();
            this.panel3 = new Telerik.Reporting.Panel();
            this.areaSummary_title = new Telerik.Reporting.TextBox();
            this.textBox5 = new Telerik.Reporting.TextBox();
            this.panel4 = new Telerik.Reporting.Panel();
            this.areaCategoryAnalysis_title = new Telerik.Reporting.TextBox();
            this.textBox8 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_locationHeader = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_emptyHeader = new Telerik.Reporting.TextBox();
            this.panel6 = new Telerik.Reporting.Panel();
            this.panel7 = new Telerik.Reporting.Panel();
            this.panel8 = new Telerik.Reporting.Panel();
            this.panel9 = new Telerik.Reporting.Panel();
            this.panel10 = new Telerik.Reporting.Panel();
            this.panel12 = new Telerik.Reporting.Panel();
            this.panel14 = new Telerik.Reporting.Panel();
            this.panel11 = new Telerik.Reporting.Panel();
            this.panel15 = new Telerik.Reporting.Panel();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.valueErrorBox = new Telerik.Reporting.TextBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.report_date = new Telerik.Reporting.TextBox();
            this.report_title = new Telerik.Reporting.TextBox();
            this.panel17 = new Telerik.Reporting.Panel();
            this.areaCategoryAnalysis_VD_subtitle = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_VD_error = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_VD_graph = new Telerik.Reporting.Graph();
            this.panel16 = new Telerik.Reporting.Panel();
            this.areaCategoryAnalysis_VC_subtitle = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_VC_error = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_VC_graph = new Telerik.Reporting.Graph();
            this.panel18 = new Telerik.Reporting.Panel();
            this.areaCategoryAnalysis_NC_subtitle = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_NC_error = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_NC_graph = new Telerik.Reporting.Graph();
            this.panel19 = new Telerik.Reporting.Panel();
            this.areaCategoryAnalysis_RC_subtitle = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_RC_error = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_RC_graph = new Telerik.Reporting.Graph();
            this.panel20 = new Telerik.Reporting.Panel();
            this.areaCategoryAnalysis_VR_subtitle = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_VR_error = new Telerik.Reporting.TextBox();
            this.areaCategoryAnalysis_VR_graph = new Telerik.Reporting.Graph();
            this.panel5 = new Telerik.Reporting.Panel();
            this.siteTrendAnalysis_panel = new Telerik.Reporting.Panel();
            this.siteTrendAnalysis_VC_graph = new Telerik.Reporting.Graph();
            this.siteTrendAnalysis_VD_graph = new Telerik.Reporting.Graph();
            this.siteTrendAnalysis_VC_subtitle = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_VD_subtitle = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table = new Telerik.Reporting.Table();
            this.siteTrendAnalysis_table_content2 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_content5 = new Telerik.Reporting.TextBox();
            this.textBox72 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_content7 = new Telerik.Reporting.TextBox();
            this.textBox74 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_content8 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_content10 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_content6 = new Telerik.Reporting.PictureBox();
            this.siteTrendAnalysis_table_content9 = new Telerik.Reporting.PictureBox();
            this.siteTrendAnalysis_table_content4 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_content3 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_content1 = new Telerik.Reporting.PictureBox();
            this.siteTrendAnalysis_table_header1 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_header2 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_header3 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_header4 = new Telerik.Reporting.TextBox();
            this.siteTrendAnalysis_table_header5 = new Telerik.Reporting.TextBox();
            this.panel13 = new Telerik.Reporting.Panel();
            this.siteTrendAnalysis_title = new Telerik.Reporting.TextBox();
            this.textBox10 = new Telerik.Reporting.TextBox();
            this.panel21 = new Telerik.Reporting.Panel();
            this.cartesianCoordinateSystem1 = new Telerik.Reporting.CartesianCoordinateSystem();
            this.categoryGroup_X_Axis_1 = new Telerik.Reporting.GraphAxis();
            this.numericalScale_Y_Axis_1 = new Telerik.Reporting.GraphAxis();
            this.cartesianCoordinateSystem2 = new Telerik.Reporting.CartesianCoordinateSystem();
            this.categoryGroup_X_Axis_2 = new Telerik.Reporting.GraphAxis();
            this.numericalScale_Y_Axis_2 = new Telerik.Reporting.GraphAxis();
            this.lineSeries1 = new Telerik.Reporting.LineSeries();
            this.lineSeries2 = new Telerik.Reporting.LineSeries();
            this.lineSeries3 = new Telerik.Reporting.LineSeries();
            this.cartesianCoordinateSystem3 = new Telerik.Reporting.CartesianCoordinateSystem();
            this.categoryGroup_X_Axis_4 = new Telerik.Reporting.GraphAxis();
            this.numericalScale_Y_Axis_4 = new Telerik.Reporting.GraphAxis();
            this.barSeries1 = new Telerik.Reporting.BarSeries();
            this.barSeries2 = new Telerik.Reporting.BarSeries();
            this.barSeries3 = new Telerik.Reporting.BarSeries();
            this.lineSeries4 = new Telerik.Reporting.LineSeries();
            this.dashboard_SC_table = new Telerik.Reporting.Table();
            this.textBox2 = new Telerik.Reporting.TextBox();
            this.dashboard_SC_table_chgvalue = new Telerik.Reporting.TextBox();
            this.dashboard_SC_table_value = new Telerik.Reporting.TextBox();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.dashboard_SC_table_graph = new Telerik.Reporting.Graph();
            this.dashboard_SC_table_chgpicbox = new Telerik.Reporting.PictureBox();
            this.dashboard_SC_table_title = new Telerik.Reporting.TextBox();
            this.dashboard_SV_table = new Telerik.Reporting.Table();
            this.textBox17 = new Telerik.Reporting.TextBox();
            this.dashboard_SV_table_chgvalue = new Telerik.Reporting.TextBox();
            this.dashboard_SV_table_value = new Telerik.Reporting.TextBox();
            this.textBox20 = new Telerik.Reporting.TextBox();
            this.dashboard_SV_table_graph = new Telerik.Reporting.Graph();
            this.dashboard_SV_table_chgpicbox = new Telerik.Reporting.PictureBox();
            this.dashboard_SV_table_title = new Telerik.Reporting.TextBox();
            this.dashboard_NoT_table = new Telerik.Reporting.Table();
            this.textBox23 = new Telerik.Reporting.TextBox();
            this.dashboard_NoT_table_chgvalue = new Telerik.Reporting.TextBox();
            this.dashboard_NoT_table_value = new Telerik.Reporting.TextBox();
            this.textBox27 = new Telerik.Reporting.TextBox();
            this.dashboard_NoT_table_graph = new Telerik.Reporting.Graph();
            this.dashboard_NoT_table_chgpicbox = new Telerik.Reporting.PictureBox();
            this.dashboard_NoT_table_title = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_content14 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_content15 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_header6 = new Telerik.Reporting.TextBox();
            this.areaSummary_table1_header7 = new Telerik.Reporting.TextBox();
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.dashboard_panel.Name = "dashboard_panel";
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.dashboard_title.Name = "dashboard_title";
            this.dashboard_VC_table.Name = "dashboard_VC_table";
            this.textBox13.Name = "textBox13";
            this.dashboard_VC_table_chgvalue.Name = "dashboard_VC_table_chgvalue";
            this.dashboard_VC_table_value.Name = "dashboard_VC_table_value";
            this.textBox7.Name = "textBox7";
            this.dashboard_VC_table_title.Name = "dashboard_VC_table_title";
            this.dashboard_VC_table_graph.Name = "dashboard_VC_table_graph";
            this.dashboard_VC_table_chgpicbox.Name = "dashboard_VC_table_chgpicbox";
            this.dashboard_TIR_table.Name = "dashboard_TIR_table";
            this.textBox3.Name = "textBox3";
            this.dashboard_TIR_table_chgvalue.Name = "dashboard_TIR_table_chgvalue";
            this.dashboard_TIR_table_value.Name = "dashboard_TIR_table_value";
            this.textBox6.Name = "textBox6";
            this.dashboard_TIR_table_graph.Name = "dashboard_TIR_table_graph";
            this.dashboard_TIR_table_chgpicbox.Name = "dashboard_TIR_table_chgpicbox";
            this.dashboard_TIR_table_title.Name = "dashboard_TIR_table_title";
            this.dashboard_RC_table.Name = "dashboard_RC_table";
            this.textBox9.Name = "textBox9";
            this.dashboard_RC_table_chgvalue.Name = "dashboard_RC_table_chgvalue";
            this.dashboard_ReturningCustomer_table_value1.Name = "dashboard_ReturningCustomer_table_value1";
            this.dashboard_RC_table_value2.Name = "dashboard_RC_table_value2";
            this.dashboard_RC_table_graph.Name = "dashboard_RC_table_graph";
            this.dashboard_RC_table_chgpicbox.Name = "dashboard_RC_table_chgpicbox";
            this.dashboard_RC_table_title.Name = "dashboard_RC_table_title";
            this.dashboard_NC_table.Name = "dashboard_NC_table";
            this.textBox16.Name = "textBox16";
            this.dashboard_NC_table_chgvalue.Name = "dashboard_NC_table_chgvalue";
            this.dashboard_NC_table_value1.Name = "dashboard_NC_table_value1";
            this.dashboard_NC_table_value2.Name = "dashboard_NC_table_value2";
            this.dashboard_NC_table_graph.Name = "dashboard_NC_table_graph";
            this.dashboard_NC_table_chgpicbox.Name = "dashboard_NC_table_chgpicbox";
            this.dashboard_NC_table_title.Name = "dashboard_NC_table_title";
            this.dashboard_VD_table.Name = "dashboard_VD_table";
            this.textBox21.Name = "textBox21";
            this.dashboard_VD_table_chgvalue.Name = "dashboard_VD_table_chgvalue";
            this.dashboard_VD_table_value.Name = "dashboard_VD_table_value";
            this.textBox24.Name = "textBox24";
            this.dashboard_VD_table_graph.Name = "dashboard_VD_table_graph";
            this.dashboard_VD_table_chgpicbox.Name = "dashboard_VD_table_chgpicbox";
            this.dashboard_VD_table_title.Name = "dashboard_VD_table_title";
            this.areaCategory_panel.Name = "areaCategory_panel";
            this.areaCategory_table.Name = "areaCategory_table";
            this.areaCategory_table_content1.Name = "areaCategory_table_content1";
            this.areaCategory_table_content2.Name = "areaCategory_table_content2";
            this.textBox32.Name = "textBox32";
            this.areaCategory_table_content4.Name = "areaCategory_table_content4";
            this.textBox38.Name = "textBox38";
            this.areaCategory_table_content5.Name = "areaCategory_table_content5";
            this.areaCategory_table_content7.Name = "areaCategory_table_content7";
            this.areaCategory_table_content8.Name = "areaCategory_table_content8";
            this.textBox48.Name = "textBox48";
            this.areaCategory_table_content10.Name = "areaCategory_table_content10";
            this.areaCategory_table_content11.Name = "areaCategory_table_content11";
            this.textBox37.Name = "textBox37";
            this.areaCategory_table_content13.Name = "areaCategory_table_content13";
            this.areaCategory_table_content3.Name = "areaCategory_table_content3";
            this.areaCategory_table_content6.Name = "areaCategory_table_content6";
            this.areaCategory_table_content9.Name = "areaCategory_table_content9";
            this.areaCategory_table_content12.Name = "areaCategory_table_content12";
            this.areaCategory_table_header1.Name = "areaCategory_table_header1";
            this.areaCategory_table_header2.Name = "areaCategory_table_header2";
            this.areaCategory_table_header3.Name = "areaCategory_table_header3";
            this.areaCategory_table_header4.Name = "areaCategory_table_header4";
            this.areaCategory_table_header5.Name = "areaCategory_table_header5";
            this.areaSummary_panel.Name = "areaSummary_panel";
            this.areaSummary_table1.Name = "areaSummary_table1";
            this.areaSummary_table1_content1.Name = "areaSummary_table1_content1";
            this.areaSummary_table1_content2.Name = "areaSummary_table1_content2";
            this.areaSummary_table1_emptyTxt1.Name = "areaSummary_table1_emptyTxt1";
            this.areaSummary_table1_emptyTxt2.Name = "areaSummary_table1_emptyTxt2";
            this.areaSummary_table1_content5.Name = "areaSummary_table1_content5";
            this.areaSummary_table1_content7.Name = "areaSummary_table1_content7";
            this.areaSummary_table1_content8.Name = "areaSummary_table1_content8";
            this.areaSummary_table1_emptyTxt3.Name = "areaSummary_table1_emptyTxt3";
            this.areaSummary_table1_content10.Name = "areaSummary_table1_content10";
            this.areaSummary_table1_content11.Name = "areaSummary_table1_content11";
            this.areaSummary_table1_content12.Name = "areaSummary_table1_content12";
            this.areaSummary_table1_content3.Name = "areaSummary_table1_content3";
            this.areaSummary_table1_content6.Name = "areaSummary_table1_content6";
            this.areaSummary_table1_content9.Name = "areaSummary_table1_content9";
            this.areaSummary_table1_content13.Name = "areaSummary_table1_content13";
            this.areaSummary_table1_header1.Name = "areaSummary_table1_header1";
            this.areaSummary_table1_header2.Name = "areaSummary_table1_header2";
            this.areaSummary_table1_header3.Name = "areaSummary_table1_header3";
            this.areaSummary_table1_header4.Name = "areaSummary_table1_header4";
            this.areaSummary_table1_subheader1.Name = "areaSummary_table1_subheader1";
            this.areaSummary_table1_subheader2.Name = "areaSummary_table1_subheader2";
            this.areaSummary_table1_subheader3.Name = "areaSummary_table1_subheader3";
            this.areaSummary_table1_header5.Name = "areaSummary_table1_header5";
            this.areaCategoryAnalysis_panel.Name = "areaCategoryAnalysis_panel";
            this.areaSummary_table1_content4.Name = "areaSummary_table1_content4";
            this.panel1.Name = "panel1";
            this.textBox1.Name = "textBox1";
            this.panel2.Name = "panel2";
            this.areaCategory_title.Name = "areaCategory_title";
            this.textBox4.Name = "textBox4";
            this.panel3.Name = "panel3";
            this.areaSummary_title.Name = "areaSummary_title";
            this.textBox5.Name = "textBox5";
            this.panel4.Name = "panel4";
            this.areaCategoryAnalysis_title.Name = "areaCategoryAnalysis_title";
            this.textBox8.Name = "textBox8";
            this.areaSummary_table1_locationHeader.Name = "areaSummary_table1_locationHeader";
            this.areaSummary_table1_emptyHeader.Name = "areaSummary_table1_emptyHeader";
            this.panel6.Name = "panel6";
            this.panel7.Name = "panel7";
            this.panel8.Name = "panel8";
            this.panel9.Name = "panel9";
            this.panel10.Name = "panel10";
            this.panel12.Name = "panel12";
            this.panel14.Name = "panel14";
            this.panel11.Name = "panel11";
            this.panel15.Name = "panel15";
            this.errorMessage.Name = "errorMessage";
            this.valueErrorBox.Name = "valueErrorBox";
            this.errorBox.Name = "errorBox";
            this.report_date.Name = "report_date";
            this.report_title.Name = "report_title";
            this.panel17.Name = "panel17";
            this.areaCategoryAnalysis_VD_subtitle.Name = "areaCategoryAnalysis_VD_subtitle";
            this.areaCategoryAnalysis_VD_error.Name = "areaCategoryAnalysis_VD_error";
            this.areaCategoryAnalysis_VD_graph.Name = "areaCategoryAnalysis_VD_graph";
            this.panel16.Name = "panel16";
            this.areaCategoryAnalysis_VC_subtitle.Name = "areaCategoryAnalysis_VC_subtitle";
            this.areaCategoryAnalysis_VC_error.Name = "areaCategoryAnalysis_VC_error";
            this.areaCategoryAnalysis_VC_graph.Name = "areaCategoryAnalysis_VC_graph";
            this.panel18.Name = "panel18";
            this.areaCategoryAnalysis_NC_subtitle.Name = "areaCategoryAnalysis_NC_subtitle";
            this.areaCategoryAnalysis_NC_error.Name = "areaCategoryAnalysis_NC_error";
            this.areaCategoryAnalysis_NC_graph.Name = "areaCategoryAnalysis_NC_graph";
            this.panel19.Name = "panel19";
            this.areaCategoryAnalysis_RC_subtitle.Name = "areaCategoryAnalysis_RC_subtitle";
            this.areaCategoryAnalysis_RC_error.Name = "areaCategoryAnalysis_RC_error";
            this.areaCategoryAnalysis_RC_graph.Name = "areaCategoryAnalysis_RC_graph";
            this.panel20.Name = "panel20";
            this.areaCategoryAnalysis_VR_subtitle.Name = "areaCategoryAnalysis_VR_subtitle";
            this.areaCategoryAnalysis_VR_error.Name = "areaCategoryAnalysis_VR_error";
            this.areaCategoryAnalysis_VR_graph.Name = "areaCategoryAnalysis_VR_graph";
            this.panel5.Name = "panel5";
            this.siteTrendAnalysis_panel.Name = "siteTrendAnalysis_panel";
            this.siteTrendAnalysis_VC_graph.Name = "siteTrendAnalysis_VC_graph";
            this.siteTrendAnalysis_VD_graph.Name = "siteTrendAnalysis_VD_graph";
            this.siteTrendAnalysis_VC_subtitle.Name = "siteTrendAnalysis_VC_subtitle";
            this.siteTrendAnalysis_VD_subtitle.Name = "siteTrendAnalysis_VD_subtitle";
            this.siteTrendAnalysis_table.Name = "siteTrendAnalysis_table";
            this.siteTrendAnalysis_table_content2.Name = "siteTrendAnalysis_table_content2";
            this.siteTrendAnalysis_table_content5.Name = "siteTrendAnalysis_table_content5";
            this.textBox72.Name = "textBox72";
            this.siteTrendAnalysis_table_content7.Name = "siteTrendAnalysis_table_content7";
            this.textBox74.Name = "textBox74";
            this.siteTrendAnalysis_table_content8.Name = "siteTrendAnalysis_table_content8";
            this.siteTrendAnalysis_table_content10.Name = "siteTrendAnalysis_table_content10";
            this.siteTrendAnalysis_table_content6.Name = "siteTrendAnalysis_table_content6";
            this.siteTrendAnalysis_table_content9.Name = "siteTrendAnalysis_table_content9";
            this.siteTrendAnalysis_table_content4.Name = "siteTrendAnalysis_table_content4";
            this.siteTrendAnalysis_table_content3.Name = "siteTrendAnalysis_table_content3";
            this.siteTrendAnalysis_table_content1.Name = "siteTrendAnalysis_table_content1";
            this.siteTrendAnalysis_table_header1.Name = "siteTrendAnalysis_table_header1";
            this.siteTrendAnalysis_table_header2.Name = "siteTrendAnalysis_table_header2";
            this.siteTrendAnalysis_table_header3.Name = "siteTrendAnalysis_table_header3";
            this.siteTrendAnalysis_table_header4.Name = "siteTrendAnalysis_table_header4";
            this.siteTrendAnalysis_table_header5.Name = "siteTrendAnalysis_table_header5";
            this.panel13.Name = "panel13";
            this.siteTrendAnalysis_title.Name = "siteTrendAnalysis_title";
            this.textBox10.Name = "textBox10";
            this.panel21.Name = "panel21";
            this.dashboard_SC_table.Name = "dashboard_SC_table";
            this.textBox2.Name = "textBox2";
            this.dashboard_SC_table_chgvalue.Name = "dashboard_SC_table_chgvalue";
            this.dashboard_SC_table_value.Name = "dashboard_SC_table_value";
            this.textBox14.Name = "textBox14";
            this.dashboard_SC_table_graph.Name = "dashboard_SC_table_graph";
            this.dashboard_SC_table_chgpicbox.Name = "dashboard_SC_table_chgpicbox";
            this.dashboard_SC_table_title.Name = "dashboard_SC_table_title";
            this.dashboard_SV_table.Name = "dashboard_SV_table";
            this.textBox17.Name = "textBox17";
            this.dashboard_SV_table_chgvalue.Name = "dashboard_SV_table_chgvalue";
            this.dashboard_SV_table_value.Name = "dashboard_SV_table_value";
            this.textBox20.Name = "textBox20";
            this.dashboard_SV_table_graph.Name = "dashboard_SV_table_graph";
            this.dashboard_SV_table_chgpicbox.Name = "dashboard_SV_table_chgpicbox";
            this.dashboard_SV_table_title.Name = "dashboard_SV_table_title";
            this.dashboard_NoT_table.Name = "dashboard_NoT_table";
            this.textBox23.Name = "textBox23";
            this.dashboard_NoT_table_chgvalue.Name = "dashboard_NoT_table_chgvalue";
            this.dashboard_NoT_table_value.Name = "dashboard_NoT_table_value";
            this.textBox27.Name = "textBox27";
            this.dashboard_NoT_table_graph.Name = "dashboard_NoT_table_graph";
            this.dashboard_NoT_table_chgpicbox.Name = "dashboard_NoT_table_chgpicbox";
            this.dashboard_NoT_table_title.Name = "dashboard_NoT_table_title";
            this.areaSummary_table1_content14.Name = "areaSummary_table1_content14";
            this.areaSummary_table1_content15.Name = "areaSummary_table1_content15";
            this.areaSummary_table1_header6.Name = "areaSummary_table1_header6";
            this.areaSummary_table1_header7.Name = "areaSummary_table1_header7";
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber,
            this.dashboard_panel,
            this.htmlTextBoxReportCode,
            this.dashboard_title,
            this.dashboard_VC_table,
            this.textBox13,
            this.dashboard_VC_table_chgvalue,
            this.dashboard_VC_table_value,
            this.textBox7,
            this.dashboard_VC_table_title,
            this.dashboard_VC_table_graph,
            this.dashboard_VC_table_chgpicbox,
            this.dashboard_TIR_table,
            this.textBox3,
            this.dashboard_TIR_table_chgvalue,
            this.dashboard_TIR_table_value,
            this.textBox6,
            this.dashboard_TIR_table_graph,
            this.dashboard_TIR_table_chgpicbox,
            this.dashboard_TIR_table_title,
            this.dashboard_RC_table,
            this.textBox9,
            this.dashboard_RC_table_chgvalue,
            this.dashboard_ReturningCustomer_table_value1,
            this.dashboard_RC_table_value2,
            this.dashboard_RC_table_graph,
            this.dashboard_RC_table_chgpicbox,
            this.dashboard_RC_table_title,
            this.dashboard_NC_table,
            this.textBox16,
            this.dashboard_NC_table_chgvalue,
            this.dashboard_NC_table_value1,
            this.dashboard_NC_table_value2,
            this.dashboard_NC_table_graph,
            this.dashboard_NC_table_chgpicbox,
            this.dashboard_NC_table_title,
            this.dashboard_VD_table,
            this.textBox21,
            this.dashboard_VD_table_chgvalue,
            this.dashboard_VD_table_value,
            this.textBox24,
            this.dashboard_VD_table_graph,
            this.dashboard_VD_table_chgpicbox,
            this.dashboard_VD_table_title,
            this.areaCategory_panel,
            this.areaCategory_table,
            this.areaCategory_table_content1,
            this.areaCategory_table_content2,
            this.textBox32,
            this.areaCategory_table_content4,
            this.textBox38,
            this.areaCategory_table_content5,
            this.areaCategory_table_content7,
            this.areaCategory_table_content8,
            this.textBox48,
            this.areaCategory_table_content10,
            this.areaCategory_table_content11,
            this.textBox37,
            this.areaCategory_table_content13,
            this.areaCategory_table_content3,
            this.areaCategory_table_content6,
            this.areaCategory_table_content9,
            this.areaCategory_table_content12,
            this.areaCategory_table_header1,
            this.areaCategory_table_header2,
            this.areaCategory_table_header3,
            this.areaCategory_table_header4,
            this.areaCategory_table_header5,
            this.areaSummary_panel,
            this.areaSummary_table1,
            this.areaSummary_table1_content1,
            this.areaSummary_table1_content2,
            this.areaSummary_table1_emptyTxt1,
            this.areaSummary_table1_emptyTxt2,
            this.areaSummary_table1_content5,
            this.areaSummary_table1_content7,
            this.areaSummary_table1_content8,
            this.areaSummary_table1_emptyTxt3,
            this.areaSummary_table1_content10,
            this.areaSummary_table1_content11,
            this.areaSummary_table1_content12,
            this.areaSummary_table1_content3,
            this.areaSummary_table1_content6,
            this.areaSummary_table1_content9,
            this.areaSummary_table1_content13,
            this.areaSummary_table1_header1,
            this.areaSummary_table1_header2,
            this.areaSummary_table1_header3,
            this.areaSummary_table1_header4,
            this.areaSummary_table1_subheader1,
            this.areaSummary_table1_subheader2,
            this.areaSummary_table1_subheader3,
            this.areaSummary_table1_header5,
            this.areaCategoryAnalysis_panel,
            this.areaSummary_table1_content4,
            this.panel1,
            this.textBox1,
            this.panel2,
            this.areaCategory_title,
            this.textBox4,
            this.panel3,
            this.areaSummary_title,
            this.textBox5,
            this.panel4,
            this.areaCategoryAnalysis_title,
            this.textBox8,
            this.areaSummary_table1_locationHeader,
            this.areaSummary_table1_emptyHeader,
            this.panel6,
            this.panel7,
            this.panel8,
            this.panel9,
            this.panel10,
            this.panel12,
            this.panel14,
            this.panel11,
            this.panel15,
            this.errorMessage,
            this.valueErrorBox,
            this.errorBox,
            this.report_title,
            this.report_date,
            this.panel17,
            this.areaCategoryAnalysis_VD_subtitle,
            this.areaCategoryAnalysis_VD_error,
            this.areaCategoryAnalysis_VD_graph,
            this.panel16,
            this.areaCategoryAnalysis_VC_subtitle,
            this.areaCategoryAnalysis_VC_error,
            this.areaCategoryAnalysis_VC_graph,
            this.panel18,
            this.areaCategoryAnalysis_NC_subtitle,
            this.areaCategoryAnalysis_NC_error,
            this.areaCategoryAnalysis_NC_graph,
            this.panel19,
            this.areaCategoryAnalysis_RC_subtitle,
            this.areaCategoryAnalysis_RC_error,
            this.areaCategoryAnalysis_RC_graph,
            this.panel20,
            this.areaCategoryAnalysis_VR_subtitle,
            this.areaCategoryAnalysis_VR_error,
            this.areaCategoryAnalysis_VR_graph,
            this.panel5,
            this.siteTrendAnalysis_panel,
            this.siteTrendAnalysis_VC_graph,
            this.siteTrendAnalysis_VD_graph,
            this.siteTrendAnalysis_VC_subtitle,
            this.siteTrendAnalysis_VD_subtitle,
            this.siteTrendAnalysis_table,
            this.siteTrendAnalysis_table_content2,
            this.siteTrendAnalysis_table_content5,
            this.textBox72,
            this.siteTrendAnalysis_table_content7,
            this.textBox74,
            this.siteTrendAnalysis_table_content8,
            this.siteTrendAnalysis_table_content10,
            this.siteTrendAnalysis_table_content6,
            this.siteTrendAnalysis_table_content9,
            this.siteTrendAnalysis_table_content4,
            this.siteTrendAnalysis_table_content3,
            this.siteTrendAnalysis_table_content1,
            this.siteTrendAnalysis_table_header1,
            this.siteTrendAnalysis_table_header2,
            this.siteTrendAnalysis_table_header3,
            this.siteTrendAnalysis_table_header4,
            this.siteTrendAnalysis_table_header5,
            this.panel13,
            this.siteTrendAnalysis_title,
            this.textBox10,
            this.panel21,
            this.dashboard_SC_table,
            this.textBox2,
            this.dashboard_SC_table_chgvalue,
            this.dashboard_SC_table_value,
            this.textBox14,
            this.dashboard_SC_table_graph,
            this.dashboard_SC_table_chgpicbox,
            this.dashboard_SC_table_title,
            this.dashboard_SV_table,
            this.textBox17,
            this.dashboard_SV_table_chgvalue,
            this.dashboard_SV_table_value,
            this.textBox20,
            this.dashboard_SV_table_graph,
            this.dashboard_SV_table_chgpicbox,
            this.dashboard_SV_table_title,
            this.dashboard_NoT_table,
            this.textBox23,
            this.dashboard_NoT_table_chgvalue,
            this.dashboard_NoT_table_value,
            this.textBox27,
            this.dashboard_NoT_table_graph,
            this.dashboard_NoT_table_chgpicbox,
            this.dashboard_NoT_table_title,
            this.areaSummary_table1_content14,
            this.areaSummary_table1_content15,
            this.areaSummary_table1_header6,
            this.areaSummary_table1_header7,
            });
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1,
            });
            this.Name = "ExperienceCentreReport";
            this.NeedDataSource += new System.EventHandler(this.ExperienceCentreReport_NeedDataSource);
        }
    }
}
