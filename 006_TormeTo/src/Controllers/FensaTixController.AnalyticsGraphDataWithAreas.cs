/*
 * Builds the JSON time series behind an analytics chart for one camera, one site, a region tag, an
 * area, or all sites a user can see. The date range is parsed in the company's date format, the
 * scope is picked from which identifiers were passed, and rows for that scope are loaded from
 * hourly or daily summary services. Those rows come from several unrelated types, so every field
 * is read by reflection, and rows that share a chart label are merged into one AnalyticsDataNew
 * point whose rates are summed and later divided by its Count. Empty slots are then filled in,
 * day-off days and zero-traffic points are marked, and the sorted list is returned; any exception
 * returns an error object instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using System.Dynamic;
using System.Globalization;
using MongoDB.Driver;
using MongoDB.Bson;
using System.Data.Entity.Core.Objects.DataClasses;
using LinqKit;
using Newtonsoft.Json;
using System.IO.Compression;
using CsvHelper;
using System.Data;
using System.Data.SqlClient;
using AutoMapper.QueryableExtensions;
using AutoMapper;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Only the last digit of param matters: 1 gives an hourly axis, 2 a daily one and any
        /// other value the weekly one, so 12 charts by day. startDate and endDate are whole days in
        /// the company's date format. Time is copied unchanged into every returned point, and
        /// companyCode only widens or switches the company when the caller's role is superadmin.
        /// </summary>
        public JsonResult AnalyticsAIONew(string startDate, string endDate, int param, long branchId = 0, long cameraId = 0, long areaId = 0, string selectedRegionID = "", string dateType = "none", long Time = 0, string companyCode = "")
        {
            try
            {
                // The settings always come from the session's company, even when a superadmin
                // passes a different companyCode.
                var companySetting = companySettingService.GetCompanySetting(w => w.Company.CompanyCode == MyHelper.CompanyCode);
                // Enum.Parse throws when FirstDayOfWeek is not a DayOfWeek name; the catch below
                // then returns the error object.
                var firstdayofweek = (DayOfWeek)Enum.Parse(typeof(DayOfWeek), companySetting.FirstDayOfWeek);
                // Here any DateFormat other than monthFirst reads the fiscal date day first.
                var fiscalMonthDayDate = DateTime.ParseExact(companySetting.FinancialWeekDate, companySetting.DateFormat == "monthFirst" ? "MM/dd/yyyy" : "dd/MM/yyyy", null);
                var yearStartDate = new DateTime(DateTime.Now.Year, 1, 1);
                // Here any DateFormat other than dateFirst gives a month-first pattern.
                var dateFormatPattern = companySetting.DateFormat == "dateFirst" ? "dd/MM/yyyy" : "MM/dd/yyyy";
                // Keeping the first eight characters drops the century, so "dd/MM/yyyy" becomes
                // "dd/MM/yy" and "MM/dd/yyyy" becomes "MM/dd/yy"; this short form labels days and
                // weeks.
                var shortDateFormat = dateFormatPattern.Substring(0, 8);
                var fiscalMonthDayDate2 = DateTime.ParseExact(companySetting.FinancialWeekDate, dateFormatPattern, null);
                DateTime start;
                DateTime end;
                if (companySetting.DateFormat == "monthFirst")
                {
                    start = DateTime.ParseExact(startDate, "MM/dd/yyyy", null);
                    // end is moved to midnight after the last chosen day so the range can be used
                    // as an exclusive bound: a seven-day request covers start up to, but not
                    // including, the eighth midnight.
                    end = DateTime.ParseExact(endDate, "MM/dd/yyyy", null).AddDays(1D);
                }
                else
                {
                    start = DateTime.ParseExact(startDate, "dd/MM/yyyy", null);
                    end = DateTime.ParseExact(endDate, "dd/MM/yyyy", null).AddDays(1D);
                }

                var startWeek = calendar.GetWeekOfYear(start, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                var endWeek = calendar.GetWeekOfYear(end, System.Globalization.CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
                long startTimestamp = Utility.ConvertToTimestamp(start);
                long endTimestamp = Utility.ConvertToTimestamp(end);
                var data = new List<AnalyticsDataNew>();
                // A fiscal date of 29 February cannot be built in a year where start.Year % 4 is
                // not zero, so 1 March is used in that case to keep the DateTime constructor from
                // throwing.
                var startDateWeekOfYaer = start.Year % 4 != 0 && fiscalMonthDayDate.Month == 2 && fiscalMonthDayDate.Day == 29 ? new DateTime(start.Year, 3, 1) :
                                            new DateTime(start.Year, fiscalMonthDayDate.Month, fiscalMonthDayDate.Day);
                var beforeWeek = Convert.ToInt32(Math.Floor((decimal)startDateWeekOfYaer.DayOfYear / 7));
                startWeek = startWeek - Convert.ToInt16(beforeWeek);
                endWeek = endWeek - Convert.ToInt16(beforeWeek);
                var xAxis = param % 10;
                var datetimeString = param % 10 == 1 ? "HH:mm" : param % 10 == 2 ? shortDateFormat + " (ddd)" : "Week";
                var fiscalMonth = fiscalMonthDayDate.Month;
                var fiscalDay = fiscalMonthDayDate.Day;
                var weekOfCurrentYear = Utility.GetWeekCount(start, fiscalMonth, fiscalDay, firstdayofweek);

                // The most specific identifier wins: a camera beats a branch, a branch beats a
                // region tag (neither "" nor "-1"), and a region beats an area; with none of them
                // the whole company is used.
                var analyticsDataLevel = cameraId > 0 ? Enums.AnalyticsDataLevel.Counter :
                                            branchId > 0 ? Enums.AnalyticsDataLevel.Site :
                                            (selectedRegionID != "" && selectedRegionID != "-1") ? Enums.AnalyticsDataLevel.Region : areaId > 0 ? Enums.AnalyticsDataLevel.Area : Enums.AnalyticsDataLevel.All;
                var cameras = new List<FFCamera>();
                // Branch IDs are looked up by the region tag name; they supply the camera list for
                // the Region, Area and All levels, and the All level replaces that list below.
                var branchId2 = siteTagService.GetSiteTagDataList(w => w.tagName == selectedRegionID).Select(s => s.branchID).ToList();
                switch (analyticsDataLevel)
                {
                    case Enums.AnalyticsDataLevel.Counter:
                        cameras = ffCameraService.GetCameras(w => w.ID == cameraId).ToList();
                        break;
                    case Enums.AnalyticsDataLevel.Site:
                        cameras = ffCameraService.GetAllCamerasByBranchId(branchId).ToList();
                        break;
                    default:
                        cameras = ffCameraService.GetAllCameraByBranchIDList(branchId2);
                        break;
                }

                // If branchId is set the branch name is used even when a camera is also selected;
                // otherwise the camera name, else the region tag text, becomes the Name of every
                // point.
                var btitle = branchId != 0 ? cameras.Select(s => s.BranchName).FirstOrDefault() : cameraId != 0 ? cameras.Select(s => s.CameraName).FirstOrDefault() : selectedRegionID;
                var tmp = new List<Object>();

                // For the whole-company level a superadmin may target another company or, with no
                // companyCode, every camera; other roles see only their own company's cameras.
                if (analyticsDataLevel == Enums.AnalyticsDataLevel.All)
                {
                    if (MyHelper.Role == "superadmin")
                    {
                        if (companyCode != "")
                        {
                            cameras = ffCameraService.GetCameraListByCompanyCode(companyCode).ToList();
                        }
                        else
                            cameras = ffCameraService.GetAllCameras().ToList();
                    }
                    else
                        cameras = ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode).ToList();
                }

                // allBranchID is a deferred query over cameras; it is read by the All-level
                // queries and by the operating-hours lookup.
                var allBranchID = cameras.Select(s => s.BranchId);
                long latestCompanyId = -1;
                // The company ID passed to the region queries follows the same rule as the camera
                // list: a superadmin's companyCode wins, otherwise the session company is used.
                if (companyCode != "" && MyHelper.Role == "superadmin") latestCompanyId = companyService.GetCompany(companyCode).ID;
                else latestCompanyId = companyService.GetCompany(MyHelper.CompanyCode).ID;

                // Hourly axes read hourly rows; daily and weekly axes both read daily rows, which
                // the loop below groups into days or weeks by label.
                switch (analyticsDataLevel)
                {
                    case Enums.AnalyticsDataLevel.Counter:

                        if (xAxis == 1)
                            tmp.AddRange(ffCameraHourlyValueService.GetMany(w => w.CameraId == cameraId && w.ValueTimestamp >= start && w.ValueTimestamp < end));
                        else
                            tmp.AddRange(ffReportSummaryDailyService.GetMany(w => w.CameraId == cameraId && w.Date >= startTimestamp && w.Date < endTimestamp));

                        break;
                    case Enums.AnalyticsDataLevel.Site:
                        // The site and region services take the last chosen day again (end minus
                        // one day), while the counter and All queries compare against the
                        // exclusive end.
                        if (xAxis == 1)
                            tmp.AddRange(ffbranchSummaryHourlyReportService.GetBranchHourlyWeeklyReportsBySelectedBranch(branchId, start, end.AddDays(-1D), firstdayofweek));
                        else
                            tmp.AddRange(ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branchId, start, end.AddDays(-1D)));
                        break;
                    case Enums.AnalyticsDataLevel.Region:
                        if (xAxis == 1)
                            tmp.AddRange(ffbranchSummaryHourlyReportService.GetBranchHourlyWeeklyReportsByRegion(selectedRegionID, start, end.AddDays(-1D), firstdayofweek, latestCompanyId));
                        else
                            tmp.AddRange(ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithRegionalTag(selectedRegionID, start, end.AddDays(-1D), latestCompanyId));
                        break;
                    case Enums.AnalyticsDataLevel.All:
                        if (xAxis == 1)
                            tmp.AddRange(ffbranchSummaryHourlyReportService.GetMany(w => allBranchID.Contains(w.BranchId) && w.ValueDateTime >= start && w.ValueDateTime < end));
                        else
                            tmp.AddRange(ffbranchSummaryDailyReportService.GetMany(w => allBranchID.Contains(w.BranchId) && w.Date >= startTimestamp && w.Date < endTimestamp));
                        break;
                    case Enums.AnalyticsDataLevel.Area:
                        // The third argument selects hourly (1) or daily (2) area data, and the
                        // exclusive end is passed as is.
                        if (xAxis == 1)
                            tmp.AddRange(ffCompositeService.GetAreaData(start, end, 1, areaId: areaId).ToList());
                        else
                            tmp.AddRange(ffCompositeService.GetAreaData(start, end, 2, areaId: areaId).ToList());
                        break;
                }
                tmp = tmp.OrderBy(o => o.GetType().GetProperty("Date")).ToList();

                // Operating hours for the branches in scope are grouped by weekday; only the
                // day-off flag is read later, when daily points are marked.
                var branchOperatingHours = ffBranchOperatingHourService.GetBranchOperatingHour(w => allBranchID.Contains(w.BranchId));
                var getDayHour = branchOperatingHours.GroupBy(g => g.Day).ToList();
                // For each weekday this keeps the earliest start time, and isDayOff is true only
                // when every record for that day is flagged as a day off.
                var startHour = getDayHour.Select(e => e.OrderBy(o => o.StartTime.Hour))
                               .Select(x => new { x.First().StartTime.Hour, x.First().StartTime.Minute, x.First().Day, isDayOff = x.Where(w => !w.isDayOff).Count() == 0 ? true : false }).ToList();

                var endHour = getDayHour.Select(e => e.OrderByDescending(o => o.EndTime.Hour))
                               .Select(x => new { x.First().EndTime.Hour, x.First().EndTime.Minute, x.First().Day, isDayOff = x.Where(w => !w.isDayOff).Count() == 0 ? true : false }).ToList();
                int minThreshold = 0;
                int maxThreshold = 0;
                // Dwell thresholds are only filled for area charts by day or week. When both
                // threshold columns are positive somewhere in the rows, the largest value of each
                // is used, otherwise the area's own record; both are integer-divided by 60, so 150
                // becomes 2.
                if (analyticsDataLevel == Enums.AnalyticsDataLevel.Area && xAxis != 1)
                {
                    bool hasMinDwell = tmp.Sum(ss => (int)ss.GetType().GetProperty($"MinDwellThreshold").GetValue(ss, null)) > 0;
                    bool hasMaxDwell = tmp.Sum(ss => (int)ss.GetType().GetProperty($"MaxDwellThreshold").GetValue(ss, null)) > 0;
                    if (hasMinDwell && hasMaxDwell)
                    {
                        minThreshold = tmp.Max(ss => (int)ss.GetType().GetProperty($"MinDwellThreshold").GetValue(ss, null)) / 60;
                        maxThreshold = tmp.Max(ss => (int)ss.GetType().GetProperty($"MaxDwellThreshold").GetValue(ss, null)) / 60;
                    }
                    else
                    {
                        var areaDwell = areaService.Get(w => w.Id == areaId);
                        minThreshold = areaDwell.MinDwellThreshold / 60;
                        maxThreshold = areaDwell.MaxDwellThreshold / 60;
                    }
                }

                // Each row is matched to an existing point by its chart label. Hourly labels carry
                // only the time, such as "09:00 - 10:00", so rows at the same hour on different
                // days merge into one point; daily labels are the short date plus weekday name,
                // and weekly ones are the week text, fiscal week number and the week's first day.
                foreach (var x in tmp)
                {
                    var aa = new AnalyticsDataNew();
                    var atype = x.GetType();
                    if (xAxis == 1)
                        aa = data.Find(f => f.Datetime == ((DateTime)x.GetType().GetProperty("ValueDateTime").GetValue(x, null)).ToString(datetimeString) + " - " + ((DateTime)x.GetType().GetProperty("ValueDateTime").GetValue(x, null)).AddHours(1).ToString(datetimeString));
                    else if (xAxis == 2)
                        aa = data.Find(f => f.Datetime == Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)).ToString(datetimeString));
                    else if (xAxis == 3)
                        aa = data.Find(f => f.Datetime == Helper.Analytics.Analytics_Week + " " + Utility.GetWeekCount(Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)), fiscalMonth, fiscalDay, firstdayofweek).ToString() + " (" + Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)), firstdayofweek).ToString(shortDateFormat) + ")");

                    Double turninrate = 0;
                    Double ReturningCust = 0;
                    int visitDuration = 0;

                    // ValueIn is read directly, so every row type must expose it; the three
                    // visit-length counts fall back to 0 when the IsNull check on the looked-up
                    // property holds.
                    int ValueIn = (int)x.GetType().GetProperty("ValueIn").GetValue(x, null);
                    int FifteenMinWifiCount = x.GetType().GetProperty("FifteenMinWifiCount").IsNull() ? 0 : (int)x.GetType().GetProperty("FifteenMinWifiCount").GetValue(x, null);
                    int ThirteenMinWifiCount = x.GetType().GetProperty("ThirteenMinWifiCount").IsNull() ? 0 : (int)x.GetType().GetProperty("ThirteenMinWifiCount").GetValue(x, null);
                    int OverWifiCount = x.GetType().GetProperty("OverWifiCount").IsNull() ? 0 : (int)x.GetType().GetProperty("OverWifiCount").GetValue(x, null);

                    // For daily and weekly data outside the counter level, visitDuration totals
                    // the three visit-length counts. Since xAxis is never 1 inside this branch,
                    // the turn-in rate always comes from the row's TurnInRate.
                    if (analyticsDataLevel != Enums.AnalyticsDataLevel.Counter && xAxis != 1)
                    {
                        visitDuration = FifteenMinWifiCount + ThirteenMinWifiCount + OverWifiCount;
                        turninrate = ((int)analyticsDataLevel == 0 && xAxis == 1 && (int)x.GetType().GetProperty("ValueIn").GetValue(x, null) > 0) ? (int)x.GetType().GetProperty("ValueIn").GetValue(x, null) / ((int)x.GetType().GetProperty("ValueIn").GetValue(x, null) + (int)x.GetType().GetProperty("OutsideTraffic").GetValue(x, null) * 1.0) : ((int)analyticsDataLevel == 0 && xAxis == 1 && (int)x.GetType().GetProperty("ValueIn").GetValue(x, null) == 0) ? 0 : (double)x.GetType().GetProperty("TurnInRate").GetValue(x, null);
                        // Returning share is WeeklyCustomer / (WeeklyCustomer + NewCustomer) ×
                        // 100, for example 30 and 70 give 30.0; it stays 0 when both are 0, which
                        // also avoids dividing by zero.
                        ReturningCust = ((int)analyticsDataLevel != 0 && xAxis != 1 && ((int)x.GetType().GetProperty("WeeklyCustomer").GetValue(x, null) > 0 || (int)x.GetType().GetProperty("NewCustomer").GetValue(x, null) > 0)) ? (int)x.GetType().GetProperty("WeeklyCustomer").GetValue(x, null) / (((int)x.GetType().GetProperty("WeeklyCustomer").GetValue(x, null) + (int)x.GetType().GetProperty("NewCustomer").GetValue(x, null)) * 1.0) * 100 : 0;
                    }
                    else if ((int)analyticsDataLevel == 0 && xAxis == 1)
                    {
                        // For the level with numeric value 0 on an hourly axis the rate is
                        // computed from traffic: 20 in and 80 outside give 20 / 100 × 100 = 20.0,
                        // and 0 in gives 0.
                        turninrate = ((int)analyticsDataLevel == 0 && xAxis == 1 && (int)x.GetType().GetProperty("ValueIn").GetValue(x, null) > 0) ? (int)x.GetType().GetProperty("ValueIn").GetValue(x, null) / ((int)x.GetType().GetProperty("ValueIn").GetValue(x, null) + (int)x.GetType().GetProperty("OutsideTraffic").GetValue(x, null) * 1.0) * 100 : 0;
                    }
                    else if (((analyticsDataLevel == Enums.AnalyticsDataLevel.Site || analyticsDataLevel == Enums.AnalyticsDataLevel.Region) && xAxis == 1) || ((int)analyticsDataLevel == 0 && xAxis == 2))
                    {
                        turninrate = (double)x.GetType().GetProperty("TurnInRate").GetValue(x, null);
                    }
                    else if (analyticsDataLevel == Enums.AnalyticsDataLevel.All && xAxis == 1)
                    {
                        turninrate = Convert.ToDouble(x.GetType().GetProperty("TurnInRate").GetValue(x, null));
                    }

                    // A new point starts with Count 1 so that the averaging pass can divide summed
                    // rates by the number of merged rows.
                    if (aa == null)
                    {
                        string ip = "";
                        if (xAxis == 1) ip = ((DateTime)x.GetType().GetProperty("ValueDateTime").GetValue(x, null)).ToString(datetimeString) + " - " + ((DateTime)x.GetType().GetProperty("ValueDateTime").GetValue(x, null)).AddHours(1).ToString(datetimeString);
                        // The visit-length buckets split ValueIn by the share of each count. With
                        // counts 2, 1 and 1 (total 4) and ValueIn 10: the short bucket gets
                        // Math.Round(5) = 5, the middle one Math.Round(2.5) = 2 because Math.Round
                        // rounds halves to even, and the long one the remainder 10 − 2 − 5 = 3. If
                        // only the first count is non-zero, the short bucket takes all of ValueIn.
                        // NewCust is 100 minus the rounded returning share, and sales fields stay
                        // 0 for the level with numeric value 0.
                        data.Add(new AnalyticsDataNew()
                        {
                            Name = btitle,
                            Datetime = xAxis == 1 ? ip :
                            xAxis == 2 ? Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)).ToString(datetimeString) :
                            Helper.Analytics.Analytics_Week + " " + Utility.GetWeekCount(Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)), fiscalMonth, fiscalDay, firstdayofweek).ToString() + " (" + Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)), firstdayofweek).ToString(shortDateFormat) + ")",
                            DatetimeParse = xAxis == 1 ? ((DateTime)x.GetType().GetProperty("ValueDateTime").GetValue(x, null)).ToString(datetimeString) :
                            xAxis == 2 ? Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)).ToString(datetimeString) : Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)), firstdayofweek).ToString(shortDateFormat),
                            fullDatetime = xAxis == 1 ? ((DateTime)x.GetType().GetProperty("ValueDateTime").GetValue(x, null)).ToString("dd/MM/yyyy HH:mm") :
                            xAxis == 2 ? Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)).ToString("dd/MM/yyyy HH:mm") : Utility.GetFirstDayOfWeekDate(Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)), firstdayofweek).ToString(shortDateFormat),

                            realDatetime = xAxis == 1 ? (DateTime)x.GetType().GetProperty("ValueDateTime").GetValue(x, null) : xAxis == 3 ? Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)) : Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)),

                            ValueIn = ValueIn,
                            ValueOut = (int)x.GetType().GetProperty("ValueOut").GetValue(x, null),
                            OutsideTraffic = (int)x.GetType().GetProperty("OutsideTraffic").GetValue(x, null),
                            TurnInRate = Math.Round(turninrate, 2),
                            AverageVisitDuration = ValueIn == 0 ? 0 : x.GetType().GetProperty("AverageVisitDuration") != null ? (double)x.GetType().GetProperty("AverageVisitDuration").GetValue(x, null) : x.GetType().GetProperty("AverageDwellTime") != null ? (double)x.GetType().GetProperty("AverageDwellTime").GetValue(x, null) : 0,
                            ReturningCust = ValueIn == 0 ? 0 : Math.Round(ReturningCust, 2),
                            NewCust = ValueIn == 0 ? 0 : 100 - Math.Round(ReturningCust, 2),
                            VisitDuration15 = visitDuration > 0 ? (ThirteenMinWifiCount == 0 && OverWifiCount == 0) ? ValueIn : ValueIn > 0 ? Math.Round((FifteenMinWifiCount / (double)visitDuration) * ValueIn) : 0 : 0,
                            VisitDuration30 = visitDuration > 0 ? OverWifiCount == 0 ? ValueIn - Math.Round((FifteenMinWifiCount / (double)visitDuration) * ValueIn) : ValueIn > 0 ? Math.Round((ThirteenMinWifiCount / (double)visitDuration) * ValueIn) : 0 : 0,
                            VisitDurationOver = visitDuration > 0 ? OverWifiCount > 0 ? ValueIn > 0 ? ValueIn - Math.Round((ThirteenMinWifiCount / (double)visitDuration) * ValueIn) - Math.Round((FifteenMinWifiCount / (double)visitDuration) * ValueIn) : 0 : 0 : 0,
                            TotalSales = (int)analyticsDataLevel != 0 ? Math.Round((double)x.GetType().GetProperty("SalesAmount").GetValue(x, null), 2) : 0,
                            AverageSalesVolume = (int)analyticsDataLevel != 0 ? Math.Round((double)x.GetType().GetProperty("AverageAmount").GetValue(x, null), 2) : 0,
                            SalesConversion = (int)analyticsDataLevel != 0 ? Math.Round((double)x.GetType().GetProperty("SalesConversion").GetValue(x, null), 2) : 0,
                            TransactionCount = (int)analyticsDataLevel != 0 ? (int)x.GetType().GetProperty("TransactionCount").GetValue(x, null) : 0,
                            Time = Time,
                            Day = (int)(xAxis == 1 ? calendar.GetDayOfWeek((DateTime)x.GetType().GetProperty("ValueDateTime").GetValue(x, null)) : calendar.GetDayOfWeek(Utility.ConvertToDateTime((long)x.GetType().GetProperty("Date").GetValue(x, null)))),
                            Count = 1,
                            MinDwellThreshold = minThreshold,
                            MaxDwellThreshold = maxThreshold
                        });
                    }
                    else
                    {
                        // A matching point absorbs the row: counts and sales are added, and rates
                        // and averages are also added so that the pass below can divide them by
                        // Count. For the level with numeric value 0, only traffic and turn-in rate
                        // are merged.
                        aa.ValueIn = aa.ValueIn + (int)x.GetType().GetProperty("ValueIn").GetValue(x, null);
                        aa.ValueOut = aa.ValueOut + (int)x.GetType().GetProperty("ValueOut").GetValue(x, null);
                        aa.OutsideTraffic = aa.OutsideTraffic + (int)x.GetType().GetProperty("OutsideTraffic").GetValue(x, null);
                        aa.TurnInRate = Math.Round(turninrate, 2) + Math.Round(aa.TurnInRate, 2);
                        if ((int)analyticsDataLevel != 0)
                        {
                            aa.AverageVisitDuration = aa.AverageVisitDuration + (x.GetType().GetProperty("AverageVisitDuration") != null ? (double)x.GetType().GetProperty("AverageVisitDuration").GetValue(x, null) : x.GetType().GetProperty("AverageDwellTime") != null ? (double)x.GetType().GetProperty("AverageDwellTime").GetValue(x, null) : 0);
                            aa.ReturningCust = Math.Round(ReturningCust, 2) + Math.Round(aa.ReturningCust, 2);
                            aa.NewCust = Math.Round(100 - ReturningCust, 2) + Math.Round(aa.NewCust, 2);
                            aa.TotalSales = aa.TotalSales + Math.Round((double)x.GetType().GetProperty("SalesAmount").GetValue(x, null), 2);
                            aa.AverageSalesVolume = aa.AverageSalesVolume + Math.Round((double)x.GetType().GetProperty("AverageAmount").GetValue(x, null), 2);
                            aa.VisitDuration15 = aa.VisitDuration15 + (visitDuration > 0 ? (ThirteenMinWifiCount == 0 && OverWifiCount == 0) ? ValueIn : ValueIn > 0 ? Math.Round((FifteenMinWifiCount / (double)visitDuration) * ValueIn) : 0 : 0);
                            aa.VisitDuration30 = aa.VisitDuration30 + (visitDuration > 0 ? OverWifiCount == 0 ? ValueIn - Math.Round((FifteenMinWifiCount / (double)visitDuration) * ValueIn) : ValueIn > 0 ? Math.Round((ThirteenMinWifiCount / (double)visitDuration) * ValueIn) : 0 : 0);
                            aa.VisitDurationOver = aa.VisitDurationOver + (visitDuration > 0 ? OverWifiCount > 0 ? ValueIn > 0 ? ValueIn - Math.Round((ThirteenMinWifiCount / (double)visitDuration) * ValueIn) - Math.Round((FifteenMinWifiCount / (double)visitDuration) * ValueIn) : 0 : 0 : 0);
                            aa.SalesConversion = aa.SalesConversion + Math.Round((double)x.GetType().GetProperty("SalesConversion").GetValue(x, null), 2);
                            aa.TransactionCount = aa.TransactionCount + (int)x.GetType().GetProperty("TransactionCount").GetValue(x, null);
                        }
                        // Count records how many rows were merged into this point; the averaging
                        // below divides by it.
                        aa.Count = aa.Count + 1;
                    }
                }

                // Only merged points are averaged: two rows with turn-in rates 20 and 30 give 50 /
                // 2 = 25. ValueIn, ValueOut, TotalSales, AverageSalesVolume, the visit buckets and
                // TransactionCount keep their summed values.
                data.Where(w => w.Count > 1).ToList().ForEach(e =>
                {
                    e.OutsideTraffic = e.OutsideTraffic;
                    e.TurnInRate = Math.Round(e.TurnInRate / e.Count, 2);
                    e.AverageVisitDuration = e.ValueIn == 0 ? 0 : Math.Round(e.AverageVisitDuration / e.Count, 2);
                    e.SalesConversion = Math.Round(e.SalesConversion / e.Count, 2);
                    e.ReturningCust = Math.Round(e.ReturningCust / e.Count, 2);
                    e.NewCust = Math.Round(e.NewCust / e.Count, 2);
                });

                // Hourly gaps are filled from start up to the later of end and the latest
                // realDatetime. A slot counts as present only when some point's realDatetime
                // equals it exactly, and a merged point keeps the time of its first row.
                if (xAxis == 1)
                {
                    var minDateTime = start;
                    var maxDateTime = data.Count() > 0 ? DateTime.Compare(data.Max(m => m.realDatetime), end) > 0 ? data.Max(m => m.realDatetime) : end : end;
                    for (var dt = minDateTime; dt < maxDateTime; dt = dt.AddHours(1))
                    {
                        var aa = data.Find(f => f.realDatetime == dt);
                        if (aa == null)
                            data.Add(new AnalyticsDataNew()
                            {
                                Name = btitle,
                                Datetime = dt.ToString(datetimeString) + " - " + dt.AddHours(1).ToString(datetimeString),
                                DatetimeParse = dt.ToString(datetimeString),
                                fullDatetime = dt.ToString("dd/MM/yyyy HH:mm"),
                                Time = Time,
                                Day = (int)calendar.GetDayOfWeek(dt),
                                realDatetime = dt,
                                Count = 1
                            });
                    }
                }
                else if (xAxis == 2)
                {
                    // Daily gaps are found by comparing each day's label with DatetimeParse, so
                    // each day in the range appears at least once.
                    for (var dt = start; dt < end; dt = dt.AddDays(1))
                    {
                        var findTmp = data.Find(f => f.DatetimeParse == dt.ToString(datetimeString));
                        if (findTmp == null) data.Add(new AnalyticsDataNew() { Name = btitle, Datetime = dt.ToString(datetimeString), DatetimeParse = dt.ToString(datetimeString), fullDatetime = dt.ToString("dd/MM/yyyy HH:mm"), Time = Time, Day = (int)calendar.GetDayOfWeek(dt), realDatetime = dt, Count = 1 });
                    }
                }
                else if (xAxis == 3)
                {
                    // Weekly slots start on the first day of the week containing start and step by
                    // seven days; datetimeString is reused here to build each slot's week label.
                    start = Utility.GetFirstDayOfWeekDate(start, firstdayofweek);
                    for (var dt = start; dt < end; dt = dt.AddDays(7))
                    {
                        datetimeString = Helper.Analytics.Analytics_Week + " " + Utility.GetWeekCount(dt, fiscalMonth, fiscalDay, firstdayofweek).ToString() + " (" + Utility.GetFirstDayOfWeekDate(dt, firstdayofweek).ToString(shortDateFormat) + ")";
                        // Existing weekly points are matched by their week-start date in the short
                        // format, the same value the merge loop stores in DatetimeParse for weekly
                        // points.
                        var findTmp = data.Find(f => f.DatetimeParse == dt.ToString(shortDateFormat));
                        if (findTmp == null) data.Add(new AnalyticsDataNew() { Name = btitle, Datetime = datetimeString, DatetimeParse = dt.ToString(shortDateFormat), fullDatetime = dt.ToString("dd/MM/yyyy HH:mm"), realDatetime = Utility.GetFirstDayOfWeekDate(dt, firstdayofweek), Count = 1, Time = Time });
                    }
                }

                if (xAxis == 1) data = data.OrderBy(o => DateTime.ParseExact(o.fullDatetime, "dd/MM/yyyy HH:mm", null)).ToList();
                else if (xAxis == 2)
                {
                    // On a daily axis, days whose weekday is entirely a day off get ValueIn and
                    // ValueOut of −1. Because −1 is not 0, these points also escape the
                    // zero-traffic reset at the end.
                    data.Where(w => startHour.Where(ww => ww.isDayOff).Select(s => s.Day).Contains((int)DateTime.ParseExact(w.Datetime, datetimeString, null).DayOfWeek)).ToList().ForEach(
                        e =>
                        {
                            e.ValueIn = -1;
                            e.ValueOut = -1;
                        }
                    );
                    data = data.OrderBy(o => DateTime.ParseExact(o.DatetimeParse, datetimeString, null)).ToList();
                }

                // This is the final order: hourly and daily points by their full timestamp, weekly
                // points by their week-start date.
                if (xAxis == 1 || xAxis == 2) data = data.OrderBy(o => DateTime.ParseExact(o.fullDatetime, "dd/MM/yyyy HH:mm", null)).ToList();
                else data = data.OrderBy(o => DateTime.ParseExact(o.DatetimeParse, shortDateFormat, null)).ToList();

                data.ForEach(
                     x =>
                     {
                         // A point with no entries has its rates, durations and customer shares
                         // cleared, including the turn-in rate copied from the source row.
                         if (x.ValueIn == 0)
                         {
                             x.VisitDuration15 = 0;
                             x.VisitDuration30 = 0;
                             x.VisitDurationOver = 0;
                             x.AverageVisitDuration = 0;
                             x.NewCust = 0;
                             x.ReturningCust = 0;
                             x.TurnInRate = 0;
                         }
                     }
                  );
                // MVC refuses to return JSON for GET requests unless AllowGet is set, and this
                // action serves chart data over GET.
                var jsonResult = new JsonResult { Data = data, JsonRequestBehavior = JsonRequestBehavior.AllowGet };

                return jsonResult;
            }
            catch (Exception)
            {
                // Any failure during parsing, lookup or reflection returns this object in place of
                // the point list, so the caller must check for isSuccess.
                dynamic obj = new { isSuccess = false, message = "An error occurred while loading analytics data." };
                var jsonResult = new JsonResult { Data = obj, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
                return jsonResult;
            }
        }
    }
}
