/*
 * Defines a Telerik report as a partial class deriving from Telerik.Reporting.Report. It declares
 * every control the report uses as a private field, along with two pieces of state: locationY, a
 * vertical position that starts at 0, and crossTabList, a list of Crosstab items that starts
 * empty. The constructor only calls InitializeComponent. Both state fields get their starting
 * values before that call runs.
 */
namespace TormeTo
{
    using System.Collections.Generic;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;

    /// <summary>
    /// Summary description for MallWeeklyReport.
    /// </summary>
    public partial class MallWeeklyReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// The fields from here to the constructor hold the report's controls. They include one
        /// detail section, one page footer section, text boxes, HTML text boxes, tables, graphs,
        /// shapes, picture boxes and panels.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        /// <summary>
        /// Two separate text boxes carry error names, errorBox here and errorMessage further down.
        /// Any change to error display must account for both.
        /// </summary>
        private Telerik.Reporting.TextBox errorBox;
        private Telerik.Reporting.Table overviewTable;
        private Telerik.Reporting.TextBox textBox43;
        private Telerik.Reporting.TextBox textBox44;
        /// <summary>
        /// Each of the three diff boxes has a matching value box. These are totalVisitorDiff with
        /// totalVisitorsValue, viisitDurationDiff with visitDurationValue, and
        /// returningCustomerDiff with returningCustomerValue.
        /// </summary>
        private Telerik.Reporting.TextBox totalVisitorDiff;
        private Telerik.Reporting.TextBox textBox47;
        private Telerik.Reporting.TextBox textBox48;
        private Telerik.Reporting.TextBox textBox56;
        private Telerik.Reporting.TextBox textBox59;
        private Telerik.Reporting.TextBox textBox65;
        private Telerik.Reporting.TextBox textBox70;
        private Telerik.Reporting.TextBox textBox74;
        private Telerik.Reporting.TextBox viisitDurationDiff;
        private Telerik.Reporting.TextBox visitDurationValue;
        private Telerik.Reporting.TextBox returningCustomerDiff;
        private Telerik.Reporting.TextBox returningCustomerValue;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox4;
        /// <summary>
        /// This is one of four Graph fields, together with graph1, graphWeeklyFootfall and
        /// graphDailyFootfall.
        /// </summary>
        private Telerik.Reporting.Graph graphTotalVisitor;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox totalVisitorsTitle;
        private Telerik.Reporting.TextBox visitorDurationTitle;
        private Telerik.Reporting.TextBox returningCustomerTitle;
        private Telerik.Reporting.Graph graph1;
        private Telerik.Reporting.TextBox totalVisitorsValue;
        private Telerik.Reporting.Shape sectionLine;
        /// <summary>
        /// Several sections are declared as a group: a title text box, a separating Shape, and a
        /// tooltip text box declared near the end of the field list. Examples are
        /// titleWeeklyOverview_txt with tooltipWeeklyOverview_txt, and titleDailyTrend_txt with
        /// tooltipDailyTrend_txt.
        /// </summary>
        private Telerik.Reporting.TextBox titleWeeklyOverview_txt;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.TextBox titleWeeklyTrend_txt;
        private Telerik.Reporting.Graph graphWeeklyFootfall;
        private Telerik.Reporting.Shape shape2;
        private Telerik.Reporting.TextBox titleDailyTrend_txt;
        private Telerik.Reporting.Graph graphDailyFootfall;
        private Telerik.Reporting.PictureBox pictureBox5;
        private Telerik.Reporting.PictureBox pictureBox6;
        private Telerik.Reporting.PictureBox pictureBox7;
        private Telerik.Reporting.TextBox peakDayFootfall;
        private Telerik.Reporting.TextBox peakDayValue;
        private Telerik.Reporting.TextBox peakDayTitle;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox22;
        private Telerik.Reporting.TextBox textBox23;
        private Telerik.Reporting.TextBox dayDate;
        /// <summary>
        /// The footer holds three HTML text boxes, named for a watermark, a page number and a
        /// report code.
        /// </summary>
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        /// <summary>
        /// This is one of four Panel fields; the other three are shoppingMallOverviewPanel,
        /// dailyFootfallTrendPanel and weeklyTrafficCorridorsPanel.
        /// </summary>
        private Telerik.Reporting.Panel weeklyFootfallTrendPanel;
        private Telerik.Reporting.Panel shoppingMallOverviewPanel;
        private Telerik.Reporting.Panel dailyFootfallTrendPanel;
        private Telerik.Reporting.TextBox titleWeeklyDataPerAreaTag_txt;
        private Telerik.Reporting.Shape shape3;
        private Telerik.Reporting.Panel weeklyTrafficCorridorsPanel;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        /// <summary>
        /// The header text boxes that follow are named for the columns of this table: area tag,
        /// counter, rank, this week, last week and changes.
        /// </summary>
        private Telerik.Reporting.Table tableWeeklyTrafficCorridors;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox headerAreaTag_tbtxt;
        private Telerik.Reporting.TextBox rankHeaderTitle;
        private Telerik.Reporting.TextBox thisWeekHeaderTitle;
        private Telerik.Reporting.TextBox lastWeekHeaderTitle;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.PictureBox pictureBox1;
        private Telerik.Reporting.TextBox changesHeaderTitle;
        private Telerik.Reporting.TextBox errorMessage;
        private Telerik.Reporting.HtmlTextBox htmlTextBox1;
        private Telerik.Reporting.TextBox tooltipWeeklyTrend_txt;
        private Telerik.Reporting.TextBox tooltipWeeklyOverview_txt;
        private Telerik.Reporting.TextBox tooltipDailyTrend_txt;
        private Telerik.Reporting.TextBox tooltipWeeklyDataPerAreaTag_txt;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox headerCounter_tbtxt;

        /// <summary>
        /// define Y location for each item
        /// </summary>
        private double locationY = 0;

        /// <summary>
        /// List of crosstab report for each area 
        /// </summary>
        private List<Crosstab> crossTabList = new List<Crosstab>();
        /// <summary>
        /// C# field initializers run before the constructor body. So when InitializeComponent is
        /// called, locationY is already 0 and crossTabList is already an empty list, not null.
        /// </summary>
        public MallWeeklyReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }
    }
}
