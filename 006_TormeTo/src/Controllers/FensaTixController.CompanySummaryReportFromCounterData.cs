/*
 * Builds every chart dataset for a company summary dashboard in one GET action and returns them as
 * a JSON array of ChartViewModel objects. It parses the dd/MM/yyyy range and reads company
 * settings for the dwell-time bands and the first day of the week. It loads daily and hourly
 * camera counts and per-camera sales from the start of last financial year, then merges the sales
 * into the footfall rows. Report services turn these into monthly, weekly, daily, hourly,
 * week-over-week and per-branch views. Loops over fixed label lists then fill parallel SeriesVM
 * lists, padding gaps with zero, and append 32 charts in a fixed order.
 */
using log4net;
using Newtonsoft.Json.Linq;
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Net.Mail;
using System.Web.Configuration;
using System.Web.Hosting;
using System.Web.Mvc;
using Utility = TormeTo.Helper.Utility;
using Itenso.TimePeriod;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// GET action. Both start and end must be exactly "dd/MM/yyyy", because ParseExact below
        /// throws a FormatException for any other shape. An empty selectedRegionID turns off the
        /// region filter, and any other value switches admin and reseller users to the region's
        /// site list.
        /// </summary>
        [HttpGet]
        public JsonResult GetCompanySummaryReport(string start, string end, string selectedRegionID = "")
        {
            // The company is resolved from the current session code. Its ID selects the settings
            // row, its object is passed to the branch lookup and StatisticWeekly, and its
            // CompanyCode decides the company-average row filters at 79 and 249.
            Company company = companyService.GetCompany(MyHelper.CompanyCode);
            // totalDataSource collects every ChartViewModel in the order the JSON array will list
            // them. Nothing else is returned.
            List<ChartViewModel> totalDataSource = new List<ChartViewModel>();
            List<VisitDurationChartViewModel> visitDurationSeriesSource = new List<VisitDurationChartViewModel>();

            DayOfWeek dayOfWeek;
            Models.CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == company.ID);
            // These defaults are the dwell-time band edges in minutes, used when no settings row
            // exists. A stored value of 0 also falls back to 15 or 30. The two numbers only reach
            // the output as series names at 1985, for example "< 15 mins", "15 - 30 mins" and ">
            // 30 mins".
            int categoriesMin = 15;
            int categoriesMax = 30;
            if (companySetting != null)
            {
                categoriesMin = companySetting.DwellTimeCategoriesMin != 0 ? companySetting.DwellTimeCategoriesMin : 15;
                categoriesMax = companySetting.DwellTimeCategoriesMax != 0 ? companySetting.DwellTimeCategoriesMax : 30;
                // The stored FirstDayOfWeek text maps to a DayOfWeek. "Sunday" gives 0, "Saturday"
                // gives 6, and any other text, including null, gives Monday (1). The value sets
                // the week boundaries for the weekly trends and the two weekend days computed at
                // 303.
                dayOfWeek = (DayOfWeek)(companySetting.FirstDayOfWeek == "Sunday" ? 0 : companySetting.FirstDayOfWeek == "Saturday" ? 6 : 1);

            }
            else
            {
                dayOfWeek = DayOfWeek.Monday;
            }

            #region Tag Site Filter

            RegionalSiteViewModel regionalSiteVM = new RegionalSiteViewModel();
            List<long> selectedSiteIDList = new List<long>();
            bool regionTagSite = false;
            // A region is active only when the id is non-empty. regionTagSite then makes admin and
            // reseller users take regionalSiteVM.SiteList as their branch list at 1220 instead of
            // all company branches.
            if (selectedRegionID != "")
            {
                regionTagSite = true;
                regionalSiteVM = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                selectedSiteIDList = regionalSiteVM.SiteIDList;
            }

            #endregion

            // start and end are parsed with the invariant culture, so the day-first layout is
            // fixed whatever the server culture is. Both values are midnight of their day. Every
            // later loop builds its day and hour keys from these midnights.
            DateTime startd = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime endd = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // startt and endt bracket the calendar year of startd, and lastStartt and lastEndt
            // bracket the calendar year before it. The financial-year bounds below replace them
            // for the data range.
            DateTime startt = new DateTime(startd.Year, 1, 1);
            DateTime endt = new DateTime(startd.Year, 12, 31);
            DateTime lastStartt = new DateTime(startd.Year - 1, 1, 1);
            DateTime lastEndt = new DateTime(startd.Year - 1, 12, 31);

            DateTime dataStart = lastStartt, dataEnd = endt, endDate = endd;
            int year = startd.Year;

            // GetFinancialWeekList gives the last-year and this-year financial periods around
            // startd. The same object is passed to every monthly and weekly trend call, and its
            // start dates anchor the week labels at 344 and 360. companySetting may still be null
            // at this point.
            FinancialYearVM financialYearVM = GetFinancialWeekList(startd, companySetting);
            dataStart = financialYearVM.LastYear.FinancialStartDate;
            dataEnd = financialYearVM.ThisYear.FinancialEndDate;

            // A single service call returns both raw sets for the same range. Item1 holds the
            // daily summary rows per camera, with footfall, dwell bands and customer counts. Item2
            // holds the sales rows per day and camera, and these are re-aggregated at 92.
            Tuple<List<SummaryDailyVM>, List<SummaryDailyVM>> dtResult = ffReportSummaryDailyService.GetSummaryDailyRawData(dataStart, endDate);

            List<SummaryDailyVM> summaryDaily = dtResult.Item1;
            // For a company-average company, rows with CameraId 0 are dropped here. For any other
            // company every row is kept. This filtered list feeds only the company per-branch week
            // comparison at 215, which is the opposite of the CameraId 0 filter at 249.
            List<SummaryDailyVM> summaryDaily_single = summaryDaily.Where(p => p.CameraId != 0 || !Utility.IsCompanyAverage(company.CompanyCode)).ToList();

            // allBranches is projected twice, so branchIds[i] and branchCode[i] refer to the same
            // branch. The per-branch loop at 2390 relies on this index pairing when it labels each
            // branch by its code.
            List<FFBranch> allBranches = ffCompositeService.GetAllBranches2(company, false);
            List<long> branchIds = allBranches.Select(b => b.ID).ToList();
            List<string> branchCode = allBranches.Select(b => b.BranchCode).ToList();


            // The cameras of every company branch are loaded so that the join at 134 can keep only
            // the summary rows whose CameraId is one of these cameras.
            List<FFCameraViewModel> cameraVMList = ffCameraService.GetAllCamerasByBranchIdList(branchIds, true, false, false);
            List<long> cameraIDsList = cameraVMList.Select(c => c.ID).ToList();


            List<SummaryDailyVM> summaryDailySalesTransactionGrouping_per_day_per_camera = dtResult.Item2;

            // Per-camera sales rows are collapsed to one row per hour and branch by summing
            // SalesAmount and TransactionCount. For example, two cameras at branch 5 at the same
            // hour with 3 and 4 transactions become one row with 7. Timestamp is derived from
            // ValueDateTime so the GroupJoin at 159 can key on both fields.
            List<FFEPosTransactionDataViewModel> datasList_singleDate = summaryDailySalesTransactionGrouping_per_day_per_camera
                .GroupBy(c => new { c.ValueDateTime, c.BranchId })
                .Select(c => new FFEPosTransactionDataViewModel()
                {
                    SalesAmount = c.Sum(x => x.SalesAmount),
                    TransactionCount = c.Sum(x => x.TransactionCount),
                    Timestamp = Utility.ConvertToTimestamp(c.Key.ValueDateTime),
                    ValueDateTime = c.Key.ValueDateTime,
                    BranchId = c.Key.BranchId
                }).ToList();

            // Walks every hour from dataStart to endDate and adds a zero row for each hour that
            // has no sales row for any branch. endDate is midnight, so the last padded hour is
            // endd 00:00. The padding rows carry BranchId 0 and Timestamp 0, so the branchIds
            // filters at 175 and 281 drop them, while the trend services that take
            // datasList_singleDate still see every hour. Find scans the list once per hour, so the
            // cost grows with rows times hours.
            for (DateTime dateHour = dataStart; dateHour <= endDate; dateHour = dateHour.AddHours(1))
            {
                FFEPosTransactionDataViewModel hourData = datasList_singleDate.Find(w => w.ValueDateTime == dateHour);
                if (hourData == null)
                {
                    datasList_singleDate.Add(new FFEPosTransactionDataViewModel()
                    {
                        ValueDateTime = dateHour,
                        Timestamp = 0,
                        TransactionCount = 0,
                        SalesAmount = 0,
                        AverageAmount = 0,
                        BranchId = 0,
                        BranchCode = "",
                        PatchStatus = "",
                        weekdays = (int)dateHour.DayOfWeek
                    });
                }
            }

            // The branch dimension is removed here, leaving one row per hour with company-wide
            // sales and transaction totals. The merge loop below looks these up by exact
            // ValueDateTime.
            List<SummaryDailyVM> summaryDailySales = datasList_singleDate
                .GroupBy(c => c.ValueDateTime)
                .Select(c => new SummaryDailyVM()
                {
                    ValueDateTime = c.Key,
                    SalesAmount = c.Sum(x => x.SalesAmount),
                    TransactionCount = c.Sum(x => x.TransactionCount)
                }).ToList();

            List<SummaryDailyVM> summaryDailyWithSales = new List<SummaryDailyVM>();
            // The inner join keeps only summary rows whose CameraId matches a loaded camera and
            // then projects back to the summary row. Rows from cameras outside the company
            // branches, and CameraId 0 rows unless a camera has ID 0, are left out of the
            // sales-merged list.
            List<SummaryDailyVM> summaryDailyByCamera = summaryDaily;
            summaryDailyByCamera = summaryDaily
                .Join(cameraVMList, c => c.CameraId, c => c.ID, (summary, camera) => new { summary, camera })
                .Select(c => c.summary)
                .ToList();

            // Each camera row gets the company-wide SalesAmount and TransactionCount for its hour.
            // Every camera at one hour therefore carries the same sales figures, so summing sales
            // across cameras for one hour counts them once per camera. Rows with no matching hour
            // are added with the values they already hold.
            foreach (SummaryDailyVM cData in summaryDailyByCamera)
            {
                SummaryDailyVM salesData = summaryDailySales.Find(w => w.ValueDateTime == cData.ValueDateTime);
                if (salesData != null)
                {
                    SummaryDailyVM summary = cData;
                    summary.SalesAmount = salesData.SalesAmount;
                    summary.TransactionCount = salesData.TransactionCount;
                    summaryDailyWithSales.Add(summary);
                }
                else
                {
                    summaryDailyWithSales.Add(cData);
                }
            }

            #region Hourly Report


            // Hourly camera counts are loaded only for startd to endd, a far shorter window than
            // the daily data. The left outer GroupJoin keeps every camera hour and takes
            // TransactionCount from a sales row with the same Timestamp and ValueDateTime, or 0
            // when none matches. When several branch rows match one hour, the camera row appears
            // once per match.
            List<SummaryHourlyVM> cameraWiseHourlyReport = ffCameraHourlyValueService.GetHourlyReportRawData(Helper.MyHelper.CompanyCode, startd, endd);
            List<SummaryHourlyVM> hourlyTotal = cameraWiseHourlyReport
                .GroupJoin(datasList_singleDate, c1 => new { c1.Timestamp, c1.ValueDateTime }, c2 => new { c2.Timestamp, c2.ValueDateTime }, (c1, c2) => new { c1, g = c2 })
                .SelectMany(c => c.g.DefaultIfEmpty(), (c, x) => new { c, x })
                .Select(c => new SummaryHourlyVM()
                {
                    ValueDateTime = c.c.c1.ValueDateTime,
                    ValueIn = c.c.c1.ValueIn,
                    TransactionCount = c.x != null ? c.x.TransactionCount : 0
                })
                .ToList();

            #endregion

            #region Hourly sales & traffic Report


            // These are the branch-level hourly sales rows for the company's own branches. The
            // BranchId 0 padding rows from 103 drop out here, so hours with no sales simply have
            // no row.
            List<FFEPosTransactionDataViewModel> salesTransactionHourlyData = datasList_singleDate.Where(c => branchIds.Contains(c.BranchId)).ToList();


            #endregion

            #region Daily Overview

            // lastEndDate is today. It ends the MTD and YTD loops at 2262 and 2276, which stop
            // before today, so those series cover up to yesterday whatever the requested end date
            // is.
            DateTime thisWeekStartDate = startd.AddDays(-21);
            DateTime lastEndDate = DateTime.Today;


            DateTime thisWeekEndDate2 = DateTime.Today;
            if (Helper.MyHelper.CompanyCode == "valraro")
            {
                thisWeekEndDate2 = startd.AddDays(-21);
            }
            else
            {
                thisWeekEndDate2 = startd;
            }

            // The monthly and weekly trends over summaryDaily split into LastYear and ThisYear
            // lists keyed by Month text and WeekString. The loops at 1239, 1299 and 1320 match
            // these against the label lists built below. The daily trend up to endd feeds both the
            // 31-day overview and the last-year benchmark week.
            MonthlyDataViewModel eposCompanySummaryMonthlyViewModel = ffReportSummaryDailyService
                .CalculateMonthlyTrend(summaryDaily, startd, dayOfWeek, financialYearVM);


            WeeklyDataViewModel eposCompanySummaryWeeklyViewModel = ffReportSummaryDailyService
                .CalculateWeeklyTrend(summaryDaily, startd, dayOfWeek, financialYearVM, false);

            DailyDataViewModel eposCompanySummaryDailyViewModel = ffReportSummaryDailyService
                .newCalculateDailyTrend(summaryDaily, endd);


            // cStartDate is startd minus 7 days and cEndDate is startd. Every week-over-week loop
            // treats cStartDate up to but not including cEndDate as last week, and cEndDate
            // through cEndDate+6 as this week. For example, start day D gives last week D-7..D-1
            // and this week D..D+6.
            DateTime cStartDate = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(-7);
            DateTime cEndDate = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // CalculateByCameraId returns per-branch rows for the two weeks in LastYear and
            // ThisYear lists; these feed the highest and lowest branch selection from 1820.
            // CompareLastWeekAndThisWeekTrend returns daily company rows in LastWeek and ThisWeek.
            // The company variant, fed the filtered rows from 79, returns LastWeekByBranch and
            // ThisWeekByBranch for the benchmark table.
            DailyDataViewModel eposCompanySummaryDailyLastWeekThisWeekViewModel1 = ffReportSummaryDailyService
                .CalculateByCameraId(summaryDaily, cStartDate, cEndDate);

            LastWeekAndThisWeekDailyDataViewModel eposCompanySummaryDailyLastWeekThisWeekViewModel = ffReportSummaryDailyService
                .CompareLastWeekAndThisWeekTrend(summaryDaily, cStartDate, cEndDate);
            LastWeekAndThisWeekDailyDataViewModel eposCompanySummaryDailyLastWeekThisWeekViewModel_company = ffReportSummaryDailyService.CompanyCompareLastWeekAndThisWeekTrend(summaryDaily_single, cStartDate, cEndDate);


            LastWeekAndThisWeekDailyDataViewModel eposCompanySummaryDailyAllBranchesViewModel = ffReportSummaryDailyService
                .companyAllBranches(summaryDaily, dataStart, dataEnd);


            #endregion

            #region CompanyCompareDailyTrafficAndSalesTrend

            // The camera hourly rows with their joined transaction counts are split into weekday
            // and weekend sets, using dayOfWeek to pick the weekend days. Each set is then grouped
            // into an hourly view model, and 2297 averages these per hour of day for the weekday
            // and weekend footfall charts.
            List<SummaryHourlyVM> weekdaysData = ffCameraHourlyValueService.GroupWeekDayOrEndData(hourlyTotal, true, 0, dayOfWeek);

            List<SummaryHourlyVM> weekendData = ffCameraHourlyValueService.GroupWeekDayOrEndData(hourlyTotal, false, 0, dayOfWeek);

            HourlyDataViewModel hourlyReportResultViewModel_cameraIDs_weedays = ffCameraHourlyValueService.GroupWeekdaysHourlyData(weekdaysData);

            HourlyDataViewModel hourlyReportResultViewModel_cameraIDs_weekend = ffCameraHourlyValueService.GroupWeekEndHourlyData(weekendData);

            // ePos
            List<FFEPosTransactionDataViewModel> branchReportWeekdays = ffEPosTransactionDataService.GetWeekEndOrDayData(salesTransactionHourlyData, true);
            // The branch hourly sales are split into weekday and weekend rows the same way, and
            // 241-242 group them for the weekday and weekend hourly sales charts that 2316
            // averages.
            List<FFEPosTransactionDataViewModel> branchReportWeekends = ffEPosTransactionDataService.GetWeekEndOrDayData(salesTransactionHourlyData, false);

            // branchReport holds the branch-filtered hourly sales list as it is at this point. It
            // later supplies branchSalesData at 281 for SalesConversionWeekly.
            List<FFEPosTransactionDataViewModel> branchReport = salesTransactionHourlyData;
            salesTransactionHourlyData = salesTransactionHourlyData.Where(c => branchIds.Contains(c.BranchId)).ToList();

            HourlyDataViewModel hourlyReportResultViewModel_weedays = ffEPosTransactionDataService.GroupHourlyDatabyWeekdays(branchReportWeekdays);
            HourlyDataViewModel hourlyReportResultViewModel_weekend = ffEPosTransactionDataService.GroupHourlyDatabyWeekends(branchReportWeekends);


            #endregion

            #region Summary Reports

            // For a company-average company only the CameraId 0 rows, the company-average rows,
            // are kept. For other companies every sales-merged row is kept. This list is the input
            // to StatisticWeekly at 285.
            List<SummaryDailyVM> tempReport = summaryDailyWithSales.Where(p => p.CameraId == 0 ||
            (!Utility.IsCompanyAverage(company.CompanyCode))).ToList();


            // These are the sales-side trends over the padded hourly branch sales. Their
            // TransactionCount values are read as the sales series in the overview loops from
            // 2144, while the footfall-side trends at 265-273 provide the matching ValueIn.
            MonthlyDataViewModel cameraTrafficMonthlyReportResultViewModel = ffEPosTransactionDataService.CalculateMonthlyTrend(datasList_singleDate, startd, dayOfWeek, financialYearVM, companySetting);

            WeeklyDataViewModel cameraTrafficWeeklyReportResultViewModel = ffEPosTransactionDataService.CalculateWeeklyTrend(datasList_singleDate, startd, dayOfWeek, financialYearVM, companySetting);

            DailyDataViewModel cameraTrafficDailyReportResultViewModel = ffEPosTransactionDataService.CalculateOverviewDailyTrend(datasList_singleDate, endd);


            DailyDataViewModel cameraTrafficMTDReportResultViewModel = ffEPosTransactionDataService.CalculateMTDTrend(datasList_singleDate);
            DailyDataViewModel cameraTrafficYTDReportResultViewModel = ffEPosTransactionDataService.CalculateYTDTrend(datasList_singleDate);

            HourlyDataViewModel eposHourlyReportResult = ffEPosTransactionDataService.GroupHourlyData(salesTransactionHourlyData);

            // The footfall-side trends run over the sales-merged camera rows. The monthly, weekly,
            // daily, MTD and YTD results give the ValueIn that is paired with the transaction
            // counts from 253-261.
            MonthlyDataViewModel eposReportSummaryMonthlyReportResultViewModel = ffReportSummaryDailyService.CalculateMonthlyTrend(summaryDailyWithSales, startd, dayOfWeek, financialYearVM, companySetting);

            WeeklyDataViewModel eposReportSummaryWeeklyReportResultViewModel = ffReportSummaryDailyService.CalculateWeeklyTrend(summaryDailyWithSales, startd, dayOfWeek, financialYearVM, companySetting);

            DailyDataViewModel eposReportSummaryDailyReportResultViewModel = ffReportSummaryDailyService.CalculateDailyTrend(summaryDailyWithSales, endd);


            DailyDataViewModel eposReportSummaryMTDReportResultViewModel = ffReportSummaryDailyService.CalculateMTDTrend(summaryDailyWithSales);
            DailyDataViewModel eposReportSummaryYTDReportResultViewModel = ffReportSummaryDailyService.CalculateYTDTrend(summaryDailyWithSales);

            // Groups the joined camera hourly totals for the requested window. 2336 then sums them
            // per "H:00 (ddd)" label to build the hourly footfall series.
            HourlyDataViewModel eposReportSummaryHourlyReportResult = ffCameraHourlyValueService.GroupThisWeekHourlyData(hourlyTotal);

            #endregion

            #region SalesConversionWeekly/LastWeekAndThisWeek

            List<FFEPosTransactionDataViewModel> branchSalesData = branchReport.Where(c => branchIds.Contains(c.BranchId)).ToList();

            // Weekly sales conversion and the four-week statistics both start at startd plus 7
            // days. Their ThisWeekDaily, LastWeekDaily, ThisWeekDailyBranches and
            // LastWeekDailyBranches lists are searched per branch and day in the conversion loops
            // from 2390.
            LastTwoWeeksDailySalesConversionData lastTwoWeeksDailySalesConversionData = ffEPosTransactionDataService.SalesConversionWeekly(branchSalesData, branchIds, startd.AddDays(7), dayOfWeek, financialYearVM);

            LastFourWeeksDailyDataViewModel lastFourWeeksDailyDataViewModel = ffReportSummaryDailyService.StatisticWeekly(tempReport, startd.AddDays(7), lastEndDate, lastEndDate, dayOfWeek, financialYearVM, company, allBranches, companySetting);

            // Daily last-week and this-week views pair transaction counts with footfall for the
            // sales conversion cards at 2179 and 2203.
            LastWeekAndThisWeekDailyDataViewModel cameraTrafficLastWeekThisWeekResultViewModel = ffEPosTransactionDataService.CompareLastWeekAndThisWeekTrend(datasList_singleDate, cStartDate, cEndDate);

            LastWeekAndThisWeekDailyDataViewModel eposReportSummaryLastWeekThisWeekReportResultViewModel = ffReportSummaryDailyService.CompareLastWeekAndThisWeekTrend(summaryDailyWithSales, cStartDate, cEndDate);


            #endregion

            #region Hour Filter

            List<int> startHour = new List<int>();
            List<int> endHour = new List<int>();
            List<int> fixstartHour = new List<int>();
            List<int> fixendHour = new List<int>();
            List<bool> weekdayState = new List<bool>();
            List<bool> weekendState = new List<bool>();
            // weekend1 and weekend2 are the last two days of the configured week, in DayOfWeek
            // numbering. A Monday start (1) gives 6 and 0, Saturday and Sunday. A Sunday start (0)
            // gives 5 and 6, Friday and Saturday. A Saturday start (6) gives 4 and 5.
            List<Models.FFBranchOperatingHour> branchOpHour = ffBranchOperatingHourService.GetBranchOperatingHour(x => branchIds.Contains(x.BranchId)).ToList();
            int weekend1 = ((int)dayOfWeek + 5) % 7;
            int weekend2 = ((int)dayOfWeek + 6) % 7;

            List<Models.FFBranchOperatingHour> branchOpHour_weekdays = branchOpHour.Where(x => x.Day != weekend1 && x.Day != weekend2).ToList();
            // One opening window is formed across all branches: the earliest start hour and the
            // latest end hour of any weekday row. For example, branches open 9-17 and 10-21 give 9
            // and 21. With no weekday rows both values are 0. The weekend window is formed the
            // same way from the weekend rows.
            int fixedOpenHour = branchOpHour_weekdays.Count() > 0 ? branchOpHour_weekdays.Min(x => x.StartTime.Hour) : 0;
            int fixedCloseHour = branchOpHour_weekdays.Count() > 0 ? branchOpHour_weekdays.Max(x => x.EndTime.Hour) : 0;

            List<Models.FFBranchOperatingHour> branchOpHour_weekends = branchOpHour.Where(x => x.Day == weekend1 || x.Day == weekend2).ToList();
            int fixedOpenHour_weekends = branchOpHour_weekends.Count() > 0 ? branchOpHour_weekends.Min(x => x.StartTime.Hour) : 0;
            int fixedCloseHour_weekends = branchOpHour_weekends.Count() > 0 ? branchOpHour_weekends.Max(x => x.EndTime.Hour) : 0;


            bool isWeekdaysRange = (branchOpHour_weekdays.Count > 0);
            bool isWeekendsRange = (branchOpHour_weekends.Count > 0);

            // A day group counts as not open when it has no operating-hour rows or when its open
            // and close hours are equal, for example both 0. In that case the hour labels and the
            // hourly series keep all 24 hours. Otherwise only hours from open to close inclusive
            // are kept.
            bool weekdayNotOpen = !(fixedOpenHour != fixedCloseHour && isWeekdaysRange);
            bool weekendNotOpen = !(fixedOpenHour_weekends != fixedCloseHour_weekends && isWeekendsRange);

            #endregion

            #region Getting all the x-axis [Month,Week,Date]

            // Builds 12 month labels, January through December of startd's year, in the current
            // culture's "MMM" form. The loop stops before 31 December but still includes 1
            // December. The lookups at 1242 and 2146 match these strings exactly against the
            // services' Month values.
            List<string> month = new List<string>();
            DateTime thisStart = new DateTime(startd.Year, 1, 1);
            DateTime thisEnd = new DateTime(thisStart.Year, 12, 31);
            for (DateTime date = thisStart; date < thisEnd; date = date.AddMonths(1))
            {
                month.Add(date.ToString("MMM"));
            }

            List<string> weekNum = new List<string>();
            List<string> wksOfLastyear = new List<string>();
            List<string> wks = new List<string>();
            List<string> wksOfThisyear = new List<string>();

            DateTime lastYearEnd = new DateTime(startd.Year - 1, 12, 31);

            int numOfWeekLastYear = 0;
            numOfWeekLastYear = Utility.GetWeekCount(lastEndt, startt.Month, startt.Day, dayOfWeek);

            int i = 0;
            // The first label date is the seventh day of last financial year, and each step adds 7
            // days up to the financial end. This yields one label per complete week. The week
            // index comes from GetWeekCount relative to the financial start day. wksOfLastyear
            // holds "year index" keys for matching WeekString, and wks holds the bare index for
            // the axis.
            DateTime sdate = financialYearVM.LastYear.FinancialStartDate.AddDays(6);

            for (DateTime date = sdate; date <= financialYearVM.LastYear.FinancialEndDate; date = date.AddDays(7))
            {
                int index = Utility.GetWeekCount(date, financialYearVM.LastYear.FinancialStartDate.Month, financialYearVM.LastYear.FinancialStartDate.Day, dayOfWeek);
                wksOfLastyear.Add(date.Year.ToString() + " " + index.ToString());
                wks.Add(index.ToString());
                i++;
            }

            DateTime thisYearEnd = new DateTime(startd.Year, 12, 31);

            int numOfWeekThisYear = 0;
            numOfWeekThisYear = Utility.GetWeekCount(endt, startt.Month, startt.Day, dayOfWeek);

            i = 0;
            // Builds this financial year's week labels the same way. weekNum holds the "year
            // index" lookup keys used at 1320 and 2155, and wksOfThisyear holds the bare axis
            // labels. If the two years have different week counts, 2042 chooses which label list a
            // chart uses.
            DateTime tdate = financialYearVM.ThisYear.FinancialStartDate.AddDays(6);
            for (DateTime date = tdate; date <= financialYearVM.ThisYear.FinancialEndDate; date = date.AddDays(7))
            {
                int index = Utility.GetWeekCount(date, financialYearVM.ThisYear.FinancialStartDate.Month, financialYearVM.ThisYear.FinancialStartDate.Day, dayOfWeek);
                weekNum.Add(date.Year.ToString() + " " + index.ToString());
                wksOfThisyear.Add(index.ToString());
                i++;
            }

            List<string> hourly = new List<string>();

            // Builds 31 daily labels, endd-30 through endd inclusive, in "ddd dd/MM" form. The
            // daily loops at 1346 and 2167 walk the same 31 dates, so their series line up one to
            // one with these labels.
            for (DateTime date = endd.AddDays(-30); date < endd.AddDays(1); date = date.AddDays(1))
            {
                hourly.Add(date.ToString("ddd dd/MM"));
            }
            List<string> hours = new List<string>();
            List<string> hourOnly = new List<string>();
            List<string> hour = new List<string>();
            List<string> hourWeekend = new List<string>();
            int j = 0;
            // Only the first 24 hours starting at startd are used for hour and hourWeekend. hours
            // and hourOnly cover every hour from startd to the end of endd.
            for (DateTime date = startd; date < endd.AddDays(1); date = date.AddHours(1))
            {
                hours.Add(date.ToString("H:00 (ddd)"));
                hourOnly.Add(date.ToString("H:00"));
                // hour and hourWeekend take labels only from the first 24 iterations, hours 0-23
                // of startd, and apply the same inclusive open-close test used when trimming at
                // 2352 and 2367. For example, with weekday hours 9-21 the list holds the 13 labels
                // 9:00 through 21:00.
                if (j < 24)
                {
                    if (weekdayNotOpen)
                    {
                        hour.Add((date.ToString("H:00")));
                    }
                    else
                    {
                        if (date.Hour >= fixedOpenHour && date.Hour <= fixedCloseHour)
                        {
                            hour.Add((date.ToString("H:00")));
                        }
                    }

                    if (weekendNotOpen)
                    {
                        hourWeekend.Add((date.ToString("H:00")));
                    }
                    else
                    {
                        if (date.Hour >= fixedOpenHour_weekends && date.Hour <= fixedCloseHour_weekends)
                        {
                            hourWeekend.Add((date.ToString("H:00")));
                        }
                    }
                    j++;
                }

            }

            List<string> days = new List<string>();
            // The loop always runs exactly seven times, from seven days before today up to
            // yesterday. days is therefore always Monday through Sunday in that order, whatever
            // today is and whatever the configured first day of the week is.
            string[] ddd = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
            int daycount = 0;
            for (DateTime date = DateTime.Today.AddDays(-7); date < DateTime.Today; date = date.AddDays(1))
            {
                days.Add(ddd[daycount]);
                daycount++;
            }

            System.Globalization.Calendar cal = CultureInfo.CurrentCulture.Calendar;
            int thisWeek = 0, thisWeek1 = 0;
            // thisWeek is startd's week index counted from last financial year's start. The next
            // lines anchor that index on the Thursday of the week containing 1 January of last
            // year, to find the same week one year back for the benchmark cards.
            thisWeek = Utility.GetWeekCount(startd, financialYearVM.LastYear.FinancialStartDate.Month, financialYearVM.LastYear.FinancialStartDate.Day, dayOfWeek);
            DateTime jan1 = new DateTime(startd.Year - 1, 1, 1);

            // Thursday is 4 and jan1.DayOfWeek ranges over 0..6, so the offset is between -2 and
            // +4. firstThursday is therefore the Thursday of the Sunday-to-Saturday week that
            // contains 1 January. It can fall in late December when 1 January is a Friday or
            // Saturday.
            int daysOffset = DayOfWeek.Thursday - jan1.DayOfWeek;

            DateTime firstThursday = jan1.AddDays(daysOffset);


            var firstWeek = Utility.GetWeekCount(firstThursday, financialYearVM.LastYear.FinancialStartDate.Month, financialYearVM.LastYear.FinancialStartDate.Day, dayOfWeek);

            thisWeek1 = thisWeek;

            // When firstThursday itself counts as week 1 or earlier, the index is reduced by one,
            // so that adding thisWeek1 whole weeks lands on the Thursday of the matching week.
            if (!(firstWeek > 1))
            {
                thisWeek1 -= 1;
            }

            DateTime currentWeekFirstDay = firstThursday.AddDays(thisWeek1 * 7);

            // A Thursday minus 3 days is a Monday and plus 6 more days is a Sunday. The loop at
            // 1567 therefore covers that Monday through Sunday of last year, 7 days inclusive. For
            // example, firstThursday = jan1+2 and thisWeek1 = 10 gives jan1+72 as the Monday.
            DateTime currentWeekLastDay = currentWeekFirstDay.AddDays(-3);
            DateTime currentWeekFirstDayForBenchMark = currentWeekLastDay.AddDays(6);

            #endregion

            #region Initializing Variable

            // Yearly series come in pairs. _1_ holds last year's values drawn as a line, and _2_
            // holds this year's drawn as columns. The loop at 1239 fills each pair to exactly 12
            // points, one per month label.
            SeriesVM<int> seriesVM_Year_1_MonthlyTraffic = new SeriesVM<int>()
            {
                name = "Last Year Company Monthly Footfall",
                type = ChartType.LINE,
                data = new List<int>()
            };

            SeriesVM<int> seriesVM_Year_2_MonthlyTraffic = new SeriesVM<int>()
            {
                name = "This Year Company Monthly Footfall",
                type = ChartType.COLUMN,
                data = new List<int>()

            };

            SeriesVM<int> seriesVM_Year_1_MonthlyOutside = new SeriesVM<int>()
            {
                name = "Last Year Company Monthly Outside Traffic",
                type = ChartType.LINE,
                data = new List<int>(),
                color = Colors.ORANGE,
                fillColor = "#FFEFC1"
            };
            SeriesVM<int> seriesVM_Year_2_MonthlyOutside = new SeriesVM<int>()
            {
                name = "This Year Company Monthly Outside Traffic",
                type = ChartType.COLUMN,
                data = new List<int>(),
                color = Colors.ORANGE,
                fillColor = "#FFEFC1"
            };

            SeriesVM<double> seriesVM_Year_1_MonthlyTurnInRate = new SeriesVM<double>()
            {
                name = "Last Year Company Monthly Turn In Rate",
                type = ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_Year_2_MonthlyTurnInRate = new SeriesVM<double>()
            {
                name = "This Year Company Monthly Turn In Rate",
                type = ChartType.COLUMN,
                data = new List<double>()
            };

            // These three series take last year's dwell-band counts per month, and the _cate
            // versions below take this year's. Their names are left empty or unset until 1985
            // builds them from the configured band minutes.
            SeriesVM<int> seriesVM_MonthlyUnder15mins = new SeriesVM<int>()
            {
                name = "",
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_MonthlyBetween1530mins = new SeriesVM<int>()
            {
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_MonthlyMore30mins = new SeriesVM<int>()
            {
                type = ChartType.LINE,
                data = new List<int>()
            };

            SeriesVM<int> seriesVM_MonthlyUnder15mins_cate = new SeriesVM<int>()
            {
                type = ChartType.LINE,
                data = new List<int>()
            };

            SeriesVM<int> seriesVM_MonthlyBetween1530mins_cate = new SeriesVM<int>()
            {
                type = ChartType.LINE,
                data = new List<int>()
            };

            SeriesVM<int> seriesVM_MonthlyMore30mins_cate = new SeriesVM<int>()
            {
                type = ChartType.LINE,
                data = new List<int>()
            };

            SeriesVM<double> seriesVM_Year_1_VisitDuration = new SeriesVM<double>()
            {
                name = "Last Year Company Visit Duration",
                type = ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_Year_2_VisitDuration = new SeriesVM<double>()
            {
                name = "This Year Company Visit Duration",
                type = ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_Year_1_ReturningRate = new SeriesVM<double>()
            {
                name = "Last Year Company Returning Rate",
                type = ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_Year_2_ReturningRate = new SeriesVM<double>()
            {
                name = "This Year Company Returning Rate",
                type = ChartType.COLUMN,
                data = new List<double>()
            };

            SeriesVM<int> seriesVM_Year_1_WeeklyTraffic = new SeriesVM<int>()
            {
                name = "Last Year Company Weekly Footfall",
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_Year_2_WeeklyTraffic = new SeriesVM<int>()
            {
                name = "This Year Company Weekly Footfall",
                type = ChartType.COLUMN,
                data = new List<int>()
            };

            SeriesVM<double> seriesVM_Year_1_WeeklyReturningRate = new SeriesVM<double>()
            {
                name = "Last Year Company Weekly Returning Rate",
                type = ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_Year_2_WeeklyReturningRate = new SeriesVM<double>()
            {
                name = "This Year Company Weekly Returning Rate",
                type = ChartType.COLUMN,
                data = new List<double>()
            };

            SeriesVM<int> seriesVM_Year_1_DailyTraffic = new SeriesVM<int>()
            {
                name = "Last Year Company Daily Footfall",
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_Year_2_DailyTraffic = new SeriesVM<int>()
            {
                name = "This Year Company Daily Footfall",
                type = ChartType.COLUMN,
                data = new List<int>()
            };

            SeriesVM<int> seriesVM_DailyUnder15mins = new SeriesVM<int>()
            {
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_DailyBetween1530mins = new SeriesVM<int>()
            {
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_DailyMore30mins = new SeriesVM<int>()
            {
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_DailyUnder15mins_cate = new SeriesVM<int>()
            {
                type = ChartType.COLUMN,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_DailyBetween1530mins_cate = new SeriesVM<int>()
            {
                type = ChartType.COLUMN,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_DailyMore30mins_cate = new SeriesVM<int>()
            {
                type = ChartType.COLUMN,
                data = new List<int>()
            };
            // The week dwell series collect the last 7 days' band counts in data, and sum them in
            // total. 1400 turns each total into a percentage share of the three bands.
            SeriesVM<int> seriesVM_WeekUnder15mins = new SeriesVM<int>()
            {
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0
            };
            SeriesVM<int> seriesVM_WeekBetween1530mins = new SeriesVM<int>()
            {
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0
            };
            SeriesVM<int> seriesVM_WeekMore30mins = new SeriesVM<int>()
            {
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0
            };
            SeriesVM<double> seriesVM_Daily_1_VisitDuration = new SeriesVM<double>()
            {
                name = "Last Year Company Visit Duration",
                type = ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_Daily_2_VisitDuration = new SeriesVM<double>()
            {
                name = "This Year Company Visit Duration",
                type = ChartType.COLUMN,
                data = new List<double>()
            };
            // The _Last_1_ and _This_1_ series each receive exactly 7 daily points from the 14-day
            // loop at 1420. total starts as a running sum and count as the number of non-zero
            // days. Several totals are later replaced by weekly averages or ratios.
            SeriesVM<int> seriesVM_Last_1_Traffic = new SeriesVM<int>()
            {
                name = "Last Week Company Daily Footfall",
                type = ChartType.LINE,
                data = new List<int>(),
                total = 0
            };
            SeriesVM<int> seriesVM_This_1_Traffic = new SeriesVM<int>()
            {
                name = "This Week Company Daily Footfall",
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0
            };
            // The Rise series hold changes between the two weeks. Most of their totals are stored
            // as absolute values at 1555-1557, so the direction has to be read by comparing the
            // matching Last and This totals.
            SeriesVM<double> seriesVM_Rise_1_Traffic = new SeriesVM<double>()
            {
                data = new List<double>(),
                total = 0
            };
            SeriesVM<double> seriesVM_Last_1_TurnInRate = new SeriesVM<double>()
            {
                name = "Last Week Company Daily Turn In Rate",
                type = ChartType.LINE,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_This_1_TurnInRate = new SeriesVM<double>()
            {
                name = "This Week Company Daily Turn In Rate",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_Rise_1_TurnInRate = new SeriesVM<double>()
            {
                data = new List<double>(),
                total = 0
            };
            SeriesVM<int> seriesVM_Last_1_Outside = new SeriesVM<int>()
            {
                name = "Last Week Company Daily Outside Traffic",
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_This_1_Outside = new SeriesVM<int>()
            {
                type = ChartType.COLUMN,
                name = "This Week Company Daily Outside Traffic",
                data = new List<int>()
            };
            SeriesVM<double> seriesVM_Last_1_VisitDuration = new SeriesVM<double>()
            {
                name = "Last Week Company Daily Visit Duration",
                type = ChartType.LINE,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_This_1_VisitDuration = new SeriesVM<double>()
            {
                type = ChartType.COLUMN,
                name = "This Week Company Daily Visit Duration",
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_Rise_1_VisitDuration = new SeriesVM<double>()
            {
                data = new List<double>(),
                total = 0
            };

            // seriesVM_Last_NewCustomer gets no daily points. Only its total is set, at 1542, as
            // 100 minus last week's average returning rate.
            SeriesVM<double> seriesVM_Last_NewCustomer = new SeriesVM<double>()
            {
                name = "Last Week Company New Customer Rate",
                type = ChartType.LINE,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_This_NewCustomer = new SeriesVM<double>()
            {
                name = "This Week Company New Customer Rate",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_Last_ReturnCustomer = new SeriesVM<double>()
            {
                name = "Last Week Company Returning Customer Rate",
                type = ChartType.LINE,
                data = new List<double>(),
                total = 0
            };
            SeriesVM<double> seriesVM_This_ReturnCustomer = new SeriesVM<double>()
            {
                name = "This Week Company Returning Customer Rate",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0
            };
            SeriesVM<double> seriesVM_Rise_ReturnCustomer = new SeriesVM<double>()
            {

                data = new List<double>(),
                total = 0
            };
            // This series is typed on string, but only its numeric total is set, at 1552 and 1556,
            // to the absolute percentage change in new-customer share.
            SeriesVM<string> seriesVM_Rise_NewCustomer = new SeriesVM<string>()
            {
                data = new List<string>(),
                total = 0
            };
            SeriesVM<int> seriesVM_Last_NewCustomer_int = new SeriesVM<int>()
            {
                name = "Last Week Company New Customer",
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_This_NewCustomer_int = new SeriesVM<int>()
            {
                name = "This Week Company New Customer",
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0
            };
            SeriesVM<int> seriesVM_Last_ReturnCustomer_int = new SeriesVM<int>()
            {
                name = "Last Week Company Returning Customer",
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_This_ReturnCustomer_int = new SeriesVM<int>()
            {
                name = "This Week Company Returning Customer",
                type = ChartType.COLUMN,
                data = new List<int>(),
                total = 0
            };
            // seriesVM_ReturnCustomerRate and its Last counterpart hold the daily returning rate,
            // (weekly + monthly) / (weekly + monthly + new) × 100. count is the number of days
            // with a non-zero rate, which 1534-1535 use as the divisor for the weekly average.
            SeriesVM<double> seriesVM_ReturnCustomerRate = new SeriesVM<double>()
            {
                name = "This Week Company Returning Rate",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_Last_ReturnCustomerRate = new SeriesVM<double>()
            {
                name = "Last Week Company Returning Rate",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            // Per-branch series from CalculateByCameraId. data and branchId are appended in pairs,
            // so index i of both lists refers to the same branch.
            SeriesVM<double> seriesVM_Branch_1_Footfall = new SeriesVM<double>()
            {
                name = "This Week Company Daily Turn In Rate By Branch",
                data = new List<double>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };
            // The highest and lowest turn-in-rate branch series each hold a single branch in
            // branchId and branchName, its rate in highestValue, and up to seven daily rates in
            // data.
            SeriesVM<double> seriesVM_High_TurnInRate_Branch = new SeriesVM<double>()
            {
                name = "This Week Company Highest Turn In Rate Branch",
                type = ChartType.COLUMN,
                data = new List<double>(),
                branchId = new List<long>(),
                branchName = new List<string>(),
                highestValue = 0
            };
            SeriesVM<double> seriesVM_Low_TurnInRate_Branch = new SeriesVM<double>()
            {
                name = "This Week Company Lowest Turn In Rate Branch",
                type = ChartType.COLUMN,
                data = new List<double>(),
                branchId = new List<long>(),
                branchName = new List<string>(),
                highestValue = 0
            };
            SeriesVM<int> seriesVM_Branch_2_Footfall = new SeriesVM<int>()
            {
                name = "Last Week Company Daily Footfall By Branch",
                type = ChartType.LINE,
                data = new List<int>(),
                branchId = new List<long>()

            };
            SeriesVM<int> seriesVM_Branch_3_Footfall = new SeriesVM<int>()
            {
                name = "This Week Company Daily Footfall By Branch",
                type = ChartType.LINE,
                data = new List<int>(),
                branchId = new List<long>()
            };
            SeriesVM<double> seriesVM_High_Branch_Footfall = new SeriesVM<double>()
            {
                name = "This Week Company Highest Rise Footfall Branch",
                type = ChartType.COLUMN,
                data = new List<double>(),
                branchId = new List<long>(),
                branchName = new List<string>(),
                highestValue = 0
            };
            SeriesVM<double> seriesVM_Low_Branch_Footfall = new SeriesVM<double>()
            {
                name = "This Week Company Highest Drop Footfall Branch",
                type = ChartType.COLUMN,
                data = new List<double>(),
                branchId = new List<long>(),
                branchName = new List<string>(),
                highestValue = 0
            };
            SeriesVM<int> seriesVM_PatchStatus = new SeriesVM<int>()
            {
                name = "This Week Company Highest Drop Footfall Branch",
                type = ChartType.COLUMN,
                data = new List<int>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };
            SeriesVM<int> seriesVM_Patch = new SeriesVM<int>()
            {
                name = "This Week Company Highest Drop Footfall Branch",
                type = ChartType.COLUMN,
                data = new List<int>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };
            SeriesVM<int> seriesVM_PatchStatus_Timeline = new SeriesVM<int>()
            {
                name = "The Branch that currently active",
                data = new List<int>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };
            // The timeline series holds this week's footfall per branch in ValueIn, and four
            // descending axis tick values in data, computed at 1789-1814.
            SeriesVM<long> seriesVM_Patch_Timeline = new SeriesVM<long>()
            {
                name = "The Branch that currently active",
                data = new List<long>(),
                ValueIn = new List<long>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };

            SeriesVM<int> seriesVM_Company = new SeriesVM<int>()
            {
                name = "Temp branch",
                data = new List<int>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };
            SeriesVM<int> seriesVM_Company_Branch = new SeriesVM<int>()
            {
                name = "Temp branch",
                data = new List<int>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };

            // The Branch_LastWeek and Branch_ThisWeek series keep five parallel lists per branch
            // (ValueIn, TIR, VisitDuration, ReturnCust, branchId) plus branchName. The benchmark
            // loop looks up one index with FindIndex and reads every list at that index.
            SeriesVM<int> seriesVM_Company_Footfall = new SeriesVM<int>()
            {
                name = "Temp branch",
                ValueIn = new List<long>(),
                TIR = new List<double>(),
                VisitDuration = new List<double>(),
                ReturnCust = new List<double>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };
            SeriesVM<int> seriesVM_Company_Branch_2 = new SeriesVM<int>()
            {
                name = "Temp branch",
                ValueIn = new List<long>(),
                TIR = new List<double>(),
                VisitDuration = new List<double>(),
                ReturnCust = new List<double>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };
            SeriesVM<int> seriesVM_Branch_LastWeek = new SeriesVM<int>()
            {
                name = "Temp branch",
                ValueIn = new List<long>(),
                TIR = new List<double>(),
                VisitDuration = new List<double>(),
                ReturnCust = new List<double>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };
            SeriesVM<int> seriesVM_Branch_ThisWeek = new SeriesVM<int>()
            {
                name = "Temp branch",
                ValueIn = new List<long>(),
                TIR = new List<double>(),
                VisitDuration = new List<double>(),
                ReturnCust = new List<double>(),
                branchId = new List<long>(),
                branchName = new List<string>()
            };

            // Each entry of data is an eight-value row for one branch, with branchId and
            // branchName kept at the same index. The rows are built at 1672 and reordered at 1747,
            // and the swaps keep all three lists aligned.
            SeriesVM<List<double>> seriesVM_Comparison = new SeriesVM<List<double>>()
            {
                branchId = new List<long>(),
                branchName = new List<string>(),
                data = new List<List<double>>()
            };

            // The _Last_3_ series hold last year's values for the benchmark week from 446, 7 daily
            // points each. The matching _Rise_3_ series hold the absolute day-by-day and weekly
            // changes against this week.
            SeriesVM<int> seriesVM_Last_3_Traffic = new SeriesVM<int>()
            {
                name = "Last Year This Week Daily Footfall",
                data = new List<int>(),
                total = 0
            };
            SeriesVM<double> seriesVM_Last_3_TurnInRate = new SeriesVM<double>()
            {
                name = "Last Year This Week Daily Turn in Rate",
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_Last_3_VisitDuration = new SeriesVM<double>()
            {
                name = "Last Year This Week Daily Visit Duration",
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_Last_3_ReturningRate = new SeriesVM<double>()
            {
                name = "Last Year This Week Daily Returning Rate",
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_Rise_3_Traffic = new SeriesVM<double>()
            {
                data = new List<double>(),
                total = 0
            };
            SeriesVM<double> seriesVM_Rise_3_TurnInRate = new SeriesVM<double>()
            {
                data = new List<double>(),
                total = 0
            };
            SeriesVM<double> seriesVM_Rise_3_VisitDuration = new SeriesVM<double>()
            {
                data = new List<double>(),
                total = 0
            };
            SeriesVM<double> seriesVM_Rise_3_ReturningRate = new SeriesVM<double>()
            {
                data = new List<double>(),
                total = 0
            };
            // The sales overview pairs transaction counts, drawn as a line, with footfall, drawn
            // as columns, at monthly, weekly and daily grain. They are filled from 2144 onward.
            SeriesVM<int> seriesVM_DailyMonthly_AllFootFall_1 = new SeriesVM<int>()
            {
                name = "This Year Monthly Transaction Count",
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_DailyMonthly_AllFootFall_2 = new SeriesVM<int>()
            {
                name = "This Year Monthly Footfall",
                type = ChartType.COLUMN,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_DailyWeekly_AllFootFall_1 = new SeriesVM<int>()
            {
                name = "This Year Weekly Transaction Count",
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_DailyWeekly_AllFootFall_2 = new SeriesVM<int>()
            {
                name = "This Year Weekly Footfall",
                type = ChartType.COLUMN,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_DailyDaily_AllFootFall_1 = new SeriesVM<int>()
            {
                name = "This Year Daily Transaction Count",
                type = ChartType.LINE,
                data = new List<int>()
            };
            SeriesVM<int> seriesVM_DailyDaily_AllFootFall_2 = new SeriesVM<int>()
            {
                name = "This Year Daily Footfall",
                type = ChartType.COLUMN,
                data = new List<int>()
            };

            // This-week footfall, transactions and conversion per day. total sums footfall and
            // transactions, and the conversion total is their ratio, capped at 100.
            SeriesVM<double> seriesVM_This_Week_Footfall = new SeriesVM<double>()
            {
                name = "This Week Daily Footfall",
                type = ChartType.LINE,
                data = new List<double>(),
                total = 0
            };
            SeriesVM<double> seriesVM_This_Week_Sales = new SeriesVM<double>()
            {
                name = "This Week Daily Sales Volume",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0
            };
            SeriesVM<double> seriesVM_This_Week_Conversion = new SeriesVM<double>()
            {
                name = "This Week Daily Sales Volume",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0
            };
            SeriesVM<double> seriesVM_MTD_Footfall = new SeriesVM<double>()
            {
                name = "This Week Daily Footfall",
                type = ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_MTD_Sales = new SeriesVM<double>()
            {
                name = "This Week Daily Sales Volume",
                type = ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_YTD_Footfall = new SeriesVM<double>()
            {
                name = "This Week Daily Footfall",
                type = ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_YTD_Sales = new SeriesVM<double>()
            {
                name = "This Week Daily Sales Volume",
                type = ChartType.COLUMN,
                data = new List<double>()
            };
            // Sales conversion for last week (Prev) and this week (Day), one point per day. count
            // is the number of days with both footfall and transactions, and total is replaced at
            // 2257-2258 by a ratio of the weekly sums.
            SeriesVM<double> seriesVM_Sales_Conversion_Prev = new SeriesVM<double>()
            {
                name = "This Week Daily Sales Conversion",
                type = ChartType.LINE,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_Sales_Conversion_Day = new SeriesVM<double>()
            {
                name = "This Week Daily Sales Conversion",
                type = ChartType.COLUMN,
                data = new List<double>(),
                total = 0,
                count = 0
            };
            SeriesVM<double> seriesVM_Sales_Conversion_Change = new SeriesVM<double>()
            {
                data = new List<double>(),
                total = 0
            };
            SeriesVM<double> seriesVM_Hourly_Footfall = new SeriesVM<double>()
            {
                name = "This Week Hourly Footfall",
                type = ChartType.LINE,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_Hourly_Sales = new SeriesVM<double>()
            {
                name = "This Week Hourly Sales Volume",
                type = ChartType.COLUMN,
                data = new List<double>()
            };

            SeriesVM<int> seriesVM_Sales_Conversion = new SeriesVM<int>()
            {
                name = "This Week Transaction Count Branches",
                type = ChartType.COLUMN,
                data = new List<int>()
            };

            // Per-branch conversion rate, with branchId and branchName appended together at
            // 2426-2427. Each branch's name comes from its branch code, not its display name.
            SeriesVM<double> seriesVM_Sales_Conversion_Rate = new SeriesVM<double>()
            {
                name = "This Week Sales Conversion Branches",
                type = ChartType.COLUMN,
                data = new List<double>(),
                branchName = new List<string>(),
                branchId = new List<long>(),
            };

            SeriesVM<double> seriesVM_Sales_Amount = new SeriesVM<double>()
            {
                name = "This Week Sales Amount Branches",
                type = ChartType.COLUMN,
                data = new List<double>()
            };

            SeriesVM<double> seriesVM_Sales_Conversion_Daily_Branch = new SeriesVM<double>()
            {
                name = "This Week Daily Sales Conversion Branches",
                type = ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_Sales_Conversion_Change_Branch = new SeriesVM<double>()
            {
                name = "This Week Sales Conversion Changes Branches",
                type = ChartType.COLUMN,
                data = new List<double>()
            };
            SeriesVM<double> seriesVM_Best_Store = new SeriesVM<double>()
            {
                name = "This Week Best Store",
                type = ChartType.COLUMN,
                data = new List<double>(),
                branchName = new List<string>(),
            };

            // The weekday (2) and weekend (4) hourly series start with isDayOff false. 2377-2380
            // set the flag from whether any operating-hour rows exist for that day group.
            SeriesVM<double> seriesVM_HourlyWeekday2_Sales = new SeriesVM<double>()
            {
                name = "This Weekday Hourly Sales Volume",
                type = ChartType.COLUMN,
                data = new List<double>(),
                isDayOff = false
            };

            SeriesVM<double> seriesVM_HourlyWeekday2_Footfall = new SeriesVM<double>()
            {
                name = "This Weekday Hourly Footfall",
                type = ChartType.LINE,
                data = new List<double>(),
                isDayOff = false
            };

            SeriesVM<double> seriesVM_HourlyWeekday4_Sales = new SeriesVM<double>()
            {
                name = "This Weekrnf Hourly Sales Volume",
                type = ChartType.COLUMN,
                data = new List<double>(),
                isDayOff = false
            };

            SeriesVM<double> seriesVM_HourlyWeekday4_Footfall = new SeriesVM<double>()
            {
                name = "This Weekend Hourly Footfall",
                type = ChartType.LINE,
                data = new List<double>(),
                isDayOff = false
            };


            #endregion

            #region Get Branch List

            List<FFBranch> ffBranchList = null;

            // The branch list depends on the role. superadmin uses GetAllBranches() with no
            // company argument. admin and reseller use the region's sites or the company's
            // branches. user uses the branches in the user's access grants. Any other role leaves
            // ffBranchList null, and the benchmark loops at 1672 and 1912 read its Count(), so
            // they need one of these four roles.
            if (MyHelper.Role == "superadmin")
            {
                ffBranchList = ffCompositeService.GetAllBranches().ToList();
            }
            else if (MyHelper.Role == "admin" || MyHelper.Role == "reseller")
            {
                if (regionTagSite)
                {
                    ffBranchList = regionalSiteVM.SiteList;
                }
                else
                {
                    ffBranchList = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false).ToList();
                }
            }
            else if (MyHelper.Role == "user")
            {
                string companyCode = MyHelper.CompanyCode;
                Company company1 = companyService.GetCompany(companyCode);
                Models.User user = userService.GetUser(MyHelper.UserName);
                List<FFUserAccess> ffUserAccess = ffUserAccessService.GetAllUserGrantedList(user.ID);
                ffBranchList = ffUserAccess.Select(x => x.Branch).ToList();
            }

            #endregion

            #region Getting Date for various report
            foreach (string month_ in month)
            {
                //Monthly Footfall Reports
                MonthlyData footfallMonthlyData_1 = eposCompanySummaryMonthlyViewModel.LastYear.Find(w => w.Month == month_);
                // A month missing from a trend list adds 0 to every series below, so all the
                // monthly lists stay 12 long and aligned with the month labels. Visit duration is
                // divided by 60 and rounded to 2 places.
                if (footfallMonthlyData_1 != null)
                {
                    seriesVM_Year_1_MonthlyTraffic.data.Add(footfallMonthlyData_1.ValueIn);
                    seriesVM_Year_1_MonthlyOutside.data.Add(footfallMonthlyData_1.OutsideTraffic);
                    seriesVM_Year_1_MonthlyTurnInRate.data.Add(footfallMonthlyData_1.TurnInRate);
                    seriesVM_MonthlyUnder15mins.data.Add(footfallMonthlyData_1.LessThan15mins);
                    seriesVM_MonthlyBetween1530mins.data.Add(footfallMonthlyData_1.Between15Till30mins);
                    seriesVM_MonthlyMore30mins.data.Add(footfallMonthlyData_1.LargerThan30mins);
                    seriesVM_Year_1_VisitDuration.data.Add(Math.Round((double)footfallMonthlyData_1.AverageVisitDuration / 60, 2));
                    // The returning rate is computed only when at least one of the three customer
                    // counts is positive, which keeps the denominator non-zero for non-negative
                    // counts. For example, weekly 30, monthly 20 and new 50 give 50 / 100 × 100 =
                    // 50.
                    if (footfallMonthlyData_1.NewCustomer > 0 || footfallMonthlyData_1.MonthlyCustomer > 0 || footfallMonthlyData_1.WeeklyCustomer > 0)
                        seriesVM_Year_1_ReturningRate.data.Add(Math.Round(Convert.ToDouble(footfallMonthlyData_1.WeeklyCustomer + footfallMonthlyData_1.MonthlyCustomer) / Convert.ToDouble(footfallMonthlyData_1.WeeklyCustomer + footfallMonthlyData_1.MonthlyCustomer + footfallMonthlyData_1.NewCustomer) * 100, 2));
                    else
                        seriesVM_Year_1_ReturningRate.data.Add(0);
                }
                else
                {
                    seriesVM_Year_1_MonthlyTraffic.data.Add(0);
                    seriesVM_Year_1_MonthlyOutside.data.Add(0);
                    seriesVM_Year_1_MonthlyTurnInRate.data.Add(0);
                    seriesVM_MonthlyUnder15mins.data.Add(0);
                    seriesVM_MonthlyBetween1530mins.data.Add(0);
                    seriesVM_MonthlyMore30mins.data.Add(0);
                    seriesVM_Year_1_VisitDuration.data.Add(0);
                    seriesVM_Year_1_ReturningRate.data.Add(0);
                }

                // This year's month row fills the _2_ series and the _cate dwell-band series,
                // using the same zero padding and the same returning-rate formula as last year.
                MonthlyData footfallMonthlyData_2 = eposCompanySummaryMonthlyViewModel.ThisYear.Find(w => w.Month == month_);
                if (footfallMonthlyData_2 != null)
                {
                    seriesVM_Year_2_MonthlyTraffic.data.Add(footfallMonthlyData_2.ValueIn);
                    seriesVM_Year_2_MonthlyOutside.data.Add(footfallMonthlyData_2.OutsideTraffic);
                    seriesVM_Year_2_MonthlyTurnInRate.data.Add(footfallMonthlyData_2.TurnInRate);
                    seriesVM_MonthlyUnder15mins_cate.data.Add(footfallMonthlyData_2.LessThan15mins);
                    seriesVM_MonthlyBetween1530mins_cate.data.Add(footfallMonthlyData_2.Between15Till30mins);
                    seriesVM_MonthlyMore30mins_cate.data.Add(footfallMonthlyData_2.LargerThan30mins);
                    seriesVM_Year_2_VisitDuration.data.Add(Math.Round((double)footfallMonthlyData_2.AverageVisitDuration / 60, 2));
                    if (footfallMonthlyData_2.NewCustomer > 0 || footfallMonthlyData_2.MonthlyCustomer > 0 || footfallMonthlyData_2.WeeklyCustomer > 0)
                        seriesVM_Year_2_ReturningRate.data.Add(Math.Round(Convert.ToDouble(footfallMonthlyData_2.WeeklyCustomer + footfallMonthlyData_2.MonthlyCustomer) / Convert.ToDouble(footfallMonthlyData_2.WeeklyCustomer + footfallMonthlyData_2.MonthlyCustomer + footfallMonthlyData_2.NewCustomer) * 100, 2));
                    else
                        seriesVM_Year_2_ReturningRate.data.Add(0);
                }
                else
                {
                    seriesVM_Year_2_MonthlyTraffic.data.Add(0);
                    seriesVM_Year_2_MonthlyOutside.data.Add(0);
                    seriesVM_Year_2_MonthlyTurnInRate.data.Add(0);
                    seriesVM_MonthlyUnder15mins_cate.data.Add(0);
                    seriesVM_MonthlyBetween1530mins_cate.data.Add(0);
                    seriesVM_MonthlyMore30mins_cate.data.Add(0);
                    seriesVM_Year_2_VisitDuration.data.Add(0);
                    seriesVM_Year_2_ReturningRate.data.Add(0);
                }
            }

            //Weekly Footfall Reports
            int i_temp = 1;
            // Walks last year's week keys in order and matches WeekString exactly against the
            // "year index" text from 349. Missing weeks add 0, so each series gets one point per
            // label in wksOfLastyear.
            while (i_temp <= wksOfLastyear.Count)
            {
                string weekOfLastYear = wksOfLastyear[i_temp - 1].ToString();
                WeeklyData footfallWeeklyData_1 = eposCompanySummaryWeeklyViewModel.LastYear.Find(w => w.WeekString == weekOfLastYear);
                if (footfallWeeklyData_1 != null)
                {
                    seriesVM_Year_1_WeeklyTraffic.data.Add(footfallWeeklyData_1.ValueIn);
                    if (footfallWeeklyData_1.WeeklyCustomer > 0 || footfallWeeklyData_1.MonthlyCustomer > 0 || footfallWeeklyData_1.NewCustomer > 0)
                        seriesVM_Year_1_WeeklyReturningRate.data.Add(Math.Round(Convert.ToDouble(footfallWeeklyData_1.WeeklyCustomer + footfallWeeklyData_1.MonthlyCustomer) / Convert.ToDouble(footfallWeeklyData_1.WeeklyCustomer + footfallWeeklyData_1.MonthlyCustomer + footfallWeeklyData_1.NewCustomer) * 100, 2));
                    else
                        seriesVM_Year_1_WeeklyReturningRate.data.Add(0);
                }
                else
                {
                    seriesVM_Year_1_WeeklyTraffic.data.Add(0);
                    seriesVM_Year_1_WeeklyReturningRate.data.Add(0);
                }
                i_temp++;
            }

            i_temp = 1;
            // Walks this year's week keys the same way, giving one point per label in weekNum. The
            // chart at 2043 may still label these points with last year's week numbers, depending
            // on cate.
            while (i_temp <= weekNum.Count)
            {
                string weekOfThisYear = weekNum[i_temp - 1].ToString();
                WeeklyData footfallWeeklyData_2 = eposCompanySummaryWeeklyViewModel.ThisYear.Find(w => w.WeekString == weekOfThisYear);
                if (footfallWeeklyData_2 != null)
                {
                    seriesVM_Year_2_WeeklyTraffic.data.Add(footfallWeeklyData_2.ValueIn);

                    if (footfallWeeklyData_2.WeeklyCustomer > 0 || footfallWeeklyData_2.MonthlyCustomer > 0 || footfallWeeklyData_2.NewCustomer > 0)
                        seriesVM_Year_2_WeeklyReturningRate.data.Add(Math.Round(Convert.ToDouble(footfallWeeklyData_2.WeeklyCustomer + footfallWeeklyData_2.MonthlyCustomer) / Convert.ToDouble(footfallWeeklyData_2.WeeklyCustomer + footfallWeeklyData_2.MonthlyCustomer + footfallWeeklyData_2.NewCustomer) * 100, 2));
                    else
                        seriesVM_Year_2_WeeklyReturningRate.data.Add(0);
                }
                else
                {
                    seriesVM_Year_2_WeeklyTraffic.data.Add(0);
                    seriesVM_Year_2_WeeklyReturningRate.data.Add(0);
                }
                i_temp++;
            }

            double weekDwellTotal = 0;
            seriesVM_WeekUnder15mins.total = 0;
            seriesVM_WeekBetween1530mins.total = 0;
            seriesVM_WeekMore30mins.total = 0;

            // The loop covers the same 31 days as the hourly label list. A row matches only when
            // its Timestamp converts back to exactly midnight of d, because the comparison is on
            // DateTime equality.
            for (DateTime d = endd.AddDays(-30); d < endd.AddDays(1); d = d.AddDays(1))
            {
                DailyData dailyData_ly = eposCompanySummaryDailyViewModel.LastYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                if (dailyData_ly != null)
                {
                    seriesVM_Year_1_DailyTraffic.data.Add(dailyData_ly.ValueIn);
                    seriesVM_DailyUnder15mins.data.Add(dailyData_ly.LessThan15mins);
                    seriesVM_DailyBetween1530mins.data.Add(dailyData_ly.Between15Till30mins);
                    seriesVM_DailyMore30mins.data.Add(dailyData_ly.LargerThan30mins);
                    seriesVM_Daily_1_VisitDuration.data.Add(Math.Round(((double)dailyData_ly.AverageVisitDuration / 60), 2));
                }
                else
                {
                    seriesVM_Year_1_DailyTraffic.data.Add(0);
                    seriesVM_DailyUnder15mins.data.Add(0);
                    seriesVM_DailyBetween1530mins.data.Add(0);
                    seriesVM_DailyMore30mins.data.Add(0);
                    seriesVM_Daily_1_VisitDuration.data.Add(0);
                }
                DailyData dailyData_ty = eposCompanySummaryDailyViewModel.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                if (dailyData_ty != null)
                {
                    seriesVM_Year_2_DailyTraffic.data.Add(dailyData_ty.ValueIn);
                    seriesVM_DailyUnder15mins_cate.data.Add(dailyData_ty.LessThan15mins);
                    seriesVM_DailyBetween1530mins_cate.data.Add(dailyData_ty.Between15Till30mins);
                    seriesVM_DailyMore30mins_cate.data.Add(dailyData_ty.LargerThan30mins);
                    seriesVM_Daily_2_VisitDuration.data.Add(Math.Round(((double)dailyData_ty.AverageVisitDuration / 60), 2));
                    // The condition d > endd-7 keeps the last 7 days, endd-6 through endd, for the
                    // week dwell series. Only days that have a this-year row add to the band
                    // totals.
                    if (d > endd.AddDays(-7))
                    {
                        seriesVM_WeekUnder15mins.data.Add(dailyData_ty.LessThan15mins);
                        seriesVM_WeekBetween1530mins.data.Add(dailyData_ty.Between15Till30mins);
                        seriesVM_WeekMore30mins.data.Add(dailyData_ty.LargerThan30mins);
                        seriesVM_WeekUnder15mins.total = seriesVM_WeekUnder15mins.total + dailyData_ty.LessThan15mins;
                        seriesVM_WeekBetween1530mins.total = seriesVM_WeekBetween1530mins.total + dailyData_ty.Between15Till30mins;
                        seriesVM_WeekMore30mins.total = seriesVM_WeekMore30mins.total + dailyData_ty.LargerThan30mins;
                    }
                }
                else
                {
                    seriesVM_Year_2_DailyTraffic.data.Add(0);
                    seriesVM_DailyUnder15mins_cate.data.Add(0);
                    seriesVM_DailyBetween1530mins_cate.data.Add(0);
                    seriesVM_DailyMore30mins_cate.data.Add(0);
                    seriesVM_Daily_2_VisitDuration.data.Add(0);
                    if (d > endd.AddDays(-7))
                    {
                        seriesVM_WeekUnder15mins.data.Add(0);
                        seriesVM_WeekBetween1530mins.data.Add(0);
                        seriesVM_WeekMore30mins.data.Add(0);
                    }
                }
            }

            // Each band total becomes its percentage share of the week's three-band total, rounded
            // to one decimal place. For example, 60, 30 and 10 give 60.0, 30.0 and 10.0. A week
            // with no dwell counts gives 0 for every band instead of dividing by zero.
            weekDwellTotal = seriesVM_WeekUnder15mins.total + seriesVM_WeekBetween1530mins.total + seriesVM_WeekMore30mins.total;
            seriesVM_WeekUnder15mins.total = weekDwellTotal != 0 ? Math.Round(seriesVM_WeekUnder15mins.total * 100 / weekDwellTotal, 1) : 0;
            seriesVM_WeekBetween1530mins.total = weekDwellTotal != 0 ? Math.Round(seriesVM_WeekBetween1530mins.total * 100 / weekDwellTotal, 1) : 0;
            seriesVM_WeekMore30mins.total = weekDwellTotal != 0 ? Math.Round(seriesVM_WeekMore30mins.total * 100 / weekDwellTotal, 1) : 0;

            // Total_Ttl and Total_Ttl1 collect this week's and last week's daily returning rates.
            // Each is divided by its count of non-zero days at 1534-1535.
            double Total_Ttl = 0;
            double Total_Ttl1 = 0;

            seriesVM_Last_1_Traffic.total = 0;
            seriesVM_Last_1_TurnInRate.total = 0;
            seriesVM_Last_1_VisitDuration.total = 0;
            seriesVM_Last_NewCustomer.total = 0;
            seriesVM_This_1_Traffic.total = 0;
            seriesVM_This_1_TurnInRate.total = 0;
            seriesVM_This_1_VisitDuration.total = 0;

            double thisNewCustomer = 0;
            double lastReturnCustomer = 0;
            double thisReturnCustomer = 0;
            int Total_Count1 = 0;

            // This 14-day loop sends days before cEndDate to the LastWeek rows and the rest to the
            // ThisWeek rows. Every Last and This daily series gets exactly one point per day, 7
            // each, including zeros for missing days. The index loop at 1607 depends on that
            // count.
            for (DateTime d = cStartDate; d < cEndDate.AddDays(7); d = d.AddDays(1))
            {
                if (d < cEndDate)
                {
                    DailyData dailyData_ly = eposCompanySummaryDailyLastWeekThisWeekViewModel.LastWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    if (dailyData_ly != null)
                    {

                        // A day counts toward an average only when its rounded value is non-zero,
                        // so empty days do not dilute the average. The totals on the following
                        // lines still add every matched day.
                        seriesVM_Last_1_TurnInRate.count = Math.Round(dailyData_ly.TurnInRate, 2) != 0 ? (seriesVM_Last_1_TurnInRate.count + 1) : seriesVM_Last_1_TurnInRate.count;
                        seriesVM_Last_1_VisitDuration.count = Math.Round((Double)dailyData_ly.AverageVisitDuration / 60, 2) != 0 ? (seriesVM_Last_1_VisitDuration.count + 1) : seriesVM_Last_1_VisitDuration.count;


                        seriesVM_Last_1_Traffic.data.Add(dailyData_ly.ValueIn);
                        seriesVM_Last_1_Outside.data.Add(dailyData_ly.OutsideTraffic);
                        seriesVM_Last_1_TurnInRate.data.Add(Math.Round(dailyData_ly.TurnInRate, 2));
                        // The charted visit duration is forced to 0 on a day with no footfall, but
                        // the count above and the total at 1443 use the raw value.
                        if (dailyData_ly.ValueIn != 0)
                            seriesVM_Last_1_VisitDuration.data.Add(Math.Round((Double)dailyData_ly.AverageVisitDuration / 60, 2));
                        else
                            seriesVM_Last_1_VisitDuration.data.Add(0);


                        seriesVM_Last_1_Traffic.total = seriesVM_Last_1_Traffic.total + Convert.ToDouble(dailyData_ly.ValueIn);
                        seriesVM_Last_1_TurnInRate.total = seriesVM_Last_1_TurnInRate.total + Convert.ToDouble(Math.Round(dailyData_ly.TurnInRate, 2));
                        seriesVM_Last_1_VisitDuration.total = seriesVM_Last_1_VisitDuration.total + Convert.ToDouble(Math.Round((Double)dailyData_ly.AverageVisitDuration / 60, 2));

                        if (dailyData_ly.WeeklyCustomer > 0 || dailyData_ly.MonthlyCustomer > 0 || dailyData_ly.NewCustomer > 0)
                        {
                            // The same returning-rate formula feeds both the rate series and the
                            // returning-customer series. A zero rate is stored but not counted, so
                            // it does not lower the average at 1534.
                            double lastReturnCustomerRate = Math.Round(Convert.ToDouble(dailyData_ly.WeeklyCustomer + dailyData_ly.MonthlyCustomer) / Convert.ToDouble(dailyData_ly.WeeklyCustomer + dailyData_ly.MonthlyCustomer + dailyData_ly.NewCustomer) * 100, 2);
                            seriesVM_Last_ReturnCustomerRate.data.Add(lastReturnCustomerRate);
                            Total_Ttl1 += lastReturnCustomerRate;
                            lastReturnCustomer = Math.Round(Convert.ToDouble(dailyData_ly.WeeklyCustomer + dailyData_ly.MonthlyCustomer) / Convert.ToDouble(dailyData_ly.WeeklyCustomer + dailyData_ly.MonthlyCustomer + dailyData_ly.NewCustomer) * 100, 2);
                            seriesVM_Last_ReturnCustomer.data.Add(lastReturnCustomer);
                            seriesVM_Last_ReturnCustomerRate.count = (lastReturnCustomerRate != 0) ? (seriesVM_Last_ReturnCustomerRate.count + 1) : seriesVM_Last_ReturnCustomerRate.count;
                        }
                        else
                        {
                            seriesVM_Last_ReturnCustomerRate.data.Add(0);
                            seriesVM_Last_ReturnCustomer.data.Add(0);
                        }
                    }
                    else
                    {
                        seriesVM_Last_1_Traffic.data.Add(0);
                        seriesVM_Last_1_Outside.data.Add(0);
                        seriesVM_Last_1_TurnInRate.data.Add(0);
                        seriesVM_Last_1_VisitDuration.data.Add(0);
                        seriesVM_Last_ReturnCustomer.data.Add(0);
                        seriesVM_Last_ReturnCustomerRate.data.Add(0);
                    }
                }
                else
                {
                    DailyData dailyData_ty = eposCompanySummaryDailyLastWeekThisWeekViewModel.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    if (dailyData_ty != null)
                    {
                        seriesVM_This_1_TurnInRate.count = Math.Round(dailyData_ty.TurnInRate, 2) != 0 ? (seriesVM_This_1_TurnInRate.count + 1) : seriesVM_This_1_TurnInRate.count;
                        seriesVM_This_1_VisitDuration.count = Math.Round((Double)dailyData_ty.AverageVisitDuration / 60, 2) != 0 ? (seriesVM_This_1_VisitDuration.count + 1) : seriesVM_This_1_VisitDuration.count;


                        seriesVM_This_1_Traffic.data.Add(dailyData_ty.ValueIn);
                        seriesVM_This_1_Outside.data.Add(dailyData_ty.OutsideTraffic);
                        seriesVM_This_1_TurnInRate.data.Add(Math.Round(dailyData_ty.TurnInRate, 2));
                        if (dailyData_ty.ValueIn != 0)
                            seriesVM_This_1_VisitDuration.data.Add(Math.Round((Double)dailyData_ty.AverageVisitDuration / 60, 2));
                        else
                            seriesVM_This_1_VisitDuration.data.Add(0);


                        seriesVM_This_1_Traffic.total = seriesVM_This_1_Traffic.total + Convert.ToDouble(dailyData_ty.ValueIn);
                        seriesVM_This_1_TurnInRate.total = seriesVM_This_1_TurnInRate.total + Convert.ToDouble(Math.Round(dailyData_ty.TurnInRate, 2));
                        seriesVM_This_1_VisitDuration.total = seriesVM_This_1_VisitDuration.total + Convert.ToDouble(Math.Round((Double)dailyData_ty.AverageVisitDuration / 60, 2));

                        // Total_Count1 sums this week's customer counts of all kinds. 1540 only
                        // tests it against zero, to decide whether the new-customer totals are
                        // derived at all.
                        Total_Count1 = Total_Count1 + dailyData_ty.WeeklyCustomer + dailyData_ty.MonthlyCustomer + dailyData_ty.NewCustomer;

                        if (dailyData_ty.WeeklyCustomer > 0 || dailyData_ty.MonthlyCustomer > 0 || dailyData_ty.NewCustomer > 0)
                        {
                            double thisReturnCustomerRate = Math.Round(Convert.ToDouble(dailyData_ty.WeeklyCustomer + dailyData_ty.MonthlyCustomer) / Convert.ToDouble(dailyData_ty.WeeklyCustomer + dailyData_ty.MonthlyCustomer + dailyData_ty.NewCustomer) * 100, 2);
                            seriesVM_ReturnCustomerRate.data.Add(thisReturnCustomerRate);
                            Total_Ttl += thisReturnCustomerRate;

                            // The new-customer share is the complement of the returning share for
                            // the same day. For example, weekly + monthly = 30 and new = 70 give
                            // 70 and 30.
                            thisNewCustomer = Math.Round(Convert.ToDouble(dailyData_ty.NewCustomer) / Convert.ToDouble(dailyData_ty.WeeklyCustomer + dailyData_ty.MonthlyCustomer + dailyData_ty.NewCustomer) * 100, 2);
                            seriesVM_This_NewCustomer.data.Add(thisNewCustomer);
                            thisReturnCustomer = Math.Round(Convert.ToDouble(dailyData_ty.WeeklyCustomer + dailyData_ty.MonthlyCustomer) / Convert.ToDouble(dailyData_ty.WeeklyCustomer + dailyData_ty.MonthlyCustomer + dailyData_ty.NewCustomer) * 100, 2);
                            seriesVM_This_ReturnCustomer.data.Add(thisReturnCustomer);
                            seriesVM_ReturnCustomerRate.count = (thisReturnCustomerRate != 0) ? (seriesVM_ReturnCustomerRate.count + 1) : seriesVM_ReturnCustomerRate.count;
                        }
                        else
                        {
                            seriesVM_ReturnCustomerRate.data.Add(0);
                            seriesVM_This_NewCustomer.data.Add(0);
                            seriesVM_This_ReturnCustomer.data.Add(0);
                        }
                    }
                    else
                    {
                        seriesVM_This_1_Traffic.data.Add(0);
                        seriesVM_This_1_Outside.data.Add(0);
                        seriesVM_This_1_TurnInRate.data.Add(0);
                        seriesVM_This_1_VisitDuration.data.Add(0);
                        seriesVM_This_NewCustomer.data.Add(0);
                        seriesVM_This_ReturnCustomer.data.Add(0);
                        seriesVM_ReturnCustomerRate.data.Add(0);
                    }
                }
            }

            int thisReturnCustomerRateCount = seriesVM_ReturnCustomerRate.count;
            int lastReturnCustomerRateCount = seriesVM_Last_ReturnCustomerRate.count;
            int thisTurnInRateCount = seriesVM_This_1_TurnInRate.count;
            int lastTurnInRateCount = seriesVM_Last_1_TurnInRate.count;
            int thisVisitDurationCount = seriesVM_This_1_VisitDuration.count;
            int lastVisitDurationCount = seriesVM_Last_1_VisitDuration.count;
            int lastNewCustomerCount = seriesVM_Last_NewCustomer.count;

            // Each weekly returning rate is the mean of the daily rates over days with a non-zero
            // rate. For example, daily rates 40, 0 and 60 give count 2 and total 100, so the mean
            // is 50.
            seriesVM_Last_ReturnCustomerRate.total = lastReturnCustomerRateCount != 0 ? Math.Round(Total_Ttl1 / lastReturnCustomerRateCount, 2) : 0;
            seriesVM_ReturnCustomerRate.total = thisReturnCustomerRateCount != 0 ? Math.Round(Total_Ttl / thisReturnCustomerRateCount, 2) : 0;

            seriesVM_Last_ReturnCustomer.total = seriesVM_Last_ReturnCustomerRate.total;
            seriesVM_This_ReturnCustomer.total = seriesVM_ReturnCustomerRate.total;

            // Both weeks' new-customer totals are derived as 100 minus their average returning
            // rate, but only when this week had any customers. A returning total of 0 also leaves
            // the new-customer total at 0, not 100.
            if (Total_Count1 != 0)
            {
                seriesVM_Last_NewCustomer.total = seriesVM_Last_ReturnCustomer.total != 0 ? Math.Round(100 - seriesVM_Last_ReturnCustomer.total, 2) : 0;
                seriesVM_This_NewCustomer.total = seriesVM_This_ReturnCustomer.total != 0 ? Math.Round(100 - seriesVM_This_ReturnCustomer.total, 2) : 0;
            }
            else
            {
                seriesVM_Last_NewCustomer.total = 0;
                seriesVM_This_NewCustomer.total = 0;
            }

            seriesVM_Rise_ReturnCustomer.total = seriesVM_Last_ReturnCustomer.total != 0 ? ((seriesVM_This_ReturnCustomer.total - seriesVM_Last_ReturnCustomer.total) * 100) / seriesVM_Last_ReturnCustomer.total : 0;
            seriesVM_Rise_NewCustomer.total = seriesVM_Last_NewCustomer.total != 0 ? ((seriesVM_This_NewCustomer.total - seriesVM_Last_NewCustomer.total) * 100) / seriesVM_Last_NewCustomer.total : 0;
            seriesVM_Rise_1_Traffic.total = seriesVM_Last_1_Traffic.total != 0 ? ((seriesVM_This_1_Traffic.total - seriesVM_Last_1_Traffic.total) * 100) / seriesVM_Last_1_Traffic.total : 0;

            seriesVM_Rise_ReturnCustomer.total = seriesVM_Rise_ReturnCustomer.total < 0 ? seriesVM_Rise_ReturnCustomer.total * -1 : seriesVM_Rise_ReturnCustomer.total;
            seriesVM_Rise_NewCustomer.total = seriesVM_Rise_NewCustomer.total < 0 ? seriesVM_Rise_NewCustomer.total * -1 : seriesVM_Rise_NewCustomer.total;
            seriesVM_Rise_1_Traffic.total = seriesVM_Rise_1_Traffic.total < 0 ? seriesVM_Rise_1_Traffic.total * -1 : seriesVM_Rise_1_Traffic.total;

            seriesVM_Last_3_Traffic.total = 0;
            seriesVM_Last_3_TurnInRate.total = 0;
            seriesVM_Last_3_VisitDuration.total = 0;
            seriesVM_Last_3_ReturningRate.total = 0;
            seriesVM_Last_3_TurnInRate.count = 0;
            seriesVM_Last_3_VisitDuration.count = 0;
            seriesVM_Last_3_ReturningRate.count = 0;

            // Collects last year's benchmark week, 7 days inclusive from Monday to Sunday, from
            // the daily trend's LastYear list. Missing days add zeros, so each _Last_3_ series
            // holds exactly 7 points for the index loop below.
            for (DateTime d = currentWeekLastDay; d <= currentWeekFirstDayForBenchMark; d = d.AddDays(1))
            {
                DailyData dailyData_ly = eposCompanySummaryDailyViewModel.LastYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                if (dailyData_ly != null)
                {
                    seriesVM_Last_3_TurnInRate.count = Math.Round(dailyData_ly.TurnInRate, 2) != 0 ? (seriesVM_Last_3_TurnInRate.count + 1) : seriesVM_Last_3_TurnInRate.count;
                    seriesVM_Last_3_VisitDuration.count = Math.Round((Double)dailyData_ly.AverageVisitDuration / 60, 2) != 0 ? (seriesVM_Last_3_VisitDuration.count + 1) : seriesVM_Last_3_VisitDuration.count;
                    seriesVM_Last_3_Traffic.data.Add(dailyData_ly.ValueIn);
                    seriesVM_Last_3_TurnInRate.data.Add(Math.Round(dailyData_ly.TurnInRate, 2));
                    seriesVM_Last_3_VisitDuration.data.Add(Math.Round((Double)dailyData_ly.AverageVisitDuration / 60, 2));

                    seriesVM_Last_3_Traffic.total = seriesVM_Last_3_Traffic.total + dailyData_ly.ValueIn;
                    seriesVM_Last_3_TurnInRate.total = seriesVM_Last_3_TurnInRate.total + Math.Round(dailyData_ly.TurnInRate, 2);
                    seriesVM_Last_3_VisitDuration.total = seriesVM_Last_3_VisitDuration.total + Math.Round((Double)dailyData_ly.AverageVisitDuration / 60, 2);
                    if (dailyData_ly.NewCustomer > 0 || dailyData_ly.MonthlyCustomer > 0 || dailyData_ly.WeeklyCustomer > 0)
                    {
                        seriesVM_Last_3_ReturningRate.count++;
                        double returnCust = Math.Round(Convert.ToDouble(dailyData_ly.WeeklyCustomer + dailyData_ly.MonthlyCustomer) / Convert.ToDouble(dailyData_ly.WeeklyCustomer + dailyData_ly.MonthlyCustomer + dailyData_ly.NewCustomer) * 100, 2);
                        seriesVM_Last_3_ReturningRate.data.Add(returnCust);
                        seriesVM_Last_3_ReturningRate.total = seriesVM_Last_3_ReturningRate.total + returnCust;
                    }
                    else
                    {
                        seriesVM_Last_3_ReturningRate.data.Add(0);
                    }

                }
                else
                {
                    seriesVM_Last_3_Traffic.data.Add(0);
                    seriesVM_Last_3_TurnInRate.data.Add(0);
                    seriesVM_Last_3_VisitDuration.data.Add(0);
                    seriesVM_Last_3_ReturningRate.data.Add(0);
                }
            }

            // The turn-in rate and returning rate averages are rounded to 2 places. The
            // visit-duration average is left unrounded. All three divide only by the count of days
            // with a non-zero value.
            seriesVM_Last_3_TurnInRate.total = seriesVM_Last_3_TurnInRate.count != 0 ? Math.Round(seriesVM_Last_3_TurnInRate.total / seriesVM_Last_3_TurnInRate.count, 2) : 0;
            seriesVM_Last_3_VisitDuration.total = seriesVM_Last_3_VisitDuration.count != 0 ? seriesVM_Last_3_VisitDuration.total / seriesVM_Last_3_VisitDuration.count : 0;
            seriesVM_Last_3_ReturningRate.total = seriesVM_Last_3_ReturningRate.count != 0 ? Math.Round(seriesVM_Last_3_ReturningRate.total / seriesVM_Last_3_ReturningRate.count, 2) : 0;

            // Index i pairs day i of this week, starting at cEndDate, with day i of last year's
            // benchmark week. Traffic, visit duration and returning rate store the absolute
            // percentage change, for example 120 against 100 gives 20. Turn-in rate stores the
            // absolute difference in points, for example 12.5 against 10 gives 2.5. A last-year
            // value of 0 gives 0.
            for (i_temp = 0; i_temp < 7; i_temp++)
            {
                double ffb = seriesVM_Last_3_Traffic.data[i_temp] != 0 ? Math.Round(Convert.ToDouble(seriesVM_This_1_Traffic.data[i_temp] - seriesVM_Last_3_Traffic.data[i_temp]) / Convert.ToDouble(seriesVM_Last_3_Traffic.data[i_temp]) * 100d, 2) : 0;
                ffb = ffb < 0 ? (ffb * (-1)) : ffb;
                seriesVM_Rise_3_Traffic.data.Add(ffb);

                double drr = seriesVM_Last_3_TurnInRate.data[i_temp] != 0 ? Math.Round(Convert.ToDouble(seriesVM_This_1_TurnInRate.data[i_temp] - seriesVM_Last_3_TurnInRate.data[i_temp]), 2) : 0;
                drr = drr < 0 ? (drr * (-1)) : drr;
                seriesVM_Rise_3_TurnInRate.data.Add(drr);

                double vdrr = seriesVM_Last_3_VisitDuration.data[i_temp] != 0 ? Math.Round(Convert.ToDouble(seriesVM_This_1_VisitDuration.data[i_temp] - seriesVM_Last_3_VisitDuration.data[i_temp]) / Convert.ToDouble(seriesVM_Last_3_VisitDuration.data[i_temp]) * 100d, 2) : 0;
                vdrr = vdrr < 0 ? (vdrr * (-1)) : vdrr;
                seriesVM_Rise_3_VisitDuration.data.Add(vdrr);

                double srr = seriesVM_Last_3_ReturningRate.data[i_temp] != 0 ? Math.Round(Convert.ToDouble(seriesVM_This_ReturnCustomer.data[i_temp] - seriesVM_Last_3_ReturningRate.data[i_temp]) / Convert.ToDouble(seriesVM_Last_3_ReturningRate.data[i_temp]) * 100d, 2) : 0;
                srr = srr < 0 ? (srr * (-1)) : srr;
                seriesVM_Rise_3_ReturningRate.data.Add(srr);
            }

            // These weekly benchmark changes are absolute like the daily ones. At this point
            // seriesVM_This_1_TurnInRate.total and seriesVM_This_1_VisitDuration.total still hold
            // the sums from 1489-1490, because they are only replaced at 1738 and 1743.
            seriesVM_Rise_3_Traffic.total = seriesVM_Last_3_Traffic.total != 0 ? Math.Round((seriesVM_This_1_Traffic.total - seriesVM_Last_3_Traffic.total) / seriesVM_Last_3_Traffic.total * 100, 2) : 0;
            seriesVM_Rise_3_Traffic.total = seriesVM_Rise_3_Traffic.total < 0 ? (seriesVM_Rise_3_Traffic.total * (-1)) : seriesVM_Rise_3_Traffic.total;

            seriesVM_Rise_3_TurnInRate.total = seriesVM_Last_3_TurnInRate.total != 0 ? Math.Round(seriesVM_This_1_TurnInRate.total - seriesVM_Last_3_TurnInRate.total, 2) : 0;
            seriesVM_Rise_3_TurnInRate.total = seriesVM_Rise_3_TurnInRate.total < 0 ? (seriesVM_Rise_3_TurnInRate.total * (-1)) : seriesVM_Rise_3_TurnInRate.total;

            seriesVM_Rise_3_VisitDuration.total = seriesVM_Last_3_VisitDuration.total != 0 ? Math.Round((seriesVM_This_1_VisitDuration.total - seriesVM_Last_3_VisitDuration.total) / seriesVM_Last_3_VisitDuration.total * 100, 2) : 0;
            seriesVM_Rise_3_VisitDuration.total = seriesVM_Rise_3_VisitDuration.total < 0 ? (seriesVM_Rise_3_VisitDuration.total * (-1)) : seriesVM_Rise_3_VisitDuration.total;

            seriesVM_Rise_3_ReturningRate.total = seriesVM_Last_3_ReturningRate.total != 0 ? Math.Round((seriesVM_This_ReturnCustomer.total - seriesVM_Last_3_ReturningRate.total) / seriesVM_Last_3_ReturningRate.total * 100, 2) : 0;
            seriesVM_Rise_3_ReturningRate.total = seriesVM_Rise_3_ReturningRate.total < 0 ? (seriesVM_Rise_3_ReturningRate.total * (-1)) : seriesVM_Rise_3_ReturningRate.total;

            #endregion

            #region Benchmarking

            // Copies each branch's week figures into the parallel lists. Visit duration is rounded
            // to a whole number, then divided by 60 and rounded to 2 places. ReturnCust is an
            // estimate: branch footfall × the company's average returning rate / 100, rounded by
            // Convert.ToInt32. For example, 250 × 40 / 100 gives 100.
            foreach (DailyData branchData in eposCompanySummaryDailyLastWeekThisWeekViewModel_company.LastWeekByBranch)
            {
                seriesVM_Branch_LastWeek.branchId.Add(branchData.BranchId);
                seriesVM_Branch_LastWeek.branchName.Add(branchData.BranchName);
                seriesVM_Branch_LastWeek.ValueIn.Add((long)branchData.ValueIn);
                seriesVM_Branch_LastWeek.TIR.Add(branchData.TurnInRate);
                seriesVM_Branch_LastWeek.VisitDuration.Add(Math.Round(Math.Round((double)branchData.AverageVisitDuration, 0) / 60, 2));
                seriesVM_Branch_LastWeek.ReturnCust.Add((double)Convert.ToInt32(branchData.ValueIn * seriesVM_Last_ReturnCustomer.total / 100));
            }
            foreach (DailyData branchData in eposCompanySummaryDailyLastWeekThisWeekViewModel_company.ThisWeekByBranch)
            {
                seriesVM_Branch_ThisWeek.branchId.Add(branchData.BranchId);
                seriesVM_Branch_ThisWeek.branchName.Add(branchData.BranchName);
                seriesVM_Branch_ThisWeek.ValueIn.Add((long)branchData.ValueIn);
                seriesVM_Branch_ThisWeek.TIR.Add(branchData.TurnInRate);
                seriesVM_Branch_ThisWeek.VisitDuration.Add(Math.Round(Math.Round((double)branchData.AverageVisitDuration, 0) / 60, 2));
                seriesVM_Branch_ThisWeek.ReturnCust.Add((double)Convert.ToInt32(branchData.ValueIn * seriesVM_This_ReturnCustomer.total / 100));
            }

            double lastTIRTotal = 0;
            double lastTIR = 0;
            double thisTIRTotal = 0;
            int lastTIRCount = 0;
            int thisTIRCount = 0;
            double lastVDTotal = 0;
            double lastVD = 0;
            double thisVDTotal = 0;
            int lastVDCount = 0;
            int thisVDCount = 0;

            // Builds one eight-value row per listed branch: this-week footfall and its % change,
            // turn-in rate and its % change, visit duration and its % change, returning customers
            // and their % change. For example, last week's footfall 200 and this week's 250 give
            // 25.
            for (int i3 = 0; i3 < ffBranchList.Count(); i3++)
            {
                List<double> dueldataListSingle = new List<double>();
                int lastWeekIndex = seriesVM_Branch_LastWeek.branchId.FindIndex(w => w == ffBranchList[i3].ID);
                int thisWeekIndex = seriesVM_Branch_ThisWeek.branchId.FindIndex(w => w == ffBranchList[i3].ID);
                seriesVM_Comparison.branchId.Add(ffBranchList[i3].ID);
                seriesVM_Comparison.branchName.Add(ffBranchList[i3].BranchName);
                if (lastWeekIndex != -1 && thisWeekIndex != -1)
                {
                    double _valueIn_ly_ty_different = seriesVM_Branch_LastWeek.ValueIn[lastWeekIndex] != 0 ? Convert.ToDouble(seriesVM_Branch_ThisWeek.ValueIn[thisWeekIndex] - seriesVM_Branch_LastWeek.ValueIn[lastWeekIndex]) / Convert.ToDouble(seriesVM_Branch_LastWeek.ValueIn[lastWeekIndex]) * 100 : 0;
                    double _Footfall_ly_ty_different = seriesVM_Branch_LastWeek.TIR[lastWeekIndex] != 0 ? Convert.ToDouble(seriesVM_Branch_ThisWeek.TIR[thisWeekIndex] - seriesVM_Branch_LastWeek.TIR[lastWeekIndex]) / Convert.ToDouble(seriesVM_Branch_LastWeek.TIR[lastWeekIndex]) * 100 : 0;
                    double _VisitDuration_ly_ty_different = seriesVM_Branch_LastWeek.VisitDuration[lastWeekIndex] != 0 ? Convert.ToDouble(seriesVM_Branch_ThisWeek.VisitDuration[thisWeekIndex] - seriesVM_Branch_LastWeek.VisitDuration[lastWeekIndex]) / Convert.ToDouble(seriesVM_Branch_LastWeek.VisitDuration[lastWeekIndex]) * 100 : 0;
                    double _ReturnCust_ly_ty_different = seriesVM_Branch_LastWeek.ReturnCust[lastWeekIndex] != 0 ? Convert.ToDouble(seriesVM_Branch_ThisWeek.ReturnCust[thisWeekIndex] - seriesVM_Branch_LastWeek.ReturnCust[lastWeekIndex]) / Convert.ToDouble(seriesVM_Branch_LastWeek.ReturnCust[lastWeekIndex]) * 100 : 0;

                    dueldataListSingle.Add((double)seriesVM_Branch_ThisWeek.ValueIn[thisWeekIndex]);
                    dueldataListSingle.Add(_valueIn_ly_ty_different);
                    dueldataListSingle.Add(seriesVM_Branch_ThisWeek.TIR[thisWeekIndex]);
                    thisTIRTotal += seriesVM_Branch_ThisWeek.TIR[thisWeekIndex];
                    lastTIRTotal += seriesVM_Branch_LastWeek.TIR[lastWeekIndex];
                    if (seriesVM_Branch_ThisWeek.TIR[thisWeekIndex] != 0)
                        thisTIRCount += 1;
                    if (seriesVM_Branch_LastWeek.TIR[lastWeekIndex] != 0)
                        lastTIRCount += 1;
                    dueldataListSingle.Add(_Footfall_ly_ty_different);
                    dueldataListSingle.Add(seriesVM_Branch_ThisWeek.VisitDuration[thisWeekIndex]);
                    thisVDTotal += seriesVM_Branch_ThisWeek.VisitDuration[thisWeekIndex];
                    lastVDTotal += seriesVM_Branch_LastWeek.VisitDuration[lastWeekIndex];
                    if (seriesVM_Branch_ThisWeek.VisitDuration[thisWeekIndex] != 0)
                        thisVDCount += 1;
                    if (seriesVM_Branch_LastWeek.VisitDuration[lastWeekIndex] != 0)
                        lastVDCount += 1;
                    dueldataListSingle.Add(_VisitDuration_ly_ty_different);
                    dueldataListSingle.Add(seriesVM_Branch_ThisWeek.ReturnCust[thisWeekIndex]);
                    dueldataListSingle.Add(_ReturnCust_ly_ty_different);
                }
                else if (thisWeekIndex != -1)
                {
                    dueldataListSingle.Add((double)seriesVM_Branch_ThisWeek.ValueIn[thisWeekIndex]);
                    dueldataListSingle.Add(0);
                    dueldataListSingle.Add(seriesVM_Branch_ThisWeek.TIR[thisWeekIndex]);
                    thisTIRTotal += seriesVM_Branch_ThisWeek.TIR[thisWeekIndex];
                    if (seriesVM_Branch_ThisWeek.TIR[thisWeekIndex] != 0)
                        thisTIRCount += 1;
                    dueldataListSingle.Add(0);
                    dueldataListSingle.Add(seriesVM_Branch_ThisWeek.VisitDuration[thisWeekIndex]);
                    thisVDTotal += seriesVM_Branch_ThisWeek.VisitDuration[thisWeekIndex];
                    if (seriesVM_Branch_ThisWeek.VisitDuration[thisWeekIndex] != 0)
                        thisVDCount += 1;
                    dueldataListSingle.Add(0);
                    dueldataListSingle.Add(seriesVM_Branch_ThisWeek.ReturnCust[thisWeekIndex]);
                    dueldataListSingle.Add(0);
                }
                else
                {
                    for (int i4 = 0; i4 < 8; i4++)
                    {
                        dueldataListSingle.Add(0);
                    }

                }
                seriesVM_Comparison.data.Add(dueldataListSingle);

            }

            // Each week's turn-in rate is recomputed from the daily sums as traffic × 100 /
            // (outside + traffic). For example, traffic 300 and outside 1200 give 20. It is 0 when
            // no compared branch had a non-zero rate. The rise is the signed difference in points,
            // and the visit-duration rise is a signed percentage.
            lastTIR = lastTIRCount == 0 ? 0 : lastTIRTotal == 0 ? 0 : Math.Round(seriesVM_Last_1_Traffic.total * 100 / (seriesVM_Last_1_Outside.data.Sum() + seriesVM_Last_1_Traffic.total), 2);
            seriesVM_Last_1_TurnInRate.total = lastTIR;
            seriesVM_This_1_TurnInRate.total = thisTIRCount == 0 ? 0 : thisTIRTotal == 0 ? 0 : Math.Round(seriesVM_This_1_Traffic.total * 100 / (seriesVM_This_1_Outside.data.Sum() + seriesVM_This_1_Traffic.total), 2);
            seriesVM_This_1_TurnInRate.total = Math.Round(seriesVM_This_1_TurnInRate.total, 2);
            seriesVM_Rise_1_TurnInRate.total = lastTIR == 0 ? 0 : seriesVM_This_1_TurnInRate.total - lastTIR == 0 ? 0 : Math.Round(seriesVM_This_1_TurnInRate.total - lastTIR, 2);
            lastVD = lastVDCount == 0 ? 0 : lastVDTotal == 0 ? 0 : lastVDTotal / lastVDCount;
            seriesVM_Last_1_VisitDuration.total = Math.Round(lastVD, 2);
            seriesVM_This_1_VisitDuration.total = thisVDCount == 0 ? 0 : thisVDTotal == 0 ? 0 : thisVDTotal / thisVDCount;
            seriesVM_This_1_VisitDuration.total = Math.Round(seriesVM_This_1_VisitDuration.total, 2);
            seriesVM_Rise_1_VisitDuration.total = lastVD == 0 ? 0 : seriesVM_This_1_VisitDuration.total - lastVD == 0 ? 0 : (seriesVM_This_1_VisitDuration.total - lastVD) * 100 / lastVD;

            // Selection sort on column 0, this week's footfall. Each pass moves the largest
            // remaining value to position last, so for non-negative values the rows end up in
            // ascending order with the largest last. For example, [5, 0, 3] becomes [0, 3, 5].
            // Every swap moves branchId and branchName with the row.
            for (int last = seriesVM_Comparison.data.Count() - 1; last > 0; last--)
            {
                int pick = last;
                for (int k = 0; k < last; k++)
                {
                    if (seriesVM_Comparison.data[pick][0] == 0)
                    {
                        pick = k;
                    }
                    else if (seriesVM_Comparison.data[k][0] > seriesVM_Comparison.data[pick][0])
                    {
                        if (seriesVM_Comparison.data[k][0] != 0)
                        {
                            pick = k;
                        }
                    }
                }
                if (pick != last)
                {
                    List<double> tempData = seriesVM_Comparison.data[last];
                    seriesVM_Comparison.data[last] = seriesVM_Comparison.data[pick];
                    seriesVM_Comparison.data[pick] = tempData;
                    long tempBranchId = seriesVM_Comparison.branchId[last];
                    seriesVM_Comparison.branchId[last] = seriesVM_Comparison.branchId[pick];
                    seriesVM_Comparison.branchId[pick] = tempBranchId;
                    string tempBranchName = seriesVM_Comparison.branchName[last];
                    seriesVM_Comparison.branchName[last] = seriesVM_Comparison.branchName[pick];
                    seriesVM_Comparison.branchName[pick] = tempBranchName;
                }
            }

            #endregion

            #region Branch Timeline

            // Collects this week's footfall per branch, whose maximum sets the axis ceiling
            // computed below.
            foreach (DailyData branchData in eposCompanySummaryDailyLastWeekThisWeekViewModel_company.ThisWeekByBranch)
            {
                seriesVM_Patch_Timeline.ValueIn.Add((long)branchData.ValueIn);
                seriesVM_Patch_Timeline.branchId.Add(branchData.BranchId);
                seriesVM_Patch_Timeline.branchName.Add(branchData.BranchName);
            }

            long maxValueIn = 0;
            if (seriesVM_Patch_Timeline.ValueIn.Count() != 0)
                maxValueIn = seriesVM_Patch_Timeline.ValueIn.Max();
            long upperBound = 0;
            // The maximum is rounded up to the next whole unit of its size: million, thousand,
            // hundred or ten. A value already on a boundary still moves up, so 1000 gives 2000.
            if (maxValueIn >= 1000000)
            {
                upperBound = (Convert.ToInt32(maxValueIn / 1000000) + 1) * 1000000;
            }
            else if (maxValueIn >= 1000)
            {
                upperBound = (Convert.ToInt32(maxValueIn / 1000) + 1) * 1000;
            }
            else if (maxValueIn >= 100)
            {
                upperBound = (Convert.ToInt32(maxValueIn / 100) + 1) * 100;
            }
            else
            {
                upperBound = (Convert.ToInt32(maxValueIn / 10) + 1) * 10;
            }
            // Four ticks are produced, from the ceiling down in quarter steps, with integer
            // division for the step. For example, a maximum of 2345 gives 3000, 2250, 1500 and
            // 750. No data gives a ceiling of 10 with step 2, so the ticks are 10, 8, 6 and 4.
            long step = upperBound / 4;
            seriesVM_Patch_Timeline.data.Add(upperBound);
            for (int k = 0; k < 3; k++)
            {
                seriesVM_Patch_Timeline.data.Add(seriesVM_Patch_Timeline.data[k] - step);
            }

            #endregion

            #region Selecting Higest Chart's Branch info

            // Copies the per-branch two-week rows into footfall and turn-in rate series, keeping
            // data and branchId index-aligned.
            foreach (DailyData branchData in eposCompanySummaryDailyLastWeekThisWeekViewModel1.LastYear)
            {
                seriesVM_Branch_2_Footfall.data.Add(branchData.ValueIn);
                seriesVM_Branch_2_Footfall.branchId.Add(branchData.BranchId);
            }
            foreach (DailyData branchData in eposCompanySummaryDailyLastWeekThisWeekViewModel1.ThisYear)
            {
                seriesVM_Branch_3_Footfall.data.Add(branchData.ValueIn);
                seriesVM_Branch_3_Footfall.branchId.Add(branchData.BranchId);
                seriesVM_Branch_1_Footfall.data.Add(branchData.TurnInRate);
                seriesVM_Branch_1_Footfall.branchId.Add(branchData.BranchId);
            }

            // OrderBy is stable. The lowest rate is therefore the first branch in list order among
            // those tied at the minimum, and the highest is the last among those tied at the
            // maximum. With no branch rows both are null, and the series get 0 and the name " - ".
            DailyData lowestTurnInRate = eposCompanySummaryDailyLastWeekThisWeekViewModel1.ThisYear.OrderBy(x => x.TurnInRate).FirstOrDefault();
            DailyData highestTurnInRate = eposCompanySummaryDailyLastWeekThisWeekViewModel1.ThisYear.OrderBy(x => x.TurnInRate).LastOrDefault();

            if (lowestTurnInRate != null)
            {
                seriesVM_Low_TurnInRate_Branch.highestValue = lowestTurnInRate.TurnInRate;
                seriesVM_Low_TurnInRate_Branch.branchId.Add(lowestTurnInRate.BranchId);
            }
            else
            {
                seriesVM_Low_TurnInRate_Branch.highestValue = 0;
                seriesVM_Low_TurnInRate_Branch.branchId.Add(0);
            }
            if (highestTurnInRate != null)
            {
                seriesVM_High_TurnInRate_Branch.highestValue = highestTurnInRate.TurnInRate;
                seriesVM_High_TurnInRate_Branch.branchId.Add(highestTurnInRate.BranchId);
            }
            else
            {
                seriesVM_High_TurnInRate_Branch.highestValue = 0;
                seriesVM_High_TurnInRate_Branch.branchId.Add(0);
            }

            string branchName_Max = highestTurnInRate != null ? highestTurnInRate.BranchName : " - ";
            string branchName_Min = lowestTurnInRate != null ? lowestTurnInRate.BranchName : " - ";

            seriesVM_Low_TurnInRate_Branch.branchName.Add(branchName_Min);
            seriesVM_High_TurnInRate_Branch.branchName.Add(branchName_Max);

            // For the highest-rate branch, its daily rows from startd to the last minute of endd
            // give 7 daily turn-in rates from cEndDate, with 0 for missing days. If no branch
            // exists this is skipped and data stays empty.
            DailyDataViewModel highestTurnInRateBranchDaily = new DailyDataViewModel();
            if (highestTurnInRate != null)
            {
                highestTurnInRateBranchDaily = ffReportSummaryDailyService.CalculateHighestRise(highestTurnInRate == null ? 0 : highestTurnInRate.BranchId, summaryDaily, startd, endd.AddDays(1).AddMinutes(-1));
                for (DateTime d = cEndDate; d < cEndDate.AddDays(7); d = d.AddDays(1))
                {
                    DailyData branchDailyData = highestTurnInRateBranchDaily.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    if (branchDailyData != null)
                    {
                        seriesVM_High_TurnInRate_Branch.data.Add(branchDailyData.TurnInRate);
                    }
                    else
                    {
                        seriesVM_High_TurnInRate_Branch.data.Add(0);
                    }
                }
            }

            DailyDataViewModel lowestTurnInRateBranchDaily = new DailyDataViewModel();
            if (lowestTurnInRate != null)
            {
                lowestTurnInRateBranchDaily = ffReportSummaryDailyService.CalculateHighestRise(lowestTurnInRate == null ? 0 : lowestTurnInRate.BranchId, summaryDaily, startd, endd.AddDays(1).AddMinutes(-1));
                for (DateTime d = cEndDate; d < cEndDate.AddDays(7); d = d.AddDays(1))
                {
                    DailyData branchDailyData = lowestTurnInRateBranchDaily.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                    if (branchDailyData != null)
                    {
                        seriesVM_Low_TurnInRate_Branch.data.Add(branchDailyData.TurnInRate);
                    }
                    else
                    {
                        seriesVM_Low_TurnInRate_Branch.data.Add(0);
                    }
                }
            }
            #endregion

            #region Selecting Highest Footfall Branch

            // Finds the branch with the largest footfall rise and the one with the largest drop
            // between the two weeks. Only branches with non-zero footfall in both weeks are
            // compared.
            double max = 0;
            double min = 0;
            double rise = 0;
            FFBranch highestRiseBranch = null;
            FFBranch highestDropBranch = null;
            Company company2 = companyService.GetCompany(MyHelper.CompanyCode);
            List<DailyData> thisWeekBranchList = eposCompanySummaryDailyLastWeekThisWeekViewModel1.ThisYear.ToList();
            List<DailyData> lastWeekBranchList = eposCompanySummaryDailyLastWeekThisWeekViewModel1.LastYear.ToList();
            int Total_footfall_cnt = 0;

            for (int i3 = 0; i3 < ffBranchList.Count(); i3++)
            {
                Total_footfall_cnt = eposCompanySummaryDailyLastWeekThisWeekViewModel1.ThisYear.Count() > eposCompanySummaryDailyLastWeekThisWeekViewModel1.LastYear.Count() ? eposCompanySummaryDailyLastWeekThisWeekViewModel1.LastYear.Count() : eposCompanySummaryDailyLastWeekThisWeekViewModel1.ThisYear.Count() < eposCompanySummaryDailyLastWeekThisWeekViewModel1.LastYear.Count() ? eposCompanySummaryDailyLastWeekThisWeekViewModel1.ThisYear.Count() : eposCompanySummaryDailyLastWeekThisWeekViewModel1.ThisYear.Count();
                double thisValueIn = eposCompanySummaryDailyLastWeekThisWeekViewModel1.ThisYear.Find(w => w.BranchId == ffBranchList[i3].ID) != null ? eposCompanySummaryDailyLastWeekThisWeekViewModel1.ThisYear.Find(w => w.BranchId == ffBranchList[i3].ID).ValueIn : 0;
                double lastValueIn = eposCompanySummaryDailyLastWeekThisWeekViewModel1.LastYear.Find(w => w.BranchId == ffBranchList[i3].ID) != null ? eposCompanySummaryDailyLastWeekThisWeekViewModel1.LastYear.Find(w => w.BranchId == ffBranchList[i3].ID).ValueIn : 0;
                double previousRise = rise;
                // The rise is a percentage change, and strict comparison keeps the earlier branch
                // on ties. For example, A 100→130 (+30), B 200→150 (-25) and C 50→80 (+60) give
                // the rise to C at 60 and the drop to B, stored as 25 at 1947.
                if (thisValueIn != 0 && lastValueIn != 0)
                {
                    rise = lastValueIn != 0 ? (thisValueIn - lastValueIn) / lastValueIn * 100 : 0;
                    if (rise > 0 && rise > max)
                    {
                        max = rise;
                        highestRiseBranch = ffBranchList[i3];
                    }
                    else if (rise < 0 && rise < min)
                    {
                        min = rise;
                        highestDropBranch = ffBranchList[i3];
                    }
                }
            }

            if (highestRiseBranch != null)
            {
                seriesVM_High_Branch_Footfall.branchName.Add(highestRiseBranch.BranchName);
                seriesVM_High_Branch_Footfall.highestValue = max;
            }
            else
            {
                seriesVM_High_Branch_Footfall.branchName.Add(" - ");
                seriesVM_High_Branch_Footfall.highestValue = 0;
            }
            if (highestDropBranch != null)
            {
                seriesVM_Low_Branch_Footfall.branchName.Add(highestDropBranch.BranchName);
                seriesVM_Low_Branch_Footfall.highestValue = min * -1;
            }
            else
            {
                seriesVM_Low_Branch_Footfall.branchName.Add(" - ");
                seriesVM_Low_Branch_Footfall.highestValue = 0;
            }

            // Both lookups run even when no branch qualified, and then they receive ID 0. Each
            // adds exactly 7 daily footfall points from cEndDate, with 0 when no row matches the
            // day.
            DailyDataViewModel highestRiseBranchDaily = ffReportSummaryDailyService.CalculateHighestRise(highestRiseBranch == null ? 0 : highestRiseBranch.ID, summaryDaily, startd, endd.AddDays(1).AddMinutes(-1));
            DailyDataViewModel highestDropBranchDaily = ffReportSummaryDailyService.CalculateHighestRise(highestDropBranch == null ? 0 : highestDropBranch.ID, summaryDaily, startd, endd.AddDays(1).AddMinutes(-1));

            for (DateTime d = cEndDate; d < cEndDate.AddDays(7); d = d.AddDays(1))
            {
                DailyData branchDailyData = highestRiseBranchDaily.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                if (branchDailyData != null)
                {
                    seriesVM_High_Branch_Footfall.data.Add((double)branchDailyData.ValueIn);
                }
                else
                {
                    seriesVM_High_Branch_Footfall.data.Add(0);
                }
            }
            for (DateTime d = cEndDate; d < cEndDate.AddDays(7); d = d.AddDays(1))
            {
                DailyData branchDailyData = highestDropBranchDaily.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                if (branchDailyData != null)
                {
                    seriesVM_Low_Branch_Footfall.data.Add((double)branchDailyData.ValueIn);
                }
                else
                {
                    seriesVM_Low_Branch_Footfall.data.Add(0);
                }
            }

            #endregion

            // The band names come from the configured minutes. For example, a min of 15 and a max
            // of 30 give "< 15 mins", "15 - 30 mins" and "> 30 mins". The same three names go on
            // the monthly, daily and weekly band series for both years.
            seriesVM_MonthlyUnder15mins.name = "< " + categoriesMin.ToString() + " mins";
            seriesVM_MonthlyBetween1530mins.name = categoriesMin.ToString() + " - " + categoriesMax.ToString() + " mins";
            seriesVM_MonthlyMore30mins.name = "> " + categoriesMax.ToString() + " mins";
            seriesVM_MonthlyUnder15mins_cate.name = "< " + categoriesMin.ToString() + " mins";
            seriesVM_MonthlyBetween1530mins_cate.name = categoriesMin.ToString() + " - " + categoriesMax.ToString() + " mins";
            seriesVM_MonthlyMore30mins_cate.name = "> " + categoriesMax.ToString() + " mins";
            seriesVM_DailyUnder15mins.name = "< " + categoriesMin.ToString() + " mins";
            seriesVM_DailyBetween1530mins.name = categoriesMin.ToString() + " - " + categoriesMax.ToString() + " mins";
            seriesVM_DailyMore30mins.name = "> " + categoriesMax.ToString() + " mins";
            seriesVM_DailyUnder15mins_cate.name = "< " + categoriesMin.ToString() + " mins";
            seriesVM_DailyBetween1530mins_cate.name = categoriesMin.ToString() + " - " + categoriesMax.ToString() + " mins";
            seriesVM_DailyMore30mins_cate.name = "> " + categoriesMax.ToString() + " mins";
            seriesVM_WeekUnder15mins.name = "< " + categoriesMin.ToString() + " mins";
            seriesVM_WeekBetween1530mins.name = categoriesMin.ToString() + " - " + categoriesMax.ToString() + " mins";
            seriesVM_WeekMore30mins.name = "> " + categoriesMax.ToString() + " mins";

            #region DataBuilder_Initial

            ChartViewModel chartViewModel_Year_Comparison_Monthly_Source = new ChartViewModel()
            {
                categories = month,
                series = new List<SeriesVM> { seriesVM_Year_1_MonthlyTraffic, seriesVM_Year_2_MonthlyTraffic }
            };

            ChartViewModel chartViewModel_Year_Outside_Source = new ChartViewModel()
            {
                categories = month,
                series = new List<SeriesVM> { seriesVM_Year_1_MonthlyOutside, seriesVM_Year_2_MonthlyOutside }
            };

            // Despite its name, this chart uses the month labels and holds the monthly turn-in
            // rate pair. Source2 holds last year's visit duration and bands first, then this
            // year's.
            ChartViewModel chartViewModel_Year_Comparison_Weekly_Source = new ChartViewModel()
            {
                categories = month,
                series = new List<SeriesVM> { seriesVM_Year_1_MonthlyTurnInRate, seriesVM_Year_2_MonthlyTurnInRate }
            };

            ChartViewModel chartViewModel_Year_Comparison_Weekly_Source2 = new ChartViewModel()
            {
                categories = month,
                series = new List<SeriesVM>{
                    seriesVM_Year_1_VisitDuration,
                    seriesVM_MonthlyUnder15mins,
                    seriesVM_MonthlyBetween1530mins,
                    seriesVM_MonthlyMore30mins,
                    seriesVM_Year_2_VisitDuration,
                seriesVM_MonthlyUnder15mins_cate,
                seriesVM_MonthlyBetween1530mins_cate,
                seriesVM_MonthlyMore30mins_cate
                }
            };

            ChartViewModel chartViewModel_Year_Comparison_Customer_Source = new ChartViewModel()
            {
                categories = month,
                series = new List<SeriesVM> { seriesVM_Year_1_ReturningRate, seriesVM_Year_2_ReturningRate }
            };

            // cate chooses the longer week label list. It is 1, this year's labels, only when this
            // year has more weeks. Otherwise last year's labels are used, including on a tie. For
            // example, 52 weeks last year and 53 this year select this year's labels.
            int cate = wksOfLastyear.Count > weekNum.Count ? 0 : weekNum.Count > wksOfLastyear.Count ? 1 : 0;
            ChartViewModel chartViewModel_Year_Weekly_Comparison_Trend_Footfall_Source = new ChartViewModel()
            {
                categories = cate == 0 ? wks : wksOfThisyear,
                series = new List<SeriesVM> { seriesVM_Year_1_WeeklyTraffic, seriesVM_Year_2_WeeklyTraffic }
            };

            // This chart lists this year's returning-rate series before last year's, the reverse
            // of the weekly footfall chart above.
            ChartViewModel chartViewModel_Year_Weekly_Comparison_Trend_ReturningRate_Source = new ChartViewModel()
            {
                categories = cate == 0 ? wks : wksOfThisyear,
                series = new List<SeriesVM> { seriesVM_Year_2_WeeklyReturningRate, seriesVM_Year_1_WeeklyReturningRate }
            };
            ChartViewModel chartViewModel_Daily_Overview_Trend_Footfall_Source = new ChartViewModel()
            {
                categories = hourly,
                series = new List<SeriesVM> { seriesVM_Year_1_DailyTraffic, seriesVM_Year_2_DailyTraffic }
            };

            // The daily visit-duration chart carries both years' durations and bands over the 31
            // daily labels. It also carries seriesVM_Branch_ThisWeek and the three week
            // dwell-share series.
            ChartViewModel chartViewModel_Daily_Overview_Visit_Duration_Source = new ChartViewModel()
            {
                categories = hourly,
                series = new List<SeriesVM> { seriesVM_Daily_1_VisitDuration, seriesVM_DailyUnder15mins, seriesVM_DailyBetween1530mins, seriesVM_DailyMore30mins, seriesVM_Daily_2_VisitDuration, seriesVM_DailyUnder15mins_cate, seriesVM_DailyBetween1530mins_cate, seriesVM_DailyMore30mins_cate, seriesVM_Branch_ThisWeek, seriesVM_WeekUnder15mins, seriesVM_WeekBetween1530mins, seriesVM_WeekMore30mins }
            };

            ChartViewModel chartViewModel_Daily_Overview_Trend_Returning_Source = new ChartViewModel()
            {
                categories = days,
                series = new List<SeriesVM> { seriesVM_Last_NewCustomer_int, seriesVM_Last_ReturnCustomer_int, seriesVM_This_NewCustomer_int, seriesVM_This_ReturnCustomer_int, seriesVM_ReturnCustomerRate }
            };

            ChartViewModel chartViewModel_Daily_Traffic_Last_Week_Visit_Source = new ChartViewModel()
            {
                series = new List<SeriesVM> { seriesVM_Last_1_Traffic, seriesVM_This_1_Traffic, seriesVM_Rise_1_Traffic, seriesVM_High_Branch_Footfall, seriesVM_Low_Branch_Footfall, seriesVM_PatchStatus, seriesVM_Patch }
            };

            ChartViewModel chartViewModel_Daily_Traffic_Last_Week_TurnInRate_Source = new ChartViewModel()
            {
                series = new List<SeriesVM> { seriesVM_Last_1_TurnInRate, seriesVM_This_1_TurnInRate, seriesVM_Rise_1_TurnInRate, seriesVM_Low_TurnInRate_Branch, seriesVM_High_TurnInRate_Branch }
            };

            ChartViewModel chartViewModel_Daily_Traffic_Last_Week_VisitDuration_Source = new ChartViewModel()
            {
                series = new List<SeriesVM> { seriesVM_Last_1_VisitDuration, seriesVM_This_1_VisitDuration, seriesVM_Rise_1_VisitDuration, seriesVM_Branch_ThisWeek, seriesVM_Branch_LastWeek }
            };

            ChartViewModel chartViewModel_Daily_Overview_Trend_Returning_Rate_Source2 = new ChartViewModel()
            {
                series = new List<SeriesVM> { seriesVM_Last_NewCustomer, seriesVM_This_NewCustomer, seriesVM_Last_ReturnCustomer, seriesVM_This_ReturnCustomer, seriesVM_Rise_NewCustomer, seriesVM_Rise_ReturnCustomer }
            };

            ChartViewModel chartViewModel_Daily_Overview_Topcamera_Source1 = new ChartViewModel()
            {
                series = new List<SeriesVM> { seriesVM_Patch_Timeline }
            };

            ChartViewModel chartViewModel_Benchmark_Source1 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_Branch_LastWeek, seriesVM_Branch_ThisWeek, seriesVM_Comparison }
            };

            ChartViewModel chartViewModel_Benchmark_Source7 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_Last_3_VisitDuration, seriesVM_This_1_VisitDuration, seriesVM_Rise_3_VisitDuration }
            };
            ChartViewModel chartViewModel_Benchmark_Source6 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_Last_3_Traffic, seriesVM_This_1_Traffic, seriesVM_Rise_3_Traffic }
            };
            ChartViewModel chartViewModel_Benchmark_Source8 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_Last_3_TurnInRate, seriesVM_This_1_TurnInRate, seriesVM_Rise_3_TurnInRate }
            };
            ChartViewModel chartViewModel_Benchmark_Source9 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_Last_3_ReturningRate, seriesVM_ReturnCustomerRate, seriesVM_Rise_3_ReturningRate }
            };

            // These twenty Add calls fix positions 0-19 of the returned array, and the sales
            // charts at 2565 take positions 20-31. The charts have no key, so inserting or moving
            // one changes the position of every later chart in the JSON.
            totalDataSource.Add(chartViewModel_Year_Comparison_Monthly_Source);
            totalDataSource.Add(chartViewModel_Year_Outside_Source);
            totalDataSource.Add(chartViewModel_Year_Comparison_Weekly_Source);
            totalDataSource.Add(chartViewModel_Year_Weekly_Comparison_Trend_Footfall_Source);
            totalDataSource.Add(chartViewModel_Daily_Overview_Trend_Footfall_Source);
            totalDataSource.Add(chartViewModel_Daily_Traffic_Last_Week_Visit_Source);
            totalDataSource.Add(chartViewModel_Daily_Traffic_Last_Week_TurnInRate_Source);
            totalDataSource.Add(chartViewModel_Year_Comparison_Weekly_Source2);
            totalDataSource.Add(chartViewModel_Daily_Traffic_Last_Week_VisitDuration_Source);
            totalDataSource.Add(chartViewModel_Daily_Overview_Visit_Duration_Source);
            totalDataSource.Add(chartViewModel_Year_Comparison_Customer_Source);
            totalDataSource.Add(chartViewModel_Daily_Overview_Trend_Returning_Source);
            totalDataSource.Add(chartViewModel_Daily_Overview_Trend_Returning_Rate_Source2);
            totalDataSource.Add(chartViewModel_Daily_Overview_Topcamera_Source1);
            totalDataSource.Add(chartViewModel_Benchmark_Source1);
            totalDataSource.Add(chartViewModel_Year_Weekly_Comparison_Trend_ReturningRate_Source);
            totalDataSource.Add(chartViewModel_Benchmark_Source7);
            totalDataSource.Add(chartViewModel_Benchmark_Source6);
            totalDataSource.Add(chartViewModel_Benchmark_Source8);
            totalDataSource.Add(chartViewModel_Benchmark_Source9);

            #endregion

            #region Sales Overview

            foreach (string month_ in month)
            {
                // For each month, the transaction count comes from the sales-side trend and the
                // footfall from the footfall-side trend, with 0 when a month has no row. Both
                // lists stay 12 long.
                MonthlyData salesMonthlyData = cameraTrafficMonthlyReportResultViewModel.ThisYear.Find(w => w.Month == month_);
                MonthlyData footfallMonthlyData = eposReportSummaryMonthlyReportResultViewModel.ThisYear.Find(w => w.Month == month_);
                int valueIn = footfallMonthlyData == null ? 0 : footfallMonthlyData.ValueIn;
                int transCount_ = salesMonthlyData == null ? 0 : salesMonthlyData.TransactionCount;
                seriesVM_DailyMonthly_AllFootFall_1.data.Add(transCount_);
                seriesVM_DailyMonthly_AllFootFall_2.data.Add(valueIn);
            }

            i_temp = 1;
            while (i_temp <= weekNum.Count)
            {
                string weekOfThisYear = weekNum[i_temp - 1].ToString();
                WeeklyData salesWeeklyData = cameraTrafficWeeklyReportResultViewModel.ThisYear.Find(w => w.WeekString == weekOfThisYear);
                WeeklyData footfallWeeklyData = eposReportSummaryWeeklyReportResultViewModel.ThisYear.Find(w => w.WeekString == weekOfThisYear);
                int valueIn = footfallWeeklyData == null ? 0 : footfallWeeklyData.ValueIn;
                int transCount_ = salesWeeklyData == null ? 0 : salesWeeklyData.TransactionCount;
                seriesVM_DailyWeekly_AllFootFall_1.data.Add(transCount_);
                seriesVM_DailyWeekly_AllFootFall_2.data.Add(valueIn);
                i_temp++;
            }

            for (DateTime d = endd.AddDays(-30); d < endd.AddDays(1); d = d.AddDays(1))
            {
                DailyData salesDailyData = cameraTrafficDailyReportResultViewModel.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                DailyData footfallDailyData = eposReportSummaryDailyReportResultViewModel.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                int valueIn = footfallDailyData == null ? 0 : footfallDailyData.ValueIn;
                int transCount_ = salesDailyData == null ? 0 : salesDailyData.TransactionCount;
                seriesVM_DailyDaily_AllFootFall_1.data.Add(transCount_);
                seriesVM_DailyDaily_AllFootFall_2.data.Add(valueIn);
            }

            double p5 = 0;
            DateTime thisWeekEnd = cEndDate.AddDays(7);
            // Conversion is transactions / footfall × 100, capped at 100. For example, 30 and 120
            // give 25. Zero transactions give 0. Transactions with zero footfall give positive
            // infinity in double arithmetic, and the cap turns that into 100.
            for (DateTime d = cEndDate; d < thisWeekEnd; d = d.AddDays(1))
            {
                DailyData dailyData_ly = cameraTrafficLastWeekThisWeekResultViewModel.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                DailyData dailyData_ty = eposReportSummaryLastWeekThisWeekReportResultViewModel.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);

                int valueIn = dailyData_ty == null ? 0 : dailyData_ty.ValueIn;

                int transCount_ = dailyData_ly == null ? 0 : dailyData_ly.TransactionCount;

                seriesVM_This_Week_Footfall.data.Add((double)valueIn);
                seriesVM_This_Week_Sales.data.Add((double)transCount_);

                seriesVM_This_Week_Footfall.total = seriesVM_This_Week_Footfall.total + valueIn;
                seriesVM_This_Week_Sales.total = seriesVM_This_Week_Sales.total + transCount_;

                p5 = transCount_ != 0 ? (Convert.ToDouble(transCount_) / Convert.ToDouble(valueIn)) * 100 : 0;
                p5 = p5 >= 100 ? 100 : p5;
                seriesVM_This_Week_Conversion.data.Add(p5);
            }
            // The weekly conversion uses the weekly sums, not the mean of the daily rates. For
            // example, 210 transactions and 840 footfall give 25. It is capped at 100 and is 0
            // when the week had no footfall.
            seriesVM_This_Week_Conversion.total = seriesVM_This_Week_Footfall.total != 0 ? (seriesVM_This_Week_Sales.total * 100) / seriesVM_This_Week_Footfall.total : 0;
            seriesVM_This_Week_Conversion.total = seriesVM_This_Week_Conversion.total >= 100 ? 100 : seriesVM_This_Week_Conversion.total;

            double sum_Sales = 0, sum_Footfall = 0;

            for (DateTime d = cEndDate; d < thisWeekEnd; d = d.AddDays(1))
            {
                // Last week's day is matched by taking exactly 7 days back from this week's day. A
                // day adds a conversion point only when both transactions and footfall are
                // non-zero, and transactions at or above footfall count as 100.
                DateTime lastWeekSameDay = d.AddDays(-7);
                DailyData dailyData_ly = cameraTrafficLastWeekThisWeekResultViewModel.LastWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == lastWeekSameDay);
                DailyData dailyData_ty = eposReportSummaryLastWeekThisWeekReportResultViewModel.LastWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == lastWeekSameDay);

                int headCount1 = dailyData_ly == null ? 0 : dailyData_ly.TransactionCount;
                int headCount2 = dailyData_ty == null ? 0 : dailyData_ty.ValueIn;

                sum_Sales += headCount1;
                sum_Footfall += headCount2;
                if (headCount2 != 0 && headCount1 != 0)
                {
                    seriesVM_Sales_Conversion_Prev.count = seriesVM_Sales_Conversion_Prev.count + 1;
                    if (headCount1 >= headCount2)
                    {
                        seriesVM_Sales_Conversion_Prev.data.Add(100);
                        seriesVM_Sales_Conversion_Prev.total = (seriesVM_Sales_Conversion_Prev.total + 100);
                    }
                    else
                    {
                        double per = headCount2 != 0 ? headCount1 * 100d / headCount2 : 0;
                        seriesVM_Sales_Conversion_Prev.data.Add(per);
                        seriesVM_Sales_Conversion_Prev.total = (seriesVM_Sales_Conversion_Prev.total + per);
                    }
                }
                else
                    seriesVM_Sales_Conversion_Prev.data.Add(0);

                DailyData dailyData_ly2 = cameraTrafficLastWeekThisWeekResultViewModel.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                DailyData dailyData_ty2 = eposReportSummaryLastWeekThisWeekReportResultViewModel.ThisWeek.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);

                int ffb = dailyData_ty2 == null ? 0 : dailyData_ty2.ValueIn;

                int tcount = dailyData_ly2 == null ? 0 : dailyData_ly2.TransactionCount;

                if (ffb != 0 && tcount != 0)
                {
                    seriesVM_Sales_Conversion_Day.count = seriesVM_Sales_Conversion_Day.count + 1;
                    if (tcount >= ffb)
                    {
                        seriesVM_Sales_Conversion_Day.data.Add(100);
                        seriesVM_Sales_Conversion_Day.total = (seriesVM_Sales_Conversion_Day.total + 100);
                    }
                    else
                    {
                        double per = ffb != 0 ? tcount * 100d / ffb : 0;
                        seriesVM_Sales_Conversion_Day.data.Add(per);
                        seriesVM_Sales_Conversion_Day.total = seriesVM_Sales_Conversion_Day.total + per;
                    }
                }
                else
                    seriesVM_Sales_Conversion_Day.data.Add(0);
            }
            // The weekly conversion totals come from the weekly sums, rounded to 2 places. Sales
            // above footfall give 100, and zero footfall or zero sales give 0. The change is a
            // signed percentage. For example, 20 last week and 25 this week give 25.
            seriesVM_Sales_Conversion_Prev.total = sum_Sales > sum_Footfall ? 100 : sum_Footfall == 0 ? 0 : sum_Sales == 0 ? 0 : Math.Round(sum_Sales * 100d / sum_Footfall, 2);
            seriesVM_Sales_Conversion_Day.total = Math.Round(seriesVM_This_Week_Conversion.total, 2);
            seriesVM_Sales_Conversion_Change.total = seriesVM_Sales_Conversion_Prev.total != 0 ? ((seriesVM_Sales_Conversion_Day.total - seriesVM_Sales_Conversion_Prev.total) * 100) / seriesVM_Sales_Conversion_Prev.total : 0;

            // The MTD series runs from the first of startd's month to yesterday. The YTD series
            // runs from 1 January of startd's year to yesterday. Their length depends on today,
            // not on the requested end, and a month or year starting today or later gives an empty
            // series.
            DateTime thisMonth = new DateTime(startd.Year, startd.Month, 1);
            for (DateTime d = thisMonth; d < lastEndDate; d = d.AddDays(1))
            {
                DailyData dailyData_mtd_ty = cameraTrafficMTDReportResultViewModel.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                DailyData dailyData_mtd_ty2 = eposReportSummaryMTDReportResultViewModel.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);

                int ffb = dailyData_mtd_ty2 == null ? 0 : dailyData_mtd_ty2.ValueIn;

                int tcount = dailyData_mtd_ty == null ? 0 : dailyData_mtd_ty.TransactionCount;

                seriesVM_MTD_Footfall.data.Add((double)ffb);
                seriesVM_MTD_Sales.data.Add((double)tcount);
            }

            DateTime thisStart1 = new DateTime(startd.Year, 1, 1);
            for (DateTime d = thisStart1; d < lastEndDate; d = d.AddDays(1))
            {
                DailyData dailyData_ytd_ty = cameraTrafficYTDReportResultViewModel.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);
                DailyData dailyData_ytd_ty2 = eposReportSummaryYTDReportResultViewModel.ThisYear.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d);

                int ffb = dailyData_ytd_ty2 == null ? 0 : dailyData_ytd_ty2.ValueIn;

                int tcount = dailyData_ytd_ty == null ? 0 : dailyData_ytd_ty.TransactionCount;

                seriesVM_YTD_Footfall.data.Add((double)ffb);
                seriesVM_YTD_Sales.data.Add((double)tcount);
            }

            // One transaction-count point per hour from startd through 23:00 on endd, the same
            // hours as the hours label list from 384, so the series and labels align.
            for (DateTime d = startd; d < endd.AddDays(1); d = d.AddHours(1))
            {
                HourlyData hd4 = eposHourlyReportResult.ThisYear.Find(h => Utility.ConvertToDateTime(h.Timestamp) == d);
                int tcount = hd4 == null ? 0 : hd4.TransactionCount;
                seriesVM_Hourly_Sales.data.Add((double)tcount);
            }


            // Each hour of day is averaged over the days that have rows for it, with integer
            // division. For example, 5 rows summing 123 give 24. GroupBy keeps the order in which
            // each hour first appears, so the list index equals the hour only when the rows start
            // at hour 0 and every hour 0-23 is present.
            var WDTrafficLYGrouping = hourlyReportResultViewModel_cameraIDs_weedays.ThisYear.GroupBy(h => Utility.ConvertToDateTime(h.Timestamp).Hour).Select(h => new { hasCount = h.Count(), valueIn = h.Sum(x => x.ValueIn) });
            var WDTrafficTYGrouping = hourlyReportResultViewModel_cameraIDs_weekend.ThisYear.GroupBy(h => Utility.ConvertToDateTime(h.Timestamp).Hour).Select(h => new
            {
                hasCount = h.Count(),
                valueIn = h.Sum(x => x.ValueIn)
            });

            foreach (var x in WDTrafficLYGrouping)
            {
                int finalWTDTemp = x.hasCount == 0 ? 0 : x.valueIn / x.hasCount;
                seriesVM_HourlyWeekday2_Footfall.data.Add((double)finalWTDTemp);
            }

            foreach (var x in WDTrafficTYGrouping)
            {
                int finalWTDTemp = x.hasCount == 0 ? 0 : x.valueIn / x.hasCount;
                seriesVM_HourlyWeekday4_Footfall.data.Add((double)finalWTDTemp);
            }

            var WDSalesGrouping = hourlyReportResultViewModel_weedays.ThisYear.GroupBy(h => Utility.ConvertToDateTime(h.Timestamp).Hour).Select(h => new { hasCount = h.Count(), ttransCount = h.Sum(x => x.TransactionCount) });
            var WDSalesGrouping2 = hourlyReportResultViewModel_weekend.ThisYear.GroupBy(h => Utility.ConvertToDateTime(h.Timestamp).Hour).Select(h => new
            {

                hasCount = h.Count(),
                ttransCount = h.Sum(x => x.TransactionCount)
            });

            foreach (var x in WDSalesGrouping)
            {
                int finalWTDTemp = x.hasCount == 0 ? 0 : x.ttransCount / x.hasCount;
                seriesVM_HourlyWeekday2_Sales.data.Add((double)finalWTDTemp);
            }

            foreach (var x in WDSalesGrouping2)
            {
                int finalWTDTemp = x.hasCount == 0 ? 0 : x.ttransCount / x.hasCount;
                seriesVM_HourlyWeekday4_Sales.data.Add((double)finalWTDTemp);
            }

            // Sums footfall per "H:00 (ddd)" label, in order of first appearance. Each label names
            // an hour and a weekday, so every weekday's hours become separate points.
            var HourlyDataByHourLYGrouping = eposReportSummaryHourlyReportResult.ThisYear.GroupBy(h => Utility.ConvertToDateTime(h.Timestamp).ToString("H:00 (ddd)")).Select(h => new
            {
                valueIn = h.Sum(x => x.ValueIn)
            });


            foreach (var x in HourlyDataByHourLYGrouping)
            {
                seriesVM_Hourly_Footfall.data.Add((double)x.valueIn);
            }


            // Hours outside the weekday opening window are marked -1 and then removed. For
            // example, a window of 9-21 keeps 13 values, matching the hour labels from 386.
            // Indexing up to 23 needs all 24 hourly entries in both lists, in hour order.
            if (!weekdayNotOpen)
            {
                for (int i1 = 0; i1 < 24; i1++)
                {
                    if (i1 < fixedOpenHour || i1 > fixedCloseHour)
                    {
                        seriesVM_HourlyWeekday2_Footfall.data[i1] = -1;
                        seriesVM_HourlyWeekday2_Sales.data[i1] = -1;
                    }
                }
                seriesVM_HourlyWeekday2_Footfall.data.RemoveAll(item => item == -1);
                seriesVM_HourlyWeekday2_Sales.data.RemoveAll(item => item == -1);
            }

            // Applies the same trim to the weekend series using the weekend window, so these
            // series match hourWeekend.
            if (!weekendNotOpen)
            {
                for (int i1 = 0; i1 < 24; i1++)
                {

                    if (i1 < fixedOpenHour_weekends || i1 > fixedCloseHour_weekends)
                    {
                        seriesVM_HourlyWeekday4_Footfall.data[i1] = -1;
                        seriesVM_HourlyWeekday4_Sales.data[i1] = -1;
                    }
                }
                seriesVM_HourlyWeekday4_Footfall.data.RemoveAll(item => item == -1);
                seriesVM_HourlyWeekday4_Sales.data.RemoveAll(item => item == -1);
            }

            // isDayOff is true when no operating-hour rows exist for that day group. It is set
            // even when the series were left untrimmed.
            seriesVM_HourlyWeekday2_Footfall.isDayOff = !isWeekdaysRange;
            seriesVM_HourlyWeekday2_Sales.isDayOff = !isWeekdaysRange;
            seriesVM_HourlyWeekday4_Footfall.isDayOff = !isWeekendsRange;
            seriesVM_HourlyWeekday4_Sales.isDayOff = !isWeekendsRange;
            #endregion

            #region High Low Green Sales

            List<double> branchConversionAverage = new List<double>();
            int thisConversionCount = 0;
            int lastConversionCount = 0;
            double temp = 0;

            // For each branch, this loop scans each day from startd to endd inclusive and looks up
            // that day's footfall (from StatisticWeekly) and transaction rows (from
            // SalesConversionWeekly) for both periods. The conversion rate is total transactions ×
            // 100 / total footfall, capped at 100, and is 0 unless some day had both values.
            for (int i3 = 0; i3 < branchIds.Count; i3++)
            {
                double ttl = 0, ttl2 = 0;
                int thisTransTotal = 0, lastTransTotal = 0;
                double salesTotal = 0;
                int thisFootfallTotal = 0, lastFootfallTotal = 0;
                for (DateTime d = startd; d <= endd; d = d.AddDays(1))
                {
                    DailyData lastFootfallData = lastFourWeeksDailyDataViewModel.LastWeekDailyBranches.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d && w.BranchId == branchIds[i3]);
                    DailyData thisFootfallData = lastFourWeeksDailyDataViewModel.ThisWeekDailyBranches.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d && w.BranchId == branchIds[i3]);
                    DailyData lastSalesData = lastTwoWeeksDailySalesConversionData.LastWeekDaily.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d && w.BranchId == branchIds[i3]);
                    DailyData thisSalesData = lastTwoWeeksDailySalesConversionData.ThisWeekDaily.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d && w.BranchId == branchIds[i3]);

                    int ffb = lastFootfallData == null ? 0 : lastFootfallData.ValueIn;
                    int ffb2 = thisFootfallData == null ? 0 : thisFootfallData.ValueIn;
                    int hd2 = lastSalesData == null ? 0 : lastSalesData.TransactionCount;
                    int hd = thisSalesData == null ? 0 : thisSalesData.TransactionCount;
                    double sd = lastSalesData == null ? 0 : lastSalesData.SalesAmount;
                    double sd2 = thisSalesData == null ? 0 : thisSalesData.SalesAmount;
                    sd2 = thisSalesData == null ? 0 : thisSalesData.SalesAmount;
                    thisTransTotal += hd;
                    lastTransTotal += hd2;
                    salesTotal += sd2;
                    thisFootfallTotal += ffb2;
                    lastFootfallTotal += ffb;
                    if (ffb2 != 0 && hd != 0)
                    {
                        thisConversionCount = thisConversionCount + 1;
                        ttl += hd * 100d / ffb2;
                    }
                    if (ffb != 0 && hd2 != 0)
                    {
                        lastConversionCount = lastConversionCount + 1;
                        ttl2 += hd2 * 100d / ffb;
                    }
                }
                seriesVM_Sales_Conversion_Rate.branchId.Add(branchIds[i3]);
                seriesVM_Sales_Conversion_Rate.branchName.Add(branchCode[i3]);
                seriesVM_Sales_Conversion.data.Add(thisTransTotal);
                seriesVM_Sales_Amount.data.Add(salesTotal);

                if (thisConversionCount != 0)
                {
                    ttl = thisTransTotal > thisFootfallTotal ? 100 : thisTransTotal == 0 ? 0 : thisFootfallTotal == 0 ? 0 : (Convert.ToDouble(thisTransTotal) * 100) / Convert.ToDouble(thisFootfallTotal);
                    ttl = Math.Round(ttl, 2);
                    seriesVM_Sales_Conversion_Rate.data.Add(ttl);
                }
                else
                {
                    seriesVM_Sales_Conversion_Rate.data.Add(0);
                }
                // The branch's change is the percentage change from last period's weekly
                // conversion to this period's. For example, 20 last period and 25 this period give
                // 25. The counters and totals are reset at the end of each branch's pass, so
                // branches never mix.
                if (lastConversionCount != 0)
                {
                    ttl = thisTransTotal > thisFootfallTotal ? 100 : thisTransTotal == 0 ? 0 : thisFootfallTotal == 0 ? 0 : (Convert.ToDouble(thisTransTotal) * 100) / Convert.ToDouble(thisFootfallTotal);
                    ttl2 = lastTransTotal > lastFootfallTotal ? 100 : lastTransTotal == 0 ? 0 : lastFootfallTotal == 0 ? 0 : (Convert.ToDouble(lastTransTotal) * 100) / Convert.ToDouble(lastFootfallTotal);
                    ttl = Math.Round(ttl, 2);
                    ttl2 = Math.Round(ttl2, 2);
                    temp = ((ttl - ttl2) * 100) / ttl2;
                    seriesVM_Sales_Conversion_Change_Branch.data.Add(temp);
                }
                else
                {
                    seriesVM_Sales_Conversion_Change_Branch.data.Add(0);
                }
                thisConversionCount = 0;
                lastConversionCount = 0;
                temp = 0;
                ttl = 0;
                ttl2 = 0;
                salesTotal = 0;
                thisTransTotal = 0;
            }

            double conversionTotal = 0;
            List<double> conversionList = new List<double>();
            int conversionCount = 0;
            // Appends one daily conversion point per branch per day, in branch-major order: all of
            // branch 0's days, then all of branch 1's days, and so on. A point exists only when
            // the day has both footfall and transactions, and transactions at or above footfall
            // count as 100.
            for (int i4 = 0; i4 < branchIds.Count; i4++)
            {
                for (DateTime d = startd; d <= endd; d = d.AddDays(1))
                {
                    DailyData footfallData = lastFourWeeksDailyDataViewModel.ThisWeekDailyBranches.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d && w.BranchId == branchIds[i4]);
                    DailyData salesData = lastTwoWeeksDailySalesConversionData.ThisWeekDaily.Find(w => Utility.ConvertToDateTime(w.Timestamp) == d && w.BranchId == branchIds[i4]);
                    int footfallTotal = footfallData == null ? 0 : footfallData.ValueIn;
                    int eposTotal = salesData == null ? 0 : salesData.TransactionCount;

                    if (footfallTotal != 0 && eposTotal != 0)
                    {
                        conversionCount = conversionCount + 1;
                        if (eposTotal >= footfallTotal)
                        {
                            seriesVM_Sales_Conversion_Daily_Branch.data.Add(100);
                            conversionTotal += 100;
                        }
                        else
                        {
                            conversionTotal += eposTotal * 100d / footfallTotal;
                            seriesVM_Sales_Conversion_Daily_Branch.data.Add(eposTotal * 100d / footfallTotal);
                        }
                    }
                    else
                    {
                        seriesVM_Sales_Conversion_Daily_Branch.data.Add(0);
                    }

                }
                if (conversionCount != 0)
                {
                    branchConversionAverage.Add(conversionTotal / conversionCount);
                }
                else
                {
                    branchConversionAverage.Add(0);
                }
            }

            #endregion

            #region DataBuilder_Sales

            // The sales charts reuse the label lists: months, the week labels chosen by cate, the
            // 31 daily labels, every hour of the range, and the trimmed weekday and weekend hour
            // lists. Each series therefore lines up with the loop that filled it.
            ChartViewModel chartViewModel_Overviewn_Source10 = new ChartViewModel()
            {
                categories = month,
                series = new List<SeriesVM>() { seriesVM_DailyMonthly_AllFootFall_2, seriesVM_DailyMonthly_AllFootFall_1 }
            };

            ChartViewModel chartViewModel_Overviewn_Source11 = new ChartViewModel()
            {
                categories = cate == 0 ? wks : wksOfThisyear,
                series = new List<SeriesVM>() { seriesVM_DailyWeekly_AllFootFall_2, seriesVM_DailyWeekly_AllFootFall_1 }
            };
            ChartViewModel chartViewModel_Overviewn_Source12 = new ChartViewModel()
            {
                categories = hourly,
                series = new List<SeriesVM>() { seriesVM_DailyDaily_AllFootFall_2, seriesVM_DailyDaily_AllFootFall_1 }
            };
            ChartViewModel chartViewModel_Overviewn_Source13 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_This_Week_Footfall, seriesVM_This_Week_Sales, seriesVM_This_Week_Conversion }
            };
            ChartViewModel chartViewModel_Overviewn_Source14 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_MTD_Footfall, seriesVM_MTD_Sales }
            };
            ChartViewModel chartViewModel_Overviewn_Source15 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_YTD_Footfall, seriesVM_YTD_Sales }
            };
            ChartViewModel chartViewModel_Overviewn_Source16 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_Sales_Conversion_Prev, seriesVM_Sales_Conversion_Day, seriesVM_Sales_Conversion_Change }
            };
            ChartViewModel chartViewModel_Overviewn_Source17 = new ChartViewModel()
            {
                categories = hours,
                series = new List<SeriesVM>() { seriesVM_Hourly_Footfall, seriesVM_Hourly_Sales }
            };
            ChartViewModel chartViewModel_Benchmark_Source2 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_Sales_Conversion_Rate, seriesVM_Sales_Conversion_Change_Branch, seriesVM_Sales_Conversion, seriesVM_Sales_Amount, seriesVM_Sales_Conversion_Daily_Branch }
            };
            ChartViewModel chartViewModel_Benchmark_Source3 = new ChartViewModel()
            {
                series = new List<SeriesVM>() { seriesVM_Sales_Conversion_Rate }
            };
            ChartViewModel chartViewModel_Overviewn_Source18 = new ChartViewModel()
            {
                categories = hour,
                series = new List<SeriesVM>() { seriesVM_HourlyWeekday2_Footfall, seriesVM_HourlyWeekday2_Sales }
            };
            ChartViewModel chartViewModel_Overviewn_Source19 = new ChartViewModel()
            {
                categories = hourWeekend,
                series = new List<SeriesVM>() { seriesVM_HourlyWeekday4_Footfall, seriesVM_HourlyWeekday4_Sales }
            };

            // These twelve Add calls follow the first twenty, giving positions 20-31 in the
            // returned array.
            totalDataSource.Add(chartViewModel_Overviewn_Source10);
            totalDataSource.Add(chartViewModel_Overviewn_Source11);
            totalDataSource.Add(chartViewModel_Overviewn_Source12);
            totalDataSource.Add(chartViewModel_Overviewn_Source13);
            totalDataSource.Add(chartViewModel_Overviewn_Source14);
            totalDataSource.Add(chartViewModel_Overviewn_Source15);
            totalDataSource.Add(chartViewModel_Overviewn_Source16);
            totalDataSource.Add(chartViewModel_Overviewn_Source17);
            totalDataSource.Add(chartViewModel_Overviewn_Source18);
            totalDataSource.Add(chartViewModel_Overviewn_Source19);
            totalDataSource.Add(chartViewModel_Benchmark_Source2);
            totalDataSource.Add(chartViewModel_Benchmark_Source3);

            #endregion

            // An MVC JsonResult refuses GET requests unless JsonRequestBehavior.AllowGet is set.
            // This HttpGet action therefore needs that setting to return its data.
            return new JsonResult()
            {
                Data = totalDataSource,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
    }
}
