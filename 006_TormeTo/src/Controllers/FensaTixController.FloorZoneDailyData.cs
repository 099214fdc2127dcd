/*
 * Builds the JSON for a floor-plan view of zone counters: hourly and weekly visitor figures per
 * camera over a requested date range, grouped under the company's floor plans. The action parses
 * the range, works out the working week and weekend from the company setting, and reduces the
 * branches' opening hours for the start date's weekday to one window held in optHour. It then
 * loads daily and hourly summaries, averages them per manual zone, and stamps each zone's rows
 * with one camera ID. A first loop fills shared lists on zoneCounterHourly for every floor-plan
 * camera. A second loop cuts those lists per camera, pads missing hours with zero rows, and adds
 * weekday and weekend profiles and year-on-year changes; optHour is shared by both loops, and its
 * EndTime is rewritten in place in the open-all-day case.
 */
#region

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using MongoDB.Bson;
using MongoDB.Driver;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using static TormeTo.Helper.MyHelper;
using Formatting = System.Xml.Formatting;

#endregion

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region Public Methods

        /// <summary>
        /// Answers an HTTP GET for the company in MyHelper.CompanyCode. sDate and eDate are
        /// calendar dates, and both of them are included in the range.
        /// </summary>
        [HttpGet]
        public JsonResult GetFloorZoneDailyData(string sDate, string eDate, string selectedRegionID = "")
        {
            // Collects one ZoneCounterHourly per floor-plan camera in the second loop; the
            // floor-plan section at the end sorts these into floors.
            var tmpList = new List<ZoneCounterHourly>();
            var tmpStartTime = sDate;
            var tmpEndTime = eDate;
            // The MinValue starts are placeholders, because one of the two parse paths below
            // replaces them or the request fails.
            var startDt = DateTime.MinValue;
            var tmpEnd1 = DateTime.MinValue;
            try
            {
                // Day-first parsing is tried first. One day is added to the end so that it becomes
                // an exclusive bound: an end date on the 5th becomes midnight of the 6th, which
                // takes in every hour of the 5th. A string that is valid in both formats, such as
                // 03/04 of any year, is read day-first.
                startDt = DateTime.ParseExact(tmpStartTime, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                tmpEnd1 = DateTime.ParseExact(tmpEndTime, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }
            catch
            {
                // Both dates are parsed again month-first when either of them fails the day-first
                // format. A failure here is not caught, so the action throws.
                startDt = DateTime.ParseExact(tmpStartTime, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                tmpEnd1 = DateTime.ParseExact(tmpEndTime, "MM/dd/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }

            var tmpCameraList = new List<FFCameraViewModel>();
            var CounterZoneList = new List<FFCameraZoneViewModel>();
            var cameraIDList = new List<long>();

            #region Get weekdays, weekend 

            // The company record supplies the ID used to look up its setting here and its floors
            // further down.
            var tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
            var tmpCompanySetting =
                companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);

            var firstDayOfWeek = DayOfWeek.Sunday;

            if (tmpCompanySetting != null)
            {
                // Only the exact spellings Sunday, Saturday and Friday are recognised. Any other
                // text, like a missing setting, gives Monday, so the Sunday assigned at the
                // declaration is replaced on every path.
                firstDayOfWeek = tmpCompanySetting.FirstDayOfWeek == "Sunday"
                    ? DayOfWeek.Sunday
                    : tmpCompanySetting.FirstDayOfWeek == "Saturday"
                        ? DayOfWeek.Saturday
                        : tmpCompanySetting.FirstDayOfWeek == "Friday"
                            ? DayOfWeek.Friday
                            : DayOfWeek.Monday;
            }
            else
            {
                firstDayOfWeek = DayOfWeek.Monday;
            }
            // Days are numbered as in DayOfWeek, with Sunday 0 through Saturday 6, and the working
            // week starts on the chosen first day.
            var weekdaysStartEnd = new WeekdaysStartEnd
            {
                start = (int) firstDayOfWeek
            };

            // end is start plus 4, reset to 0 only when the sum is exactly 7. Monday (1) gives 5,
            // Sunday gives 4, and Friday (5) gives 9. The value is not wrapped further here,
            // because the weekend start below is derived from it and wraps itself.
            weekdaysStartEnd.end = (int) firstDayOfWeek + 4 == 7 ? 0 : (int) firstDayOfWeek + 4;
            var weekdayList = new WeekDayList
            {
                day = new List<int>()
            };
            // Lists the five working days, subtracting 7 once for wrap-around. Monday gives
            // 1,2,3,4,5, Sunday gives 0,1,2,3,4, and Saturday gives 6,0,1,2,3. The profile queries
            // further down read day[0] to day[4].
            for (var i = 0; i < 5; i++)
            {
                var temp = weekdaysStartEnd.start + i >= 7
                    ? weekdaysStartEnd.start + i - 7
                    : weekdaysStartEnd.start + i;
                weekdayList.day.Add(temp);
            }

            var weekendsStartEnd = new WeekendsStartEnd
            {
                start = weekdaysStartEnd.end + 1
            };

            weekendsStartEnd.end = weekendsStartEnd.start + 1 == 7 ? 0 : weekendsStartEnd.start + 1;
            var weekendList = new WeekEndList
            {
                day = new List<int>()
            };
            // The two days after the working week are taken, again wrapped by one subtraction of
            // 7. Monday gives weekend start 6 and the list 6,0 (Saturday, Sunday), Sunday gives
            // 5,6, and Friday gives start 10 and the list 3,4. Starts never exceed 11, so one
            // subtraction is enough.
            for (var i = 0; i < 2; i++)
            {
                var temp = weekendsStartEnd.start + i >= 7 ? weekendsStartEnd.start + i - 7 : weekendsStartEnd.start + i;
                weekendList.day.Add(temp);
            }

            // The financial week information for the start date. Its LastYear and ThisYear
            // financial start dates key the week grouping of the daily rows in the first loop.
            var financialStartEnd = GetFinancialWeekList(startDt, tmpCompanySetting);

            #endregion

            #region Get camera
            // Yields one entry per camera rather than per branch, keeping only the branch ID and
            // name. A branch with several cameras has its hours fetched and added once per camera,
            // and these repeats don't change the min/max result below.
            var tmpCameraList1 = ffCameraService.GetCameras(w => w.CompanyCode == MyHelper.CompanyCode)
                .Select(s =>
                new FFCamera
                {
                    BranchId = s.BranchId,
                    BranchName = s.BranchName
                });


            var tmpOptHour = new List<FFBranchOperatingHour>();
            foreach (var branch in tmpCameraList1)
            {
                // Only the hours for the weekday of the start date are fetched. A multi-day range
                // therefore uses that one day's opening hours for every date it covers.
                var tmpHourData = ffBranchOperatingHourService.GetBranchOperatingHour(w => w.BranchId == branch.BranchId && w.Day == (int) startDt.DayOfWeek)
                    .Select(s => new FFBranchOperatingHour
                    {
                        BranchId = s.BranchId,
                        StartTime = s.StartTime,
                        EndTime = s.EndTime
                    });
                tmpOptHour.AddRange(tmpHourData);
            }

            // These are the sentinels for a min/max search. The start begins at 23:59 and the end
            // at 00:00, so any real hour replaces them. If nothing replaces them, the start is
            // reset to 00:00 after the search, so the window reads as open all day.
            var optStart = Convert.ToDateTime("2000-01-01 23:59:00");
            var optEnd = Convert.ToDateTime("2000-01-01 00:00:00");
            foreach (var f in tmpOptHour)
            {
                // An entry whose start or end hour is 0 is ignored, so a branch recorded as
                // opening or closing at midnight has no say in the window.
                if (f.StartTime.Hour == 0 || f.EndTime.Hour == 0) continue;
                // Starts and ends are compared by hour alone. The earliest start keeps its own
                // minutes and date, while the latest end is cut to the whole hour. Branches open
                // 09:30–21:45 and 10:00–22:15 give a window of 09:30–22:00.
                if (f.StartTime.Hour < optStart.Hour) optStart = f.StartTime;
                if (f.EndTime.Hour > optEnd.Hour) optEnd = new DateTime(f.EndTime.Year, f.EndTime.Month, f.EndTime.Day, f.EndTime.Hour, 0, 0);
            }
            // When no end was taken, the start is set to the end sentinel. Both times then read
            // 00:00 on the sentinel date, and this pair is the open-all-day marker that the rest
            // of the method tests by formatting the times as text.
            if (optEnd.Hour == 0) optStart = optEnd;

            // optHour is the one window used for every camera and every date in the range. Its
            // EndTime is moved to the next midnight in the open-all-day branches further down.
            FFBranchOperatingHour optHour = new FFBranchOperatingHour
            {
                StartTime = optStart,
                EndTime = optEnd,
                Day = (int)startDt.DayOfWeek
            };

            // Only cameras with a SiteFloorPlanName take part from here on. Zone coordinates and
            // zone name start as 0 and empty, and the first loop fills them per camera.
            tmpCameraList =ffCameraService.GetCameras(
                    w => w.CompanyCode == MyHelper.CompanyCode && w.SiteFloorPlanName != null)
                .Select(s =>
                new FFCameraViewModel
                {
                    ID = s.ID,
                    BranchId = s.BranchId,
                    BranchName = s.BranchName,
                    SiteFloorOrder = s.SiteFloorOrder,
                    SiteFloorPlanName = s.SiteFloorPlanName,
                    FloorX = s.FloorX,
                    FloorY = s.FloorY,
                    CameraName = s.CameraName,
                    ZoomPercentage = s.ZoomPercentage,
                    RotateValue = s.RotateValue,
                    CounterEditedX = s.CounterEditedX,
                    CounterEditedY = s.CounterEditedY,
                    EditingToolX = s.EditingToolX,
                    EditingToolY = s.EditingToolY,
                    FloorPlanID = s.FloorPlanID,
                    ManualZoneID = s.ManualZoneID,
                    IsZoneRep = s.IsZoneRep,
                    ZoneX = 0,
                    ZoneY = 0,
                    CounterZoneName = ""
                }).ToList();

            // Pairs each camera that has a manual zone with that zone. The joins below use these
            // pairs, so summary rows from cameras without a zone are dropped there.
            var IsZoneManualIDs = tmpCameraList
                .Where(w => !string.IsNullOrEmpty(w.ManualZoneID))
                .Select(s => new FFCamera
                {
                    ID = s.ID,
                    ManualZoneID = s.ManualZoneID
                }).ToList();
            // Each zone ID is fetched once. CounterZoneList supplies the X, Y and ZoneName that
            // are later looked up by ManualZoneID.
            var ManualzoneIDs = IsZoneManualIDs.Select(s => s.ManualZoneID).Distinct().ToList();
            CounterZoneList = ffCameraZoneService.GetFFCameraZoneByManualZoneID(ManualzoneIDs);

            // The company's floors, highest Order first; this is the order of the floors in the
            // JSON. Replace changes every "./" in the layout path, so "./img/a.png" becomes
            // "/img/a.png".
            var siteFloorPlanZone = ffBranchFloorService.GetMany(w => w.CompanyId == tmpCompany.ID)
                .OrderByDescending(w => w.Order)
                .Select(s =>
                new FFBranchFloor
                {
                    Name = s.Name,
                    SiteFloorPlanName = s.SiteFloorPlanName,
                    BranchId = s.BranchId,
                    Order = s.Order,
                    LayoutURL = s.LayoutURL.Replace("./", "/"),
                    ID = s.ID,
                    Ratio = s.Ratio
                }).ToList();
            #endregion

            #region Get Counter Hourly
            // A shared accumulator that the first loop fills for all cameras together. The second
            // loop reads it and filters each list by camera ID.
            var zoneCounterHourly = new ZoneCounterHourly
            {
                CounterDetails = new List<FFCameraViewModel>(),
                CounterHourlyData = new List<ZoneDataHourly>(),
                CounterLastYearWeeklyData = new List<ZoneDataWeekly>(),
                CounterThisYearWeeklyData = new List<ZoneDataWeekly>(),
                ChangesTwoYearsWeeklyData = new ZoneDataChangesWeekly(),
                ZoneCounterData = new List<ZoneDataHourly>()
            };

            #endregion

            #region Get list of all cameras of particular site
            // The queries below cover only the floor-plan cameras selected above.
            cameraIDList = tmpCameraList.Select(s => s.ID).ToList();
            var tmpEnd = tmpEnd1;
            #endregion

            #region Get last year this week date range

            // Last year's matching week for the start date. Its start also opens the daily query
            // below, so one query serves both years.
            var lastYearThisWeek = ffCompositeService.GetLastYearThisWeekDateRange(startDt, firstDayOfWeek);
            var lastYearStart = lastYearThisWeek.start;
            var lastYearEnd = lastYearThisWeek.end;

            #endregion

            var tmpSummaryDailyResult = new List<ZoneDataWeekly>();
            // The daily query runs from last year's week start to the requested end date, which is
            // tmpEnd less one day. Visit duration is divided by 60. The returning rate is weekly
            // plus monthly customers as a percentage of all three kinds, to 2 decimals: 3 weekly,
            // 1 monthly and 4 new give 50. When all three are zero it is 0, so there is no
            // division by zero. Rows are sorted by camera, then date.
            tmpSummaryDailyResult = ffReportSummaryDailyService.GetCountingLite(cameraIDList, lastYearStart, tmpEnd.AddDays(-1)).Select(s => new ZoneDataWeekly
            {
                CameraID = s.CameraId,
                date = (Utility.ConvertToDateTime(s.Date)).ToString("ddd dd/MM"),
                ValueDateTimeDT = Utility.ConvertToDateTime(s.Date),
                ValueDateTime =
                                        (Utility.ConvertToDateTime(s.Date)).ToString("HH:mm:ss"),
                OutsideTraffic = s.OutsideTraffic,
                AverageVisitDuration = s.AverageVisitDuration / 60,
                AverageReturningRate =
                                        System.Convert.ToDouble(s.WeeklyCustomer + s.MonthlyCustomer +
                                                               s.NewCustomer) * 100 == 0
                                            ? 0
                                            : Math.Round(
                                                System.Convert.ToDouble(s.WeeklyCustomer + s.MonthlyCustomer) /
                                                System.Convert.ToDouble(s.WeeklyCustomer + s.MonthlyCustomer +
                                                                       s.NewCustomer) * 100, 2)


            }).OrderBy(o => o.CameraID).ThenBy(o => o.ValueDateTimeDT).ToList();
            // The inner join stamps each row with its camera's manual zone and drops cameras
            // without one. Rows are then grouped per zone and day, so cameras sharing a zone are
            // averaged into one row. For example, 10 and 13 visitors give 11.5, which
            // Convert.ToInt32 rounds to the even 12.
            var tmpSummaryDailyGroupResult =
                from x in (from y in tmpSummaryDailyResult
                           join z in IsZoneManualIDs on y.CameraID equals z.ID
                           select new ZoneDataWeekly
                           {
                               CameraID = z.ID,
                               OutsideTraffic = y.OutsideTraffic,
                               ValueDateTime = y.ValueDateTime,
                               ValueDateTimeDT = y.ValueDateTimeDT,
                               ManualZoneID = z.ManualZoneID,
                               AverageReturningRate = y.AverageReturningRate,
                               AverageVisitDuration = y.AverageVisitDuration
                           })
                group x by new { x.ManualZoneID, ValueDateTimeDT = x.ValueDateTimeDT } into g
                orderby g.Key.ManualZoneID, g.First().CameraID, g.Key.ValueDateTimeDT
                select new ZoneDataWeekly
                {
                    // Each zone-day row carries the camera ID of the first element of its group.
                    // The join keeps the order of the camera-sorted daily list, so this is the
                    // lowest camera ID with data on that day. Other cameras of the zone get no
                    // daily rows under their own ID.
                    CameraID = g.First().CameraID,
                    OutsideTraffic = Convert.ToInt32(g.Average(v => v.OutsideTraffic)),
                    AverageVisitDuration = g.Average(v => v.AverageVisitDuration),
                    AverageReturningRate = g.Average(v => v.AverageReturningRate),
                    ValueDateTime = g.First().ValueDateTime,
                    ValueDateTimeDT = g.First().ValueDateTimeDT,
                    ManualZoneID = g.First().ManualZoneID,
                };

            // Hourly values for the same cameras over the requested range, from midnight of the
            // start date up to tmpEnd.
            var tmpSummaryHourlyResult = ffCameraHourlyValueService.GetCameraZoneHourlyValues(cameraIDList, startDt, tmpEnd);
            // Hourly rows are averaged per zone and timestamp in the same way as the daily rows.
            // They are not sorted first, so which camera's ID the group carries follows the order
            // in which the service returns them.
            var tmpSummaryHourlyGroupResult =
              from x in (from y in tmpSummaryHourlyResult
                         join z in IsZoneManualIDs on y.CameraId equals z.ID
                         select new SummaryHourlyVM
                         {
                             CameraId = z.ID,
                             OutsideTraffic = y.OutsideTraffic,
                             ValueDateTime = y.ValueDateTime,
                             ValueDateTimeString = y.ValueDateTime.ToString("HH:mm:ss"),
                             Day = y.Day,
                             ManualZoneID = z.ManualZoneID
                         }
                      )
              group x by new { x.ManualZoneID, x.ValueDateTime } into g
              orderby g.Key.ManualZoneID, g.First().CameraId, g.Key.ValueDateTime
              select new SummaryHourlyVM
              {
                  CameraId = g.First().CameraId,
                  OutsideTraffic = Convert.ToInt32(g.Average(v => v.OutsideTraffic)),
                  ValueDateTime = g.First().ValueDateTime,
                  ValueDateTimeString = g.First().ValueDateTime.ToString("HH:mm:ss"),
                  Day = g.First().Day,
                  ManualZoneID = g.First().ManualZoneID,

              };
            // Both grouped queries are computed once here. The per-camera filters in the loop then
            // scan finished lists instead of repeating the join and grouping for every camera.
            var summaryHourlyResult = tmpSummaryHourlyGroupResult.ToList();


            var summaryDailyResult = tmpSummaryDailyGroupResult.ToList();

            #region summary daily

            // First pass. For each camera it appends its details, its hourly rows and its weekly
            // averages to the shared lists on zoneCounterHourly.
            foreach (var camID in cameraIDList)
            {
                #region Tmp Camera Counter Details

                // ZoneX and ZoneY come from the camera's zone only when the camera is the zone
                // representative and a zone with its ManualZoneID was found; otherwise they stay
                // 0.
                zoneCounterHourly.CounterDetails.AddRange(tmpCameraList.Where(f => f.ID == camID).Select(s => new FFCameraViewModel
                {
                    ID = camID,
                    BranchName = s.BranchName,
                    BranchId = s.BranchId,
                    SiteFloorOrder = s.SiteFloorOrder,
                    SiteFloorPlanName = s.SiteFloorPlanName,
                    FloorX = s.FloorX,
                    FloorY = s.FloorY,
                    CameraName = s.CameraName,
                    ZoomPercentage = s.ZoomPercentage,
                    RotateValue = s.RotateValue,
                    CounterEditedX = s.CounterEditedX,
                    CounterEditedY = s.CounterEditedY,
                    EditingToolX = s.EditingToolX,
                    EditingToolY = s.EditingToolY,
                    FloorPlanID = s.FloorPlanID,
                    ManualZoneID = s.ManualZoneID,
                    IsZoneRep = s.IsZoneRep,
                    ZoneX = (s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null) ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).X : 0,
                    ZoneY = (s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null) ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).Y : 0,
                    CounterZoneName = ""
                }));


                #endregion

                #region 1. Counter Summary Hourly + Heatmap Hourly
                //Summary Hourly
                var tmpZoneCounterHourlyData1 = new List<ZoneDataHourly>();
                // A camera receives rows here only if the zone grouping stamped rows with its ID.
                // Rows are kept within the range from midnight of the start date up to, but not
                // including, tmpEnd.
                tmpZoneCounterHourlyData1 =
                    (from x in summaryHourlyResult.Where(h =>
                        h.CameraId == camID &&
                        h.ValueDateTime >= startDt &&
                        h.ValueDateTime < tmpEnd)
                     select new ZoneDataHourly
                     {
                         CameraID = x.CameraId,
                         date = x.ValueDateTime.ToString("ddd dd/MM"),
                         ValueDateTimeDT = x.ValueDateTime,
                         ValueDateTime =
                             x.ValueDateTime.ToString("HH:mm:ss"),
                         OutsideTraffic = x.OutsideTraffic
                     }).OrderBy(o => o.ValueDateTimeDT).ToList();

                // ZoneCounterData keeps every row whatever its minute. CounterHourlyData below
                // keeps only rows that fall exactly on a whole hour.
                zoneCounterHourly.ZoneCounterData.AddRange(tmpZoneCounterHourlyData1);
                // Steps hour by hour from midnight of the start date and keeps the rows whose
                // timestamp equals a step exactly, so a row at 10:15 never reaches
                // CounterHourlyData. The last step equals tmpEnd, which no row reaches, because
                // the rows stop before it.
                for (var dt = startDt; dt <= tmpEnd; dt = dt.AddHours(1))
                {
                    var tmpSummaryHourlyData = (from x in tmpZoneCounterHourlyData1.Where(w => w.ValueDateTimeDT == dt)
                                                select new ZoneDataHourly
                                                {
                                                    CameraID = x.CameraID,
                                                    date = x.date,
                                                    ValueDateTimeDT = x.ValueDateTimeDT,
                                                    ValueDateTime = x.ValueDateTime,
                                                    OutsideTraffic = x.OutsideTraffic
                                                }).ToList();
                    zoneCounterHourly.CounterHourlyData.AddRange(tmpSummaryHourlyData);
                }

                // Adding a day to lastYearEnd makes last year's end day count in full.
                var isLastYear = (from x in summaryDailyResult.Where(h =>
                                  h.CameraID == camID &&
                                  h.ValueDateTimeDT >= lastYearStart &&
                                  h.ValueDateTimeDT < lastYearEnd.AddDays(1))
                                  select new ZoneDataWeekly
                                  {
                                      CameraID = x.CameraID,
                                      date = x.ValueDateTimeDT.ToString("ddd dd/MM"),
                                      ValueDateTimeDT = x.ValueDateTimeDT,
                                      ValueDateTime =
                                          x.ValueDateTimeDT.ToString("HH:mm:ss"),
                                      OutsideTraffic = x.OutsideTraffic,
                                      AverageVisitDuration = x.AverageVisitDuration,
                                      AverageReturningRate = x.AverageReturningRate
                                  }).OrderBy(o => o.ValueDateTimeDT).ToList();
                if (isLastYear.Count != 0)
                {
                    // Groups days into weeks with Utility.GetWeekCount, counting from last year's
                    // financial start. Each week averages its days to 2 decimals: days of 100, 120
                    // and 131 give 117. The list is sorted by date, so the date fields come from
                    // the earliest day of each week.
                    var temp = (from x in isLastYear.GroupBy(x => Utility.GetWeekCount(x.ValueDateTimeDT,
                            financialStartEnd.LastYear.FinancialStartDate.Month,
                            financialStartEnd.LastYear.FinancialStartDate.Day, firstDayOfWeek))
                                select new ZoneDataWeekly
                                {
                                    CameraID = x.First().CameraID,
                                    date = x.First().date,
                                    ValueDateTimeDT = x.First().ValueDateTimeDT,
                                    ValueDateTime =
                                        x.First().ValueDateTime,
                                    OutsideTraffic =
                                        Math.Round(x.Average(a => a.OutsideTraffic), 2),
                                    AverageVisitDuration =
                                        Math.Round(x.Average(a => a.AverageVisitDuration), 2),
                                    AverageReturningRate =
                                        Math.Round(x.Average(a => a.AverageReturningRate), 2)
                                }).ToList();
                    zoneCounterHourly.CounterLastYearWeeklyData.AddRange(temp);

                }


                // The upper bound is tmpEnd, the day after the requested end date, so the end
                // day itself is included.
                var isThisYear = (from x in summaryDailyResult.Where(h =>
                                  h.CameraID == camID &&
                                  h.ValueDateTimeDT >= startDt &&
                                  h.ValueDateTimeDT < tmpEnd)
                                  select new ZoneDataWeekly
                                  {
                                      CameraID = x.CameraID,
                                      date = x.ValueDateTimeDT.ToString("ddd dd/MM"),
                                      ValueDateTimeDT = x.ValueDateTimeDT,
                                      ValueDateTime =
                                          x.ValueDateTimeDT.ToString("HH:mm:ss"),
                                      OutsideTraffic = x.OutsideTraffic,
                                      AverageVisitDuration = x.AverageVisitDuration,
                                      AverageReturningRate = x.AverageReturningRate
                                  }).OrderBy(o => o.ValueDateTimeDT).ToList();
                if (isThisYear.Count != 0)
                {
                    // Same grouping as last year's, but counted from this year's financial start,
                    // so each year's weeks are numbered from its own start.
                    var temp1 = (from x in isThisYear.GroupBy(x => Utility.GetWeekCount(x.ValueDateTimeDT,
                            financialStartEnd.ThisYear.FinancialStartDate.Month,
                            financialStartEnd.ThisYear.FinancialStartDate.Day, firstDayOfWeek))
                                 select new ZoneDataWeekly
                                 {
                                     CameraID = x.First().CameraID,
                                     date = x.First().date,
                                     ValueDateTimeDT = x.First().ValueDateTimeDT,
                                     ValueDateTime =
                                         x.First().ValueDateTime,
                                     OutsideTraffic =
                                         Math.Round(x.Average(a => a.OutsideTraffic), 2),
                                     AverageVisitDuration =
                                         Math.Round(x.Average(a => a.AverageVisitDuration), 2),
                                     AverageReturningRate =
                                         Math.Round(x.Average(a => a.AverageReturningRate), 2)
                                 }).ToList();
                    zoneCounterHourly.CounterThisYearWeeklyData.AddRange(temp1);
                }
                #endregion
            }
            #endregion

            #region Create ViewModel for diaplay JSON

            // Second pass. It produces one result per entry in CounterDetails, which means per
            // floor-plan camera. Cameras that are not zone representatives skip the zone block
            // below and keep an empty ZoneCounterData.
            foreach (var counter in zoneCounterHourly.CounterDetails)
            {
                var zoneFFCounterDetails = new ZoneCounterHourly
                {
                    CounterDetails = new List<FFCameraViewModel>(),
                    ZoneCounterData = new List<ZoneDataHourly>(),
                    CounterHourlyData = new List<ZoneDataHourly>(),
                    CounterLastYearWeeklyData = new List<ZoneDataWeekly>(),
                    CounterThisYearWeeklyData = new List<ZoneDataWeekly>(),
                    ChangesTwoYearsWeeklyData = new ZoneDataChangesWeekly(),
                    DailyTotalHeatmapCounting = 0,
                    IsZoneRep = counter.IsZoneRep
                };
                zoneFFCounterDetails.CounterDetails.Add(counter);
                // Accumulated over the hourly slots below and stored, truncated to an int, as
                // DailyTotalHeatmapCounting.
                var totalHeatmapCounting = 0.0;
                #region zoneCount
                var data = new List<ZoneDataHourly>();
                if (zoneFFCounterDetails.IsZoneRep)
                {
                    // The zone name is written onto the single detail entry of this result. It is
                    // empty when no zone matches the camera's ManualZoneID.
                    zoneFFCounterDetails.CounterDetails.First().CounterZoneName =
                        CounterZoneList.Find(f => f.ManualZoneID == counter.ManualZoneID) != null
                            ? CounterZoneList.Find(f => f.ManualZoneID == counter.ManualZoneID).ZoneName
                            : "";
                    // "Open all day" means both times read 00:00. This happens when the min/max
                    // search left no usable hours, since the start is then reset to 00:00.
                    if (optHour.StartTime.ToString("HH:mm:ss") == "00:00:00" &&
                        optHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
                    {
                        // The 0–23 hour test passes every row, so in the open-all-day case this is
                        // a filter by camera alone.
                        data = zoneCounterHourly.ZoneCounterData
                                      .Where(w =>
                                              w.ValueDateTimeDT.Hour >= 0 &&
                                              w.ValueDateTimeDT.Hour <= 23 && w.CameraID == counter.ID).ToList();
                    }
                    else
                    {
                        // Rows are compared by time of day, and both ends are included. The start
                        // keeps its minutes, so with a 09:30 start a row at 09:00 is left out.
                        data = zoneCounterHourly.ZoneCounterData
                              .Where(w =>
                                      w.ValueDateTimeDT.TimeOfDay >= optHour.StartTime.TimeOfDay &&
                                      w.ValueDateTimeDT.TimeOfDay <= optHour.EndTime.TimeOfDay && w.CameraID == counter.ID).ToList();
                    }




                    // Rows found are copied with their own date and time. The branches below then
                    // lay them out in hourly slots of the window, adding zero rows for empty
                    // slots.
                    if (data.Count > 0)
                    {
                        var tmpHourlyData = new List<ZoneDataHourly>();
                        foreach (var s in data)
                        {
                            tmpHourlyData.Add(new ZoneDataHourly
                            {
                                CameraID = counter.ID,
                                date = s.ValueDateTimeDT.ToString("ddd dd/MM"),
                                ValueDateTimeDT = s.ValueDateTimeDT,
                                ValueDateTime = s.ValueDateTimeDT.ToString("HH:mm:ss"),
                                OutsideTraffic = s.OutsideTraffic
                            });
                        }
                        if (optHour.StartTime.ToString("HH:mm:ss") == "00:00:00" &&
                                optHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
                        {
                            // Moves the shared EndTime to the next midnight so that the loop
                            // covers 24 slots. Its time still formats as 00:00:00, so every later
                            // open-all-day test, for this camera and the ones after it, keeps
                            // passing.
                            optHour.EndTime = optHour.StartTime.AddDays(1);
                            for (var tmpCurrentHour = optHour.StartTime;
                                tmpCurrentHour < optHour.EndTime;
                                tmpCurrentHour = tmpCurrentHour.AddHours(1))
                            {
                                // Every row at this time of day is added, one for each date in the
                                // range that has data, so a three-day range gives up to three rows
                                // per hour. An hour with none gets one zero row dated from optHour
                                // rather than from the request.
                                var y = tmpHourlyData.Where(w => w.ValueDateTimeDT.TimeOfDay == tmpCurrentHour.TimeOfDay).ToList();
                                if (y.Count > 0)
                                {
                                    zoneFFCounterDetails.ZoneCounterData.AddRange(y);
                                }
                                else
                                {
                                    ZoneDataHourly x = new ZoneDataHourly();
                                    x.CameraID = counter.ID;
                                    x.OutsideTraffic = 0;
                                    x.ValueDateTimeDT = tmpCurrentHour;
                                    x.date = tmpCurrentHour.ToString("ddd dd/MM");
                                    x.ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss");
                                    zoneFFCounterDetails.ZoneCounterData.Add(x);
                                }
                            }
                        }
                        else
                        {
                            // Steps from the start to the end hour inclusive, but stops before
                            // 23:00. If an end of 23:00 were allowed, the next step would be
                            // 00:00, which again passes the time-of-day test, and the loop would
                            // never end. A 09:00–21:00 window gives 13 slots, 09 through 21.
                            for (var tmpCurrentHour = optHour.StartTime;
                                tmpCurrentHour.TimeOfDay <= optHour.EndTime.TimeOfDay && tmpCurrentHour.TimeOfDay.Hours != 23;
                                tmpCurrentHour = tmpCurrentHour.AddHours(1))
                            {
                                var y = tmpHourlyData.Where(w => w.ValueDateTimeDT.TimeOfDay == tmpCurrentHour.TimeOfDay).ToList();
                                if (y.Count > 0)
                                {
                                    zoneFFCounterDetails.ZoneCounterData.AddRange(y);
                                }
                                else
                                {
                                    ZoneDataHourly x = new ZoneDataHourly();
                                    x.CameraID = counter.ID;
                                    x.OutsideTraffic = 0;
                                    x.ValueDateTimeDT = tmpCurrentHour;
                                    x.date = tmpCurrentHour.ToString("ddd dd/MM");
                                    x.ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss");
                                    zoneFFCounterDetails.ZoneCounterData.Add(x);
                                }
                            }
                        }

                    }
                    else
                    {
                        // No rows for this camera, so every slot of the window gets a zero row.
                        // The slots are laid out the same way as above.
                        if (optHour.StartTime.ToString("HH:mm:ss") == "00:00:00" &&
                                optHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
                        {
                            optHour.EndTime = optHour.StartTime.AddDays(1);
                            for (var tmpCurrentHour = optHour.StartTime;
                                tmpCurrentHour < optHour.EndTime;
                                tmpCurrentHour = tmpCurrentHour.AddHours(1))
                            {
                                ZoneDataHourly x = new ZoneDataHourly();
                                x.CameraID = counter.ID;
                                x.OutsideTraffic = 0;
                                x.ValueDateTimeDT = tmpCurrentHour;
                                x.date = tmpCurrentHour.ToString("ddd dd/MM");
                                x.ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss");
                                zoneFFCounterDetails.ZoneCounterData.Add(x);
                            }
                        }
                        else
                        {
                            // The same bounds as the loop with data above, including the stop
                            // before 23:00 that keeps the wrap to 00:00 from repeating forever.
                            for (var tmpCurrentHour = optHour.StartTime;
                             tmpCurrentHour.TimeOfDay <= optHour.EndTime.TimeOfDay && tmpCurrentHour.TimeOfDay.Hours != 23;
                             tmpCurrentHour = tmpCurrentHour.AddHours(1))
                            {
                                ZoneDataHourly x = new ZoneDataHourly();
                                x.CameraID = counter.ID;
                                x.OutsideTraffic = 0;
                                x.ValueDateTimeDT = tmpCurrentHour;
                                x.date = tmpCurrentHour.ToString("ddd dd/MM");
                                x.ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss");
                                zoneFFCounterDetails.ZoneCounterData.Add(x);
                            }
                        }

                    }
                }
                #endregion

                // Lays out every hour of the requested range, 24 slots per day, using this
                // camera's rows from the shared CounterHourlyData.
                for (var dt = startDt; dt < tmpEnd; dt = dt.AddHours(1))
                {
                    // The match is by the exact date and hour, so each slot takes its own row.
                    var x = zoneCounterHourly.CounterHourlyData
                        .Find(w => w.ValueDateTimeDT == dt && w.CameraID == counter.ID);
                    if (x == null)
                    {
                        // An hour with no row becomes a zero row with an empty Value.
                        zoneFFCounterDetails.CounterHourlyData.Add(new ZoneDataHourly
                        {
                            CameraID = counter.ID,
                            date = dt.ToString("ddd dd/MM"),
                            OutsideTraffic = 0,
                            ValueDateTimeDT = dt,
                            ValueDateTime = dt.ToString("HH:mm:ss"),
                            Value = ""
                        });
                    }
                    else
                    {

                        // Outside the window, judged by hour with both ends included, the shared
                        // row's Value is cleared in place. With a 09:30–22:00 window, rows at
                        // 09:00 and 22:00 keep their Value and a row at 23:00 loses it.
                        if (optHour.StartTime.ToString("HH:mm:ss") != "00:00:00" &&
                            optHour.EndTime.ToString("HH:mm:ss") != "00:00:00")
                        {

                            if (dt.Hour < optHour.StartTime.Hour || dt.Hour > optHour.EndTime.Hour)
                            {
                                x.Value = "";
                            }
                        }
                        // A HeatmapCounting of -1 adds nothing to the total.
                        totalHeatmapCounting += (x.HeatmapCounting == -1) ? 0 : x.HeatmapCounting;
                        zoneFFCounterDetails.CounterHourlyData.Add(new ZoneDataHourly()
                        {
                            CameraID = counter.ID,
                            date = dt.ToString("ddd dd/MM"),
                            OutsideTraffic = x.OutsideTraffic,
                            ValueDateTimeDT = dt,
                            ValueDateTime = dt.ToString("HH:mm:ss"),
                            Value = x.Value
                        });
                    }
                }

                var dataWeekdays = new List<ZoneDataHourly>();
                var dataWeekends = new List<ZoneDataHourly>();

                // This tests the shared list for all cameras together. A camera with no rows of
                // its own, while others have some, therefore gets empty profiles rather than zero
                // rows.
                if (zoneCounterHourly.ZoneCounterData.Count != 0)
                {
                    if (optHour.StartTime.ToString("HH:mm:ss") == "00:00:00" &&
                            optHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
                    {
                        // Rows on the five working days are grouped by hour of day across all
                        // dates and averaged without rounding in this branch. The date and time
                        // fields come from the first row of each hour.
                        dataWeekdays = (from x in zoneCounterHourly.ZoneCounterData
                                                                       .Where(w => w.CameraID == counter.ID
                                                                           && (((int)w.ValueDateTimeDT.DayOfWeek == weekdayList.day[0]) ||
                                                                           ((int)w.ValueDateTimeDT.DayOfWeek == weekdayList.day[1]) ||
                                                                           ((int)w.ValueDateTimeDT.DayOfWeek == weekdayList.day[2]) ||
                                                                           ((int)w.ValueDateTimeDT.DayOfWeek == weekdayList.day[3]) ||
                                                                           ((int)w.ValueDateTimeDT.DayOfWeek == weekdayList.day[4])))
                                        group x by x.ValueDateTimeDT.Hour
                            into g
                                        select new ZoneDataHourly
                                        {
                                            AverageOutsideTraffic = g.Average(v => v.OutsideTraffic),
                                            CameraID = g.First().CameraID,
                                            ValueDateTimeDT = g.First().ValueDateTimeDT,
                                            date = g.First().ValueDateTimeDT.ToString("ddd dd/MM"),
                                            ValueDateTime =
                                                g.First().ValueDateTimeDT.ToString("HH:mm:ss")
                                        }).ToList();
                        // Same as the working-day profile, but for the two weekend days.
                        dataWeekends = (from x in zoneCounterHourly.ZoneCounterData
                                                                       .Where(w => w.CameraID == counter.ID
                                                                           && (((int)w.ValueDateTimeDT.DayOfWeek == weekendList.day[0]) ||
                                                                           ((int)w.ValueDateTimeDT.DayOfWeek == weekendList.day[1])))
                                        group x by x.ValueDateTimeDT.Hour
                            into g
                                        select new ZoneDataHourly
                                        {
                                            AverageOutsideTraffic = g.Average(v => v.OutsideTraffic),
                                            CameraID = g.First().CameraID,
                                            ValueDateTimeDT = g.First().ValueDateTimeDT,
                                            date = g.First().ValueDateTimeDT.ToString("ddd dd/MM"),
                                            ValueDateTime =
                                                g.First().ValueDateTimeDT.ToString("HH:mm:ss")
                                        }).ToList();
                    }
                    else
                    {
                        // Restricted to the window's hours, both ends included, and averaged to 2
                        // decimals: values of 10, 11 and 12 at one hour give 11.
                        dataWeekdays = (from x in zoneCounterHourly.ZoneCounterData
                                                                       .Where(w => w.CameraID == counter.ID
                                                                           && (((int)w.ValueDateTimeDT.DayOfWeek == weekdayList.day[0]) ||
                                                                           ((int)w.ValueDateTimeDT.DayOfWeek == weekdayList.day[1]) ||
                                                                           ((int)w.ValueDateTimeDT.DayOfWeek == weekdayList.day[2]) ||
                                                                           ((int)w.ValueDateTimeDT.DayOfWeek == weekdayList.day[3]) ||
                                                                           ((int)w.ValueDateTimeDT.DayOfWeek == weekdayList.day[4]))
                                                                           && w.ValueDateTimeDT.Hour >= optHour.StartTime.Hour
                                                                           && w.ValueDateTimeDT.Hour <= optHour.EndTime.Hour)
                                        group x by x.ValueDateTimeDT.Hour
                            into g
                                        select new ZoneDataHourly
                                        {
                                            AverageOutsideTraffic = Math.Round(g.Average(v => v.OutsideTraffic), 2),
                                            CameraID = g.First().CameraID,
                                            ValueDateTimeDT = g.First().ValueDateTimeDT,
                                            date = g.First().ValueDateTimeDT.ToString("ddd dd/MM"),
                                            ValueDateTime =
                                                g.First().ValueDateTimeDT.ToString("HH:mm:ss")
                                        }).ToList();
                        // Weekend counterpart of the restricted, rounded working-day profile
                        // above.
                        dataWeekends = (from x in zoneCounterHourly.ZoneCounterData
                                                                       .Where(w => w.CameraID == counter.ID
                                                                           && (((int)w.ValueDateTimeDT.DayOfWeek == weekendList.day[0]) ||
                                                                           ((int)w.ValueDateTimeDT.DayOfWeek == weekendList.day[1]))
                                                                           && w.ValueDateTimeDT.Hour >= optHour.StartTime.Hour
                                                                           && w.ValueDateTimeDT.Hour <= optHour.EndTime.Hour)
                                        group x by x.ValueDateTimeDT.Hour
                            into g
                                        select new ZoneDataHourly
                                        {
                                            AverageOutsideTraffic = Math.Round(g.Average(v => v.OutsideTraffic), 2),
                                            CameraID = g.First().CameraID,
                                            ValueDateTimeDT = g.First().ValueDateTimeDT,
                                            date = g.First().ValueDateTimeDT.ToString("ddd dd/MM"),
                                            ValueDateTime =
                                                g.First().ValueDateTimeDT.ToString("HH:mm:ss")
                                        }).ToList();
                    }

                    zoneFFCounterDetails.WeekdaysTrafficProfile = dataWeekdays;
                    zoneFFCounterDetails.WeekendsTrafficProfile = dataWeekends;
                }
                else
                {
                    if (optHour.StartTime.ToString("HH:mm:ss") == "00:00:00" &&
                        optHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
                    {
                        // Zero entries carrying only the camera ID, 24 each for the working days
                        // and the weekend.
                        zoneFFCounterDetails.WeekdaysTrafficProfile = new List<ZoneDataHourly>();
                        zoneFFCounterDetails.WeekendsTrafficProfile = new List<ZoneDataHourly>();
                        // Rebuilds midnight from optStart's date so that exactly 24 hourly steps
                        // are taken.
                        var start = new DateTime(optStart.Year, optStart.Month, optStart.Day, 0, 0, 0);
                        for (var tmpCurrentHour = start;
                                tmpCurrentHour < start.AddDays(1);
                            tmpCurrentHour = tmpCurrentHour.AddHours(1))
                        {
                            var k = new ZoneDataHourly();
                            var j = new ZoneDataHourly();
                            k.AverageOutsideTraffic = 0;
                            k.CameraID = counter.ID;
                            j.AverageOutsideTraffic = 0;
                            j.CameraID = counter.ID;
                            zoneFFCounterDetails.WeekdaysTrafficProfile.Add(k);
                            zoneFFCounterDetails.WeekendsTrafficProfile.Add(j);
                        }
                    }
                    else
                    {
                        zoneFFCounterDetails.WeekdaysTrafficProfile = new List<ZoneDataHourly>();
                        zoneFFCounterDetails.WeekendsTrafficProfile = new List<ZoneDataHourly>();
                        // One zero entry per hour from optStart to optEnd inclusive. 09:00–21:00
                        // gives 13 entries, while 09:30–21:00 gives 12, because the steps keep the
                        // 30 minutes and 21:30 falls past the end.
                        for (var tmpCurrentHour = optStart;
                                tmpCurrentHour <= optEnd;
                            tmpCurrentHour = tmpCurrentHour.AddHours(1))
                        {
                            var k = new ZoneDataHourly();
                            var j = new ZoneDataHourly();
                            k.AverageOutsideTraffic = 0;
                            k.CameraID = counter.ID;
                            j.AverageOutsideTraffic = 0;
                            j.CameraID = counter.ID;
                            zoneFFCounterDetails.WeekdaysTrafficProfile.Add(k);
                            zoneFFCounterDetails.WeekendsTrafficProfile.Add(j);
                        }
                    }

                }
                // The cast drops any fraction of the summed count.
                zoneFFCounterDetails.DailyTotalHeatmapCounting = (int)totalHeatmapCounting;
                zoneFFCounterDetails.CounterHourlyData =
                    zoneFFCounterDetails.CounterHourlyData.OrderBy(o => o.ValueDateTimeDT).ToList();
                // Sorted by camera, then time of day, so rows from different dates at the same
                // hour sit together. OrderBy is stable, so those rows keep their earlier relative
                // order.
                zoneFFCounterDetails.ZoneCounterData =
                    zoneFFCounterDetails.ZoneCounterData.OrderBy(o => o.CameraID).ThenBy(o => o.ValueDateTimeDT.TimeOfDay)
                        .ToList();

                #region Get Weekly Data


                // The weekly averages belonging to this camera, taken from the shared lists that
                // the first pass filled.
                if (zoneCounterHourly.CounterThisYearWeeklyData != null)
                    zoneFFCounterDetails.CounterThisYearWeeklyData = zoneCounterHourly.CounterThisYearWeeklyData
                        .Where(w => w.CameraID == counter.ID).ToList();

                if (zoneCounterHourly.CounterLastYearWeeklyData != null)
                    zoneFFCounterDetails.CounterLastYearWeeklyData = zoneCounterHourly.CounterLastYearWeeklyData
                        .Where(w => w.CameraID == counter.ID).ToList();

                #endregion

                #region Previous weekly comparison

                var change = new ZoneDataChangesWeekly();
                change.CameraID = counter.ID;

                // Only the first week in each list is compared, which is the week of its earliest
                // day. The change is a percentage with last year as the base: 120 against 100
                // gives 20, and 80 against 100 gives -20. If either side is zero, the change is 0.
                if (zoneFFCounterDetails.CounterThisYearWeeklyData.Count != 0 &&
                    zoneFFCounterDetails.CounterLastYearWeeklyData.Count != 0)
                {
                    var changeofTraffic = (zoneFFCounterDetails.CounterThisYearWeeklyData.First().OutsideTraffic == 0 ||
                                           zoneFFCounterDetails.CounterLastYearWeeklyData.First().OutsideTraffic == 0)
                        ? 0
                        : (zoneFFCounterDetails.CounterThisYearWeeklyData.First().OutsideTraffic -
                           zoneFFCounterDetails.CounterLastYearWeeklyData.First().OutsideTraffic) * 100 /
                          zoneFFCounterDetails.CounterLastYearWeeklyData.First().OutsideTraffic;
                    var changeofDuration =
                        (zoneFFCounterDetails.CounterThisYearWeeklyData.First().AverageVisitDuration == 0 ||
                         zoneFFCounterDetails.CounterLastYearWeeklyData.First().AverageVisitDuration == 0)
                            ? 0
                            : (zoneFFCounterDetails.CounterThisYearWeeklyData.First().AverageVisitDuration -
                               zoneFFCounterDetails.CounterLastYearWeeklyData.First().AverageVisitDuration) * 100 /
                              zoneFFCounterDetails.CounterLastYearWeeklyData.First().AverageVisitDuration;
                    var changeofReturnRate =
                        (zoneFFCounterDetails.CounterThisYearWeeklyData.First().AverageReturningRate == 0 ||
                         zoneFFCounterDetails.CounterLastYearWeeklyData.First().AverageReturningRate == 0)
                            ? 0
                            : (zoneFFCounterDetails.CounterThisYearWeeklyData.First().AverageReturningRate -
                               zoneFFCounterDetails.CounterLastYearWeeklyData.First().AverageReturningRate) * 100 /
                              zoneFFCounterDetails.CounterLastYearWeeklyData.First().AverageReturningRate;

                    change.ChangesOfOutsideTraffic = Math.Round(changeofTraffic, 2);
                    change.ChangesOfVisitDuration = Math.Round(changeofDuration, 2);
                    change.ChangesOfReturningRate = Math.Round(changeofReturnRate, 2);
                }
                else
                {
                    // With either year's weeks missing, all three changes are reported as 0.
                    change.ChangesOfOutsideTraffic = 0;
                    change.ChangesOfVisitDuration = 0;
                    change.ChangesOfReturningRate = 0;
                }
                zoneFFCounterDetails.ChangesTwoYearsWeeklyData = change;
                #endregion
                tmpList.Add(zoneFFCounterDetails);
            }

            #region Sort for sitefloorPlan
            // Places each camera's result under its floor, following the floor order set earlier.
            var siteFloorPlans = new SiteFloorDataListViewModel();
            siteFloorPlans.siteFloorPlanZone = new List<SiteFloorPlanViewModel>();
            foreach (var item in siteFloorPlanZone)
            {
                SiteFloorPlanViewModel siteFloorVM = new SiteFloorPlanViewModel();
                siteFloorVM.SiteFloorPlanCounterZone = new List<ZoneCounterHourly>();
                foreach (var ffb in tmpList)
                {
                    // Each result holds exactly one detail entry, so FirstOrDefault finds it. A
                    // camera whose FloorPlanID matches no listed floor appears under no floor, and
                    // a floor with no cameras is still output with an empty list.
                    if (ffb.CounterDetails.FirstOrDefault().FloorPlanID == item.ID)
                    {
                        siteFloorVM.SiteFloorPlanCounterZone.Add(ffb);
                    }
                }
                siteFloorVM.floorPlanOrder = item.Order;
                siteFloorVM.floorPlanName = item.SiteFloorPlanName;
                siteFloorVM.floorPlanURL = item.LayoutURL;
                siteFloorPlans.siteFloorPlanZone.Add(siteFloorVM);
            }
            #endregion


            // The start is sent as its time of day, for example "09:30:00".
            siteFloorPlans.siteOperatingStartTime = optHour.StartTime.TimeOfDay.ToString();
            // Open all day is reported as ending at "23:00:00", the last hourly slot. Otherwise
            // the end time of day is sent, such as "22:00:00".
            siteFloorPlans.siteOperatingEndTime = ((optHour.StartTime.TimeOfDay.ToString() == "00:00:00") && (optHour.EndTime.TimeOfDay.ToString() == "00:00:00")) ? "23:00:00" : optHour.EndTime.TimeOfDay.ToString();
            var optHoursList = new List<string>();
            if (optHour.StartTime.ToString("HH:mm:ss") == "00:00:00" &&
                optHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
            {
                // The end becomes the next midnight, giving 24 labels from "00:00" to "23:00".
                optHour.EndTime = optHour.StartTime.AddDays(1);
                for (var tmpCurrentHour = optHour.StartTime;
                    tmpCurrentHour < optHour.EndTime;
                    tmpCurrentHour = tmpCurrentHour.AddHours(1))
                {
                    optHoursList.Add(tmpCurrentHour.ToString("HH:00"));
                }
            }
            else
            {
                // Steps from the start up to, but not including, the end. In a DateTime format
                // string 0 is copied literally, so each label drops its minutes: 09:30–22:00 gives
                // 13 labels, 09:00 through 21:00.
                for (var tmpCurrentHour = optHour.StartTime;
                    tmpCurrentHour.TimeOfDay < optHour.EndTime.TimeOfDay;
                    tmpCurrentHour = tmpCurrentHour.AddHours(1))
                {
                    optHoursList.Add(tmpCurrentHour.ToString("HH:00"));
                }
            }
            siteFloorPlans.siteOperatingHourList = optHoursList;
            // Counts the zone representatives among the floor-plan cameras, whatever floor they
            // are on.
            siteFloorPlans.numberOfCounter = zoneCounterHourly.CounterDetails.Where(w => w.IsZoneRep).Count();
            // AllowGet is set because MVC refuses to return a JsonResult for a GET request unless
            // it is told to allow it.
            var result = new JsonResult
            {
                Data = siteFloorPlans,
                JsonRequestBehavior = JsonRequestBehavior.AllowGet
            };
            #endregion

            return result;
        }

        #endregion
    }
}
