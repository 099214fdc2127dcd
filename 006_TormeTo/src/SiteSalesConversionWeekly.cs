/*
 * Defines a Telerik Reporting report type whose fields hold references to its layout items: a
 * detail section, tables, text boxes, graphs, shapes, picture boxes, panels and a page footer with
 * HTML text boxes. Each instance reads a URL setting from the application configuration as it is
 * created. A public static view-model field holds one value that every instance shares. The
 * constructor leaves all set-up to InitializeComponent. The class is partial, so other parts of
 * the same type can read and assign these private fields directly.
 */
namespace TormeTo {
    #region using

    using System;
    using System.Windows.Forms;
    using Telerik.Reporting;
    using Telerik.Reporting.Drawing;
    using System.Configuration;

    using TormeTo.ViewModel;

    using Telerik.Reporting.Processing;

    #endregion
    /// <summary>
    /// Summary description for SiteSalesConversionWeekly.
    /// </summary>
    public partial class SiteSalesConversionWeekly : Telerik.Reporting.Report
    {
        /// <summary>
        /// Static, so one value is shared by every instance of the report in the process and by
        /// every thread that creates one. Whatever code assigns it last is what all instances see.
        /// It stays null until something assigns it. Being public, it can be set from outside the
        /// report, before or after an instance exists.
        /// </summary>
        public static BranchSummaryDailyReportViewModel leagueStatisticsRawData;

        /// <summary>
        /// None of the report item fields from here down has an initializer, so each stays null
        /// until it is assigned. Any code in the constructor that read one of them before the
        /// InitializeComponent call would throw NullReferenceException.
        /// </summary>
        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox dayDate;
        /// <summary>
        /// A Telerik Table item, which arranges its cells in rows and columns. Declaring the field
        /// does not attach cells, columns or a data source to it.
        /// </summary>
        private Telerik.Reporting.Table WeeklyConversionTable;
        private Telerik.Reporting.TextBox ThisStore;
        private Telerik.Reporting.TextBox leagueStatisticsSalesConversion;
        private Telerik.Reporting.TextBox companyRank;
        private Telerik.Reporting.TextBox textBox26;
        private Telerik.Reporting.TextBox LSWeeklyConversionSolesConversion;
        private Telerik.Reporting.TextBox CoRank;
        private Telerik.Reporting.TextBox WeeklyConversion;
        private Telerik.Reporting.Table CompanyTable;
        private Telerik.Reporting.TextBox Average;
        private Telerik.Reporting.TextBox AverageSalesConversion;
        private Telerik.Reporting.TextBox Lowest;
        private Telerik.Reporting.TextBox LowestSalesConversion;
        private Telerik.Reporting.TextBox Highest;
        private Telerik.Reporting.TextBox HighestSalesConversionLeague;
        private Telerik.Reporting.TextBox Range;
        private Telerik.Reporting.TextBox LSCompanySalesConversion;
        private Telerik.Reporting.TextBox Company;
        /// <summary>
        /// A further Table item. Like the other tables it only becomes part of the report's output
        /// once it is added to a section's or panel's item collection.
        /// </summary>
        private Telerik.Reporting.Table SalesConversionTable;
        private Telerik.Reporting.TextBox Week;
        private Telerik.Reporting.TextBox NoOfVisitor;
        private Telerik.Reporting.TextBox Transaction;
        private Telerik.Reporting.TextBox SalesConversionValue;
        private Telerik.Reporting.TextBox SCWeek;
        private Telerik.Reporting.TextBox SCNoofVisitor;
        private Telerik.Reporting.TextBox SCTransaction;
        private Telerik.Reporting.TextBox SCConversion;
        /// <summary>
        /// A Telerik Graph item, which draws a chart. Its series, axes and data source are not set
        /// by this declaration.
        /// </summary>
        private Telerik.Reporting.Graph monthlyTrendSalesConversion;
        private Telerik.Reporting.TextBox LeagueStatistics;
        private Telerik.Reporting.TextBox Note;
        /// <summary>
        /// A Shape item; shapes draw lines or figures rather than data.
        /// </summary>
        private Telerik.Reporting.Shape sectionLine;
        private Telerik.Reporting.TextBox SalesConversionSection;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.TextBox SCMonthlyTrend;
        private Telerik.Reporting.TextBox SCWeeklyTrend;
        private Telerik.Reporting.Graph weeklyTrendSalesConversion;
        private Telerik.Reporting.TextBox SCVisitorProfile;
        private Telerik.Reporting.Graph weekdayTrendSalesConversion;
        private Telerik.Reporting.Graph weekendTrendSalesConversion;
        private Telerik.Reporting.TextBox OTMonthlyTrend;
        private Telerik.Reporting.Shape shape2;
        private Telerik.Reporting.Graph monthlyTrendOutsideTraffic;
        private Telerik.Reporting.TextBox titleOutsideTrafficSection_txt;
        private Telerik.Reporting.Table OutsideTrafficTable;
        private Telerik.Reporting.TextBox Week2;
        private Telerik.Reporting.TextBox outsideTraffic2;
        private Telerik.Reporting.TextBox noOfVisitor2;
        private Telerik.Reporting.TextBox TurnInRate2;
        private Telerik.Reporting.TextBox OTWeek;
        private Telerik.Reporting.TextBox OTOutsideTraffic;
        private Telerik.Reporting.TextBox OTNoofVisitor;
        private Telerik.Reporting.TextBox OTTurnInRate;
        private Telerik.Reporting.TextBox OTWeeklyTrend;
        private Telerik.Reporting.Graph weeklyTrendOutsideTraffic;
        /// <summary>
        /// A PictureBox item, which displays an image. The declaration gives it no image source.
        /// </summary>
        private Telerik.Reporting.PictureBox OTWeeklyTrendTooltip;
        private Telerik.Reporting.TextBox OTDailyTrend;
        private Telerik.Reporting.Graph dailyTrendOutsideTraffic;
        private Telerik.Reporting.TextBox OTVisitorProfile;
        private Telerik.Reporting.Graph weekdayTrendOutsideTraffic;
        private Telerik.Reporting.Graph weekendTrendOutsideTraffic;
        private Telerik.Reporting.PictureBox OTDailyTrendTooltip;
        private Telerik.Reporting.PictureBox OTVisitorProfileTooltip;
        private Telerik.Reporting.Table overviewTable;
        private Telerik.Reporting.TextBox textBox82;
        private Telerik.Reporting.TextBox textBox84;
        private Telerik.Reporting.TextBox textBox3;
        private Telerik.Reporting.TextBox LastWeekSalesConversionValue;
        private Telerik.Reporting.TextBox HighestSalesConversionDay;
        private Telerik.Reporting.TextBox textBox6;
        private Telerik.Reporting.TextBox textBox10;
        private Telerik.Reporting.TextBox textBox11;
        private Telerik.Reporting.TextBox textBox13;
        private Telerik.Reporting.TextBox textBox15;
        private Telerik.Reporting.TextBox textBox17;
        private Telerik.Reporting.TextBox textBox21;
        private Telerik.Reporting.TextBox OutsideTrafficDiff;
        private Telerik.Reporting.TextBox textBox24;
        private Telerik.Reporting.TextBox textBox25;
        private Telerik.Reporting.TextBox TurnInRateDiff;
        private Telerik.Reporting.TextBox textBox28;
        private Telerik.Reporting.TextBox textBox29;
        private Telerik.Reporting.TextBox ValueInDiff;
        private Telerik.Reporting.TextBox textBox32;
        private Telerik.Reporting.TextBox textBox33;
        private Telerik.Reporting.TextBox textBox34;
        private Telerik.Reporting.TextBox textBox35;
        private Telerik.Reporting.TextBox textBox39;
        private Telerik.Reporting.TextBox textBox43;
        private Telerik.Reporting.TextBox textBox47;
        private Telerik.Reporting.TextBox textBox48;
        private Telerik.Reporting.TextBox textBox49;
        private Telerik.Reporting.TextBox textBox50;
        private Telerik.Reporting.TextBox textBox54;
        private Telerik.Reporting.TextBox textBox58;
        private Telerik.Reporting.TextBox textBox59;
        private Telerik.Reporting.TextBox textBox60;
        private Telerik.Reporting.TextBox textBox61;
        private Telerik.Reporting.TextBox textBox62;
        private Telerik.Reporting.TextBox textBox63;
        private Telerik.Reporting.TextBox textBox64;
        private Telerik.Reporting.TextBox textBox65;
        private Telerik.Reporting.TextBox textBox69;
        private Telerik.Reporting.TextBox textBox73;
        private Telerik.Reporting.TextBox textBox77;
        private Telerik.Reporting.TextBox textBox78;
        private Telerik.Reporting.TextBox textBox79;
        private Telerik.Reporting.TextBox textBox80;
        private Telerik.Reporting.TextBox textBox88;
        private Telerik.Reporting.TextBox textBox92;
        private Telerik.Reporting.TextBox textBox96;
        private Telerik.Reporting.TextBox textBox97;
        private Telerik.Reporting.TextBox textBox98;
        private Telerik.Reporting.TextBox textBox99;
        private Telerik.Reporting.TextBox ValueInTotal;
        private Telerik.Reporting.TextBox SalesConversionDiff;
        private Telerik.Reporting.TextBox HighestSalesConversion;
        private Telerik.Reporting.TextBox SalesConversion;
        private Telerik.Reporting.TextBox OutsideTraffic;
        private Telerik.Reporting.TextBox TurnInRate;
        private Telerik.Reporting.TextBox VisitorCount;
        private Telerik.Reporting.TextBox OutsideTrafficValue;
        private Telerik.Reporting.TextBox TurnInRateValue;
        private Telerik.Reporting.TextBox ValueIn;
        private Telerik.Reporting.TextBox ThisWeek;
        private Telerik.Reporting.TextBox textBox81;
        private Telerik.Reporting.TextBox LastWeek;
        private Telerik.Reporting.TextBox textBox83;
        private Telerik.Reporting.TextBox Changes;
        private Telerik.Reporting.TextBox textBox8;
        private Telerik.Reporting.TextBox BestPerformDay;
        /// <summary>
        /// Graph fields with generated-style numbered names; use them as they stand.
        /// </summary>
        private Telerik.Reporting.Graph graph2;
        private Telerik.Reporting.Graph graph11;
        private Telerik.Reporting.Graph graph12;
        private Telerik.Reporting.Graph graph13;
        private Telerik.Reporting.Graph graph14;
        private Telerik.Reporting.TextBox SCDailyTrend;
        private Telerik.Reporting.Graph dailyTrendSalesConversion;
        private Telerik.Reporting.PictureBox pictureBox2;
        private Telerik.Reporting.PictureBox pictureBox3;
        private Telerik.Reporting.PictureBox pictureBox4;
        private Telerik.Reporting.PictureBox pictureBox6;
        private Telerik.Reporting.TextBox SCTotal;
        private Telerik.Reporting.TextBox TotalNoOfVisitor;
        private Telerik.Reporting.TextBox TotalTransactionCount;
        private Telerik.Reporting.TextBox TotalSalesConversionValue;
        private Telerik.Reporting.TextBox OTTotal;
        private Telerik.Reporting.TextBox TotalOutsideTraffic;
        private Telerik.Reporting.TextBox TotalNoOfVisitor2;
        private Telerik.Reporting.TextBox TotalTurnInRate;
        private Telerik.Reporting.TextBox SCWeekends;
        private Telerik.Reporting.TextBox SCWeekdays;
        private Telerik.Reporting.TextBox OTWeekdays;
        private Telerik.Reporting.TextBox OTWeekends;
        /// <summary>
        /// A plain TextBox like the others; nothing here sets its text or visibility.
        /// </summary>
        private Telerik.Reporting.TextBox errorBox;
        private Telerik.Reporting.TextBox textBox1;
        private Telerik.Reporting.TextBox textBox5;
        private Telerik.Reporting.TextBox textBox12;
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox20;
        private Telerik.Reporting.TextBox textBox22;
        private Telerik.Reporting.TextBox textBox36;
        private Telerik.Reporting.TextBox textBox37;
        private Telerik.Reporting.TextBox textBox40;
        private Telerik.Reporting.TextBox textBox41;
        private Telerik.Reporting.TextBox textBox42;
        private Telerik.Reporting.TextBox weekendsDataNotAvailable_txt;
        private Telerik.Reporting.TextBox OTWeekendsDataNotAvailable_txt;
        /// <summary>
        /// A PageFooterSection is printed at the bottom of each page, not once per data row.
        /// </summary>
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        /// <summary>
        /// HtmlTextBox items render their value as formatted HTML-style text rather than as plain
        /// text.
        /// </summary>
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        /// <summary>
        /// Panels hold child report items, so the children move, and can be shown or hidden,
        /// together with the panel.
        /// </summary>
        private Telerik.Reporting.Panel panel1;
        private Telerik.Reporting.Panel sectionOutsideTraffic_panel;
        private Telerik.Reporting.Panel outsideTraffic2_panel;
        private Telerik.Reporting.TextBox errorMessage;
        private Telerik.Reporting.PictureBox OTMonthlyTrendTooltip;

        /// <summary>
        /// Filled by a field initializer, so it is read once for each new instance, before the
        /// constructor body and so before InitializeComponent runs.
        /// ConfigurationManager.AppSettings returns null when the TormeToURL key is missing, and
        /// that null is stored without a check. Once read, the value stays fixed for that instance.
        /// </summary>
        private string tormeToURL = ConfigurationManager.AppSettings["TormeToURL"];

        /// <summary>
        /// Takes no arguments and receives no data. The only work here is the InitializeComponent
        /// call, so any code added to this constructor must come after that call if it touches the
        /// report item fields.
        /// </summary>
        public SiteSalesConversionWeekly()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }
    }
}
