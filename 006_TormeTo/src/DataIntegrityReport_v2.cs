/*
 * Defines a Telerik Reporting report by deriving from Telerik.Reporting.Report and declaring
 * fields for its sections, text boxes, HTML text boxes, panels, tables, graphs and graph axes. The
 * field names refer to visitor counts in and out, discrepancies, counter reboots, high
 * temperature, network failure, tuning setting updates, slow network speed, low storage and an
 * incident log. Because the class is partial, this declaration merges with any other partial
 * declaration of DataIntegrityReport_v2 in the TormeTo namespace. The constructor's only step is
 * calling InitializeComponent.
 */
namespace TormeTo
{
    public partial class DataIntegrityReport_v2 : Telerik.Reporting.Report
    {
        /// <summary>
        /// Telerik repeats a detail section once for each record of the report's data source.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox dayDate;
        private Telerik.Reporting.TextBox siteHourly7DaysTextbox;
        private Telerik.Reporting.TextBox siteDetail14DaysTextbox;
        private Telerik.Reporting.Table branchDetailTable;
        private Telerik.Reporting.TextBox DayDateTextBox;
        private Telerik.Reporting.TextBox NoOfVisitor;
        private Telerik.Reporting.TextBox NoOfVisitorOut;
        private Telerik.Reporting.TextBox discrepancies;
        private Telerik.Reporting.TextBox Date;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox discrepancy;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        /// <summary>
        /// Unlike the plain TextBox fields, these HtmlTextBox fields render a limited subset of
        /// HTML markup.
        /// </summary>
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        private Telerik.Reporting.TextBox operatingHourBox;
        private Telerik.Reporting.Panel panel4;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        private Telerik.Reporting.Panel panel3;
        /// <summary>
        /// Each GraphAxis object sets the scale and labels of one axis of a graph.
        /// </summary>
        private Telerik.Reporting.Graph graphBranchDailySummary;
        private Telerik.Reporting.GraphAxis graphAxis1;
        private Telerik.Reporting.GraphAxis graphAxis2;
        private Telerik.Reporting.GraphAxis graphAxis3;
        private Telerik.Reporting.Panel panel1;
        /// <summary>
        /// Each Telerik Table is a data item with its own data source, so its rows can differ from
        /// the records driving the detail section.
        /// </summary>
        private Telerik.Reporting.Table counterRebootTable;
        private Telerik.Reporting.TextBox counterReboot;
        private Telerik.Reporting.TextBox textBox2;
        private Telerik.Reporting.Table highTemperatreTable;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.Table networkFailureTable;
        private Telerik.Reporting.TextBox textBox7;
        private Telerik.Reporting.Table tuningSettingUpdateTable;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.Table slowNetworkSpeedTable;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.Table lowStorageTable;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.Graph graphBranchHourly;
        private Telerik.Reporting.TextBox salesConversion;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.Panel panel7;
        private Telerik.Reporting.TextBox textBox25;
        private Telerik.Reporting.Panel panel2;
        private Telerik.Reporting.TextBox dashboard_title;
        private Telerik.Reporting.Panel panel6;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox4;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox textBox10;
        /// <summary>
        /// Like the tables above, the incident log table binds to its own data source.
        /// </summary>
        private Telerik.Reporting.Table incidentLogTable;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox16;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox textBox22;
        private Telerik.Reporting.TextBox textBox23;
        private Telerik.Reporting.TextBox textBox24;
        private Telerik.Reporting.TextBox textBox26;
        private Telerik.Reporting.TextBox textBox19;

        /// <summary>
        /// Code added here that uses the control fields should go after InitializeComponent, the
        /// method the Telerik designer depends on to build the layout.
        /// </summary>
        public DataIntegrityReport_v2()
        {
            // Required for telerik Reporting designer support
            InitializeComponent();
        }
    }
}
