/*
 * Fills the daily site report when it is rendered. The NeedDataSource handler reads the report
 * parameters and gets its services from the application container. It loads the branch's operating
 * hours, special hours, daily summaries and hourly rows. It then either hides the report body and
 * fills the error boxes, or binds the overview table, the graphs and the hourly table. The static
 * methods at the end are called by name from binding expressions set in the designer, such as
 * "=CheckChanges(Fields.ValueInDiff)", and turn raw numbers into display strings or arrow images.
 * Any exception in the handler is logged and not rethrown.
 */
using MvcApplication = TormeTo.MvcApplication;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Configuration;
using Telerik.Reporting;
using TormeTo.Helper;
using Telerik.Reporting.Processing;
using TormeTo.Models;

namespace TormeTo
{
    /// <summary>
    /// Summary description for SiteDailyReport
    /// </summary>
    public partial class SiteDaily : Telerik.Reporting.Report
    {
        /// <summary>
        /// Read once per report instance; it is used only as the prefix of the drilldown address
        /// set on graph1. A missing key gives null, which string concatenation treats as empty.
        /// </summary>
        string tormeToURL = ConfigurationManager.AppSettings["TormeToURL"];
        /// <summary>
        /// InitializeComponent builds the whole layout and wires NeedDataSource to
        /// SiteDaily_NeedDataSource, so every runtime change below edits items created there.
        /// </summary>
        public SiteDaily()
        {
            //
            // Required for telerik Reporting designer support
            //
            InitializeComponent();
        }

        #region multithread designer


        /// <summary>
        /// Runs when the report needs data. Every visibility, value and data source change it makes
        /// applies to the definition items before they are processed.
        /// </summary>
        private void SiteDaily_NeedDataSource(object sender, EventArgs e)
        {
            FFBranchSummaryHourlyReportService ffBranchSummaryHourlyReportService = MvcApplication.container.GetInstance<FFBranchSummaryHourlyReportService>();
            FFBranchSummaryDailyReportService ffBranchSummaryDailyReportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            FFBranchSpecialOperatingHourService ffBranchSpecialOperatingHourService = MvcApplication.container.GetInstance<FFBranchSpecialOperatingHourService>();
            FFCompositeService service = MvcApplication.container.GetInstance<FFCompositeService>();
            CompanyService companyService = MvcApplication.container.GetInstance<CompanyService>();
            CompanySettingService companySettingService = MvcApplication.container.GetInstance<CompanySettingService>();

            // The sender is the processing report, and its Parameters hold the resolved values;
            // the designer only declares the eight parameter names.
            Telerik.Reporting.Processing.Report reportProcessor = (Telerik.Reporting.Processing.Report)sender;

            try
            {

                // Each parameter is read with ToString, so a parameter whose value is null throws
                // here and ends in the catch block, leaving the layout as designed.
                var date = reportProcessor.Parameters["Date"].Value.ToString();
                var dateFormat = reportProcessor.Parameters["dateFormat"].Value.ToString();
                // 1 means day-first and 2 means month-first; the value then picks the pattern for
                // the display date, the hourly labels and the drilldown address.
                int DateFormat = 1;
                var CompanyCode = reportProcessor.Parameters["CompanyCode"].Value.ToString();
                var CompanyName = reportProcessor.Parameters["CompanyName"].Value.ToString();
                string BranchID = reportProcessor.Parameters["BranchID"].Value.ToString();
                var language = reportProcessor.Parameters["Language"].Value.ToString();
                var Stores = reportProcessor.Parameters["Stores"].Value.ToString();
                var userRole = reportProcessor.Parameters["userRole"].Value.ToString();

                var culture = new System.Globalization.CultureInfo(language);
                DateTime dt = new DateTime();
                // Only the exact value "dateFirst" selects day-first; any other value parses
                // month-first. The quoted slash is a literal '/', while the unquoted one is the
                // culture's date separator. A string that matches neither pattern throws
                // FormatException.
                if (dateFormat == "dateFirst")
                {
                    dt = DateTime.ParseExact(date, new[] { "dd'/'MM'/'yyyy", "dd/MM/yyyy" }, culture, System.Globalization.DateTimeStyles.None);
                }
                else
                {
                    dt = DateTime.ParseExact(date, new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, culture, System.Globalization.DateTimeStyles.None);
                    DateFormat = 2;
                }
                // The weekday serves both the localized day name in the heading and the operating
                // hour filter, which compares x.Day with (int)dow where Sunday is 0.
                var dow = dt.DayOfWeek;
                var day = culture.DateTimeFormat.GetDayName(dow);

                bool restructuredRetailPeriod = false;
                // Starts as the raw parameter string and is replaced by the newest summary date
                // written in the same pattern. The later string comparison therefore matches only
                // when the parameter uses two-digit day and month.
                string startDisplayDate = date;
                var startd = dt;
                var tempmaxDate = startd;
                var setDefaultFont = Utility.Telerik_GetDefaultFontName();

                // Setting both thread cultures makes the StoreDailyReport resource strings and the
                // number formatting in the Check helpers follow the requested language.
                var customCulture = new System.Globalization.CultureInfo(language);
                System.Threading.Thread.CurrentThread.CurrentUICulture = customCulture;
                System.Threading.Thread.CurrentThread.CurrentCulture = customCulture;

                var company = companyService.GetCompany(CompanyCode);
                var companySetting = companySettingService.GetCompanySetting(x => x.CompanyId == company.ID);
                FFBranchOperatingHourService ffBranchOperatingHourService = MvcApplication.container.GetInstance<FFBranchOperatingHourService>();
                // Keeps only the regular hours that are not a day off and fall on the requested
                // weekday; an empty list is treated below as no schedule for that day.
                List<FFBranchOperatingHourViewModel> storeHours = ffBranchOperatingHourService.GetStoreOperatingHour(Convert.ToInt64(Convert.ToDecimal(BranchID))).Where(x => x.isDayOff == false && x.Day == (int)dow).ToList();
                // A special-hours entry matches only when its Date equals the parsed day exactly.
                // The parsed day carries a midnight time, so entries with another time of day do
                // not match.
                FFBranchSpecialOperatingHourViewModel specialHours = ffBranchSpecialOperatingHourService.GetSiteSpecialOperatingHour(Convert.ToInt64(Convert.ToDecimal(BranchID))).Where(x => x.Date == startd).FirstOrDefault();

                long companyId = 0;
                if (CompanyCode != "")
                    companyId = companyService.GetCompany(CompanyCode).ID;
                else
                    companyId = companySetting.CompanyId;

                DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
                int intervalMin = 15;
                int intervalMax = 30;
                string[] financialWeek = new string[] { "1", "1" };
                if (companySetting != null)
                {
                    intervalMin = companySetting.DwellTimeCategoriesMin != 0 ? companySetting.DwellTimeCategoriesMin : 15;
                    intervalMax = companySetting.DwellTimeCategoriesMax != 0 ? companySetting.DwellTimeCategoriesMax : 30;
                    if (companySetting.FinancialWeekDate != null)
                        financialWeek = new string[] { companySetting.FinancialWeekDate };
                    firstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : (companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday);
                }
                else
                {
                    firstDayOfWeek = DayOfWeek.Sunday;
                }
                // For Chinese, the title, date and overview headings switch to the utility's
                // default font and the section heading grows to 30. Other languages keep the
                // designer fonts for these items.
                if (language == "zh-TW" || language == "zh")
                {
                    setDefaultFont = Utility.Telerik_GetDefaultFontName();
                    reportTitle.Style.Font.Name = setDefaultFont;
                    dayDate.Style.Font.Name = setDefaultFont;
                    TotalVisitorOverview.Style.Font.Name = setDefaultFont;
                    TurnInRateOverView.Style.Font.Name = setDefaultFont;
                    ReturningRateOverview.Style.Font.Name = setDefaultFont;
                    VisitDurationOverview.Style.Font.Name = setDefaultFont;
                    visitorCountsSection.Style.Font.Name = setDefaultFont;
                    visitorCountsSection.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(30);
                }

                // Maps an empty branch id to "0" so the Int64 conversions from here on receive a
                // number.
                if (BranchID == "")
                    BranchID = "0";

                // Holds the branch summaries for the requested day, newest first; testCurrent is
                // the newest row, or null when there are none.
                var current = service.GetBranchSummaryReport(startd, null, "", Convert.ToInt64(BranchID), false, true, "", userRole).ToList().OrderByDescending(o => o.Date).ToList();
                int query_tranCount = 0;
                var testCurrent = current.OrderByDescending(o => o.Date).FirstOrDefault();
                if (testCurrent != null)
                {
                    // Only a newest row whose PatchStatus is not "Predict" replaces the display
                    // date and the transaction count. Otherwise startDisplayDate stays the request
                    // string and query_tranCount stays 0.
                    if (current.Count > 0 && testCurrent.PatchStatus != "Predict")
                    {
                        if (DateFormat == 2)
                        {
                            startDisplayDate = current.Max(s => Utility.ConvertToDateTime(s.Date)).ToString("MM'/'dd'/'yyyy");
                        }
                        else
                        {
                            startDisplayDate = current.Max(s => Utility.ConvertToDateTime(s.Date)).ToString("dd'/'MM'/'yyyy");
                        }
                        tempmaxDate = current.Max(s => Utility.ConvertToDateTime(s.Date));
                        // Sums TransactionCount over the rows stamped with the newest date; a
                        // result of 0 later hides the transaction and conversion columns.
                        query_tranCount = current.Where(s => s.Date == Utility.ConvertToTimestamp(tempmaxDate)).Sum(s => s.TransactionCount);
                    }
                }
                // Gets the branch's current local time through its Olson zone name. If no zone is
                // found, timezoneTime stays at the default DateTime and openPeriodErrorType stays
                // 0.
                DateTime utcTime = DateTime.UtcNow;
                var branchId = Convert.ToInt64(BranchID);
                var tz = Utility.OlsonTimeZoneToTimeZoneInfo(service.GetAllBranches(x => x.ID == branchId).FirstOrDefault().Timezone);
                var timezoneTime = Convert.ToDateTime(null);
                if (tz != null)
                {
                    timezoneTime = TimeZoneInfo.ConvertTimeFromUtc(utcTime, tz);
                }

                // Classifies the local time against 06:00 on the requested day. For example, 04:30
                // that day or any earlier time gives 1. 20:00 that day, 14 hours past, gives 2.
                // 10:00 next day, 28 hours past, gives 3. Anything 48 or more hours past gives 0.
                int openPeriodErrorType = 0;
                var openPeriodEndTime = startd.AddHours(6);
                if (tz != null)
                {
                    if (DateTime.Compare(timezoneTime, openPeriodEndTime) < 0)
                    {
                        openPeriodErrorType = 1;
                    }
                    else if((timezoneTime - openPeriodEndTime).TotalHours < 24)
                    {
                        openPeriodErrorType = 2;
                    }
                    else if ((timezoneTime - openPeriodEndTime).TotalDays < 2)
                    {
                        openPeriodErrorType = 3;
                    }
                }

                // && binds tighter than ||. Without special hours, the error path runs when the
                // newest data date differs, there are no summaries, or there are no regular hours.
                // With special hours, it runs only when they mark a day off.
                if ((date != startDisplayDate || current.Count() == 0 || storeHours.Count == 0) && specialHours == null || specialHours != null && specialHours.isDayOff == true)
                {
                    // Hides the body items only; errorBox, errorMessage and valueErrorBox keep the
                    // Visible value set in the designer, which is true.
                    reportTitle.Visible = false;
                    dayDate.Visible = false;
                    note.Visible = false;
                    overviewTable.Visible = false;
                    sectionLine.Visible = false;
                    storeTable.Visible = false;

                    // The day-off case and the case with no schedule outside open period type 1
                    // share this code; type 1 is handled in the next branch.
                    if (storeHours.Count == 0 && openPeriodErrorType != 1 && specialHours == null ||
                        (specialHours != null && specialHours.isDayOff == true))
                    {
                        errorBox.Value = "ERR101"; //no schedule set
                    }

                    else if (openPeriodErrorType == 1 )
                    {
                        errorBox.Value = "ERR107";
                        // Hours left until 06:00 on the requested day. Values at or below 0.5 are
                        // raised to 1 so the N0 text never reads 0; for example, 0.3 shows "1" and
                        // 2.6 shows "3".
                        var remaintime = (openPeriodEndTime - timezoneTime).TotalHours;
                        if (remaintime <= 0.5)
                            remaintime = 1;
                        valueErrorBox.Value = String.Format("{0:N0} {1}", remaintime , Helper.CompanyDailyReport.CompanyDailyReport_Hour_s);
                    }
                    else
                    {
                        errorBox.Value = "ERR102"; //database null
                        
                    }
                    
                    errorMessage.Value = StoreDailyReport.StoreDailyReport_ReportIsNotAvailable;
                }
                else
                {
                    // Hourly rows for the day in time order. The error items are hidden by default
                    // on this path and reshown only in the cases below.
                    var transInfoHour = service.GetBranchHourlyReport(startd, null, "", Convert.ToInt64(BranchID), null, true, "", userRole).OrderBy(o => o.ValueDateTime).ToList();
                    errorBox.Visible = false;
                    errorMessage.Visible = false;

                    // In open period types 1 and 2 the data is still shown, with ERR108 and the
                    // hours left until 06:00 on the next day. For example, 20:00 on the requested
                    // day gives 10 hours.
                    if (openPeriodErrorType == 1 || openPeriodErrorType == 2)
                    {
                        errorBox.Value = "ERR108";
                        var remaintime = (openPeriodEndTime.AddDays(1) - timezoneTime).TotalHours;
                        if (remaintime <= 0.5)
                            remaintime = 1;
                        valueErrorBox.Value = String.Format("{0:N0} {1}", remaintime, Helper.CompanyDailyReport.CompanyDailyReport_Hour_s);
                        valueErrorBox.Visible = true;
                        errorBox.Visible = true;
                    }

                    // Uses the upper-cased store name followed by the upper-cased localized title,
                    // or the title alone when Stores is empty; both keep a trailing space.
                    reportTitle.Value = Stores == "" ? StoreDailyReport.StoreDailyReport_DailyReport.ToUpper() + " " : Stores.ToUpper() + " " + StoreDailyReport.StoreDailyReport_DailyReport.ToUpper() + " ";
                    dayDate.Value = day + " " + date;

                    var store = ffBranchSummaryDailyReportService.CalculateDiffOfTwoDates(current, false);
                    // Groups the rows by timestamp so that rows sharing a ValueDateTime are summed
                    // into one table row, labelled with the date in the chosen order plus the
                    // time.
                    var data = transInfoHour.GroupBy(g => g.ValueDateTime).Select(s =>
                    {

                        var hour = new BranchSummaryHourlyReportViewModel
                        {
                            Hour = (DateFormat == 2) ? s.Key.ToString("MM/dd HH:mm") : s.Key.ToString("dd/MM HH:mm")
                        };
                        hour.ValueIn = s.Sum(x => x.ValueIn);
                        // Sales conversion is transactions per 100 visitors, capped at 100 and 0
                        // when either sum is 0. For example, 30 transactions and 200 in gives
                        // 15.00, and 300 transactions and 200 in gives 100.
                        hour.SalesConversion = s.Sum(g => g.TransactionCount) == 0 ? 0 : (s.Sum(g => g.ValueIn) == 0 ? 0 : ((double)s.Sum(g => g.TransactionCount) / s.Sum(g => g.ValueIn) > 1 ? 100 : Math.Round((s.Sum(g => g.TransactionCount) * 100 / (double)s.Sum(g => g.ValueIn)), 2)));
                        hour.OutsideTraffic = s.Sum(x => x.OutsideTraffic);
                        // Turn-in rate is visitors in as a percent of in plus outside traffic,
                        // rounded to 2 places, and 0 when either sum is 0. For example, 50 in and
                        // 150 outside gives 50*100/200 = 25.00.
                        hour.TurnInRate = s.Sum(x => x.ValueIn) == 0 ? 0 : (s.Sum(x => x.OutsideTraffic) == 0 ? 0 : Math.Round(s.Sum(x => x.ValueIn) * 100 / (double)(s.Sum(x => x.ValueIn) + s.Sum(x => x.OutsideTraffic)), 2));
                        hour.TransactionCount = s.Sum(x => x.TransactionCount);
                        // Average amount is sales per transaction, and 0 when either the sales sum
                        // or the transaction count is 0.
                        hour.AverageAmount = s.Sum(x => x.SalesAmount) == 0 ? 0 : (s.Sum(x => x.TransactionCount) == 0 ? 0 : s.Sum(x => x.SalesAmount) / s.Sum(x => x.TransactionCount));

                        return hour;
                    }).OrderBy(o => o.ValueDateTime.Hour).ToList();

                    // Feeds overviewTable. Its cells bind ValueIn, TurnInRate, VisitDuration and
                    // ReturningRate, plus the matching Diff fields, through the Check helpers and
                    // GetDiffImage.
                    var matricData = ffBranchSummaryDailyReportService.CalculateMatricData(current, false);

                    // No hourly groups means nothing to plot, so the footer is hidden as well.
                    // Types 1 and 2 both show ERR107, but count the hours toward a different 06:00
                    // each.
                    if (data.Count == 0)
                    {
                        reportTitle.Visible = false;
                        dayDate.Visible = false;
                        note.Visible = false;
                        overviewTable.Visible = false;
                        sectionLine.Visible = false;
                        storeTable.Visible = false;
                        pageFooterSection1.Visible = false;

                        errorBox.Visible = true;
                        errorMessage.Visible = true;
                        if (openPeriodErrorType == 1)
                        {
                            errorBox.Value = "ERR107";
                            var remaintime = (openPeriodEndTime - timezoneTime).TotalHours;
                            if (remaintime <= 0.5)
                                remaintime = 1;
                            valueErrorBox.Value = String.Format("{0:N0} {1}", remaintime, Helper.CompanyDailyReport.CompanyDailyReport_Hour_s);
                        }
                        else if (openPeriodErrorType == 2)
                        {
                            errorBox.Value = "ERR107";
                            var remaintime = (openPeriodEndTime.AddDays(1) - timezoneTime).TotalHours;
                            if (remaintime <= 0.5)
                                remaintime = 1;
                            valueErrorBox.Value = String.Format("{0:N0} {1}", remaintime, Helper.CompanyDailyReport.CompanyDailyReport_Hour_s);
                        }
                        else
                        {
                            errorBox.Value = "ERR102"; //database null
                        }
                        errorMessage.Value = StoreDailyReport.StoreDailyReport_ReportIsNotAvailable;
                    }
                    else
                    {
                        // From here on, only the data path binds tables and plots graphs, so the
                        // error path never touches these items.
                        overviewTable.DataSource = matricData;

                        TelerikUtility.PlotAreaGraph_NoAxes(graphVisitorCountOverview.ToString(), graphVisitorCountOverview, data, "=Fields.Hour", "=Fields.OutsideTraffic");
                        TelerikUtility.PlotAreaGraph_NoAxes(graphTurnInRateOverview.ToString(), graphTurnInRateOverview, data, "=Fields.Hour", "=Fields.TurnInRate");

                        // The minimum and maximum of each series choose a denominator through
                        // TelerikUtility. The plotted values are divided by it, and its formatted
                        // label is passed to the graph as the axis unit text.
                        int ValueInMax = data.Max(s => s.ValueIn), ValueInMin = data.Min(s => s.ValueIn), OutsideTrafficMax = data.Max(s => s.OutsideTraffic), OutsideTrafficMin = data.Min(s => s.OutsideTraffic);
                        long valueInDenominator = TelerikUtility.CheckValueDenominator(ValueInMin, ValueInMax);
                        var valueInDenominatorString = TelerikUtility.DenominatedStringFormat(valueInDenominator);

                        long outsideTrafficDenominator = TelerikUtility.CheckValueDenominator(OutsideTrafficMin, OutsideTrafficMax);
                        var outsideTrafficDenominatorString = TelerikUtility.DenominatedStringFormat(outsideTrafficDenominator);

                        var custom = from result in data.AsReadOnly()
                                     select new BranchSummaryHourlyReportViewModel
                                     {
                                         // Keeps only the time part after the space, such as
                                         // "13:00", except for labels containing "00:00", which
                                         // keep their date prefix so each day boundary stays
                                         // visible on the axis.
                                         ValueInDouble = (double)result.ValueIn / valueInDenominator,
                                         OutsideTrafficDouble = (double)result.OutsideTraffic / outsideTrafficDenominator,
                                         Hour = result.Hour.Contains("00:00") ? result.Hour : result.Hour.Split(' ')[1],
                                     };
                        // A bar and line graph with two labelled y axes, one for visitors in and
                        // one for outside traffic, each scaled by its own denominator.
                        TelerikUtility.PlotBarLineGraph_2YAxisLabel(graph1.ToString(), graph1, custom, "=Fields.Hour", StoreDailyReport.StoreDailyReport_Hour, "=Fields.ValueInDouble", StoreDailyReport.StoreDailyReport_NoofVisitor, "=Fields.OutsideTrafficDouble", StoreDailyReport.StoreDailyReport_OutsideTraffic, setDefaultFont, valueInDenominatorString, outsideTrafficDenominatorString);

                        // Each hourly row binds Hour, ValueIn, OutsideTraffic, TurnInRate,
                        // TransactionCount and SalesConversion through the Check helpers set in
                        // the designer.
                        storeTable.DataSource = data;

                        TotalVisitorOverview.Value = StoreDailyReport.StoreDailyReport_TotalVisitors;
                        TurnInRateOverView.Value = StoreDailyReport.StoreDailyReport_TurnInRate;
                        VisitDurationOverview.Value = StoreDailyReport.StoreDailyReport_VisitDuration;
                        ReturningRateOverview.Value = StoreDailyReport.StoreDailyReport_ReturningRate;

                        storeHeader.Style.Font.Name = setDefaultFont;
                        visitorCountHeader.Style.Font.Name = setDefaultFont;
                        turnInRateHeader.Style.Font.Name = setDefaultFont;
                        outsideTrafficHeader.Style.Font.Name = setDefaultFont;
                        transactionQuantityHeader.Style.Font.Name = setDefaultFont;
                        salesConversionHeader.Style.Font.Name = setDefaultFont;

                        storeHeader.Value = StoreDailyReport.StoreDailyReport_Time;
                        visitorCountHeader.Value = StoreDailyReport.StoreDailyReport_VisitorCounts;
                        outsideTrafficHeader.Value = StoreDailyReport.StoreDailyReport_OutsideTraffic;
                        turnInRateHeader.Value = StoreDailyReport.StoreDailyReport_TurnInRate;
                        transactionQuantityHeader.Value = StoreDailyReport.StoreDailyReport_TransactionQuantity;
                        // The conversion cells hold percentages, formatted by CheckValueIn without
                        // a sign, so the unit appears only in the header.
                        salesConversionHeader.Value = StoreDailyReport.StoreDailyReport_SalesConversion + " (%)";

                        // With no transactions on the newest summary, the transaction and
                        // conversion columns are hidden. The four remaining headers widen to 1.58
                        // inch each, and 4 × 1.58 = 6.32, the table's designed width.
                        if (query_tranCount == 0)
                        {
                            transactionQuantity.Visible = false;
                            transactionQuantityHeader.Visible = false;
                            salesConversionHeader.Visible = false;
                            salesConversion.Visible = false;

                            storeHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.58), Telerik.Reporting.Drawing.Unit.Inch(0.2315972000360489));
                            visitorCountHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.58), Telerik.Reporting.Drawing.Unit.Inch(0.2315972000360489));
                            outsideTrafficHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.58), Telerik.Reporting.Drawing.Unit.Inch(0.2315972000360489));
                            turnInRateHeader.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(1.58), Telerik.Reporting.Drawing.Unit.Inch(0.2315972000360489));
                        }

                        visitorCountsSection.Style.Font.Name = setDefaultFont;
                        visitorCountsSection.Value = StoreDailyReport.StoreDailyReport_VisitorCounts.ToUpper();
                        note.Value = "** " + StoreDailyReport.StoreDailyReport_Note + ": " + StoreDailyReport.StoreDailyReport_CompareLastWeekDataNote;
                        // Repeats the column headers when the hourly table runs onto further
                        // pages.
                        storeTable.ColumnHeadersPrintOnEveryPage = true;

                        // Clicking graph1 opens the analytics page for the requested day as both
                        // start and end, written in the same day and month order, for this branch.
                        var drilldown = new Telerik.Reporting.NavigateToUrlAction();
                        if (DateFormat == 2)
                        {
                            drilldown.Url = tormeToURL + "/fensatix/Analytics?start=" + dt.ToString("MM'/'dd'/'yyyy") + "&end=" + dt.ToString("MM'/'dd'/'yyyy")
                                    + "&parameter=101,104&branchid=" + BranchID + "&range=1&selectedMode=site&isGeneratePDF=false";
                        }
                        else
                        {
                            drilldown.Url = tormeToURL + "/fensatix/Analytics?start=" + dt.ToString("dd'/'MM'/'yyyy") + "&end=" + dt.ToString("dd'/'MM'/'yyyy")
                                    + "&parameter=101,104&branchid=" + BranchID + "&range=1&selectedMode=site&isGeneratePDF=false";
                        }
                        this.graph1.Action = drilldown;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logs the exception with the report type name, the user name and the parameters;
                // it is not rethrown.
                ex.WriteExceptionLog(new object[] { "TelerikReport-" + this.GetType().Name, MyHelper.UserName, reportProcessor.Parameters });
            }
        }
        #endregion

        

        #region Telerik - textboxStyleLayer =fun

        /// <summary>
        /// Green for a positive change, red for a negative one, and the white image for zero; NaN
        /// also falls to the white image because both comparisons are false. The file is loaded on
        /// every call through HttpContext.Current, so a current request is required.
        /// </summary>
        public static Image GetDiffImage(double salesConversion)
        {
            if (salesConversion > 0)
            {
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/arrow-green.png"));
            }
            else if (salesConversion < 0)
            {
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/arrow-red.png"));
            }
            else
            {
                return Image.FromFile(HttpContext.Current.Server.MapPath("~/Content/Images/WhiteArrow.jpg"));
            }
        }


        /// <summary>
        /// Zero goes through a three-section custom format whose zero section prints "-". Any other
        /// value is rounded to 2 places with "%" added; for example, 12.346 gives "12.35%".
        /// </summary>
        public static String CheckSalesConversionOverview(double salesConversion)
        {
            if (salesConversion == 0)
            {
                return String.Format("{0:0.00;-0;-\"\"}", salesConversion);
            }
            return Math.Round(salesConversion, 2).ToString() + "%";
        }

        /// <summary>
        /// Zero returns three spaces and a dash. Any other value keeps its sign; for example,
        /// -3.456 gives "-3.46%", while colour and arrow come from the raw field through the
        /// designer's rules and GetDiffImage.
        /// </summary>
        public static String CheckChanges(double diff)
        {
            if (diff == 0)
            {
                return String.Format("   -");
            }
            return Math.Round(diff, 2).ToString() + "%";
        }
        /// <summary>
        /// Zero prints "-". Any other value is rounded and made positive with "m" added, so -4.5
        /// shows "4.5m".
        /// </summary>
        public static String CheckDurationOverview(double duration)
        {
            if (duration == 0)
            {
                return String.Format("{0:0.00;-0;-\"\"}", duration);
            }
            return Math.Abs(Math.Round(duration, 2)).ToString() + "m";
        }

        /// <summary>
        /// Also used for visitors in and transaction counts. Zero prints "-"; any other value gets
        /// the current culture's group separators, for example 12345 gives "12,345" under en-US.
        /// </summary>
        public static String CheckOutsideTraffic(int OutsideTrafficTotal)
        {
            string setformat = "{0:N0}";

            if (OutsideTrafficTotal == 0)
            {
                return String.Format("{0:0.00;-0;-\"\"}", OutsideTrafficTotal);
            }
            return String.Format(setformat, OutsideTrafficTotal);
        }
        /// <summary>
        /// Used for the hourly turn-in rate and sales conversion cells. Zero prints "-"; any other
        /// value is rounded to 2 places and made positive, so 15.5 gives "15.5".
        /// </summary>
        public static String CheckValueIn(double ValueInTotal)
        {
            if (ValueInTotal == 0)
            {
                return String.Format("{0:0.00;-0;-\"\"}", ValueInTotal);
            }
            return Math.Abs(Math.Round(ValueInTotal, 2)).ToString();
        }
        #endregion
    }
}
