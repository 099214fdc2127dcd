/*
 * Builds a per-branch data integrity report by filling a Telerik report at render time. The
 * NeedDataSource handler reads the report parameters and resolves its data services from the
 * application's SimpleInjector container. It then fetches site daily, site hourly, counter daily,
 * counter hourly and live-view photo data. The newest site daily date becomes the anchor, and
 * every window is measured back from it: 14 days for the site tables, 7 for the hourly sections
 * and 119 for counter daily values. Site-level tables, an overall accuracy figure and line graphs
 * are bound to designer controls. A set of vertical cursors then lays out one block of text boxes,
 * graphs and photo tables per counter, and any exception is logged with the report parameters
 * instead of being rethrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo;
using TormeTo.Models;
using TormeTo.Helper;
using Newtonsoft.Json;
using System.Data.Entity.Validation;
using System.Data.Entity;
using System.IO;
using System.Transactions;
using TormeTo.ViewModel;
using LinqKit;
using TormeTo.Services;
using TormeTo.Services.SingularService;
using System.Globalization;
using SimpleInjector;
using log4net;
using System.Web.Http;
using Telerik.Reporting.Drawing;
using TormeTo.Services.CompositeService;
using System.Windows.Forms;
using System.Web.Configuration;
using RabbitMQ.Client;
using Newtonsoft.Json.Linq;
using System.Threading;
using System.Data.Entity.Spatial;
using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;
using Ionic.Zip;


namespace TormeTo
{
    public partial class DataIntegrityReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Runs when the report asks for data. The sender is the processing report whose parameters
        /// drive the run, and every control value, data source and generated item is set in this
        /// one method. If a step throws, whatever was assigned before the exception stays in the
        /// rendered output.
        /// </summary>
        private void DataIntegrityReport_NeedDataSource(object sender, EventArgs e)
        {
            //Local Variable
            FFBranchSummaryDailyReportService ffBranchSummaryDailyReportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            // Each service is resolved from the static application container every time this
            // handler runs; none of them is kept in a field.
            FFBranchSummaryHourlyReportService ffBranchSummaryHourlyReportService = MvcApplication.container.GetInstance<FFBranchSummaryHourlyReportService>();
            FFReportSummaryDailyService ffReportSummaryDailyService = MvcApplication.container.GetInstance<FFReportSummaryDailyService>();
            FFCameraHourlyValueService ffCameraHourlyValueService = MvcApplication.container.GetInstance<FFCameraHourlyValueService>();
            FFBranchService ffBranchService = MvcApplication.container.GetInstance<FFBranchService>();
            SiteTagService siteTagService = MvcApplication.container.GetInstance<SiteTagService>();
            FFCompositeService ffCompositeService = MvcApplication.container.GetInstance<FFCompositeService>();
            CompanyService companyService = MvcApplication.container.GetInstance<CompanyService>();
            CompanySettingService companySettingService = MvcApplication.container.GetInstance<CompanySettingService>();
            FFCameraService ffCameraService = MvcApplication.container.GetInstance<FFCameraService>();
            FFBranchOperatingHourService ffBranchOperatingHourService = MvcApplication.container.GetInstance<FFBranchOperatingHourService>();
            CounterHealthCheckService counterHealthCheckService = MvcApplication.container.GetInstance<CounterHealthCheckService>();
            CrossServerCheckingService crossServerCheckingService = MvcApplication.container.GetInstance<CrossServerCheckingService>();

            //Telerik Report Processing
            Telerik.Reporting.Processing.Report telerikReport = (Telerik.Reporting.Processing.Report)sender;


            // Everything below sits in one try block, so a failure at any step ends the rest of
            // the layout and goes to the log in the catch. Examples are a null parameter value or
            // an unparsable date.
            try
            {
                //Report Parameter
                object date = telerikReport.Parameters["Date"].Value;
                // Each parameter value is turned into a string with ToString, so a parameter whose
                // value is null throws here and ends the run. The Date parameter above stays an
                // object until it is parsed.
                string dateFormat = telerikReport.Parameters["dateFormat"].Value.ToString();
                string companyCode = telerikReport.Parameters["CompanyCode"].Value.ToString();
                string CompanyName = telerikReport.Parameters["CompanyName"].Value.ToString();
                // An empty BranchID is replaced with "0" further down, before any Convert.ToInt64
                // call uses it.
                string branchid = telerikReport.Parameters["BranchID"].Value.ToString();
                string stores = telerikReport.Parameters["Stores"].Value.ToString();
                string Language = telerikReport.Parameters["Language"].Value.ToString();

                //Check company code
                string companyCodeValue = !string.IsNullOrEmpty(MyHelper.CompanyCode) ? MyHelper.CompanyCode : telerikReport.Parameters["CompanyCode"].Value.ToString();

                //Set Language
                CultureInfo ci = new CultureInfo(Language);

                // A non-empty MyHelper.CompanyCode wins over the CompanyCode parameter. The
                // resolved code selects the company here and is also used to map device codes to
                // camera serials for the remote live-view lookup.
                var company = companyService.GetCompany(companyCodeValue);
                // Telerik fonts
                string fontName = Utility.Telerik_GetDefaultFontName();
                // Settings are looked up by the company's ID, and only FirstDayOfWeek is read from
                // them below.
                CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
                System.DayOfWeek firstDayOfWeek = System.DayOfWeek.Sunday;
                int threshHold_first = 15;
                int threshHold_second = 30;
                int threshHold_default = 0;

                //Data Integrity Specific
                if (branchid == "") { branchid = "0"; }
                bool CheckAtleastOneCounter = false;
                List<long> camIds = new List<long>();
                string summaryCalType = "";

                if (companySetting != null)
                {
                    // Only the exact strings "Sunday" and "Saturday" are recognised. Any other
                    // value, including null or a differently cased name, yields Monday, as does a
                    // missing settings row. The result is passed to the site hourly query.
                    firstDayOfWeek = (companySetting.FirstDayOfWeek == "Sunday") ? System.DayOfWeek.Sunday : ((companySetting.FirstDayOfWeek == "Saturday") ? System.DayOfWeek.Saturday : System.DayOfWeek.Monday);
                }
                else
                {
                    firstDayOfWeek = System.DayOfWeek.Monday;
                }

                //Solve and days Date issue
                DateTime startdate;
                startdate = new DateTime();
                DateTime maxDate;
                maxDate = new DateTime();

                //Check date
                if (dateFormat == "dateFirst")
                {
                    // With dateFormat "dateFirst" the Date parameter is read day-first. The quoted
                    // '/' pattern matches a literal slash in any culture, while the unquoted
                    // pattern expects the date separator of the Language culture.
                    maxDate = DateTime.ParseExact(date.ToString(), new[] { "dd'/'MM'/'yyyy", "dd/MM/yyyy" }, ci, DateTimeStyles.None);
                }
                else
                {
                    // Month-first parsing is used for every other dateFormat value. A string that
                    // fits neither pattern throws FormatException, which the catch logs.
                    maxDate = DateTime.ParseExact(date.ToString(), new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, ci, DateTimeStyles.None);
                }
                startdate = maxDate.AddDays(-70);

                //Set Language
                CultureInfo newCi = new CultureInfo(Language);
                // The thread culture is switched to the requested language before any text is
                // produced. Culture-sensitive formatting below follows the report language, such
                // as day abbreviations from "ddd" and the date separator substituted for '/' in
                // "dd/MM/yyyy".
                Thread.CurrentThread.CurrentUICulture = newCi;
                Thread.CurrentThread.CurrentCulture = newCi;
                
                #region SiteDAILY
                //Get Site Daily Data
                List<BranchSummaryDailyReportViewModel> results = ffBranchSummaryDailyReportService.GetDataIntegrityData(Convert.ToInt64(branchid), maxDate);

                // When site daily rows exist, the anchor moves from the requested date to the
                // newest date among them, and all later windows count back from this anchor. With
                // no rows, the parsed parameter date stays the anchor.
                if (results.Count > 0)
                {
                    maxDate = results.Max(s => Utility.ConvertToDateTime(s.Date));
                }
                // The anchor's weekday is turned into a number below, 0 for Sunday through 6 for
                // Saturday, matching the DayOfWeek enum order. That number is the Day key of the
                // operating-hour query.
                DayOfWeek tempDayOfWeek = maxDate.DayOfWeek;
                string tempMaxDate = tempDayOfWeek.ToString();

                int dayOfWeek;
                switch (tempMaxDate)
                {
                    case "Sunday":
                        dayOfWeek = 0;
                        break;
                    case "Monday":
                        dayOfWeek = 1;
                        break;
                    case "Tuesday":
                        dayOfWeek = 2;
                        break;
                    case "Wednesday":
                        dayOfWeek = 3;
                        break;
                    case "Thursday":
                        dayOfWeek = 4;
                        break;
                    case "Friday":
                        dayOfWeek = 5;
                        break;
                    case "Saturday":
                        dayOfWeek = 6;
                        break;
                    default:
                        dayOfWeek = -1;
                        break;
                }
                // tempMaxDate is reused to hold the weekday name in the Language culture for the
                // heading; a Monday anchor with Language "fr-FR" gives "lundi".
                tempMaxDate = ci.DateTimeFormat.GetDayName(tempDayOfWeek);
                #endregion


                #region Site HOURLY
                //Get Site Hourly Data
                long startTimestamp = Utility.ConvertToTimestamp(maxDate.AddDays(-59));
                long endTimestamp = Utility.ConvertToTimestamp(maxDate);
                long halfTimestamp = Utility.ConvertToTimestamp(maxDate.AddDays(-13));

                // Site hourly data is requested from six days before the anchor through the
                // anchor, seven calendar days in all. It is then trimmed to the branch's operating
                // hours, and only the trimmed list is graphed.
                List<BranchSummaryHourlyReportViewModel> summaryHourlyResult = ffCompositeService.GetBranchHourlyReport(maxDate.AddDays(-6), maxDate, "", Convert.ToInt64(branchid), firstDayOfWeek, true);
                List<BranchSummaryHourlyReportViewModel> filteredSummaryHourlyResult = ffBranchSummaryHourlyReportService.GetDataWithinOperatingHour(summaryHourlyResult, false, true, Convert.ToInt64(branchid));
                #endregion


                #region Site Live View For Each Counters
                // Get all counters
                List<FFCamera> counterList = ffCameraService.GetAllCamerasByBranchId(Convert.ToInt64(branchid)).ToList();

                // camIds holds the counters' IDs in ascending order. It drives the per-counter
                // loop, the counter daily and hourly queries, and the per-counter filters.
                camIds = counterList.OrderBy(s => s.ID).Select(s => s.ID).ToList();

                // These lists are read by index inside the per-counter loop: company serial,
                // device serial, display name and firmware version.
                List<string> strSerialList = counterList.Select(s => s.CompanySerial).ToList();
                List<string> strCodeList = counterList.Select(s => s.Serial).ToList();
                List<string> strCounterNameList = counterList.Select(s => s.CameraName).ToList();
                List<string> strFirmwareList = counterList.Select(s => s.CameraFirmwareVersion).ToList();

                // The current domain decides where live-view photos come from. When the domain
                // validates, they are fetched through the cross-server media service; otherwise
                // they come from the local CounterLiveView folder under RCCPPATH.
                string currentDomain = crossServerCheckingService.getCurrentDomainWithPort();

                string fileDir = RCCPPATH + @"CounterLiveView\";
                string CounterLiveViewDir = "CounterLiveView/";
                List<string> imageTypes = new List<string> { "_noline_", "_withline_" };
                string extName = ".jpg";
                List<CounterLiveViewModel> LiveViewFileList = new List<CounterLiveViewModel>();

                if (crossServerCheckingService.validateCurrentDomain(currentDomain))
                {
                    List<string> fileFullPathList = new List<string>();
                    strCodeList.ForEach(imgName =>
                    {
                        // Each device code is mapped to a camera serial for the resolved company
                        // and turned into a path of "Fensatix/" plus that serial plus ".jpg". All
                        // paths are then sent to the media service in one call.
                        fileFullPathList.Add("Fensatix/" + ffCameraService.GetCameraSerialByDeviceCode(companyCodeValue, imgName) + ".jpg");
                    });
                    List<VideoAssetViewModels> fileList = crossServerCheckingService.getMediaAssets(currentDomain, fileFullPathList, false, true, extName);

                    // Each remote asset becomes a live-view entry stamped with its last-modified
                    // time, formatted down to the minute, and keeps the domain it was found on so
                    // its URL can be built later.
                    fileList.ForEach(s =>
                    {
                        CounterLiveViewModel tmpData = new CounterLiveViewModel();
                        tmpData.FileDateTime = s.mediaLastModified;
                        tmpData.FileDateTimeString = s.mediaLastModified.ToString("yyyy-MM-dd HH:mm");
                        tmpData.FileName = s.fileName;
                        tmpData.FullPath = s.mediaPath;
                        tmpData.FileLocatedDomain = s.mediaLocatedDomain;
                        LiveViewFileList.Add(tmpData);
                    });
                }
                else
                {
                    // The local fallback lists every file directly in the folder, not only .jpg
                    // files and not only this branch's counters. Each entry gets its UTC creation
                    // time and a site-relative "CounterLiveView/" path. A missing folder leaves
                    // the list empty, and per-counter narrowing happens later in the loop.
                    if (Directory.Exists(RCCPPATH + @"CounterLiveView\"))
                    {
                        DirectoryInfo directory = new DirectoryInfo(RCCPPATH + @"CounterLiveView\");
                        FileInfo[] fileInfo = directory.GetFiles("*", SearchOption.TopDirectoryOnly);
                        foreach (FileInfo info in fileInfo)
                        {
                            CounterLiveViewModel tmpData = new CounterLiveViewModel();
                            tmpData.FileDateTime = info.CreationTimeUtc;
                            tmpData.FileDateTimeString = info.CreationTimeUtc.ToString("yyyy-MM-dd HH:mm");
                            tmpData.FileName = info.Name;
                            tmpData.FullPath = "CounterLiveView/" + info.Name;
                            tmpData.FileLocatedDomain = crossServerCheckingService.formatSelectedDomain(currentDomain);
                            LiveViewFileList.Add(tmpData);
                        }
                    }
                    
                }
                #endregion

                #region Counter DAILY
                // Counter daily values for all the branch's counters are fetched from 119 days
                // before the anchor to the anchor. Each counter's slice is taken inside the loop.
                List<SummaryDailyVM> counterDailySummary = ffReportSummaryDailyService.GetCountingLite(camIds, maxDate.AddDays(-119), maxDate);
                #endregion

                #region Counter HOURLY
                // Counter hourly values for the last seven days are ordered by time and projected
                // to CameraId, ValueDateTime, ValueIn and ValueOut. This unfiltered list feeds the
                // power log, and the operating-hour filtered copy below feeds the hourly graphs.
                List<SummaryHourlyVM> counterHourlySummary = ffCameraHourlyValueService.GetCameraHourlyValues(camIds, maxDate.AddDays(-7), maxDate)
                .OrderBy(t => t.ValueDateTime)
                .Select(t => new SummaryHourlyVM()
                {
                    CameraId = t.CameraId,
                    ValueDateTime = t.ValueDateTime,
                    ValueIn = t.ValueIn,
                    ValueOut = t.ValueOut
                })
                .ToList();
                List<SummaryHourlyVM> filteredCounterHourlySummary = ffBranchSummaryHourlyReportService.GetCounterDataWithinOperatingHour(counterHourlySummary, false, true, Convert.ToInt64(branchid));

                long longBranchId = Convert.ToInt64(branchid);

                string tmpOperatingHour = "";

                // These are the operating hours for the anchor's weekday, excluding day-off rows.
                // Only the first match is shown, formatted like "09 : 00 - 18 : 00". With no
                // match, the localized off-day text is shown instead.
                List<FFBranchOperatingHour> checkBranchOpSuite = ffBranchOperatingHourService.GetBranchOperatingHour(w => w.BranchId == longBranchId && w.Day == dayOfWeek && w.isDayOff == false);

                if (checkBranchOpSuite.Count() > 0)
                {
                    string startTime = checkBranchOpSuite[0].StartTime.ToString("HH : mm");
                    string endTime = checkBranchOpSuite[0].EndTime.ToString("HH : mm");

                    tmpOperatingHour = startTime + " - " + endTime;
                }
                else
                {
                    tmpOperatingHour = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_OffDay;
                }
                #endregion

                // Report Texts
                reportTitle.Value = stores.ToUpper() + " " + Helper.CompanyDataIntegrityReport.DataIntegrityReportViewer_DataIntegrityReport.ToUpper();
                // The heading joins the localized weekday name with the anchor date; '/' in the
                // format becomes the current culture's date separator.
                dayDate.Value = tempMaxDate + " " + maxDate.Date.ToString("dd/MM/yyyy");
                operatingHourBox.Value = tmpOperatingHour;
                siteLevelSection.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SiteLevel.ToUpper();
                counterLevelSection.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_CounterLevel.ToUpper();
                // Section captions come from the Helper text classes and are read after the
                // culture switch above.
                siteSummary14DaysTextbox.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SiteSummaryForTheLast14Days;
                siteDetail14DaysTextbox.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SiteDetailForTheLast14Days;
                siteSummary120DaysTextbox.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SiteSummaryForTheLast120Days;
                siteHourly7DaysTextbox.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SiteHourlyForTheLast7Days;


                //BranchSumarry Table
                IEnumerable<BranchSummaryDailyReportViewModel> tableDataSource = results
                .Where(s => Utility.ConvertToDateTime(s.Date) > maxDate.AddDays(-14) && Utility.ConvertToDateTime(s.Date) <= maxDate)
                 .Select(s => new BranchSummaryDailyReportViewModel
                 {
                     ValueIn = s.ValueIn,
                     ValueOut = s.ValueOut,
                     BranchId = s.BranchId,
                     DateString = (Utility.ConvertToDateTime(s.Date)).ToString("ddd dd/MM")
                 });
                // The 14-day window keeps dates strictly after anchor minus 14 and up to the
                // anchor, so it covers 14 days including the anchor. The summary table gets one
                // row per BranchId, the first of that branch's rows. tableDataSource is a deferred
                // query, so this binding and each later use evaluate it again.
                branchSummaryTable.DataSource = tableDataSource.GroupBy(s => s.BranchId).Select(s => s.FirstOrDefault());

                // Detail rows copy the date, in and out values and add a discrepancy value from
                // CheckValueInValueOut. This sequence is deferred too, so the check runs again
                // whenever the sequence is enumerated, including for the totals below.
                var tableDataWithDiscrepancy = tableDataSource.Select(s => new BranchSummaryDailyReportViewModel
                {
                    DateString = s.DateString,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    Discrepancy = CheckValueInValueOut(s.ValueIn, s.ValueOut)
                });
                branchDetailTable.DataSource = tableDataWithDiscrepancy;

                // The values are grouped, each group is summed, and the group totals are summed
                // again in the checks below. The result is simply the total ValueIn, and likewise
                // ValueOut, over the 14-day window.
                var totalValueIn = tableDataWithDiscrepancy.GroupBy(g => g.ValueIn).Select(s => s.Sum(v => v.ValueIn)).ToList();
                var totalValueOut = tableDataWithDiscrepancy.GroupBy(g => g.ValueOut).Select(s => s.Sum(v => v.ValueOut)).ToList();

                // Overall accuracy is 100 minus the smaller total as a percentage of the larger,
                // rounded to two decimals. For example, in 200 and out 150 gives 100 - 75 = 25.
                // Totals are cast to int before dividing.
                if (totalValueIn.Sum() > totalValueOut.Sum())
                {
                    overallAccuracy.Value = (Math.Round((100 - ((double)((double)((int)totalValueOut.Sum()) / (double)((int)totalValueIn.Sum())) * (double)100)), 2)).ToString();
                }
                else if (totalValueIn.Sum() < totalValueOut.Sum())
                {
                    overallAccuracy.Value = (Math.Round((100 - ((double)((double)((int)totalValueIn.Sum()) / (double)((int)totalValueOut.Sum())) * (double)100)), 2)).ToString();
                }
                else
                {
                    // Reached only with equal totals. Both zero shows "-" so no division by zero
                    // happens, and any other equal pair shows "0", meaning no gap between in and
                    // out.
                    if (totalValueIn.Sum() == totalValueOut.Sum() && totalValueIn.Sum() == 0 && totalValueOut.Sum() == 0)
                        overallAccuracy.Value = "-";
                    else
                        overallAccuracy.Value = "0";
                }

                //BranchSumarry Graph
                int maxIn = results.Select(s => s.ValueIn).DefaultIfEmpty(0).Max();
                // These extremes are taken over all site daily rows, not just the 14 plotted days.
                // The larger and smaller values below go to CheckValueDenominator, whose result
                // picks the axis number format from DenominatedStringFormat. DefaultIfEmpty(0)
                // keeps Max and Min from throwing when there are no rows.
                int minIn = results.Select(s => s.ValueIn).DefaultIfEmpty(0).Min();
                int maxOut = results.Select(s => s.ValueOut).DefaultIfEmpty(0).Min();
                int minOut = results.Select(s => s.ValueOut).DefaultIfEmpty(0).Min();

                int largestValue = maxIn > maxOut ? maxIn : maxOut;
                int smallestValue = minIn < minOut ? minIn : minOut;

                var denominator = TelerikUtility.CheckValueDenominator(smallestValue, largestValue);
                string denominatedString = TelerikUtility.DenominatedStringFormat(denominator);

                // Graph rows use the same 14-day window as the tables, ordered by Date, and carry
                // a DateTime for the x axis instead of the display string.
                List<BranchSummaryDailyReportViewModel> branchDailyGraph = results
                .Where(s => Utility.ConvertToDateTime(s.Date) > maxDate.AddDays(-14) && Utility.ConvertToDateTime(s.Date) <= maxDate).OrderBy(s => s.Date)
                .Select(s => new BranchSummaryDailyReportViewModel
                {
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    BranchId = s.BranchId,
                    ValueDateTime = Utility.ConvertToDateTime(s.Date)
                })
                 .ToList();

                // The chart's own ToString result is passed as its name together with the field
                // expressions. The chart reads ValueInDouble and ValueOutDouble from each row
                // through those expressions.
                PlotDailyLineGraphs(graphBranchDailySummary.ToString(), graphBranchDailySummary, branchDailyGraph, "=Fields.ValueDateTime", "=Fields.ValueInDouble", "=Fields.ValueOutDouble", fontName, denominatedString);


                //BranchHourly
                maxIn = filteredSummaryHourlyResult.Select(s => s.ValueIn).DefaultIfEmpty(0).Max();
                // The hourly site scale is recomputed from the operating-hour filtered rows, which
                // are the rows actually plotted below.
                minIn = filteredSummaryHourlyResult.Select(s => s.ValueIn).DefaultIfEmpty(0).Min();
                maxOut = filteredSummaryHourlyResult.Select(s => s.ValueOut).DefaultIfEmpty(0).Min();
                minOut = filteredSummaryHourlyResult.Select(s => s.ValueOut).DefaultIfEmpty(0).Min();

                largestValue = maxIn > maxOut ? maxIn : maxOut;
                smallestValue = minIn < minOut ? minIn : minOut;

                denominator = TelerikUtility.CheckValueDenominator(smallestValue, largestValue);
                denominatedString = TelerikUtility.DenominatedStringFormat(denominator);

                List<BranchSummaryHourlyReportViewModel> branchHourlyGraph = filteredSummaryHourlyResult.OrderBy(s => s.ValueDateTime).Select(s => new BranchSummaryHourlyReportViewModel
                {
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    ValueDateTime = s.ValueDateTime
                }).ToList();
                // The hourly graph receives rows ordered by time and the format string derived
                // from the hourly extremes.
                PlotHourlyLineGraphs(graphBranchHourly.ToString(), graphBranchHourly, branchHourlyGraph, "=Fields.ValueDateTime", "=Fields.ValueInDouble", "=Fields.ValueOutDouble", fontName, denominatedString);

                // These are vertical positions in inches for each counter block. scount places the
                // counter header and daily graph, and l1count the hourly and power-log sections.
                // l2count places the live-view caption and vcount the live-view table; all four
                // advance together so each block keeps its internal spacing.
                double scount = 8.2;
                double vcount = 14.4;

                double l1count = 10.2;
                double l2count = 14.2;

                int isDayPlot = 1;

                // Each pass builds one block for camIds[i], reading the parallel lists by the same
                // index.
                for (int i = 0; i < camIds.Count; i++)
                {
                    string counterSerial = strCodeList[i];
                    // The health-check row is found by the device serial, and its verified date is
                    // printed in the header text.
                    CounterHealthCheck counterHealthCheck = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == counterSerial);

                    Telerik.Reporting.TextBox textbox = new Telerik.Reporting.TextBox();
                    textbox.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5), Telerik.Reporting.Drawing.Unit.Inch(0.2));
                    textbox.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1), Telerik.Reporting.Drawing.Unit.Inch(scount));
                    textbox.Style.Font.Name = fontName;
                    textbox.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(12);
                    textbox.Style.Font.Bold = false;
                    // The header stacks the counter name and firmware, the company serial, the
                    // device serial and the last verified date. It ends with the daily-graph
                    // caption, placed after blank lines so the caption sits just above the graph.
                    textbox.Value = Helper.CompanyDataIntegrityReport.DataIntegrityReportViewer_Counter + "  --  "
                    + strCounterNameList[i] + "\t" + strFirmwareList[i] + "\n"
                    + Helper.CompanyDataIntegrityReport.DataIntegrityReportViewer_CompanySerial + " -- " + strSerialList[i] + "\n" + Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_CounterSerial + " -- " + strCodeList[i] + "\n" + Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_LastVerifiedDate + " -- " + counterHealthCheck.CounterVerifiedDateTime.ToString("dd/MM/yyyy") + "\n\n\n" + Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_CounterDailyForLast90Days;
                    // Generated header names carry the camera ID so they stay distinct between
                    // counter blocks.
                    textbox.Name = "textbox1-" + camIds[i];
                    detail.Items.Add(textbox);

                    // This hidden red no-data notice sits just under the header. It is made
                    // visible only when this counter has no daily rows in its window.
                    Telerik.Reporting.TextBox errorTextbox0 = new Telerik.Reporting.TextBox();
                    errorTextbox0.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2), Telerik.Reporting.Drawing.Unit.Inch(0.2));
                    errorTextbox0.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1), Telerik.Reporting.Drawing.Unit.Inch(scount + 0.2));
                    errorTextbox0.Style.Font.Name = fontName;
                    errorTextbox0.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(11);
                    errorTextbox0.Style.Color = System.Drawing.Color.Red;
                    errorTextbox0.Style.Font.Bold = false;
                    errorTextbox0.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoDataAvailableForThisPeriod;
                    errorTextbox0.Name = "errorBox1";
                    errorTextbox0.Visible = false;
                    detail.Items.Add(errorTextbox0);

                    // The hourly caption is placed at l1count, two inches below the daily header
                    // position.
                    Telerik.Reporting.TextBox textbox2 = new Telerik.Reporting.TextBox();
                    textbox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2), Telerik.Reporting.Drawing.Unit.Inch(0.2));
                    textbox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1), Telerik.Reporting.Drawing.Unit.Inch(l1count));
                    textbox2.Style.Font.Name = fontName;
                    textbox2.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(12);
                    textbox2.Style.Font.Bold = false;
                    textbox2.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_CounterHourlyForLast7Days;
                    textbox2.Name = "textbox2-" + camIds[i];
                    detail.Items.Add(textbox2);

                    // This hidden no-data notice under the hourly caption is shown when the
                    // counter has no hourly rows within operating hours.
                    Telerik.Reporting.TextBox errorTextbox1 = new Telerik.Reporting.TextBox();
                    errorTextbox1.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2), Telerik.Reporting.Drawing.Unit.Inch(0.2));
                    errorTextbox1.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1), Telerik.Reporting.Drawing.Unit.Inch(l1count + 0.2));
                    errorTextbox1.Style.Font.Name = fontName;
                    errorTextbox1.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(11);
                    errorTextbox1.Style.Color = System.Drawing.Color.Red;
                    errorTextbox1.Style.Font.Bold = false;
                    errorTextbox1.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoDataAvailableForThisPeriod;
                    errorTextbox1.Name = "errorBox2";
                    errorTextbox1.Visible = false;
                    detail.Items.Add(errorTextbox1);

                    // The power-log caption sits two inches below the hourly caption.
                    Telerik.Reporting.TextBox textbox6 = new Telerik.Reporting.TextBox();
                    textbox6.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(5), Telerik.Reporting.Drawing.Unit.Inch(0.2));
                    textbox6.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1), Telerik.Reporting.Drawing.Unit.Inch(l1count + 2));
                    textbox6.Style.Font.Name = fontName;
                    textbox6.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(12);
                    textbox6.Style.Font.Bold = false;
                    textbox6.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_CounterPowerLogHourlyForLast7Days;
                    textbox6.Name = "textbox6-" + camIds[i];
                    detail.Items.Add(textbox6);

                    // This hidden no-data notice under the power-log caption is shown when the
                    // counter has no hourly rows at all in the seven days.
                    Telerik.Reporting.TextBox errorTextbox2 = new Telerik.Reporting.TextBox();
                    errorTextbox2.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2), Telerik.Reporting.Drawing.Unit.Inch(0.2));
                    errorTextbox2.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1), Telerik.Reporting.Drawing.Unit.Inch(l1count + 2.2));
                    errorTextbox2.Style.Font.Name = fontName;
                    errorTextbox2.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(11);
                    errorTextbox2.Style.Color = System.Drawing.Color.Red;
                    errorTextbox2.Style.Font.Bold = false;
                    errorTextbox2.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoDataAvailableForThisPeriod;
                    errorTextbox2.Name = "errorBox3";
                    errorTextbox2.Visible = false;
                    detail.Items.Add(errorTextbox2);

                    // The live-view caption is created here, but it is added to the section
                    // further down only when the counter has live-view files.
                    Telerik.Reporting.TextBox textbox5 = new Telerik.Reporting.TextBox();
                    textbox5.Size = new Telerik.Reporting.Drawing.SizeU(Telerik.Reporting.Drawing.Unit.Inch(2), Telerik.Reporting.Drawing.Unit.Inch(0.2));
                    textbox5.Location = new Telerik.Reporting.Drawing.PointU(Telerik.Reporting.Drawing.Unit.Inch(0.1), Telerik.Reporting.Drawing.Unit.Inch(l2count));
                    textbox5.Style.Font.Name = fontName;
                    textbox5.Style.Font.Size = new Telerik.Reporting.Drawing.Unit(12);
                    textbox5.Style.Font.Bold = false;
                    textbox5.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_CounterLiveViewPhotos;
                    textbox5.Name = "textbox3-" + camIds[i];

                    // All cursors step 0.2 inch so each graph starts below its caption. In the
                    // first block the header sits at 8.2 and the daily graph at 8.4.
                    scount += 0.2;
                    vcount += 0.2;
                    l1count += 0.2;
                    l2count += 0.2;

                    #region Counter Daily Table + Graph
                    // The daily scale is taken over every counter's rows, so all counter daily
                    // graphs share one axis format.
                    maxIn = counterDailySummary.Select(s => s.ValueIn).DefaultIfEmpty(0).Max();
                    minIn = counterDailySummary.Select(s => s.ValueIn).DefaultIfEmpty(0).Min();
                    maxOut = counterDailySummary.Select(s => s.ValueOut).DefaultIfEmpty(0).Min();
                    minOut = counterDailySummary.Select(s => s.ValueOut).DefaultIfEmpty(0).Min();

                    largestValue = maxIn > maxOut ? maxIn : maxOut;
                    smallestValue = minIn < minOut ? minIn : minOut;

                    denominator = TelerikUtility.CheckValueDenominator(smallestValue, largestValue);
                    denominatedString = TelerikUtility.DenominatedStringFormat(denominator);

                    // This counter's daily slice keeps rows after anchor minus 119 days and up to
                    // the anchor, ordered by time, with a "dd/MM" label.
                    List<SummaryDailyVM> counterDailyValues = counterDailySummary
                    .Where(s => s.CameraId == camIds[i] && s.ValueDateTime > maxDate.AddDays(-119) && s.ValueDateTime <= maxDate).OrderBy(s => s.ValueDateTime)
                    .Select(s => new SummaryDailyVM
                    {
                        CameraId = s.CameraId,
                        ValueDateTime = s.ValueDateTime,
                        ValueDateTimeString = s.ValueDateTime.ToString("dd/MM"),
                        ValueIn = s.ValueIn,
                        ValueOut = s.ValueOut
                    }).ToList();

                    //Plot Graph Only at ValueIn and ValueOut
                    if (counterDailyValues.Count() > 0)
                    {
                        // The graph is named "daily" plus the camera ID and placed at the shifted
                        // scount position.
                        PlotDailyLineGraphs2("daily" + camIds[i].ToString(), counterDailyValues, "=Fields.ValueDateTime", "=Fields.ValueInDouble", "=Fields.ValueOutDouble", fontName, denominatedString, scount);
                    }
                    else
                    {
                        // With no rows, no graph is drawn and the red notice takes its place.
                        errorTextbox0.Visible = true;
                    }
                    #endregion

                    #region Counter Hourly Table + Graph
                    // Like the daily scale, the hourly scale uses all counters' filtered rows, so
                    // every counter hourly graph shares one format.
                    maxIn = filteredCounterHourlySummary.Select(s => s.ValueIn).DefaultIfEmpty(0).Max();
                    minIn = filteredCounterHourlySummary.Select(s => s.ValueIn).DefaultIfEmpty(0).Min();
                    maxOut = filteredCounterHourlySummary.Select(s => s.ValueOut).DefaultIfEmpty(0).Min();
                    minOut = filteredCounterHourlySummary.Select(s => s.ValueOut).DefaultIfEmpty(0).Min();

                    largestValue = maxIn > maxOut ? maxIn : maxOut;
                    smallestValue = minIn < minOut ? minIn : minOut;

                    denominator = TelerikUtility.CheckValueDenominator(smallestValue, largestValue);
                    denominatedString = TelerikUtility.DenominatedStringFormat(denominator);

                    // This counter's hourly slice keeps the last seven days from the
                    // operating-hour filtered list.
                    List<SummaryHourlyVM> counterHourlyValues = filteredCounterHourlySummary
                    .Where(s => s.CameraId == camIds[i] && s.ValueDateTime > maxDate.AddDays(-7) && s.ValueDateTime <= maxDate).OrderBy(s => s.ValueDateTime)
                    .Select(s => new SummaryHourlyVM
                    {
                        CameraId = s.CameraId,
                        ValueDateTime = s.ValueDateTime,
                        ValueDateTimeString = s.ValueDateTime.ToString("dd/MM"),
                        ValueIn = s.ValueIn,
                        ValueOut = s.ValueOut
                    }).ToList();

                    //Plot Graph Only at ValueIn and ValueOut
                    if (counterHourlyValues.Count() > 0)
                    {
                        // The graph is named "hourly" plus the camera ID and placed at the shifted
                        // l1count position.
                        PlotHourlyLineGraphs2("hourly" + camIds[i].ToString(), counterHourlyValues, "=Fields.ValueDateTime", "=Fields.ValueInDouble", "=Fields.ValueOutDouble", fontName, denominatedString, l1count);
                    }
                    else
                    {
                        errorTextbox1.Visible = true;
                    }
                    #endregion

                    #region Power Log Table + Graph
                    //Plot Graph

                    List<SummaryHourlyVM> powerLogAllValues = counterHourlySummary
                    .Where(s => s.CameraId == camIds[i] && s.ValueDateTime > maxDate.AddDays(-7) && s.ValueDateTime <= maxDate).OrderBy(s => s.ValueDateTime)
                    .Select(s => new SummaryHourlyVM
                    {
                        ValueDateTimeString = s.ValueDateTime.ToString("dd/MM hh:mm"),
                        ValueDateTime = s.ValueDateTime,
                        isAlive = s.isAlive
                    }).ToList();

                    // Power-log rows come from the hourly list before operating-hour filtering, so
                    // they span every hour in the seven days, and the graph plots the isAlive
                    // field. The axis format passed is the one left from the hourly section.
                    if (powerLogAllValues.Count() > 0)
                    {
                        // The graph is placed two inches below the hourly graph, matching its
                        // caption offset.
                        PlotHourlyLineGraphs3("Power Log Hourly" + camIds[i].ToString(), powerLogAllValues, "=Fields.ValueDateTime", "=Fields.isAlive", fontName, denominatedString, l1count + 2);
                    }
                    else
                    {
                        errorTextbox2.Visible = true;
                    }
                    #endregion

                    #region Live View Graph

                    // The verified live-view photo for this camera is looked up as a media asset
                    // on the current domain.
                    string liveViewFilePath = "Fensatix/" + ffCompositeService.GetVerifiedLiveViewPhoto(camIds[i]);
                    VideoAssetViewModels fileInfo = crossServerCheckingService.getMediaAsset(currentDomain, liveViewFilePath, false, true, ".jpg");

                    string counterSerialNo = strCodeList[i];
                    // The live-view files gathered before the loop are narrowed to this counter's
                    // serial.
                    List<YearlyCounterLiveView> filteredFileList = ffCompositeService.GetYearlyLiveViewList(counterSerialNo, LiveViewFileList);

                    if (filteredFileList.Count() > 0)
                    {
                        // The caption is added only here, so a counter without photos gets no
                        // live-view heading.
                        detail.Items.Add(textbox5);

                        liveViewFilePath = "";

                        // When the verified photo exists, its full URL is its domain plus path.
                        // Otherwise an empty path is passed to the photo table.
                        if (fileInfo.mediaExist)
                        {
                            liveViewFilePath = fileInfo.mediaLocatedDomain + fileInfo.mediaPath;
                        }

                        PlotTableForLiveView(filteredFileList, vcount, liveViewFilePath);

                        // A block with photos is 8.4 inches tall (0.2 plus 8.2), so after the
                        // first block the next header lands at 16.6.
                        scount += 8.2;
                        vcount += 8.2;
                        l1count += 8.2;
                        l2count += 8.2;
                    }
                    else
                    {
                        // A block without photos is 6.4 inches tall, so after the first block the
                        // next header lands at 14.6.
                        scount += 6.2;
                        vcount += 6.2;
                        l1count += 6.2;
                        l2count += 6.2;
                    }
                    #endregion

                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the report type name, the current user name and the
                // full parameter collection. It is not rethrown, so the report renders with
                // whatever was bound before the failure.
                ex.WriteExceptionLog(new object[] { "TelerikReport-" + this.GetType().Name, MyHelper.UserName, telerikReport.Parameters });
            }
        }
    }
}
