/*
 * Builds the JSON for an hourly weekly store report. The result holds eleven chart models that
 * compare a requested week's footfall and outside traffic with a matching week a year earlier, and
 * that carry weekday and weekend hourly profiles, turn-in rates, sales volumes and cross-shop
 * percentages. The company's first-day-of-week setting and the branch's stored operating hours
 * decide which hours are labelled and which are trimmed away. Service results are grouped into
 * hourly sequences and walked in order while a shared `start` cursor moves forward one hour per
 * item, so each sequence has to hold one entry per hour in time order. Category lists and series
 * are built separately and match only by position.
 */
using TormeTo.Models;
using TormeTo.Services;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TormeTo.Helper;
using System.Configuration;

using System.Web.Script.Serialization;
using System.Security.Cryptography;
using TormeTo.Enums;
using System.Globalization;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Handles a GET request whose dates arrive as "dd/MM/yyyy" text; a date in any other shape
        /// makes ParseExact throw. branchId selects the company, operating hours, cameras and data.
        /// A non-empty selectedRegionID adds a regional site list to the week-level hourly queries.
        /// It returns the charts in a fixed order, or an empty array when a non-superadmin asks for
        /// a branch that is not in their company's branch list.
        /// </summary>
        [HttpGet]
        public JsonResult CompareStoreWeeklyReportByHour(string startDate, string endDate, long branchId = 0, string selectedRegionID = "", long cameraId = 0)
        {
            List<ChartViewModel> returnData = new List<ChartViewModel>();

            Company company = ffCompositeService.GetCompanyByBranch(branchId);
            CompanySetting setting = company.Setting;

            //get weekstartday
            DayOfWeek week = DayOfWeek.Sunday;
            string[] offdays = new string[] { "1", "1" };
            if (setting != null)
            {
                // Only "Sunday", "Saturday" and "Friday" are recognised. Any other stored value
                // gives Monday, and so does a missing setting, so the Sunday initialiser above is
                // always overwritten.
                week = setting.FirstDayOfWeek == "Sunday" ? week = DayOfWeek.Sunday : setting.FirstDayOfWeek == "Saturday" ? week = DayOfWeek.Saturday : setting.FirstDayOfWeek == "Friday" ? week = DayOfWeek.Friday : week = DayOfWeek.Monday;
            }
            else
            {
                week = week = DayOfWeek.Monday;
            }

            //Regional
            RegionalSiteViewModel Region = new RegionalSiteViewModel();
            List<long> siteIDList = new List<long>();
            bool regionalFlag = false;
            if (selectedRegionID != "")
            {
                // regionalFlag and siteIDList travel together into the hourly summary calls that
                // accept them. With no region they stay false and empty.
                regionalFlag = true;
                Region = ffCompositeService.GetRegionalTagSiteIDList(company.ID, selectedRegionID);
                siteIDList = Region.SiteIDList;
            }
            //logic
            int dayNo = week == DayOfWeek.Monday ? 1 : week == DayOfWeek.Tuesday ? 2 : week == DayOfWeek.Wednesday ? 3 : week == DayOfWeek.Thursday ? 4 : week == DayOfWeek.Friday ? 5 : week == DayOfWeek.Saturday ? 6 : week == DayOfWeek.Sunday ? 0 : 1;
            int numb = dayNo + 4;
            // numb is at most 10 (Saturday 6 plus 4), so subtracting 7 once is always enough to
            // wrap it.
            int lastWeekdayNo = numb == 7 ? 0 : numb > 7 ? numb - 7 : numb;
            int afterLastWeekdayNo = lastWeekdayNo + 1;
            int firstWeekendDayNo = afterLastWeekdayNo == 7 ? 0 : afterLastWeekdayNo > 7 ? afterLastWeekdayNo - 7 : afterLastWeekdayNo;
            int afterFirstWeekendDayNo = firstWeekendDayNo + 1;
            int secondWeekendDayNo = afterFirstWeekendDayNo == 7 ? 0 : afterFirstWeekendDayNo > 7 ? afterFirstWeekendDayNo - 7 : afterFirstWeekendDayNo;
            List<FFBranchOperatingHourViewModel> listStoreOperatingHour = ffBranchOperatingHourService.GetStoreOperatingHour(branchId);

            //check if no data from db
            if (listStoreOperatingHour.Count() == 0)
            {
                //add data for each day with dummy time
                for (int i = 0; i < 7; i++)
                {
                    // With no stored hours, seven default entries are added for days 0–6. Each has
                    // start and end both at midnight and no day off. Because their start and end
                    // hours are equal, the checks below keep all 24 hours instead of trimming to a
                    // window.
                    FFBranchOperatingHourViewModel dummy = new FFBranchOperatingHourViewModel();
                    // Only the Hour of these times is read later, so the date part has no effect.
                    dummy.StartTime = new DateTime(2005, 1, 1, 0, 0, 0);
                    dummy.EndTime = new DateTime(2005, 1, 1, 0, 0, 0);
                    dummy.Day = i;
                    dummy.BranchId = branchId;
                    dummy.isDayOff = false;
                    listStoreOperatingHour.Add(dummy); //default
                }
            }
            List<int> weekdayStartHours = new List<int>();
            List<int> weekdayEndHours = new List<int>();
            List<int> weekendStartHours = new List<int>();
            List<int> weekendEndHours = new List<int>();
            // True when at least one of days 1–5 is not marked off. Its negation becomes isDayOff
            // on the weekday series.
            bool checkWeekday = listStoreOperatingHour.Where(w => (w.Day >= 1 && w.Day <= 5)).Where(a => !a.isDayOff).Any(); //check if weekday has isDayOff true
            // Same test for days 6 and 0; its negation becomes isDayOff on the weekend series.
            bool checkWeekend = listStoreOperatingHour.Where(w => (w.Day == 6 || w.Day == 0)).Where(a => !a.isDayOff).Any(); //check if weekend has isDayOff true

            //new logic
            List<int> weekdayOrder = new List<int>();
            List<int> weekendOrder = new List<int>();
            int MonFristDay = dayNo; //first day of the week based on company's setting;
            int SunFirstDay = firstWeekendDayNo;
            // Lists five day numbers starting at the company's first day and wrapping 7 to 0. A
            // Monday start gives 1,2,3,4,5 and a Saturday start gives 6,0,1,2,3. The second loop
            // takes the next two days, for example 6 and 0 for a Monday start.
            for (int i = 0; i <= 4; i++)
            {
                var value = MonFristDay == 7 ? 0 : MonFristDay > 7 ? MonFristDay - 7 : MonFristDay;
                weekdayOrder.Add(value);
                MonFristDay = MonFristDay + 1;
            }
            for (int i = 0; i <= 1; i++)
            {
                var value = SunFirstDay == 7 ? 0 : SunFirstDay > 7 ? SunFirstDay - 7 : SunFirstDay;
                weekendOrder.Add(value);
                SunFirstDay = SunFirstDay + 1;
            }

            //check how many is DayOff
            int countWeekDayDayOff = 0;
            for (int i = 0; i < weekdayOrder.Count(); i++)
            {
                // Indexes the operating-hour list by day number, so it expects one entry per day
                // stored in Day order 0–6. The default entries meet this.
                if (listStoreOperatingHour[weekdayOrder[i]].isDayOff)
                {
                    countWeekDayDayOff++;
                }
            }
            int countWeekEndDayOff = 0;
            for (int i = 0; i < weekendOrder.Count(); i++)
            {
                if (listStoreOperatingHour[weekendOrder[i]].isDayOff)
                {
                    countWeekEndDayOff++;
                }
            }


            // A group counts as open unless every one of its days is off: all five weekdays, or
            // both weekend days.
            bool checkWeekdayByOrder = countWeekDayDayOff == 5 ? false : true; //if 5 days off isDayOff:false else true
            bool checkWeekendByOrder = countWeekEndDayOff == 2 ? false : true; //if 2 days off isDayOff:false else true

            //check operating hour
            int differentWeekDayOpereatingHour = 0;
            int differentWeekEndOpereatingHour = 0;

            // Splits hours by the fixed numbers 6 and 0, not by weekendOrder. A Friday-start
            // company therefore still has Friday's hours among the weekday hours.
            for (int i = 0; i < listStoreOperatingHour.Count(); i++)
            {
                var startHour = listStoreOperatingHour[i].StartTime.Hour;
                var endHour = listStoreOperatingHour[i].EndTime.Hour;
                if (listStoreOperatingHour[i].Day == 0 || listStoreOperatingHour[i].Day == 6)
                {
                    weekendStartHours.Add(startHour);
                    weekendEndHours.Add(endHour);
                }
                else
                {
                    weekdayStartHours.Add(startHour);
                    weekdayEndHours.Add(endHour);
                }
            }

            // Day-off entries are included here, so their hours still widen the range.
            // Enumerable.Min and Max throw on an empty list, so the stored hours need at least one
            // weekday entry and one weekend entry; the defaults supply both.
            int minWeekDayStartTime = weekdayStartHours.Min();
            int maxWeekDayEndTime = weekdayEndHours.Max();

            int minWeekEndStartTime = weekendStartHours.Min();
            int maxWeekEndEndTime = weekendEndHours.Max();


            //nchecking is different
            differentWeekDayOpereatingHour = minWeekDayStartTime != maxWeekDayEndTime && checkWeekday != false ? 0 : 1;
            differentWeekEndOpereatingHour = minWeekEndStartTime != maxWeekEndEndTime && checkWeekend != false ? 0 : 1;
            int[,] data = new int[5, 2];
            int[,] data1 = new int[2, 2];
            //actual logic
            DateTime start = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime end = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            FinancialYearVM fyVM = GetFinancialWeekList(start, setting);
            Calendar cal = CultureInfo.CurrentCulture.Calendar;

            //get weeknumber
            int newWeekCount = Helper.Utility.GetWeekCount(start, fyVM.LastYear.FinancialStartDate.Month, fyVM.LastYear.FinancialStartDate.Day, week);
            DateTime firstDateOfYear = new DateTime(start.Year - 1, 1, 1);
            // DayOfWeek runs from Sunday 0 to Saturday 6, so the offset lies between -2 and 4. The
            // result is the Thursday in the same Sunday-to-Saturday week as 1 January of the
            // previous year. Example: 1 January on a Saturday gives -2, which is 30 December of
            // the year before.
            int daysOffset = DayOfWeek.Thursday - firstDateOfYear.DayOfWeek;
            DateTime firstThursday = firstDateOfYear.AddDays(daysOffset);
            int weekCount = Helper.Utility.GetWeekCount(firstThursday, fyVM.LastYear.FinancialStartDate.Month, fyVM.LastYear.FinancialStartDate.Day, week);
            int useweekCount = newWeekCount;
            // If that Thursday itself counts as week 1 or earlier, the index drops by one, so week
            // n lands n-1 whole weeks after it.
            if (weekCount <= 1)
            {
                useweekCount -= 1;
            }
            // The window runs from three days before the chosen Thursday to six days after that
            // start. It therefore always begins on a Monday and covers seven days, whatever the
            // company week start is. Example: Thursday 4 January plus 10 weeks is 15 March in a
            // non-leap year, giving 12–18 March.
            DateTime lastyeardate = firstThursday.AddDays((useweekCount) * 7);
            DateTime lastyearStartDate = lastyeardate.AddDays(-3);
            DateTime lastyearEndDate = lastyearStartDate.AddDays(6);
            //get list
            List<SummaryHourlyVM> lastYearList = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, lastyearStartDate, lastyearEndDate, company, regionalFlag, siteIDList);
            // This year's rows cover start through start+6 days whatever endDate is.
            // GroupHourlyData returns both sets, exposed as LastYear and ThisYear.
            List<SummaryHourlyVM> thisYearList = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, start, start.AddDays(6), company, regionalFlag, siteIDList);
            //group
            HourlyDataViewModel newList = ffCameraHourlyValueService.GroupHourlyData(lastYearList, thisYearList);


            //cross shop
            var returnList = new List<long>();
            List<CrossShopVM> crossData = ffCompositeService.GetCrossShopperData(start, end, returnList, branchId);

            // The cross-shop percentage is total cross shoppers over total visitors in, times 100,
            // rounded to 2 places; 30 out of 200 gives 15. With no visitors the divisor is 1, so 3
            // cross shoppers yield 300.
            double totalvisitors = crossData.Sum(s => s.ValueIn) * 1.0;
            double weekCrossShop = 0.00;
            if (totalvisitors != 0)
                weekCrossShop = Math.Round((crossData.Sum(s => s.TotalCrossShopper) / (crossData.Sum(s => s.ValueIn) * 1.0)) * 100, 2);
            else
                weekCrossShop = Math.Round((crossData.Sum(s => s.TotalCrossShopper) / 1.0) * 100, 2);

            // Shifts both ends back seven days for the last-week figure, which uses the same
            // percentage and the same zero-visitor rule.
            List<CrossShopVM> lastWeekCrossData = ffCompositeService.GetCrossShopperData(start.AddDays(-7), end.AddDays(-7), returnList, branchId);

            //for calculating % difference between prev week and this week for tooltip
            double totalLastWeekvisitors = lastWeekCrossData.Sum(s => s.ValueIn) * 1.0;
            double weekLastCrossShop = 0.00;
            if (totalLastWeekvisitors != 0)
                weekLastCrossShop = Math.Round((lastWeekCrossData.Sum(s => s.TotalCrossShopper) / (lastWeekCrossData.Sum(s => s.ValueIn) * 1.0)) * 100, 2);
            else
                weekLastCrossShop = Math.Round((lastWeekCrossData.Sum(s => s.TotalCrossShopper) / 1.0) * 100, 2);

            // One percentage per returned item, in the service's order, with zero visitors treated
            // as 1. The list becomes the per-item cross-shop series.
            List<double> crossShopList = new List<double>();
            foreach (CrossShopVM item in crossData)
            {
                int item_ValueIn = 1;
                if (item.ValueIn != 0)
                    item_ValueIn = item.ValueIn;
                else
                    item_ValueIn = 1;
                double eachDayCrossShop = Math.Round(item.TotalCrossShopper / (item_ValueIn * 1.0) * 100, 2);
                crossShopList.Add(eachDayCrossShop);
            }

            //get 4weeks data
            DateTime compareStartDay = new DateTime();
            // For one company code the profile window starts 21 days before start, so a seven-day
            // request spans four weeks. For every other code it runs from start to endDate.
            if (MyHelper.CompanyCode == "valraro")
            {
                compareStartDay = start.AddDays(-21);
            }
            else
            {
                compareStartDay = start;
            }
            // Called once with true and once with false. The true result feeds the weekday
            // grouping and the false result feeds the weekend grouping. Neither call receives
            // regionalFlag or siteIDList.
            List<SummaryHourlyVM> lastFourWeeksWeekdaysList = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, compareStartDay, end, true, 0, "");
            List<SummaryHourlyVM> lastFourWeeksWeekendsList = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, compareStartDay, end, false, 0, "");
            HourlyDataViewModel fourWeeksWeekdaysList = ffCameraHourlyValueService.GroupWeekdaysHourlyData(lastFourWeeksWeekdaysList);
            HourlyDataViewModel fourWeeksWeekendsList = ffCameraHourlyValueService.GroupWeekEndHourlyData(lastFourWeeksWeekendsList);

            //TV
            var branch = new List<FFBranch>();

            // Superadmins get every branch. Other roles get only their company's branches, which
            // the membership check below relies on.
            if (MyHelper.Role == "superadmin")
                branch = ffCompositeService.GetAllBranches().ToList();
            else
                branch = ffCompositeService.GetAllBranches(MyHelper.CompanyCode, false).ToList();

            string branchCode = "";

            for (int i = 0; i < branch.Count; i++)
            {
                if (branch[i].ID == branchId)
                    branchCode = branch[i].BranchCode;
            }
            // A non-superadmin whose branch is not in that list gets an empty chart array. The
            // queries above have already run by this point.
            if (MyHelper.Role != "superadmin" && !branch.Any(b => b.ID == branchId))
                return new JsonResult { Data = returnData, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            //end

            //for tv
            List<SummaryHourlyVM> thisYearListTv = ffCameraHourlyValueService.GetStoreSummaryHourly(branchId, start, end, company, regionalFlag, siteIDList);
            // EPOS rows over the same window as the profiles, split by the boolean and grouped per
            // hour. They feed the sales-volume series and the per-hour sales counts.
            List<FFEPosTransactionDataViewModel> ePosTransListWeekDays = ffEPosTransactionDataService.GetEPosTransactionData(branchId, compareStartDay, end, true);
            List<FFEPosTransactionDataViewModel> ePosTransListWeekEnd = ffEPosTransactionDataService.GetEPosTransactionData(branchId, compareStartDay, end, false);
            HourlyDataViewModel LYHourlyDataByWeekdays = ffEPosTransactionDataService.GroupHourlyDatabyWeekdays(ePosTransListWeekDays);
            HourlyDataViewModel LYHourlyDataByWeekends = ffEPosTransactionDataService.GroupHourlyDatabyWeekends(ePosTransListWeekEnd);
            HourlyDataViewModel TYHourlyData = ffCameraHourlyValueService.GroupThisWeekHourlyData(thisYearListTv);



            //categories

            List<string> labelCategories = new List<string>();
            List<string> labelTimeCategories = new List<string>();

            List<string> labelWeekDayCategories = new List<string>();
            List<string> labelWeekEndCategories = new List<string>();

            List<string> labelCrossShopCategories = new List<string>();
            int loopcount = 0;
            // Steps hourly from start's midnight through the last hour of endDate. A seven-day
            // range yields 168 labels such as "9:00 (Mon)", with the day name taken from the
            // current culture. Only the first 24 steps, hours 0–23 of the first day, feed the
            // weekday and weekend hour labels.
            for (DateTime date = start; date < end.AddDays(1); date = date.AddHours(1))
            {
                labelCategories.Add(date.ToString("H:00 (ddd)")); //just need 24hrs
                labelTimeCategories.Add(date.ToString("H:00"));
                if (loopcount < 24)
                {
                    // With flag 1 every hour is labelled. With flag 0 only hours from the earliest
                    // start to the latest end, inclusive, are labelled: 9 to 17 gives nine labels,
                    // 9:00 through 17:00, matching the trimmed series below.
                    if (differentWeekDayOpereatingHour == 1)
                        labelWeekDayCategories.Add(date.ToString("H:00"));
                    else
                    if (date.Hour >= minWeekDayStartTime && date.Hour <= maxWeekDayEndTime)
                        labelWeekDayCategories.Add(date.ToString("H:00"));
                    if (differentWeekEndOpereatingHour == 1)
                        labelWeekEndCategories.Add(date.ToString("H:00"));
                    else
                    if (date.Hour >= minWeekEndStartTime && date.Hour <= maxWeekEndEndTime)
                        labelWeekEndCategories.Add(date.ToString("H:00"));

                    loopcount++;
                }
            }

            //left most chart
            SeriesVM<int> SeriesLastYearHourlyFootfall = new SeriesVM<int>();
            SeriesLastYearHourlyFootfall.name = "Last Year Hourly Footfall";
            SeriesLastYearHourlyFootfall.type = ChartType.LINE;
            SeriesLastYearHourlyFootfall.data = new List<int>();

            SeriesVM<int> SeriesThisYearHourlyFootfall = new SeriesVM<int>();
            SeriesThisYearHourlyFootfall.name = "This Year Hourly Footfall";
            SeriesThisYearHourlyFootfall.type = ChartType.LINE;
            SeriesThisYearHourlyFootfall.data = new List<int>();

            SeriesVM<int> SeriesLastYearHourlyOutsideTraffic = new SeriesVM<int>();
            SeriesLastYearHourlyOutsideTraffic.name = "Last Year Outside Traffic";
            SeriesLastYearHourlyOutsideTraffic.type = ChartType.LINE;
            SeriesLastYearHourlyOutsideTraffic.data = new List<int>();

            SeriesVM<int> SeriesThisYearHourlyOutsideTraffic = new SeriesVM<int>();
            SeriesThisYearHourlyOutsideTraffic.name = "This Year Outside Traffic";
            SeriesThisYearHourlyOutsideTraffic.type = ChartType.LINE;
            SeriesThisYearHourlyOutsideTraffic.data = new List<int>();
            // Puts this-year outside traffic on axis index 1 instead of the default axis used by
            // the other series.
            SeriesThisYearHourlyOutsideTraffic.yAxis = 1;
            SeriesThisYearHourlyOutsideTraffic.color = Colors.ORANGE;
            SeriesThisYearHourlyOutsideTraffic.fillColor = "#FFEFC1";

            //right most chart
            SeriesVM<int> ThisWeekdayHourlyFootfall = new SeriesVM<int>();
            ThisWeekdayHourlyFootfall.name = "This Weekday Hourly Footfall";
            ThisWeekdayHourlyFootfall.type = ChartType.LINE;
            ThisWeekdayHourlyFootfall.data = new List<int>();
            // isDayOff is true only when every day of the group is off, as computed by
            // checkWeekday and checkWeekend.
            ThisWeekdayHourlyFootfall.isDayOff = !checkWeekday;

            SeriesVM<int> ThisWeekendHourlyFootfall = new SeriesVM<int>();
            ThisWeekendHourlyFootfall.name = "This Weekend Hourly Footfall";
            ThisWeekendHourlyFootfall.type = ChartType.LINE;
            ThisWeekendHourlyFootfall.data = new List<int>();
            ThisWeekendHourlyFootfall.isDayOff = !checkWeekend;

            SeriesVM<int> WeekdayOutsideTraffic = new SeriesVM<int>();
            WeekdayOutsideTraffic.name = "Weekday Outside Traffic Profile";
            WeekdayOutsideTraffic.type = ChartType.LINE;
            WeekdayOutsideTraffic.data = new List<int>();
            WeekdayOutsideTraffic.isDayOff = !checkWeekday;

            SeriesVM<int> WeekendOutsideTraffic = new SeriesVM<int>();
            WeekendOutsideTraffic.name = "Weekend Outside Traffic Profile";
            WeekendOutsideTraffic.type = ChartType.LINE;
            WeekendOutsideTraffic.data = new List<int>();
            WeekendOutsideTraffic.isDayOff = !checkWeekend;

            SeriesVM<double> WeekdayTurnIn = new SeriesVM<double>();
            WeekdayTurnIn.name = "Weekday Turn In Rate Traffic Profile";
            WeekdayTurnIn.type = ChartType.LINE;
            WeekdayTurnIn.data = new List<double>();
            WeekdayTurnIn.isDayOff = !checkWeekday;

            SeriesVM<double> WeekendTurnIn = new SeriesVM<double>();
            WeekendTurnIn.name = "Weekend Turn In Rate Traffic Profile";
            WeekendTurnIn.type = ChartType.LINE;
            WeekendTurnIn.data = new List<double>();
            WeekendTurnIn.isDayOff = !checkWeekend;

            SeriesVM<double> ThisWeekdayHourlySalesVolume = new SeriesVM<double>();
            ThisWeekdayHourlySalesVolume.name = "This Weekday Hourly Sales Volume";
            ThisWeekdayHourlySalesVolume.type = ChartType.COLUMN;
            ThisWeekdayHourlySalesVolume.data = new List<double>();

            SeriesVM<double> ThisWeekendHourlySalesVolume = new SeriesVM<double>();
            ThisWeekendHourlySalesVolume.name = "This Weekend Hourly Sales Volume";
            ThisWeekendHourlySalesVolume.type = ChartType.COLUMN;
            ThisWeekendHourlySalesVolume.data = new List<double>();

            //cross shop
            SeriesVM<double> ThisWeekDayCrossShop = new SeriesVM<double>();
            ThisWeekDayCrossShop.name = "This Week Cross Shop";
            ThisWeekDayCrossShop.type = ChartType.COLUMN;
            ThisWeekDayCrossShop.data = crossShopList;

            SeriesVM<double> ThisWeekEndCrossShop = new SeriesVM<double>();
            ThisWeekEndCrossShop.name = "This Week Cross Shop Total";
            ThisWeekEndCrossShop.type = ChartType.COLUMN;
            ThisWeekEndCrossShop.data = new List<double>();
            ThisWeekEndCrossShop.data.Add(weekCrossShop);

            SeriesVM<double> LastWeekEndCrossShop = new SeriesVM<double>();
            LastWeekEndCrossShop.name = "Last Week Cross Shop Total";
            LastWeekEndCrossShop.type = ChartType.COLUMN;
            LastWeekEndCrossShop.data = new List<double>();
            LastWeekEndCrossShop.data.Add(weekLastCrossShop);

            // Sums all rows that share a timestamp into one point per hour. GroupBy keeps
            // first-seen order, so the points follow the order the service returned them in.
            var newGroup = newList.LastYear.GroupBy(g => g.ValueDateTime)
                                           .Select(s => new
                                           {
                                               valueIn = s.Sum(v => v.ValueIn),
                                               outsideTraffic = s.Sum(v => v.OutsideTraffic)
                                           });

            foreach (var i in newGroup)
            {
                // Day and hour come from the moving this-year cursor start, not from last year's
                // timestamps. Last year's point n is therefore tested against the operating hours
                // of this year's n-th hour. FirstOrDefault returns null when that day has no
                // entry, and the property read below then throws.
                int dayOfWeek = (int)start.DayOfWeek;
                //Check if the business hour of the day is dayoff for lane right chart
                FFBranchOperatingHourViewModel checkOperatingHour = listStoreOperatingHour.Where(w => w.Day == dayOfWeek).FirstOrDefault();
                SeriesLastYearHourlyOutsideTraffic.data.Add(i.outsideTraffic);
                // Footfall is zeroed on a day off. When start and end hours differ, it is also
                // zeroed outside them, ends inclusive: a day open 9–17 keeps hours 9 through 17
                // and zeroes 18. Equal hours keep every hour. Outside traffic is always kept.
                if (!checkOperatingHour.isDayOff)
                {
                    if (checkOperatingHour.StartTime.Hour != checkOperatingHour.EndTime.Hour)
                    {
                        if (start.Hour >= checkOperatingHour.StartTime.Hour && start.Hour <= checkOperatingHour.EndTime.Hour)
                        {
                            SeriesLastYearHourlyFootfall.data.Add(i.valueIn);
                        }
                        else
                        {
                            SeriesLastYearHourlyFootfall.data.Add(0);
                        }
                    }
                    else
                    {
                        SeriesLastYearHourlyFootfall.data.Add(i.valueIn);
                    }
                }
                else
                {
                    SeriesLastYearHourlyFootfall.data.Add(0);
                }
                // Moves the cursor one hour per point, so start ends as many hours later as there
                // were groups.
                start = start.AddHours(1);
            }

            var newGroupTY = newList.ThisYear.GroupBy(g => g.ValueDateTime)
                                              .Select(s => new
                                              {
                                                  valueIn = s.Sum(v => v.ValueIn),
                                                  outsideTraffic = s.Sum(v => v.OutsideTraffic)
                                              });
            // Rewinds seven days. This restores the requested date only when the previous loop saw
            // exactly 168 points.
            start = start.AddDays(-7);
            int camCount = ffCameraService.GetAllCamerasByBranchId(branchId).Count();

            foreach (var i in newGroupTY)
            {
                // Integer division by camera count: 900 over 3 cameras gives 300. With no cameras
                // the total is kept. Last year's outside traffic above is not divided.
                int traffic = camCount == 0 ? i.outsideTraffic : i.outsideTraffic / camCount;
                SeriesThisYearHourlyOutsideTraffic.data.Add(traffic);

                // Same day-off and opening-hour rule as the last-year loop, using the rewound
                // cursor.
                FFBranchOperatingHourViewModel checkOperatingHour = listStoreOperatingHour.Where(w => w.Day == (int)start.DayOfWeek).FirstOrDefault();
                if (!checkOperatingHour.isDayOff)
                {
                    if (checkOperatingHour.StartTime.Hour != checkOperatingHour.EndTime.Hour) //start and end time are not same
                    {
                        if (start.Hour >= checkOperatingHour.StartTime.Hour && start.Hour <= checkOperatingHour.EndTime.Hour)
                        {
                            SeriesThisYearHourlyFootfall.data.Add(i.valueIn);
                        }
                        else
                        {
                            SeriesThisYearHourlyFootfall.data.Add(0);
                        }
                    }
                    else
                    {
                        SeriesThisYearHourlyFootfall.data.Add(i.valueIn);
                    }
                }
                else
                {
                    SeriesThisYearHourlyFootfall.data.Add(0);
                }
                start = start.AddHours(1);
            }


            //get value for 4 weeks data
            List<int> hasCountWeekDay = new List<int>();
            List<int> hasCountWeekEnd = new List<int>();
            List<int> fourWeeksTrafficWeekday = new List<int>();
            List<int> fourWeeksTrafficWeekdayDay = new List<int>();
            List<int> fourWeeksTrafficWeekend = new List<int>();
            List<int> fourWeeksTrafficWeekendDay = new List<int>();
            // Reparsed because start has been moved. At midnight, baseday.AddHours(i).Hour equals
            // i for i from 0 to 23.
            DateTime baseday = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            for (int i = 0; i < 24; i++)
            {
                int sum = 0;
                int weekendFootfallDays = 0;
                int weekdayTrafficDays = 0;
                int weekendTrafficDays = 0;
                int weekdaySalesDays = 0; //data for tv list
                int weekendSalesDays = 0;
                // For each hour, counts this week's Monday–Friday rows with non-zero footfall and
                // with non-zero outside traffic. These counts later divide the summed profiles to
                // give averages. Saturday and Sunday are fixed days here as well.
                var matches = newList.ThisYear.Where(s => (s.Date.Hour == baseday.AddHours(i).Hour)
                                                        && s.Date.DayOfWeek != DayOfWeek.Saturday && s.Date.DayOfWeek != DayOfWeek.Sunday);

                sum = matches.Count() != 0 ? matches.Where(w => w.ValueIn != 0).Count() : 0;
                weekdayTrafficDays = matches.Any() ? matches.Where(w => w.OutsideTraffic != 0).Count() : 0;

                //for tv
                var queryEPOSHourly1 = from queryeposwd in LYHourlyDataByWeekdays.ThisYear where (queryeposwd.Date.Hour == baseday.AddHours(i).Hour) && queryeposwd.Date.DayOfWeek != DayOfWeek.Saturday && queryeposwd.Date.DayOfWeek != DayOfWeek.Sunday select queryeposwd;
                // Counts this hour's rows in the weekday EPOS data with a non-zero ValueIn.
                weekdaySalesDays = queryEPOSHourly1.Any() ? queryEPOSHourly1.Where(w => w.ValueIn != 0).Count() : 0;

                var emp1 = newList.ThisYear.Where(s => (s.Date.Hour == baseday.AddHours(i).Hour)
                                                        && (s.Date.DayOfWeek == DayOfWeek.Saturday || s.Date.DayOfWeek == DayOfWeek.Sunday));
                // Same footfall and traffic counts for this week's Saturday and Sunday rows.
                weekendFootfallDays = emp1.Any() ? emp1.Where(w => w.ValueIn != 0).Count() : 0;
                weekendTrafficDays = emp1.Any() ? emp1.Where(w => w.OutsideTraffic != 0).Count() : 0;

                var queryEPOSHourly2 = from queryeposwe in LYHourlyDataByWeekends.ThisYear where (queryeposwe.Date.Hour == baseday.AddHours(i).Hour) && queryeposwe.Date.DayOfWeek != DayOfWeek.Saturday && queryeposwe.Date.DayOfWeek != DayOfWeek.Sunday select queryeposwe;
                // Counts this hour's rows in the weekend EPOS data that have a non-zero ValueIn
                // and a date other than Saturday or Sunday.
                weekendSalesDays = queryEPOSHourly2.Any() ? queryEPOSHourly2.Where(w => w.ValueIn != 0).Count() : 0;

                // Each list ends with exactly 24 entries indexed by hour. The averaging loops read
                // them by series position.
                hasCountWeekDay.Add(sum);
                fourWeeksTrafficWeekdayDay.Add(weekdayTrafficDays);
                hasCountWeekEnd.Add(weekendFootfallDays);
                fourWeeksTrafficWeekendDay.Add(weekendTrafficDays);
                fourWeeksTrafficWeekday.Add(weekdaySalesDays);
                fourWeeksTrafficWeekend.Add(weekendSalesDays);
            }
            //lane right Hourly Sales Volume and chart


            var newGrouping = fourWeeksWeekdaysList.ThisYear.GroupBy(g => g.Date.Hour)
                              .Select(s => new
                              {
                                  valueIn = s.Sum(v => v.ValueIn),
                                  outsideTraffic = s.Sum(v => v.OutsideTraffic),
                                  turnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) * 100.0 / s.Sum(v => v.OutsideTraffic) : 0.0
                              }); ;

            //lane middle table

            foreach (var i in newGrouping)
            {
                // The grouping above sums each hour across every day in the window. Turn-in rate
                // is footfall times 100 over the raw traffic sum, taken before the camera
                // division: 150 in and 1,000 passing gives 15.0, and no traffic gives 0. Position
                // i is hour i only if the data starts at midnight and has every hour.
                int trafficIn = camCount == 0 ? i.outsideTraffic : i.outsideTraffic / camCount;
                ThisWeekdayHourlyFootfall.data.Add(i.valueIn);
                WeekdayOutsideTraffic.data.Add(trafficIn);
                WeekdayTurnIn.data.Add(Math.Round(i.turnInRate, 2));
            }


            var newGrouping1 = fourWeeksWeekendsList.ThisYear.GroupBy(g => g.Date.Hour)
                              .Select(s => new
                              {
                                  valueIn = s.Sum(v => v.ValueIn),
                                  outsideTraffic = s.Sum(v => v.OutsideTraffic),
                                  turnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? s.Sum(v => v.ValueIn) * 100.0 / s.Sum(v => v.OutsideTraffic) : 0.0
                              }); ;

            foreach (var i in newGrouping1)
            {
                // Weekend equivalent of the weekday loop, with the same camera division and
                // turn-in rule.
                int trafficIn = camCount == 0 ? i.outsideTraffic : i.outsideTraffic / camCount;
                ThisWeekendHourlyFootfall.data.Add(i.valueIn);
                WeekendOutsideTraffic.data.Add(trafficIn);
                WeekendTurnIn.data.Add(Math.Round(i.turnInRate, 2));
            }


            // Sales volume per hour is total transactions over the number of rows that have any
            // transaction, using integer division. For example, 45 transactions across 4 active
            // rows gives 11, and an hour with none gives 0.
            var newWeekdaySalesGroup = LYHourlyDataByWeekdays.ThisYear.GroupBy(g => g.Date.Hour)
                              .Select(s => new
                              {
                                  ttransCount = s.Sum(v => v.TransactionCount), //totaltranscount
                                  hasCount = s.Where(w => w.TransactionCount > 0).Count() // havecount                        
                              }); ;
            var newWeekendSalesGroup = LYHourlyDataByWeekends.ThisYear.GroupBy(g => g.Date.Hour)
                              .Select(s => new
                              {
                                  ttransCount = s.Sum(v => v.TransactionCount), //totaltranscount
                                  hasCount = s.Where(w => w.TransactionCount > 0).Count() // havecount   
                              }); ;
            foreach (var sales in newWeekdaySalesGroup)
            {
                int total = sales.hasCount == 0 ? 0 : sales.ttransCount / sales.hasCount;
                ThisWeekdayHourlySalesVolume.data.Add(total);
            }
            foreach (var sales in newWeekendSalesGroup)
            {
                int total = sales.hasCount == 0 ? 0 : sales.ttransCount / sales.hasCount;
                ThisWeekendHourlySalesVolume.data.Add(total);
            }

            // Turns hourly sums into per-day averages using this week's active-day counts. For
            // example, 1,200 visitors at 10:00 over 4 days with footfall gives 300, in integer
            // division. A zero count leaves the sum unchanged. The count lists hold 24 entries, so
            // a series may have at most 24 points.
            for (int i = 0; i < ThisWeekdayHourlyFootfall.data.Count(); i++)
            {
                if (hasCountWeekDay[i] != 0)
                {
                    ThisWeekdayHourlyFootfall.data[i] = ThisWeekdayHourlyFootfall.data[i] / hasCountWeekDay[i];
                    WeekdayTurnIn.data[i] = Math.Round(WeekdayTurnIn.data[i], 2);
                }

                // Outside traffic is averaged over the days with non-zero traffic at that hour,
                // after the earlier division by camera count.
                if (fourWeeksTrafficWeekdayDay[i] != 0)
                    WeekdayOutsideTraffic.data[i] = WeekdayOutsideTraffic.data[i] / fourWeeksTrafficWeekdayDay[i];
            }

            // Weekend averaging, with the same rules as the weekday loop.
            for (int i = 0; i < ThisWeekendHourlyFootfall.data.Count(); i++)
            {
                if (hasCountWeekEnd[i] != 0)
                {
                    ThisWeekendHourlyFootfall.data[i] = ThisWeekendHourlyFootfall.data[i] / hasCountWeekEnd[i];
                    WeekendTurnIn.data[i] = Math.Round(WeekendTurnIn.data[i], 2);
                }

                if (fourWeeksTrafficWeekendDay[i] != 0)
                    WeekendOutsideTraffic.data[i] = WeekendOutsideTraffic.data[i] / fourWeeksTrafficWeekendDay[i];
            }

            // When a window exists, marks every hour outside it with -1 and then removes all -1
            // entries. This leaves the same hours as labelWeekDayCategories; 9–17 leaves nine.
            // Indexes 0–23 are read directly, so each of the four series needs 24 points.
            if (differentWeekDayOpereatingHour == 0)
            {
                for (int i = 0; i < 24; i++)
                {
                    if (i < minWeekDayStartTime || i > maxWeekDayEndTime)
                    {
                        ThisWeekdayHourlyFootfall.data[i] = -1;
                        WeekdayOutsideTraffic.data[i] = -1;
                        WeekdayTurnIn.data[i] = -1;
                        ThisWeekdayHourlySalesVolume.data[i] = -1;
                    }
                }
                ThisWeekdayHourlyFootfall.data.RemoveAll(r => r == -1);
                WeekdayOutsideTraffic.data.RemoveAll(r => r == -1);
                WeekdayTurnIn.data.RemoveAll(r => r == -1);
                ThisWeekdayHourlySalesVolume.data.RemoveAll(r => r == -1);
            }
            // Weekend trimming, with the same rule against the weekend window and labels.
            if (differentWeekEndOpereatingHour == 0)
            {
                for (int i = 0; i < 24; i++)
                {
                    if (i < minWeekEndStartTime || i > maxWeekEndEndTime)
                    {
                        ThisWeekendHourlyFootfall.data[i] = -1;
                        WeekendOutsideTraffic.data[i] = -1;
                        WeekendTurnIn.data[i] = -1;
                        ThisWeekendHourlySalesVolume.data[i] = -1;
                    }
                }
                ThisWeekendHourlyFootfall.data.RemoveAll(r => r == -1);
                WeekendOutsideTraffic.data.RemoveAll(r => r == -1);
                WeekendTurnIn.data.RemoveAll(r => r == -1);
                ThisWeekendHourlySalesVolume.data.RemoveAll(r => r == -1);
            }

            // The first two charts use the full-range labels. One series object can sit in several
            // charts: this-year footfall appears in two, and each weekday or weekend footfall
            // series appears in three.
            ChartViewModel compareThisLastWeek = new ChartViewModel() { categories = labelCategories, series = new List<SeriesVM>() { SeriesLastYearHourlyFootfall, SeriesThisYearHourlyFootfall } };
            ChartViewModel compareThisLastWeekTraffic = new ChartViewModel() { categories = labelCategories, series = new List<SeriesVM>() { SeriesThisYearHourlyFootfall, SeriesThisYearHourlyOutsideTraffic } };
            ChartViewModel weekDayFootfall = new ChartViewModel() { categories = labelWeekDayCategories, series = new List<SeriesVM> { ThisWeekdayHourlyFootfall } };
            ChartViewModel weekDayTurnIn = new ChartViewModel() { categories = labelWeekDayCategories, series = new List<SeriesVM> { WeekdayTurnIn } };
            ChartViewModel weekEndFootfall = new ChartViewModel() { categories = labelWeekEndCategories, series = new List<SeriesVM> { ThisWeekendHourlyFootfall } };
            ChartViewModel weekEndTurnIn = new ChartViewModel() { categories = labelWeekEndCategories, series = new List<SeriesVM> { WeekendTurnIn } };
            ChartViewModel compareWeekDayOutsideTrafficProfile = new ChartViewModel() { categories = labelWeekDayCategories, series = new List<SeriesVM> { ThisWeekdayHourlyFootfall, WeekdayOutsideTraffic } };
            ChartViewModel compareWeekDaySalesVolume = new ChartViewModel() { categories = labelWeekDayCategories, series = new List<SeriesVM> { ThisWeekdayHourlyFootfall, ThisWeekdayHourlySalesVolume } };
            ChartViewModel compareWeekEndOutsideTrafficProfile = new ChartViewModel() { categories = labelWeekEndCategories, series = new List<SeriesVM> { ThisWeekendHourlyFootfall, WeekendOutsideTraffic } };
            ChartViewModel compareWeekEndSalesVolume = new ChartViewModel() { categories = labelWeekEndCategories, series = new List<SeriesVM> { ThisWeekendHourlyFootfall, ThisWeekendHourlySalesVolume } };
            // The cross-shop chart is sent with an empty category list.
            ChartViewModel compareCrossShop = new ChartViewModel() { categories = labelCrossShopCategories, series = new List<SeriesVM> { ThisWeekEndCrossShop, LastWeekEndCrossShop, ThisWeekDayCrossShop } };
            // The order of these adds fixes each chart's index in the returned JSON array.
            returnData.Add(compareThisLastWeek);
            returnData.Add(compareThisLastWeekTraffic);
            returnData.Add(weekDayFootfall);
            returnData.Add(weekEndFootfall);
            returnData.Add(weekDayTurnIn);
            returnData.Add(weekEndTurnIn);
            returnData.Add(compareWeekDayOutsideTrafficProfile);
            returnData.Add(compareWeekEndOutsideTrafficProfile);
            returnData.Add(compareWeekDaySalesVolume);
            returnData.Add(compareWeekEndSalesVolume);
            returnData.Add(compareCrossShop);

            //return JSON results
            return new JsonResult { Data = returnData, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
        }
    }
}
