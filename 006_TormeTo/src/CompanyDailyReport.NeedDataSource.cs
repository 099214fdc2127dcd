/*
 * Fills a company daily report when the reporting engine asks for data. It reads the report
 * parameters and parses the date in the chosen day/month order. It then picks branches by site
 * tags, role and user grants, and loads that date's daily summary rows and hourly visitor rows.
 * Missing data, operating hours, day-off specials and each branch's local clock decide whether to
 * show an error code or the full report. For the full report it sets localized labels, binds the
 * overview and store tables, plots the overview area graphs and builds an hourly chart comparing
 * this week with last week on a shared scale.
 */
using TormeTo.App_Start;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Web.Mvc;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;

namespace TormeTo
{
    public partial class CompanyDailyReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Runs on the processing report passed as sender. Services are resolved before the try
        /// block, so a failure while resolving them or in the font check is not caught by the
        /// logging handler at the end.
        /// </summary>
        private void CompanyDailyReport_NeedDataSource(object sender, EventArgs e)
        {
            // The font name is used only for the hourly visitor chart near the end.
            string defaultFont = Utility.Telerik_GetDefaultFontName();
            long companyID = 0;
            DateTime startd = new DateTime();

            FFCompositeService _FFCompositeService = MvcApplication.container.GetInstance<FFCompositeService>();

            FFBranchSummaryDailyReportService _FFBranchSummaryDailyReportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            FFBranchSummaryHourlyReportService _FFBranchSummaryHourlyReportService = MvcApplication.container.GetInstance<FFBranchSummaryHourlyReportService>();
            CompanyService _CompanyService = MvcApplication.container.GetInstance<CompanyService>();
            CompanySettingService _CompanySettingService = MvcApplication.container.GetInstance<CompanySettingService>();
            FFBranchOperatingHourService _FFBranchOperatingHourService = MvcApplication.container.GetInstance<FFBranchOperatingHourService>();
            FFBranchSpecialOperatingHourService _FFBranchSpecialOperatingHourService = MvcApplication.container.GetInstance<FFBranchSpecialOperatingHourService>();
            SiteTagService _SiteTagService = MvcApplication.container.GetInstance<SiteTagService>();
            FFUserAccessService _FFUserAccessService = MvcApplication.container.GetInstance<FFUserAccessService>();

            FFBranchService _FFBranchService = MvcApplication.container.GetInstance<FFBranchService>();

            _FFCompositeService.checkIfArialUnicodeInstalled();

            // The same processing report supplies the parameters here and is passed to the
            // exception log in the catch block.
            Telerik.Reporting.Processing.Report report = (Telerik.Reporting.Processing.Report)sender;
            try
            {
                // Every parameter except Region is read through Value.ToString(), so a parameter
                // with a null value throws and ends in the catch block.
                string strDate = report.Parameters["Date"].Value.ToString();
                string dateFormatParm = report.Parameters["dateFormat"].Value.ToString();
                // A value of 1 means day-first and 2 means month-first; the same choice later
                // formats the latest data date and the chart hour labels.
                int dateFormat = 1;
                string companyCode = report.Parameters["CompanyCode"].Value.ToString();
                string companyName = report.Parameters["CompanyName"].Value.ToString();
                // A null or empty Region gives an empty tag list; otherwise the value is
                // deserialized as a list of strings, and an empty list means branches are chosen
                // without tags.
                List<string> siteTags = (report.Parameters["Region"].IsNull() || report.Parameters["Region"].Value.ToString().Equals(""))
                    ? "[]".Deserialize<List<string>>() : report.Parameters["Region"].Value.ToString().Deserialize<List<string>>();
                string Language = report.Parameters["Language"].Value.ToString();
                string userRole = report.Parameters["userRole"].Value.ToString();
                string isEmailScheduler = report.Parameters["isEmailScheduler"].Value.ToString();
                string UserName = report.Parameters["UserName"].Value.ToString();

                // An unknown Language name makes this constructor throw, which skips the whole
                // report body.
                CultureInfo cultureInfo = new CultureInfo(Language);

                // get by dateFormat
                DateTime today = new DateTime();
                if (dateFormatParm == "dateFirst")
                {
                    // The quoted '/' matches only a literal slash, while the plain '/' matches the
                    // culture's date separator. Listing both formats accepts either separator.
                    today = DateTime.ParseExact(strDate, new[] { "dd'/'MM'/'yyyy", "dd/MM/yyyy" }, cultureInfo, DateTimeStyles.None);
                }
                else
                {
                    // Any dateFormat value other than "dateFirst" is read as month-first.
                    today = DateTime.ParseExact(strDate, new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, cultureInfo, DateTimeStyles.None);
                    dateFormat = 2;
                }

                // The weekday is used twice: its localized name goes in the heading, and its int
                // value (Sunday is 0) filters the weekly operating hours.
                DayOfWeek day = today.DayOfWeek;
                var dayName = cultureInfo.DateTimeFormat.GetDayName(day);

                List<BranchSummaryDailyReportViewModel> vWData = new List<BranchSummaryDailyReportViewModel>();
                List<BranchSummaryHourlyReportViewModel> visitorHourData = new List<BranchSummaryHourlyReportViewModel>();
                List<BranchSummaryHourlyReportViewModel> visitorHourData_lastWeek = new List<BranchSummaryHourlyReportViewModel>();

                List<FFBranchViewModel> allBranches = new List<FFBranchViewModel>();

                // The company comes from the code parameter, and its ID selects the company
                // setting and, later, the time zones of all branches.
                Company company = _CompanyService.GetCompany(companyCode);
                CompanySetting companySetting = _CompanySettingService.GetCompanySetting(where: w => w.CompanyId == company.ID);

                if (companyCode != "") companyID = _CompanyService.GetCompany(companyCode).ID;
                else companyID = companySetting.CompanyId;

                int TotalTransactionCount = 0;

                // Starts as the requested date text. It is replaced below by the latest data date
                // in the same format, so a mismatch means there is no data for the requested day.
                string final_today = strDate;
                startd = today;
                // modify language by selected setting
                var culture = new CultureInfo(Language);

                // Both thread cultures are set, so culture-sensitive formatting later follows
                // Language. This covers the N0 hours text and the unquoted '/' in the chart hour
                // labels.
                Thread.CurrentThread.CurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = culture;

                // There are four ways to choose branches. Without tags, the scheduler or an admin
                // gets every company branch and other users get only their granted branches. With
                // tags, an admin gets branches carrying all selected tags, and other users get
                // those branches limited to their grants.
                if (siteTags.Count == 0)
                {
                    if (isEmailScheduler.Equals("True") || userRole.Equals("admin") || userRole.Equals("superadmin"))
                    {
                        // Get Branch by CompanyID
                        long companyID_FilterFeasibility = _CompanyService.GetCompanyWhere(w => w.CompanyCode.Equals(company.CompanyCode)).ID;
                        allBranches = _FFBranchService.GetBranches(w => w.CompanyId == companyID_FilterFeasibility).Select(s => new FFBranchViewModel
                        {
                            ID = s.ID,
                            BranchName = s.BranchName,
                            BranchCode = s.BranchCode
                        }).ToList();

                        // Get Branch Summary Daily Report
                        vWData = _FFBranchSummaryDailyReportService.GetBranchSummaryDailyReportWithSelectedBranch(allBranches, startd).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();

                        // Hourly visitor rows for the same branches and date, used for the
                        // overview graphs and the this-week series of the hourly chart.
                        visitorHourData = _FFBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(allBranches, startd, scReport: true);
                    }
                    else
                    {
                        // Get Branch by Share User Access BranchID
                        List<long> selectedBranchesID = _FFUserAccessService.GetThisUserGrantedList(UserName).Select(s => s.BranchId).ToList();

                        // Get Branch by CompanyID
                        allBranches = _FFBranchService.GetBranches(w => selectedBranchesID.Contains(w.ID)).Select(s => new FFBranchViewModel
                        {
                            ID = s.ID,
                            BranchName = s.BranchName,
                            BranchCode = s.BranchCode
                        }).ToList();

                        // Get Branch Summary Daily Report
                        vWData = _FFBranchSummaryDailyReportService.GetBranchSummaryDailyReportWithSelectedBranch(allBranches, startd).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();

                        visitorHourData = _FFBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(allBranches, startd, scReport: true);
                    }
                }
                else
                {
                    if (userRole.Equals("admin") || userRole.Equals("superadmin"))
                    {
                        // get siteTag branches
                        allBranches = _SiteTagService.GetBranchesWithAllSelectedSiteTags(siteTags);

                        // Get Branch Summary Daily Report
                        vWData = _FFBranchSummaryDailyReportService.GetBranchSummaryDailyReportWithSelectedBranch(allBranches, startd).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();

                        visitorHourData = _FFBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(allBranches, startd, scReport: true);
                    }
                    else
                    {
                        // The IDs of branches granted to this user, used to narrow the tagged
                        // branches.
                        List<long> branchIDsUserAccess = _FFUserAccessService.GetThisUserGrantedList(UserName).Select(s => s.BranchId).ToList();

                        allBranches = _SiteTagService.GetBranchesWithAllSelectedSiteTags(siteTags).Where(w => branchIDsUserAccess.Contains(w.ID)).ToList();

                        // Get Branch Summary Daily Report
                        vWData = _FFBranchSummaryDailyReportService.GetBranchSummaryDailyReportWithSelectedBranch(allBranches, startd).Where(x => x.PatchStatus != "Predict").OrderBy(x => x.Date).ToList();

                        visitorHourData = _FFBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(allBranches, startd, scReport: true);
                    }
                }

                // Ordering by timestamp keeps the overview graph points in time order.
                if (visitorHourData != null && visitorHourData.Count > 0) visitorHourData = visitorHourData.OrderBy(o => o.ValueDateTime).ToList();

                // Branch IDs come from the daily rows, not from allBranches, so a branch with no
                // daily row for the date is left out of the hours and day-off checks.
                List<long> branchIds = vWData.Select(s => s.BranchId).Distinct().ToList();
                // Keeps only working-day entries for this weekday; an empty result counts as "no
                // regular hours" in the error checks below.
                List<FFBranchOperatingHourViewModel> branchOperatingHourList = _FFBranchOperatingHourService.GetCompanyBranchOperatingHourList(branchIds).Where(x => x.isDayOff == false && x.Day == (int)day).ToList();


                //--Start: Checking of Weekday Operating Hours and Special Operating Hours for Day Off export
                List<FFBranchSpecialOperatingHour> branchSpecOperatingHourList = _FFBranchSpecialOperatingHourService.GetSiteSpecialOperatingHourList(where: w => branchIds.Contains(w.BranchId) && w.Date == startd);
                // Counts day-off special entries for the date. The day counts as off only when
                // that count equals the number of branches. For example, 3 branches with 3 day-off
                // entries set isDayOff, while 2 of 3 do not. Entries are counted, not distinct
                // branches.
                var dayOffChecker = 0;
                var isDayOff = false;
                if (branchSpecOperatingHourList != null)
                {
                    foreach (var branchSpecOpHour in branchSpecOperatingHourList)
                    {
                        if (branchSpecOpHour.isDayOff)
                        {
                            dayOffChecker += 1;
                        }
                    }
                    // With no branches and no special entries, 0 equals 0 and isDayOff becomes
                    // true. The error test below also needs at least one special entry before that
                    // flag matters.
                    if (dayOffChecker == branchIds.Count)
                    {
                        isDayOff = true;
                    }
                }
                //--End: Checking of WeekDay Operating Hours and SpecialOperating Hours for Day off export

                if (vWData.Count > 0)
                {
                    // The latest row sets final_today and the date is written in the input's own
                    // format, so the plain string comparison with strDate below works.
                    var vw = vWData.Where(x => x.PatchStatus != "Predict").OrderByDescending(o => o.Date).FirstOrDefault();
                    if (vw != null && vWData.Count > 0 && vw.PatchStatus != "Predict")
                    {
                        final_today = dateFormat == 2 ? vWData.Max(s => s.Date.ConvertToDateTime()).ToString("MM'/'dd'/'yyyy") : vWData.Max(s => s.Date.ConvertToDateTime()).ToString("dd'/'MM'/'yyyy");
                        // The total transactions decide later whether the sales conversion parts
                        // are shown.
                        TotalTransactionCount = vWData.Sum(s => s.TransactionCount);
                    }
                }

                var nowDateTime = DateTime.UtcNow;
                // Time zones are taken for all company branches, not only the selected ones. If
                // any Olson ID cannot be converted, allBranchTimezone stays empty and every clock
                // counter below stays zero.
                var allBranchTimezoneList = _FFCompositeService.GetAllBranches(company.ID, true).Select(s => TormeTo.Helper.Utility.OlsonTimeZoneToTimeZoneInfo(s.Timezone)).ToList();
                List<DateTime> allBranchTimezone = new List<DateTime>();
                if (!allBranchTimezoneList.Any(a => a == null))
                {
                    allBranchTimezone = allBranchTimezoneList.Select(s => TimeZoneInfo.ConvertTimeFromUtc(nowDateTime, s)).ToList();
                }

                int notshow = 0;
                int today1 = 0;
                int today2 = 0;
                // Each branch's current local time is measured against 06:00 on the report date.
                DateTime todaystart = startd.AddHours(6);
                DateTime branchLatestZone = DateTime.MinValue;
                DateTime branchEarliestZone = DateTime.MinValue;

                // Each branch clock is sorted into one bucket: before 06:00 of the report date
                // goes to notshow, within the next 24 hours goes to today1, and 24 to 48 hours
                // goes to today2. For example, 14:00 on the report date is 8 hours in (today1),
                // and 07:00 the next day is 25 hours in (today2). Clocks beyond 48 hours are not
                // counted.
                foreach (DateTime zoneTime in allBranchTimezone)
                {
                    if (branchLatestZone == DateTime.MinValue || DateTime.Compare(zoneTime, branchLatestZone) > 0)
                        branchLatestZone = zoneTime;
                    if (branchEarliestZone == DateTime.MinValue || DateTime.Compare(zoneTime, branchEarliestZone) < 0)
                        branchEarliestZone = zoneTime;

                    if (DateTime.Compare(zoneTime, todaystart) < 0)
                        notshow++;
                    else if ((zoneTime - todaystart).TotalHours < 24)
                        today1++;
                    else if ((zoneTime - todaystart).TotalDays < 2)
                        today2++;
                }

                // The report body is hidden if any of these holds: the latest data date differs
                // from the request, there are no daily or hourly rows, there are neither weekly
                // nor special hours, or all branches have a day off with special entries present.
                if (final_today != strDate || vWData.Count == 0 || visitorHourData.Count == 0 || (branchOperatingHourList.Count == 0 && branchSpecOperatingHourList.Count == 0) || (isDayOff == true && branchSpecOperatingHourList.Count > 0))
                {
                    reportTitle.Visible = false;
                    dayDate.Visible = false;
                    overviewPanel.Visible = false;
                    visitorCountsSectionPanel.Visible = false;

                    // ERR101 covers a missing regular schedule, unless every counted branch is
                    // still before 06:00. It also covers a day off set by special hours.
                    if ((branchOperatingHourList.Count == 0 && !(notshow != 0 && today1 == 0 && today2 == 0)) || (branchSpecOperatingHourList.Count > 0 && isDayOff))
                    {
                        errorBox.Value = "ERR101";
                    }
                    else if (notshow !=0 && today1 == 0 && today2 == 0)
                    {
                        errorBox.Value = "ERR107";
                        double endsoon = (todaystart.AddDays(1) - branchLatestZone).TotalHours;
                        if (endsoon <= 0.5) endsoon = 1;
                        valueErrorBox.Value = String.Format("{0:N0} {1}", endsoon, Helper.CompanyDailyReport.CompanyDailyReport_Hour_s);
                    }
                    else
                    {
                        // ERR102 covers the remaining cases, such as data missing for the
                        // requested date.
                        errorBox.Value = "ERR102";
                    }
                    // errorBox shows the code and errorMessage shows the localized "not available"
                    // text.
                    errorBox.Visible = true;
                    errorMessage.Visible = true;
                    errorMessage.Value = Helper.CompanyDailyReport.CompanyDailyReport_ReportIsNotAvailable;
                }
                else
                {
                    // hide sales conversion when branches have no transaction count
                    if (TotalTransactionCount == 0)
                    {
                        // Without transactions, every sales conversion element is hidden. The
                        // overview panel shrinks to 3.5 cm, and the note and visitor sections move
                        // up to 5.2 cm and 6.2 cm.
                        salesConversionOverview.Visible = false;
                        salesConversionTotal.Visible = false;
                        salesConversionTrendIcon.Visible = false;
                        salesConversionDiff.Visible = false;
                        graphSalesConversionOverview.Visible = false;
                        overviewPanel.Height = Unit.Cm(3.5);
                        notePanel.Location = new PointU(Unit.Cm(0), Unit.Cm(5.2));
                        visitorCountsSectionPanel.Location = new PointU(Unit.Cm(0), Unit.Cm(6.2));

                        transactionQuantity.Visible = false;
                        transactionQuantityHeader.Visible = false;
                        salesConversionHeader.Visible = false;
                        salesConversion.Visible = false;

                        // The remaining store table headers are each set to 1.05 by 0.4 inches
                        // once the transaction and conversion columns are hidden.
                        valueInHeader.Size = new SizeU(Unit.Inch(1.05), Unit.Inch(0.4));
                        outsideTrafficHeader.Size = new SizeU(Unit.Inch(1.05), Unit.Inch(0.4));
                        turnInRateHeader.Size = new SizeU(Unit.Inch(1.05), Unit.Inch(0.4));
                        visitDurationHeader.Size = new SizeU(Unit.Inch(1.05), Unit.Inch(0.4));
                        returningRateHeader.Size = new SizeU(Unit.Inch(1.05), Unit.Inch(0.4));
                    }

                    reportTitle.Visible = true;
                    dayDate.Visible = true;
                    overviewPanel.Visible = true;
                    visitorCountsSectionPanel.Visible = true;

                    errorBox.Visible = false;
                    errorMessage.Visible = false;

                    // The report is still shown, but with an ERR108 note while any branch's day is
                    // under way or not yet started. For example, a latest clock of 20:00 on the
                    // report date gives 30 - 20 = 10 hours.
                    if (today1 > 0 || notshow > 0)
                    {
                        errorBox.Value = "ERR108";
                        double endsoon = (todaystart.AddDays(1) - branchLatestZone).TotalHours;
                        if (endsoon <= 0.5) endsoon = 1;
                        valueErrorBox.Value = String.Format("{0:N0} {1}", endsoon, Helper.CompanyDailyReport.CompanyDailyReport_Hour_s);
                        valueErrorBox.Visible = true;
                        errorBox.Visible = true;
                    }

                    //Get Branches and Data for Visitor Count by Hours Graph

                    if (siteTags.Count == 0)
                    {
                        if (isEmailScheduler.Equals("True") || userRole.Equals("admin") || userRole.Equals("superadmin"))
                        {
                            // Each of the four branches makes the same call: the same branches one
                            // week earlier, which gives the last-week series of the hourly chart.
                            visitorHourData_lastWeek = _FFBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(allBranches, startd.AddDays(-7), scReport: true);
                        }
                        else
                        {
                            visitorHourData_lastWeek = _FFBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(allBranches, startd.AddDays(-7), scReport: true);
                        }
                    }
                    else
                    {
                        if (userRole.Equals("admin") || userRole.Equals("superadmin"))
                        {
                            visitorHourData_lastWeek = _FFBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(allBranches, startd.AddDays(-7), scReport: true);
                        }
                        else
                        {
                            visitorHourData_lastWeek = _FFBranchSummaryHourlyReportService.GetBranchHourlySelectedDateReportsBySelectedBranch(allBranches, startd.AddDays(-7), scReport: true);
                        }
                    }

                    // Get Branch Summary Table for each site

                    BranchSummaryDailyReportViewModel displayData_allBranch = _FFBranchSummaryDailyReportService.CalculateMatricData(vWData, false);


                    // Its output feeds the three overview area graphs, plotted by hour timestamp.
                    List<BranchSummaryHourlyReportViewModel> seperatedbrachSummary = _FFBranchSummaryHourlyReportService.GetDataInOperatingHour(visitorHourData, true);

                    // Builds the per-site rows bound to the store table.
                    List<BranchSummaryDailyReportViewModel> rows = processDataForStoreTable(vWData, startd);

                    reportTitle.Value = companyName.ToUpper() + " " + Helper.CompanyDailyReport.CompanyDailyReport_DailyReport.ToUpper() + " ";

                    // get result by language
                    dayDate.Value = (dayName) + " " + strDate;

                    // get result by language
                    ValueInOverview.Value = Helper.CompanyDailyReport.CompanyDailyReport_TotalVisitors;
                    turnInRateOverview.Value = Helper.CompanyDailyReport.CompanyDailyReport_TurnInRate;
                    visitDurationOverview.Value = Helper.CompanyDailyReport.CompanyDailyReport_VisitDuration;
                    returningRateOverview.Value = Helper.CompanyDailyReport.CompanyDailyReport_ReturningRate;
                    salesConversionOverview.Value = Helper.CompanyDailyReport.CompanyDailyReport_SalesConversion;
                    visitorCountsSection.Value = Helper.CompanyDailyReport.CompanyDailyReport_VisitorCounts.ToUpper();
                    // tooltip for visitor counts section
                    visitorCountsSection.ToolTip.Text = Helper.CompanyDailyReport.CompanyDailyReport_CompanyDailyReportVisitorCount;
                    // The note explains that comparisons are made against last week's data.
                    note.Value = "* " + Helper.CompanyDailyReport.CompanyDailyReport_Note + ": " + Helper.CompanyDailyReport.CompanyDailyReport_CompareLastWeekDataNote;

                    // get result by language
                    sitesHeader.Value = Helper.CompanyDailyReport.CompanyDailyReport_Branches;
                    valueInHeader.Value = Helper.CompanyDailyReport.CompanyDailyReport_VisitorCounts;
                    outsideTrafficHeader.Value = Helper.CompanyDailyReport.CompanyDailyReport_OutsideTraffic;
                    turnInRateHeader.Value = Helper.CompanyDailyReport.CompanyDailyReport_TurnInRatepercent;
                    visitDurationHeader.Value = Helper.CompanyDailyReport.CompanyDailyReport_VisitDurationminutes;
                    returningRateHeader.Value = Helper.CompanyDailyReport.CompanyDailyReport_ReturningRate;
                    transactionQuantityHeader.Value = Helper.CompanyDailyReport.CompanyDailyReport_TransactionQuantity;
                    salesConversionHeader.Value = Helper.CompanyDailyReport.CompanyDailyReport_SalesConversion;

                    overviewTable.DataSource = displayData_allBranch;

                    storeTable.DataSource = rows;

                    // Each graph item's ToString() is passed as the first argument, together with
                    // the field expressions for the x and y values.
                    TelerikUtility.PlotAreaGraph_NoAxes(graphValueInOverview.ToString(), graphValueInOverview, seperatedbrachSummary, "=Fields.ValueDateTime", "=Fields.ValueIn");

                    TelerikUtility.PlotAreaGraph_NoAxes(graphTurnInRateOverview.ToString(), graphTurnInRateOverview, seperatedbrachSummary, "=Fields.ValueDateTime", "=Fields.TurnInRate");

                    TelerikUtility.PlotAreaGraph_NoAxes(graphSalesConversionOverview.ToString(), graphSalesConversionOverview, seperatedbrachSummary, "=Fields.ValueDateTime", "=Fields.SalesConversion");


                    // An empty hourly list cannot reach this point, because a zero count takes the
                    // error branch, so Max and Min are safe to call here. Last week falls back to
                    // this week's range when it has no rows.
                    int max = visitorHourData.Max(s => s.ValueIn);
                    int min = visitorHourData.Min(s => s.ValueIn);
                    int max_lastWeek = visitorHourData_lastWeek.Count > 0 ? visitorHourData_lastWeek.Max(s => s.ValueIn) : max;
                    int min_lastWeek = visitorHourData_lastWeek.Count > 0 ? visitorHourData_lastWeek.Min(s => s.ValueIn) : min;

                    // The y range covers both weeks, so the two series share one scale.
                    int biggestMax = (max > max_lastWeek) ? max : max_lastWeek;
                    int smallestMin = (min < min_lastWeek) ? min : min_lastWeek;

                    // Every hourly value is divided by this denominator, and the matching format
                    // string labels the y axis.
                    long denominator = TelerikUtility.CheckValueDenominator(smallestMin, biggestMax);
                    string denominatedStringFormat = TelerikUtility.DenominatedStringFormat(denominator);


                    // Rows with the same timestamp are summed across branches and scaled by the
                    // denominator. The label puts day and month in the report's order, and the
                    // unquoted '/' takes the current culture's separator.
                    var graphDataSource = visitorHourData.GroupBy(g => g.ValueDateTime).Select(s => new BranchSummaryHourlyReportViewModel()
                    {
                        Hour = dateFormat == 2 ? s.Key.ToString("MM/dd HH:mm") : s.Key.ToString("dd/MM HH:mm"),
                        ValueInDouble = s.Sum(x => (double)x.ValueIn / denominator)
                    }).ToList();

                    var graphDataSource_lastWeek = visitorHourData_lastWeek.GroupBy(g => g.ValueDateTime).Select(s => new BranchSummaryHourlyReportViewModel()
                    {
                        Hour = dateFormat == 2 ? s.Key.AddDays(7).ToString("MM/dd HH:mm") : s.Key.AddDays(7).ToString("dd/MM HH:mm"),
                        ValueInDouble = s.Sum(x => (double)x.ValueIn / denominator)
                    }).ToList();

                    // The inner join keeps only hours present in both weeks. A label is cut to its
                    // time part, for example "14:00", except at midnight, where the date is kept
                    // to mark a day boundary.
                    var graphJoin = graphDataSource.Join(graphDataSource_lastWeek,
                        t => t.Hour,
                        l => l.Hour,
                        (thisWeek, lastWeek) => new BranchSummaryHourlyReportViewModel
                        {
                            Hour = thisWeek.Hour.Contains("00:00") ? thisWeek.Hour : thisWeek.Hour.Split(' ')[1],
                            LastWeekValueInDouble = lastWeek.ValueInDouble,
                            ValueInDouble = thisWeek.ValueInDouble
                        }).ToList();

                    //Get Visitor Count Section x Hourly Graphs Datasource
                    TelerikUtility.PlotBarLineGraph_1YAxisLabel(graphVisitorCountsSection.ToString(), graphVisitorCountsSection, graphJoin, "=Fields.Hour",
                        Helper.CompanyDailyReport.CompanyDailyReport_Hour, Helper.CompanyDailyReport.CompanyDailyReport_NoofVisitor, "=Fields.ValueInDouble",
                        Helper.CompanyDailyReport.CompanyDailyReport_ThisWeek, "=Fields.LastWeekValueInDouble",
                        Helper.CompanyDailyReport.CompanyDailyReport_LastWeek, font: defaultFont, yAxisFormat: denominatedStringFormat);


                    // Repeats the store table column headers on every printed page.
                    storeTable.ColumnHeadersPrintOnEveryPage = true;
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the report type name, the user name and the
                // parameters, and it is not rethrown. The report renders with whatever was set
                // before the failure.
                ex.WriteExceptionLog("TelerikReport-" + GetType().Name, MyHelper.UserName, report.Parameters);
            }
        }

    }
}
