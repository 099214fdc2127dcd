/*
 * Builds a per-store opening-hours recommendation for one selected date and returns it as JSON for
 * a chart. The action picks the branches the caller's role may see and drops those without a
 * camera. For each remaining branch it loads daily and hourly footfall summaries for the selected
 * day, for a window from 28 to 7 days before it, and for a Monday-to-Sunday span worked out from
 * the financial-week calendar. Each store's hourly outside traffic is compared with its own daily
 * mean to suggest an opening and a closing hour, to mark hour slots as kept, reduced or extended,
 * and to estimate footfall gain or labour hours saved. Per-store rows and company totals travel
 * together in one chart model.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json.Linq;
using RestSharp;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Repositories;
using TormeTo.Services;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using System.Web.Script.Serialization;
using Color = System.Drawing.Color;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {

        /// <summary>
        /// Returns a list with one chart whose two series are the per-store rows and the company
        /// totals. selectedDate must be dd/MM/yyyy or ParseExact throws. A non-empty
        /// selectedRegionID limits the selected-day and weekly hourly queries to that region's
        /// sites. A role other than superadmin, admin, reseller or user leaves the branch lists
        /// empty, so the chart holds no store rows and zero totals.
        /// </summary>
        [HttpGet]
        public JsonResult GetCompanyStoreHourReport(string selectedDate, string selectedRegionID = "")
        {
            List<ChartViewModel> charts = new List<ChartViewModel>();
            List<FFBranch> branches = null;
            // branchIds and branchNames are parallel lists: index i of one describes the same
            // branch in the other, which the camera filter and the per-store loop depend on.
            List<long> branchIds = new List<long>();
            List<string> branchCodes = new List<string>();
            List<string> branchNames = new List<string>();
            List<string> plazaNames = new List<string>();
            // Holds the name of the last branch kept. A branch is skipped when its name equals
            // that one, so only back-to-back duplicates by name are removed, not repeats further
            // apart.
            string branchName = "";
            if (MyHelper.Role == "superadmin")
            {
                // Superadmin reads GetAllBranches with no company code, while admin and reseller
                // pass their own company code below.
                branches = ffCompositeService.GetAllBranches().ToList();
                for (int i = 0; i < branches.Count; i++)
                {
                    var currentBranchName = "";
                    currentBranchName = branches[i].BranchName;
                    
                    if (branchName != currentBranchName)
                    {
                        branchName = branches[i].BranchName;

                        branchIds.Add(branches[i].ID);
                        branchNames.Add(branches[i].BranchName);
                        branchCodes.Add(branches[i].BranchCode);
                    }
                }

            }
            else if (MyHelper.Role == "admin" || MyHelper.Role == "reseller")
            {
                // Same name-based dedup as above, over the branches returned for the caller's
                // company code.
                branches = ffCompositeService.GetAllBranches(MyHelper.CompanyCode).ToList();

                for (int i = 0; i < branches.Count; i++)
                {
                    var currentBranchName = "";
                    currentBranchName = branches[i].BranchName;
                    if (branchName != currentBranchName)
                    {                
                        branchName = branches[i].BranchName;

                        branchIds.Add(branches[i].ID);
                        branchNames.Add(branches[i].BranchName);
                        branchCodes.Add(branches[i].BranchCode);
                    }
                }

            }
            else if (MyHelper.Role == "user")
            {
                string companyCode = MyHelper.CompanyCode;
                Company userCompany = companyService.GetCompany(companyCode);
                User user = userService.GetUser(MyHelper.UserName);

                // Plain users see only the branches granted to their user ID. Each grant triggers
                // its own branch lookup, and a grant whose branch has the same name as the
                // previous kept one is skipped.
                var accessList = ffUserAccessService.GetAllUserGrantedList(user.ID);
                foreach (var access in accessList)
                {
                    var branch = ffBranchService.GetBranchByBranchId(access.BranchId);
                    var currentBranchName = "";
                    currentBranchName = branch.BranchName;
                    if (branchName != currentBranchName)
                    {                
                        branchName = branch.BranchName;

                        branchIds.Add(branch.ID);
                        branchNames.Add(branch.BranchName);
                        branchCodes.Add(branch.BranchCode);
                    }
                }
            }

            // Overwritten in both branches of the setting check below, so with no setting the
            // effective start of week is Monday.
            DayOfWeek StartDayOfWeek = DayOfWeek.Sunday;

            var company = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
            var setting = company.Setting;

            // Dwell-time category bounds; a stored value of 0 counts as not set and falls back to
            // 15 or 30.
            int categoryMinimum = 15;
            int categoryMaximum = 30;
            
            if (setting != null)
            {
                categoryMinimum = setting.DwellTimeCategoriesMin != 0 ? setting.DwellTimeCategoriesMin : 15;
                categoryMaximum = setting.DwellTimeCategoriesMax != 0 ? setting.DwellTimeCategoriesMax : 30;
                // Only Sunday, Saturday and Friday are recognised; any other text, including null,
                // gives Monday.
                StartDayOfWeek = setting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : setting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : setting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday;
            }
            else
            {
                StartDayOfWeek = DayOfWeek.Monday;
            }

            // The selected day; ParseExact throws FormatException unless the text is a two-digit
            // day, a two-digit month and a four-digit year separated by slashes.
            DateTime startd = DateTime.ParseExact(selectedDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // Start of the history window, 28 days before the selected day. History queries end at
            // startd minus 7, so the week just before the selected day is not part of them.
            DateTime start = startd.AddDays(-28);
           
            // Financial-year data for the selected day; here only LastYear.FinancialStartDate is
            // read, as the month and day that week counting starts from.
            FinancialYearVM dtWeek = GetFinancialWeekList(startd, setting);

            Calendar cal = CultureInfo.CurrentCulture.Calendar;
            // Week number of the selected day, counted from last year's financial start month and
            // day with the configured first weekday.
            int firstWeek = Utility.GetWeekCount(startd, dtWeek.LastYear.FinancialStartDate.Month, dtWeek.LastYear.FinancialStartDate.Day, StartDayOfWeek);


            // 1 January of the year before the selected day.
            DateTime jan1 = new DateTime(startd.Year - 1, 1, 1);
            // The offset runs from -2 to 4, so jan1 plus it is always the Thursday of the
            // Sunday-started week holding that 1 January. A Saturday jan1 gives -2, the Thursday
            // two days earlier; a Sunday jan1 gives +4.
            int daysOffset = (int)DayOfWeek.Thursday - (int)jan1.DayOfWeek;
            DateTime firstMonday = jan1.AddDays(daysOffset);
            // Week number of that Thursday under the same rules; when it is not above 1, one week
            // is taken off numWeek before stepping forward.
            int secWeek = Utility.GetWeekCount(firstMonday, dtWeek.LastYear.FinancialStartDate.Month, dtWeek.LastYear.FinancialStartDate.Day, StartDayOfWeek);
            int numWeek = firstWeek;
            if (!(secWeek > 1))
            {
                numWeek -= 1;
            }

            // Adding whole weeks keeps the weekday, so this is again a Thursday. Minus 3 gives a
            // Monday, and plus 6 from there gives the following Sunday. storeSummaryHourly below
            // is read over that Monday-to-Sunday span.
            DateTime firstWednesday = firstMonday.AddDays(numWeek * 7);
            DateTime lastTuesday = firstWednesday.AddDays(-3);
            DateTime lastWednesday = lastTuesday.AddDays(6);
            RegionalSiteViewModel regionalVal = new RegionalSiteViewModel();
            List<long> siteIdListRestrict = new List<long>();
            bool isRestrict = false;
            // An empty region ID means no restriction. Otherwise isRestrict and the region's site
            // IDs go to the two hourly queries that take them: the selected day and the
            // Monday-to-Sunday span.
            if (selectedRegionID != "")
            {
                isRestrict = true;
                regionalVal = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                siteIdListRestrict = regionalVal.SiteIDList;
            }
            SeriesVM<StoreHourData> storeHour = new SeriesVM<StoreHourData>();
            storeHour.branchId = new List<long>();
            storeHour.branchName = new List<string>();
            storeHour.data = new List<StoreHourData>();

            // Company-wide totals. Extended-store footfall gains are summed per store and turned
            // into a mean after the loop, while saved labour hours stay a plain sum.
            CompanyStoreHourViewModel companyStoreHour = new CompanyStoreHourViewModel();

            companyStoreHour.noOfStoreExtendedHour = 0; //number of store has extended hour
            companyStoreHour.noOfStoreReducedHour = 0; //number of store has reduced hour
            companyStoreHour.expectedIncreaseInFF = 0; //percentage of increase in footfall
            companyStoreHour.expectedSavedLabourHour = 0; //number of labour hour saved

            storeHour.branchId = branchIds;
            storeHour.branchName = branchNames;

            //Remove all the branches without camera
            for (int i = 0; i < branchIds.Count; i++)
            {
                // A branch with no camera is marked -1 in both lists at the same index; both lists
                // are then filtered so they stay index-aligned.
                long bID = branchIds[i];
                FFCamera camera2 = ffCameraService.GetCamera(w => w.BranchId == bID);
                if (camera2 == null)
                {
                    branchIds[i] = -1;
                    branchNames[i] = "-1";
                }
            }

            branchIds = branchIds.Where(w => w != -1).ToList();
            branchNames = branchNames.Where(w => w != "-1").ToList();
            // Where and ToList build new lists, so the series must be pointed at them again; the
            // earlier assignment still refers to the unfiltered lists.
            storeHour.branchId = branchIds;
            storeHour.branchName = branchNames;

            for (int index = 0; index < branchIds.Count(); index++)
            {
                // Daily summaries from 28 to 7 days before the selected day. Their Date field is
                // turned into ValueDateTime below, and the per-date grouping needs that value.
                var storeSummaryDaily = ffReportSummaryDailyService.GetStoreSummaryDaily(branchIds[index], start, startd.AddDays(-7));

                // Hourly rows for the selected day only, with the region restriction. They give
                // the day's turn-in rate and its hour-by-hour outside traffic.
                var storeSummaryHourlyWeek = ffCameraHourlyValueService.GetStoreSummaryHourly(branchIds[index], startd, startd, company, isRestrict, siteIdListRestrict);

                //Hourly data of the past 28 days, not grouped
                var storeSummaryHourlyWD = ffCameraHourlyValueService.GetStoreSummaryHourly(branchIds[index], start, startd.AddDays(-7), true, 0, "");

                // Same ungrouped history as above with the flag set to false; it feeds the weekend
                // grouping.
                var storeSummaryHourlyWE = ffCameraHourlyValueService.GetStoreSummaryHourly(branchIds[index], start, startd.AddDays(-7), false, 0, "");


                for(int i = 0; i < storeSummaryDaily.Count; i++)
                {
                    storeSummaryDaily[i].ValueDateTime = Utility.ConvertToDateTime(storeSummaryDaily[i].Date);
                }
                //Weekdays Summary of the past 28 days
                var storeSummaryHourlyWD2 = ffCameraHourlyValueService.GetStoreSummaryHourly(branchIds[index], start, startd.AddDays(-7), true, 1, "");

                //Weekend Summary of the past 28 days
                var storeSummaryHourlyWE2 = ffCameraHourlyValueService.GetStoreSummaryHourly(branchIds[index], start, startd.AddDays(-7), false, 1, "");

                //Get those entry based on selected date
                var storeSummaryHourlyWD3 = ffCameraHourlyValueService.GetStoreSummaryHourly(branchIds[index], startd, startd, true, 1, "");
                // Only one of WD3 and WE3 is read, depending on whether the selected day is a
                // weekday, to total that day's footfall.
                var storeSummaryHourlyWE3 = ffCameraHourlyValueService.GetStoreSummaryHourly(branchIds[index], startd, startd, false, 1, "");
                
                // Groups the ungrouped weekday and weekend history. Only ThisYear of each result
                // is read below, matched by weekday and hour.
                HourlyDataViewModel weekdaysHourlyData = ffCameraHourlyValueService.GroupWeekdaysHourlyData(storeSummaryHourlyWD);
                HourlyDataViewModel weekendHourlyData = ffCameraHourlyValueService.GroupWeekEndHourlyData(storeSummaryHourlyWE);

                // Hourly rows over the Monday-to-Sunday span worked out above, with the region
                // restriction; for each hour they are averaged with the four-week figure.
                var storeSummaryHourly = ffCameraHourlyValueService.GetStoreSummaryHourly(branchIds[index], lastTuesday, lastWednesday, company, isRestrict, siteIdListRestrict);
            
                // Indexed here by (int)DayOfWeek, so the list is expected to hold seven entries
                // ordered Sunday to Saturday; further down the same day is found by its Day field.
                var storeOperatingDay = ffBranchOperatingHourService.GetStoreOperatingHour(branchIds[index]);

                // Opening hour of the selected day. The hours before it are checked for outside
                // traffic to decide whether the outside counter is on.
                int tryCome = storeOperatingDay[(int)startd.DayOfWeek].StartTime.Hour;

                SeriesVM<double> pastFourWeaksDataSeries = new SeriesVM<double>();
                pastFourWeaksDataSeries.name = "Past Four Weeks Data Series";


                #region Graph
                pastFourWeaksDataSeries.data = new List<double>();
                // One point per date: the mean turn-in rate of that date's daily rows, in the
                // order the dates first appear.
                var dailyAverages = storeSummaryDaily.GroupBy(g => g.ValueDateTime.Date).Select(s => new
                {
                    averageValueIn = s.Average(v => (double)v.ValueIn), 
                    averageOutsideTraffic = s.Average(v => (double)v.OutsideTraffic),
                    averageTurnInRate = s.Average(v => (double)v.TurnInRate)
                });
                foreach (var avg in dailyAverages)
                {
                    pastFourWeaksDataSeries.data.Add(avg.averageTurnInRate);
                }
                #endregion
               
                // Row for this store. Its lists start empty and its averages at zero because the
                // hourly loops below add into them.
                StoreHourData storeHourData = new StoreHourData();

                storeHourData.operatingHours = new FFBranchOperatingHourViewModel();
                storeHourData.outsideTraffic = new List<double>();
                storeHourData.avgOutsideTraffic = new List<double>();
                storeHourData.averageOutsideTraffic = 0;
                storeHourData.averageTurnInRate = 0;
                storeHourData.missingOpportunity = new List<string>();
               
                #region Store
                // Find returns null when no entry has this Day, and the next line reads isDayOff
                // from the result.
                storeHourData.operatingHours = storeOperatingDay.Find(f => f.Day == (int)startd.DayOfWeek);

                // A store gets a row only when the day is not off and the weekday, weekend and
                // daily history are all non-empty; otherwise it is left out of the results.
                if (!storeHourData.operatingHours.isDayOff && storeSummaryHourlyWD2.Count() != 0 && storeSummaryHourlyWE2.Count() != 0 && storeSummaryDaily.Count != 0)
                {
                    DateTime currentDay = startd;

                    storeHourData.isCounterOn = false;
                    storeHourData.reportDay = currentDay.ToString("ddd", CultureInfo.InvariantCulture);
                    var selectedDayAvgTurn = storeSummaryHourlyWeek.Where(v => v.ValueDateTime.DayOfWeek == currentDay.DayOfWeek);
                    // Every row here comes from the selected day, so the weekday filter keeps them
                    // all; the rate is 0 when there are none.
                    storeHourData.averageTurnInRate = selectedDayAvgTurn.Any() ? selectedDayAvgTurn.Average(v => v.TurnInRate) : 0;

                    // The counter check below treats position i as hour i from midnight. With
                    // fewer rows than tryCome, the indexing throws.
                    var selectedDayHourly = storeSummaryHourlyWeek.Where(g => g.ValueDateTime.Date == currentDay.Date).ToList();

                    //Get outside traffic, if have. also check is the counter is on.
                    for (int i = 0; i < tryCome; i++)
                    {
                        // Any non-zero outside traffic before opening means the counter is on; an
                        // opening at 9 checks hours 0 to 8.
                        if (selectedDayHourly[i].OutsideTraffic != 0)
                        {
                            storeHourData.isCounterOn = true;
                            break;
                        }
                    }

                    foreach (var outTraffic in selectedDayHourly)
                    {
                        storeHourData.outsideTraffic.Add(storeHourData.isCounterOn ? outTraffic.OutsideTraffic : 0); //0 is meaning counter not install.
                    }

                    // Weekdays compare against the four-week weekday group, and Saturday and
                    // Sunday against the weekend group; otherwise the two loops do the same work.
                    if (currentDay.DayOfWeek != DayOfWeek.Saturday && currentDay.DayOfWeek != DayOfWeek.Sunday)
                    {
                        for (int hour = 0; hour < 24; hour++) //Past4Weeks Weekdays select day of week and hour
                        {
                            var numOfWeek = weekdaysHourlyData.ThisYear.Where(v => v.Date.DayOfWeek == currentDay.DayOfWeek && v.Date.Hour == hour);
                            var dateHourly = storeSummaryHourly.Where(v => v.ValueDateTime.DayOfWeek == currentDay.DayOfWeek && v.ValueDateTime.Hour == hour);

                            double hourlyOutsideTraffic = 0;
                            double average = 0;
                            hourlyOutsideTraffic = numOfWeek.Any() ? numOfWeek.Average(v => v.OutsideTraffic) : 0;
                            // Mean of two means: the four-week figure and the Monday-to-Sunday
                            // span's figure for this weekday and hour. A side with no rows counts
                            // as 0, so 40 and 60 give 50, but 40 with no span row gives 20.
                            average = (hourlyOutsideTraffic + (dateHourly.Any() ? dateHourly.Average(v => v.OutsideTraffic) : 0)) / 2;
                            storeHourData.avgOutsideTraffic.Add(average);

                            storeHourData.averageOutsideTraffic += average;

                            var selectedDayFootfall = storeSummaryHourlyWD3.Where(v => v.ValueDateTime.Date == currentDay.Date);
                            // The day's total footfall. It does not depend on the hour, so each
                            // pass stores the same sum.
                            storeHourData.totalFootfallCount = selectedDayFootfall.Any() ? selectedDayFootfall.Sum(v => v.ValueIn) : 0;
                        }
                    }
                    else
                    {
                        for (int hour = 0; hour < 24; hour++) //Past4Weeks Weekend select day of week and hour
                        {
                            var numOfWeek = weekendHourlyData.ThisYear.Where(v => v.Date.DayOfWeek == currentDay.DayOfWeek && v.Date.Hour == hour);
                            var dateHourly = storeSummaryHourly.Where(v => v.ValueDateTime.DayOfWeek == currentDay.DayOfWeek && v.ValueDateTime.Hour == hour);

                            double hourlyOutsideTraffic = 0;
                            double average = 0;
                            hourlyOutsideTraffic = numOfWeek.Any() ? numOfWeek.Average(v => v.OutsideTraffic) : 0;
                            average = (hourlyOutsideTraffic + (dateHourly.Any() ? dateHourly.Average(v => v.OutsideTraffic) : 0)) / 2;
                            storeHourData.avgOutsideTraffic.Add(average);

                            storeHourData.averageOutsideTraffic += average;

                            var selectedDayFootfall = storeSummaryHourlyWE3.Where(v => v.ValueDateTime.Date == currentDay.Date);
                            storeHourData.totalFootfallCount = selectedDayFootfall.Any() ? selectedDayFootfall.Sum(v => v.ValueIn) : 0;

                        } //end loop Sat, Sun

                    }

                    // Dividing the sum of the 24 hourly values by 24 gives the day's mean; hours
                    // at or above it count as busy in the opening and closing search.
                    storeHourData.averageOutsideTraffic = storeHourData.averageOutsideTraffic / 24;

                    storeHourData.branchId = branchIds[index];
                    storeHourData.branchName = branchNames[index];

                    // The row is added before the suggestions are worked out. lastStoreHourData is
                    // this same object, and it is removed again when the counter is off.
                    storeHour.data.Add(storeHourData);

                    var lastStoreHourData = storeHour.data.Last();
                    var avgOutsideTraffic = lastStoreHourData.avgOutsideTraffic; //Past4Weeks Average Outside Traffic
                    var outsideTraffic = lastStoreHourData.outsideTraffic; //Outside Traffic
                    var isDayOff = lastStoreHourData.operatingHours.isDayOff;
                    // Collects the opening and closing shifts together: a positive value means
                    // longer hours, a negative one shorter hours.
                    lastStoreHourData.extendedHour = 0.0;
                    
                    // Sums the outside traffic of the hours gained by extending; it is later
                    // turned into expected extra footfall.
                    double tryCountF = 0;
                    if (!isDayOff && lastStoreHourData.isCounterOn)
                    {
                        var average = lastStoreHourData.averageOutsideTraffic; //Avrg Out traffic
                        var newOpeningTime = lastStoreHourData.operatingHours.StartTime;
                        var newClosingTime = lastStoreHourData.operatingHours.EndTime;

                        string mnFormat = (lastStoreHourData.operatingHours.StartTime.Minute != 0 ? lastStoreHourData.operatingHours.StartTime.Minute + "" : "00");
                        string mnFormat2 = (lastStoreHourData.operatingHours.EndTime.Minute != 0 ? lastStoreHourData.operatingHours.EndTime.Minute + "" : "00");

                        // Turns 24-hour times into 12-hour text. Hours up to 12 get am, later ones
                        // have 12 subtracted and get pm, so 14:30 becomes 2:30pm. The next line
                        // turns hour 0 into 12am and hour 12 into 12pm.
                        lastStoreHourData.currentOpening = lastStoreHourData.operatingHours.StartTime.Hour <= 12 ? lastStoreHourData.operatingHours.StartTime.Hour + ":" + mnFormat + "am" : lastStoreHourData.operatingHours.StartTime.Hour - 12 + ":" + mnFormat + "pm";
                        lastStoreHourData.currentOpening = lastStoreHourData.operatingHours.StartTime.Hour == 0 ? "12:" + mnFormat+ "am" : lastStoreHourData.operatingHours.StartTime.Hour == 12 ? "12:" + mnFormat +"pm" : lastStoreHourData.currentOpening; //12:00am and 12:00pm edge cases
                        lastStoreHourData.currentClosing = lastStoreHourData.operatingHours.EndTime.Hour <= 12 ? lastStoreHourData.operatingHours.EndTime.Hour + ":" + mnFormat2 + "am" : lastStoreHourData.operatingHours.EndTime.Hour - 12 + ":" + mnFormat2 + "pm";
                        lastStoreHourData.currentClosing = lastStoreHourData.operatingHours.EndTime.Hour == 0 ? "12:" + mnFormat2 + "am" : lastStoreHourData.operatingHours.EndTime.Hour == 12 ? "12:" + mnFormat2 + "pm" : lastStoreHourData.currentClosing;

                        //Generate Missing Opportunity Listing
                        for (int j = 6; j < 24; j++)
                        {
                            // Eighteen slots, one per hour from 6 to 23, so a slot's index is its
                            // hour minus 6. Hours from opening up to but not including closing are
                            // Remain, and the closing hour is too when closing falls past the
                            // hour. Open 9:00 and close 18:00 gives Remain for hours 9 to 17; a
                            // close at 18:30 adds hour 18.
                            if (j >= newOpeningTime.Hour && j <= newClosingTime.Hour)
                            {

                                if (j < newClosingTime.Hour)
                                    lastStoreHourData.missingOpportunity.Add("Remain");
                                else if (newClosingTime.Minute > 0)
                                    lastStoreHourData.missingOpportunity.Add("Remain");
                                else
                                    lastStoreHourData.missingOpportunity.Add("Blank");
                            }
                            else
                                lastStoreHourData.missingOpportunity.Add("Blank");
                        }

                        // closeTimes and pastFourWeeks hold the suggested closing and opening
                        // hours; isFractionalExtension says whether a shift ends inside an hour.
                        int closeTimes = 0;
                        int pastFourWeeks = 0;
                        double extendedHour = 0;
                        bool isFractionalExtension = false;
                       for (int i = 0; i < 24; i++)
                       {                    
 
                           //Suggested Opening
                           if (lastStoreHourData.suggestedOpening == null && avgOutsideTraffic[i] >= average && avgOutsideTraffic[i] != 0)
                           {
                               // The first hour from midnight whose mean traffic is non-zero and
                               // at least the day's mean becomes the suggested opening. If no hour
                               // qualifies, suggestedOpening stays null and the loop runs to 23.
                               extendedHour = 0;

                               pastFourWeeks = i;
                                   
                                   // Matching the current opening hour exactly, on the hour, means
                                   // no change. extendedHour then stays 0, so the next pass breaks
                                   // out.
                                   if (pastFourWeeks == newOpeningTime.Hour && newOpeningTime.Minute == 0)
                                   {
                                       lastStoreHourData.suggestedOpening = pastFourWeeks <= 12 ? pastFourWeeks + ":00am (Remain)" : pastFourWeeks - 12 + ":00pm (Remain)";
                                       lastStoreHourData.suggestedOpening = i == 0 ? "12:00am (Remain)" : i == 12 ? "12:00pm (Remain)" : lastStoreHourData.suggestedOpening;

                                   }
                                   else
                                   {
                                       lastStoreHourData.suggestedOpening = pastFourWeeks <= 12 ? pastFourWeeks + ":00am" : pastFourWeeks - 12 + ":00pm";
                                       lastStoreHourData.suggestedOpening = i == 0 ? "12:00am" : i == 12 ? "12:00pm" : lastStoreHourData.suggestedOpening;

                                       // These 2 Mean if opening time somewhere between the hour, backward 1 hours (e.g: Original = 11:38am, Target = 11:00am)
                                       double minutes = newOpeningTime.Minute > 0 ? Convert.ToDouble(newOpeningTime.Minute) / 60 : 0;
                      
                                       // Positive when the suggestion is earlier: an opening at
                                       // 10:30 with a suggestion of 8 gives 10 + 0.5 - 8 = 2.5,
                                       // and an opening at 9:00 with a suggestion of 11 gives -2.
                                       extendedHour = Convert.ToDouble(newOpeningTime.Hour) + minutes - Convert.ToDouble(pastFourWeeks);
                                       lastStoreHourData.extendedHour += extendedHour;
                                       // The part of the old opening hour now gained is weighted
                                       // by its minutes, so a 10:30 opening adds half of hour 10's
                                       // traffic. tryCountF starts from the suggested hour's
                                       // traffic plus that part, and later passes add the hours in
                                       // between.
                                       double backwardMinute = minutes * outsideTraffic[newOpeningTime.Hour];

                                       tryCountF = extendedHour > 0 ? outsideTraffic[pastFourWeeks] + backwardMinute : tryCountF;

                                       if (extendedHour < 0)
                                       {
                                           // A later opening marks Reduced from the first Remain
                                           // slot forward, one slot per started hour: -2 from a
                                           // 9:00 opening marks hours 9 and 10, and -1.5 from a
                                           // 9:30 opening also marks two.
                                           int remainFind = lastStoreHourData.missingOpportunity.FindIndex(v => v == "Remain");
                                           for (var index2 = 0; index2 < Math.Ceiling(extendedHour * -1); index2++)
                                           {
                                               lastStoreHourData.missingOpportunity[remainFind] = "Reduced";
                                               remainFind++;
                                           }

                                       }
                                       else if (extendedHour > 0)
                                       {
                                           // A whole shift starts marking from the slot before the
                                           // first Remain, since the old opening hour was already
                                           // open. A fractional shift starts on the first Remain
                                           // slot, the hour that was only partly open. An opening
                                           // at 9:00 with a suggestion of 7 marks hours 8 and 7;
                                           // an opening at 9:30 with a suggestion of 8 marks hours
                                           // 9 and 8.
                                           if (extendedHour - Math.Floor(extendedHour) == 0)
                                           {
                                               isFractionalExtension = false; //whole number
                                           }
                                           else
                                           {
                                               isFractionalExtension = true; //fraction of an hour
                                           }

                                           int remainFind = 0;
                                           if (isFractionalExtension)
                                           {
                                               remainFind = lastStoreHourData.missingOpportunity.FindIndex(v => v == "Remain");
                                           }
                                           else
                                           {
                                               remainFind = lastStoreHourData.missingOpportunity.FindIndex(v => v == "Remain") - 1;
                                           }

                                           for (var index2 = 0; index2 < Math.Ceiling(extendedHour); index2++)
                                           {
                                               lastStoreHourData.missingOpportunity[remainFind] = "Extended";

                                               remainFind -= 1;
                                               // Slot 0 is hour 6, so marking stops there even when
                                               // the suggestion is earlier.
                                               if (remainFind < 0)
                                               {
                                                   break;
                                               }
                                           }

                                       }
                                   }

                               
                           }
                           else if(lastStoreHourData.suggestedOpening != null && extendedHour > 0 && i < newOpeningTime.Hour)
                           {
                               // After an earlier opening is set, each hour between it and the old
                               // opening adds its traffic to tryCountF.
                               tryCountF += outsideTraffic[i];
                           }
                           else if (lastStoreHourData.suggestedOpening != null)
                           {
                               // Once the opening is set and no more hours need adding, the search
                               // ends.
                               break;
                           }
                           

                       }

                       // Closing is searched backward from hour 23, and the suggestion is the end
                       // of the last busy hour, so busy hour 19 gives closing 20 and hour 23 gives
                       // 24. Unlike the opening search, a zero-traffic hour can qualify here when
                       // the day's mean is 0.
                       int overTry = 23;
                       while (overTry >= 0)
                        {
                            //Suggested Closing
                            if (lastStoreHourData.suggestedClosing == null && avgOutsideTraffic[overTry] >= average)
                            {
                                extendedHour = 0;
                                closeTimes = overTry + 1;

                                    // Closing exactly at the current closing hour, with no
                                    // minutes, means no change.
                                    if (closeTimes == newClosingTime.Hour && newClosingTime.Minute == 0) //Original 18:00, Suggested 20:00
                                    {
                                        lastStoreHourData.suggestedClosing = closeTimes <= 12 ? closeTimes + ":00am (Remain)" : closeTimes - 12 + ":00pm (Remain)";
                                        lastStoreHourData.suggestedClosing = overTry + 1 == 24 ? "12:00am (Remain)" : overTry + 1 == 12 ? "12:00pm (Remain)" : lastStoreHourData.suggestedClosing;
                                    }
                                    else if (Math.Abs(closeTimes - newClosingTime.Hour) < 5) //Original 10:00, Suggested 12:10
                                    {
                                        // Only suggestions fewer than 5 hours from the current
                                        // closing hour are taken. A farther one leaves
                                        // suggestedClosing null, so the search goes on to earlier
                                        // hours.
                                        lastStoreHourData.suggestedClosing = (closeTimes <= 12 ? closeTimes + ":00am" : (closeTimes != 0 ? closeTimes - 12 + ":00pm" : "12:00am"));

                                        // These 2 Mean if opening time somewhere between the hour, backward 1 hours (e.g: Original = 18:38, Suggested = 20:00)
                                        double minutes = newClosingTime.Minute > 0 ? Convert.ToDouble(newClosingTime.Minute) / 60 : 0;

                                        // Positive when the suggestion is later: a closing at
                                        // 18:30 with a suggestion of 20 gives 20 - 18.5 = 1.5.
                                        extendedHour = Convert.ToDouble(closeTimes) - (Convert.ToDouble(newClosingTime.Hour) + minutes);

                                        lastStoreHourData.extendedHour += extendedHour;
                                        double backwardMinute = minutes * outsideTraffic[newClosingTime.Hour];

                                        // For a later closing, tryCountF gains the traffic of hour
                                        // closeTimes (nothing when it is 24) plus the
                                        // minute-weighted share of the old closing hour.
                                        tryCountF = extendedHour > 0 ? (closeTimes != 24 ? tryCountF + outsideTraffic[closeTimes] + backwardMinute : tryCountF + backwardMinute) : tryCountF;

                                        // Backward should never happen; Forward should happen
                                        if (extendedHour < 0)
                                        {
                                            // An earlier closing marks Reduced from the last
                                            // Remain slot backward, one slot per started hour.
                                            int remainFind = lastStoreHourData.missingOpportunity.FindLastIndex(v => v == "Remain");
                                            for (var index2 = 0; index2 < Math.Ceiling(extendedHour * -1); index2++)
                                            {
                                                lastStoreHourData.missingOpportunity[remainFind] = "Reduced";
                                                remainFind -= 1;
                                            }

                                        }
                                        else if (extendedHour > 0)
                                        {
                                            // A whole shift starts on the slot after the last
                                            // Remain, and a fractional one on the last Remain slot
                                            // itself. A closing at 18:00 with a suggestion of 21
                                            // marks the slots for hours 18, 19 and 20.
                                            if (extendedHour - Math.Floor(extendedHour) == 0) //whole number
                                            {
                                                isFractionalExtension = false; //whole number
                                            }
                                            else
                                            {
                                                isFractionalExtension = true; //fraction of an hour
                                            }

                                            int remainFind = 0;
                                            if (isFractionalExtension)
                                            {
                                                remainFind = lastStoreHourData.missingOpportunity.FindLastIndex(v => v == "Remain");
                                            }
                                            else
                                            {
                                                remainFind = lastStoreHourData.missingOpportunity.FindLastIndex(v => v == "Remain") + 1;
                                            }

                                            for (var index2 = 0; index2 < Math.Ceiling(extendedHour); index2++)
                                            {
                                                lastStoreHourData.missingOpportunity[remainFind] = "Extended";
                                                remainFind += 1;
                                                if (remainFind > 23)
                                                {
                                                    break;
                                                }
                                            }

                                        }
                                    }
                                
                            }
                            else if (lastStoreHourData.suggestedClosing != null && extendedHour > 0 && overTry > newClosingTime.Hour)
                            {
                                // Later passes add the traffic of each hour above the current
                                // closing hour, until an hour at or below it ends the search.
                                tryCountF += outsideTraffic[overTry];
                            }
                            else if (lastStoreHourData.suggestedClosing != null)
                            {
                                break;
                            }
                                                       
                            overTry--;
                        }
                        // The net shift decides the outcome: longer hours give an expected
                        // footfall gain, shorter hours give saved labour hours, and no change
                        // gives zeros.
                        if (lastStoreHourData.extendedHour > 0)
                        {
                            // Extra visitors are the gained outside traffic times the turn-in
                            // percentage, taken as a percentage of the day's footfall. 200 × 10 /
                            // 100 = 20 over a footfall of 400 gives 5; with zero footfall the gain
                            // is 0.
                            double sr = tryCountF * lastStoreHourData.averageTurnInRate / 100;
                            lastStoreHourData.expectedIncreaseInFF = lastStoreHourData.totalFootfallCount != 0 ? Math.Round(sr / lastStoreHourData.totalFootfallCount * 100,2) : 0;
                            lastStoreHourData.expectedSavedLabourHour = 0;
                            companyStoreHour.noOfStoreExtendedHour++;
                            companyStoreHour.expectedIncreaseInFF += lastStoreHourData.expectedIncreaseInFF;
                        }
                        else if (lastStoreHourData.extendedHour < 0)
                        {
                            lastStoreHourData.expectedIncreaseInFF = 0;
                            // Saved labour hours are the size of the net reduction, so a shift of
                            // -1.5 gives 1.5.
                            lastStoreHourData.expectedSavedLabourHour = lastStoreHourData.extendedHour * -1;
                            companyStoreHour.noOfStoreReducedHour++;
                            companyStoreHour.expectedSavedLabourHour += lastStoreHourData.expectedSavedLabourHour;
                        }
                        else
                        {
                            lastStoreHourData.expectedIncreaseInFF = 0;
                            lastStoreHourData.expectedSavedLabourHour = 0;
                        }

                    }
                    else if (isDayOff)
                    {
                        // Day-off rows carry placeholder text and zero figures instead of
                        // suggestions.
                        lastStoreHourData.currentOpening = "Off Day";
                        lastStoreHourData.currentClosing = "Off Day";
                        lastStoreHourData.suggestedOpening = "Off Day";
                        lastStoreHourData.suggestedClosing = "Off Day";
                        lastStoreHourData.extendedHour = 0;
                        lastStoreHourData.expectedIncreaseInFF = 0;
                        lastStoreHourData.expectedSavedLabourHour = 0;

                    }
                    else
                    {
                        // Reached when the day is not off but no outside traffic came in before
                        // opening; the row added above is taken back out.
                        storeHour.data.Remove(storeHour.data.Last());
                    }
                }
                #endregion
            }

            // Turns the summed gains into a mean over the extended stores, so gains of 5 and 3
            // give 4; with no extended store the result is 0.
            companyStoreHour.expectedIncreaseInFF = companyStoreHour.noOfStoreExtendedHour != 0 ? companyStoreHour.expectedIncreaseInFF / companyStoreHour.noOfStoreExtendedHour: 0;

            // The per-store rows and the company totals go into one chart as two series.
            ChartViewModel chart = new ChartViewModel()
            {
                series = new List<SeriesVM>()
                {
                    storeHour,
                    companyStoreHour
                }
                
            };

            charts.Add(chart);
            // AllowGet is required for MVC to return a JsonResult in answer to a GET request.
            JsonResult sch = new JsonResult()
            {
                Data = charts,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            return sch;


        }


    }
}
