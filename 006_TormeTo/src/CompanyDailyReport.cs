/*
 * Declares the controls and constructor of a Telerik report whose layout has a title and day date,
 * error text boxes, an overview table with figures, trend icons and graphs per metric, a per-store
 * table, a visitor counts section with its own graph, and a page footer. The constructor's only
 * step is InitializeComponent. The only other state is a URL string read from the application's
 * appSettings each time an instance is created.
 */
using System.Configuration;
using System.Net.Http;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;

namespace TormeTo
{
    public partial class CompanyDailyReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// None of the control fields has an initializer, so each starts as null until assigned;
        /// the constructor body only calls InitializeComponent.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox errorBox;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        private Telerik.Reporting.TextBox dayDate;
        private Telerik.Reporting.Panel overviewPanel;
        private Telerik.Reporting.Table overviewTable;
        private Telerik.Reporting.TextBox textBox43;
        private Telerik.Reporting.TextBox textBox44;
        /// <summary>
        /// Each of five overview metrics has a matching set of fields: a Total, a Diff and a
        /// TrendIcon here, plus an Overview text box and a graph named for the same metric further
        /// down. The five are ValueIn, TurnInRate, visitDuration, returningRate and
        /// salesConversion.
        /// </summary>
        private Telerik.Reporting.TextBox ValueInDiff;
        private Telerik.Reporting.TextBox textBox47;
        private Telerik.Reporting.TextBox textBox48;
        private Telerik.Reporting.TextBox textBox56;
        private Telerik.Reporting.TextBox textBox59;
        private Telerik.Reporting.TextBox textBox65;
        private Telerik.Reporting.TextBox textBox70;
        private Telerik.Reporting.TextBox ValueInTotal;
        private Telerik.Reporting.TextBox textBox74;
        private Telerik.Reporting.PictureBox TurnInRateTrendIcon;
        private Telerik.Reporting.TextBox TurnInRateDiff;
        private Telerik.Reporting.TextBox TurnInRateTotal;
        private Telerik.Reporting.TextBox visitDurationDiff;
        private Telerik.Reporting.TextBox visitDurationTotal;
        private Telerik.Reporting.PictureBox visitDurationTrendIcon;
        private Telerik.Reporting.PictureBox ValueInTrendIcon;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.TextBox returningRateDiff;
        private Telerik.Reporting.TextBox returningRateTotal;
        private Telerik.Reporting.PictureBox returningRateTrendIcon;
        private Telerik.Reporting.Graph graphValueInOverview;
        private Telerik.Reporting.Graph graphTurnInRateOverview;
        private Telerik.Reporting.Graph graphVisitDurationOverview;
        private Telerik.Reporting.Graph graphReturningRateOverview;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox ValueInOverview;
        private Telerik.Reporting.TextBox turnInRateOverview;
        private Telerik.Reporting.TextBox visitDurationOverview;
        private Telerik.Reporting.TextBox returningRateOverview;
        private Telerik.Reporting.Graph graph1;
        private Telerik.Reporting.TextBox textBox26;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox39;
        private Telerik.Reporting.PictureBox salesConversionTrendIcon;
        private Telerik.Reporting.TextBox salesConversionOverview;
        private Telerik.Reporting.TextBox salesConversionTotal;
        private Telerik.Reporting.TextBox salesConversionDiff;
        private Telerik.Reporting.Graph graphSalesConversionOverview;
        private Telerik.Reporting.TextBox note;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        private Telerik.Reporting.Panel visitorCountsSectionPanel;
        private Telerik.Reporting.Shape sectionLine;
        private Telerik.Reporting.TextBox visitorCountsSection;
        private Telerik.Reporting.Graph graphVisitorCountsSection;
        /// <summary>
        /// The eight cell text boxes that follow pair with the eight header text boxes after them,
        /// store with sitesHeader and the rest by matching name, though the two groups are declared
        /// in a different order.
        /// </summary>
        private Telerik.Reporting.Table storeTable;
        private Telerik.Reporting.TextBox store;
        private Telerik.Reporting.TextBox valueIn;
        private Telerik.Reporting.TextBox outsideTraffic;
        private Telerik.Reporting.TextBox turnInRate;
        private Telerik.Reporting.TextBox transactionQuantity;
        private Telerik.Reporting.TextBox salesConversion;
        private Telerik.Reporting.TextBox visitDuration;
        private Telerik.Reporting.TextBox returningRate;
        private Telerik.Reporting.TextBox sitesHeader;
        private Telerik.Reporting.TextBox valueInHeader;
        private Telerik.Reporting.TextBox outsideTrafficHeader;
        private Telerik.Reporting.TextBox turnInRateHeader;
        private Telerik.Reporting.TextBox visitDurationHeader;
        private Telerik.Reporting.TextBox returningRateHeader;
        private Telerik.Reporting.TextBox transactionQuantityHeader;
        private Telerik.Reporting.TextBox salesConversionHeader;
        private Telerik.Reporting.Panel notePanel;
        private Telerik.Reporting.TextBox errorMessage;
        private Telerik.Reporting.TextBox valueErrorBox;
        /// <summary>
        /// This field initializer runs before the constructor body, so the value is read once per
        /// instance and before InitializeComponent. ConfigurationManager.AppSettings gives null
        /// when the TormeToURL key is absent, and the value is stored as it is, null included.
        /// </summary>
        private string tormeToURL = System.Configuration.ConfigurationManager.AppSettings["TormeToURL"];

        /// <summary>
        /// Takes no parameters; by the time this body runs, tormeToURL already holds whatever the
        /// configuration supplied.
        /// </summary>
        public CompanyDailyReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }
    }
}
