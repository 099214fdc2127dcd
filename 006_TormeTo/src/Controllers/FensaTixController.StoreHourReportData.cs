/*
 * Builds the JSON data for a store-hour report on one branch. It reads the company's week
 * settings, checks the branch against the branches the user may see, and applies an optional
 * region filter. It then loads daily and hourly traffic from the report services for the four
 * weeks before the report, for the report range itself and for a derived seven-day window. From
 * these it makes weekday and weekend hour profiles of footfall against outside traffic. For each
 * report day it finds the busy hours and suggests opening and closing times, with the expected
 * footfall gain or the labour hours saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Models;
using TormeTo.ViewModel;
using TormeTo.Helper;
using Language.Resources;
using TormeTo.Enums;
using System.Web.UI.WebControls;
using System.Web.Security;
using System.ServiceProcess;
using Quartz;
using System.Collections;
using PagedList;
using Telerik.Reporting;
using Telerik.Reporting.Processing;
using System.Web.UI;
using Telerik.Reporting.Services;
using System.Globalization;
using PushSharp.Core;
using Newtonsoft.Json;
using System.Drawing;
using System.Drawing.Imaging;
using RabbitMQ.Client;
using System.Dynamic;

namespace TormeTo.Controllers
{
    [Authorize]
    public partial class FensaTixController : Controller
    {
        #region Dashboard
        /// <summary>
        /// Responds to GET with three ChartViewModel entries, or an empty list when the branch is
        /// not visible to the user. Both start and end must be "dd/MM/yyyy" strings, or ParseExact
        /// below throws FormatException. A branchId of 0 skips the four branch queries at 147, but
        /// the later hourly queries still run with 0.
        /// </summary>
        [HttpGet]
        public JsonResult GetStoreHourReport(string start, string end, string selectedRegionID = "", long branchId = 0)
        {

            // Charts are added in a fixed order, which the client relies on by position: weekday
            // profile, weekend profile, then the per-day store-hour rows with the turn-in rate
            // series.
            List<ChartViewModel> viewModel = new List<ChartViewModel>();

            // The company supplies the settings and the ID used for the region lookup, and the
            // same object is passed to the region-aware hourly queries.
            var compositeCompany = ffCompositeService.GetCompanyByBranch(branchId);
            var companySetting = compositeCompany.Setting;

            DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
            string[] FWDate = { "1", "1" };
            // Only the user's Language is read below, to translate the day labels of the
            // store-hour rows.
            var loginUser = userService.GetUser(MyHelper.UserName);

            if (companySetting != null)
            {
                if (companySetting.FinancialWeekDate != null)
                {
                    FWDate = new string[] { companySetting.FinancialWeekDate };
                }


                // The stored day name must match exactly and is case-sensitive. Any other text, or
                // null, falls through to Sunday.
                firstDayOfWeek = companySetting.FirstDayOfWeek == "Monday" ? DayOfWeek.Monday :
                                    companySetting.FirstDayOfWeek == "Tuesday" ? DayOfWeek.Tuesday :
                                    companySetting.FirstDayOfWeek == "Wednesday" ? DayOfWeek.Wednesday :
                                    companySetting.FirstDayOfWeek == "Thursday" ? DayOfWeek.Thursday :
                                    companySetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday :
                                    companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday :
                                    DayOfWeek.Sunday;
            }
            else
            {
                // With no settings row at all the week starts on Monday. This differs from the
                // Sunday fallback used when a setting exists but is unrecognised.
                firstDayOfWeek = DayOfWeek.Monday;
            }

            List<FFBranch> branches = null;
            // This list doubles as the access check at 83. A superadmin gets every branch; other
            // users get only their company's branches.
            if (MyHelper.Role == "superadmin")
                branches = ffCompositeService.GetAllBranches().ToList<FFBranch>();
            else
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false).ToList<FFBranch>();

            //select branch code
            string branchCode = "";
            // The last match wins. branchCode stays "" when branchId is 0 or not in the list.
            for (int i = 0; i < branches.Count; i++)
            {
                if (branches[i].ID == branchId)
                    branchCode = branches[i].BranchCode;
            }
            // A requested branch outside the visible list yields an empty JSON array. branchId 0
            // passes this check.
            if (branchId != 0 && !branches.Any(b => b.ID == branchId))
            {
                return Json(viewModel, JsonRequestBehavior.AllowGet);
            }

            //------------------------Region-----------------------------------
            RegionalSiteViewModel regionalTagSites = new RegionalSiteViewModel();
            List<long> siteIDList = new List<long>();
            bool isCheckRegion = false;          

            // Only the empty string disables the region filter, so any other value, including
            // null, triggers the region lookup.
            if (selectedRegionID != "")
            {
                isCheckRegion = true;
                regionalTagSites = ffCompositeService.GetRegionalTagSiteIDList(compositeCompany.ID, selectedRegionID);
                siteIDList = regionalTagSites.SiteIDList;
            }
            //-----------------------------------------------------------------

            DateTime rptStartDate = DateTime.ParseExact(start, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime rptEndDate = DateTime.ParseExact(end, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // Marks the start of the four-week look-back, e.g. 15/03/2024 gives 16/02/2024. The
            // look-back queries end at rptEndDate minus seven days.
            var lastFourWeekStartDate = rptStartDate.AddDays(-28);
            DateTime lastYearStartDate = new DateTime(rptStartDate.Year - 1, 1, 1);
            DateTime lastYearEndDate = new DateTime();
            if (rptEndDate.Year < rptEndDate.AddDays(3 * 7).Year)
            {
                lastYearEndDate = new DateTime(rptEndDate.AddYears(1).Year, 12, 31);
            }
            else
            {
                lastYearEndDate = new DateTime(rptEndDate.Year, 12, 31);
            }

            FinancialYearVM financialYearDateList = GetFinancialWeekList(rptStartDate, companySetting);//get from year's financial year start date to this year's financial year end date

            //last year financial year start day
            lastYearStartDate = financialYearDateList.LastYear.FinancialStartDate;
            //this year financial year end day
            lastYearEndDate = financialYearDateList.ThisYear.FinancialEndDate;
            #region Week Range

            System.Globalization.Calendar calendar = CultureInfo.CurrentCulture.Calendar;

            // Week number of the report start, counted by Utility.GetWeekCount from the previous
            // financial year's start month and day, using the configured first weekday.
            int weekCount = Utility.GetWeekCount(rptStartDate, financialYearDateList.LastYear.FinancialStartDate.Month, financialYearDateList.LastYear.FinancialStartDate.Day, firstDayOfWeek);
            DateTime yearStartDate = new DateTime(rptStartDate.Year - 1, 1, 1);
            // Finds the Thursday of the week that holds 1 January of the previous calendar year
            // (Thursday is 4). For example, Sunday 1 Jan 2023 gives day = 4, so the Thursday is 5
            // Jan 2023.
            int day = 4 - (int)yearStartDate.DayOfWeek;
            DateTime thuDateInFirstWeek = yearStartDate.AddDays(day);
            int thuDateWeekCount = Utility.GetWeekCount(thuDateInFirstWeek, financialYearDateList.LastYear.FinancialStartDate.Month, financialYearDateList.LastYear.FinancialStartDate.Day, firstDayOfWeek);
            int appendedWeek = weekCount;
            // When that Thursday already counts as week 1 or earlier, one week is taken off so
            // that adding whole weeks lands on the same week number.
            if (thuDateWeekCount <= 1)
            {
                appendedWeek--;
            }
            // Example: Thursday 5 Jan 2023 with weekCount 10 and thuDateWeekCount 1 gives
            // appendedWeek 9, so firstDate is 9 Mar 2023. The window is then Monday 6 Mar to
            // Sunday 12 Mar 2023, the same week number one year earlier.
            DateTime firstDate = thuDateInFirstWeek.AddDays(appendedWeek * 7);
            DateTime lastfirstDate = firstDate.AddDays(-3);
            DateTime lastDate = lastfirstDate.AddDays(6);

            #endregion

            // These start empty so a branchId of 0 leaves them empty and all later groupings and
            // averages fall back to zero.
            List<SummaryDailyVM> summaryDaily = new List<SummaryDailyVM>();
            List<SummaryHourlyVM> summaryhourlyData = new List<SummaryHourlyVM>();
            List<SummaryHourlyVM> summaryhourlyData_isWeedDay_4Weeks = new List<SummaryHourlyVM>();
            List<SummaryHourlyVM> summaryhourlyData_isWeedEnd_4Weeks = new List<SummaryHourlyVM>();


            if (branchId != 0)
            {
                summaryDaily = ffReportSummaryDailyService.GetStoreSummaryDaily(branchId, lastFourWeekStartDate, rptEndDate.AddDays(-7));
                summaryhourlyData = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, rptStartDate, rptEndDate, compositeCompany, isCheckRegion, siteIDList);
                // The boolean picks the subset later passed to GroupWeekdaysHourlyData (true) or
                // GroupWeekEndHourlyData (false).
                summaryhourlyData_isWeedDay_4Weeks = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, lastFourWeekStartDate, rptEndDate.AddDays(-7), true);
                summaryhourlyData_isWeedEnd_4Weeks = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, lastFourWeekStartDate, rptEndDate.AddDays(-7), false);
            }

            // ValueDateTime must be filled from the Date string before the grouping at 232, which
            // keys on it.
            for (int i = 0; i < summaryDaily.Count(); i++)
            {
                summaryDaily[i].ValueDateTime = Utility.ConvertToDateTime(summaryDaily[i].Date);
            }
            // The trailing 1 selects another service overload. Rows from this query also set
            // minindex, and their count gates the weekday chart and the store-hour table.
            List<SummaryHourlyVM> ThisYearhourlyData = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, lastFourWeekStartDate, rptEndDate.AddDays(-7), true, 1);
            List<SummaryHourlyVM> LastYearhourlyData = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, lastFourWeekStartDate, rptEndDate.AddDays(-7), false, 1);
            // These two queries cover the report range and supply totalFootfallCount: the
            // true-flag query for weekdays and the false-flag query for weekend days.
            List<SummaryHourlyVM> CurrentThisYearhourlyData = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, rptStartDate, rptEndDate, true, 1);
            List<SummaryHourlyVM> CurrentLastYearhourlyData = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, rptStartDate, rptEndDate, false, 1);

            // Groups the four-week rows. Their ThisYear lists give the profile points and the
            // per-hour averages used for the suggestions.
            HourlyDataViewModel hourlyDataWDVM = ffCameraHourlyValueService.GroupWeekdaysHourlyData(summaryhourlyData_isWeedDay_4Weeks);
            HourlyDataViewModel hourlyDataWEVM = ffCameraHourlyValueService.GroupWeekEndHourlyData(summaryhourlyData_isWeedEnd_4Weeks);

            // Only the row counts of these two groupings are read, as gates at 244, 265 and 289.
            HourlyDataViewModel CurrentLYYearhourlyData = ffCameraHourlyValueService.GroupWeekdaysHourlyData(ThisYearhourlyData);
            HourlyDataViewModel CurrentLYBeforeYearhourlyData = ffCameraHourlyValueService.GroupWeekEndHourlyData(LastYearhourlyData);


            // Hourly rows for the Monday–Sunday window from the week-range block. They are
            // averaged with the four-week figures at 379 and 402.
            List<SummaryHourlyVM> TendHourlyData = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, lastfirstDate, lastDate, compositeCompany, isCheckRegion, siteIDList);

            // Rows are matched to days by Day == (int)DayOfWeek, so Sunday is 0 and Saturday is 6.
            List<FFBranchOperatingHourViewModel> branchOperatingHours = ffBranchOperatingHourService.GetStoreOperatingHour(branchId);

            #region Hourly Data
            //chart (footfall in day profile in operation hour)
            List<string> Categories = new List<string>();
            // minindex bounds the counter check at 308. Both values are 0 when there are no rows.
            int minindex = ThisYearhourlyData.Count() != 0 ? ThisYearhourlyData.Min(v => v.ValueDateTime.Hour) : 0;
            int maxindex = ThisYearhourlyData.Count() != 0 ? ThisYearhourlyData.Max(v => v.ValueDateTime.Hour) : 0;

            var startIndex = 0;
            var endIndex = 23;
            // With the fixed 0–23 bounds this always produces 24 labels, "0:00" to "23:00", shared
            // by both profile charts.
            for (DateTime dateTime = rptStartDate; dateTime < rptStartDate.AddDays(1); dateTime = dateTime.AddHours(1))
            {
                if (dateTime.Hour >= startIndex && dateTime.Hour <= endIndex)
                {
                    Categories.Add(dateTime.ToString("H:00"));
                }
            }
            #endregion

            #region  SeriesVM declaration
            // One point per calendar date in the daily summary, holding that date's average
            // turn-in rate.
            SeriesVM<double> turnInRateVM = new SeriesVM<double>();
            turnInRateVM.name = "Past Four Weeks Data Series";
            turnInRateVM.data = new List<double>();

            // chart (footfall in day profile in operation hour)
            SeriesVM<int> weekdayFootfallVM = new SeriesVM<int>();
            weekdayFootfallVM.name = "Weekday Footfall In Operating Hour Profile";
            weekdayFootfallVM.type = ChartType.LINE;
            weekdayFootfallVM.data = new List<int>();
            // isDayOff on a profile series is reset to true at 253 or 273 and cleared once any
            // hour shows outside traffic.
            weekdayFootfallVM.isDayOff = false;

            var weekendFootfallVM = new SeriesVM<int>();
            weekendFootfallVM.name = "Weekend Footfall In Operating Hour Profile";
            weekendFootfallVM.type = ChartType.LINE;
            weekendFootfallVM.data = new List<int>();
            weekendFootfallVM.isDayOff = false;

            var weekdayOutsideTrafficVM = new SeriesVM<int>();
            weekdayOutsideTrafficVM.name = "Weekday Outside Traffic In Operating Hour Profile";
            weekdayOutsideTrafficVM.type = ChartType.LINE;
            weekdayOutsideTrafficVM.data = new List<int>();

            var weekendOutsideTrafficVM = new SeriesVM<int>();
            weekendOutsideTrafficVM.name = "Weekend Outside Traffic In Operating Hour Profile";
            weekendOutsideTrafficVM.type = ChartType.LINE;
            weekendOutsideTrafficVM.data = new List<int>();


            // chart 03
            SeriesVM<StoreHourData> hoursStoresVM = new SeriesVM<StoreHourData>();
            // Holds the single branch code; it is added at 285 even when the table stays empty.
            hoursStoresVM.branchCode = new List<string>();
            hoursStoresVM.data = new List<StoreHourData>();

            SeriesVM<StoreHourData> groupByhoursStoresVM = new SeriesVM<StoreHourData>();
            groupByhoursStoresVM.data = new List<StoreHourData>();
            #endregion

            #region Series Data Declaration

            // Groups by date and averages each field. Groups come out in order of first appearance
            // in summaryDaily, not sorted by date.
            var DataGroup = summaryDaily.GroupBy(g => g.ValueDateTime.Date).Select(s => new
            {
                valueIn = s.Average(v => v.ValueIn),
                outsideTraffic = s.Average(v => v.OutsideTraffic),
                turnInRate = s.Average(v => v.TurnInRate),
            });

            foreach (var item in DataGroup)
            {
                turnInRateVM.data.Add(item.turnInRate);
            }

            // Filling is gated on CurrentLYYearhourlyData, but the points themselves come from
            // hourlyDataWDVM.
            if (CurrentLYYearhourlyData.ThisYear.Count() != 0)
            {
                // Gives one point per hour present, in order of first appearance, so missing hours
                // shorten the series instead of leaving a zero.
                var groupdata = ((hourlyDataWDVM.ThisYear as IEnumerable<HourlyData>).GroupBy(g => g.Date.Hour).Select(s => new
                {
                    valueIn = s.Average(v => v.ValueIn),
                    outsideTraffic = s.Average(v => v.OutsideTraffic)

                }));

                // Stays true only when every hour's outside-traffic average truncates to 0 (below
                // 1). For example, averages of 0.4 and 0.9 keep the day marked off.
                weekdayFootfallVM.isDayOff = true;
                foreach (var group in groupdata)
                {
                    // The Int32 casts truncate toward zero, so an average of 12.7 becomes 12.
                    weekdayFootfallVM.data.Add((Int32)group.valueIn);
                    weekdayOutsideTrafficVM.data.Add((Int32)group.outsideTraffic);
                    if ((Int32)group.outsideTraffic != 0)
                    {
                        weekdayFootfallVM.isDayOff = false;
                    }
                }
            }

            // Weekend counterpart of the block at 244: gated on CurrentLYBeforeYearhourlyData and
            // filled from hourlyDataWEVM.
            if (CurrentLYBeforeYearhourlyData.ThisYear.Count() != 0)
            {
                var groupdata = ((hourlyDataWEVM.ThisYear as IEnumerable<HourlyData>).GroupBy(g => g.Date.Hour).Select(s => new
                {
                    valueIn = s.Average(v => v.ValueIn),
                    outsideTraffic = s.Average(v => v.OutsideTraffic)
                }));

                weekendFootfallVM.isDayOff = true;
                foreach (var group in groupdata)
                {
                    weekendFootfallVM.data.Add((Int32)group.valueIn);
                    weekendOutsideTrafficVM.data.Add((Int32)group.outsideTraffic);
                    if ((Int32)group.outsideTraffic != 0)
                    {
                        weekendFootfallVM.isDayOff = false;
                    }
                }
            }

            hoursStoresVM.branchCode.Add(branchCode);
            #endregion

            List<double[]> hourlyOutsideTraffic = new List<double[]>();
            // The table needs weekday rows, weekend rows and daily summaries. If any is missing,
            // hoursStoresVM.data stays empty.
            if (CurrentLYYearhourlyData.ThisYear.Count() != 0 && CurrentLYBeforeYearhourlyData.ThisYear.Count() != 0 && summaryDaily.Count != 0)
            {
                // Builds one StoreHourData per calendar day, inclusive of both ends. Entry i of
                // hoursStoresVM.data pairs with hourlyOutsideTraffic[i] in the second pass at 416.
                for (DateTime d = rptStartDate; d <= rptEndDate; d = d.AddDays(1))
                {
                    StoreHourData storeHourData = new StoreHourData();
                    storeHourData.operatingHours = new FFBranchOperatingHourViewModel();
                    storeHourData.outsideTraffic = new List<double>();
                    storeHourData.avgOutsideTraffic = new List<double>();
                    storeHourData.averageOutsideTraffic = 0;
                    storeHourData.averageTurnInRate = 0;
                    storeHourData.totalFootfallCount = 0;
                    storeHourData.isCounterOn = true;
                    // The invariant abbreviated day name, such as "Mon", is translated into the
                    // user's language.
                    storeHourData.reportDay = Utility.getLanguagePageName(d.ToString("ddd", CultureInfo.InvariantCulture), loginUser.Language);
                    // Every weekday in the range needs an operating-hour row, because the second
                    // pass reads operatingHours.isDayOff.
                    storeHourData.operatingHours = branchOperatingHours.Find(f => f.Day == (int)d.DayOfWeek);

                    // Pools every hourly row in the report range that falls on the same weekday.
                    // Two Mondays in the range share one turn-in rate.
                    var summaryHourly = ((summaryhourlyData as IEnumerable<SummaryHourlyVM>).Where(v => v.ValueDateTime.DayOfWeek == d.DayOfWeek));
                    storeHourData.averageTurnInRate = summaryHourly.Any() ? summaryHourly.Average(v => v.TurnInRate) : 0;

                    List<SummaryHourlyVM> hunreds = summaryhourlyData.Where(g => g.ValueDateTime.Date == d.Date).ToList();
                    for (int i = 0; i < minindex && i < hunreds.Count; i++)
                    {
                        if (hunreds[i].OutsideTraffic != 0)
                        {
                            storeHourData.isCounterOn = true;
                            break;
                        }
                    }

                    // Sums traffic into hour slots 0–23. Hours with no row stay 0, so later
                    // lookups by hour index never go out of range.
                    double[] dayTraffic = new double[24];
                    foreach (var hundred in hunreds)
                    {
                        storeHourData.outsideTraffic.Add(storeHourData.isCounterOn ? hundred.OutsideTraffic : 0);
                        dayTraffic[hundred.ValueDateTime.Hour] += storeHourData.isCounterOn ? hundred.OutsideTraffic : 0;
                    }
                    hourlyOutsideTraffic.Add(dayTraffic);

                    // The two weekend days are the pair just before the configured first weekday.
                    // For example, a Monday start gives Saturday and Sunday, and a Sunday start
                    // gives Friday and Saturday.
                    DayOfWeek weekSaturday = DayOfWeek.Sunday;
                    DayOfWeek weekSunday = DayOfWeek.Sunday;

                    if (firstDayOfWeek == DayOfWeek.Monday)
                    {
                        weekSaturday = DayOfWeek.Saturday;
                        weekSunday = DayOfWeek.Sunday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Tuesday)
                    {
                        weekSaturday = DayOfWeek.Sunday;
                        weekSunday = DayOfWeek.Monday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Wednesday)
                    {
                        weekSaturday = DayOfWeek.Monday;
                        weekSunday = DayOfWeek.Tuesday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Thursday)
                    {
                        weekSaturday = DayOfWeek.Tuesday;
                        weekSunday = DayOfWeek.Wednesday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Friday)
                    {
                        weekSaturday = DayOfWeek.Wednesday;
                        weekSunday = DayOfWeek.Thursday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Saturday)
                    {
                        weekSaturday = DayOfWeek.Thursday;
                        weekSunday = DayOfWeek.Friday;
                    }
                    else if (firstDayOfWeek == DayOfWeek.Sunday)
                    {
                        weekSaturday = DayOfWeek.Friday;
                        weekSunday = DayOfWeek.Saturday;
                    }



                    // Weekdays draw their four-week figures from the weekday grouping; the two
                    // weekend days use the weekend grouping at 393.
                    if (d.DayOfWeek != weekSaturday && d.DayOfWeek != weekSunday)
                    {
                        for (int i = 0; i < 24; i++)
                        {
                            var data = ((hourlyDataWDVM.ThisYear as IEnumerable<HourlyData>).Where(v => v.Date.DayOfWeek == d.DayOfWeek && v.Date.Hour == i));
                            var datasum = ((TendHourlyData as IEnumerable<SummaryHourlyVM>).Where(v => v.ValueDateTime.DayOfWeek == d.DayOfWeek && v.ValueDateTime.Hour == i));

                            double current = 0;
                            double lastsum = 0;
                            double last4weeksAvg = 0;

                            // Averages the four-week figure for this weekday and hour with the
                            // window figure. For example, 40 and 60 give 50. A side with no rows
                            // counts as 0, so 40 alone gives 20.
                            current = data.Any() ? data.Average(v => v.OutsideTraffic) : 0;
                            lastsum = datasum.Any() ? datasum.Average(v => v.OutsideTraffic) : 0;
                            last4weeksAvg = (current + lastsum) / 2;

                            storeHourData.avgOutsideTraffic.Add(last4weeksAvg);
                            storeHourData.averageOutsideTraffic += last4weeksAvg;


                            var currentFootfall = (CurrentThisYearhourlyData as IEnumerable<SummaryHourlyVM>).Where(v => v.ValueDateTime.Date == d.Date);
                            // Total footfall (ValueIn) on date d from the true-flag report-range
                            // query. It is the denominator of the gain at 523.
                            storeHourData.totalFootfallCount = currentFootfall.Any() ? currentFootfall.Sum(v => v.ValueIn) : 0;
                        }
                    }
                    else
                    {
                        for (int i = 0; i < 24; i++)
                        {
                            var data = ((hourlyDataWEVM.ThisYear as IEnumerable<HourlyData>).Where(v => v.Date.DayOfWeek == d.DayOfWeek && v.Date.Hour == i));
                            var datasum = ((TendHourlyData as IEnumerable<SummaryHourlyVM>).Where(v => v.ValueDateTime.DayOfWeek == d.DayOfWeek && v.ValueDateTime.Hour == i));

                            double current = 0;
                            double lastsum = 0;
                            double last4weeksAvg = 0;

                            current = data.Any() ? data.Average(v => v.OutsideTraffic) : 0;
                            lastsum = datasum.Any() ? datasum.Average(v => v.OutsideTraffic) : 0;
                            last4weeksAvg = (current + lastsum) / 2;

                            storeHourData.avgOutsideTraffic.Add(last4weeksAvg);
                            storeHourData.averageOutsideTraffic += last4weeksAvg;


                            // Weekend days take their footfall total from the false-flag
                            // report-range query instead.
                            var currentFootfall = (CurrentLastYearhourlyData as IEnumerable<SummaryHourlyVM>).Where(v => v.ValueDateTime.Date == d.Date);
                            storeHourData.totalFootfallCount = currentFootfall.Any() ? currentFootfall.Sum(v => v.ValueIn) : 0;
                        }
                    }

                    // For example, hourly averages summing to 1200 give 50. That mean becomes the
                    // busy-hour threshold at 426.
                    storeHourData.averageOutsideTraffic = (storeHourData.averageOutsideTraffic / 24);
                    hoursStoresVM.data.Add(storeHourData);
                }
                for (Int32 index = 0; index < hoursStoresVM.data.Count(); index++)
                {
                    StoreHourData temp = hoursStoresVM.data[index];
                    List<double> avgOutsideTraffic = temp.avgOutsideTraffic;
                    double[] outsideTraffic = hourlyOutsideTraffic[index];
                    // Each row's state decides its branch: open with counting on gets suggestions,
                    // an off day gets the off-day message, and anything else gets "-".
                    bool isDayOff = temp.operatingHours.isDayOff;
                    temp.extendedHour = 0;
                    double totalAvgOutsideTraffic = 0;
                    if (!isDayOff && temp.isCounterOn)
                    {
                        // An hour counts as busy when its averaged outside traffic is at or above
                        // the day's mean and is not zero.
                        double tresh_hold = temp.averageOutsideTraffic;
                        DateTime operatingHourStart = temp.operatingHours.StartTime;
                        DateTime operatingHourEnd = temp.operatingHours.EndTime;
                        string startfive = operatingHourStart.Minute != 0 ? operatingHourStart.Minute.ToString() : "00";
                        string endfive = operatingHourEnd.Minute != 0 ? operatingHourEnd.Minute.ToString() : "00";

                        temp.currentOpening = operatingHourStart.Hour <= 12 ? operatingHourStart.Hour + ":" + startfive + "am" : (operatingHourStart.Hour - 12 + ":" + startfive + "pm");
                        temp.currentOpening = operatingHourStart.Hour == 00 ? "12:" + startfive + "am" : (operatingHourStart.Hour == 12 ? "12:" + startfive + "pm" : temp.currentOpening);

                        temp.currentClosing = operatingHourEnd.Hour <= 12 ? operatingHourEnd.Hour + ":" + endfive + "am" : operatingHourEnd.Hour - 12 + ":" + endfive + "pm";
                        temp.currentClosing = operatingHourEnd.Hour == 00 ? "12:" + endfive + "am" : operatingHourEnd.Hour == 12 ? "12:" + endfive + "pm" : temp.currentClosing;

                        var startHour = 0;
                        var endHour = 0;
                        var totalsum = 0.0;
                        #region openning
                        // Scans upward for the first busy hour. If it equals the current opening
                        // on the hour, the time is marked "(Remain)". Otherwise totalsum is the
                        // current opening minus that hour. It is positive when opening earlier and
                        // negative when opening later.
                        for (Int32 index1 = 0; index1 < 24; index1++)
                        {
                            if (temp.suggestedOpening == null && avgOutsideTraffic[index1] >= tresh_hold && avgOutsideTraffic[index1] != 0)
                            {
                                totalsum = 0;
                                startHour = index1;
                                if (startHour == operatingHourStart.Hour && operatingHourStart.Minute == 0)
                                {
                                    temp.suggestedOpening = startHour <= 12 ? startHour + ":00am (Remain)" : (startHour - 12) + ":00pm (Remain)";
                                    temp.suggestedOpening = index1 == 00 ? "12:00am (Remain)" : (index1 == 12 ? "12:00pm (Remain)" : temp.suggestedOpening);
                                }
                                else
                                {
                                    temp.suggestedOpening = startHour <= 12 ? startHour + ":00am" : (startHour - 12) + ":00pm";
                                    temp.suggestedOpening = index1 == 00 ? "12:00am" : (index1 == 12 ? "12:00pm" : temp.suggestedOpening);

                                    var minutes = operatingHourStart.Minute > 0 ? (Convert.ToDouble(operatingHourStart.Minute) / 60) : 0;
                                    // Example: current opening 9:30 and first busy hour 8 give 9 +
                                    // 0.5 - 8 = 1.5 extra hours. The added traffic is hour 8 plus
                                    // half of hour 9's traffic.
                                    totalsum = Convert.ToDouble(operatingHourStart.Hour) + minutes - Convert.ToDouble(startHour);


                                    temp.extendedHour += totalsum;

                                    var min = minutes * outsideTraffic[operatingHourStart.Hour];

                                    totalAvgOutsideTraffic = totalsum > 0 ? outsideTraffic[startHour] + min : totalAvgOutsideTraffic;
                                }
                            }
                            else if (temp.suggestedOpening != null && totalsum > 0 && index1 < operatingHourStart.Hour)
                            {
                                totalAvgOutsideTraffic += outsideTraffic[index1];
                            }
                            else if (temp.suggestedOpening != null)
                            {
                                break;
                            }
                        }
                        #endregion
                        #region closing
                        // Scans downward for the last busy hour. The suggested close is the end of
                        // that hour, so a busy hour 20 means closing at 21:00. The scan reuses
                        // totalsum and adds to the traffic total from the opening scan.
                        for (Int32 index1 = 23; index1 >= 0; index1--)
                        {
                            if (temp.suggestedClosing == null && avgOutsideTraffic[index1] >= tresh_hold && avgOutsideTraffic[index1] != 0)
                            {
                                totalsum = 0;
                                endHour = index1 + 1;
                                if (endHour == operatingHourEnd.Hour && operatingHourEnd.Minute == 0)
                                {
                                    temp.suggestedClosing = endHour <= 12 ? endHour + ":00am (Remain)" : (endHour - 12) + ":00pm (Remain)";
                                    temp.suggestedClosing = index1 + 1 == 24 ? "12:00am (Remain)" : (index1 + 1 == 12 ? "12:00pm (Remain)" : temp.suggestedClosing);
                                }
                                else
                                {
                                    var offsetHour = endHour - operatingHourEnd.Hour;
                                    offsetHour = offsetHour < 0 ? (offsetHour * -1) : offsetHour;
                                    // Only a suggestion within four hours of the current closing
                                    // hour is accepted. Otherwise suggestedClosing stays null and
                                    // the scan goes on to earlier busy hours.
                                    if (offsetHour < 5)
                                    {
                                        temp.suggestedClosing = endHour <= 12 ? endHour + ":00am" : (endHour != 0 ? (endHour - 12) + ":00pm" : "12:00am");

                                        var minutes = operatingHourEnd.Minute > 0 ? (Convert.ToDouble(operatingHourEnd.Minute) / 60) : 0;
                                        // Example: current close 20:00 and last busy hour 22 give
                                        // endHour 23 and totalsum 3. Traffic for hour 23 is added,
                                        // then hour 21 at 511, and the scan stops at hour 20.
                                        totalsum = Convert.ToDouble(endHour) - (Convert.ToDouble(operatingHourEnd.Hour) + minutes);
                                        temp.extendedHour += totalsum;

                                        var min = minutes * outsideTraffic[operatingHourEnd.Hour];

                                        totalAvgOutsideTraffic = totalsum > 0 ? (index1 + 1 != 24 ? totalAvgOutsideTraffic + outsideTraffic[index1 + 1] + min : totalAvgOutsideTraffic + min) : totalAvgOutsideTraffic;
                                    }
                                }
                            }
                            else if (temp.suggestedClosing != null && totalsum > 0 && index1 > operatingHourEnd.Hour)
                            {
                                totalAvgOutsideTraffic += outsideTraffic[index1];
                            }
                            else if (temp.suggestedClosing != null)
                            {
                                break;
                            }
                        }
                        #endregion

                        // extendedHour is the net of the opening and closing shifts. A net
                        // extension turns the extra traffic into expected visitors, and a net cut
                        // becomes saved labour hours.
                        if (temp.extendedHour > 0)
                        {
                            var expectedIncreaseInFF = totalAvgOutsideTraffic * temp.averageTurnInRate / 100;
                            // Example: 200 extra passers-by at a 10% turn-in rate give 20
                            // visitors. Against a day footfall of 400 that is 5.00 percent. It is
                            // 0 when the day's footfall is 0.
                            temp.expectedIncreaseInFF = temp.totalFootfallCount != 0 ? Math.Round((expectedIncreaseInFF / temp.totalFootfallCount) * 100, 2) : 0;
                            temp.expectedSavedLabourHour = 0;
                        }
                        else if (temp.extendedHour < 0)
                        {
                            temp.expectedIncreaseInFF = 0;
                            // A net change of -1.5 hours is reported as 1.5 saved labour hours.
                            temp.expectedSavedLabourHour = (temp.extendedHour * -1);
                        }
                        else
                        {
                            temp.expectedIncreaseInFF = 0;
                            temp.expectedSavedLabourHour = 0;
                        }
                    }
                    else if (isDayOff)
                    {
                        // Off days get the localised off-day message in all four time fields, with
                        // no gain or saving.
                        temp.currentOpening = Language.Resources.Language.Message_OffDay;
                        temp.currentClosing = Language.Resources.Language.Message_OffDay;
                        temp.suggestedOpening = Language.Resources.Language.Message_OffDay;
                        temp.suggestedClosing = Language.Resources.Language.Message_OffDay;
                        temp.extendedHour = 0;
                        temp.expectedIncreaseInFF = 0;
                        temp.expectedSavedLabourHour = 0;
                    }
                    else
                    {
                        // "-" covers days that are open but whose counter is flagged off.
                        temp.currentOpening = "-";
                        temp.currentClosing = "-";
                        temp.suggestedOpening = "-";
                        temp.suggestedClosing = "-";
                        temp.extendedHour = 0;
                        temp.expectedIncreaseInFF = 0;
                        temp.expectedSavedLabourHour = 0;
                    }
                }
            }
            //about chart
            ChartViewModel weekdaysFootfallPVM = new ChartViewModel
            {
                categories = Categories,
                series = new List<SeriesVM>
                {
                    weekdayFootfallVM,
                    weekdayOutsideTrafficVM
                }
            };

            // Shares the same 24 hour labels as the weekday chart, so both profiles plot on one
            // axis.
            ChartViewModel weekEndFootfallPVM = new ChartViewModel
            {
                categories = Categories,
                series = new List<SeriesVM>
                {
                    weekendFootfallVM,
                    weekendOutsideTrafficVM
                }
            };

            // Has no categories. It carries the per-day store-hour rows and the daily turn-in rate
            // series.
            ChartViewModel footfallPercentVM = new ChartViewModel
            {
                series = new List<SeriesVM>
                 {
                     hoursStoresVM,
                     turnInRateVM,
                 }
            };

            viewModel.Add(weekdaysFootfallPVM);
            viewModel.Add(weekEndFootfallPVM);
            viewModel.Add(footfallPercentVM);

            // Builds the JsonResult directly with AllowGet, matching the early return at 85, so
            // the GET call is not rejected.
            JsonResult jr = new JsonResult();
            jr.Data = viewModel;
            jr.JsonRequestBehavior = JsonRequestBehavior.AllowGet;

            return jr;
        }
        #endregion
    }
}
