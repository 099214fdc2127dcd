/*
 * Defines a Telerik report class whose fields hold the layout items of a mall's daily report: text
 * boxes, tables, graphs, a crosstab, panels, shapes, picture boxes and a page footer. The field
 * names point to sections for a daily overview, today's hourly trend, a last-30-days trend, and
 * hourly data per area, zone and corridor. Constructing the report only calls InitializeComponent.
 * Two plain fields, a vertical offset and a list of crosstabs, get their values from initializers,
 * so both are ready before the constructor body runs.
 */
using TormeTo.Services;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Web;
using System.Web.SessionState;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using System.Data.SqlClient;

namespace TormeTo
{
    /// <summary>
    /// This report is showing the daily records of the data for mall owner 
    /// </summary>
    public partial class MallDailyReport : Telerik.Reporting.Report
    {

        #region Declare variables

        /// <summary>
        /// Detail section of the report; the other items declared here are report items of the
        /// kinds named in their types.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox errorBox;
        /// <summary>
        /// Table and text boxes for the overview figures; each metric has a value box and a
        /// matching "Diff" box.
        /// </summary>
        private Telerik.Reporting.Table overviewTable;
        private Telerik.Reporting.TextBox textBox43;
        private Telerik.Reporting.TextBox textBox44;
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
        /// Graph fields; the one names that say what they plot are graphTotalVisitor,
        /// graphTodayHourlyFootfall and graphDailyFootfall.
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
        private Telerik.Reporting.TextBox titleDailyOverview_txt;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.TextBox titleHourlyTrend_txt;
        private Telerik.Reporting.Graph graphTodayHourlyFootfall;
        private Telerik.Reporting.Shape shape2;
        private Telerik.Reporting.TextBox titleLast30DaysTrend_txt;
        private Telerik.Reporting.Graph graphDailyFootfall;
        private Telerik.Reporting.PictureBox pictureBox5;
        private Telerik.Reporting.PictureBox pictureBox6;
        private Telerik.Reporting.PictureBox pictureBox7;
        /// <summary>
        /// Peak-hour boxes, split into a title, a value and a footfall figure.
        /// </summary>
        private Telerik.Reporting.TextBox peakHourFootfall;
        private Telerik.Reporting.TextBox peakHourValue;
        private Telerik.Reporting.TextBox peakHourTitle;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox22;
        private Telerik.Reporting.TextBox textBox23;
        private Telerik.Reporting.TextBox dayDate;
        /// <summary>
        /// Page footer and its HTML text boxes; the names mark a watermark and a page number.
        /// </summary>
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        /// <summary>
        /// Panels named after the report's sections, one per section, so each section's items can
        /// be grouped together.
        /// </summary>
        private Telerik.Reporting.Panel todaysHourlyFootfallTrendSectionPanel;
        private Telerik.Reporting.Panel shoppingMallOverviewSectionPanel;
        private Telerik.Reporting.Panel dailyFootfallTrendSectionPanel;
        private Telerik.Reporting.TextBox titleHourlyDataPerAreaTag_txt;
        private Telerik.Reporting.Panel hourlyFootfallPerCorridorSectionPanel;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        private Telerik.Reporting.Panel hourlyFootfallPerAreaSectionPanel;
        private Telerik.Reporting.TextBox hourlyFootfallPerAreaTitle;
        private Telerik.Reporting.Shape shape5;
        private Telerik.Reporting.Panel hourlyTrafficPerZoneSectionPanel;
        private Telerik.Reporting.TextBox hourlyTrafficPerZoneTitle;
        private Telerik.Reporting.Shape shape4;
        /// <summary>
        /// Crosstab whose field name marks it for hourly traffic, next to the zone section's title
        /// and line.
        /// </summary>
        private Telerik.Reporting.Crosstab crossTabHourlyTraffic;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.Panel panel4;
        /// <summary>
        /// Error text box and tooltip boxes; each tooltip pairs with a section title named the same
        /// way.
        /// </summary>
        private Telerik.Reporting.TextBox errorMessage;
        private Telerik.Reporting.HtmlTextBox htmlTextBox1;
        private Telerik.Reporting.TextBox tooltipDailyOverview_txt;
        private Telerik.Reporting.TextBox tooltipHourlyTrend_txt;
        private Telerik.Reporting.Shape shape3;
        private Telerik.Reporting.TextBox tooltipHourlyDataPerAreaTag_txt;
        private Telerik.Reporting.TextBox tooltipLast30DaysTrend_txt;

        /// <summary>
        /// Vertical position kept as a double, starting at zero before any code in this class
        /// changes it.
        /// </summary>
        private double locationY = 0;

        /// <summary>
        /// Holds crosstabs; the initializer runs before any constructor code, so the list is never
        /// null and starts empty once the object exists.
        /// </summary>
        private List<Telerik.Reporting.Crosstab> crossTabList = new List<Telerik.Reporting.Crosstab>();

        #endregion

        #region Butlider

        /// <summary>
        /// Creates the report; InitializeComponent is its only call, so the new report gets no data
        /// or parameters here.
        /// </summary>
        public MallDailyReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        #endregion

    }
}
