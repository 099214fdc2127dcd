/*
 * Declares a Telerik Reporting report as a partial class whose fields hold its layout items: a
 * detail section, a page footer, a per-store table, an overview table, many text boxes, several
 * graphs, picture boxes and HTML text boxes, plus an area series, a cartesian coordinate system
 * and two graph axes. Creating an instance first reads the TormeToURL application setting into a
 * field, then the constructor calls InitializeComponent. The fields have no access modifier, so
 * they are private to this class, and each holds null until something assigns it.
 */
using Telerik.Reporting.Drawing;

namespace TormeTo
{
    /// <summary>
    /// Summary description for SalesConversionDaily.
    /// </summary>
    public partial class SalesConversionDaily : Telerik.Reporting.Report
    {
        Telerik.Reporting.DetailSection detail;
        Telerik.Reporting.AreaSeries areaSeries1;
        Telerik.Reporting.CartesianCoordinateSystem cartesianCoordinateSystem1;
        Telerik.Reporting.GraphAxis graphAxis2;
        Telerik.Reporting.GraphAxis graphAxis1;
        Telerik.Reporting.Shape sectionLine;
        Telerik.Reporting.TextBox salesConversionSection;
        Telerik.Reporting.Table storeTable;
        /// <summary>
        /// Value cells of the store table; each of these eight has a header counterpart among the
        /// next eight fields, named by appending Header, and declared in the same order.
        /// </summary>
        Telerik.Reporting.TextBox store;
        Telerik.Reporting.TextBox sites;
        Telerik.Reporting.TextBox visitorCount;
        Telerik.Reporting.TextBox outsideTraffic;
        Telerik.Reporting.TextBox turnInRate;
        Telerik.Reporting.TextBox transactionQuantity;
        Telerik.Reporting.TextBox salesConversion;
        Telerik.Reporting.TextBox ranking;
        Telerik.Reporting.TextBox storeHeader;
        Telerik.Reporting.TextBox sitesHeader;
        Telerik.Reporting.TextBox visitorCountHeader;
        Telerik.Reporting.TextBox outsideTrafficHeader;
        Telerik.Reporting.TextBox turnInRateHeader;
        Telerik.Reporting.TextBox transactionQuantityHeader;
        Telerik.Reporting.TextBox salesConversionHeader;
        Telerik.Reporting.TextBox rankingHeader;
        Telerik.Reporting.TextBox note;
        Telerik.Reporting.TextBox reportTitle;
        Telerik.Reporting.TextBox dayDate;
        Telerik.Reporting.PictureBox ToolTip;
        Telerik.Reporting.Graph graphSalesConversionSection;
        Telerik.Reporting.TextBox errorBox;
        Telerik.Reporting.Table overviewTable;
        Telerik.Reporting.TextBox textBox43;
        Telerik.Reporting.TextBox textBox44;
        /// <summary>
        /// Overview cells come as Diff and Total pairs for outside traffic, turn-in rate, value-in
        /// and sales conversion; the other fields on these lines carry no such naming.
        /// </summary>
        Telerik.Reporting.TextBox OutsideTrafficDiff;
        Telerik.Reporting.TextBox textBox47;
        Telerik.Reporting.TextBox textBox48;
        Telerik.Reporting.TextBox textBox56;
        Telerik.Reporting.TextBox textBox59;
        Telerik.Reporting.TextBox textBox65;
        Telerik.Reporting.TextBox textBox70;
        Telerik.Reporting.TextBox OutsideTrafficTotal;
        Telerik.Reporting.TextBox textBox74;
        Telerik.Reporting.PictureBox pictureBox2;
        Telerik.Reporting.TextBox TurnInRateDiff;
        Telerik.Reporting.TextBox TurnInRateTotal;
        Telerik.Reporting.TextBox ValueInDiff;
        Telerik.Reporting.TextBox ValueInTotal;
        Telerik.Reporting.PictureBox pictureBox4;
        Telerik.Reporting.PictureBox pictureBox5;
        Telerik.Reporting.TextBox textBox2;
        Telerik.Reporting.TextBox textBox3;
        Telerik.Reporting.TextBox textBox4;
        Telerik.Reporting.TextBox SalesConversionDiff;
        Telerik.Reporting.TextBox SalesConversionTotal;
        Telerik.Reporting.PictureBox pictureBox1;
        Telerik.Reporting.Graph graph1;
        Telerik.Reporting.TextBox textBox7;
        /// <summary>
        /// Four overview graphs, separate from graph1 and graphSalesConversionSection; anything
        /// that fills or binds them must reach them through these private fields.
        /// </summary>
        Telerik.Reporting.Graph graphOutsideTrafficOverview;
        Telerik.Reporting.Graph graphTurnInRateOverview;
        Telerik.Reporting.Graph graphTotalVisitorsOverview;
        Telerik.Reporting.Graph graphSalesConversionOverview;
        Telerik.Reporting.TextBox textBox13;
        Telerik.Reporting.TextBox textBox17;
        Telerik.Reporting.TextBox textBox21;
        Telerik.Reporting.TextBox outsideTrafficOverview;
        Telerik.Reporting.TextBox turnInRateOverview;
        Telerik.Reporting.TextBox valueInOverview;
        Telerik.Reporting.TextBox salesConversionOverview;
        Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        /// <summary>
        /// The page footer section; the footer watermark, page number and report code HTML text
        /// boxes are declared around it.
        /// </summary>
        Telerik.Reporting.PageFooterSection pageFooterWatermark;
        Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        Telerik.Reporting.TextBox AverageAmount;
        Telerik.Reporting.TextBox AverageTransactionValueHeader;
        Telerik.Reporting.TextBox errorMessage;

        /// <summary>
        /// Read once per instance, when the report object is created and before the constructor
        /// body runs, so a changed setting applies only to reports created afterwards. AppSettings
        /// returns null when the "TormeToURL" key is absent, and nothing here substitutes a
        /// default, so any use of this field must allow for null.
        /// </summary>
        private string tormeToURL = System.Configuration.ConfigurationManager.AppSettings["TormeToURL"];

        /// <summary>
        /// The tormeToURL field initializer has already run by the time InitializeComponent is
        /// called, so code reached from that call can read the setting.
        /// </summary>
        public SalesConversionDaily()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }
    }
}
