/*
 * Defines a Telerik report type whose private fields hold its report items: a detail section, a
 * page footer section, text boxes, three HTML text boxes, two tables, two graphs, two shapes and
 * five panels. The constructor does nothing but call InitializeComponent.
 */
namespace TormeTo
{
    public partial class DataIntegrityReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// None of these fields has an initializer, so each is null until assigned, and being
        /// private they can't be reached directly from outside this type.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox dayDate;
        private Telerik.Reporting.Table branchSummaryTable;
        private Telerik.Reporting.TextBox visitorCount;
        private Telerik.Reporting.TextBox outsideTraffic;
        private Telerik.Reporting.TextBox overallAccuracy;
        private Telerik.Reporting.TextBox visitorCountHeader;
        private Telerik.Reporting.TextBox outsideTrafficHeader;
        private Telerik.Reporting.TextBox turnInRateHeader;
        private Telerik.Reporting.Graph graphBranchDailySummary;
        private Telerik.Reporting.Graph graphBranchHourly;
        private Telerik.Reporting.TextBox siteSummary120DaysTextbox;
        private Telerik.Reporting.TextBox siteHourly7DaysTextbox;
        private Telerik.Reporting.TextBox siteSummary14DaysTextbox;
        private Telerik.Reporting.TextBox siteLevelSection;
        private Telerik.Reporting.Shape sectionLine;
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
        private Telerik.Reporting.TextBox counterLevelSection;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        private Telerik.Reporting.TextBox operatingHourBox;
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.Panel panel2;
        private Telerik.Reporting.Panel panel3;
        private Telerik.Reporting.Panel panel4;
        private Telerik.Reporting.Panel panel5;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;

        public DataIntegrityReport()
        {
            // Because this is the constructor's only step, any setup InitializeComponent performs
            // is complete once a new DataIntegrityReport is returned; an exception thrown there
            // propagates out of the constructor and no instance is obtained.
            InitializeComponent();
        }
    }
}
