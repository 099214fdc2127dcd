/*
 * Declares a Telerik report laid out entirely through control fields: a page footer, a detail
 * section with a dashboard of small metric tables, area category and area summary tables,
 * per-category analysis graphs and a site trend section, plus text boxes for error messages. The
 * constructor does nothing but call InitializeComponent. None of the control fields has an
 * initializer, so each stays null until something assigns it, and code that reads a control is
 * only reliable after construction. The one shared state is the static sevenDayTrendData list,
 * which every instance of the report sees.
 */
using TormeTo.ViewModel;
using System.Collections.Generic;
namespace TormeTo
{
    public partial class ExperienceCentreReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Read once per report instance from the application's appSettings; if the key
        /// "TormeToURL" is absent, ConfigurationManager yields null rather than
        /// throwing, so any code building links from this value must handle null.
        /// </summary>
        private string tormeToURL = System.Configuration.ConfigurationManager.AppSettings["TormeToURL"];
        /// <summary>
        /// Static, so one list is shared by every ExperienceCentreReport instance in the process
        /// rather than held per report: a value assigned while preparing one report is still there
        /// for the next, and two reports built at the same time read and overwrite the same
        /// reference. It is null until assigned, because nothing in this class sets it.
        /// </summary>
        public static List<BranchSummaryDailyReportViewModel> sevenDayTrendData;

        /// <summary>
        /// The detail section is the body section of the report, as opposed to the page footer
        /// declared next.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        /// <summary>
        /// The footer's controls follow: a watermark and a page number, both HtmlTextBox, so their
        /// text can carry HTML markup rather than plain text.
        /// </summary>
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        /// <summary>
        /// The dashboard panel holds a title and eight small tables (VC, TIR, RC, NC, VD, SC, SV,
        /// NoT). In the declarations each table comes with a title text box, one or two value text
        /// boxes, a chgvalue text box, a chgpicbox picture box and a small graph, plus two numbered
        /// text boxes. A new tile should repeat this set of controls.
        /// </summary>
        private Telerik.Reporting.Panel dashboard_panel;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        private Telerik.Reporting.TextBox dashboard_title;
        private Telerik.Reporting.Table dashboard_VC_table;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox dashboard_VC_table_chgvalue;
        private Telerik.Reporting.TextBox dashboard_VC_table_value;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox dashboard_VC_table_title;
        private Telerik.Reporting.Graph dashboard_VC_table_graph;
        private Telerik.Reporting.PictureBox dashboard_VC_table_chgpicbox;
        private Telerik.Reporting.Table dashboard_TIR_table;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox dashboard_TIR_table_chgvalue;
        private Telerik.Reporting.TextBox dashboard_TIR_table_value;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.Graph dashboard_TIR_table_graph;
        private Telerik.Reporting.PictureBox dashboard_TIR_table_chgpicbox;
        private Telerik.Reporting.TextBox dashboard_TIR_table_title;
        private Telerik.Reporting.Table dashboard_RC_table;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox dashboard_RC_table_chgvalue;
        /// <summary>
        /// In this tile the first value box is named dashboard_ReturningCustomer_table_value1
        /// rather than dashboard_RC_table_value1, so searching for the RC prefix alone will miss
        /// it.
        /// </summary>
        private Telerik.Reporting.TextBox dashboard_ReturningCustomer_table_value1;
        private Telerik.Reporting.TextBox dashboard_RC_table_value2;
        private Telerik.Reporting.Graph dashboard_RC_table_graph;
        private Telerik.Reporting.PictureBox dashboard_RC_table_chgpicbox;
        private Telerik.Reporting.TextBox dashboard_RC_table_title;
        /// <summary>
        /// The RC and NC tiles each declare two value text boxes (value1 and value2), while the
        /// other tiles declare a single value box.
        /// </summary>
        private Telerik.Reporting.Table dashboard_NC_table;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox dashboard_NC_table_chgvalue;
        private Telerik.Reporting.TextBox dashboard_NC_table_value1;
        private Telerik.Reporting.TextBox dashboard_NC_table_value2;
        private Telerik.Reporting.Graph dashboard_NC_table_graph;
        private Telerik.Reporting.PictureBox dashboard_NC_table_chgpicbox;
        private Telerik.Reporting.TextBox dashboard_NC_table_title;
        private Telerik.Reporting.Table dashboard_VD_table;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox dashboard_VD_table_chgvalue;
        private Telerik.Reporting.TextBox dashboard_VD_table_value;
        private Telerik.Reporting.TextBox textBox24;
        private Telerik.Reporting.Graph dashboard_VD_table_graph;
        private Telerik.Reporting.PictureBox dashboard_VD_table_chgpicbox;
        private Telerik.Reporting.TextBox dashboard_VD_table_title;
        /// <summary>
        /// The area category table interleaves cells: content1 to content13, with picture boxes at
        /// content3, 6, 9 and 12 and numbered text boxes at some other positions, under five header
        /// text boxes. The numbering follows cell order, so inserting a column shifts the meaning
        /// of later numbers.
        /// </summary>
        private Telerik.Reporting.Panel areaCategory_panel;
        private Telerik.Reporting.Table areaCategory_table;
        private Telerik.Reporting.TextBox areaCategory_table_content1;
        private Telerik.Reporting.TextBox areaCategory_table_content2;
        private Telerik.Reporting.TextBox textBox32;
        private Telerik.Reporting.TextBox areaCategory_table_content4;
        private Telerik.Reporting.TextBox textBox38;
        private Telerik.Reporting.TextBox areaCategory_table_content5;
        private Telerik.Reporting.TextBox areaCategory_table_content7;
        private Telerik.Reporting.TextBox areaCategory_table_content8;
        private Telerik.Reporting.TextBox textBox48;
        private Telerik.Reporting.TextBox areaCategory_table_content10;
        private Telerik.Reporting.TextBox areaCategory_table_content11;
        private Telerik.Reporting.TextBox textBox37;
        private Telerik.Reporting.TextBox areaCategory_table_content13;
        private Telerik.Reporting.PictureBox areaCategory_table_content3;
        private Telerik.Reporting.PictureBox areaCategory_table_content6;
        private Telerik.Reporting.PictureBox areaCategory_table_content9;
        private Telerik.Reporting.PictureBox areaCategory_table_content12;
        private Telerik.Reporting.TextBox areaCategory_table_header1;
        private Telerik.Reporting.TextBox areaCategory_table_header2;
        private Telerik.Reporting.TextBox areaCategory_table_header3;
        private Telerik.Reporting.TextBox areaCategory_table_header4;
        private Telerik.Reporting.TextBox areaCategory_table_header5;
        /// <summary>
        /// The area summary table has a richer header than the category table: seven headers, three
        /// subheaders, a location header and an empty header. Its body has content1 to content15,
        /// with picture boxes at content3, 6 and 9, and three emptyTxt boxes as spacer cells.
        /// </summary>
        private Telerik.Reporting.Panel areaSummary_panel;
        private Telerik.Reporting.Table areaSummary_table1;
        private Telerik.Reporting.TextBox areaSummary_table1_content1;
        private Telerik.Reporting.TextBox areaSummary_table1_content2;
        private Telerik.Reporting.TextBox areaSummary_table1_emptyTxt1;
        private Telerik.Reporting.TextBox areaSummary_table1_emptyTxt2;
        private Telerik.Reporting.TextBox areaSummary_table1_content5;
        private Telerik.Reporting.TextBox areaSummary_table1_content7;
        private Telerik.Reporting.TextBox areaSummary_table1_content8;
        private Telerik.Reporting.TextBox areaSummary_table1_emptyTxt3;
        private Telerik.Reporting.TextBox areaSummary_table1_content10;
        private Telerik.Reporting.TextBox areaSummary_table1_content11;
        private Telerik.Reporting.TextBox areaSummary_table1_content12;
        private Telerik.Reporting.PictureBox areaSummary_table1_content3;
        private Telerik.Reporting.PictureBox areaSummary_table1_content6;
        private Telerik.Reporting.PictureBox areaSummary_table1_content9;
        private Telerik.Reporting.TextBox areaSummary_table1_content13;
        private Telerik.Reporting.TextBox areaSummary_table1_header1;
        private Telerik.Reporting.TextBox areaSummary_table1_header2;
        private Telerik.Reporting.TextBox areaSummary_table1_header3;
        private Telerik.Reporting.TextBox areaSummary_table1_header4;
        private Telerik.Reporting.TextBox areaSummary_table1_subheader1;
        private Telerik.Reporting.TextBox areaSummary_table1_subheader2;
        private Telerik.Reporting.TextBox areaSummary_table1_subheader3;
        private Telerik.Reporting.TextBox areaSummary_table1_header5;
        /// <summary>
        /// The category analysis panel groups five graphs (VD, VC, NC, RC, VR). Each is declared
        /// with its own subtitle and error text box, so one graph can show an error message while
        /// the others still render.
        /// </summary>
        private Telerik.Reporting.Panel areaCategoryAnalysis_panel;
        private Telerik.Reporting.TextBox areaSummary_table1_content4;
        /// <summary>
        /// These numbered panels each pair a section title text box with a numbered text box.
        /// panel2 goes with areaCategory_title, panel3 with areaSummary_title and panel4 with
        /// areaCategoryAnalysis_title.
        /// </summary>
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.Panel panel2;
        private Telerik.Reporting.TextBox areaCategory_title;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.Panel panel3;
        private Telerik.Reporting.TextBox areaSummary_title;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.Panel panel4;
        private Telerik.Reporting.TextBox areaCategoryAnalysis_title;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox areaSummary_table1_locationHeader;
        private Telerik.Reporting.TextBox areaSummary_table1_emptyHeader;
        private Telerik.Reporting.Panel panel6;
        private Telerik.Reporting.Panel panel7;
        private Telerik.Reporting.Panel panel8;
        private Telerik.Reporting.Panel panel9;
        private Telerik.Reporting.Panel panel10;
        private Telerik.Reporting.Panel panel12;
        private Telerik.Reporting.Panel panel14;
        private Telerik.Reporting.Panel panel11;
        /// <summary>
        /// This is the only control field declared public, so code outside the class can reach the
        /// title text box directly, for example to set its text, but only after the constructor has
        /// run.
        /// </summary>
        public Telerik.Reporting.TextBox report_title;
        private Telerik.Reporting.Panel panel15;
        /// <summary>
        /// Three report-level text boxes exist for error text, separate from the per-graph error
        /// boxes in the category analysis section.
        /// </summary>
        private Telerik.Reporting.TextBox errorMessage;
        private Telerik.Reporting.TextBox valueErrorBox;
        private Telerik.Reporting.TextBox errorBox;
        private Telerik.Reporting.TextBox report_date;
        private Telerik.Reporting.Panel panel17;
        /// <summary>
        /// Each analysis sub-panel follows the same order: subtitle, error text box, graph. panel17
        /// holds VD, panel16 VC, panel18 NC, panel19 RC and panel20 VR.
        /// </summary>
        private Telerik.Reporting.TextBox areaCategoryAnalysis_VD_subtitle;
        private Telerik.Reporting.TextBox areaCategoryAnalysis_VD_error;
        private Telerik.Reporting.Graph areaCategoryAnalysis_VD_graph;
        private Telerik.Reporting.Panel panel16;
        private Telerik.Reporting.TextBox areaCategoryAnalysis_VC_subtitle;
        private Telerik.Reporting.TextBox areaCategoryAnalysis_VC_error;
        private Telerik.Reporting.Graph areaCategoryAnalysis_VC_graph;
        private Telerik.Reporting.Panel panel18;
        private Telerik.Reporting.TextBox areaCategoryAnalysis_NC_subtitle;
        private Telerik.Reporting.TextBox areaCategoryAnalysis_NC_error;
        private Telerik.Reporting.Graph areaCategoryAnalysis_NC_graph;
        private Telerik.Reporting.Panel panel19;
        private Telerik.Reporting.TextBox areaCategoryAnalysis_RC_subtitle;
        private Telerik.Reporting.TextBox areaCategoryAnalysis_RC_error;
        private Telerik.Reporting.Graph areaCategoryAnalysis_RC_graph;
        private Telerik.Reporting.Panel panel20;
        private Telerik.Reporting.TextBox areaCategoryAnalysis_VR_subtitle;
        private Telerik.Reporting.TextBox areaCategoryAnalysis_VR_error;
        private Telerik.Reporting.Graph areaCategoryAnalysis_VR_graph;
        private Telerik.Reporting.Panel panel5;
        /// <summary>
        /// The site trend section combines two graphs (VC and VD) with their own subtitles and a
        /// table. The same letter codes appear in the dashboard and category analysis sections.
        /// </summary>
        private Telerik.Reporting.Panel siteTrendAnalysis_panel;
        private Telerik.Reporting.Graph siteTrendAnalysis_VC_graph;
        private Telerik.Reporting.Graph siteTrendAnalysis_VD_graph;
        private Telerik.Reporting.TextBox siteTrendAnalysis_VC_subtitle;
        private Telerik.Reporting.TextBox siteTrendAnalysis_VD_subtitle;
        /// <summary>
        /// The site trend table has content1 to content10, with picture boxes at content1, 6 and 9
        /// and two numbered text boxes in between, under five headers.
        /// </summary>
        private Telerik.Reporting.Table siteTrendAnalysis_table;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_content2;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_content5;
        private Telerik.Reporting.TextBox textBox72;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_content7;
        private Telerik.Reporting.TextBox textBox74;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_content8;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_content10;
        private Telerik.Reporting.PictureBox siteTrendAnalysis_table_content6;
        private Telerik.Reporting.PictureBox siteTrendAnalysis_table_content9;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_content4;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_content3;
        private Telerik.Reporting.PictureBox siteTrendAnalysis_table_content1;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_header1;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_header2;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_header3;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_header4;
        private Telerik.Reporting.TextBox siteTrendAnalysis_table_header5;
        private Telerik.Reporting.Panel panel13;
        private Telerik.Reporting.TextBox siteTrendAnalysis_title;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.Panel panel21;
        /// <summary>
        /// These are the graph plumbing objects: three Cartesian coordinate systems, each with its
        /// own category X axis and numerical Y axis. The axis numbers run 1, 2 and 4, so a name
        /// does not give the position of a coordinate system in the list.
        /// </summary>
        private Telerik.Reporting.CartesianCoordinateSystem cartesianCoordinateSystem1;
        private Telerik.Reporting.GraphAxis categoryGroup_X_Axis_1;
        private Telerik.Reporting.GraphAxis numericalScale_Y_Axis_1;
        private Telerik.Reporting.CartesianCoordinateSystem cartesianCoordinateSystem2;
        private Telerik.Reporting.GraphAxis categoryGroup_X_Axis_2;
        private Telerik.Reporting.GraphAxis numericalScale_Y_Axis_2;
        /// <summary>
        /// Four line series and three bar series are declared. Which graph and coordinate system
        /// each belongs to is not fixed by these declarations.
        /// </summary>
        private Telerik.Reporting.LineSeries lineSeries1;
        private Telerik.Reporting.LineSeries lineSeries2;
        private Telerik.Reporting.LineSeries lineSeries3;
        private Telerik.Reporting.CartesianCoordinateSystem cartesianCoordinateSystem3;
        private Telerik.Reporting.GraphAxis categoryGroup_X_Axis_4;
        private Telerik.Reporting.GraphAxis numericalScale_Y_Axis_4;
        private Telerik.Reporting.BarSeries barSeries1;
        private Telerik.Reporting.BarSeries barSeries2;
        private Telerik.Reporting.BarSeries barSeries3;
        private Telerik.Reporting.LineSeries lineSeries4;
        /// <summary>
        /// The SC, SV and NoT dashboard tiles repeat the same set of controls as the earlier tiles.
        /// </summary>
        private Telerik.Reporting.Table dashboard_SC_table;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox dashboard_SC_table_chgvalue;
        private Telerik.Reporting.TextBox dashboard_SC_table_value;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.Graph dashboard_SC_table_graph;
        private Telerik.Reporting.PictureBox dashboard_SC_table_chgpicbox;
        private Telerik.Reporting.TextBox dashboard_SC_table_title;
        private Telerik.Reporting.Table dashboard_SV_table;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox dashboard_SV_table_chgvalue;
        private Telerik.Reporting.TextBox dashboard_SV_table_value;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.Graph dashboard_SV_table_graph;
        private Telerik.Reporting.PictureBox dashboard_SV_table_chgpicbox;
        private Telerik.Reporting.TextBox dashboard_SV_table_title;
        private Telerik.Reporting.Table dashboard_NoT_table;
        private Telerik.Reporting.TextBox textBox23;
        private Telerik.Reporting.TextBox dashboard_NoT_table_chgvalue;
        private Telerik.Reporting.TextBox dashboard_NoT_table_value;
        private Telerik.Reporting.TextBox textBox27;
        private Telerik.Reporting.Graph dashboard_NoT_table_graph;
        private Telerik.Reporting.PictureBox dashboard_NoT_table_chgpicbox;
        private Telerik.Reporting.TextBox dashboard_NoT_table_title;
        /// <summary>
        /// Two more summary cells (content14, content15) and two headers (header6, header7) are
        /// declared after the dashboard tiles but belong to areaSummary_table1, matching its header
        /// count of seven.
        /// </summary>
        private Telerik.Reporting.TextBox areaSummary_table1_content14;
        private Telerik.Reporting.TextBox areaSummary_table1_content15;
        private Telerik.Reporting.TextBox areaSummary_table1_header6;
        private Telerik.Reporting.TextBox areaSummary_table1_header7;

        /// <summary>
        /// The parameterless constructor runs the field initializers first, so tormeToURL is read
        /// from configuration before InitializeComponent. It sets neither sevenDayTrendData nor any
        /// data source, so any data the report needs has to come from elsewhere.
        /// </summary>
        public ExperienceCentreReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();

        }
    }
}
