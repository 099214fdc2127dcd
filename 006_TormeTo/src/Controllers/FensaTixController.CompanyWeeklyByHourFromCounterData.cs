/*
 * Builds ten hourly footfall charts for the signed-in company and returns them as JSON for a GET
 * request. Raw hourly counter values are fetched from seven days before the start date through the
 * end date. Values before the start form the comparison series and the rest form the current
 * series, which the service layer also splits into weekday and weekend groups. The caller's role
 * picks the branches whose operating hours trim the weekday and weekend profiles to open hours,
 * and the company's first day of week decides which two days count as weekend for that trimming.
 * Outside traffic is divided by a camera count, and profile values are averaged per hour before
 * being packed into series objects that several charts share.
 */
using TormeTo.Models;
using TormeTo.Helper;
using System.Web.Mvc;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using TormeTo.ViewModel;
using TormeTo.Enums;
using System.Linq.Expressions;
using System.Transactions;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        [HttpGet]
        public JsonResult CompareCompanyWeeklyReportByHour(string startDate, string endDate, long branchId = 0, string selectedRegionID = "", long cameraId = 0)
        {
            List<ChartViewModel> tmpProfile = new List<ChartViewModel>();
            List<FFBranch> tmpBranch = null;

            // Both dates must be in dd/MM/yyyy form, or ParseExact throws a FormatException and
            // the request fails instead of returning charts. The parsed values are midnight of
            // each day, which the hour loops below rely on.
            DateTime start = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime end = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            // These hold the same values as start and end. The raw data query and the split into
            // comparison and current rows use these, while the labels and filters below use start
            // and end.
            DateTime origStart = DateTime.ParseExact(startDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
            DateTime origEnd = DateTime.ParseExact(endDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);

            var objCompany = ffCompositeService.GetCompanyByCompanyCode(MyHelper.CompanyCode);
            Company tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
            CompanySetting cs = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);


            DayOfWeek dayFirstWeek = DayOfWeek.Sunday;
            // A missing setting gives Monday, and so does any stored value other than Sunday,
            // Saturday or Friday, so the Sunday assigned above never survives.
            if (cs != null)
            {
                dayFirstWeek = cs.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : cs.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : cs.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday;
            }else
            {
                dayFirstWeek = DayOfWeek.Monday;
            }


            RegionalSiteViewModel regionSiteIDList = new RegionalSiteViewModel();
            List<long> siteIDList = new List<long>();
            bool hasRegion = false;
            // Only a non-empty region ID switches to region mode. The site list it returns later
            // decides which cameras are counted when outside traffic is made per camera.
            if (selectedRegionID != "")
            {
                hasRegion = true;
                regionSiteIDList = ffCompositeService.GetRegionalTagSiteIDList((long)objCompany.ID, selectedRegionID);
                siteIDList = regionSiteIDList.SiteIDList;
            }

            // The query starts seven days early so one extra week of values comes back. Example:
            // start 08/01 and end 14/01 fetch 01/01 to 14/01.
            var rowData = ffCameraHourlyValueService.GetHourlyReportRawData(MyHelper.CompanyCode, origStart.AddDays(-7), origEnd);
            // Rows before the start date, the extra week, go to the first list and rows from the
            // start date on go to the second. GroupHourlyData turns them into result.LastYear and
            // result.ThisYear.
            var lastYearRawData = rowData.Where(v => v.ValueDateTime < origStart).ToList();
            var thisYearRawData = rowData.Where(v => v.ValueDateTime >= origStart).ToList();
            var result = ffCameraHourlyValueService.GroupHourlyData(lastYearRawData, thisYearRawData);

            // Only current-range rows feed the weekday and weekend profiles. The boolean picks
            // weekday or weekend, and dayFirstWeek is passed through to the service.
            var resultWeekday = ffCameraHourlyValueService.GroupWeekDayOrEndData(thisYearRawData, true, 0, dayFirstWeek);
            var resultWeekEnd = ffCameraHourlyValueService.GroupWeekDayOrEndData(thisYearRawData, false,0, dayFirstWeek);

            var groupedResultWeekday = ffCameraHourlyValueService.GroupWeekdaysHourlyData(resultWeekday);
            var groupedResultWeekEnd = ffCameraHourlyValueService.GroupWeekEndHourlyData(resultWeekEnd);

            // branchID collects the branches whose operating hours drive the trimming below. Each
            // role's loop skips a branch whose name equals the name most recently added, so only
            // repeats that sit next to each other in the returned order are dropped. A role not
            // matched here leaves the list empty, which later means no open hours are found and
            // all 24 hours are kept.
            List<long> branchID = new List<long>();
            string checkBranchName = "";
            if (MyHelper.Role == "superadmin")
            {
                tmpBranch = ffCompositeService.GetAllBranches().ToList();
                for (int i = 0; i < tmpBranch.Count; i++)
                {
                    string branchname = "";
                    branchname = tmpBranch[i].BranchName;
                    if (checkBranchName != branchname)
                    {
                        checkBranchName = tmpBranch[i].BranchName;
                        branchID.Add(tmpBranch[i].ID);
                    }
                }
            }
            else if (MyHelper.Role == "admin" || MyHelper.Role == "reseller")
            {
                tmpBranch = ffCompositeService.GetAllBranches(MyHelper.CompanyCode).ToList();
                for (int i = 0; i < tmpBranch.Count; i++)
                {
                    string branchname = "";
                    branchname = tmpBranch[i].BranchName;
                    if (checkBranchName != branchname)
                    {
                        checkBranchName = tmpBranch[i].BranchName;
                        branchID.Add(tmpBranch[i].ID);
                    }
                }
            }
            else if (MyHelper.Role == "user")
            {
                // For the user role, branches come from the user's granted access entries, with
                // one branch lookup per entry.
                string tmpCode = MyHelper.CompanyCode;
                Company tmp = companyService.GetCompany(tmpCode);
                User user = userService.GetUser(MyHelper.UserName);
                List<FFUserAccess> list = ffUserAccessService.GetAllUserGrantedList(user.ID);
                foreach (FFUserAccess access in list)
                {
                    FFBranch tmpBranchById = ffBranchService.GetBranchByBranchId(access.BranchId);
                    string branchname = "";
                    branchname = tmpBranchById.BranchName;
                    if (checkBranchName != branchname)
                    {
                        branchID.Add(tmpBranchById.ID);
                        checkBranchName = tmpBranchById.BranchName;
                    }
                }
            }

            // Only rows for the collected branch IDs are loaded, so an empty ID list gives no
            // rows.
            List<FFBranchOperatingHour> fFBranchOperatingHours = ffBranchOperatingHourService.GetBranchOperatingHour(b => branchID.Contains(b.BranchId)).ToList();
            // These are the last two days of the configured week as DayOfWeek numbers. Example:
            // Monday (1) gives (1+5)%7 = 6 and (1+6)%7 = 0, Saturday and Sunday; Sunday (0) gives
            // 5 and 6, Friday and Saturday.
            int weekend1 = ((int)dayFirstWeek + 5) % 7;
            int weekend2 = ((int)dayFirstWeek + 6) % 7;

            // Day-off rows are left out. The window runs from the earliest start hour to the
            // latest end hour across every remaining branch row, so it spans all branches'
            // opening. With no rows both ends are 0.
            List<FFBranchOperatingHour> weekdayTmp = fFBranchOperatingHours.Where(o => !o.isDayOff && o.Day != weekend1 && o.Day != weekend2).ToList();
            int weekdayStart = weekdayTmp.Count() > 0 ? weekdayTmp.Min(m => m.StartTime.Hour) : 0;
            int weekdayEnd = weekdayTmp.Count() > 0 ? weekdayTmp.Max(m => m.EndTime.Hour) : 0;

            List<FFBranchOperatingHour> weekendTmp = fFBranchOperatingHours.Where(o => !o.isDayOff && ((o.Day == weekend1) || o.Day == weekend2)).ToList();

            int weekendStart = weekendTmp.Count() > 0 ? weekendTmp.Min(m => m.StartTime.Hour) : 0;
            int weekendEnd = weekendTmp.Count() > 0 ? weekendTmp.Max(m => m.EndTime.Hour) : 0;

            bool weedayHasOpen = weekdayTmp.Count > 0 ? true : false;
            bool weekendHasOpen = weekendTmp.Count > 0 ? true : false;
            // Matched is true when there is no open row or the start and end hours are equal. It
            // means no trimming, so every hour of the day is kept for labels and data. Hours
            // outside start..end are removed only when it is false.
            bool weekDayMatched = weekdayStart != weekdayEnd && weedayHasOpen == true ? false : true;
            bool weekEndMatched = weekendStart != weekendEnd && weekendHasOpen == true ? false : true;


            List<string> category = new List<string>();
            List<string> weekdayCategory = new List<string>();
            List<string> weekendCategory = new List<string>();


            // count limits the weekday and weekend labels to the first 24 steps, which are hours 0
            // to 23 of the start day because start is midnight.
            int count = 0;
            // The bound is inclusive, and end plus one day is midnight after the end date. A range
            // of 01/01 to 07/01 therefore yields 7 × 24 + 1 = 169 full-range labels, the last
            // being 0:00 on 08/01.
            for (DateTime date = start; date <= end.AddDays(1); date = date.AddHours(1))
            {
                // ddd gives the short day name of the current culture, since no format provider is
                // passed.
                category.Add(date.ToString("H:00 (ddd)"));
                if (count < 24)
                {
                    // Both window ends are inclusive: opening hours 9 to 17 give the nine labels
                    // 9:00 through 17:00, which matches the data trimming further down.
                    if (weekDayMatched)
                    {
                        weekdayCategory.Add(date.ToString("H:00"));
                    }
                    else if (date.Hour >= weekdayStart && date.Hour <= weekdayEnd)
                    {
                        weekdayCategory.Add(date.ToString("H:00"));
                    }

                    if (weekEndMatched)
                    {
                        weekendCategory.Add(date.ToString("H:00"));
                    }
                    else if (date.Hour >= weekendStart && date.Hour <= weekendEnd)
                    {
                        weekendCategory.Add(date.ToString("H:00"));
                    }
                    count++;
                }
            }



            // ALL FOOTFALL - hourly
            SeriesVM<int> lastYearFootfall = new SeriesVM<int>();
            lastYearFootfall.name = "Last Year Company Hourly Footfall";
            lastYearFootfall.type = ChartType.LINE;
            lastYearFootfall.data = new List<int>();

            SeriesVM<int> thisYearFootfall = new SeriesVM<int>();
            thisYearFootfall.name = "This Year Company Hourly Footfall";
            thisYearFootfall.type = ChartType.LINE;
            thisYearFootfall.data = new List<int>();

            SeriesVM<int> lastYearOutsideTraffic = new SeriesVM<int>();
            lastYearOutsideTraffic.name = "Last Year Company Outside Traffic";
            lastYearOutsideTraffic.type = ChartType.LINE;
            lastYearOutsideTraffic.data = new List<int>();

            SeriesVM<int> thisYearOutsideTraffic = new SeriesVM<int>();
            thisYearOutsideTraffic.name = "This Year Company Outside Traffic";
            thisYearOutsideTraffic.type = ChartType.LINE;
            thisYearOutsideTraffic.data = new List<int>();
            // Only the current outside traffic line is drawn against the second y axis (index 1),
            // with its own line and fill colours.
            thisYearOutsideTraffic.yAxis = 1;
            thisYearOutsideTraffic.color = Colors.ORANGE;
            thisYearOutsideTraffic.fillColor = "#FFEFC1";

            // WEEKDAY
            SeriesVM<int> thisYearWeekdayFootfall = new SeriesVM<int>();
            thisYearWeekdayFootfall.name = "Company Weekday Traffic Profile";
            thisYearWeekdayFootfall.type = ChartType.LINE;
            thisYearWeekdayFootfall.data = new List<int>();
            // Day-off flags start false and are set from the open-hour checks once the data is
            // filled.
            thisYearWeekdayFootfall.isDayOff = false;

            SeriesVM<int> thisYearWeekendFootfall = new SeriesVM<int>();
            thisYearWeekendFootfall.name = "Company Weekend Traffic Profile";
            thisYearWeekendFootfall.type = ChartType.LINE;
            thisYearWeekendFootfall.data = new List<int>();
            thisYearWeekendFootfall.isDayOff = false;

            SeriesVM<int> thisYearWeekdayOutsideTraffic = new SeriesVM<int>();
            thisYearWeekdayOutsideTraffic.name = "Company Weekday Outside Traffic Profile";
            thisYearWeekdayOutsideTraffic.type = ChartType.LINE;
            thisYearWeekdayOutsideTraffic.data = new List<int>();
            thisYearWeekdayOutsideTraffic.isDayOff = false;

            SeriesVM<int> thisYearWeekendOutsideTraffic = new SeriesVM<int>();
            thisYearWeekendOutsideTraffic.name = "Company Weekend Outside Traffic Profile";
            thisYearWeekendOutsideTraffic.type = ChartType.LINE;
            thisYearWeekendOutsideTraffic.data = new List<int>();
            thisYearWeekendOutsideTraffic.isDayOff = false;

            SeriesVM<double> weekdayTurnInRate = new SeriesVM<double>();
            weekdayTurnInRate.name = "Company Weekday Turn In Rate Traffic Profile";
            weekdayTurnInRate.type = ChartType.LINE;
            weekdayTurnInRate.data = new List<double>();
            weekdayTurnInRate.isDayOff = false;

            SeriesVM<double> weekendTurnInRate = new SeriesVM<double>();
            weekendTurnInRate.name = "Company Weekend Turn In Rate Traffic Profile";
            weekendTurnInRate.type = ChartType.LINE;
            weekendTurnInRate.data = new List<double>();
            weekendTurnInRate.isDayOff = false;

            SeriesVM<int> thisWeekdaysDuration = new SeriesVM<int>();
            thisWeekdaysDuration.name = "Company Weekday Visit Duration";
            thisWeekdaysDuration.type = ChartType.LINE;
            thisWeekdaysDuration.data = new List<int>();
            thisWeekdaysDuration.isDayOff = false;

            SeriesVM<int> thisWeekendsDuration = new SeriesVM<int>();
            thisWeekendsDuration.name = "Company Weekend Visit Duration";
            thisWeekendsDuration.type = ChartType.LINE;
            thisWeekendsDuration.data = new List<int>();
            thisWeekendsDuration.isDayOff = false;

            // Summing per ValueDateTime merges every camera's row for the same timestamp into one
            // point. The comparison series gets raw sums, with no per-camera division.
            var finalResult = result.LastYear.GroupBy(g => g.ValueDateTime).Select(s => new { valueIn = s.Sum(v => v.ValueIn), outsideTraffic = s.Sum(v => v.OutsideTraffic) }).ToList();
            foreach (var col in finalResult)
            {
                lastYearFootfall.data.Add(col.valueIn);
                lastYearOutsideTraffic.data.Add(col.outsideTraffic);
            }
            
            var finalRawResult = result.ThisYear.GroupBy(g => g.ValueDateTime).Select(s => new { valueIn = s.Sum(v => v.ValueIn), outsideTraffic = s.Sum(v => v.OutsideTraffic) }).ToList();

            // This is a camera count. In region mode it counts the cameras whose BranchId matches
            // each site in the region, otherwise every camera of the company.
            int outsideTrafficCount = 0;
            if (hasRegion)
            {
                var campListBySitelist = new List<FFCamera>();
                foreach (long tmpSite in siteIDList)
                {
                    var tmp = ffCameraService.GetCameras(w => w.BranchId == tmpSite).ToList();
                    campListBySitelist.AddRange(tmp);
                }
                outsideTrafficCount = campListBySitelist.Count();
            }
            else
            {
                outsideTrafficCount = ffCameraService.GetCameraListByCompanyCode(MyHelper.CompanyCode).Count();
            }

            foreach (var col in finalRawResult)
            {

                // Outside traffic becomes a per-camera figure by integer division: 250 across 4
                // cameras gives 62. With no cameras the sum is used as is. Footfall stays a total.
                int totalCount = outsideTrafficCount == 0 ? col.outsideTraffic : col.outsideTraffic / outsideTrafficCount;
                thisYearFootfall.data.Add(col.valueIn);
                thisYearOutsideTraffic.data.Add(totalCount);

            }
            List<int> weekSum = new List<int>();
            List<int> weekendSum = new List<int>();
            List<int> weekOutsideTraficSum = new List<int>();
            List<int> weekendOutsideTraficSum = new List<int>();




            // For each hour of the day this counts the current records with non-zero values. Those
            // counts are the divisors that turn the hourly profile sums below into averages.
            // start.AddHours(i).Hour equals i because start is midnight.
            for (int i = 0; i < 24; i++)
            {
                int weekSumCount = 0;
                int weekendSumCount = 0;
                int outsideTrafficWeeksSumCount = 0;
                int outsideTrafficWeekendSumCount = 0;

                // Weekday here means neither Saturday nor Sunday, fixed whatever the company's
                // first day of week is. The strict less-than leaves out the end date itself.
                var weekdays = result.ThisYear.Where(s => s.Date.Hour ==
                start.AddHours(i).Hour && s.Date.DayOfWeek != DayOfWeek.Saturday && s.Date.DayOfWeek != DayOfWeek.Sunday && s.Date >= start && s.Date < end);
                // Records with a zero value are not counted as divisors. Example: five weekday
                // records at 10:00, one of them 0, give a divisor of 4.
                weekSumCount = weekdays.Any() ? weekdays.Where(w => w.ValueIn != 0).Count() : 0;
                outsideTrafficWeeksSumCount = weekdays.Any() ? weekdays.Where(w => w.OutsideTraffic != 0).Count() : 0;

                var weekends = result.ThisYear.Where(s => s.Date.Hour ==
                start.AddHours(i).Hour && (s.Date.DayOfWeek == DayOfWeek.Saturday || s.Date.DayOfWeek == DayOfWeek.Sunday) && s.Date >= start && s.Date < end);
                weekendSumCount = weekends.Any() ? weekends.Where(w => w.ValueIn != 0).Count() : 0;
                outsideTrafficWeekendSumCount = weekends.Any() ? weekends.Where(w => w.OutsideTraffic != 0).Count() : 0;


                weekSum.Add(weekSumCount);
                weekOutsideTraficSum.Add(outsideTrafficWeeksSumCount);
                weekendSum.Add(weekendSumCount);
                weekendOutsideTraficSum.Add(outsideTrafficWeekendSumCount);
            }
            // Profile rows from the start date up to midnight after the end date are summed per
            // hour of day. Turn-in rate is footfall as a percentage of footfall plus outside
            // traffic: 30 in and 120 outside give 30 × 100 / 150 = 20. With no outside traffic it
            // is 0.
            var weekDayData = groupedResultWeekday.ThisYear.FindAll(f => f.Date >= start && f.Date < end.AddDays(1)).GroupBy(g => g.Date.Hour).Select(s => new { valueIn = s.Sum(v => v.ValueIn), outsideTraffic = s.Sum(v => v.OutsideTraffic), turnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? (double)s.Sum(v => v.ValueIn) * 100 / ((double)s.Sum(v => v.OutsideTraffic) + (double)s.Sum(v => v.ValueIn)) : 0 }).ToList();
            foreach(var weekday in weekDayData )
            {
                // Outside traffic is again made per camera before it is averaged below.
                int totalCount = outsideTrafficCount == 0 ? weekday.outsideTraffic : weekday.outsideTraffic / outsideTrafficCount;
                thisYearWeekdayFootfall.data.Add(weekday.valueIn);
                thisYearWeekdayOutsideTraffic.data.Add(totalCount);
                weekdayTurnInRate.data.Add(Math.Round(weekday.turnInRate,2));
            }

            // The weekend profile is grouped the same way, but its rows have no date filter.
            var weekendData = groupedResultWeekEnd.ThisYear.GroupBy(g => g.Date.Hour).Select(s => new { valueIn = s.Sum(v => v.ValueIn), outsideTraffic = s.Sum(v => v.OutsideTraffic), turnInRate = s.Sum(v => v.OutsideTraffic) > 0 ? (double)s.Sum(v => v.ValueIn) * 100 / ((double)s.Sum(v => v.OutsideTraffic) + (double)s.Sum(v => v.ValueIn)) : 0 }).ToList();
            foreach (var weekday in weekendData)
            {
                int totalCount = outsideTrafficCount == 0 ? weekday.outsideTraffic : weekday.outsideTraffic / outsideTrafficCount;
                thisYearWeekendFootfall.data.Add(weekday.valueIn);
                thisYearWeekendOutsideTraffic.data.Add(totalCount);
                weekendTurnInRate.data.Add(Math.Round(weekday.turnInRate,2));
            }
            // Position i is paired with hour i of the divisor lists, which holds while the grouped
            // data has one entry per hour in hour order. Example: 400 footfall at 10:00 with a
            // divisor of 4 gives 100. The turn-in rate is a ratio of sums, so it is not divided,
            // and rounding it again leaves it unchanged.
            for (var i = 0; i < thisYearWeekdayFootfall.data.Count(); i++)
            {
                if(weekSum[i] != 0){
                thisYearWeekdayFootfall.data[i] = ((int)(thisYearWeekdayFootfall.data[i] / weekSum[i]));
                    weekdayTurnInRate.data[i] = Math.Round(weekdayTurnInRate.data[i],2);
                }

                if(weekOutsideTraficSum[i] != 0){
                    // Outside traffic, already per camera, is divided by the count of records with
                    // non-zero outside traffic for that hour.
                    thisYearWeekdayOutsideTraffic.data[i] = (int)(thisYearWeekdayOutsideTraffic.data[i] / weekOutsideTraficSum[i]);
                }
            }

            for (var i = 0; i < thisYearWeekendFootfall.data.Count(); i++)
            {
                if(weekendSum[i] != 0)
                {
                    thisYearWeekendFootfall.data[i] = ((int)(thisYearWeekendFootfall.data[i] / weekendSum[i]));
                    weekendTurnInRate.data[i] = Math.Round(weekendTurnInRate.data[i], 2);
                }

               
                if(weekendOutsideTraficSum[i] != 0)
                {
                    thisYearWeekendOutsideTraffic.data[i] = (int)(thisYearWeekendOutsideTraffic.data[i] / weekendOutsideTraficSum[i]);
                }
            }

            // Hours outside the open window are first marked -1 and then removed together.
            // Removing inside the loop would shift later positions and break the pairing of index
            // and hour. What remains lines up with the weekday labels built from the same
            // inclusive window. This loop reads all 24 positions, so it needs a full day of data.
            if(!weekDayMatched)
            {
                for(int i = 0; i < 24; i++){
                    if (i < weekdayStart || i > weekdayEnd){
                        thisYearWeekdayFootfall.data[i] = -1;
                        thisYearWeekdayOutsideTraffic.data[i] = -1;
                        weekdayTurnInRate.data[i] = -1;
                    }
                }
                thisYearWeekdayFootfall.data.RemoveAll(r => r == -1);
                thisYearWeekdayOutsideTraffic.data.RemoveAll(r => r == -1);
                weekdayTurnInRate.data.RemoveAll(r => r == -1);
            }

            if (!weekEndMatched)
            {
                // The weekend loop is bounded by the list length instead of 24, so a shorter
                // weekend profile is trimmed only as far as it reaches.
                for (int i = 0; i < thisYearWeekendFootfall.data.Count(); i++)
                {
                    if (i < weekendStart || i > weekendEnd)
                    {
                        thisYearWeekendFootfall.data[i] = -1;
                        thisYearWeekendOutsideTraffic.data[i] = -1;
                        weekendTurnInRate.data[i] = -1;
                    }
                }
                thisYearWeekendFootfall.data.RemoveAll(r => r == -1);
                thisYearWeekendOutsideTraffic.data.RemoveAll(r => r == -1);
                weekendTurnInRate.data.RemoveAll(r => r == -1);
            }



            // A group with no open operating-hour rows is flagged as a day off on all three of its
            // series, including when no branches were collected.
            thisYearWeekdayFootfall.isDayOff = !weedayHasOpen;
            thisYearWeekdayOutsideTraffic.isDayOff = !weedayHasOpen;
            weekdayTurnInRate.isDayOff = !weedayHasOpen;

            thisYearWeekendFootfall.isDayOff = !weekendHasOpen;
            thisYearWeekendOutsideTraffic.isDayOff = !weekendHasOpen;
            weekendTurnInRate.isDayOff = !weekendHasOpen;

            // Charts hold references to the series objects. A series used in two charts is
            // serialised twice, and any change to it shows in both.
            ChartViewModel companyFootfallLine = new ChartViewModel
            {
                categories = category,
                series = new List<SeriesVM>()
                                    {
                                        lastYearFootfall,
                                        thisYearFootfall
                                    }
            };
            ChartViewModel trafficCompareTally = new ChartViewModel
            {
                categories = category,
                series = new List<SeriesVM>()
                                    {
                                        thisYearFootfall,
                                        thisYearOutsideTraffic
                                    }
            };
            ChartViewModel weekdayTraffic = new ChartViewModel
            {
                categories = weekdayCategory,
                series = new List<SeriesVM>()
                                    {
                                        thisYearWeekdayFootfall
                                    }
            };
            ChartViewModel weekdayTurnIn = new ChartViewModel
            {
                categories = weekdayCategory,
                series = new List<SeriesVM>()
                                    {
                                        weekdayTurnInRate
                                    }
            };

            // This reuses the weekday footfall series object from weekdayTraffic and pairs it with
            // weekday outside traffic.
            ChartViewModel weedayTraffic = new ChartViewModel
            {
                categories = weekdayCategory,
                series = new List<SeriesVM>()
                                    {
                                        thisYearWeekdayFootfall,
                                        thisYearWeekdayOutsideTraffic
                                    }
            };

            ChartViewModel weedayVisitDuration = new ChartViewModel
            {
                categories = weekdayCategory,
                series = new List<SeriesVM>()
                                    {
                                        thisWeekdaysDuration
                                    }
            };

            ChartViewModel weekendTraffic = new ChartViewModel
            {
                categories = weekendCategory,
                series = new List<SeriesVM>()
                                    {
                                        thisYearWeekendFootfall
                                    }
            };
            ChartViewModel weekendTurnIn = new ChartViewModel
            {
                categories = weekendCategory,
                series = new List<SeriesVM>()
                                    {
                                        weekendTurnInRate
                                    }
            };
            ChartViewModel weekendsTraffic = new ChartViewModel
            {
                categories = weekendCategory,
                series = new List<SeriesVM>()
                                    {
                                        thisYearWeekendFootfall,
                                        thisYearWeekendOutsideTraffic
                                    }
            };
            ChartViewModel weekendsVisitDuration = new ChartViewModel
            {
                categories = weekendCategory,
                series = new List<SeriesVM>()
                                    {
                                        thisWeekendsDuration
                                    }
            };


            // The order here is fixed: comparison footfall, footfall against outside traffic,
            // weekday and weekend footfall, weekday and weekend turn-in rate, weekday and weekend
            // footfall with outside traffic, then weekday and weekend visit duration. Reordering
            // changes what each position holds.
            tmpProfile.Add(companyFootfallLine);
            tmpProfile.Add(trafficCompareTally);
            tmpProfile.Add(weekdayTraffic);
            tmpProfile.Add(weekendTraffic);
            tmpProfile.Add(weekdayTurnIn);
            tmpProfile.Add(weekendTurnIn);
            tmpProfile.Add(weedayTraffic);
            tmpProfile.Add(weekendsTraffic);
            tmpProfile.Add(weedayVisitDuration);
            tmpProfile.Add(weekendsVisitDuration);

            // AllowGet is required because ASP.NET MVC refuses to return a JsonResult to a GET
            // request by default.
            JsonResult jsonResult = new JsonResult { Data = tmpProfile, JsonRequestBehavior = JsonRequestBehavior.AllowGet };
            return jsonResult;

        }
    }
}
