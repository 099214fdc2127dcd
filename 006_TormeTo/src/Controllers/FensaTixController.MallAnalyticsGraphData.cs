/*
 * Builds JSON chart points of in and out counts, visit duration, returning and new customer
 * shares, and outside traffic for one branch, corridor or zone. It parses the date range in the
 * company's configured day/month order and picks a source by testing branchId, then corridor, then
 * zone. The last digit of param sets the granularity: 1 is hourly, 3 is weekly, and anything else
 * is daily. The first switch fills one raw list and sets dataType; the second switch reads only
 * the list named by dataType and groups and sums it by time label. Points outside operating hours
 * (hourly) or on days off (param digit 2) are then overwritten with -1.
 */
using TormeTo.Helper;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Data.Entity;
using System.Dynamic;
using Newtonsoft.Json;
using System.Security.Claims;
using System.Web.SessionState;
using System.Data.Entity.Validation;
using System.Collections;
using System.Security.Cryptography;
using ICSharpCode.SharpZipLib.Zip;
using TormeTo.Models;
using System.Globalization;
using System.Linq.Expressions;
using System.Windows.Interop;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Dates arrive as strings in the company's DateFormat. If none of branchId, corridor or
        /// zone is positive, dataType stays empty, neither switch case matches, and an empty array
        /// is returned.
        /// </summary>
        public JsonResult AnalyticsAIONewMall1(string startDate, string endDate, int param, long branchId = 0, string selectedRegionID = "", string dateType = "none", long Time = 0, long corridor = 0, long zone = 0)
        {
            string dataType = "";
            // The company setting drives the first weekday, the date parsing format and the
            // financial date, so every later parse depends on it.
            CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.Company.CompanyCode == MyHelper.CompanyCode);

            // Any FirstDayOfWeek text other than the six listed names, including null, falls
            // through to Sunday. This weekday is used only for the weekly grouping further down.
            DayOfWeek firstdayofweek = companySetting.FirstDayOfWeek == "Monday" ? DayOfWeek.Monday :
                                                                    companySetting.FirstDayOfWeek == "Tuesday" ? DayOfWeek.Tuesday :
                                                                    companySetting.FirstDayOfWeek == "Wednesday" ? DayOfWeek.Wednesday :
                                                                    companySetting.FirstDayOfWeek == "Thursday" ? DayOfWeek.Thursday :
                                                                    companySetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday :
                                                                    companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday :
                                                                    DayOfWeek.Sunday;

            // FinancialWeekDate must use the same day/month order as the request dates, otherwise
            // ParseExact throws FormatException.
            DateTime financialDate = DateTime.ParseExact(companySetting.FinancialWeekDate, companySetting.DateFormat == "monthFirst" ? "MM/dd/yyyy" : "dd/MM/yyyy", null);

            DateTime start = companySetting.DateFormat == "monthFirst" ? DateTime.ParseExact(startDate, "MM/dd/yyyy", null) : DateTime.ParseExact(startDate, "dd/MM/yyyy", null);
            // One day is added so the range is half-open and covers the whole end date: an end
            // date of the 5th becomes midnight of the 6th, and every filter below uses `< end`.
            DateTime end = companySetting.DateFormat == "monthFirst" ? DateTime.ParseExact(endDate, "MM/dd/yyyy", null).AddDays(1) : DateTime.ParseExact(endDate, "dd/MM/yyyy", null).AddDays(1);

            // These week numbers always start on Sunday, whatever the company's FirstDayOfWeek is.
            int startWeek = calendar.GetWeekOfYear(start, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);
            int endWeek = calendar.GetWeekOfYear(end, CalendarWeekRule.FirstDay, DayOfWeek.Sunday);

            long startTimestamp = Utility.ConvertToTimestamp(start);
            long endTimestamp = Utility.ConvertToTimestamp(end);

            List<ViewModel.AnalyticsDataNew> AIO = new List<ViewModel.AnalyticsDataNew>();

            // This uses the start year with the financial date's month and day. A February 29
            // financial date with a non-leap start year makes this constructor throw
            // ArgumentOutOfRangeException.
            var firstDay = new DateTime(start.Year, financialDate.Month, financialDate.Day);

            // This counts the whole weeks before the financial start day. For example, day-of-year
            // 60 gives floor(60 / 7) = 8, so week 10 becomes week 18.
            decimal lastJanWeek1Count = Math.Floor(Convert.ToDecimal(firstDay.DayOfYear) / 7);

            endWeek += Convert.ToInt16(lastJanWeek1Count);
            startWeek += Convert.ToInt16(lastJanWeek1Count);

            // These are the site tags whose tagName equals selectedRegionID; their branch IDs are
            // projected on the next line.
            List<SiteTag> siteTag = siteTagService.GetSiteTagDataList(ww => ww.tagName == selectedRegionID);
            

            IEnumerable<long> selectbranches = siteTag.Select(s => s.branchID);
            long CompanyId = companyService.GetCompany(MyHelper.CompanyCode).ID;

            List<long> allBranchID = ffBranchService.GetAllBranches(CompanyId,null).Select(s => s.ID).ToList();

            // Only the ones digit of param matters. For example, 21 gives 1 (hourly), 12 gives 2
            // (daily) and 3 gives weekly.
            int param2 = param % 10;

            var FFCameraListByCompanyCode = ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode).ToList();

            // This camera's branch is the fallback for operating hours when the company has no
            // branches.
            var bIDforCorridor = ffCameraService.getCamerabyCompanyCode(MyHelper.CompanyCode).BranchId;

            List<long> SelectBranch = ffBranchService.GetBranches(w => w.ID == branchId).ToList().Select(s => s.ID).ToList();
            List<FFCameraHourlyValue> CameraHourlyValue = new List<FFCameraHourlyValue>();

            List<FFReportSummaryDaily> ReportSummaryDaily = new List<FFReportSummaryDaily>();
            List<BranchSummaryHourlyReportViewModel> branchSummaryHourlyReportViewModel = new List<BranchSummaryHourlyReportViewModel>();
            List<BranchSummaryDailyReportViewModel> ffbranchSummaryDailyReportViewModel = new List<BranchSummaryDailyReportViewModel>();
            List<FFZoneHourly> ffZoneHourlies = new List<FFZoneHourly>();
            List<FFZoneDaily> ffZoneDailies = new List<FFZoneDaily>();

            // Operating hours are loaded for every branch of the company, not just the selected
            // one, so the open window below spans all of them.
            List<FFBranchOperatingHour> branchOperatingHours = ffBranchOperatingHourService.GetBranchOperatingHour(w => allBranchID.Count() == 0 ? w.BranchId == bIDforCorridor : allBranchID.Contains(w.BranchId));

            // The Day values are later compared with DayOfWeek as an integer, so they match only
            // on the numbering where Sunday is 0 and Saturday is 6.
            List<int> offDay = branchOperatingHours.Where(w => w.isDayOff).ToList().Select(s => s.Day).ToList();

            // This is the earliest opening hour and the latest closing hour across all open rows.
            // If no row is open, Min and Max on the empty sequence throw
            // InvalidOperationException.
            var earliestHour = branchOperatingHours.Where(w => w.isDayOff == false).Select(s => s.StartTime.Hour).Min();

            var latestHour = branchOperatingHours.Where(w => w.isDayOff == false).Select(s => s.EndTime.Hour).Max();

            switch (param2)
            {
                case 1:

                    if (branchId > 0)
                    {
                        // The hourly branch query receives the inclusive end date (end minus the
                        // added day), while the corridor and zone queries use the exclusive end.
                        branchSummaryHourlyReportViewModel = ffbranchSummaryHourlyReportService.GetBranchHourlyWeeklyReportsBySelectedBranch(branchId, start, end.AddDays(-1), firstdayofweek).ToList();
                        dataType = "branchHourly";
                    }
                    else if (corridor > 0)
                    {
                        // A corridor can include several cameras, so one hour can have several
                        // rows; they are summed when grouped by ValueDateTime.
                        CameraHourlyValue = ffCameraHourlyValueService.GetCameraHourlyValues(w => w.ValueDateTime >= start && w.ValueDateTime < end
                        && w.Camera.FFCorridors.Any(c => c.Id == corridor)).ToList();

                        dataType = "corridorHourly";
                    }
                    else if (zone > 0)
                    {
                        ffZoneHourlies = ffZoneHourlyService.GetMany(w => w.ZoneID == zone
                        && w.ValueDateTime >= start && w.ValueDateTime < end).ToList();
                        dataType = "zoneHourly";
                    }

                    // Every list is padded with one item per missing hour in [start, end), so the
                    // chart has a point for each hour even without data. Only the list named by
                    // dataType is read afterward. Each Find is a linear scan, so the cost grows
                    // with hours times rows.
                    for (DateTime dateTime = start; dateTime < end; dateTime = dateTime.AddHours(1))
                    {
                        //Convert the rest of the default hourly value to 0 instead of -1 as default
                        if (CameraHourlyValue.Find(f => f.ValueDateTime == dateTime) == null)
                        {
                            CameraHourlyValue.Add(new FFCameraHourlyValue { ValueDateTime = dateTime });
                        }

                        if (ffZoneHourlies.Find(f => f.ValueDateTime == dateTime) == null)
                        {
                            ffZoneHourlies.Add(new FFZoneHourly { ValueDateTime = dateTime });
                        }

                        if (branchSummaryHourlyReportViewModel.Find(f => f.ValueDateTime == dateTime) == null)
                        {
                            branchSummaryHourlyReportViewModel.Add(new BranchSummaryHourlyReportViewModel { ValueDateTime = dateTime });
                        }
                    }

                    // The filler items are appended at the end, so sorting restores chronological
                    // order before grouping.
                    CameraHourlyValue = CameraHourlyValue.OrderBy(o => o.ValueDateTime).ToList();
                    ffZoneHourlies = ffZoneHourlies.OrderBy(o => o.ValueDateTime).ToList();
                    branchSummaryHourlyReportViewModel = branchSummaryHourlyReportViewModel.OrderBy(o => o.ValueDateTime).ToList();

                    break;

                default:

                    if (branchId > 0)
                    {
                        // The daily and weekly branch query gets the exclusive end, unlike the
                        // hourly one.
                        ffbranchSummaryDailyReportViewModel = ffbranchSummaryDailyReportService.GetBranchSummaryWeeklyReportWithSelectedBranch(branchId, start, end).ToList();
                        dataType = "branchDailyWeekly";
                    }
                    else if (corridor > 0)
                    {
                        // The daily corridor summary stores Date as a timestamp, so it is filtered
                        // against the converted bounds rather than the DateTime values.
                        ReportSummaryDaily = ffReportSummaryDailyService.GetMany(w => w.Date >= startTimestamp && w.Date < endTimestamp
                        && w.Camera.FFCorridors.Any(c => c.Id == corridor)).ToList();
                        dataType = "corridorDailyWeekly";
                    }
                    else if (zone > 0)
                    {
                        ffZoneDailies = ffZoneDailyService.GetMany(w => w.ZoneID == zone && w.ValueDateTime >= start && w.ValueDateTime < end).ToList();
                        dataType = "zoneDailyWeekly";
                    }

                    break;
            }

            // The label format follows the granularity. Hourly labels keep only the time of day,
            // so hours on different days produce the same label. Weekly gets a fixed "Week"
            // format, because its labels are built by hand.
            string datetimeString = param % 10 == 1 ? "HH:mm:ss" : (param % 10 == 2 ? "ddd dd/MM/yyyy" : "Week");

            switch (dataType)
            {
                case "branchHourly":
                    // The filler rows added during padding have no BranchName, so their points get
                    // a null Name.
                    AIO = branchSummaryHourlyReportViewModel.GroupBy(w => new
                    {
                        datetime = w.ValueDateTime,
                        BranchId = w.BranchId,
                        BranchName = w.BranchName
                    }).Select(x => new ViewModel.AnalyticsDataNew

                    {
                        Name = x.Key.BranchName,
                        Datetime = x.Key.datetime.ToString(datetimeString),
                        ValueIn = x.Sum(y => y.ValueIn),
                        ValueOut = x.Sum(y => y.ValueOut),
                        Time = Time
                    }).ToList();

                    break;
                case "corridorHourly":

                    // The corridor name is looked up once and shared by every point. It is null if
                    // no corridor matches.
                    var corridorName = fFCorridorService.GetMany(x => x.Id == corridor).Select(x => x.Name).FirstOrDefault();

                    AIO = CameraHourlyValue.GroupBy(w => new
                    {
                        datetime = w.ValueDateTime
                    }).Select(x => new ViewModel.AnalyticsDataNew
                    {
                        Name = corridorName,
                        Datetime = x.Key.datetime.ToString(datetimeString),
                        ValueIn = x.Sum(y => y.ValueIn),
                        ValueOut = x.Sum(y => y.ValueOut),
                        Time = Time
                    }).ToList();

                    break;
                case "zoneHourly":

                    var zoneName = zoneService.GetMany(x => x.ID == zone).Select(x => x.Name).FirstOrDefault();

                    AIO = ffZoneHourlies.GroupBy(w => new
                    {
                        datetime = w.ValueDateTime,
                        ZoneId = w.ZoneID
                    }).Select(x => new ViewModel.AnalyticsDataNew
                    {
                        Name = zoneName,
                        Datetime = x.Key.datetime.ToString(datetimeString),
                        OutsideTraffic = x.Sum(y => y.OutsideTraffic),
                        Time = Time
                    }).ToList();

                    break;

                case "branchDailyWeekly":

                    // A weekly request groups days by week of year, using the company's first
                    // weekday and the FirstDay rule. The label is "Week N".
                    if (param2 == 3)
                    {
                        AIO = ffbranchSummaryDailyReportViewModel.GroupBy(w => new
                        {
                            datetime = calendar.GetWeekOfYear(Utility.ConvertToDateTime(w.Date), CalendarWeekRule.FirstDay, firstdayofweek),
                            BranchId = w.BranchId,
                            BranchName = w.BranchName
                        }).Select(x => new ViewModel.AnalyticsDataNew

                        {
                            Name = x.Key.BranchName,
                            Datetime = "Week " + x.Key.datetime.ToString(),
                            ValueIn = x.Sum(y => y.ValueIn),
                            ValueOut = x.Sum(y => y.ValueOut),
                            AverageVisitDuration = x.Sum(y => y.AverageVisitDuration),

                            ReturningCust = x.Sum(y => y.ValueIn) <= 0 ? 0 : (x.Sum(y => y.WeeklyCustomer) + x.Sum(y => y.MonthlyCustomer) + x.Sum(y => y.NewCustomer)) > 0 ? Math.Round(((x.Sum(y => y.WeeklyCustomer) + x.Sum(y => y.MonthlyCustomer)) * 100.0) / ((x.Sum(y => y.WeeklyCustomer) + x.Sum(y => y.MonthlyCustomer) + x.Sum(y => y.NewCustomer))), 2) : 0,
                            NewCust = 0.0,
                            Time = Time
                        }).ToList();

                        // All is used as a loop: the lambda always returns true, so every point is
                        // visited. NewCust becomes the complement, for example 100 − 40.00 =
                        // 60.00, or 0 when ValueIn is 0.
                        AIO.All(a =>
                        {
                            a.NewCust = a.ValueIn != 0 ? Math.Round(100 - a.ReturningCust, 2) : 0.0;
                            return true;
                        });
                    }

                    else
                    {
                        // A daily request groups by the converted calendar date, so its labels
                        // parse back to a day of the week below.
                        AIO = ffbranchSummaryDailyReportViewModel.GroupBy(w => new
                        {
                            datetime = Utility.ConvertToDateTime(w.Date),
                            BranchId = w.BranchId,
                            BranchName = w.BranchName
                        }).Select(x => new ViewModel.AnalyticsDataNew

                        {
                            Name = x.Key.BranchName,
                            Datetime = x.Key.datetime.ToString(datetimeString),
                            ValueIn = x.Sum(y => y.ValueIn),
                            ValueOut = x.Sum(y => y.ValueOut),
                            AverageVisitDuration = x.Sum(y => y.AverageVisitDuration),

                            ReturningCust = x.Sum(y => y.ValueIn) <= 0 ? 0 : (x.Sum(y => y.WeeklyCustomer) + x.Sum(y => y.MonthlyCustomer) + x.Sum(y => y.NewCustomer)) > 0 ? Math.Round(((x.Sum(y => y.WeeklyCustomer) + x.Sum(y => y.MonthlyCustomer)) * 100.0) / (x.Sum(y => y.WeeklyCustomer) + x.Sum(y => y.MonthlyCustomer) + x.Sum(y => y.NewCustomer)), 2) : 0,
                            NewCust = 0.0,
                            Time = Time
                        }).ToList();

                        AIO.All(a =>
                        {
                            a.NewCust = a.ValueIn != 0 ? Math.Round(100 - a.ReturningCust, 2) : 0.0;
                            return true;
                        });
                    }

                    break;
                case "corridorDailyWeekly":
                    // As with branches, a weekly corridor request groups by week number and a
                    // daily one by date. Only in and out totals are produced.
                    var corridorName2 = fFCorridorService.GetMany(x => x.Id == corridor).Select(x => x.Name).FirstOrDefault();

                    AIO = param2 == 3 ?
                           ReportSummaryDaily.GroupBy(w => new
                           {
                               datetime = calendar.GetWeekOfYear(Utility.ConvertToDateTime(w.Date), CalendarWeekRule.FirstDay, firstdayofweek),
                           }).Select(x => new ViewModel.AnalyticsDataNew

                           {
                               Name = corridorName2,
                               Datetime = "Week " + x.Key.datetime.ToString(),
                               ValueIn = x.Sum(y => y.ValueIn),
                               ValueOut = x.Sum(y => y.ValueOut),
                               Time = Time

                           }).ToList() :

                           ReportSummaryDaily.GroupBy(w => new
                           {
                               datetime = Utility.ConvertToDateTime(w.Date)
                           }).Select(x => new ViewModel.AnalyticsDataNew
                           {
                               Name = corridorName2,
                               Datetime = x.Key.datetime.ToString(datetimeString),

                               ValueIn = x.Sum(y => y.ValueIn),
                               ValueOut = x.Sum(y => y.ValueOut),
                               Time = Time
                           }).ToList();

                    break;

                case "zoneDailyWeekly":

                    var zoneName2 = zoneService.GetMany(x => x.ID == zone).Select(x => x.Name).FirstOrDefault();

                    // The weekly zone branch takes the name from each row's Zone navigation
                    // property, while the daily branch uses the name looked up just above.
                    AIO = param2 == 3 ? ffZoneDailies.GroupBy(w => new
                    {
                        datetime = calendar.GetWeekOfYear(w.ValueDateTime, CalendarWeekRule.FirstDay, firstdayofweek),
                        ZoneId = w.ZoneID,
                        ZoneName = w.Zone.Name
                    }).Select(x => new ViewModel.AnalyticsDataNew
                    {
                        Name = x.Key.ZoneName,
                        Datetime = "Week " + x.Key.datetime.ToString(),
                        OutsideTraffic = x.Sum(y => y.OutsideTraffic),
                        Time = Time
                    }).ToList() : ffZoneDailies.GroupBy(w => new
                    {
                        datetime = w.ValueDateTime,
                        ZoneId = w.ZoneID
                    }).Select(x => new ViewModel.AnalyticsDataNew
                    {
                        Name = zoneName2,
                        Datetime = x.Key.datetime.ToString(datetimeString),
                        OutsideTraffic = x.Sum(y => y.OutsideTraffic),
                        Time = Time
                    }).ToList();

                    break;
            }

            // The labels are parsed back with the same format they were written in. The Week
            // format is never parsed by the marking steps, because neither step applies to weekly
            // requests.
            var min = AIO.Where(w => offDay.Contains(Convert.ToInt32(DateTime.ParseExact(w.Datetime, datetimeString, null).DayOfWeek)));

            if (param2 == 1)
            {
                // An hourly label parses to today's date with the original hour. Hours before the
                // earliest opening or after the latest closing hour get -1. For example, with
                // opening hours 10 to 22, 09:00 and 23:00 are marked and 22:00 is kept.
                // OutsideTraffic is not touched.
                AIO.Where(w => DateTime.ParseExact(w.Datetime, datetimeString, null).Hour < earliestHour || DateTime.ParseExact(w.Datetime, datetimeString, null).Hour > latestHour)
                    .ToList().ForEach(e => { e.ValueIn = -1; e.ValueOut = -1; e.AverageVisitDuration = -1; });
            }
            else if (param2 == 2)
            {
                // A daily point whose weekday is in the days-off list gets -1 for ValueIn and
                // ValueOut.
                AIO.Where(w => offDay.Contains(Convert.ToInt32(DateTime.ParseExact(w.Datetime, datetimeString, null).DayOfWeek))).ToList().ForEach(e => { e.ValueIn = -1; e.ValueOut = -1; });
            }

            // AllowGet lets this JSON be returned to GET requests; without it MVC refuses to
            // return the result for a GET.
            return new JsonResult()
            {
                Data = AIO,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
        }
    }
}
