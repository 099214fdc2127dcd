/*
 * Fills a Telerik data integrity report for one branch. It resolves its services from the
 * application container and reads the report parameters. It parses the requested date, then moves
 * that date to the latest day that has daily branch data. From that date it fills a daily line
 * chart, a 7-day hourly chart, a 14-day detail table, an incident count summary and a list of the
 * 50 newest incident log entries. Every data window below is measured back from maxDate, so the
 * order of steps before the charts matters. Any exception is caught and logged, so the report
 * still renders with whatever was assigned before the failure.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using Telerik.Reporting;
using Telerik.Reporting.Drawing;
using Telerik.Reporting.Processing;

namespace TormeTo {
    public partial class DataIntegrityReport_v2: Telerik.Reporting.Report {
        [Obsolete]
        void DataIntegrityReport_v2_NeedDataSource(object sender, EventArgs e) {
            // Every data service is pulled from the static MvcApplication container each time this
            // handler runs; none of them are held in fields between runs.
            var repoBranchSummaryDailyReportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            var repoFFBranchSummaryHourlyReportService = MvcApplication.container.GetInstance<FFBranchSummaryHourlyReportService>();
            var repoFFReportSummaryDailyService = MvcApplication.container.GetInstance<FFReportSummaryDailyService>();
            var repoFFCameraHourlyValueService = MvcApplication.container.GetInstance<FFCameraHourlyValueService>();
            var repoFFBranchService = MvcApplication.container.GetInstance<FFBranchService>();
            var repoSiteTag = MvcApplication.container.GetInstance<SiteTagService>();
            var repoFFCompositeService = MvcApplication.container.GetInstance<FFCompositeService>();
            var repoCompanyService = MvcApplication.container.GetInstance<CompanyService>();
            var repoCompanySettingService = MvcApplication.container.GetInstance<CompanySettingService>();
            var repoFFCameraService = MvcApplication.container.GetInstance<FFCameraService>();
            var repoFFBranchOperatingHour = MvcApplication.container.GetInstance<FFBranchOperatingHourService>();
            var repoCounterHealthCheckService = MvcApplication.container.GetInstance<CounterHealthCheckService>();
            var repoIncidentLogService = MvcApplication.container.GetInstance<IncidentLogService>();

            // The sender is the processing instance, whose Parameters hold the values supplied at
            // render time. The cast sits outside the try, so a sender of any other type throws
            // without being logged here.
            Telerik.Reporting.Processing.Report report = (Telerik.Reporting.Processing.Report)sender;
            try {
                // A parameter whose Value is null makes ToString throw a NullReferenceException on
                // these lines; the catch at the end logs it and no data is bound.
                object Date = report.Parameters["Date"].Value;
                string dateFormat = report.Parameters["dateFormat"].Value.ToString();
                string CompanyCode = report.Parameters["CompanyCode"].Value.ToString();
                string CompanyName = report.Parameters["CompanyName"].Value.ToString();
                string branchid = report.Parameters["BranchID"].Value.ToString();
                string store = report.Parameters["Stores"].Value.ToString();
                string language = report.Parameters["Language"].Value.ToString();
                // A non-empty MyHelper.CompanyCode takes precedence. For example, with
                // MyHelper.CompanyCode "ABC" and a parameter of "XYZ", the company looked up is
                // "ABC".
                string companyCodeParam = !string.IsNullOrEmpty(MyHelper.CompanyCode) ? MyHelper.CompanyCode : report.Parameters["CompanyCode"].Value.ToString();

                // The Language parameter must be a culture name .NET recognises, or the
                // constructor throws CultureNotFoundException. This culture drives date parsing
                // and the localised day names.
                var culture = new System.Globalization.CultureInfo(language);

                var currentCompany = repoCompanyService.GetCompany(companyCodeParam);
                // get default font name -- to render font correctly when local testing / no web fonts loaded
                string defaultFontName = Helper.Utility.Telerik_GetDefaultFontName();

                // If GetCompany returns null, reading currentCompany.ID throws and the handler
                // drops straight into the catch.
                var companySetting = repoCompanySettingService.GetCompanySetting(w => w.CompanyId == currentCompany.ID);
                var defaultFirstDayOfWeek = DayOfWeek.Sunday;
                var operatingHourID = 15;
                var barIntervalDays = 30;
                var barIntervalMonths = 0;

                // An empty BranchID becomes "0" so the many Convert.ToInt64 calls below do not
                // throw on an empty string. A non-numeric value still throws FormatException.
                branchid = string.IsNullOrEmpty(branchid) ? "0" : branchid;
                var showNoSelectedData = false;
                List<long> camIds = new List<long>();
                string camWhereClause = "";

                if (companySetting != null)
                {
                    // Only the exact strings "Sunday" and "Saturday" are recognised. Any other
                    // value, including null or different casing, gives Monday, the same result as
                    // having no company setting. This value only reaches GetBranchHourlyReport.
                    defaultFirstDayOfWeek = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
                }
                else
                {
                    defaultFirstDayOfWeek = DayOfWeek.Monday;
                }

                DateTime minDate;
                DateTime maxDate = default(DateTime);
                // Only "dateFirst" selects day-first order, and anything else is month-first. For
                // example, "03/04/2024" becomes 3 April with dateFirst and 4 March otherwise. In
                // each array, the quoted '/' matches a literal slash, while the bare / matches the
                // culture's own date separator.
                if(dateFormat == "dateFirst") {
                    maxDate = DateTime.ParseExact(Date.ToString(), new[] { "dd'/'MM'/'yyyy", "dd/MM/yyyy" }, culture, System.Globalization.DateTimeStyles.None);
                } else {
                    maxDate = DateTime.ParseExact(Date.ToString(), new[] { "MM'/'dd'/'yyyy", "MM/dd/yyyy" }, culture, System.Globalization.DateTimeStyles.None);
                }

                minDate = maxDate.AddDays(-70);

                var culture2 = new System.Globalization.CultureInfo(language);

                // Both thread cultures are switched after parsing. From here on, culture-free
                // ToString and ToUpper calls, such as the "ddd" day abbreviations and the title,
                // follow the report language.
                Thread.CurrentThread.CurrentUICulture = culture2;
                Thread.CurrentThread.CurrentCulture = culture2;
                
                // get max date from available data
                var checkMaxDataBasedOnRCCP2Branch = repoBranchSummaryDailyReportService.GetDataIntegrityData(Convert.ToInt64(branchid), maxDate);
                if (checkMaxDataBasedOnRCCP2Branch.Count > 0) {
                    maxDate = checkMaxDataBasedOnRCCP2Branch.Max(s => Helper.Utility.ConvertToDateTime(s.Date));
                }
                
                DayOfWeek firstDayOfMonth = maxDate.DayOfWeek;
                string firstDayOfWeekAsString = firstDayOfMonth.ToString();
                
                int dayIndex = 0;
                switch (firstDayOfWeekAsString) {
                    case "Sunday":
                        dayIndex = 0;
                        break;
                    case "Monday":
                        dayIndex = 1;
                        break;
                    case "Tuesday":
                        dayIndex = 2;
                        break;
                    case "Wednesday":
                        dayIndex = 3;
                        break;
                    case "Thursday":
                        dayIndex = 4;
                        break;
                    case "Friday":
                        dayIndex = 5;
                        break;
                    case "Saturday":
                        dayIndex = 6;
                        break;
                }
                
                firstDayOfWeekAsString = culture.DateTimeFormat.GetDayName(firstDayOfMonth);

                long startTimestampMonth = Helper.Utility.ConvertToTimestamp(maxDate.AddDays(-59));
                // endTimestamp and halfTimestamp bound the detail table inclusively over 14 days.
                // For example, with maxDate on the 20th, rows from the 7th through the 20th are
                // kept.
                long endTimestamp = Helper.Utility.ConvertToTimestamp(maxDate);
                long halfTimestamp = Helper.Utility.ConvertToTimestamp(maxDate.AddDays(-13));

                // The hourly chart covers 7 calendar days, maxDate-6 through maxDate, for example
                // the 14th to the 20th. The rows are then cut down to the branch's operating hours
                // before any scaling.
                var retBranchSummDailyRepHourly = repoFFCompositeService.GetBranchHourlyReport(maxDate.AddDays(-6), maxDate, camWhereClause, Convert.ToInt64(branchid), defaultFirstDayOfWeek, true);
                var retBranchSummaryReportHourly = repoFFBranchSummaryHourlyReportService.GetDataWithinOperatingHour(retBranchSummDailyRepHourly, showNoSelectedData, true, Convert.ToInt64(branchid));

                var allCameras = repoFFCameraService.GetAllCamerasByBranchId(Convert.ToInt64(branchid)).ToList();
                camIds = allCameras.OrderBy(s => s.ID).Select(s => s.ID).ToList(); // lock step with camCompanySerial, camName, camFW
                List<string> camCompanySerial = allCameras.OrderBy(s => s.ID).Select(s => s.CompanySerial).ToList();
                // Distinct makes camSerial shorter than the other lists when serials repeat, so it
                // is not index-aligned with them. Below it is only used as a membership set for
                // the incident log and health check queries.
                List<string> camSerial = allCameras.OrderBy(s => s.ID).Select(s => s.Serial).Distinct().ToList();
                List<string> camName = allCameras.OrderBy(s => s.ID).Select(s => s.CameraName).ToList();
                List<string> camFW = allCameras.OrderBy(s => s.ID).Select(s => s.CameraFirmwareVersion).ToList();

                var camLivePath = RCCPPATH + "CounterLiveView\\";

                var ListCounterLiveView = new List<CounterLiveViewModel>();
                if (System.IO.Directory.Exists(camLivePath)) {
                    var directory = new DirectoryInfo(RCCPPATH + @"CounterLiveView\");
                    var data = directory.GetFiles("*", SearchOption.TopDirectoryOnly);
                    foreach (var item in data) {
                        var model = new CounterLiveViewModel();
                        model.FileDateTime = item.CreationTimeUtc;
                        model.FileDateTimeString = item.CreationTimeUtc.ToString("yyyy-MM-dd HH:mm");
                        model.FileName = item.Name;
                        model.FullPath = "CounterLiveView/" + item.Name;
                        ListCounterLiveView.Add(model);
                    }
                }

                var listFFCameraHourlyValueVMAll = repoFFReportSummaryDailyService.GetCountingLite(camIds, maxDate.AddDays(-119), maxDate);
                
                var listCameraHourlyValueVM = repoFFCameraHourlyValueService
                    .GetCameraHourlyValues(camIds, maxDate.AddDays(-15), maxDate.AddDays(-1))
                    .OrderBy(t => t.ValueDateTime)
                    .Select(t => new SummaryHourlyVM()
                    {
                        ValueDateTime = t.ValueDateTime,
                        ValueIn = t.ValueIn,
                        ValueOut = t.ValueOut,
                        CameraId = t.CameraId,
                        Day = t.Day,
                        BranchId = Convert.ToInt64(branchid),
                        isAlive = t.IsAlive
                    }).ToList();

                // ToUpper uses the thread culture set above, so casing follows culture rules. For
                // example, under Turkish, "i" becomes "İ".
                reportTitle.Value = store.ToUpper() + " " + Helper.CompanyDataIntegrityReport.DataIntegrityReportViewer_DataIntegrityReport.ToUpper();

                // In these custom formats, "/" is replaced by the current culture's date
                // separator. The range shown runs from maxDate-15 to maxDate-1. For example, with
                // maxDate of 20/03, it reads 05/03 to 19/03.
                dayDate.Value = "Weekly Report " + maxDate.AddDays(-15).Date.ToString("dd/MM/yyyy") + "-" + maxDate.AddDays(-1).Date.ToString("dd/MM/yyyy");
                siteDetail14DaysTextbox.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SiteDetailForTheLast14Days;
                siteHourly7DaysTextbox.Value = Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SiteHourlyForTheLast7Days;
                
                #region by Day or Date

                // This window ends the day before maxDate, matching the period in the heading.
                var retBranchSummDaily = repoFFCompositeService.GetBranchSummaryReport(maxDate.AddDays(-15), maxDate.AddDays(-1), "", Convert.ToInt64(branchid), false, false, "", "");

                // A branch with no rows in this window counts as 0 for Max and Min.
                var fr = retBranchSummDaily.Select(s => s.ValueIn).DefaultIfEmpty(0).Max();
                var to = retBranchSummDaily.Select(s => s.ValueIn).DefaultIfEmpty(0).Min();

                var frOut = retBranchSummDaily.Select(s => s.ValueOut).DefaultIfEmpty(0).Max();
                var toOut = retBranchSummDaily.Select(s => s.ValueOut).DefaultIfEmpty(0).Min();

                // Taking the larger maximum and the smaller minimum gives one range covering both
                // series. For example, In 10..900 and Out 12..950 give 10..950, so both lines
                // share one y-axis scale.
                var frFinal = fr > frOut ? fr : frOut;
                var toFinal = to < toOut ? to : toOut;

                // Both series are divided by the same denominatorNum, and the axis label format
                // comes from that same value. The plotted numbers and their label therefore always
                // agree.
                long denominatorNum = Helper.TelerikUtility.CheckValueDenominator(toFinal, frFinal);
                string yAxisLableFormatString = Helper.TelerikUtility.DenominatedStringFormat(denominatorNum);

                // The cast to double keeps fractions. If the divisor were 1000, a count of 1500
                // plots as 1.5 rather than 1. The rows are sorted by Date so the line runs left to
                // right in time.
                var retdBranchResult = retBranchSummDaily.OrderBy(s => s.Date).Select(s => new BranchSummaryDailyReportViewModel()
                {
                    DateString = Helper.Utility.ConvertToDateTime(s.Date).ToString("ddd dd/MM"),
                    ValueDateTime = Helper.Utility.ConvertToDateTime(s.Date),
                    ValueInDouble = (double)s.ValueIn / denominatorNum,
                    ValueOutDouble = (double)s.ValueOut / denominatorNum,
                    Discrepancy = CheckValueInValueOut(s.ValueIn, s.ValueOut),
                    SalesConversion = s.SalesConversion
                }).ToList();

                // The "=Fields.X" strings are Telerik binding expressions resolved by name against
                // BranchSummaryDailyReportViewModel. Renaming DateString, ValueInDouble,
                // ValueOutDouble or SalesConversion requires changing these strings to match.
                TelerikUtility.PlotLineGraph_2YAxisLabel(graphBranchDailySummary.ToString(), graphBranchDailySummary, retdBranchResult, "=Fields.DateString", "Date", "=Fields.ValueInDouble", Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoofVisitor, "=Fields.SalesConversion", Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_SalesConversion + " (%)", "=Fields.ValueOutDouble", Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorOut, Helper.DataIntegrityReportViewer.DataIntegrityReportViewer_NoOfVisitorIn, defaultFontName, yAxisLableFormatString, "", 270);
                #endregion

                #region by Hour
                // Empty input counts as 0 here too.
                fr = retBranchSummaryReportHourly.Select(s => s.ValueIn).DefaultIfEmpty(0).Max();
                to = retBranchSummaryReportHourly.Select(s => s.ValueIn).DefaultIfEmpty(0).Min();

                frOut = retBranchSummaryReportHourly.Select(s => s.ValueOut).DefaultIfEmpty(0).Max();
                toOut = retBranchSummaryReportHourly.Select(s => s.ValueOut).DefaultIfEmpty(0).Min();

                frFinal = fr > frOut ? fr : frOut;
                toFinal = to < toOut ? to : toOut;

                // The hourly chart gets its own divisor from its own range, so the daily and
                // hourly charts may use different scales and label formats.
                denominatorNum = Helper.TelerikUtility.CheckValueDenominator(toFinal, frFinal);
                yAxisLableFormatString = Helper.TelerikUtility.DenominatedStringFormat(denominatorNum);

                // Hour joins the day and the hour without zero padding. For example, 09:30 on 20
                // March gives "20/03 9:00". The full ValueDateTime is kept because
                // PlotHourlyLineGraphs binds the x axis to it.
                var retdBranchResultHourly = retBranchSummaryReportHourly.OrderBy(s => s.ValueDateTime).Select(s => new BranchSummaryHourlyReportViewModel()
                {
                    DateString = s.ValueDateTime.Date.ToString("ddd dd/MM"),
                    Hour = s.ValueDateTime.Date.ToString("dd/MM") + " " + s.ValueDateTime.Hour.ToString() + ":00",
                    ValueDateTime = s.ValueDateTime,
                    ValueInDouble = (double)s.ValueIn / denominatorNum,
                    ValueOutDouble = (double)s.ValueOut / denominatorNum,
                }).ToList();

                PlotHourlyLineGraphs(graphBranchHourly.ToString(), graphBranchHourly, retdBranchResultHourly, "=Fields.ValueDateTime", "=Fields.ValueInDouble", "=Fields.ValueOutDouble", defaultFontName, yAxisLableFormatString);
                #endregion

                #region table
                // These query expressions are deferred. Nothing is filtered or projected until the
                // table or a later LINQ call enumerates them, and each enumeration runs the whole
                // chain again.
                var getBranchSummaryFilteredData = from s in checkMaxDataBasedOnRCCP2Branch where s.Date >= halfTimestamp && s.Date <= endTimestamp select s;

                var getBranchSummaryFiltered = from s in getBranchSummaryFilteredData
                                               select new BranchSummaryDailyReportViewModel()
                {
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    BranchId = s.BranchId,
                    DateString = Helper.Utility.ConvertToDateTime(s.Date).ToString("ddd dd/MM"),
                    SalesConversion = s.SalesConversion
                };

                // CheckValueInValueOut runs once per row on every enumeration of this query, not
                // once when the query is built.
                var getBranchSummaryFilteredResult = from s in getBranchSummaryFiltered
                                                     select new BranchSummaryDailyReportViewModel()
                {
                    DateString = s.DateString,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    Discrepancy = CheckValueInValueOut(s.ValueIn, s.ValueOut),
                    SalesConversion = s.SalesConversion
                };

                // The table receives the unevaluated query, so the filtering and both projections
                // run when Telerik reads the data source.
                branchDetailTable.DataSource = getBranchSummaryFilteredResult;

                var countIn = getBranchSummaryFilteredResult.GroupBy(g => g.ValueIn).Select(s => s.Sum(v => v.ValueIn)).ToList();
                var countOut = getBranchSummaryFilteredResult.GroupBy(g => g.ValueOut).Select(s => s.Sum(v => v.ValueOut)).ToList();

                // Incident logs are matched by camera serial and then limited to non-INFO entries.
                // Both date bounds are midnight values, so an entry at 10:00 on maxDate-1 falls
                // outside the range, while one at midnight on maxDate-15 is kept.
                var counterRebootData = repoIncidentLogService.GetIncidentLogMany(w => camSerial.Contains(w.Serial));
                var incidentLogData = from s in counterRebootData
                where s.LogLevel != "INFO" & s.DateTime >= maxDate.AddDays(-15).Date & s.DateTime <= maxDate.AddDays(-1).Date
                select s;

                // Reboots and storage issues are matched on Category, but high temperature is
                // matched on Type, so one entry can be counted in more than one total. Each
                // Count() enumerates the filtered query again.
                var counterRebootDt = incidentLogData.Where(s => s.Category == "Counter Reboot");
                var highTemperatureDt = incidentLogData.Where(s => s.Type == "High Temperature");
                var lowStorageDt = incidentLogData.Where(s => s.Category == "Storage Module");

                // This yields a single summary row holding all three counts.
                var getCounterReboot = new IncidentLogVM()
                {
                    getCounterRebootCount = counterRebootDt.Count(),
                    getHighTemperatureCount = highTemperatureDt.Count(),
                    lowStorageCount = lowStorageDt.Count()
                };

                // Sorting newest first before Take(50) keeps the 50 latest entries, not the first
                // 50 returned by the service.
                var getIssueLog = (from j in incidentLogData
                                   select new IncidentLogVM()
                {
                    Serial = j.Serial,
                    DateTime = j.DateTime,
                    DateTimeString = (j.DateTime).ToString("ddd dd/MM/yyyy hh:mm:ss"),
                    LogLevel = j.LogLevel,
                    Category = j.Category,
                    Type = j.Type,
                    IssueLog = j.IssueLog,
                }).OrderByDescending(p => p.DateTime).Take(50).ToList();

                counterRebootTable.DataSource = getCounterReboot;
                incidentLogTable.DataSource = getIssueLog;

                //Counter Health Check Table

                double cellWidth1 = 10.5;
                double cellWidth2 = 12.5;
                double cellWidth3 = 16.5;
                double cellWidth4 = 16.7;
                int spaceSize0 = 1;
                
                var retCounterHealthCheck = repoCounterHealthCheckService.GetCounterHealthChecks(w => camSerial.Contains(w.Serial)).ToList();

                var getTransposedHourlyData = (from s in listCameraHourlyValueVM.Where(s => camIds.Contains(s.CameraId))
                                              orderby s.ValueDateTime
                                              select new SummaryHourlyVM()
                {
                    Hour = s.ValueDateTime.Hour.ToString() + ":00",
                    ValueDateTimeString = s.ValueDateTime.ToString("ddd dd/MM"),
                    ValueDateTime = DateTime.ParseExact(s.ValueDateTime.ToString("dd/MM hh:mm"), "dd/MM hh:mm", null),
                    isAlive = s.isAlive
                }).ToList();

                int i = 0;
                while (i < camIds.Count) {
                    i++;
                }
                #endregion
            } catch (System.Exception ex) {
                // The exception is logged with the class name, the user and the parameters, and it
                // is not rethrown. Anything bound before the failure still renders. For example,
                // if the incident query throws, the charts and branchDetailTable are filled but
                // both incident tables stay unbound.
                Helper.VariableExtension.WriteExceptionLog(ex, "TelerikReport-" + GetType().Name, MyHelper.UserName, report.Parameters);
            }
        }
    }
}
