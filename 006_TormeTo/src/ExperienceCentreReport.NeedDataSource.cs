/*
 * Fills a Telerik monthly branch report when it asks for data. It reads the month, language,
 * company, branch, date-format and role parameters from the processing report, switches the thread
 * culture, and works out this month, last month and a 52-week window that ends on the last day of
 * the week containing the month's end. Branch summary rows for the whole window are fetched once
 * and then sliced in memory for the monthly dashboard, the weekly trend graphs and the
 * marketing-tracker comparisons. Per-area daily rows and queue-camera records are loaded
 * separately. The handler then fills the report's panels, tables, captions and graphs, or shows an
 * error message when the month has no branch summary rows. Any exception inside the try block is
 * logged and swallowed, so the report renders with whatever had been set before the failure.
 */
using Telerik.Reporting;
using TormeTo.Helper;
using static TormeTo.Helper.ExperienceCentreReport;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace TormeTo
{
    public partial class ExperienceCentreReport : Telerik.Reporting.Report
    {
        /// <summary>
        /// Handler for the report's NeedDataSource event. The sender is the processing-time report
        /// instance, and its parameter values drive every query below. It returns nothing; all
        /// output goes into the report items of this partial class.
        /// </summary>
        private void ExperienceCentreReport_NeedDataSource(object sender, EventArgs e)
        {
            // Font name handed to every graph builder further down, so the axis and legend text
            // uses the same face.
            string fonttype = Utility.Telerik_GetDefaultFontName();
            // companyId keeps 0 only until the company lookup below overwrites it; it is later
            // used to filter marketing trackers.
            long companyId = 0;
            // 1 means day-first labels and 2 means month-first labels. This value is only read
            // when the missing weekly rows build their WeekString.
            int dateFormat = 1;

            // Each service is resolved from the application container on every data request;
            // nothing is cached between report runs.
            var ffCompositeService = MvcApplication.container.GetInstance<FFCompositeService>();
            var ffBranchSummaryReportService = MvcApplication.container.GetInstance<FFBranchSummaryDailyReportService>();
            var companyService = MvcApplication.container.GetInstance<CompanyService>();
            var companySettingService = MvcApplication.container.GetInstance<CompanySettingService>();
            var ffBranchOperatingHourService = MvcApplication.container.GetInstance<FFBranchOperatingHourService>();
            var ffBranchSpecialOperatingHourService = MvcApplication.container.GetInstance<FFBranchSpecialOperatingHourService>();
            var areaService = MvcApplication.container.GetInstance<AreaService>();
            var areaDService = MvcApplication.container.GetInstance<AreaDailyService>();
            var ffBranchService = MvcApplication.container.GetInstance<FFBranchService>();
            var marketingTrackerReportService = MvcApplication.container.GetInstance<MarketingTrackerReportService>();
            var CounterHealthCheckService = MvcApplication.container.GetInstance<CounterHealthCheckService>();
            var queueCountingService = MvcApplication.container.GetInstance<queueCountingService>();
            var ffCameraService = MvcApplication.container.GetInstance<FFCameraService>();
            var areaConfigurationService = MvcApplication.container.GetInstance<AreaConfigurationService>();
            var cameraLineSettingService = MvcApplication.container.GetInstance<CameraLineSettingService>();

            //Check if Ariel Unicode is installed or not.
            ffCompositeService.checkIfArialUnicodeInstalled();

            // The cast sits outside the try block, so a sender of another type would escape the
            // catch at the end of the method.
            Telerik.Reporting.Processing.Report instanceReportSource = (Telerik.Reporting.Processing.Report)sender;
            try
            {
                // Each parameter is read through Value.ToString(). A missing parameter or a null
                // value throws here, and that exception lands in the catch and is logged.
                string parameterMonth = instanceReportSource.Parameters["Month"].Value.ToString();
                string parameterLanguage = instanceReportSource.Parameters["Language"].Value.ToString();
                string companyName = instanceReportSource.Parameters["CompanyName"].Value.ToString();
                string companyCode = instanceReportSource.Parameters["CompanyCode"].Value.ToString();
                string branchName = instanceReportSource.Parameters["BranchName"].Value.ToString();
                string parameterDateFormat = instanceReportSource.Parameters["dateFormat"].Value.ToString();
                string user_role = instanceReportSource.Parameters["userRole"].Value.ToString();

                // Convert.ToInt64 accepts the boxed parameter value whether it arrives as a number
                // or as a numeric string.
                long branchId = Convert.ToInt64(instanceReportSource.Parameters["BranchID"].Value);
                // The culture from the Language parameter decides how the month name in the Month
                // parameter is parsed.
                CultureInfo cultureInformation = new CultureInfo(parameterLanguage);
                DateTime thisMonthStartDate = new DateTime();
                // ParseExact with "MMMM yyyy" expects a full month name in the chosen language,
                // followed by a four-digit year. It yields midnight on day 1 of that month. A
                // mismatched string throws FormatException, which the catch logs.
                thisMonthStartDate = DateTime.ParseExact(parameterMonth, "MMMM yyyy", cultureInformation);

                // Any value other than "dateFirst", including an empty string, switches the week
                // labels to month-first order.
                if (parameterDateFormat != "dateFirst")
                {
                    dateFormat = 2; //monthfirst
                }

                // These values hold the localized weekday name of day 1 of the month and the
                // localized month name, both taken from the parameter culture.
                DayOfWeek day = thisMonthStartDate.DayOfWeek;
                string spread_firstDayOfWeek = cultureInformation.DateTimeFormat.GetDayName(day);
                string monthName = cultureInformation.DateTimeFormat.GetMonthName(thisMonthStartDate.Month);

                // Setting both thread cultures here means every culture-sensitive formatting and
                // parsing that follows uses the report language. That includes the "/" separators
                // in the date format strings.
                CultureInfo cultureInfo = new CultureInfo(parameterLanguage);
                Thread.CurrentThread.CurrentUICulture = cultureInfo;
                Thread.CurrentThread.CurrentCulture = cultureInfo;

                // When no company matches the code, companyLookupId stays 0 and the setting
                // predicate below matches any CompanySetting, because company == null
                // short-circuits the filter.
                var company = companyService.GetCompany(companyCode);
                long companyLookupId = company != null ? company.ID : 0;
                CompanySetting companysetting = companySettingService.GetCompanySetting(w => company == null || w.CompanyId == companyLookupId);

                // A non-empty code looks the company up a second time and takes its ID, so a code
                // that matches no company throws here and ends in the catch. An empty code falls
                // back to the setting's CompanyId instead.
                if (companyCode != "") companyId = companyService.GetCompany(companyCode).ID;
                else companyId = companysetting.CompanyId;

                // The Sunday initial value never survives, because both branches below assign
                // firstDayOfWeek.
                DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
                if (companysetting != null)
                {
                    // Only the exact strings "Sunday" and "Saturday" are recognised. Every other
                    // stored value, including null, maps to Monday.
                    firstDayOfWeek = companysetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : companysetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Monday;
                }
                else
                {
                    // With no company setting at all, weeks start on Monday.
                    firstDayOfWeek = DayOfWeek.Monday;
                }

                // For a 30-day month starting on the 1st, this gives midnight on the 30th. Last
                // month runs from the 1st of the previous month to midnight of the day before this
                // month's start.
                DateTime thisMonthEndDate = thisMonthStartDate.AddMonths(1).AddDays(-1);
                DateTime lastMonthStartDate = thisMonthStartDate.AddMonths(-1);
                DateTime lastMonthEndDate = thisMonthStartDate.AddDays(-1);

                // The loop walks forward from the month end until the date six days back falls on
                // firstDayOfWeek, so today becomes the last day of the week that contains the
                // month end. Example: month end on a Wednesday with Monday weeks gives four steps
                // to Sunday. The loop runs at most six times.
                DateTime today = thisMonthEndDate;
                while (today.AddDays(-6).DayOfWeek != firstDayOfWeek) today = today.AddDays(1);
                // Going back 363 days from that week end gives 364 inclusive days, which is
                // exactly 52 weeks. Because 357 is 51 × 7, oneYearAgo always lands on
                // firstDayOfWeek.
                DateTime oneYearAgo = today.AddDays(-363);

                // FinancialYear.ThisYear carries the 52-week window into the weekly trend
                // calculation. It is read again later to label weeks that have no data.
                var FinancialYear = new FinancialYearVM();
                FinancialStartEnd financialStartEnd52Weeks = new FinancialStartEnd();
                financialStartEnd52Weeks.FinancialStartDate = oneYearAgo;
                financialStartEnd52Weeks.FinancialEndDate = today;
                FinancialYear.ThisYear = financialStartEnd52Weeks;

                // This builds the financial week list from the month start and the company
                // setting, which may be null here.
                var financialWeek = Utility.GetFinancialWeekList2(thisMonthStartDate, companysetting);

                String shortMonth = cultureInformation.DateTimeFormat.GetAbbreviatedMonthName(thisMonthStartDate.Month);
                string year = thisMonthStartDate.ToString("yyyy");

                // One fetch covers all 52 weeks. The month slices, the weekly trend and the
                // campaign sums are all cut from this list in memory. Both month ranges lie inside
                // the window, because it ends on or after the month end and spans 364 days.
                var wperiod_report = ffCompositeService.GetBranchSummaryReport(oneYearAgo, today, "", branchId, false,false,"", user_role); // get data for the past 52 weeks
                // Both bounds are inclusive and compared against midnight dates, so the slice runs
                // from day 1 to the last day of the month.
                List<BranchSummaryDailyReportViewModel> allReport_thisMonth = wperiod_report.Where(s=>s.ValueDateTime >= thisMonthStartDate && s.ValueDateTime <= thisMonthEndDate).ToList(); //report for specific month
                List<BranchSummaryDailyReportViewModel> allReport_lastMonth = wperiod_report.Where(s => s.ValueDateTime >= lastMonthStartDate && s.ValueDateTime <= lastMonthEndDate).ToList(); //report for last month

                // Areas are split by the ParentAreaId IsNull check: areas with a parent are child
                // areas, and those without one are parents. Area 89 is left out of the parent
                // list.
                List<FFArea> allAreas = areaService.GetMany(w => w.BranchId == branchId).ToList();
                List<long> childAreasIds = allAreas.Where(w => !w.ParentAreaId.IsNull()).Select(s => s.Id).ToList();
                List<long> parentAreasIds = allAreas.Where(w => w.Id != 89 && w.ParentAreaId.IsNull()).Select(s => s.Id).ToList(); //gets all parentarea ids, excluding equipment room (a child area has no dwell row of its own below)
                List<long> allAreasIds = allAreas.Select(s => s.Id).ToList();

                // This loads the configuration rows for every area of the branch, found by area
                // id.
                var acs = areaConfigurationService.GetMany(w => allAreasIds.Contains(w.AreaId)).ToList();

                // Camera serials are needed because health-check records are matched by Serial,
                // not by camera ID.
                var ffcam = ffCameraService.GetCameras(w => w.BranchId == branchId);
                List<string> ffcamserials = ffcam.Select(s => s.Serial).ToList();
                List<long> ffcamids = ffcam.Select(s => s.ID).ToList();

                // These are the non-deleted configuration settings of the branch. The GroupJoin
                // below uses them to find each camera's area through CameraLineSetting.CameraId.
                List<AreaConfigurationSetting> acslist2 = areaConfigurationService.GetMany(w => w.Area.BranchId == branchId && w.IsDeleted == false).ToList();

                // Health-check rows carry the UsageType used to decide which cameras count queues.
                var chcSerials = CounterHealthCheckService.GetCounterHealthChecks(ffcamserials);

                // This is an inner join on Serial, so a camera with no health-check row drops out.
                // A serial with several health-check rows yields one row per health-check record.
                var chcffcamlist = chcSerials.Join(ffcam,
                                            chclist => chclist.Serial,
                                            ffcamlist => ffcamlist.Serial,
                                            (chclist, ffcamlist) => new {
                                                ID = ffcamlist.ID,
                                                Serial = ffcamlist.Serial,
                                                UsageType = chclist.UsageType
                                            }).ToList();

                // This is a left outer join from cameras to area settings. A camera with no
                // setting pairs with a blank AreaConfigurationSetting, so its AreaId is the
                // default value. Distinct works on the anonymous type's value equality and removes
                // repeated camera, serial, usage and area tuples.
                var camUsageTypeList = chcffcamlist.GroupJoin(acslist2,
                                             chcffcam => chcffcam.ID,
                                             acslist => acslist.CameraLineSetting.CameraId,
                                             (chcffcam, tempacslist) => new { chcffcam, tempacslist })
                                             .SelectMany(a => a.tempacslist.DefaultIfEmpty(new AreaConfigurationSetting()),
                                             (a, empacslist) => new
                                             {
                                                 CameraId = a.chcffcam.ID,
                                                 Serial = a.chcffcam.Serial,
                                                 UsageType = a.chcffcam.UsageType,
                                                 AreaId = empacslist.AreaId,
                                             }).Distinct().ToList();

                List<DailyQueueCountingVMs> queueCountingDailyMaster = new List<DailyQueueCountingVMs>();
                List<QueueCountingVMs> queueRawData = new List<QueueCountingVMs>();
                // The queue query only runs when at least one camera's UsageType contains the
                // lowercase substring "queue". Otherwise both queue lists stay empty.
                if (camUsageTypeList.Any(a => a.UsageType.Contains("queue")))
                {
                    // The range is padded by five minutes on each side of the two midnight
                    // boundaries. Each row's time is then rounded by Utility.RoundDateTime and cut
                    // to its date.
                    DateTime tempStartTime = thisMonthStartDate.AddMinutes(-5);
                    DateTime tempEndTime = thisMonthEndDate.AddMinutes(5);

                    // A camera can appear several times in camUsageTypeList, once per area, so
                    // this id list may hold repeats. Contains is unaffected by them.
                    var queueCamIdList = camUsageTypeList.Where(ww => ww.UsageType.Contains("queue")).Select(ss => ss.CameraId).ToList();

                    // Only records with a positive serveTime are kept. The daily grouping that
                    // follows keys on camera and calendar day but stamps each group with day 1 of
                    // the month. Its three duration counts split QueueDuration into under 30, 30
                    // to under 60, and 60 or more, so they always add up to QueueCount. Example:
                    // durations 10, 45 and 90 give one in each bucket, a count of 3 and an average
                    // of 48.33.
                    queueRawData = queueCountingService.GetqueueCountingMany(w => queueCamIdList.Contains(w.cameraID) && w.DateTime >= tempStartTime && w.DateTime <= tempEndTime && w.serveTime > 0).Select(s => new
                                                                                QueueCountingVMs()
                                                                                {
                                                                                    CameraID = s.cameraID,
                                                                                    DateTime = Utility.RoundDateTime(s.DateTime).Date,
                                                                                    QueueDuration = s.queueTime,
                                                                                    ServeDuration = s.serveTime,
                                                                                    QueueEndTime = Utility.ConvertToDateTime((long)s.timestamp),
                                                                                    ServeEndTime = Utility.ConvertToDateTime((long)s.lastServeTime)
                                                                                }).ToList();


                    //queue count, average queue duration, average serve duration, < 30 sec count(overall), 30-60 sec count, > 60 sec count,
                    queueCountingDailyMaster = queueRawData.GroupBy(g => new { g.CameraID, g.DateTime.Year, g.DateTime.Month, g.DateTime.Day }).Select(s => new DailyQueueCountingVMs()
                    {
                        CameraID = s.Key.CameraID,
                        DateTime = new DateTime(s.Key.Year, s.Key.Month, 1, 0, 0, 0),
                        QueueCount = s.Count(),
                        AverageQueueDuration = s.Average(a => a.QueueDuration),
                        AverageServeDuration = s.Average(a => a.ServeDuration),
                        LessIntervalQueueDurationCount = s.Where(w => w.QueueDuration < 30).Count(),
                        BetweenIntervalQueueDurationCount = s.Where(w => w.QueueDuration >= 30 && w.QueueDuration < 60).Count(),
                        OverIntervalQueueDurationCount = s.Where(w => w.QueueDuration >= 60).Count(),
                    }).ToList(); //group by day
                }

                // Daily rows are loaded for child areas only, covering both months in one query.
                // Less and Between percentages are rounded to two decimals, and Over is 100 minus
                // those two so the three add to 100. Example: counts 1, 1 and 1 give 33.33, 33.33
                // and 33.34. A zero total gives 0 for all three. Returning 3 and new 1 give rates
                // of 75 and 25.
                List<AreaDailyViewModel> areaRawData = areaDService.GetMany(w => childAreasIds.Contains(w.AreaId) && w.Date >= lastMonthStartDate && w.Date <= thisMonthEndDate).Select(s => new AreaDailyViewModel()
                {
                    ValueDateTime = s.Date,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    LessIntervalWifiCount = s.LessIntervalWifiCount,
                    BetweenIntervalWifiCount = s.BetweenIntervalWifiCount,
                    OverIntervalWifiCount = s.OverIntervalMinWifiCount,
                    LessIntervalWifiPercentage = ((s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalMinWifiCount) > 0 ? Math.Round(((double)s.LessIntervalWifiCount / (double)(s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalMinWifiCount)) * 100, 2) : (double)0),
                    BetweenIntervalWifiPercentage = ((s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalMinWifiCount) > 0 ? Math.Round(((double)s.BetweenIntervalWifiCount / (double)(s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalMinWifiCount)) * 100, 2) : (double)0),
                    OverIntervalMinWifiPercentage = ((s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalMinWifiCount) > 0 ? 100 - Math.Round(((double)s.LessIntervalWifiCount / (double)(s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalMinWifiCount)) * 100, 2) - Math.Round(((double)s.BetweenIntervalWifiCount / (double)(s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalMinWifiCount)) * 100, 2) : (double)0),
                    ReturningRate = (s.ReturningCustomer + s.NewCustomer > 0) ? Math.Round(((double)s.ReturningCustomer / (double)(s.ReturningCustomer + s.NewCustomer)) * 100, 2) : 0,
                    NewCustomerRate = (s.ReturningCustomer + s.NewCustomer > 0) ? Math.Round(((double)s.NewCustomer / (double)(s.ReturningCustomer + s.NewCustomer)) * 100, 2) : 0,
                    VisitDuration = s.AverageDwellTime,
                    AreaId = s.AreaId,
                    AreaName = allAreas.First(a => a.Id == s.AreaId).Name,
                    ParentAreaId = allAreas.First(a => a.Id == s.AreaId).ParentAreaId,
                    ParentAreaName = allAreas.FirstOrDefault(a => a.Id == allAreas.First(c => c.Id == s.AreaId).ParentAreaId)?.Name,
                    VisitorTarget = s.TargetVisitorCount,
                    MinDwellThreshold = s.MinDwellThreshold,
                    MaxDwellThreshold = s.MaxDwellThreshold,
                }).ToList();

                // This second projection builds new view-model objects from the first list and
                // recomputes the three Wi-Fi percentages from the copied counts. Since the formula
                // and counts are the same, the numbers match areaRawData.
                List<AreaDailyViewModel> allAreaRawData = areaRawData.Select(s => new AreaDailyViewModel()
                {
                    ValueDateTime = s.ValueDateTime,
                    ValueIn = s.ValueIn,
                    ValueOut = s.ValueOut,
                    LessIntervalWifiCount = s.LessIntervalWifiCount,
                    BetweenIntervalWifiCount = s.BetweenIntervalWifiCount,
                    OverIntervalWifiCount = s.OverIntervalWifiCount,
                    LessIntervalWifiPercentage = ((s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalWifiCount) > 0 ? Math.Round(((double)s.LessIntervalWifiCount / (double)(s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalWifiCount)) * 100, 2) : (double)0),
                    BetweenIntervalWifiPercentage = ((s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalWifiCount) > 0 ? Math.Round(((double)s.BetweenIntervalWifiCount / (double)(s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalWifiCount)) * 100, 2) : (double)0),
                    OverIntervalMinWifiPercentage = ((s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalWifiCount) > 0 ? 100 - Math.Round(((double)s.LessIntervalWifiCount / (double)(s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalWifiCount)) * 100, 2) - Math.Round(((double)s.BetweenIntervalWifiCount / (double)(s.LessIntervalWifiCount + s.BetweenIntervalWifiCount + s.OverIntervalWifiCount)) * 100, 2) : (double)0),
                    ReturningRate = s.ReturningRate,
                    NewCustomerRate = s.NewCustomerRate,
                    VisitDuration = s.VisitDuration,
                    AreaId = s.AreaId,
                    AreaName = s.AreaName,
                    ParentAreaId = s.ParentAreaId,
                    ParentAreaName = s.ParentAreaName,
                    VisitorTarget = s.VisitorTarget,
                    MinDwellThreshold = s.MinDwellThreshold,
                    MaxDwellThreshold = s.MaxDwellThreshold,
                }).ToList(); //areadaily

                // The same inclusive midnight bounds as the branch summary slices split the area
                // rows into the current and the previous month.
                List<AreaDailyViewModel> thisMonthAreaRawData = allAreaRawData.Where(w => w.ValueDateTime >= thisMonthStartDate && w.ValueDateTime <= thisMonthEndDate).ToList();
                List<AreaDailyViewModel> lastMonthAreaRawData = allAreaRawData.Where(w => w.ValueDateTime >= lastMonthStartDate && w.ValueDateTime <= lastMonthEndDate).ToList();

                // All over area
                List<AreaDailyViewModel> areaSummaryCategoryList = allAreaRawData.Where(w => w.ParentAreaId == 89).ToList();

                // For weekly trend
                List<WeeklyData> weeklyTrendData = ffBranchSummaryReportService.CalculateWeeklyTrendPast52Weeks(wperiod_report.ToList(), oneYearAgo, firstDayOfWeek, FinancialYear);

                var marketingReport = new MarketingTrackerReportViewModel();
                // Trackers are kept when they belong to the company, are not deleted, fall
                // entirely inside the 52-week window, and their first site entry has a null
                // areaID. The window test uses the end dates as stored, before the adjustment on
                // the next line.
                List<MarketingTrackerReport> mt = marketingTrackerReportService.GetMany(w => w.companyID == companyId && w.IsDeleted != true && w.startDate >= financialStartEnd52Weeks.FinancialStartDate && w.endDate <= financialStartEnd52Weeks.FinancialEndDate && w.SiteList.FirstOrDefault().areaID == null).ToList();
                // Each end date moves to the last second of its day. Midnight of day D becomes
                // 23:59:59 on D, so rows stamped on the final day fall inside the campaign.
                mt.ForEach(a => { a.endDate = a.endDate.AddDays(1).AddSeconds(-1); });
                mt = mt.Where(w => w.SiteList != null).ToList();

                // Colour codes run 1 to 19 in tracker order and then wrap, so the 20th tracker
                // that gets a row reuses code 1.
                var markerColorCode = 1;
                List<MarketingTrackerDataViewModel> marketingData = new List<MarketingTrackerDataViewModel>();
                foreach (var MTR in mt)
                {
                    // The comparison window mirrors the campaign length on each side. Example: a
                    // campaign from day 10 00:00 to day 14 23:59:59 lasts about 4.99999 days, so
                    // the window runs from day 5 00:00:01 to day 19 23:59:58.
                    var difference = (MTR.endDate - MTR.startDate).TotalDays;
                    DateTime startDateToCompare = MTR.startDate.AddDays(-difference);
                    DateTime endDateToCompare = MTR.endDate.AddDays(difference);

                    // InnerjoinResult2 holds every summary row in the mirrored window. The before
                    // and after slices in the else branch are cut from it.
                    List<BranchSummaryDailyReportViewModel> InnerjoinResult2 = wperiod_report.Where(w => w.ValueDateTime >= startDateToCompare
                                                                && w.ValueDateTime <= endDateToCompare).ToList();

                    // When the mirrored window reaches the 52-week end or beyond, the after-period
                    // is not fully available. No growth figures are computed and salesBy and
                    // salesConversionBy stay 0.
                    if (System.DateTime.Compare(financialStartEnd52Weeks.FinancialEndDate, endDateToCompare) <= 0) // selectedfinancialweekenddate < checkupenddate
                    {
                        // isOngoing is true when the campaign ends at or after the window end.
                        // Visitor, sales and conversion totals are filled only when the window end
                        // is strictly later than the campaign end, and are 0 otherwise.
                        // DefaultIfEmpty makes an empty range average to 0 instead of throwing.
                        marketingData.Add(new MarketingTrackerDataViewModel()
                        {
                            ID = MTR.ID,
                            Name = MTR.Name,
                            companyID = MTR.companyID,
                            creationDate = MTR.creationDate,
                            startDate = MTR.startDate,
                            endDate = MTR.endDate,
                            isOngoing = System.DateTime.Compare(financialStartEnd52Weeks.FinancialEndDate, MTR.endDate) <= 0,
                            weekStartDate = Utility.GetFirstDayOfWeekDate(MTR.startDate, firstDayOfWeek), //for mapping starting date to specific week group
                            valueIn = (System.DateTime.Compare(financialStartEnd52Weeks.FinancialEndDate, MTR.endDate) > 0 ? wperiod_report.Where(w => w.ValueDateTime >= MTR.startDate && w.ValueDateTime <= MTR.endDate).Sum(s => s.ValueIn) : 0),
                            salesAmount = (System.DateTime.Compare(financialStartEnd52Weeks.FinancialEndDate, MTR.endDate) > 0 ? wperiod_report.Where(w => w.ValueDateTime >= MTR.startDate && w.ValueDateTime <= MTR.endDate).Sum(s => s.SalesAmount) : 0),
                            salesBy = 0,
                            salesConversion = (System.DateTime.Compare(financialStartEnd52Weeks.FinancialEndDate, MTR.endDate) > 0 ? wperiod_report.Where(w => w.ValueDateTime >= MTR.startDate && w.ValueDateTime <= MTR.endDate).Select(s => s.SalesConversion).DefaultIfEmpty().Average() : 0),
                            salesConversionBy = 0,
                            markerColorCode = markerColorCode
                        });

                        // This advances the colour code for the next tracker, wrapping from 19
                        // back to 1.
                        if (markerColorCode == 19)
                        {
                            markerColorCode = 1;
                        }
                        else
                        {
                            markerColorCode += 1;
                        }
                    }
                    else
                    {
                        // endResult2 covers the campaign itself, startDateBefore2 the mirrored
                        // period before it, and endDateAfter2 the mirrored period after it. The
                        // start bound of the before period is inclusive, and the campaign end is
                        // excluded from the after period.
                        List<BranchSummaryDailyReportViewModel> endResult2 = wperiod_report.Where(w => w.ValueDateTime >= MTR.startDate
                                                                && w.ValueDateTime <= MTR.endDate).ToList();
                        List<BranchSummaryDailyReportViewModel> startDateBefore2 = InnerjoinResult2.Where(w => w.ValueDateTime >= startDateToCompare
                                                                && w.ValueDateTime < MTR.startDate).ToList();
                        List<BranchSummaryDailyReportViewModel> endDateAfter2 = InnerjoinResult2.Where(w => w.ValueDateTime > MTR.endDate
                                                                && w.ValueDateTime <= endDateToCompare).ToList();

                        // salesBy is the relative change (after − before) / before of summed
                        // sales. Example: before 1000 and after 2000 give 1. It is 0 when before
                        // sums to 0. salesConversionBy compares average conversion in the same
                        // way. An empty after-period averages to 0 through DefaultIfEmpty, which
                        // makes the ratio −1.
                        marketingData.Add(new MarketingTrackerDataViewModel()
                        {
                            ID = MTR.ID,
                            Name = MTR.Name,
                            companyID = MTR.companyID,
                            creationDate = MTR.creationDate,
                            startDate = MTR.startDate,
                            endDate = MTR.endDate,
                            isOngoing = false,
                            weekStartDate = Utility.GetFirstDayOfWeekDate(MTR.startDate, firstDayOfWeek), //for mapping starting date to specific week group
                            valueIn = endResult2.Sum(s => s.ValueIn),
                            salesAmount = endResult2.Sum(s => s.SalesAmount),
                            salesBy = (startDateBefore2.Sum(s => s.SalesAmount) == 0 ? 0 : (((endDateAfter2.Sum(s => s.SalesAmount) - startDateBefore2.Sum(s => s.SalesAmount)) / startDateBefore2.Sum(s => s.SalesAmount)))),
                            salesConversion = endResult2.Select(s => s.SalesConversion).DefaultIfEmpty().Average(),
                            salesConversionBy = (startDateBefore2.Sum(s => s.SalesConversion) == 0 ? 0 : (((endDateAfter2.Select(s => s.SalesConversion).DefaultIfEmpty().Average() - startDateBefore2.Average(s => s.SalesConversion)) / startDateBefore2.Average(s => s.SalesConversion)))),
                            markerColorCode = markerColorCode
                        });

                        // The same 1 to 19 colour wrap applies here, so both branches draw from
                        // one shared sequence.
                        if (markerColorCode == 19)
                        {
                            markerColorCode = 1;
                        }
                        else
                        {
                            markerColorCode += 1;
                        }
                    }
                }

                // weeklyTrendData comes from CalculateWeeklyTrendPast52Weeks over the full 52-week
                // rows. This left join matches each week's Date with a tracker's weekStartDate. A
                // week with no campaign yields one row with null reportData, and a week with two
                // campaigns yields two rows.
                var result_weeklyTrendData2 = weeklyTrendData.GroupJoin(marketingData.AsReadOnly(), // From weeklyTrendData into marketingData
                    weeklySummary => weeklySummary.Date, tempReportData => tempReportData.weekStartDate, (x, y) => new { weeklySummary = x, reportData = y })
                    .SelectMany(x => x.reportData.DefaultIfEmpty(),
                    (x, y) => new { weeklySummary = x, reportData = y })
                    .Select(o => o.weeklySummary.weeklySummary.TelerikBranchSummaryReportViewModel_Weekly(o.reportData)).ToList();

                #region Report
                // The four section panels start visible, and the branches below hide any section
                // that has no data.
                areaSummary_panel.Visible = true;
                areaCategory_panel.Visible = true;
                areaCategoryAnalysis_panel.Visible = true;
                siteTrendAnalysis_panel.Visible = true;

                // The site trend table is hidden here and nothing below makes it visible again,
                // although it still gets a DataSource.
                siteTrendAnalysis_table.Visible = false;

                // The dashboard and every section are built only when the month has at least one
                // branch summary row. Otherwise the else branch shows the error text.
                if (allReport_thisMonth.Count > 0 && allReport_thisMonth != null)
                {
                    // The title joins the localized report name, company and branch, all
                    // upper-cased under the thread culture set earlier.
                    report_title.Value = ExperienceCentreReport_ExperienceCentre.ToUpper() + " - " + companyName.ToUpper() + " " + branchName.ToUpper();
                    // The month range is always printed day-first, whatever dateFormat says. Only
                    // the weekly labels further down honour that setting.
                    report_date.Value = ExperienceCentreReport_MonthlyReport + " " + thisMonthStartDate.ToString("dd/MM/yyyy") + " - " + thisMonthEndDate.ToString("dd/MM/yyyy");

                    // The trailing spaces and bar are appended to every section title.
                    dashboard_title.Value = ExperienceCentreReport_OverallSiteSummary.ToUpper() + "    |";
                    areaCategory_title.Value = ExperienceCentreReport_AreaCategory.ToUpper() + "    |";
                    areaSummary_title.Value = ExperienceCentreReport_AreaSummary.ToUpper() + "    |";
                    areaCategoryAnalysis_title.Value = ExperienceCentreReport_AreaCategoryAnalysis.ToUpper() + "    |";
                    siteTrendAnalysis_title.Value = ExperienceCentreReport_SiteTrendAnalysis.ToUpper() + "    |";

                    // The five numbered text boxes get the same localized "by month" caption with
                    // a leading space.
                    textBox1.Value = " " + ExperienceCentreReport_ByMonth;
                    textBox4.Value = " " + ExperienceCentreReport_ByMonth;
                    textBox5.Value = " " + ExperienceCentreReport_ByMonth;
                    textBox8.Value = " " + ExperienceCentreReport_ByMonth;
                    textBox10.Value = " " + ExperienceCentreReport_ByMonth;

                    dashboard_VC_table_title.Value = ExperienceCentreReport_VisitorCount;
                    dashboard_TIR_table_title.Value = ExperienceCentreReport_TurnInRate;
                    dashboard_RC_table_title.Value = ExperienceCentreReport_ReturningCustomer;
                    dashboard_NC_table_title.Value = ExperienceCentreReport_NewCustomer;
                    dashboard_VD_table_title.Value = ExperienceCentreReport_VisitDuration;
                    dashboard_SC_table_title.Value = ExperienceCentreReport_SalesConversion;
                    dashboard_SV_table_title.Value = ExperienceCentreReport_SalesVolume;
                    dashboard_NoT_table_title.Value = ExperienceCentreReport_NumberOfTransaction;

                    // A tab is appended to the first area category header.
                    areaCategory_table_header1.Value = ExperienceCentreReport_AreaCategory + "\t";
                    areaCategory_table_header2.Value = ExperienceCentreReport_VisitorRate + " (%)";
                    areaCategory_table_header3.Value = ExperienceCentreReport_VisitorCount;
                    areaCategory_table_header4.Value = ExperienceCentreReport_ReturningCustomer + " (%)";
                    areaCategory_table_header5.Value = ExperienceCentreReport_VisitDuration + " (" + ExperienceCentreReport_Mins + ")";

                    areaSummary_table1_header2.Value = ExperienceCentreReport_VisitorRate + " (%)";
                    areaSummary_table1_header3.Value = ExperienceCentreReport_VisitorCount;
                    areaSummary_table1_header4.Value = ExperienceCentreReport_ReturningCustomer + " (%)";
                    // The three visit-duration sub-headers below split the dwell percentages into
                    // under 15, 15 to 30 and over 30 minutes.
                    areaSummary_table1_header5.Value = ExperienceCentreReport_VisitDuration + " (%)";

                    areaSummary_table1_subheader1.Value = "< 15 " + ExperienceCentreReport_Mins;
                    areaSummary_table1_subheader2.Value = "15 - 30 " + ExperienceCentreReport_Mins;
                    areaSummary_table1_subheader3.Value = "> 30 " + ExperienceCentreReport_Mins;


                    areaCategoryAnalysis_VR_subtitle.Value = ExperienceCentreReport_VisitorRate;
                    areaCategoryAnalysis_RC_subtitle.Value = ExperienceCentreReport_ReturningCustomer;
                    areaCategoryAnalysis_NC_subtitle.Value = ExperienceCentreReport_NewCustomer;
                    areaCategoryAnalysis_VC_subtitle.Value = ExperienceCentreReport_VisitorCount;
                    areaCategoryAnalysis_VD_subtitle.Value = ExperienceCentreReport_VisitDuration;

                    siteTrendAnalysis_VC_subtitle.Value = ExperienceCentreReport_VisitorCount;
                    siteTrendAnalysis_VD_subtitle.Value = ExperienceCentreReport_VisitDuration;

                    siteTrendAnalysis_table_header1.Value = ExperienceCentreReport_CampaignName + "\t";
                    siteTrendAnalysis_table_header2.Value = ExperienceCentreReport_CampaignDuration;
                    siteTrendAnalysis_table_header3.Value = ExperienceCentreReport_VisitorCount;
                    siteTrendAnalysis_table_header4.Value = ExperienceCentreReport_Sales;
                    siteTrendAnalysis_table_header5.Value = ExperienceCentreReport_SalesConversion + " (%)";

                    #region All tables in dashboard
                    // One computed object compares this month's branch rows with last month's and
                    // is bound to all eight dashboard tables. Its ValueIn and LastValuein are
                    // reused as visitor totals for the area tables.
                    BranchSummaryDailyReportViewModel data = CalculateDailyDashboardData_Private(allReport_thisMonth, allReport_lastMonth);
                    dashboard_VC_table.DataSource = data;
                    dashboard_TIR_table.DataSource = data;
                    dashboard_RC_table.DataSource = data;
                    dashboard_NC_table.DataSource = data;
                    dashboard_VD_table.DataSource = data;
                    dashboard_SC_table.DataSource = data;
                    dashboard_SV_table.DataSource = data;
                    dashboard_NoT_table.DataSource = data;
                    #endregion

                    #region Data for dashboard and others
                    // This is the daily series for the eight dashboard mini graphs, sorted by
                    // date. Returning rate here uses WeeklyCustomer against NewCustomer. Example:
                    // 30 weekly and 70 new give 30 and 70.
                    List<BranchSummaryDailyReportViewModel> dailyReport = allReport_thisMonth.Select(s => new BranchSummaryDailyReportViewModel()
                    {
                        ValueDateTime = s.ValueDateTime,
                        ValueIn = s.ValueIn,
                        TurnInRate = s.TurnInRate,
                        ReturningRate = (s.WeeklyCustomer + s.NewCustomer > 0) ? Math.Round(((double)s.WeeklyCustomer / (double)(s.WeeklyCustomer + s.NewCustomer)) * 100, 2) : 0,
                        NewCustomerRate = (s.WeeklyCustomer + s.NewCustomer > 0) ? Math.Round(((double)s.NewCustomer / (double)(s.WeeklyCustomer + s.NewCustomer)) * 100, 2) : 0,
                        VisitDuration = s.AverageVisitDuration,
                        SalesConversion = s.SalesConversion,
                        SalesAmount = s.SalesAmount,
                        TransactionCount = s.TransactionCount,
                    }).OrderBy(o => o.ValueDateTime).ToList(); //dailytrend
                    #endregion

                    #region Area Summary table
                    // Both area builders get the current and previous month's child-area rows plus
                    // the dashboard's visitor totals for the two months.
                    List<AreaDailyViewModel> areaData = CalculateAreaSummaryData_Private(thisMonthAreaRawData, lastMonthAreaRawData, data.ValueIn, data.LastValuein).ToList(); //all sites table

                    List<AreaDailyViewModel> areaCategoryData = CalculateAreaCategoryData_Private(thisMonthAreaRawData, lastMonthAreaRawData, data.ValueIn, data.LastValuein).ToList(); //areacategory table

                    // Dwell thresholds are taken per parent area from the first row of each group.
                    // Other rows in the group are not consulted, and a parent with no child rows
                    // this month has no entry.
                    var dwellList = thisMonthAreaRawData.GroupBy(g => g.ParentAreaId)
                                                                .Select(i => new
                                                                {
                                                                    ParentAreaId = i.Key,
                                                                    MinDwellThreshold = i.Select(s => s.MinDwellThreshold).FirstOrDefault(),
                                                                    MaxDwellThreshold = i.Select(s => s.MaxDwellThreshold).FirstOrDefault(),
                                                                }).ToList();

                    // The category panel is hidden when the category builder returns no rows.
                    if (areaCategoryData.Count() != 0)
                    {
                        areaCategory_table.DataSource = areaCategoryData;
                        areaCategory_panel.Visible = true;
                    }
                    else
                    {
                        areaCategory_panel.Visible = false;
                    }

                    // One table is generated per parent area that has a dwell entry. Each table's
                    // offset starts at 0.22 and grows by 0.74 plus 0.02 per row of the previous
                    // table. Example: tables of 3 and 5 rows place the second at 1.02 and a third
                    // at 1.86. counterStart goes 2, 3, 4 and so on.
                    if (areaData.Count() > 0)
                    {
                        double distanceToSubTitle = 0.22;
                        int counterStart = 2;
                        foreach (int areaId in parentAreasIds)
                        {
                            List<AreaDailyViewModel> tempData = areaData.Where(s => s.ParentAreaId == areaId).ToList();
                            var dwell = dwellList.Where(s => s.ParentAreaId == areaId).FirstOrDefault();
                            // Skipping here also skips the offset and counter increments, so later
                            // tables close up the gap.
                            if (dwell == null) continue;
                            int tempMin = dwell.MinDwellThreshold;
                            int tempMax = dwell.MaxDwellThreshold;
                            // Parent ids exclude area 89, so the condition picks AreaSummaryTable
                            // for every id in this loop.
                            areaSummary_panel.Items.AddRange(new ReportItemBase[] { (areaId != 89) ? AreaSummaryTable(tempData, counterStart, distanceToSubTitle, tempMin, tempMax) : AreaSummaryTable_Queue(tempData, counterStart, distanceToSubTitle, tempMin, tempMax) }); // generate a table for each individual parent area
                            distanceToSubTitle += 0.74 + 0.02 * tempData.Count();
                            counterStart++;
                        }
                        areaSummary_panel.Visible = true;
                        // The designer's static table is hidden in favour of the generated tables
                        // added above.
                        areaSummary_table1.Visible = false;
                    }
                    else
                    {
                        areaSummary_panel.Visible = false;
                    }
                    #endregion

                    #region Site Trend Analysis - Weekly
                    // The weekly visitor range picks the scale denominator shared by the visitor
                    // graph and the campaign table. Max and Min throw on an empty list, and that
                    // exception ends in the catch.
                    long maxValue = result_weeklyTrendData2.Max(s => s.ValueIn);
                    long minValue = result_weeklyTrendData2.Min(s => s.ValueIn);
                    var denominatorWeekly52Weeks = TelerikUtility.CheckValueDenominator(maxValue, minValue);

                    // The format string matches the chosen denominator and is passed as the
                    // visitor axis format of the weekly line graph.
                    string formatDenominator = TelerikUtility.DenominatedStringFormat(denominatorWeekly52Weeks);

                    // copy result list, to prevent modification of list via reference type!
                    List<BranchSummaryDailyReportViewModel> tempList1 = result_weeklyTrendData2.AsReadOnly().Select(s => s.TelerikDenominatorBranchSummaryReportViewModel_Weekly(denominatorWeekly52Weeks)).ToList();

                    // copy result list, to prevent modification of list via reference type!
                    List<BranchSummaryDailyReportViewModel> tempList2 = result_weeklyTrendData2.AsReadOnly().Select(s => new BranchSummaryDailyReportViewModel()
                    {
                        LessThan15mins = s.LessThan15mins,
                        Between15Till30mins = s.Between15Till30mins,
                        LargerThan30mins = s.LargerThan30mins,
                        VisitDuration = s.LessThan15mins + s.Between15Till30mins + s.LargerThan30mins,
                        Week = s.Week.ToString(),
                        WeekCount = s.WeekCount,
                        WeekString = s.WeekString,
                        CampaignName = (s.CampaignName == "") ? (""): "- " + s.CampaignName, //if statement will hide the initial indicator if no campaign name exists
                        hasCampaign = (s.CampaignName == "") ? (0) : (1),
                        markerColorCode = s.markerColorCode
                    }).ToList();

                    // Fill in the missing weeks in a financial year!
                    for (int i = 1; i < 53; ++i)
                    {
                        // This loop pads weeks 1 to 52. A week missing from the scaled list gets a
                        // zero row in both lists. tempList2 sums the three dwell buckets into
                        // VisitDuration and prefixes campaign names with "- ". Weeks holding
                        // several campaign rows keep all of them, because Find only checks that
                        // the week is present.
                        var tempWeek = tempList1.Find(f => f.WeekCount == i);
                        if (tempWeek == null)
                        {
                            // A padded week's label runs from window start + 7 × (i − 1) days to
                            // six days later. Example: week 3 covers days 14 to 20 after the
                            // window start, printed day-first or month-first according to
                            // dateFormat.
                            tempList1.Add(new BranchSummaryDailyReportViewModel() { ValueInDouble = 0, SalesConversion =0,Week = i.ToString(), WeekString = FinancialYear.ThisYear.FinancialStartDate.AddDays(7 * (i - 1)).ToString(dateFormat == 1 ? "dd/MM/yyyy" : "MM/dd/yyyy") + " - " + FinancialYear.ThisYear.FinancialStartDate.AddDays(7 * (i - 1) + 6).ToString(dateFormat == 1 ? "dd/MM/yyyy" : "MM/dd/yyyy"), WeekCount = i, CampaignName = "", hasCampaign = 0, markerColorCode = 0});

                            // The dwell list gets a matching zero row so both weekly graphs show
                            // the same 52 categories.
                            tempList2.Add(new BranchSummaryDailyReportViewModel() { LessThan15mins = 0, Between15Till30mins = 0, LargerThan30mins = 0, VisitDuration = 0, Week = i.ToString(), WeekCount = i, WeekString = FinancialYear.ThisYear.FinancialStartDate.AddDays(7 * (i - 1)).ToString(dateFormat == 1 ? "dd/MM/yyyy" : "MM/dd/yyyy") + " - " + FinancialYear.ThisYear.FinancialStartDate.AddDays(7 * (i - 1) + 6).ToString(dateFormat == 1 ? "dd/MM/yyyy" : "MM/dd/yyyy"), CampaignName = "", hasCampaign = 0, markerColorCode = 0});
                        }
                    }

                    // Sorting by WeekCount moves the padded rows into their week positions, since
                    // they were appended at the end.
                    List<BranchSummaryDailyReportViewModel> finalResult_BranchSummaryReport_List = tempList1.OrderBy(o => o.WeekCount).ToList();
                    List<BranchSummaryDailyReportViewModel> finalResult_BranchSummaryReport_List2 = tempList2.OrderBy(o => o.WeekCount).ToList();

                    // Select is deferred, so the scaled campaign rows are only produced when the
                    // site trend table reads its DataSource.
                    IEnumerable<BranchSummaryDailyReportViewModel> marketingDataTable = marketingData.AsReadOnly().Select(s => s.TelerikMarketingTrackerDenominatorViewModel_Weekly(denominatorWeekly52Weeks));

                    #region Graph
                    // The eight dashboard mini graphs plot date against one metric each from the
                    // daily series, with no axes drawn.
                    TelerikUtility.PlotAreaGraph_NoAxes(dashboard_VC_table_graph.ToString(), dashboard_VC_table_graph, dailyReport, "=Fields.ValueDateTime", "=Fields.ValueIn");
                    TelerikUtility.PlotAreaGraph_NoAxes(dashboard_TIR_table_graph.ToString(), dashboard_TIR_table_graph, dailyReport, "=Fields.ValueDateTime", "=Fields.TurnInRate");
                    TelerikUtility.PlotAreaGraph_NoAxes(dashboard_RC_table_graph.ToString(), dashboard_RC_table_graph, dailyReport, "=Fields.ValueDateTime", "=Fields.ReturningRate");
                    TelerikUtility.PlotAreaGraph_NoAxes(dashboard_NC_table_graph.ToString(), dashboard_NC_table_graph, dailyReport, "=Fields.ValueDateTime", "=Fields.NewCustomerRate");
                    TelerikUtility.PlotAreaGraph_NoAxes(dashboard_VD_table_graph.ToString(), dashboard_VD_table_graph, dailyReport, "=Fields.ValueDateTime", "=Fields.VisitDuration");
                    TelerikUtility.PlotAreaGraph_NoAxes(dashboard_SC_table_graph.ToString(), dashboard_SC_table_graph, dailyReport, "=Fields.ValueDateTime", "=Fields.SalesConversion");
                    TelerikUtility.PlotAreaGraph_NoAxes(dashboard_SV_table_graph.ToString(), dashboard_SV_table_graph, dailyReport, "=Fields.ValueDateTime", "=Fields.SalesAmount");
                    TelerikUtility.PlotAreaGraph_NoAxes(dashboard_NoT_table_graph.ToString(), dashboard_NoT_table_graph, dailyReport, "=Fields.ValueDateTime", "=Fields.TransactionCount");

                    // Each category analysis graph is hidden and replaced by a localized message
                    // when its metric sums to 0 across all categories.
                    if (areaCategoryData.Sum(s => s.VisitorRate) == 0)
                    {
                        areaCategoryAnalysis_VR_graph.Visible = false;
                        areaCategoryAnalysis_VR_error.Value = ExperienceCentreReport_NoVisitorRateData;
                        areaCategoryAnalysis_VR_error.Visible = true;
                    }
                    else
                    {
                        // The stacked bars use returning and new customer rates per parent area,
                        // plus the visitor rate, formatted to two decimals.
                        PlotVisitorRateStackedBarGraph(areaCategoryAnalysis_VR_graph.ToString(), areaCategoryAnalysis_VR_graph, areaCategoryData, "=Fields.ParentAreaName", ExperienceCentreReport_AreaCategory, "=Fields.ReturningRate", "=Fields.NewCustomerRate", "=Fields.VisitorRate", ExperienceCentreReport_VisitorRate + " (%)", ExperienceCentreReport_ReturningCustomer, ExperienceCentreReport_NewCustomer, ExperienceCentreReport_VisitorRate, font: fonttype, format: "{0:N2}");
                    }

                    if (areaCategoryData.Sum(s => s.ReturningRate) == 0)
                    {
                        areaCategoryAnalysis_RC_graph.Visible = false;
                        areaCategoryAnalysis_RC_error.Value = ExperienceCentreReport_NoReturningCustomerData;
                        areaCategoryAnalysis_RC_error.Visible = true;
                    }
                    else
                    {
                        // Bars show each category's returning rate and the line shows
                        // AverageReturningRate. Tooltips add a percent sign.
                        TelerikUtility.PlotBarLineGraph_1YAxisLabel_CustomizableTooltip(areaCategoryAnalysis_RC_graph.ToString(), areaCategoryAnalysis_RC_graph, areaCategoryData, "=Fields.ParentAreaName", ExperienceCentreReport_AreaCategory, ExperienceCentreReport_ReturningCustomer + " (%)", "=Fields.ReturningRate", ExperienceCentreReport_ReturningCustomer, "=Fields.AverageReturningRate", ExperienceCentreReport_AvgReturningCustomer, font: fonttype, yAxisFormat: "{0:N2}", tooltipUnit: "%");
                    }

                    if (areaCategoryData.Sum(s => s.NewCustomerRate) == 0)
                    {
                        areaCategoryAnalysis_NC_graph.Visible = false;
                        areaCategoryAnalysis_NC_error.Value = ExperienceCentreReport_NoNewCustomerData;
                        areaCategoryAnalysis_NC_error.Visible = true;
                    }
                    else
                    {
                        // This graph follows the same bar-and-average-line layout for new customer
                        // rate.
                        TelerikUtility.PlotBarLineGraph_1YAxisLabel_CustomizableTooltip(areaCategoryAnalysis_NC_graph.ToString(), areaCategoryAnalysis_NC_graph, areaCategoryData, "=Fields.ParentAreaName", ExperienceCentreReport_AreaCategory, ExperienceCentreReport_NewCustomer + " (%)", "=Fields.NewCustomerRate", ExperienceCentreReport_NewCustomer, "=Fields.AverageNewCustomerRate", ExperienceCentreReport_AvgNewCustomer, font: fonttype, yAxisFormat: "{0:N2}", tooltipUnit: "%");
                    }

                    if (areaCategoryData.Sum(s => s.ValueIn) == 0)
                    {
                        areaCategoryAnalysis_VC_graph.Visible = false;
                        areaCategoryAnalysis_VC_error.Value = ExperienceCentreReport_NoVisitorCountData;
                        areaCategoryAnalysis_VC_error.Visible = true;
                    }
                    else
                    {
                        // Visitor counts are whole numbers, so this axis uses the N0 format with
                        // no tooltip unit.
                        TelerikUtility.PlotBarLineGraph_1YAxisLabel_CustomizableTooltip(areaCategoryAnalysis_VC_graph.ToString(), areaCategoryAnalysis_VC_graph, areaCategoryData, "=Fields.ParentAreaName", ExperienceCentreReport_AreaCategory, ExperienceCentreReport_VisitorCount, "=Fields.ValueIn", ExperienceCentreReport_VisitorCount, "=Fields.AverageValueIn", ExperienceCentreReport_AvgVisitorCount, font: fonttype, yAxisFormat: "{0:N0}", tooltipUnit: "");
                    }

                    if (areaCategoryData.Sum(s => s.VisitDuration) == 0)
                    {
                        areaCategoryAnalysis_VD_graph.Visible = false;
                        areaCategoryAnalysis_VD_error.Value = ExperienceCentreReport_NoVisitDurationData;
                        areaCategoryAnalysis_VD_error.Visible = true;
                    }
                    else
                    {
                        // Visit duration labels sit right inside the bars, and the tooltip unit is
                        // the localized minutes word.
                        TelerikUtility.PlotBarLineGraph_1YAxisLabel_CustomizableTooltip(areaCategoryAnalysis_VD_graph.ToString(), areaCategoryAnalysis_VD_graph, areaCategoryData, "=Fields.ParentAreaName", ExperienceCentreReport_AreaCategory, ExperienceCentreReport_VisitDuration + " (" + ExperienceCentreReport_Mins + ")", "=Fields.VisitDuration", ExperienceCentreReport_VisitDuration, "=Fields.AverageVisitDuration", ExperienceCentreReport_AvgVisitDuration, font: fonttype, yAxisFormat: "{0:N2}", graphItemPosition: GraphItemPosition.RightInside, tooltipUnit: " " + ExperienceCentreReport_Mins);
                    }

                    // The weekly line graph plots scaled visitor counts against sales conversion
                    // over the 52 padded weeks. Its visitor axis is formatted with the denominator
                    // string.
                    PlotLineLineGraph_Private(siteTrendAnalysis_VC_graph.ToString(), siteTrendAnalysis_VC_graph, finalResult_BranchSummaryReport_List, "=Fields.Week", ExperienceCentreReport_Week, "=Fields.ValueInDouble", ExperienceCentreReport_NoofVisitor, "=Fields.SalesConversion", ExperienceCentreReport_SalesConversion + " (%)", fonttype, formatDenominator);
                    // The weekly stacked bars run from over 30 minutes at the base to under 15 on
                    // top, using the padded dwell list.
                    PlotStackedBarGraph_Private(siteTrendAnalysis_VD_graph.ToString(), siteTrendAnalysis_VD_graph, finalResult_BranchSummaryReport_List2, "=Fields.Week", ExperienceCentreReport_Week, "=Fields.LargerThan30mins", "=Fields.Between15Till30mins", "=Fields.LessThan15mins", ExperienceCentreReport_VisitDuration, "> 30 " + ExperienceCentreReport_Mins, "15 - 30 " + ExperienceCentreReport_Mins, "< 15 " + ExperienceCentreReport_Mins, fonttype, "{0:N0}");
                    #endregion

                    // The deferred campaign sequence is bound here and enumerated when the table
                    // renders.
                    siteTrendAnalysis_table.DataSource = marketingDataTable; //data for site trend analysis table  
                    #endregion
                }
                else
                {
                    // With no branch rows for the month, the title, date and dashboard are hidden
                    // and the ERR102 code and not-available message are shown. The other section
                    // panels keep the visibility set at the start of the Report region.
                    report_title.Visible = false;
                    report_date.Visible = false;
                    dashboard_panel.Visible = false;
                    errorBox.Value = "ERR102";
                    errorBox.Visible = true;           
                    errorMessage.Visible = true;     
                    errorMessage.Value = CompanyMonthlyReportViewer.CompanyMonthlyReportViewer_ReportIsNotAvailable;
                }
                #endregion

            } catch (Exception ex)
            {
                // The log entry holds the report type name, the current user name and the full
                // parameter collection. The exception is not rethrown.
                ex.WriteExceptionLog(new object[] { "TelerikReport-" + GetType().Name, MyHelper.UserName, instanceReportSource.Parameters });
            }
        }
    }
}
