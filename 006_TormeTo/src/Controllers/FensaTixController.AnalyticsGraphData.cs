/*
 * Builds a time series of store-traffic, visit, customer and sales figures for a chart and returns
 * it as JSON. The controller action reads the company's date and week settings and parses the
 * requested range. It then picks cameras by branch, region tag, single camera or the -1 "all"
 * choice. Camera hourly counts, daily summaries, branch reports and POS transactions for that
 * scope are grouped under one shared string key per hour, day or week. Each key becomes one output
 * row, and rows outside opening hours or on closed days are finally overwritten with -1.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using TormeTo.Models;
using TormeTo.ViewModel;
using static TormeTo.Helper.MyHelper;
using TormeTo.Helper;
using System.Dynamic;
using System.Security.Cryptography;
using System.Web.Script.Serialization;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
       
        #region V3 Analytics Graph
        /// <summary>
        /// The last digit of param picks the bucket size: 1 is hourly, 2 is daily and 3 is weekly.
        /// Time is copied unchanged into every row.
        /// </summary>
        public JsonResult AnalyticsAIONew1(string startDate, string endDate, int param, long branchId = 0, long cameraId = 0, string selectedRegionID = "", string dateType = "none", long Time = 0)
        {
            // The company setting drives three things: which weekday starts a week, how the date
            // strings are parsed, and where the financial year begins.
            CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.Company.CompanyCode == CompanyCode);
            // Any FirstDayOfWeek text that matches none of the named days, including null, falls
            // through to Sunday.
            DayOfWeek firstdayofweek = companySetting.FirstDayOfWeek == "Monday" ? DayOfWeek.Monday : companySetting.FirstDayOfWeek == "Tuesday" ? DayOfWeek.Tuesday : companySetting.FirstDayOfWeek == "Wednesday" ? DayOfWeek.Wednesday : companySetting.FirstDayOfWeek == "Thursday" ? DayOfWeek.Thursday : companySetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : DayOfWeek.Sunday;
            DateTime newyear = new DateTime(DateTime.Now.Year, 1, 1);
            string dateformat = companySetting.DateFormat == "dateFirst" ? "dd/MM/yyyy" : "MM/dd/yyyy";
            // FinancialWeekDate is read with the company's own date order, so "01/04/yyyy" is 1
            // April when the setting is "dateFirst".
            DateTime myyear = DateTime.ParseExact(companySetting.FinancialWeekDate, dateformat, null);
            DateTime start = companySetting.DateFormat == "monthFirst" ? DateTime.ParseExact(startDate, "MM/dd/yyyy", null) : DateTime.ParseExact(startDate, "dd/MM/yyyy", null);
            // One day is added so that end is an exclusive bound covering the whole last requested
            // day; an endDate of 05/03 gives end = 06/03 00:00.
            DateTime end = companySetting.DateFormat == "monthFirst" ? DateTime.ParseExact(endDate, "MM/dd/yyyy", null).AddDays(1) : DateTime.ParseExact(endDate, "dd/MM/yyyy", null).AddDays(1);
            int firstWeek = calendar.GetWeekOfYear(start, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
            int lastWeek = calendar.GetWeekOfYear(end, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
            // Daily summaries and POS rows store their dates as numeric timestamps, so the range
            // is converted once for those queries.
            long startTimestamp = Utility.ConvertToTimestamp(start), endTimestamp = Utility.ConvertToTimestamp(end);
            List<AnalyticsDataNew> analytics = new List<AnalyticsDataNew>();
            // This is the week index of the financial-year start date, placed in start's year. A 1
            // April date in a non-leap year has DayOfYear 91, and 91 / 7 floors to 13.
            decimal firstDateOfweek = Math.Floor((decimal)new DateTime(start.Year, myyear.Month, myyear.Day).DayOfYear / 7);
            firstWeek = firstWeek + Convert.ToInt16(firstDateOfweek);
            lastWeek = lastWeek + Convert.ToInt16(firstDateOfweek);
            Company company = new Company();
            // Site tags whose tagName equals the selected region give the branch IDs used for
            // region scope, both for cameras and for POS data.
            var alltag = siteTagService.GetSiteTagDataList(ww => ww.tagName == selectedRegionID);
            var allSiteTagBranchID = alltag.Select(s => s.branchID);
            int period = param % 10;
            // The scope is chosen in order of precedence: a non-zero branchId gives that branch's
            // cameras, otherwise a non-empty region gives the tagged branches' cameras, and
            // otherwise the single camera with cameraId is used.
            List<FFCamera> cameras = branchId != 0 ? ffCameraService.GetAllCamerasByBranchId(branchId).ToList() : (selectedRegionID != "" ? ffCameraService.GetCameras(w => allSiteTagBranchID.Contains(w.BranchId)).ToList() : ffCameraService.GetCameras(w => w.ID == cameraId).ToList());
            // A value of -1 in any selector means every camera: the caller's company for ordinary
            // roles, or the whole system for superadmin.
            if ((branchId == -1 || cameraId == -1) || selectedRegionID == "-1")
            {
                if (Role != "superadmin")
                {
                    company = companyService.GetCompany(CompanyCode);
                    cameras = ffCameraService.GetCameras(w => w.CompanyCode == CompanyCode).ToList();
                }
                else
                {
                    cameras = ffCameraService.GetAllCameras().ToList();
                }
            }
            var allCamID = cameras.Select(s => s.ID);
            IEnumerable<long> allCamBranchID = cameras.Select(s => s.BranchId);
            List<long> allBranchID = cameras.Select(s => s.BranchId).ToList();
            // This holds branchId itself when such a branch exists, and it filters POS rows in the
            // single-branch case.
            List<long> thisBranchDetails = ffBranchService.GetBranches(wa => wa.ID == branchId).ToList().Select(s => s.ID).ToList();

            // The chart label is the first camera's branch name, else the camera's name, else the
            // region tag text.
            string branchName = branchId != 0 ? cameras.Select(s => s.BranchName).FirstOrDefault() : (cameraId != 0 ? cameras.Select(s => s.CameraName).FirstOrDefault() : selectedRegionID);
            List<FFCameraHourlyValue> hourPassengerIO = new List<FFCameraHourlyValue>();
            List<FFReportSummaryDaily> dayPassengerIO = new List<FFReportSummaryDaily>();
            List<FFEPosTransactionData> posTransaction = new List<FFEPosTransactionData>();
            List<BranchSummaryHourlyReportViewModel> branchSummaryHourlyReportViewModels = new List<BranchSummaryHourlyReportViewModel>();
            List<BranchSummaryDailyReportViewModel> branchSummaryDailyReportViewModels = new List<BranchSummaryDailyReportViewModel>();
            List<object> benchmarks = new List<object>();
            List<FFBranchOperatingHour> allBranchOperatingHour = ffBranchOperatingHourService.GetBranchOperatingHour(w => allBranchID.Contains(w.BranchId));
            List<int> offDay = allBranchOperatingHour.Where(w => w.isDayOff).ToList().Select(s => s.Day).ToList();
            // For each weekday with at least one open branch, this takes the smallest start hour
            // across branches; the next line takes the largest end hour.
            var earliestHour = allBranchOperatingHour.Where(w => !w.isDayOff).GroupBy(g => g.Day).ToList().Select(s => new { day = s.Key, hour = s.Select(ss => ss.StartTime.Hour).Min() }).ToList();
            var latestHour = allBranchOperatingHour.Where(w => !w.isDayOff).GroupBy(g => g.Day).ToList().Select(s => new { day = s.Key, hour = s.Select(ss => ss.EndTime.Hour).Max() }).ToList();
            List<int> fullWeek = new List<int>() { 1, 2, 3, 4, 5, 6, 0 };
            // Off days are the weekdays, numbered as DayOfWeek casts (Sunday = 0), that have no
            // open record in any branch. If only Monday to Friday rows are open, offDay is {6, 0}.
            // This replaces the value computed two lines above.
            offDay = fullWeek.Except(allBranchOperatingHour.Where(w => !w.isDayOff).GroupBy(g => g.Day).Select(s => s.Key)).ToList();


            hourPassengerIO = ffCameraHourlyValueService.GetMany(w => allCamID.Contains(w.CameraId) && w.ValueDateTime >= start && w.ValueDateTime < end).ToList();
            // end.AddDays(-1) undoes the extra day, so these reports receive the last requested
            // day as their end.
            branchSummaryHourlyReportViewModels = ffbranchSummaryHourlyReportService.GetBranchHourlyWeeklyReports(CompanyCode, start, end.AddDays(-1), firstdayofweek);
            branchSummaryDailyReportViewModels = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReport(CompanyCode, start, end.AddDays(-1)).ToList();
            // Every hour in [start, end) gets a placeholder when no record has that exact time.
            // This guarantees a group, and so an output row, for each period even when no data
            // exists.
            for (DateTime i = start; i < end; i = i.AddHours(1))
            {
                if (hourPassengerIO.Find(f => f.ValueDateTime == i) == null)
                {
                    hourPassengerIO.Add(new FFCameraHourlyValue { ValueDateTime = i });
                }
            }

            // GroupBy keeps first-occurrence order, so sorting here makes the output rows
            // chronological.
            hourPassengerIO = hourPassengerIO.OrderBy(o => o.ValueDateTime).ToList();
            // Daily summaries are only needed outside hourly mode, where they feed the daily
            // turn-in rate.
            if (period != 1) dayPassengerIO = ffReportSummaryDailyService.GetMany(w => allCamID.Contains(w.CameraId) && w.Date >= startTimestamp && w.Date < endTimestamp).ToList();

            IEnumerable<long> allCamBranchId = cameras.Select(s => s.BranchId);
            // POS rows use the same scope precedence as the cameras. For -1 and single-camera
            // scope they come from the cameras' branches, for branch scope from thisBranchDetails,
            // and otherwise from the region's branches.
            posTransaction = ffEPosTransactionDataService.GetMany(w => (branchId == -1 || cameraId == -1 || selectedRegionID == "-1") ? allCamBranchId.Contains(w.BranchId) && w.Timestamp >= startTimestamp && w.Timestamp < endTimestamp : (branchId != 0 ? thisBranchDetails.Contains(w.BranchId) && w.Timestamp >= startTimestamp && w.Timestamp < endTimestamp : (cameraId != 0 ? allCamBranchId.Contains(w.BranchId) && w.Timestamp >= startTimestamp && w.Timestamp < endTimestamp : (allSiteTagBranchID.Contains(w.BranchId) && w.Timestamp >= startTimestamp && w.Timestamp < endTimestamp)))).ToList();
            // The hourly key "HH:mm:ss" carries no date, so the same clock hour on different days
            // falls into one group and is summed. For example, 09:00:00 on both days of a two-day
            // range gives a single row.
            string datetimeString = param % 10 == 1 ? "HH:mm:ss" : (param % 10 == 2 ? "ddd dd/MM/yyyy" : "Week");
            // In weekly mode the times are shifted by (Jan 1 - financial start), so the financial
            // start lands in week 1; for a 1 April start in a non-leap year the shift is -90 days.
            // Each hourly group is then left-joined to the daily group with the same key, and oo
            // is null when no daily data matched.
            var groups = hourPassengerIO.GroupBy(w => period == 3 ? calendar.GetWeekOfYear(w.ValueDateTime.Add(newyear - myyear), CalendarWeekRule.FirstDay, firstdayofweek).ToString() : w.ValueDateTime.ToString(datetimeString)).GroupJoin(dayPassengerIO.GroupBy(ww => period == 3 ? calendar.GetWeekOfYear(Utility.ConvertToDateTime(ww.Date).Add(newyear - myyear), CalendarWeekRule.FirstDay, firstdayofweek).ToString() : Utility.ConvertToDateTime(ww.Date).ToString(datetimeString)), o => o.Key, oo => oo.Key, (o, oo) => new { o = o, oo = oo }).SelectMany(temp => temp.oo.DefaultIfEmpty(), (temp, o) => new { oo = temp.oo.FirstOrDefault(), o = temp.o }).ToList();
            // Branch hourly reports, branch daily summaries and POS rows are grouped by the same
            // key format, so each can be looked up by a.o.Key inside the loop.
            List<IGrouping<string,BranchSummaryHourlyReportViewModel>> grouphourlyReportViewModel = branchSummaryHourlyReportViewModels.Where(w => allBranchID.Contains(w.BranchId)).GroupBy(g => period == 3 ? calendar.GetWeekOfYear(g.ValueDateTime, CalendarWeekRule.FirstDay, firstdayofweek).ToString() : g.ValueDateTime.ToString(datetimeString)).ToList();
            List<IGrouping<string, BranchSummaryDailyReportViewModel>> groupBranchSummary = branchSummaryDailyReportViewModels.Where(w => allBranchID.Contains(w.BranchId)).GroupBy(g => period == 3 ? calendar.GetWeekOfYear(Utility.ConvertToDateTime(g.Date), CalendarWeekRule.FirstDay, firstdayofweek).ToString() : Utility.ConvertToDateTime(g.Date).ToString(datetimeString)).ToList();
            List<IGrouping<string, FFEPosTransactionData>> posTransactionGroup = posTransaction.GroupBy(w => period == 3 ? calendar.GetWeekOfYear(Utility.ConvertToDateTime(w.Timestamp), CalendarWeekRule.FirstDay, firstdayofweek).ToString() : Utility.ConvertToDateTime(w.Timestamp).ToString(datetimeString)).ToList();
            foreach (var a in groups)
            {
                List<IGrouping<string, FFEPosTransactionData>> posTransactionTemp = posTransactionGroup.FindAll(w => w.Key == a.o.Key);
                if(period != 3)
                {
                    // The key is parsed back with the format it was built from, which gives
                    // midnight for daily keys. Hourly mode skips the check that follows.
                    DateTime tempDatetime = DateTime.ParseExact(a.o.Key, datetimeString, null);
                    if (period != 1 && tempDatetime.Hour != 0) //Inside this few hours data only use for calculate
                        continue;
                }
                IGrouping<string, FFEPosTransactionData> posTran = posTransactionGroup.FindAll(w => w.Key == a.o.Key).FirstOrDefault();
                // This sums the three Wi-Fi dwell buckets of the first branch summary in this
                // period, or gives 0 when no summary exists.
                int tagWifiCount = groupBranchSummary.Find(w => w.Key == a.o.Key) != null ? groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().FifteenMinWifiCount + groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().ThirteenMinWifiCount + groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().OverWifiCount : 0;
                // ValueIn is split by each bucket's share of the Wi-Fi count. With ValueIn 200 and
                // buckets 30/10/10 (total 50), the three durations are 120, 40 and 40.
                double visitDuration15 = tagWifiCount > 0 ? Math.Round((groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().ValueIn * groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().FifteenMinWifiCount * 1.0 / tagWifiCount), 0): 0;
                double visitDuration30 = tagWifiCount > 0 ? Math.Round((groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().ValueIn * groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().ThirteenMinWifiCount * 1.0 / tagWifiCount), 0)  : 0;
                double visitDurationOver = tagWifiCount > 0 ? Math.Round((groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().ValueIn * groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().OverWifiCount * 1.0 / tagWifiCount), 0)  : 0;
                // In plus outside traffic is checked first so that the hourly turn-in rate never
                // divides by zero.
                int personInOut = a.o.Sum(s => s.ValueIn) + a.o.Sum(s => s.OutsideTraffic);
                // For branch or region scope, ValueIn comes from the branch hourly report when one
                // exists for the key; otherwise it is the camera sum. The hourly TurnInRate is in
                // / (in + outside) × 100, so 30 in and 70 outside gives 30.00. The daily rate is
                // the average of the daily summaries, and the weekly rate is 0. ReturningCust is
                // (weekly + monthly) × 100 / (new + weekly + monthly), so 10/20/10 gives 75.00.
                // SalesConversion and AverageSalesVolume divide POS transactions and sales by
                // ValueIn, and are 0 when ValueIn is 0.
                analytics.Add(new AnalyticsDataNew
                {
                    Name = branchName,
                    Day = a.o.Select(s => s.Day).Max(),
                    Datetime = (period == 3 ? "Week " + a.o.Key : a.o.Key),
                    ValueIn = cameraId == 0 && grouphourlyReportViewModel.Find(w => w.Key == a.o.Key) != null ? grouphourlyReportViewModel.Find(w => w.Key == a.o.Key).Sum(s=>s.ValueIn) : a.o.Sum(s => s.ValueIn),
                    ValueOut = a.o.Sum(s => s.ValueOut),
                    OutsideTraffic = a.o.Sum(s => s.OutsideTraffic),
                    TurnInRate = period == 1 && personInOut > 0 ? Math.Round((a.o.Sum(s => s.ValueIn) * 1.0 / (a.o.Sum(s => s.ValueIn) + a.o.Sum(s => s.OutsideTraffic))) * 100, 2) : (period == 2 && a.oo != null ? Math.Round(a.oo.Average(w => w.TurnInRate), 2) : 0),
                    ReturningCust = !(groupBranchSummary.Find(w => w.Key == a.o.Key) == null) ? (groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().ValueIn == 0 ? 0 : ( (groupBranchSummary.Find(w => w.Key == a.o.Key).Sum(w => w.WeeklyCustomer) + groupBranchSummary.Find(w => w.Key == a.o.Key).Sum(w => w.MonthlyCustomer) + groupBranchSummary.Find(w => w.Key == a.o.Key).Sum(w => w.NewCustomer)) <= 0 ? 0 : Math.Round(((groupBranchSummary.Find(w => w.Key == a.o.Key).Sum(w => w.WeeklyCustomer) + groupBranchSummary.Find(w => w.Key == a.o.Key).Sum(w => w.MonthlyCustomer)) * 100.0 / ((double)groupBranchSummary.Find(w => w.Key == a.o.Key).Sum(w => w.NewCustomer) + groupBranchSummary.Find(w => w.Key == a.o.Key).Sum(w => w.WeeklyCustomer) + groupBranchSummary.Find(w => w.Key == a.o.Key).Sum(w => w.MonthlyCustomer )  )), 2))): 0,
                    VisitDuration15 =  visitDuration15,
                    VisitDuration30 =  visitDuration30,
                    VisitDurationOver =  visitDurationOver,
                    AverageVisitDuration = groupBranchSummary.Find(w => w.Key == a.o.Key) != null ? Math.Round(groupBranchSummary.Find(w => w.Key == a.o.Key).FirstOrDefault().AverageVisitDuration, 2) : 0,
                    TotalSales = posTransactionGroup.FindAll(w => w.Key == a.o.Key).Count > 0 ? posTransactionGroup.FindAll(w => w.Key == a.o.Key).FirstOrDefault().Sum(s => s.SalesAmount) : 0,
                    SalesConversion = posTransactionGroup.FindAll(w => w.Key == a.o.Key).Count > 0 && a.o.Sum(s => s.ValueIn) > 0 ? Math.Round(posTransactionGroup.FindAll(w => w.Key == a.o.Key).FirstOrDefault().Sum(s => s.TransactionCount) / (a.o.Sum(s => s.ValueIn) * 1.0) * 100, 2) : 0,
                    AverageSalesVolume = posTransactionGroup.FindAll(w => w.Key == a.o.Key).Count > 0 && a.o.Sum(s => s.ValueIn) > 0 ? Math.Round(posTransactionGroup.FindAll(w => w.Key == a.o.Key).FirstOrDefault().Sum(s => s.SalesAmount) / (a.o.Sum(s => s.ValueIn) * 1.0), 2) : 0,
                    TransactionCount = posTransactionGroup.FindAll(w => w.Key == a.o.Key).Count > 0 ? posTransactionGroup.FindAll(w => w.Key == a.o.Key).FirstOrDefault().Sum(s => s.TransactionCount) : 0,
                    Time = Time
                });
                
            }
            // All is used only to visit every row, because the lambda always returns true. NewCust
            // becomes the remainder of ReturningCust, so 75 gives 25, and it stays 0 when ValueIn
            // is 0.
            analytics.All(a => {
                a.NewCust =   a.ValueIn != 0 ? Math.Round(100 - (double)a.ReturningCust, 2) : 0;
                return true;
            });
            IEnumerable<AnalyticsDataNew> onlyWeekDayAnalytics = analytics.Where(w => offDay.Contains((int)DateTime.ParseExact(w.Datetime, datetimeString, null).DayOfWeek));
            // In hourly mode, a row whose hour is before the earliest opening hour or after the
            // latest closing hour for its Day gets ValueIn, ValueOut and AverageVisitDuration set
            // to -1. For example, with hours 9 to 18, 08:00 and 19:00 are marked but 18:00 is
            // kept. Days without operating hours are left alone. In daily mode, rows on off days
            // get ValueIn and ValueOut set to -1. Both cases call ToList first, so the rows are
            // selected before any of them change.
            if(period == 1) analytics.Where(w => { var earliest = earliestHour.Find(f => f.day == w.Day); var latest = latestHour.Find(f => f.day == w.Day); if (earliest == null || latest == null) return false; var hour = DateTime.ParseExact(w.Datetime, datetimeString, null).Hour; return hour < earliest.hour || hour > latest.hour; }).ToList().All(e => { e.ValueIn = -1; e.ValueOut = -1; e.AverageVisitDuration = -1; return true; });
            else if(period == 2 ) analytics.Where(w => offDay.Contains((int)DateTime.ParseExact(w.Datetime, datetimeString, null).DayOfWeek)).ToList().All(e => { e.ValueIn = -1; e.ValueOut = -1;  return true; });
            // AllowGet lets the chart fetch this JSON with a GET request.
            JsonResult data = new JsonResult()
            {
                Data = analytics,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet,
            };
            return data;
        }
        #endregion
    }

}
