/*
 * Defines a Telerik Reporting report for weekly sales conversion, with fields for its layout
 * items: dashboard tables, top and bottom store tables, branch statistics, trend graphs, panels
 * and a page footer. Its constructor calls InitializeComponent. The declarations here assign no
 * layout item, so every such field stays null until that call returns. Two pieces of state sit
 * beside the layout: a static list of branch summary view models that every instance of the report
 * shares, and a URL read from application settings when each instance is built.
 */
using System.Collections.Generic;
using Telerik.Reporting;
using System.Web;
using System.Web.UI;
using System.Configuration;
using TormeTo.ViewModel;
using System.Net.Mail;
using ICSharpCode.SharpZipLib.Zip;
using System.Data.SqlClient;
using System.DirectoryServices;


namespace TormeTo
{
    /// <summary>
    /// Weekly sales conversion report.
    /// </summary>
    public partial class SalesConversionWeekly : Telerik.Reporting.Report
    {
        /// <summary>
        /// Because this field is static, one list is shared by every instance of the report in the
        /// application domain and outlives a single render. It starts as null, so any reader must
        /// allow for null until something assigns it. Reports built at the same time see each
        /// other's assignments, not a copy of their own.
        /// </summary>
        public static List<BranchSummaryDailyReportViewModel> sevenDayTrendData = null;
        /// <summary>
        /// Field initializers run before the constructor body, so this setting is read once per
        /// instance, ahead of InitializeComponent. AppSettings gives null when the key is absent,
        /// so a missing entry leaves the field null instead of throwing here.
        /// </summary>
        string tormeToURL = ConfigurationManager.AppSettings["TormeToURL"];

        /// <summary>
        /// Required designer variable.
        /// </summary>
        /// 
        #region Variable

        private DetailSection detail;
        /// <summary>
        /// Like the other layout fields in this region, this box is declared without a value. It
        /// holds null until InitializeComponent gives it one, so touching it before then throws a
        /// NullReferenceException.
        /// </summary>
        private TextBox reportTitle;
        private TextBox dayDate;
        private Shape sectionLine;
        private Table dashboardBestPerformDay_table;
        private TextBox dayBestPerformDay_txt;
        private TextBox titleBestPerformDay_txt;
        private TextBox note;
        private Table top15storeTable;
        private TextBox Top15Stores;
        private TextBox storesCodeTop15Stores;
        private TextBox salesConversionTop15Stores;
        private TextBox storeHeader;
        private TextBox storeCodeTop;
        private TextBox storeNameTop;
        private TextBox conversionTop;
        private TextBox storeNameTop15Stores;
        private TextBox salesConversionSection;
        private Shape shape1;
        private TextBox monthlyTrend;
        private TextBox branchStatisticsSection;
        private Shape shape9;
        private Table bottom15storeTable;
        private TextBox Bottom15Stores;
        private TextBox storeCodeBottom15Stores;
        private TextBox storeNameBottom15Stores;
        private TextBox textBox21;
        private TextBox storeCodeBottom;
        private TextBox storeNameBottom;
        private TextBox conversionBottom;
        private Table SalesConversionTable;
        private TextBox Date;
        private TextBox noOfVisitor;
        private TextBox salesConversion;
        private TextBox transactionCount;
        private TextBox week;
        private TextBox visitor;
        private TextBox transactionCountBox;
        private TextBox conversionBox;
        private Table BranchStatisticsTable;
        private TextBox storeCodeBranchStatistics;
        private TextBox branchNameBranchStatistics;
        private TextBox changesBranchStatistics;
        private TextBox transactionBranchStatistics;
        private TextBox rankingBranchStatistics;
        private TextBox storeCodeHeader;
        private TextBox siteHeader;
        private TextBox thisWeekHeader;
        private TextBox turnInRateHeader;
        private TextBox changesTIRHeader;
        private TextBox sevenDayTrendHeader;
        private TextBox RankHeader;
        private DirectorySearcher directorySearcher1;
        private TextBox total;
        private TextBox textBox39;
        private TextBox textBox63;
        private TextBox salesConversionSum;
        private TextBox weeklyTrend;
        private TextBox dailyTrend;
        private TextBox visitorProfileTrend;
        private TextBox changesTop15Stores;
        private PictureBox pictureBox6;
        private PictureBox pictureBox9;
        private TextBox salesConversionBranchStatistics;
        private TextBox textBox57;
        private TextBox changesTop;
        private TextBox textBox67;
        private TextBox changesBottom;
        private TextBox salesAmountBranchStatistics;
        private Graph graphSevenDayTrend;
        private Graph graphSalesConversionMonthly;
        private Graph graphSalesConversionWeekly;
        private Graph graphSalesConversionDaily;
        private Graph graphSalesConversionWeekday;
        private Graph graphSalesConversionWeekend;
        private TextBox weekdays;
        private TextBox weekend;
        private TextBox salesConversionBottom15Stores;
        private TextBox changesBottom15Stores;
        private TextBox textBox9;
        private TextBox changesHeader;
        private TextBox textBox16;
        private PictureBox pictureBox3;
        private TextBox errorBox;
        private TextBox top15storesTextBox;
        private TextBox bottom15storesTextBox;
        private TextBox valueBestPerformDay_txt;
        private Graph graph5;
        private TextBox leagueStatisticsSection;
        private TextBox GraphDataTextBox;
        /// <summary>
        /// The footer holds three HtmlTextBox items. These render a subset of HTML markup instead
        /// of plain text, so their values can carry formatting tags.
        /// </summary>
        private PageFooterSection pageFooterSection1;
        private HtmlTextBox htmlTextBoxFooterWatermark;
        private HtmlTextBox htmlTextBoxPageNumber;
        private HtmlTextBox htmlTextBoxReportCode;
        private Panel panel1;
        private TextBox errorMessage;
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;
        private Table dashboardTotalVisitors_table;
        private TextBox changesTotalVisitors_txt;
        private TextBox valueTotalVisitors_txt;
        private TextBox textBox22;
        private PictureBox changesTotalVisitors_picbox;
        private Graph trendTotalVisitors_graph;
        private TextBox titleTotalVisitor_txt;
        private Graph graph7;
        private Panel panel5;
        private Table dashboardSalesConversion_table;
        private TextBox changesSalesConversion_txt;
        private TextBox valueSalesConversion_txt;
        private TextBox textBox5;
        private PictureBox changesSalesConversion_picbox;
        private Graph trendSalesConversion_graph;
        private TextBox titleSalesConversion_txt;
        private Graph graph6;
        private Panel panel6;
        private Panel panel7;
        private Table dashboardBestPerformSite_table;
        private TextBox siteBestPerformSite_txt;
        private TextBox valueBestPerformSite_txt;
        private Graph graph4;
        private TextBox titleBestPerformSite_txt;
        private Panel sectionLeagueStatistics_panel;
        private Panel bottom15_panel;
        private Panel top15_panel;

        #endregion
        /// <summary>
        /// InitializeComponent is the only statement here. Any code added to this constructor that
        /// touches a layout field must come after that call, because the fields are still null
        /// before it.
        /// </summary>
        public SalesConversionWeekly()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }
    }
}
