/*
 * Builds a monthly visitor-count report for one company with Telerik Reporting. When the engine
 * raises NeedDataSource, the handler reads the nine report parameters and switches the thread
 * culture to the chosen language. It then picks branches from the whole company or from site tags,
 * narrowed to the user's granted branches for non-admin interactive requests, and fetches
 * non-predicted records for 24 months ending with the selected month. From that one list it takes
 * this month and the same month last year, computes top metrics, a twelve-month trend and a
 * per-branch ranking, and binds them to the items InitializeComponent lays out. A month with no
 * rows hides the content panels and shows an error text, and exceptions are logged rather than
 * rethrown.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.SingularService;
using TormeTo.Services.CompositeService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Linq.Expressions;
using System.Configuration;
using Telerik.Reporting.Drawing;
using System.Globalization;
using Telerik.Reporting.Processing;

namespace TormeTo
{
    /// <summary>
    /// Summary description for CompanyMonthlyReport.
    /// </summary>
    public class CompanyMonthlyReport : Telerik.Reporting.Report
    {
        #region "Global Var Declaration"

        string tormeToURL = ConfigurationManager.AppSettings["TormeToURL"];

        /// <summary>
        /// Static, so one list is shared by every instance of this report and every thread that
        /// renders one.
        /// </summary>
        public static List<BranchSummaryDailyReportViewModel> sevenDayTrendData;
        #endregion

        /// <summary>
        /// InitializeComponent also subscribes CompanyMonthlyReport_NeedDataSource, so no data is
        /// loaded until the engine processes the report.
        /// </summary>
        public CompanyMonthlyReport()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// sender is the processing-time report, and parameters are read from it by the exact names
        /// registered at the end of InitializeComponent.
        /// </summary>
        private void CompanyMonthlyReport_NeedDataSource(object sender, EventArgs e)
        {

            string telerik_DefaultFontName = Utility.Telerik_GetDefaultFontName();
            Int64 parseCompanyId = 0;

            int monthCount = 15;
            int fromFormWeekStartsWith = 30;
            int weekStartsWith = 0;
            bool showMaleFemale = false;
            // 1 means day-first and 2 means month-first; only the "Report Period" text uses it.
            int sqlDateFormat = 1;

            List<BranchSummaryDailyReportViewModel> patchGeneratedList = new List<BranchSummaryDailyReportViewModel>();
            List<FFBranchViewModel> filteredBranches = new List<FFBranchViewModel>();


            // Every service comes from the application's container, so this report depends on
            // MvcApplication.container being set up before rendering.
            FFCompositeService _FFCompositeService = MvcApplication.container.GetInstance<FFCompositeService>();

            var _service = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            var CompanyService = MvcApplication.container.GetInstance<CompanyService>();
            var CompanySettingService = MvcApplication.container.GetInstance<CompanySettingService>();
            var _FFBranchOperatingHourService = MvcApplication.container.GetInstance<FFBranchOperatingHourService>();
            var _FFBranchService = MvcApplication.container.GetInstance<FFBranchService>();
            var TagService = MvcApplication.container.GetInstance<SiteTagService>();
            var SpecialOperatingHourService = MvcApplication.container.GetInstance<FFBranchSpecialOperatingHourService>();
            var UserAccessService = MvcApplication.container.GetInstance<FFUserAccessService>();

            //START: Set default Font Family for Monthly Report
            _FFCompositeService.checkIfArialUnicodeInstalled();
            //END: Set default Font Family for Monthly Report

            Telerik.Reporting.Processing.Report report = (Telerik.Reporting.Processing.Report)sender;
            // Any failure below, including a bad culture name, an unparsable month or an empty
            // trend list, ends in the catch, which logs and returns without rethrowing.
            try
            {

                //START: Get Report Parameters Value
                string thisYearStartMonthStr = report.Parameters["Month"].Value.ToString();
                string dateFormat = report.Parameters["dateFormat"].Value.ToString();

                string CompanyCode = report.Parameters["CompanyCode"].Value.ToString();
                string CompanyName = report.Parameters["CompanyName"].Value.ToString();
                // Region carries a serialized string list; a null or empty value becomes an empty
                // list, which selects the company-wide branch path below.
                List<string> siteTagList = (!report.Parameters["Region"].IsNull() && !report.Parameters["Region"].Value.ToString().Equals("")) ? VariableExtension.Deserialize<List<string>>(report.Parameters["Region"].Value.ToString()) : VariableExtension.Deserialize<List<string>>("[]");
                string Language = report.Parameters["Language"].Value.ToString();
                string userRole = report.Parameters["userRole"].Value.ToString();
                string isEmailScheduler = report.Parameters["isEmailScheduler"].Value.ToString();
                string userName = report.Parameters["UserName"].Value.ToString();
                // Language must be a valid culture name, otherwise the CultureInfo constructor
                // throws and the catch logs it.
                CultureInfo selectedCI = new CultureInfo(Language);

                DateTime thisYearStartDate = new DateTime();
                // Month must be a full month name and a four-digit year in the selected language;
                // the parsed value is the first day of that month at midnight.
                thisYearStartDate = DateTime.ParseExact(thisYearStartMonthStr, "MMMM yyyy", selectedCI);
                // Any dateFormat other than "dateFirst" switches the period text to month-first
                // order.
                if (dateFormat != "dateFirst")
                {
                    sqlDateFormat = 2;
                }
                var dayOfWeek = thisYearStartDate.DayOfWeek;
                var day = selectedCI.DateTimeFormat.GetDayName(dayOfWeek);
                // The localized full month name is later uppercased into the report title.
                var month = selectedCI.DateTimeFormat.GetMonthName(thisYearStartDate.Month);

                // Setting both thread cultures makes the later ToString calls and
                // culture-dependent lookups, such as the CompanyMonthlyReportViewer strings,
                // follow the report language.
                CultureInfo newCI = new CultureInfo(Language);
                Thread.CurrentThread.CurrentUICulture = newCI;
                Thread.CurrentThread.CurrentCulture = newCI;

                Company thisCompany = CompanyService.GetCompany(CompanyCode);
                // The company setting supplies the first day of the week and the financial week
                // list used by the trend calculation.
                CompanySetting _companySetting = CompanySettingService.GetCompanySetting(w => w.CompanyId == thisCompany.ID);
                if (CompanyCode != "") parseCompanyId = CompanyService.GetCompany(CompanyCode).ID;
                else parseCompanyId = _companySetting.CompanyId;
                //END: Get Report Parameters Value

                DayOfWeek companyFirstDayOfWeek = DayOfWeek.Sunday;
                // "Sunday" and "Saturday" map directly, any other stored text maps to Monday, and
                // a missing setting also gives Monday.
                if (_companySetting != null)
                {
                    companyFirstDayOfWeek = (_companySetting.FirstDayOfWeek == "Sunday") ? DayOfWeek.Sunday : ((_companySetting.FirstDayOfWeek == "Saturday") ? DayOfWeek.Saturday : DayOfWeek.Monday);
                }
                else
                {
                    companyFirstDayOfWeek = DayOfWeek.Monday;
                }
                // Adding a month and subtracting a day gives the last day of the selected month
                // whatever its length.
                DateTime thisYearEndDate = thisYearStartDate.AddMonths(1).AddDays(-1);
                DateTime lastYearMonthStartDate = thisYearStartDate.AddYears(-1);
                DateTime lastYearMonthEndDate = lastYearMonthStartDate.AddMonths(1).AddDays(-1);
                // For selected month M of year Y, last year's month starts at M of Y-1 and
                // queryMinDate is month M+1 of Y-2, so the fetch spans 24 months: the twelve
                // months of last year's trend plus the twelve ending now.
                DateTime queryMinDate = lastYearMonthStartDate.AddMonths(-11);

                // The financial week list depends on the selected month and the company setting
                // and is passed to CalculateMonthlyTrend.
                FinancialYearVM financialYearVM = Utility.GetFinancialWeekList2(thisYearStartDate, _companySetting);
                string chartMonthName = selectedCI.DateTimeFormat.GetAbbreviatedMonthName(thisYearStartDate.Month);
                string thisYear = thisYearStartDate.ToString("yyyy");
                string lastYear = lastYearMonthStartDate.ToString("yyyy");

                //START: Get Patches //Ticket #3271

                if (siteTagList.Count == 0)
                {

                    // The condition reduces to "scheduler OR admin OR superadmin": a scheduled
                    // email or an admin or superadmin user sees every branch, while any other
                    // interactive user sees only granted branches.
                    if (!(!isEmailScheduler.Equals("True") && !userRole.Equals("admin")) || userRole.Equals("superadmin"))
                    {
                        // The company is resolved again by code to get the ID used to filter
                        // branches.
                        long selectedCompanyID = CompanyService.GetCompanyWhere(w => w.CompanyCode.Equals(thisCompany.CompanyCode)).ID;
                        // Only ID, name and code are projected, which is all
                        // GetBranchSummaryWeeklyReportWithSelectedBranch receives about each
                        // branch.
                        filteredBranches = _FFBranchService.GetBranches(w => w.CompanyId == selectedCompanyID).Select(s => new FFBranchViewModel { ID = s.ID, BranchName = s.BranchName, BranchCode = s.BranchCode }).ToList();

                        // Rows whose PatchStatus is "Predict" are dropped, so only recorded values
                        // reach the totals, and the list is ordered by Date.
                        patchGeneratedList = _service.GetBranchSummaryWeeklyReportWithSelectedBranch(filteredBranches, queryMinDate, thisYearEndDate).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();
                    }
                    else
                    {
                        // Branch IDs the named user has been granted, used to restrict the branch
                        // list.
                        var branchIDsUserAccess = UserAccessService.GetThisUserGrantedList(userName).Select(s => s.BranchId).ToList();
                        filteredBranches = _FFBranchService.GetBranches(w => branchIDsUserAccess.Contains(w.ID)).Select(s => new FFBranchViewModel { ID = s.ID, BranchName = s.BranchName, BranchCode = s.BranchCode }).ToList();

                        patchGeneratedList = _service.GetBranchSummaryWeeklyReportWithSelectedBranch(filteredBranches, queryMinDate, thisYearEndDate).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();
                    }
                }
                else
                {
                    if (!(!isEmailScheduler.Equals("True") && !userRole.Equals("admin")) || userRole.Equals("superadmin"))
                    {
                        // Tag-selected branches come straight from the tag service, with no
                        // separate company filter in this branch.
                        filteredBranches = TagService.GetBranchesWithAllSelectedSiteTags(siteTagList);

                        patchGeneratedList = _service.GetBranchSummaryWeeklyReportWithSelectedBranch(filteredBranches, queryMinDate, thisYearEndDate).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();
                    }
                    else
                    {
                        var branchIDsUserAccess = UserAccessService.GetThisUserGrantedList(userName).Select(s => s.BranchId).ToList();

                        // The tag result is intersected with the user's granted IDs, so a branch
                        // must both match the tags and be granted to appear.
                        filteredBranches = TagService.GetBranchesWithAllSelectedSiteTags(siteTagList).Where(w => branchIDsUserAccess.Contains(w.ID)).ToList();
                        patchGeneratedList = _service.GetBranchSummaryWeeklyReportWithSelectedBranch(filteredBranches, queryMinDate, thisYearEndDate).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();
                    }

                }

                // Both slices use inclusive bounds on ValueDateTime and come from the single
                // fetched list, so no second query is made.
                List<BranchSummaryDailyReportViewModel> thisYearMonthDailyRawData = patchGeneratedList.Where(w => w.ValueDateTime >= thisYearStartDate && w.ValueDateTime <= thisYearEndDate).ToList();
                List<BranchSummaryDailyReportViewModel> lastYearMonthDailyRawData = patchGeneratedList.Where(w => w.ValueDateTime >= lastYearMonthStartDate && w.ValueDateTime <= lastYearMonthEndDate).ToList();
                // Only an empty current month triggers the no-data layout; an empty last-year
                // month still renders, with "-" in place of comparisons.
                if ((thisYearMonthDailyRawData.Count <= 0 || thisYearMonthDailyRawData == null))
                {
                    //if row count is zero hide the report title and report date
                    reportTitle.Visible = false;
                    dayDate.Visible = false;
                    dashboardPanel.Visible = false;
                    section1Panel.Visible = false;
                    section2Panel.Visible = false;
                    errorMessage.Visible = true;
                    pageFooterSection1.Visible = false;
                    // errorBox text is transparent in the layout, so the code travels with the
                    // output without being visible.
                    errorBox.Value = "ERR102";
                    errorBox.Visible = true;
                    errorMessage.Visible = true;
                    errorMessage.Value = CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_ReportIsNotAvailable;
                }
                else
                {
                    // Visibility is set explicitly in both branches, so each branch alone decides
                    // which sections appear.
                    reportTitle.Visible = true;
                    dayDate.Visible = true;
                    dashboardPanel.Visible = true;
                    section1Panel.Visible = true;
                    section2Panel.Visible = true;
                    errorMessage.Visible = false;

                    //START: Top Matrics
                    BranchSummaryDailyReportViewModel topMatricData = _service.CalculateRetailMonthlyTopMatrics(thisYearMonthDailyRawData, lastYearMonthDailyRawData);

                    // Daily rows of the branch chosen as the top metric branch, in time order,
                    // feed the highest-visitors sparkline.
                    var filteredYearRowInSite = thisYearMonthDailyRawData.Where(w => w.BranchId == topMatricData.BranchId).OrderBy(o => o.ValueDateTime);
                    //END: Top Matrics

                    //START: Trend Chart Data (Last 12 month)
                    MonthlyDataViewModel _trendChartData = _service.CalculateMonthlyTrend(patchGeneratedList, thisYearStartDate, companyFirstDayOfWeek, financialYearVM, _companySetting, true);
                    // Rearrange flattens the trend into one row per month, with this year in
                    // ValueIn and the prior year in LastValuein.
                    List<BranchSummaryDailyReportViewModel> trendChartDataList = _service.Rearrange(_trendChartData);
                    // The scale range covers both series: max takes the larger and min the smaller
                    // of each month's pair; on an empty list Max throws and the catch handles it.
                    long maxValueInLastYearMonthDailyRawData1 = trendChartDataList.Max(m => (m.ValueIn > m.LastValuein) ? m.ValueIn : m.LastValuein);
                    long minValueInLastYearMonthDailyRawData1 = trendChartDataList.Min(m => (m.ValueIn < m.LastValuein) ? m.ValueIn : m.LastValuein);
                    // The denominator chosen from that range divides both series below, and the
                    // matching label format keeps axis labels consistent with the scaled values.
                    long denominatorMonthly = TelerikUtility.CheckValueDenominator(maxValueInLastYearMonthDailyRawData1, minValueInLastYearMonthDailyRawData1);
                    string trendChartlabelStringFormat = TelerikUtility.DenominatedStringFormat(denominatorMonthly);
                    // Only the first three characters of each month label pass through
                    // getLanguagePageName and the rest is appended unchanged, so every label must
                    // be at least three characters long.
                    var trendChartDisplayData = trendChartDataList.AsReadOnly().Select(s => new BranchSummaryDailyReportViewModel
                    {
                        ValueInDouble = (double)s.ValueIn / denominatorMonthly,
                        LastValueinDouble = (double)s.LastValuein / denominatorMonthly,
                        Month = Utility.getLanguagePageName(s.Month.Substring(0, 3), Language) + s.Month.Substring(3)
                    });
                    //END: Trend Chart Data (Last 12 month)

                    //START: Highest By Visitors
                    var _IEnum_patchGeneratedList = from c in thisYearMonthDailyRawData
                                                    group c by c.BranchId into g
                                                    select new BranchSummaryDailyReportViewModel
                                                    {
                                                        // One row per branch: LastValuein is -1 only when
                                                        // last year's month has no rows at all, which the
                                                        // layout shows as "-"; ValueInDiff is the rounded
                                                        // percentage change, for example 1,200 against 1,000
                                                        // gives (1200 - 1000) / 1000 × 100 = 20.00, and a
                                                        // branch whose last-year sum is 0 gets 0.0.
                                                        BranchId = g.Key,
                                                        BranchName = g.First().BranchName,
                                                        ValueIn = Convert.ToInt32(g.Sum(x => x.ValueIn)),

                                                        LastValuein = (lastYearMonthDailyRawData.Count > 0) ? ((lastYearMonthDailyRawData).Where(w => (w.BranchId == g.Key)).Sum(sum => sum.ValueIn)) : -1,
                                                        ValueInDiff = Math.Round(((lastYearMonthDailyRawData).Where(w => (w.BranchId == g.Key)).Sum(sum => sum.ValueIn)) > 0 ? (Convert.ToInt32(g.Sum(x => x.ValueIn)) - Convert.ToInt32((lastYearMonthDailyRawData).Where(w => (w.BranchId == g.Key)).Sum(sum => sum.ValueIn))) / Convert.ToDouble((lastYearMonthDailyRawData).Where(w => (w.BranchId == g.Key)).Sum(sum => sum.ValueIn)) * 100.0 : 0.0, 2),
                                                        Rank = 0
                                                    };

                    // Sorting by this month's total, highest first, decides the ranking; the
                    // grouping query runs here.
                    var yearStoreData = _IEnum_patchGeneratedList.OrderByDescending(o => o.ValueIn).ToList();

                    //ranking
                    int iRank = 1;
                    // Ranks are 1-based by sorted position, so branches with equal totals still
                    // receive different consecutive ranks.
                    foreach (BranchSummaryDailyReportViewModel i in yearStoreData)
                    {
                        i.Rank = iRank;

                        iRank++;
                    }
                    //END: Highest By Visitors

                    thisYearMonth_title.Value = chartMonthName + " " + thisYear;
                    // Both comparison titles use the abbreviated month name, so they differ only
                    // in the year.
                    lastYearMonth_title.Value = chartMonthName + " " + lastYear;
                    // Title is company name, localized "monthly report" text and the full month
                    // name, all uppercased.
                    reportTitle.Value = thisCompany.CompanyName.ToUpper() + " " + CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_MonthlyReport.ToUpper() + " (" + month.ToUpper() + ")";
                    totalChanges_title.Value = CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_ChangesPercentage;
                    highestVisitors_title.Value = CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_HighestVisitors;
                    last12Months_title.Value = CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_Last12Months.ToUpper();
                    monthlySiteSummary_title.Value = CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_MonthlySiteSummary.ToUpper();

                    thisYearMonth_tabletext.Value = chartMonthName + " " + thisYear;
                    lastYearMonth_tabletext.Value = chartMonthName + " " + lastYear;
                    changePercentage_tabletext.Value = CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_ChangesPercentage;
                    siteName_tabletext.Value = CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_SiteName;
                    rank_tabletext.Value = CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_Rank;
                    totalVisitorCount_tabletext.Value = CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_TotalVisitorCount;

                    // The period runs from the first to the last day of the selected month, in the
                    // order chosen by sqlDateFormat.
                    dayDate.Value = "Report Period: " + thisYearStartDate.ToString((sqlDateFormat == 1) ? "dd/MM/yyyy" : "MM/dd/yyyy")
                                    + " - " + thisYearEndDate.ToString((sqlDateFormat == 1) ? "dd/MM/yyyy" : "MM/dd/yyyy");

                    // The same metrics object is bound to all four dashboard tables; each table's
                    // single detail group renders its fields in one block.
                    thisYearTable.DataSource = topMatricData;
                    lastYearTable.DataSource = topMatricData;
                    highestStoreTable.DataSource = topMatricData;
                    changesTable.DataSource = topMatricData;
                    // The site summary table lists one row per branch in rank order.
                    monthlySiteSummary_table.DataSource = yearStoreData;

                    //START: Plot Graph
                    TelerikUtility.PlotAreaGraph_NoAxes(thisYearMonth_areaGraph.ToString(), thisYearMonth_areaGraph, thisYearMonthDailyRawData, "=Fields.ValueDateTime", "=Fields.ValueIn");
                    TelerikUtility.PlotAreaGraph_NoAxes(lastYearMonth_areaGraph.ToString(), lastYearMonth_areaGraph, lastYearMonthDailyRawData, "=Fields.ValueDateTime", "=Fields.ValueIn");
                    TelerikUtility.PlotAreaGraph_NoAxes(highestVisitors_areaGraph.ToString(), highestVisitors_areaGraph, filteredYearRowInSite, "=Fields.ValueDateTime", "=Fields.ValueIn");
                    // The trend chart plots the scaled ValueInDouble and LastValueinDouble against
                    // Month, with labels formatted from the same denominator.
                    TelerikUtility.PlotBarLineGraph_1YAxisLabel(last12Months_barLineGraph.ToString(),last12Months_barLineGraph, trendChartDisplayData, "=Fields.Month", "Month",
                                                                        CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_NoofVisitor, "=Fields.ValueInDouble", 
                                                                        CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_Last12Months, "=Fields.LastValueinDouble", CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_LastYearSameMonth,
                                                                        telerik_DefaultFontName, trendChartlabelStringFormat, 
                                                                        string.Empty, 270, Telerik.Reporting.GraphItemPosition.Left);
                    //END: Plot Graph
                }


            }
            catch (Exception ex)
            {
                // The log entry carries the report type name, the current user and the raw
                // parameters; rendering continues with whatever layout state was reached.
                VariableExtension.WriteExceptionLog(ex, new object[] { "TelerikReport-" + this.GetType().Name, MyHelper.UserName, report.Parameters });
            }
        }

        /// <summary>
        /// Lays out the page and registers the nine parameter names the handler reads, then
        /// subscribes NeedDataSource, so renaming a parameter here requires the same change in the
        /// handler. Cell expressions test LastValuein &gt;= 0, which ties them to the -1 no-data
        /// value set by the per-branch grouping.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.Reporting.TableGroup tableGroup1 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup2 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup3 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup4 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup5 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup6 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup7 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup8 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup9 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup10 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup11 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup12 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup13 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup14 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup15 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup16 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup17 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup18 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup19 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup20 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup21 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup22 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup23 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup24 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup25 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup26 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup27 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup28 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup29 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.TableGroup tableGroup30 = new Telerik.Reporting.TableGroup();
            Telerik.Reporting.ReportParameter reportParameter1 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter2 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter3 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter4 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter5 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter6 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter7 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter8 = new Telerik.Reporting.ReportParameter();
            Telerik.Reporting.ReportParameter reportParameter9 = new Telerik.Reporting.ReportParameter();
            this.highestVisitors_title = new Telerik.Reporting.TextBox();
            this.thisYearMonth_title = new Telerik.Reporting.TextBox();
            this.totalChanges_title = new Telerik.Reporting.TextBox();
            this.lastYearMonth_title = new Telerik.Reporting.TextBox();
            this.siteName_tabletext = new Telerik.Reporting.TextBox();
            this.rank_tabletext = new Telerik.Reporting.TextBox();
            this.thisYearMonth_tabletext = new Telerik.Reporting.TextBox();
            this.lastYearMonth_tabletext = new Telerik.Reporting.TextBox();
            this.changePercentage_tabletext = new Telerik.Reporting.TextBox();
            this.totalVisitorCount_tabletext = new Telerik.Reporting.TextBox();
            this.detail = new Telerik.Reporting.DetailSection();
            this.reportTitle = new Telerik.Reporting.TextBox();
            this.dayDate = new Telerik.Reporting.TextBox();
            this.errorMessage = new Telerik.Reporting.TextBox();
            this.dashboardPanel = new Telerik.Reporting.Panel();
            this.highestStoreTable = new Telerik.Reporting.Table();
            this.highestVisitors_value = new Telerik.Reporting.TextBox();
            this.highestVisitors_siteName = new Telerik.Reporting.TextBox();
            this.highestVisitors_areaGraph = new Telerik.Reporting.Graph();
            this.panel3 = new Telerik.Reporting.Panel();
            this.thisYearTable = new Telerik.Reporting.Table();
            this.thisYearMonth_areaGraph = new Telerik.Reporting.Graph();
            this.thisYearMonth_value = new Telerik.Reporting.TextBox();
            this.changesTable = new Telerik.Reporting.Table();
            this.textBox62 = new Telerik.Reporting.TextBox();
            this.totalChanges_mainValue = new Telerik.Reporting.TextBox();
            this.totalChanges_picbox = new Telerik.Reporting.PictureBox();
            this.textBox69 = new Telerik.Reporting.TextBox();
            this.panel4 = new Telerik.Reporting.Panel();
            this.panel5 = new Telerik.Reporting.Panel();
            this.lastYearTable = new Telerik.Reporting.Table();
            this.lastYearMonth_areaGraph = new Telerik.Reporting.Graph();
            this.lastYearMonth_value = new Telerik.Reporting.TextBox();
            this.section1Panel = new Telerik.Reporting.Panel();
            this.last12Months_title = new Telerik.Reporting.TextBox();
            this.shape1 = new Telerik.Reporting.Shape();
            this.last12Months_barLineGraph = new Telerik.Reporting.Graph();
            this.section2Panel = new Telerik.Reporting.Panel();
            this.monthlySiteSummary_title = new Telerik.Reporting.TextBox();
            this.shape2 = new Telerik.Reporting.Shape();
            this.panel1 = new Telerik.Reporting.Panel();
            this.monthlySiteSummary_table = new Telerik.Reporting.Table();
            this.textBox9 = new Telerik.Reporting.TextBox();
            this.textBox14 = new Telerik.Reporting.TextBox();
            this.textBox18 = new Telerik.Reporting.TextBox();
            this.textBox25 = new Telerik.Reporting.TextBox();
            this.textBox28 = new Telerik.Reporting.TextBox();
            this.textBox31 = new Telerik.Reporting.TextBox();
            this.pictureBox1 = new Telerik.Reporting.PictureBox();
            this.errorBox = new Telerik.Reporting.TextBox();
            this.valueErrorBox = new Telerik.Reporting.TextBox();
            this.pageFooterSection1 = new Telerik.Reporting.PageFooterSection();
            this.htmlTextBoxFooterWatermark = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxPageNumber = new Telerik.Reporting.HtmlTextBox();
            this.htmlTextBoxReportCode = new Telerik.Reporting.HtmlTextBox();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            // 
            // highestVisitors_title
            // 
            this.highestVisitors_title.Name = "highestVisitors_title";
            this.highestVisitors_title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.5058324337005615D), Telerik.Reporting.Drawing.Unit.Cm(0.48000001907348633D));
            this.highestVisitors_title.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.highestVisitors_title.Style.Font.Name = "Arial Unicode MS";
            this.highestVisitors_title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.highestVisitors_title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.highestVisitors_title.Value = "Highest Visitors";
            // 
            // thisYearMonth_title
            // 
            this.thisYearMonth_title.Name = "thisYearMonth_title";
            this.thisYearMonth_title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.505833387374878D), Telerik.Reporting.Drawing.Unit.Cm(0.47999998927116394D));
            this.thisYearMonth_title.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.thisYearMonth_title.Style.Font.Name = "Arial Unicode MS";
            this.thisYearMonth_title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.thisYearMonth_title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.thisYearMonth_title.Value = "=Fields.Month";
            // 
            // totalChanges_title
            // 
            this.totalChanges_title.Name = "totalChanges_title";
            this.totalChanges_title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.506528377532959D), Telerik.Reporting.Drawing.Unit.Cm(0.47999998927116394D));
            this.totalChanges_title.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.totalChanges_title.Style.Font.Name = "Arial Unicode MS";
            this.totalChanges_title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.totalChanges_title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.totalChanges_title.Value = "Changes";
            // 
            // lastYearMonth_title
            // 
            this.lastYearMonth_title.Name = "lastYearMonth_title";
            this.lastYearMonth_title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.505833148956299D), Telerik.Reporting.Drawing.Unit.Cm(0.47999998927116394D));
            this.lastYearMonth_title.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.lastYearMonth_title.Style.Font.Name = "Arial Unicode MS";
            this.lastYearMonth_title.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.lastYearMonth_title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.lastYearMonth_title.Value = "=Fields.LastYearMonth";
            // 
            // siteName_tabletext
            // 
            this.siteName_tabletext.Name = "siteName_tabletext";
            this.siteName_tabletext.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.8568772077560425D), Telerik.Reporting.Drawing.Unit.Inch(0.3770833909511566D));
            this.siteName_tabletext.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.siteName_tabletext.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.siteName_tabletext.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.siteName_tabletext.Style.Font.Bold = true;
            this.siteName_tabletext.Style.Font.Name = "Arial Unicode MS";
            this.siteName_tabletext.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.siteName_tabletext.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.siteName_tabletext.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.siteName_tabletext.Value = "Site Name";
            // 
            // rank_tabletext
            // 
            this.rank_tabletext.Name = "rank_tabletext";
            this.rank_tabletext.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.46364516019821167D), Telerik.Reporting.Drawing.Unit.Inch(0.3770833909511566D));
            this.rank_tabletext.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.rank_tabletext.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.rank_tabletext.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.rank_tabletext.Style.Font.Bold = true;
            this.rank_tabletext.Style.Font.Name = "Arial Unicode MS";
            this.rank_tabletext.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.rank_tabletext.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.rank_tabletext.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.rank_tabletext.Value = "Rank";
            // 
            // thisYearMonth_tabletext
            // 
            this.thisYearMonth_tabletext.Name = "thisYearMonth_tabletext";
            this.thisYearMonth_tabletext.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2755141258239746D), Telerik.Reporting.Drawing.Unit.Inch(0.18611107766628265D));
            this.thisYearMonth_tabletext.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.thisYearMonth_tabletext.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.thisYearMonth_tabletext.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.thisYearMonth_tabletext.Style.Font.Bold = true;
            this.thisYearMonth_tabletext.Style.Font.Name = "Arial Unicode MS";
            this.thisYearMonth_tabletext.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.thisYearMonth_tabletext.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.thisYearMonth_tabletext.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.thisYearMonth_tabletext.StyleName = "";
            // 
            // lastYearMonth_tabletext
            // 
            this.lastYearMonth_tabletext.Name = "lastYearMonth_tabletext";
            this.lastYearMonth_tabletext.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2167954444885254D), Telerik.Reporting.Drawing.Unit.Inch(0.18611107766628265D));
            this.lastYearMonth_tabletext.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.lastYearMonth_tabletext.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.lastYearMonth_tabletext.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.lastYearMonth_tabletext.Style.Font.Bold = true;
            this.lastYearMonth_tabletext.Style.Font.Name = "Arial Unicode MS";
            this.lastYearMonth_tabletext.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.lastYearMonth_tabletext.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.lastYearMonth_tabletext.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.lastYearMonth_tabletext.StyleName = "";
            // 
            // changePercentage_tabletext
            // 
            this.changePercentage_tabletext.Name = "changePercentage_tabletext";
            this.changePercentage_tabletext.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.4543187618255615D), Telerik.Reporting.Drawing.Unit.Inch(0.18611106276512146D));
            this.changePercentage_tabletext.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.changePercentage_tabletext.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.changePercentage_tabletext.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.changePercentage_tabletext.Style.Font.Bold = true;
            this.changePercentage_tabletext.Style.Font.Name = "Arial Unicode MS";
            this.changePercentage_tabletext.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.changePercentage_tabletext.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.changePercentage_tabletext.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.changePercentage_tabletext.StyleName = "";
            this.changePercentage_tabletext.Value = "Changes (%)";
            // 
            // totalVisitorCount_tabletext
            // 
            this.totalVisitorCount_tabletext.Name = "totalVisitorCount_tabletext";
            this.totalVisitorCount_tabletext.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.9466285705566406D), Telerik.Reporting.Drawing.Unit.Inch(0.19097231328487396D));
            this.totalVisitorCount_tabletext.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.totalVisitorCount_tabletext.Style.BorderStyle.Top = Telerik.Reporting.Drawing.BorderType.Solid;
            this.totalVisitorCount_tabletext.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.totalVisitorCount_tabletext.Style.Font.Bold = true;
            this.totalVisitorCount_tabletext.Style.Font.Name = "Arial Unicode MS";
            this.totalVisitorCount_tabletext.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.totalVisitorCount_tabletext.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.totalVisitorCount_tabletext.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.totalVisitorCount_tabletext.Value = "Total Visitor Count";
            // 
            // detail
            // 
            this.detail.CanShrink = true;
            this.detail.Height = Telerik.Reporting.Drawing.Unit.Inch(7.6582159996032715D);
            this.detail.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.reportTitle,
            this.dayDate,
            this.errorMessage,
            this.dashboardPanel,
            this.section1Panel,
            this.section2Panel,
            this.errorBox,
            this.valueErrorBox});
            this.detail.KeepTogether = true;
            this.detail.Name = "detail";
            this.detail.PageBreak = Telerik.Reporting.PageBreak.After;
            this.detail.Style.BorderColor.Default = System.Drawing.Color.FromArgb(120, 124, 130);
            // 
            // reportTitle
            // 
            this.reportTitle.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0D), Telerik.Reporting.Drawing.Unit.Inch(0D));
            this.reportTitle.Name = "reportTitle";
            this.reportTitle.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.65248680114746D), Telerik.Reporting.Drawing.Unit.Cm(0.699999988079071D));
            this.reportTitle.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.reportTitle.Style.Font.Name = "Arial Unicode MS";
            this.reportTitle.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(13D);
            this.reportTitle.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.reportTitle.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.reportTitle.Value = "";
            // 
            // dayDate
            // 
            this.dayDate.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.27566930651664734D));
            this.dayDate.Name = "dayDate";
            this.dayDate.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.949759006500244D), Telerik.Reporting.Drawing.Unit.Inch(0.16433046758174896D));
            this.dayDate.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.dayDate.Style.Font.Name = "Arial Unicode MS";
            this.dayDate.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(8D);
            this.dayDate.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.dayDate.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.dayDate.Value = "dayDate";
            // 
            // errorMessage
            // 
            this.errorMessage.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.941853719879873E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.44007864594459534D));
            this.errorMessage.Name = "errorMessage";
            this.errorMessage.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.949759006500244D), Telerik.Reporting.Drawing.Unit.Inch(0.24361109733581543D));
            this.errorMessage.Style.Color = System.Drawing.Color.Brown;
            this.errorMessage.Style.Font.Name = "Arial Unicode MS";
            this.errorMessage.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.errorMessage.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorMessage.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorMessage.Value = "";
            // 
            // dashboardPanel
            // 
            this.dashboardPanel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.highestStoreTable,
            this.panel3,
            this.thisYearTable,
            this.changesTable,
            this.panel4,
            this.panel5,
            this.lastYearTable});
            this.dashboardPanel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.7367721796035767D));
            this.dashboardPanel.Name = "dashboardPanel";
            this.dashboardPanel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.65248680114746D), Telerik.Reporting.Drawing.Unit.Cm(3.647498369216919D));
            // 
            // highestStoreTable
            // 
            this.highestStoreTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.5058324337005615D)));
            this.highestStoreTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.6400005221366882D)));
            this.highestStoreTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.5341667532920837D)));
            this.highestStoreTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.7458335161209106D)));
            this.highestStoreTable.Body.SetCellContent(0, 0, this.highestVisitors_value);
            this.highestStoreTable.Body.SetCellContent(1, 0, this.highestVisitors_siteName);
            this.highestStoreTable.Body.SetCellContent(2, 0, this.highestVisitors_areaGraph);
            tableGroup1.Name = "tableGroup3";
            tableGroup1.ReportItem = this.highestVisitors_title;
            this.highestStoreTable.ColumnGroups.Add(tableGroup1);
            this.highestStoreTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.highestVisitors_value,
            this.highestVisitors_siteName,
            this.highestVisitors_areaGraph,
            this.highestVisitors_title});
            this.highestStoreTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(13.189741134643555D), Telerik.Reporting.Drawing.Unit.Cm(0.5962151885032654D));
            this.highestStoreTable.Name = "highestStoreTable";
            tableGroup3.Name = "group44";
            tableGroup4.Name = "group45";
            tableGroup5.Name = "group51";
            tableGroup2.ChildGroups.Add(tableGroup3);
            tableGroup2.ChildGroups.Add(tableGroup4);
            tableGroup2.ChildGroups.Add(tableGroup5);
            tableGroup2.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup2.Name = "detailTableGroup2";
            this.highestStoreTable.RowGroups.Add(tableGroup2);
            this.highestStoreTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.5058324337005615D), Telerik.Reporting.Drawing.Unit.Cm(2.400000810623169D));
            // 
            // highestVisitors_value
            // 
            this.highestVisitors_value.Format = "{0:N0}";
            this.highestVisitors_value.Name = "highestVisitors_value";
            this.highestVisitors_value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.5058324337005615D), Telerik.Reporting.Drawing.Unit.Cm(0.6400005221366882D));
            this.highestVisitors_value.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.highestVisitors_value.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.highestVisitors_value.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.highestVisitors_value.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.highestVisitors_value.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.highestVisitors_value.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.highestVisitors_value.Style.Font.Bold = true;
            this.highestVisitors_value.Style.Font.Name = "Arial Unicode MS";
            this.highestVisitors_value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.highestVisitors_value.Style.LineColor = System.Drawing.Color.DarkGray;
            this.highestVisitors_value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.highestVisitors_value.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.highestVisitors_value.Value = "=Fields.HighestStoreVisitorCount";
            // 
            // highestVisitors_siteName
            // 
            this.highestVisitors_siteName.Name = "highestVisitors_siteName";
            this.highestVisitors_siteName.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.5058324337005615D), Telerik.Reporting.Drawing.Unit.Cm(0.5341667532920837D));
            this.highestVisitors_siteName.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.highestVisitors_siteName.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.highestVisitors_siteName.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.highestVisitors_siteName.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.highestVisitors_siteName.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.highestVisitors_siteName.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.highestVisitors_siteName.Style.Font.Bold = false;
            this.highestVisitors_siteName.Style.Font.Name = "Arial Unicode MS";
            this.highestVisitors_siteName.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(11D);
            this.highestVisitors_siteName.Style.LineColor = System.Drawing.Color.DarkGray;
            this.highestVisitors_siteName.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.highestVisitors_siteName.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.highestVisitors_siteName.StyleName = "";
            this.highestVisitors_siteName.Value = "=Fields.BranchName";
            // 
            // highestVisitors_areaGraph
            // 
            this.highestVisitors_areaGraph.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.highestVisitors_areaGraph.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.highestVisitors_areaGraph.Name = "highestVisitors_areaGraph";
            this.highestVisitors_areaGraph.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.highestVisitors_areaGraph.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.highestVisitors_areaGraph.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.5058324337005615D), Telerik.Reporting.Drawing.Unit.Cm(0.7458335161209106D));
            this.highestVisitors_areaGraph.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.highestVisitors_areaGraph.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.highestVisitors_areaGraph.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.highestVisitors_areaGraph.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.highestVisitors_areaGraph.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.highestVisitors_areaGraph.Style.Font.Bold = true;
            this.highestVisitors_areaGraph.Style.Font.Name = "Arial Unicode MS";
            this.highestVisitors_areaGraph.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.highestVisitors_areaGraph.Style.LineColor = System.Drawing.Color.DarkGray;
            this.highestVisitors_areaGraph.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.highestVisitors_areaGraph.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.highestVisitors_areaGraph.StyleName = "";
            // 
            // panel3
            // 
            this.panel3.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(4.359476566314697D), Telerik.Reporting.Drawing.Unit.Cm(0.5962151885032654D));
            this.panel3.Name = "panel3";
            this.panel3.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.6056337952613831D), Telerik.Reporting.Drawing.Unit.Cm(2.3999998569488525D));
            // 
            // thisYearTable
            // 
            this.thisYearTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.505833387374878D)));
            this.thisYearTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.6400001049041748D)));
            this.thisYearTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(1.2799999713897705D)));
            this.thisYearTable.Body.SetCellContent(1, 0, this.thisYearMonth_areaGraph);
            this.thisYearTable.Body.SetCellContent(0, 0, this.thisYearMonth_value);
            tableGroup6.Name = "tableGroup3";
            tableGroup6.ReportItem = this.thisYearMonth_title;
            this.thisYearTable.ColumnGroups.Add(tableGroup6);
            this.thisYearTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.thisYearMonth_value,
            this.thisYearMonth_areaGraph,
            this.thisYearMonth_title});
            this.thisYearTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.8534427285194397D), Telerik.Reporting.Drawing.Unit.Cm(0.5962151885032654D));
            this.thisYearTable.Name = "thisYearTable";
            tableGroup8.Name = "group44";
            tableGroup9.Name = "group45";
            tableGroup7.ChildGroups.Add(tableGroup8);
            tableGroup7.ChildGroups.Add(tableGroup9);
            tableGroup7.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup7.Name = "detailTableGroup2";
            this.thisYearTable.RowGroups.Add(tableGroup7);
            this.thisYearTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.505833387374878D), Telerik.Reporting.Drawing.Unit.Cm(2.4000000953674316D));
            // 
            // thisYearMonth_areaGraph
            // 
            this.thisYearMonth_areaGraph.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.thisYearMonth_areaGraph.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.thisYearMonth_areaGraph.Name = "thisYearMonth_areaGraph";
            this.thisYearMonth_areaGraph.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.thisYearMonth_areaGraph.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.thisYearMonth_areaGraph.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.505833387374878D), Telerik.Reporting.Drawing.Unit.Cm(1.2799999713897705D));
            this.thisYearMonth_areaGraph.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.thisYearMonth_areaGraph.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.thisYearMonth_areaGraph.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.thisYearMonth_areaGraph.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.thisYearMonth_areaGraph.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.thisYearMonth_areaGraph.Style.Font.Bold = true;
            this.thisYearMonth_areaGraph.Style.Font.Name = "Arial Unicode MS";
            this.thisYearMonth_areaGraph.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.thisYearMonth_areaGraph.Style.LineColor = System.Drawing.Color.DarkGray;
            this.thisYearMonth_areaGraph.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.thisYearMonth_areaGraph.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.thisYearMonth_areaGraph.StyleName = "";
            // 
            // thisYearMonth_value
            // 
            this.thisYearMonth_value.Format = "{0:N0}";
            this.thisYearMonth_value.Name = "thisYearMonth_value";
            this.thisYearMonth_value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.505833387374878D), Telerik.Reporting.Drawing.Unit.Cm(0.6400001049041748D));
            this.thisYearMonth_value.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.thisYearMonth_value.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.thisYearMonth_value.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.thisYearMonth_value.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.thisYearMonth_value.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.thisYearMonth_value.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.thisYearMonth_value.Style.Font.Bold = true;
            this.thisYearMonth_value.Style.Font.Name = "Arial Unicode MS";
            this.thisYearMonth_value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.thisYearMonth_value.Style.LineColor = System.Drawing.Color.DarkGray;
            this.thisYearMonth_value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.thisYearMonth_value.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.thisYearMonth_value.Value = "=Fields.ValueIn";
            // 
            // changesTable
            // 
            this.changesTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.7217842936515808D)));
            this.changesTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(0.5162783861160278D)));
            this.changesTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(2.268465518951416D)));
            this.changesTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.6400001049041748D)));
            this.changesTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(1.2799999713897705D)));
            this.changesTable.Body.SetCellContent(0, 0, this.textBox62);
            this.changesTable.Body.SetCellContent(0, 2, this.totalChanges_mainValue);
            this.changesTable.Body.SetCellContent(0, 1, this.totalChanges_picbox);
            this.changesTable.Body.SetCellContent(1, 0, this.textBox69, 1, 3);
            tableGroup11.Name = "group50";
            tableGroup12.Name = "group49";
            tableGroup13.Name = "group48";
            tableGroup10.ChildGroups.Add(tableGroup11);
            tableGroup10.ChildGroups.Add(tableGroup12);
            tableGroup10.ChildGroups.Add(tableGroup13);
            tableGroup10.Name = "tableGroup3";
            tableGroup10.ReportItem = this.totalChanges_title;
            this.changesTable.ColumnGroups.Add(tableGroup10);
            this.changesTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox62,
            this.totalChanges_picbox,
            this.totalChanges_mainValue,
            this.textBox69,
            this.totalChanges_title});
            this.changesTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(9.077178955078125D), Telerik.Reporting.Drawing.Unit.Cm(0.5962151885032654D));
            this.changesTable.Name = "changesTable";
            tableGroup15.Name = "group44";
            tableGroup16.Name = "group45";
            tableGroup14.ChildGroups.Add(tableGroup15);
            tableGroup14.ChildGroups.Add(tableGroup16);
            tableGroup14.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup14.Name = "detailTableGroup2";
            this.changesTable.RowGroups.Add(tableGroup14);
            this.changesTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.50652813911438D), Telerik.Reporting.Drawing.Unit.Cm(2.4000000953674316D));
            // 
            // textBox62
            // 
            this.textBox62.Name = "textBox62";
            this.textBox62.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.7217845320701599D), Telerik.Reporting.Drawing.Unit.Cm(0.6400001049041748D));
            this.textBox62.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox62.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox62.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox62.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox62.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox62.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox62.Style.Font.Bold = true;
            this.textBox62.Style.Font.Name = "Arial Unicode MS";
            this.textBox62.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.textBox62.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox62.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox62.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            // 
            // totalChanges_mainValue
            // 
            this.totalChanges_mainValue.Format = "{0:N2}";
            this.totalChanges_mainValue.Name = "totalChanges_mainValue";
            this.totalChanges_mainValue.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(2.268465518951416D), Telerik.Reporting.Drawing.Unit.Cm(0.6400001049041748D));
            this.totalChanges_mainValue.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.totalChanges_mainValue.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.totalChanges_mainValue.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.totalChanges_mainValue.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.totalChanges_mainValue.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.totalChanges_mainValue.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.totalChanges_mainValue.Style.Font.Bold = true;
            this.totalChanges_mainValue.Style.Font.Name = "Arial Unicode MS";
            this.totalChanges_mainValue.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.totalChanges_mainValue.Style.LineColor = System.Drawing.Color.DarkGray;
            this.totalChanges_mainValue.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.totalChanges_mainValue.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.totalChanges_mainValue.Value = "=IIF(Fields.LastValuein >= 0, (TormeTo.Helper.TelerikUtility.FormatDouble(Fields.ValueInDiff)) + \"%\", \"  -\")\r\n\r\n";
            // 
            // totalChanges_picbox
            // 
            this.totalChanges_picbox.Bindings.Add(new Telerik.Reporting.Binding("Value", "=TormeTo.Helper.TelerikUtility.GetDiffImage(IIF(Fields.LastValuein >= 0, Fields.ValueInDiff, CDbl(0)))"));
            this.totalChanges_picbox.MimeType = "";
            this.totalChanges_picbox.Name = "totalChanges_picbox";
            this.totalChanges_picbox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.5162783265113831D), Telerik.Reporting.Drawing.Unit.Cm(0.6400001049041748D));
            this.totalChanges_picbox.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.totalChanges_picbox.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.totalChanges_picbox.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.totalChanges_picbox.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.totalChanges_picbox.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.totalChanges_picbox.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.totalChanges_picbox.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.totalChanges_picbox.Style.Font.Bold = true;
            this.totalChanges_picbox.Style.Font.Name = "Arial Unicode MS";
            this.totalChanges_picbox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.totalChanges_picbox.Style.LineColor = System.Drawing.Color.DarkGray;
            this.totalChanges_picbox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.totalChanges_picbox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.totalChanges_picbox.StyleName = "";
            this.totalChanges_picbox.Value = "";
            // 
            // textBox69
            // 
            this.textBox69.Name = "textBox69";
            this.textBox69.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.506528377532959D), Telerik.Reporting.Drawing.Unit.Cm(1.279999852180481D));
            this.textBox69.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.textBox69.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.textBox69.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.textBox69.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.textBox69.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox69.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox69.Style.Font.Bold = false;
            this.textBox69.Style.Font.Name = "Arial Unicode MS";
            this.textBox69.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(6D);
            this.textBox69.Style.LineColor = System.Drawing.Color.DarkGray;
            this.textBox69.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox69.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox69.StyleName = "";
            this.textBox69.Value = "";
            // 
            // panel4
            // 
            this.panel4.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(8.471344947814941D), Telerik.Reporting.Drawing.Unit.Cm(0.5962151885032654D));
            this.panel4.Name = "panel4";
            this.panel4.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.6056337952613831D), Telerik.Reporting.Drawing.Unit.Cm(2.3999998569488525D));
            // 
            // panel5
            // 
            this.panel5.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(12.583907127380371D), Telerik.Reporting.Drawing.Unit.Cm(0.5962162613868713D));
            this.panel5.Name = "panel5";
            this.panel5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(0.6056337952613831D), Telerik.Reporting.Drawing.Unit.Cm(2.3999998569488525D));
            // 
            // lastYearTable
            // 
            this.lastYearTable.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Cm(3.505833148956299D)));
            this.lastYearTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(0.6400001049041748D)));
            this.lastYearTable.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Cm(1.2799999713897705D)));
            this.lastYearTable.Body.SetCellContent(1, 0, this.lastYearMonth_areaGraph);
            this.lastYearTable.Body.SetCellContent(0, 0, this.lastYearMonth_value);
            tableGroup17.Name = "tableGroup3";
            tableGroup17.ReportItem = this.lastYearMonth_title;
            this.lastYearTable.ColumnGroups.Add(tableGroup17);
            this.lastYearTable.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.lastYearMonth_value,
            this.lastYearMonth_areaGraph,
            this.lastYearMonth_title});
            this.lastYearTable.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(4.965310573577881D), Telerik.Reporting.Drawing.Unit.Cm(0.5962165594100952D));
            this.lastYearTable.Name = "lastYearTable";
            tableGroup19.Name = "group44";
            tableGroup20.Name = "group45";
            tableGroup18.ChildGroups.Add(tableGroup19);
            tableGroup18.ChildGroups.Add(tableGroup20);
            tableGroup18.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup18.Name = "detailTableGroup2";
            this.lastYearTable.RowGroups.Add(tableGroup18);
            this.lastYearTable.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.505833148956299D), Telerik.Reporting.Drawing.Unit.Cm(2.4000000953674316D));
            // 
            // lastYearMonth_areaGraph
            // 
            this.lastYearMonth_areaGraph.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.lastYearMonth_areaGraph.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.lastYearMonth_areaGraph.Name = "lastYearMonth_areaGraph";
            this.lastYearMonth_areaGraph.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.lastYearMonth_areaGraph.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Cm(0D);
            this.lastYearMonth_areaGraph.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.505833148956299D), Telerik.Reporting.Drawing.Unit.Cm(1.279999852180481D));
            this.lastYearMonth_areaGraph.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.lastYearMonth_areaGraph.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.lastYearMonth_areaGraph.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.lastYearMonth_areaGraph.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.lastYearMonth_areaGraph.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.lastYearMonth_areaGraph.Style.Font.Bold = true;
            this.lastYearMonth_areaGraph.Style.Font.Name = "Arial Unicode MS";
            this.lastYearMonth_areaGraph.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.lastYearMonth_areaGraph.Style.LineColor = System.Drawing.Color.DarkGray;
            this.lastYearMonth_areaGraph.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.lastYearMonth_areaGraph.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.lastYearMonth_areaGraph.StyleName = "";
            // 
            // lastYearMonth_value
            // 
            this.lastYearMonth_value.Format = "{0:N0}";
            this.lastYearMonth_value.Name = "lastYearMonth_value";
            this.lastYearMonth_value.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(3.505833148956299D), Telerik.Reporting.Drawing.Unit.Cm(0.6400001049041748D));
            this.lastYearMonth_value.Style.BorderColor.Bottom = System.Drawing.Color.Gainsboro;
            this.lastYearMonth_value.Style.BorderColor.Left = System.Drawing.Color.Transparent;
            this.lastYearMonth_value.Style.BorderColor.Right = System.Drawing.Color.Transparent;
            this.lastYearMonth_value.Style.BorderColor.Top = System.Drawing.Color.Transparent;
            this.lastYearMonth_value.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.lastYearMonth_value.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.lastYearMonth_value.Style.Font.Bold = true;
            this.lastYearMonth_value.Style.Font.Name = "Arial Unicode MS";
            this.lastYearMonth_value.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(16D);
            this.lastYearMonth_value.Style.LineColor = System.Drawing.Color.DarkGray;
            this.lastYearMonth_value.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.lastYearMonth_value.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.lastYearMonth_value.Value = "=IIF(Fields.LastValuein >= 0, Fields.LastValuein, \"-\")";
            // 
            // section1Panel
            // 
            this.section1Panel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.last12Months_title,
            this.shape1,
            this.last12Months_barLineGraph});
            this.section1Panel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.0001022426295094192D), Telerik.Reporting.Drawing.Unit.Cm(5.3844709396362305D));
            this.section1Panel.Name = "section1Panel";
            this.section1Panel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.652587890625D), Telerik.Reporting.Drawing.Unit.Cm(9.260794639587402D));
            // 
            // last12Months_title
            // 
            this.last12Months_title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.21156653761863708D), Telerik.Reporting.Drawing.Unit.Cm(0.6465970277786255D));
            this.last12Months_title.Name = "last12Months_title";
            this.last12Months_title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.15065574645996D), Telerik.Reporting.Drawing.Unit.Cm(1.0002003908157349D));
            this.last12Months_title.Style.Color = System.Drawing.Color.FromArgb(239, 124, 174);
            this.last12Months_title.Style.Font.Name = "Arial Unicode MS";
            this.last12Months_title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.last12Months_title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.last12Months_title.Value = "";
            // 
            // shape1
            // 
            this.shape1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.5967974662780762D));
            this.shape1.Name = "shape1";
            this.shape1.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.65248680114746D), Telerik.Reporting.Drawing.Unit.Cm(0.05000000074505806D));
            this.shape1.Style.Color = System.Drawing.Color.FromArgb(239, 124, 174);
            // 
            // last12Months_barLineGraph
            // 
            this.last12Months_barLineGraph.Legend.Style.LineColor = System.Drawing.Color.LightGray;
            this.last12Months_barLineGraph.Legend.Style.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.last12Months_barLineGraph.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.08329308032989502D), Telerik.Reporting.Drawing.Unit.Inch(0.8037405014038086D));
            this.last12Months_barLineGraph.Name = "last12Months_barLineGraph";
            this.last12Months_barLineGraph.PlotAreaStyle.LineColor = System.Drawing.Color.LightGray;
            this.last12Months_barLineGraph.PlotAreaStyle.LineWidth = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.last12Months_barLineGraph.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.752227306365967D), Telerik.Reporting.Drawing.Unit.Inch(2.689465045928955D));
            // 
            // section2Panel
            // 
            this.section2Panel.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.monthlySiteSummary_title,
            this.shape2,
            this.panel1});
            this.section2Panel.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.00010119967919308692D), Telerik.Reporting.Drawing.Unit.Cm(14.645466804504395D));
            this.section2Panel.Name = "section2Panel";
            this.section2Panel.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.949797630310059D), Telerik.Reporting.Drawing.Unit.Cm(4.530755519866943D));
            // 
            // monthlySiteSummary_title
            // 
            this.monthlySiteSummary_title.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0.21156653761863708D), Telerik.Reporting.Drawing.Unit.Cm(0.5113275051116943D));
            this.monthlySiteSummary_title.Name = "monthlySiteSummary_title";
            this.monthlySiteSummary_title.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.191213607788086D), Telerik.Reporting.Drawing.Unit.Cm(1.0029778480529785D));
            this.monthlySiteSummary_title.Style.Color = System.Drawing.Color.FromArgb(255, 128, 0);
            this.monthlySiteSummary_title.Style.Font.Name = "Arial Unicode MS";
            this.monthlySiteSummary_title.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(24D);
            this.monthlySiteSummary_title.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Top;
            this.monthlySiteSummary_title.Value = "";
            // 
            // shape2
            // 
            this.shape2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Cm(0D), Telerik.Reporting.Drawing.Unit.Cm(1.4643055200576782D));
            this.shape2.Name = "shape2";
            this.shape2.ShapeType = new Telerik.Reporting.Drawing.Shapes.LineShape(Telerik.Reporting.Drawing.Shapes.LineDirection.EW);
            this.shape2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Cm(17.652387619018555D), Telerik.Reporting.Drawing.Unit.Cm(0.05000000074505806D));
            this.shape2.Style.Color = System.Drawing.Color.FromArgb(255, 128, 0);
            // 
            // panel1
            // 
            this.panel1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.monthlySiteSummary_table});
            this.panel1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(3.9365557313431054E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.5962622165679932D));
            this.panel1.Name = "panel1";
            this.panel1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.949797630310059D), Telerik.Reporting.Drawing.Unit.Inch(1.1875D));
            // 
            // monthlySiteSummary_table
            // 
            this.monthlySiteSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.8568772077560425D)));
            this.monthlySiteSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.4636448621749878D)));
            this.monthlySiteSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.2755142450332642D)));
            this.monthlySiteSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(1.2167956829071045D)));
            this.monthlySiteSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.30365991592407227D)));
            this.monthlySiteSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.2464408576488495D)));
            this.monthlySiteSummary_table.Body.Columns.Add(new Telerik.Reporting.TableBodyColumn(Telerik.Reporting.Drawing.Unit.Inch(0.9042180180549622D)));
            this.monthlySiteSummary_table.Body.Rows.Add(new Telerik.Reporting.TableBodyRow(Telerik.Reporting.Drawing.Unit.Inch(0.23958343267440796D)));
            this.monthlySiteSummary_table.Body.SetCellContent(0, 0, this.textBox9);
            this.monthlySiteSummary_table.Body.SetCellContent(0, 1, this.textBox14);
            this.monthlySiteSummary_table.Body.SetCellContent(0, 2, this.textBox18);
            this.monthlySiteSummary_table.Body.SetCellContent(0, 4, this.textBox25);
            this.monthlySiteSummary_table.Body.SetCellContent(0, 3, this.textBox28);
            this.monthlySiteSummary_table.Body.SetCellContent(0, 6, this.textBox31);
            this.monthlySiteSummary_table.Body.SetCellContent(0, 5, this.pictureBox1);
            tableGroup21.Name = "tableGroup";
            tableGroup21.ReportItem = this.siteName_tabletext;
            tableGroup22.Name = "tableGroup1";
            tableGroup22.ReportItem = this.rank_tabletext;
            tableGroup24.Name = "group10";
            tableGroup24.ReportItem = this.thisYearMonth_tabletext;
            tableGroup25.Name = "group14";
            tableGroup25.ReportItem = this.lastYearMonth_tabletext;
            tableGroup27.Name = "group7";
            tableGroup28.Name = "group18";
            tableGroup29.Name = "group16";
            tableGroup26.ChildGroups.Add(tableGroup27);
            tableGroup26.ChildGroups.Add(tableGroup28);
            tableGroup26.ChildGroups.Add(tableGroup29);
            tableGroup26.Name = "group12";
            tableGroup26.ReportItem = this.changePercentage_tabletext;
            tableGroup23.ChildGroups.Add(tableGroup24);
            tableGroup23.ChildGroups.Add(tableGroup25);
            tableGroup23.ChildGroups.Add(tableGroup26);
            tableGroup23.Name = "tableGroup2";
            tableGroup23.ReportItem = this.totalVisitorCount_tabletext;
            this.monthlySiteSummary_table.ColumnGroups.Add(tableGroup21);
            this.monthlySiteSummary_table.ColumnGroups.Add(tableGroup22);
            this.monthlySiteSummary_table.ColumnGroups.Add(tableGroup23);
            this.monthlySiteSummary_table.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.textBox9,
            this.textBox14,
            this.textBox18,
            this.textBox28,
            this.textBox25,
            this.pictureBox1,
            this.textBox31,
            this.siteName_tabletext,
            this.rank_tabletext,
            this.totalVisitorCount_tabletext,
            this.thisYearMonth_tabletext,
            this.lastYearMonth_tabletext,
            this.changePercentage_tabletext});
            this.monthlySiteSummary_table.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.4051929712295532D), Telerik.Reporting.Drawing.Unit.Inch(0.20725038647651672D));
            this.monthlySiteSummary_table.Name = "monthlySiteSummary_table";
            tableGroup30.Groupings.Add(new Telerik.Reporting.Grouping(null));
            tableGroup30.Name = "detailTableGroup";
            this.monthlySiteSummary_table.RowGroups.Add(tableGroup30);
            this.monthlySiteSummary_table.RowHeadersPrintOnEveryPage = true;
            this.monthlySiteSummary_table.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(6.26715087890625D), Telerik.Reporting.Drawing.Unit.Inch(0.616666853427887D));
            this.monthlySiteSummary_table.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            // 
            // textBox9
            // 
            this.textBox9.Name = "textBox9";
            this.textBox9.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.856877088546753D), Telerik.Reporting.Drawing.Unit.Inch(0.23958341777324677D));
            this.textBox9.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox9.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox9.Style.Font.Name = "Arial Unicode MS";
            this.textBox9.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox9.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D);
            this.textBox9.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0.05000000074505806D);
            this.textBox9.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox9.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox9.Value = "=Fields.BranchName";
            // 
            // textBox14
            // 
            this.textBox14.Name = "textBox14";
            this.textBox14.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.46364519000053406D), Telerik.Reporting.Drawing.Unit.Inch(0.23958341777324677D));
            this.textBox14.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox14.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox14.Style.Font.Name = "Arial Unicode MS";
            this.textBox14.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox14.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox14.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox14.Value = "=Fields.Rank";
            // 
            // textBox18
            // 
            this.textBox18.Format = "{0:N0}";
            this.textBox18.Name = "textBox18";
            this.textBox18.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2755141258239746D), Telerik.Reporting.Drawing.Unit.Inch(0.23958343267440796D));
            this.textBox18.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox18.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox18.Style.Font.Name = "Arial Unicode MS";
            this.textBox18.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox18.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox18.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox18.Value = "=Fields.ValueIn";
            // 
            // textBox25
            // 
            this.textBox25.Name = "textBox25";
            this.textBox25.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.30365991592407227D), Telerik.Reporting.Drawing.Unit.Inch(0.23958343267440796D));
            this.textBox25.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox25.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox25.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox25.Style.Font.Name = "Arial Unicode MS";
            this.textBox25.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox25.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox25.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox25.StyleName = "";
            // 
            // textBox28
            // 
            this.textBox28.Format = "{0:N0}";
            this.textBox28.Name = "textBox28";
            this.textBox28.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.2167954444885254D), Telerik.Reporting.Drawing.Unit.Inch(0.23958343267440796D));
            this.textBox28.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox28.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox28.Style.Font.Name = "Arial Unicode MS";
            this.textBox28.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox28.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.textBox28.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox28.StyleName = "";
            this.textBox28.Value = "=IIF(Fields.LastValuein >= 0, Fields.LastValuein, \"-\")";
            // 
            // textBox31
            // 
            this.textBox31.Format = "{0:N2}";
            this.textBox31.Name = "textBox31";
            this.textBox31.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.9042180776596069D), Telerik.Reporting.Drawing.Unit.Inch(0.23958343267440796D));
            this.textBox31.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.textBox31.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.textBox31.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.textBox31.Style.Font.Name = "Arial Unicode MS";
            this.textBox31.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.textBox31.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.textBox31.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.textBox31.StyleName = "";
            this.textBox31.Value = "=IIF(Fields.LastValuein >= 0, TormeTo.Helper.TelerikUtility.FormatDouble(Fields.ValueInDiff), \"  -\")";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Bindings.Add(new Telerik.Reporting.Binding("Value", "=TormeTo.Helper.TelerikUtility.GetDiffImage(IIF(Fields.LastValuein >= 0, Fields.ValueInDiff, CDbl(0)))"));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.2464408576488495D), Telerik.Reporting.Drawing.Unit.Inch(0.23958343267440796D));
            this.pictureBox1.Sizing = Telerik.Reporting.Drawing.ImageSizeMode.ScaleProportional;
            this.pictureBox1.Style.BorderStyle.Default = Telerik.Reporting.Drawing.BorderType.Dashed;
            this.pictureBox1.Style.BorderStyle.Left = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox1.Style.BorderStyle.Right = Telerik.Reporting.Drawing.BorderType.Solid;
            this.pictureBox1.Style.Color = System.Drawing.Color.FromArgb(73, 75, 75);
            this.pictureBox1.Style.Font.Name = "Arial Unicode MS";
            this.pictureBox1.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(10D);
            this.pictureBox1.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.pictureBox1.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.pictureBox1.StyleName = "";
            // 
            // errorBox
            // 
            this.errorBox.CanGrow = false;
            this.errorBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(4.0213268221123144E-05D), Telerik.Reporting.Drawing.Unit.Inch(0.44007840752601624D));
            this.errorBox.Multiline = false;
            this.errorBox.Name = "errorBox";
            this.errorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7147700190544128D), Telerik.Reporting.Drawing.Unit.Inch(0.2436116337776184D));
            this.errorBox.Style.Color = System.Drawing.Color.Transparent;
            this.errorBox.Style.Font.Name = "Microsoft Sans Serif";
            this.errorBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.errorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.errorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.errorBox.Style.Visible = true;
            this.errorBox.Value = "";
            // 
            // valueErrorBox
            // 
            this.valueErrorBox.CanGrow = false;
            this.valueErrorBox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.7083735466003418D), Telerik.Reporting.Drawing.Unit.Inch(0.44007840752601624D));
            this.valueErrorBox.Multiline = false;
            this.valueErrorBox.Name = "valueErrorBox";
            this.valueErrorBox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.7147700190544128D), Telerik.Reporting.Drawing.Unit.Inch(0.2436116337776184D));
            this.valueErrorBox.Style.Color = System.Drawing.Color.Transparent;
            this.valueErrorBox.Style.Font.Name = "Microsoft Sans Serif";
            this.valueErrorBox.Style.Font.Size = Telerik.Reporting.Drawing.Unit.Point(9D);
            this.valueErrorBox.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Center;
            this.valueErrorBox.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.valueErrorBox.Style.Visible = true;
            this.valueErrorBox.Value = "";
            // 
            // pageFooterSection1
            // 
            this.pageFooterSection1.Height = Telerik.Reporting.Drawing.Unit.Inch(0.9100000262260437D);
            this.pageFooterSection1.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.htmlTextBoxFooterWatermark,
            this.htmlTextBoxPageNumber,
            this.htmlTextBoxReportCode});
            this.pageFooterSection1.Name = "pageFooterSection1";
            // 
            // htmlTextBoxFooterWatermark
            // 
            this.htmlTextBoxFooterWatermark.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.09378942102193832D), Telerik.Reporting.Drawing.Unit.Inch(0.6111111044883728D));
            this.htmlTextBoxFooterWatermark.Name = "htmlTextBoxFooterWatermark";
            this.htmlTextBoxFooterWatermark.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(3.8702423572540283D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxFooterWatermark.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBoxFooterWatermark.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Left;
            this.htmlTextBoxFooterWatermark.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxFooterWatermark.Style.Visible = true;
            this.htmlTextBoxFooterWatermark.Value = "<span style=\"font-size: 13px; font-family: consolas\"><span style=\"font-size: 13px; font-family: consolas\">Generated by Fensatix Analytics Manager V8</span></span>";
            // 
            // htmlTextBoxPageNumber
            // 
            this.htmlTextBoxPageNumber.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.732186317443848D), Telerik.Reporting.Drawing.Unit.Inch(0.6111111044883728D));
            this.htmlTextBoxPageNumber.Name = "htmlTextBoxPageNumber";
            this.htmlTextBoxPageNumber.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxPageNumber.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBoxPageNumber.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxPageNumber.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxPageNumber.Style.Visible = true;
            this.htmlTextBoxPageNumber.Value = "{PageNumber}/{PageCount}";
            // 
            // htmlTextBoxReportCode
            // 
            this.htmlTextBoxReportCode.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(5.732186317443848D), Telerik.Reporting.Drawing.Unit.Inch(0.3944159746170044D));
            this.htmlTextBoxReportCode.Name = "htmlTextBoxReportCode";
            this.htmlTextBoxReportCode.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(0.899852454662323D), Telerik.Reporting.Drawing.Unit.Inch(0.21661746501922607D));
            this.htmlTextBoxReportCode.Style.Font.Name = "Arial Unicode MS";
            this.htmlTextBoxReportCode.Style.TextAlign = Telerik.Reporting.Drawing.HorizontalAlign.Right;
            this.htmlTextBoxReportCode.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.htmlTextBoxReportCode.Style.Visible = true;
            this.htmlTextBoxReportCode.Value = "&nbsp;RE-CMR01";
            // 
            // CompanyMonthlyReport
            // 
            this.DocumentName = "Telerik Report Template";
            this.Items.AddRange(new Telerik.Reporting.ReportItemBase[] {
            this.detail,
            this.pageFooterSection1});
            this.Name = "TelerikReportTemplate";
            this.PageSettings.ContinuousPaper = false;
            this.PageSettings.Landscape = false;
            this.PageSettings.Margins = new Telerik.Reporting.Drawing.MarginsU(Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(20D), Telerik.Reporting.Drawing.Unit.Mm(24D), Telerik.Reporting.Drawing.Unit.Mm(15D));
            this.PageSettings.PaperKind = System.Drawing.Printing.PaperKind.Letter;
            reportParameter1.Name = "Month";
            reportParameter2.Name = "CompanyCode";
            reportParameter3.Name = "CompanyName";
            reportParameter4.Name = "Region";
            reportParameter5.Name = "Language";
            reportParameter6.Name = "dateFormat";
            reportParameter7.Name = "userRole";
            reportParameter8.Name = "isEmailScheduler";
            reportParameter9.Name = "UserName";
            this.ReportParameters.Add(reportParameter1);
            this.ReportParameters.Add(reportParameter2);
            this.ReportParameters.Add(reportParameter3);
            this.ReportParameters.Add(reportParameter4);
            this.ReportParameters.Add(reportParameter5);
            this.ReportParameters.Add(reportParameter6);
            this.ReportParameters.Add(reportParameter7);
            this.ReportParameters.Add(reportParameter8);
            this.ReportParameters.Add(reportParameter9);
            this.Style.BorderStyle.Bottom = Telerik.Reporting.Drawing.BorderType.Solid;
            this.Style.Font.Name = "Calibri Light";
            this.Style.Padding.Left = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Style.Padding.Right = Telerik.Reporting.Drawing.Unit.Inch(0D);
            this.Style.VerticalAlign = Telerik.Reporting.Drawing.VerticalAlign.Middle;
            this.Width = Telerik.Reporting.Drawing.Unit.Inch(6.949877738952637D);
            this.NeedDataSource += new System.EventHandler(this.CompanyMonthlyReport_NeedDataSource);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();

        }

        private Telerik.Reporting.DetailSection detail;
        private Telerik.Reporting.TextBox reportTitle;
        private Telerik.Reporting.TextBox dayDate;
        private Telerik.Reporting.TextBox errorMessage;
        /// <summary>
        /// Hidden with the content panels when the selected month has no data.
        /// </summary>
        private Telerik.Reporting.PageFooterSection pageFooterSection1;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxFooterWatermark;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxPageNumber;
        private Telerik.Reporting.Panel dashboardPanel;
        private Telerik.Reporting.Table changesTable;
        private Telerik.Reporting.TextBox textBox62;
        /// <summary>
        /// Shows ValueInDiff with a "%" suffix only when LastValuein is not negative, otherwise a
        /// dash.
        /// </summary>
        private Telerik.Reporting.TextBox totalChanges_mainValue;
        /// <summary>
        /// Gets its image from GetDiffImage, which receives 0 when there is no last-year data.
        /// </summary>
        private Telerik.Reporting.PictureBox totalChanges_picbox;
        private Telerik.Reporting.TextBox textBox69;
        private Telerik.Reporting.TextBox totalChanges_title;
        private Telerik.Reporting.Table thisYearTable;
        private Telerik.Reporting.Graph thisYearMonth_areaGraph;
        private Telerik.Reporting.TextBox thisYearMonth_title;
        private Telerik.Reporting.Table highestStoreTable;
        private Telerik.Reporting.TextBox highestVisitors_value;
        private Telerik.Reporting.TextBox highestVisitors_siteName;
        private Telerik.Reporting.Graph highestVisitors_areaGraph;
        private Telerik.Reporting.TextBox highestVisitors_title;
        private Telerik.Reporting.Panel section1Panel;
        private Telerik.Reporting.TextBox last12Months_title;
        private Telerik.Reporting.Shape shape1;
        private Telerik.Reporting.Panel panel3;
        private Telerik.Reporting.Panel panel4;
        private Telerik.Reporting.Panel panel5;
        private Telerik.Reporting.HtmlTextBox htmlTextBoxReportCode;
        private Telerik.Reporting.TextBox thisYearMonth_value;
        private Telerik.Reporting.Table lastYearTable;
        private Telerik.Reporting.Graph lastYearMonth_areaGraph;
        /// <summary>
        /// Shows a dash instead of the -1 value when last year's month had no rows.
        /// </summary>
        private Telerik.Reporting.TextBox lastYearMonth_value;
        private Telerik.Reporting.TextBox lastYearMonth_title;
        private Telerik.Reporting.Panel section2Panel;
        private Telerik.Reporting.TextBox monthlySiteSummary_title;
        private Telerik.Reporting.Shape shape2;
        private Telerik.Reporting.Graph last12Months_barLineGraph;
        /// <summary>
        /// Receives the error code in the no-data path, next to the visible message in
        /// errorMessage.
        /// </summary>
        private Telerik.Reporting.TextBox errorBox;
        private Telerik.Reporting.TextBox valueErrorBox;
        private Telerik.Reporting.Panel panel1;
        /// <summary>
        /// Bound to the ranked per-branch list, and its header row repeats on every page.
        /// </summary>
        private Telerik.Reporting.Table monthlySiteSummary_table;
        private Telerik.Reporting.TextBox textBox9;
        private Telerik.Reporting.TextBox textBox14;
        private Telerik.Reporting.TextBox textBox18;
        private Telerik.Reporting.TextBox textBox25;
        private Telerik.Reporting.TextBox textBox28;
        private Telerik.Reporting.TextBox textBox31;
        private Telerik.Reporting.PictureBox pictureBox1;
        private Telerik.Reporting.TextBox siteName_tabletext;
        private Telerik.Reporting.TextBox rank_tabletext;
        private Telerik.Reporting.TextBox thisYearMonth_tabletext;
        private Telerik.Reporting.TextBox lastYearMonth_tabletext;
        private Telerik.Reporting.TextBox changePercentage_tabletext;
        private Telerik.Reporting.TextBox totalVisitorCount_tabletext;
    }
}
