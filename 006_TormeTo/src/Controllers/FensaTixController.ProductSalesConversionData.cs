/*
 * Builds one JSON report that sets camera heat readings beside product sales for a date range. It
 * first picks cameras by region tag, by a single branch or across the whole company, and merges
 * the matching operating hours. For each camera it reads the raw heat rows and pads them to full
 * hourly and daily series, using empty or zero placeholders where rows are missing. It picks each
 * counter's busiest hour per day and, for zone-representative cameras, builds hourly summaries
 * keyed by weekday. Counters are then placed on the floor plans of the branch in branchId. Per-tag
 * dwell and sales figures are added, and the whole model is serialized.
 */
using MongoDB.Driver;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.MongoModels;
using TormeTo.Services;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web.Mvc;
using System.Web.Script.Serialization;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        //Product Sales Conversion
        [HttpGet]
        public ContentResult GetProductSalesConversion(string sDate, string eDate, string selectedRegionID = "", long branchId = 0)
        {
            // Collects one HeatmapCounterHourly per camera, built in the per-counter loop further
            // down; the floor-plan grouping at the end reads from it.
            List<HeatmapCounterHourly> CounterHeatmapData = new List<HeatmapCounterHourly>();
            string tmpSDate = sDate;
            string tmpEDate = eDate;
            DateTime start = new DateTime();
            DateTime end = new DateTime();
            try
            {
                // The dates are tried day-first, and if either parse throws, both are parsed again
                // month-first; a second failure escapes the method. For example, 25/12/yyyy parses
                // day-first, 12/25/yyyy fails and is then read month-first, and an ambiguous
                // 03/04/yyyy is always read day-first.
                start = DateTime.ParseExact(tmpSDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                end = DateTime.ParseExact(eDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }
            catch (Exception)
            {
                start = DateTime.ParseExact(tmpSDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                end = DateTime.ParseExact(eDate, "MM/dd/yyyy", CultureInfo.InvariantCulture).AddDays(1);
            }
            // end ends up two days past eDate. For sDate day 1 and eDate day 7, end is midnight at
            // the start of day 9, so end.AddDays(-1) is day 8, which bounds the raw query, and
            // end.AddDays(-2) is day 7, the last reported day.
            end = end.AddDays(1);
            List<FFCamera> FFCameraAll = new List<FFCamera>();
            List<FFCameraZoneViewModel> CounterZoneList = new List<FFCameraZoneViewModel>();
            List<long> AllSelectedCamera = new List<long>();
            List<FFBranchOperatingHourViewModel> BranchOperatingHourVM = new List<FFBranchOperatingHourViewModel>();
            // This loads the hours for branchId even in region mode, where they serve as the
            // starting point that the regional hours widen. The branch mode below loads them
            // again.
            BranchOperatingHourVM = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);
            string selectedCameraName = "";
            string selectedCameraCategoryName = "";
            string selectedSiteFLoorName = "";
            string selectedSiteFLoorCategoryName = "";
            FFBranchOperatingHour OperatingDayHour = new FFBranchOperatingHour();
            // Copies the start and end time of the first entry that is not a day off.
            OperatingDayHour.StartTime = BranchOperatingHourVM.Find(x => !x.isDayOff).StartTime;
            OperatingDayHour.EndTime = BranchOperatingHourVM.Find(x => !x.isDayOff).EndTime;
            OperatingDayHour.Day = (int)start.DayOfWeek;
            // This is the entry for the start date's weekday. The day loops below reassign optDay,
            // so the hour-blanking step uses whatever day they reached last.
            FFBranchOperatingHourViewModel optDay = BranchOperatingHourVM.Find(x => (int)start.DayOfWeek == (int)x.Day);
            bool reportByByRegion = false;
            List<FFCamera> regionAllCameras = new List<FFCamera>();
            List<long> siteIDFromRegion = new List<long>();
            List<FFBranch> SiteListFromRegion = new List<FFBranch>();
            List<FFBranch> SiteListFromRegionReport = new List<FFBranch>();
            string companyCode = "";
            string listOfRegionalSites = "";
            Company tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
            CompanySetting companySetting = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);
            DayOfWeek firstDay = DayOfWeek.Sunday;

            if (companySetting != null)
            {
                // Only "Sunday", "Saturday" and "Friday" are matched by name. Any other text, and
                // a missing company setting, gives Monday.
                firstDay = companySetting.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday : companySetting.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday : companySetting.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday : DayOfWeek.Monday;
            }
            else
            {
                firstDay = DayOfWeek.Monday;
            }

            FinancialYearVM FinancialYear = GetFinancialWeekList(start, companySetting);
            List<FFBranchOperatingHourViewModel> regionalBranchOperatingHours = new List<FFBranchOperatingHourViewModel>();

            // A non-empty region ID takes priority over branchId when choosing cameras. The report
            // label becomes the region ID in parentheses.
            if (selectedRegionID != "")
            {
                selectedCameraName = "(" + selectedRegionID + ")";

                // Start Branch List From Region
                SiteListFromRegion = ffBranchService.GetBranches(w => w.CompanyId == tmpCompany.ID).ToList();
                // END Site List From Region

                var ListFromAllRegionalSites = SiteListFromRegion.Select(c => c.ID);

                // Runs one tag query per company branch, keeping the branch IDs that carry a tag
                // named after the region. A branch with several such tags is listed more than
                // once.
                foreach (var siteId in ListFromAllRegionalSites)
                {
                    var regionalSites = siteTagService.GetSiteTags(w => w.tagName == selectedRegionID && w.branchID == siteId).Select(c => c.branchID);
                    siteIDFromRegion.AddRange(regionalSites);
                }

                // Turns the matched IDs back into branch records. Duplicate IDs give duplicate
                // entries.
                foreach (var siteId in siteIDFromRegion)
                {
                    var currentSite = SiteListFromRegion.Where(c => c.ID == siteId);
                    SiteListFromRegionReport.AddRange(currentSite);
                }

                // For each regional branch, this adds its cameras and folds its operating hours
                // into BranchOperatingHourVM. The first branch's list is taken as is when the
                // baseline is empty.
                foreach (var regionalSiteID in siteIDFromRegion)
                {
                    var tempregionAllCameras = ffCameraService.GetCameras(w => w.BranchId == regionalSiteID).ToList();
                    regionAllCameras.AddRange(tempregionAllCameras);
                    regionalBranchOperatingHours = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(regionalSiteID);

                    if (BranchOperatingHourVM.Count == 0)
                    {
                        BranchOperatingHourVM = regionalBranchOperatingHours;
                    }
                    else
                    {
                        // Pairs entries by list position, so both lists are expected to hold the
                        // same days in the same order.
                        for (int i = 0; i < BranchOperatingHourVM.Count; i++)
                        {
                            var tempTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, 0, 0, 0);

                            // A regional day whose start or end is exactly midnight is left out.
                            // Any other day widens the combined window to the earlier start and
                            // the later end. For example, 10:00–20:00 merged with 09:00–18:00
                            // gives 09:00–20:00.
                            if (regionalBranchOperatingHours[i].StartTime.TimeOfDay != tempTime.TimeOfDay && regionalBranchOperatingHours[i].EndTime.TimeOfDay != tempTime.TimeOfDay)
                            {
                                if (regionalBranchOperatingHours[i].StartTime < BranchOperatingHourVM[i].StartTime)
                                    BranchOperatingHourVM[i].StartTime = regionalBranchOperatingHours[i].StartTime;

                                if (regionalBranchOperatingHours[i].EndTime > BranchOperatingHourVM[i].EndTime)
                                    BranchOperatingHourVM[i].EndTime = regionalBranchOperatingHours[i].EndTime;
                            }


                        }
                    }
                }

                FFCameraAll = regionAllCameras;

            }
            else if (branchId != 0 && branchId != -1)
            {
                BranchOperatingHourVM = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(branchId);
                selectedCameraName = "(" + ffBranchService.GetBranchByBranchId(branchId).BranchName + ")";
                FFCameraAll = ffCameraService.GetCameras(w => w.BranchId == branchId).ToList();
            }
            else // All Company camera
            {
                // Without a region or a branch, every camera of the current company is used, and
                // the label is the company name.
                selectedCameraName = "(" + companyService.GetCompany(MyHelper.CompanyCode).CompanyName + ")";
                FFCameraAll = ffCompositeService.GetAllCameras(MyHelper.CompanyCode);
            }

            // Floors always come from branchId, whatever mode chose the cameras, and they are
            // ordered by descending Order. With branchId 0 in company mode, this matches only
            // floors stored with that ID.
            List<FFBranchFloor> FFBranchFloor = ffBranchFloorService.GetMany(w => w.BranchId == branchId).Select(w => w).OrderByDescending(w => w.Order).ToList();
            // Keeps cameras that have a manual zone ID whose zone lookup returns at least one zone
            // not of type "Camera". The lookup runs once per camera. Later joins use this list, so
            // other cameras get no grouped summaries.
            List<FFCamera> FloorPlanCamera = FFCameraAll.Where(w => !string.IsNullOrEmpty(w.ManualZoneID) && ffCameraZoneService.GetFFCameraZoneByManualZoneID(new List<string> { w.ManualZoneID }).Any(z => z.ZoneType != "Camera")).Select(w => w).ToList();
            List<string> CounterZoneIDList = FloorPlanCamera.Select(w => w.ManualZoneID).Distinct().ToList();
            // These zone records give the zone name for zone-representative counters further down.
            CounterZoneList = ffCameraZoneService.GetFFCameraZoneByManualZoneID(CounterZoneIDList);
            // This accumulator holds details, raw rows and hour-bucketed rows for every camera
            // together. The per-counter displays built later read these shared lists, not
            // per-camera copies.
            var oneCounterDisplay = new HeatmapCounterHourly();
            oneCounterDisplay.CounterDetails = new List<FFCameraViewModel>();
            oneCounterDisplay.CounterData = new List<HeatmapDataHourly>();
            oneCounterDisplay.CounterRasterData = new List<HeatmapDataHourly>();
            oneCounterDisplay.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();

            // Sorts by name, and within the same name puts zone-representative cameras first. Both
            // the per-camera loop and AllSelectedCamera follow this order.
            FFCameraAll = FFCameraAll.OrderBy(w => w.CameraName).ThenByDescending(w => w.IsZoneRep).ToList();
            AllSelectedCamera = FFCameraAll.Select(w => w.ID).ToList();
            foreach (var selectedCameraID in AllSelectedCamera)
            {
                //Get Camera Info
                var tempCounterDisplay = FFCameraAll.Where(w => w.ID == selectedCameraID).Select(c => new FFCameraViewModel()
                {
                    ID = c.ID,
                    CameraCategoryId = c.CameraCategoryId,
                    CameraCategoryName = c.FFCameraCategory == null ? "" : c.FFCameraCategory.CategoryName,
                    CameraId = (int)c.ID,
                    IP = c.IP,
                    CameraName = c.CameraName,
                    IsSelected = c.IsSelected,
                    Port = c.Port,
                    MonthID = DateTime.UtcNow.Month.ToString(),
                    BranchName = c.BranchName,
                    IsZoneRep = c.IsZoneRep,
                    ManualZoneID = c.ManualZoneID,
                    SiteFloorOrder = c.SiteFloorOrder,
                    SiteFloorPlanName = c.SiteFloorPlanName,
                    IsHaveFensaTixera = c.IsHaveFensaTixera,
                    OperatingDayHrEnd = 0,
                    OperatingDayHrStart = 0,
                    OperatingDayMinEnd = 0,
                    OperatingDayMinStart = 0,
                }).ToList();


                oneCounterDisplay.CounterDetails.AddRange(tempCounterDisplay);

                // tmpEnd is the day after eDate, so the half-open range [start, tmpEnd) covers
                // every selected day in full.
                var tmpEnd = end.AddDays(-1);

                // Each row's Value is the JSON list of its heat points ({x, y, value}).
                List<HeatmapDataHourly> camHeatValues = ffCameraHeatValueService.GetMany(h => h.CameraId == selectedCameraID && h.ValueDateTime >= start && h.ValueDateTime < tmpEnd)
                    .Select(h => new HeatmapDataHourly()
                    {
                        CameraID = h.CameraId,
                        Value = h.Value,
                        ESLPosition = h.ESLPosition,
                        ValueDateTimeDT = h.ValueDateTime,
                        date = h.ValueDateTime.ToString("ddd dd/MM"),
                        ValueDateTime = h.ValueDateTime.ToString("HH:mm:ss"),
                    }).OrderBy(w => w.ValueDateTimeDT).ToList();
                // The raw rows are kept in time order. The daily busiest-hour lookup and the
                // maximum heat value below both read them.
                oneCounterDisplay.CounterRasterData.AddRange(camHeatValues);
                DateTime thisTime = start.Date;
                // Walks one-hour steps from midnight of the start date up to and including end.
                // Each step copies the rows with timestamps in [hour, hour + 60 min). The rows
                // therefore land in CounterData grouped hour by hour, for this camera after all
                // earlier ones.
                while (thisTime <= end)
                {
                    List<HeatmapDataHourly> thisDayCounterData = camHeatValues.Where(w => w.ValueDateTimeDT >= thisTime && w.ValueDateTimeDT < thisTime.AddMinutes(60))
                        .Select(w => new HeatmapDataHourly()
                        {
                            CameraID = w.CameraID,
                            x = w.x,
                            y = w.y,
                            Value = w.Value,
                            ESLPosition = w.ESLPosition,
                            date = w.date,
                            ValueDateTimeDT = w.ValueDateTimeDT,
                            ValueDateTime = w.ValueDateTimeDT.ToString("HH:mm:ss"),
                        }).ToList();
                    oneCounterDisplay.CounterData.AddRange(thisDayCounterData);
                    thisTime = thisTime.AddHours(1);
                }


            }

            // The maximum is worked out by the heat service from the raw JSON value strings of all
            // cameras. It becomes SiteDailyMaxHeatmapValue in the output.
            List<string> CameraHeatCountList = oneCounterDisplay.CounterRasterData.Select(w => w.Value).ToList();
            int MaxCameraHeatCounting = ffCameraHeatValueService.GetMaxValueFromRawHeatDataList(CameraHeatCountList);


            // The daily figures take the merged operating hours; the hourly figures take only the
            // camera IDs and the range. Both lists are sorted by camera and then time.
            var threeMonthCounterData = ffCameraHeatValueService.GetBranchHeatmapDailyData(AllSelectedCamera, start, end, BranchOperatingHourVM).OrderBy(w => w.CameraId).ThenBy(w => w.ValueDateTime).ToList();
            var branchHourlySummary = ffCameraHeatValueService.GetBranchHeatmapHourlyData(AllSelectedCamera, start, end).OrderBy(w => w.CameraId).ThenBy(w => w.ValueDateTime).ToList();
            // Groups daily rows of floor-plan cameras by camera name and weekday. Dwell fields are
            // averaged and pass-by and stay counts are summed; the label is the weekday name, and
            // the timestamp and camera ID are taken from the first row in the group.
            var threeMonthCounterDataGrp = (from b in threeMonthCounterData
                                            join c in FloorPlanCamera on b.CameraId equals c.ID
                                            group b by new { c.CameraName, b.ValueDateTime.DayOfWeek } into grp
                                            select new SummaryHourlyVM()
                                            {
                                                CameraId = (from grpTemp in grp select grpTemp.CameraId).FirstOrDefault(),
                                                HeatMapAvgDwell = (from grp2 in grp select grp2.HeatMapAvgDwell).Average(),
                                                HeatMapAvgDwellMin = (from grp2 in grp select grp2.HeatMapAvgDwellMin).Average(),
                                                HeatMapPassBy = (from grp2 in grp select grp2.HeatMapPassBy).Sum(),
                                                HeatMapStay = (from grp2 in grp select grp2.HeatMapStay).Sum(),
                                                ROIHeatMapAvgDwell = (from grp2 in grp select grp2.ROIHeatMapAvgDwell).Average(),
                                                ROIHeatMapAvgDwellMin = (from grp2 in grp select grp2.ROIHeatMapAvgDwellMin).Average(),
                                                ROIHeatMapPassBy = (from grp2 in grp select grp2.ROIHeatMapPassBy).Sum(),
                                                ROIHeatMapStay = (from grp2 in grp select grp2.ROIHeatMapStay).Sum(),
                                                ValueDateTime = Convert.ToDateTime((from grp2 in grp select grp2.ValueDateTime).FirstOrDefault()),
                                                CameraName = grp.Key.CameraName,
                                                ValueDateTimeString = grp.Key.DayOfWeek.ToString(),
                                            }
                                            ).OrderBy(w => w.CameraName).ThenBy(w => w.CameraId).ThenBy(w => w.ValueDateTime).ToList();


            // Hour here is the full timestamp, so each group joins same-named cameras at one exact
            // hour. The result is stamped with that hour's date at midnight, and the hour number
            // goes into ValueDateTimeString. Per day, this list gives each counter's busiest hour.
            var threeMonthCounterDataGroupHourlyMax = (from b in branchHourlySummary
                                                       join c in FloorPlanCamera on b.CameraId equals c.ID
                                                       group b by new { c.CameraName, Hour = b.ValueDateTime } into grp
                                                       select new SummaryHourlyVM()
                                                       {
                                                           CameraId = (from grpTemp in grp select grpTemp.CameraId).FirstOrDefault(),
                                                           HeatMapAvgDwell = (from grp2 in grp select grp2.HeatMapAvgDwell).Average(),
                                                           HeatMapAvgDwellMin = (from grp2 in grp select grp2.HeatMapAvgDwellMin).Average(),
                                                           HeatMapPassBy = (from grp2 in grp select grp2.HeatMapPassBy).Sum(),
                                                           HeatMapStay = (from grp2 in grp select grp2.HeatMapStay).Sum(),
                                                           ROIHeatMapAvgDwell = (from grp2 in grp select grp2.ROIHeatMapAvgDwell).Average(),
                                                           ROIHeatMapAvgDwellMin = (from grp2 in grp select grp2.ROIHeatMapAvgDwellMin).Average(),
                                                           ROIHeatMapPassBy = (from grp2 in grp select grp2.ROIHeatMapPassBy).Sum(),
                                                           ROIHeatMapStay = (from grp2 in grp select grp2.ROIHeatMapStay).Sum(),
                                                           ValueDateTime = Convert.ToDateTime((from grp2 in grp select grp2.ValueDateTime).FirstOrDefault()).Date,
                                                           CameraName = grp.Key.CameraName,
                                                           ValueDateTimeString = Convert.ToDateTime((from grp2 in grp select grp2.ValueDateTime).FirstOrDefault()).Hour.ToString(),
                                                       }
                                                    ).OrderBy(w => w.CameraName).ThenBy(w => w.CameraId).ThenBy(w => w.ValueDateTime).ToList();



            // Repeats the grouping above in its own list. The zone-representative summaries below
            // filter this list, and the busiest-hour step uses the other.
            var threeMonthCounterDataGroupHourlyMaxSummary = (from b in branchHourlySummary
                                                              join c in FloorPlanCamera on b.CameraId equals c.ID
                                                              group b by new { c.CameraName, Hour = b.ValueDateTime } into grp
                                                              select new SummaryHourlyVM()
                                                              {
                                                                  CameraId = (from grpTemp in grp select grpTemp.CameraId).FirstOrDefault(),
                                                                  HeatMapAvgDwell = (from grp2 in grp select grp2.HeatMapAvgDwell).Average(),
                                                                  HeatMapAvgDwellMin = (from grp2 in grp select grp2.HeatMapAvgDwellMin).Average(),
                                                                  HeatMapPassBy = (from grp2 in grp select grp2.HeatMapPassBy).Sum(),
                                                                  HeatMapStay = (from grp2 in grp select grp2.HeatMapStay).Sum(),
                                                                  ROIHeatMapAvgDwell = (from grp2 in grp select grp2.ROIHeatMapAvgDwell).Average(),
                                                                  ROIHeatMapAvgDwellMin = (from grp2 in grp select grp2.ROIHeatMapAvgDwellMin).Average(),
                                                                  ROIHeatMapPassBy = (from grp2 in grp select grp2.ROIHeatMapPassBy).Sum(),
                                                                  ROIHeatMapStay = (from grp2 in grp select grp2.ROIHeatMapStay).Sum(),
                                                                  ValueDateTime = Convert.ToDateTime((from grp2 in grp select grp2.ValueDateTime).FirstOrDefault()).Date,
                                                                  CameraName = grp.Key.CameraName,
                                                                  ValueDateTimeString = Convert.ToDateTime((from grp2 in grp select grp2.ValueDateTime).FirstOrDefault()).Hour.ToString(),
                                                              }
                                                  ).OrderBy(w => w.CameraName).ThenBy(w => w.CameraId).ThenBy(w => w.ValueDateTime).ToList();


            // The sort is stable, so cameras with the same name keep the zone-representative-first
            // order from earlier.
            oneCounterDisplay.CounterDetails = oneCounterDisplay.CounterDetails.OrderBy(e => e.CameraName).ToList();

            // Each counter gets its own display, holding only its own details, and every list is
            // created empty so that the serialized output never holds null lists.
            foreach (var counter in oneCounterDisplay.CounterDetails)
            {
                var CounterDisplay = new HeatmapCounterHourly();
                CounterDisplay.CounterDetails = new List<FFCameraViewModel>();
                CounterDisplay.CounterDetails.Add(counter);
                CounterDisplay.CounterRasterData = new List<HeatmapDataHourly>();
                CounterDisplay.CounterDailyRasterData = new List<HeatmapDataHourly>();
                CounterDisplay.CounterData = new List<HeatmapDataHourly>();
                CounterDisplay.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();
                CounterDisplay.IsZoneRep = counter.IsZoneRep;
                CounterDisplay.DailyTotalHeatmapCounting = 0;
                CounterDisplay.HighestDailyTrafficHeatmapCount = new List<SummaryHourlyVM>();
                double DailyCountingSum = 0;
                //Fill Zero for unavailable data in the database
                var tmpReportStart = start;
                List<HeatmapDataHourly> TempData;

                // Goes day by day from start through eDate inclusive; with start day 1 and end day
                // 9 it visits days 1 to 7.
                while (tmpReportStart < end.AddDays(-1))
                {
                    // Operating hours are looked up by weekday number, so BranchOperatingHourVM
                    // needs an entry for each weekday that falls in the range.
                    optDay = BranchOperatingHourVM.Find(w => (int)tmpReportStart.DayOfWeek == (int)w.Day);
                    // Start and end both at midnight mean the whole day counts. Otherwise hours
                    // are kept from the start hour through the end hour, inclusive by hour number.
                    // For 09:30–21:00 that keeps hours 9 to 21.
                    if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                    {
                        // These rows come from the raw data of all cameras, not just this counter.
                        TempData = oneCounterDisplay.CounterRasterData.Where(w => w.ValueDateTimeDT.Date == tmpReportStart.Date).ToList();
                    }
                    else
                    {
                        TempData = oneCounterDisplay.CounterRasterData.Where(w => w.ValueDateTimeDT.Date == tmpReportStart.Date && w.ValueDateTimeDT.Hour >= optDay.StartTime.Hour && w.ValueDateTimeDT.Hour <= optDay.EndTime.Hour).ToList();
                    }
                    // This zero summary and the placeholder heat point below stand in for a day
                    // with no rows, so that every day in the range gets a daily raster entry.
                    var RasterDataTrafficSummary = new SummaryHourlyVM();
                    RasterDataTrafficSummary.CameraId = counter.ID;
                    RasterDataTrafficSummary.ValueDateTime = tmpReportStart;
                    RasterDataTrafficSummary.ValueDateTimeString = tmpReportStart.ToString("ddd dd/MM");
                    RasterDataTrafficSummary.HeatMapAvgDwell = 0;
                    RasterDataTrafficSummary.HeatMapAvgDwellMin = 0;
                    RasterDataTrafficSummary.HeatMapPassBy = 0;
                    RasterDataTrafficSummary.HeatMapStay = 0;
                    RasterDataTrafficSummary.ROIHeatMapAvgDwell = 0;
                    RasterDataTrafficSummary.ROIHeatMapAvgDwellMin = 0;
                    RasterDataTrafficSummary.ROIHeatMapPassBy = 0;
                    RasterDataTrafficSummary.ROIHeatMapStay = 0;
                    var RasterDataMaxHeatJson = new HeatmapDataHourly();
                    RasterDataMaxHeatJson.CameraID = counter.ID;
                    RasterDataMaxHeatJson.x = 0;
                    RasterDataMaxHeatJson.y = 0;
                    RasterDataMaxHeatJson.Value = "[{'y': 0, 'x': 0, 'value': 0}]";
                    RasterDataMaxHeatJson.ESLPosition = "";
                    RasterDataMaxHeatJson.ValueDateTimeDT = tmpReportStart;
                    RasterDataMaxHeatJson.date = tmpReportStart.ToString("ddd dd/MM");
                    RasterDataMaxHeatJson.ValueDateTime = tmpReportStart.ToString("HH:mm:ss");
                    if (TempData.Count > 0)
                    {
                        // Copies the day's rows stamped with this counter's ID, with date and time
                        // text rebuilt from the timestamp.
                        var tempData2 = new List<HeatmapDataHourly>();
                        foreach (var data in TempData)
                        {
                            tempData2.Add(new HeatmapDataHourly()
                            {
                                CameraID = counter.ID,
                                date = data.ValueDateTimeDT.ToString("ddd dd/MM"),
                                ValueDateTimeDT = data.ValueDateTimeDT,
                                ValueDateTime = data.ValueDateTimeDT.ToString("HH:mm:ss"),
                                Value = data.Value,
                                ESLPosition = data.ESLPosition,
                            });
                        }

                        List<SummaryHourlyVM> highestTrafficHour = new List<SummaryHourlyVM>();
                        var tmpReportStartNextDay = tmpReportStart.AddDays(1);
                        // Sorting by descending stay count puts this counter's busiest hour on
                        // this date first.
                        highestTrafficHour = threeMonthCounterDataGroupHourlyMax.Where(w => w.CameraId == counter.ID && w.ValueDateTime.Date == tmpReportStart.Date).OrderByDescending(w => w.HeatMapStay).ToList();
                        var highHourInfo = new HeatmapDataHourly();
                        if (highestTrafficHour.Count != 0)
                        {
                            CounterDisplay.HighestDailyTrafficHeatmapCount.Add(highestTrafficHour.First());
                            // Looks up the raw row whose time text matches the time of day of the
                            // top entry's timestamp. When there is no such row, the placeholder is
                            // used.
                            highHourInfo = tempData2.Find(w => w.ValueDateTime == highestTrafficHour.First().ValueDateTime.ToString("HH:mm:ss"));
                            if (highHourInfo != null)
                            {
                                CounterDisplay.CounterDailyRasterData.Add(highHourInfo);
                            }
                            else
                            {
                                CounterDisplay.CounterDailyRasterData.Add(RasterDataMaxHeatJson);
                            }
                        }
                        else
                        {
                            // When raw rows exist but no hourly summary matches, a placeholder
                            // raster entry is still added, but no summary is.
                            // HighestDailyTrafficHeatmapCount can then be shorter than the number
                            // of days.
                            CounterDisplay.CounterDailyRasterData.Add(RasterDataMaxHeatJson);
                        }


                    }
                    else
                    {
                        CounterDisplay.HighestDailyTrafficHeatmapCount.Add(RasterDataTrafficSummary);
                        CounterDisplay.CounterDailyRasterData.Add(RasterDataMaxHeatJson);
                    }
                    tmpReportStart = tmpReportStart.AddDays(1);
                }

                ////Fill Zero for unavailable data in the database
                DateTime currentHour = start;
                // Fills hourly slots from start up to, but not including, end, which is two days
                // past eDate. For day 1 to day 7 that is 192 hours, and the last 24 of them fall
                // on day 8.
                while (currentHour < end)
                {
                    // Searches the combined rows of all cameras for an exact timestamp match and
                    // takes the first one found. A missing hour gets an empty-value placeholder
                    // instead.
                    HeatmapDataHourly ValueCount = oneCounterDisplay.CounterData.Find(w => w.ValueDateTimeDT == currentHour);
                    if (ValueCount == null)
                    {
                        CounterDisplay.CounterData.Add(new HeatmapDataHourly()
                        {
                            CameraID = counter.ID,
                            date = currentHour.ToString("ddd dd/MM"),
                            ValueDateTimeDT = currentHour,
                            ValueDateTime = currentHour.ToString("HH:mm:ss"),
                            Value = "",
                            ESLPosition = "",
                        });
                    }
                    else
                    {
                        // Applies the operating window of the last day visited by the day loop
                        // above. The value and position are cleared on the shared row itself, so
                        // later counters that find the same row see it already blanked.
                        if (optDay.StartTime.ToString("HH:mm:ss") != "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") != "00:00:00")
                        {
                            if (currentHour.Hour < optDay.StartTime.Hour || currentHour.Hour > optDay.EndTime.Hour)
                            {
                                ValueCount.Value = "";
                                ValueCount.ESLPosition = "";
                            }
                        }
                        // A counting value of -1 adds nothing to the sum.
                        DailyCountingSum = ValueCount.HeatmapCounting == -1 ? DailyCountingSum + 0 : DailyCountingSum + ValueCount.HeatmapCounting;
                        CounterDisplay.CounterData.Add(new HeatmapDataHourly()
                        {
                            CameraID = counter.ID,
                            date = currentHour.ToString("ddd dd/MM"),
                            ValueDateTimeDT = currentHour,
                            ValueDateTime = currentHour.ToString("HH:mm:ss"),
                            Value = ValueCount.Value,
                            ESLPosition = ValueCount.ESLPosition,
                        });
                    }
                    currentHour = currentHour.AddHours(1);
                }

                // The hourly summary is created for every counter, but it only gets data when the
                // counter is a zone representative; otherwise it stays empty.
                var siteHourlyHeatData = new SiteCounterHourlyHeatmapData();

                siteHourlyHeatData.CameraID = counter.ID;
                siteHourlyHeatData.CameraName = counter.CameraName;
                siteHourlyHeatData.Data = new List<SummaryHourlyVM>();
                if (CounterDisplay.IsZoneRep)
                {
                    // Takes the name of the zone with a matching manual zone ID, or an empty
                    // string when there is none.
                    CounterDisplay.CounterDetails.First().CounterZoneName = CounterZoneList.Find(w => w.ManualZoneID == counter.ManualZoneID) != null ? CounterZoneList.Find(w => w.ManualZoneID == counter.ManualZoneID).ZoneName : "";
                    List<SummaryHourlyVM> hourlyData = new List<SummaryHourlyVM>();
                    DateTime tmpCurrentHour = start;
                    // Steps once per day from start through eDate, even though the variable names
                    // speak of hours.
                    while (tmpCurrentHour < end.AddDays(-1))
                    {
                        optDay = BranchOperatingHourVM.Find(w => (int)tmpCurrentHour.DayOfWeek == (int)w.Day);
                        DateTime tmpThisDayStartHour = new DateTime();
                        DateTime tmpThisDayEndHour = new DateTime();
                        // A day whose start and end are both at midnight uses the span from
                        // midnight to the next midnight, both ends included. Any other day is
                        // limited to its operating start and end on that date.
                        if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                        {
                            tmpThisDayStartHour = new DateTime(tmpCurrentHour.Year, tmpCurrentHour.Month, tmpCurrentHour.Day, 0, 0, 0);
                            tmpThisDayEndHour = tmpCurrentHour.Date.AddDays(1);
                            hourlyData = threeMonthCounterDataGroupHourlyMaxSummary.Where(w => w.CameraId == counter.ID && w.ValueDateTime >= tmpThisDayStartHour && w.ValueDateTime <= tmpThisDayEndHour).ToList();
                        }
                        else
                        {
                            tmpThisDayStartHour = new DateTime(tmpCurrentHour.Year, tmpCurrentHour.Month, tmpCurrentHour.Day, optDay.StartTime.Hour, optDay.StartTime.Minute, 0);
                            tmpThisDayEndHour = new DateTime(tmpCurrentHour.Year, tmpCurrentHour.Month, tmpCurrentHour.Day, optDay.EndTime.Hour, optDay.EndTime.Minute, 0);
                            hourlyData = threeMonthCounterDataGroupHourlyMaxSummary.Where(w => w.CameraId == counter.ID && w.ValueDateTime >= tmpThisDayStartHour && w.ValueDateTime <= tmpThisDayEndHour).ToList();
                        }
                        // Merges the day's summaries by weekday, with averaged dwell fields and
                        // summed counts. Each weekday is stamped with a fixed reference-week date,
                        // Monday as the 1st through Sunday as the 7th, with the time of
                        // tmpCurrentHour. Summaries from different real weeks therefore share one
                        // stamp per weekday.
                        hourlyData = hourlyData.GroupBy(w => w.ValueDateTime.DayOfWeek).Select(w => new SummaryHourlyVM()
                        {
                            ValueDateTime = w.Key == DayOfWeek.Sunday ? new DateTime(2018, 1, 7, tmpCurrentHour.Hour, tmpCurrentHour.Minute, 0, 0) :
                                            w.Key == DayOfWeek.Monday ? new DateTime(2018, 1, 1, tmpCurrentHour.Hour, tmpCurrentHour.Minute, 0, 0) :
                                            w.Key == DayOfWeek.Tuesday ? new DateTime(2018, 1, 2, tmpCurrentHour.Hour, tmpCurrentHour.Minute, 0, 0) :
                                            w.Key == DayOfWeek.Wednesday ? new DateTime(2018, 1, 3, tmpCurrentHour.Hour, tmpCurrentHour.Minute, 0, 0) :
                                            w.Key == DayOfWeek.Thursday ? new DateTime(2018, 1, 4, tmpCurrentHour.Hour, tmpCurrentHour.Minute, 0, 0) :
                                            w.Key == DayOfWeek.Friday ? new DateTime(2018, 1, 5, tmpCurrentHour.Hour, tmpCurrentHour.Minute, 0, 0) :
                                            w.Key == DayOfWeek.Saturday ? new DateTime(2018, 1, 6, tmpCurrentHour.Hour, tmpCurrentHour.Minute, 0, 0) :
                                            w.Key == DayOfWeek.Sunday ? new DateTime(2018, 1, 7, tmpCurrentHour.Hour, tmpCurrentHour.Minute, 0, 0) : tmpCurrentHour,
                            CameraId = (from grp2 in w select grp2.CameraId).FirstOrDefault(),
                            HeatMapAvgDwell = (from grp2 in w select grp2.HeatMapAvgDwell).Average(),
                            HeatMapAvgDwellMin = (from grp2 in w select grp2.HeatMapAvgDwellMin).Average(),
                            HeatMapPassBy = (from grp2 in w select grp2.HeatMapPassBy).Sum(),
                            HeatMapStay = (from grp2 in w select grp2.HeatMapStay).Sum(),
                            ROIHeatMapAvgDwell = (from grp2 in w select grp2.ROIHeatMapAvgDwell).Average(),
                            ROIHeatMapAvgDwellMin = (from grp2 in w select grp2.ROIHeatMapAvgDwellMin).Average(),
                            ROIHeatMapPassBy = (from grp2 in w select grp2.ROIHeatMapPassBy).Sum(),
                            ROIHeatMapStay = (from grp2 in w select grp2.ROIHeatMapStay).Sum()
                        }).ToList();
                        if (hourlyData.Count != 0)
                        {
                            siteHourlyHeatData.Data.AddRange(hourlyData);
                        }
                        else
                        {
                            // When a day has no summaries, it gets a zero entry stamped with its
                            // own real date, not a reference-week date.
                            var tmpDataForTimeRange = new SummaryHourlyVM();
                            tmpDataForTimeRange.CameraId = counter.ID;
                            tmpDataForTimeRange.HeatMapAvgDwell = 0;
                            tmpDataForTimeRange.HeatMapAvgDwellMin = 0;
                            tmpDataForTimeRange.HeatMapPassBy = 0;
                            tmpDataForTimeRange.HeatMapStay = 0;
                            tmpDataForTimeRange.ROIHeatMapAvgDwell = 0;
                            tmpDataForTimeRange.ROIHeatMapAvgDwellMin = 0;
                            tmpDataForTimeRange.ROIHeatMapPassBy = 0;
                            tmpDataForTimeRange.ROIHeatMapStay = 0;
                            tmpDataForTimeRange.ValueDateTime = tmpCurrentHour;
                            tmpDataForTimeRange.ValueDateTimeString = tmpCurrentHour.ToString("HH:mm:ss");
                            siteHourlyHeatData.Data.Add(tmpDataForTimeRange);
                        }
                        tmpCurrentHour = tmpCurrentHour.AddDays(1);
                    }

                }
                // The sum is cut down to an int, dropping any fraction.
                CounterDisplay.DailyTotalHeatmapCounting = (int)DailyCountingSum;
                // The hourly series is put back in time order for the serialized output.
                CounterDisplay.CounterData = CounterDisplay.CounterData.OrderBy(w => w.ValueDateTimeDT).ToList();
                if (CounterDisplay.CounterRasterData.Count != 0)
                {
                    CounterDisplay.CounterDailyRasterData = CounterDisplay.CounterDailyRasterData.OrderBy(w => w.CameraID).ThenBy(w => w.ValueDateTimeDT).ToList();
                }
                CounterHeatmapData.Add(CounterDisplay);
                // The display is already in CounterHeatmapData by reference, so this late addition
                // still appears in the output.
                CounterDisplay.CounterHourlyHeatmapData.Add(siteHourlyHeatData);
            }
            var siteFloorDataListModel = new SiteFloorDataListViewModel();
            siteFloorDataListModel.siteFloorPlan = new List<SiteFloorPlanViewModel>();
            siteFloorDataListModel.SiteCountersHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();
            // Walks floors in descending Order and attaches each counter whose floor order and
            // floor plan name both match. Counters on no listed floor appear in no floor plan, but
            // they still count toward numberOfCounter.
            foreach (var floor in FFBranchFloor)
            {
                var siteFloorPlan = new SiteFloorPlanViewModel();
                siteFloorPlan.SiteFloorPlanCounter = new List<HeatmapCounterHourly>();
                foreach (var id in CounterHeatmapData)
                {
                    if (id.CounterDetails.First().SiteFloorOrder == floor.Order && id.CounterDetails.First().SiteFloorPlanName == floor.SiteFloorPlanName)
                    {
                        siteFloorPlan.SiteFloorPlanCounter.Add(id);
                        // Gathers the hourly summaries of the counters placed on this floor into
                        // one site-wide list.
                        siteFloorDataListModel.SiteCountersHourlyHeatmapData.AddRange(id.CounterHourlyHeatmapData);
                    }
                }
                siteFloorPlan.floorPlanOrder = floor.Order;
                siteFloorPlan.floorPlanName = floor.SiteFloorPlanName;
                siteFloorPlan.floorPlanURL = floor.LayoutURL;
                siteFloorDataListModel.siteFloorPlan.Add(siteFloorPlan);
            }
            // The reported span runs from start to end minus two days, which is eDate itself.
            siteFloorDataListModel.siteOperatingStartTime = start.ToString("yyyy-MM-dd");
            siteFloorDataListModel.siteOperatingEndTime = (end.AddDays(-2)).ToString("yyyy-MM-dd");
            var siteOperatingDayList = new List<string>();
            // Lists every day from start through eDate inclusive, in yyyy-MM-dd form. A seven-day
            // range gives seven entries.
            for (DateTime currentDate = start; currentDate <= end.AddDays(-2); currentDate = currentDate.AddDays(1))
            {
                siteOperatingDayList.Add(currentDate.ToString("yyyy-MM-dd"));
            }
            siteFloorDataListModel.siteOperatingDayList = siteOperatingDayList;
            siteFloorDataListModel.numberOfCounter = oneCounterDisplay.CounterDetails.Count;
            siteFloorDataListModel.SiteDailyMaxHeatmapValue = MaxCameraHeatCounting;



            DateTime sDate_dt = start;
            DateTime eDate_dt = (end.AddDays(-2));


            // Shelf-label dwell rows for branchId over the same inclusive range are ordered by
            // date. This ordering makes each tag group below start with its earliest row.
            var tmpEslDataForFilter = eslTrackerService.GetEslDailyDwellTime(1, sDate_dt, eDate_dt, branchId, null).OrderBy(e => e.DateTime);

            // The distinct tag serials decide which tag records, and so which products, are
            // loaded.
            IEnumerable<string> ESLSerialList = tmpEslDataForFilter.Select(e => e.TagSerial).Distinct();



            var ProductList = eslTagService.GetMany(w => ESLSerialList.Contains(w.Serial));


            // Sales are loaded for the whole range at once, then split per product inside the
            // local function.
            var ProductDailySalesData = productDailySalesService.GetProductDailySales(branchId, sDate_dt, eDate_dt);

            // One row per shelf-label tag over the whole range: its product, dwell and the
            // product's sales in the range (the same figures FensaTixController.CounterProductSalesConversionWeekly gives per day).
            ProductDwellTimeViewModel ProductDwellDataViewModel(IGrouping<string, EslDwellViewModel> s)
            {
                // A tag with no matching record gets an empty name and an empty sales list, so its
                // quantity, sales and conversion are worked out from no rows.
                var product = ProductList.Find(p => p.Serial == s.Key);
                var sales = product == null ? new List<ProductDailySalesViewModel>() : ProductDailySalesData.Where(d => d.ProductId == product.ProductId).ToList();
                // Dwell is averaged over the tag's daily rows and rounded to two places.
                // Engagement and pass-by are summed. The composite service turns the sales rows
                // into quantity, total and conversion; the conversion also gets the engagement
                // sum.
                return new ProductDwellTimeViewModel
                {
                    Name = product == null ? "" : product.ProductName,
                    TagSerial = s.Key,
                    AvgDwell = Math.Round(s.Average(v => v.AvgDwell), 2),
                    DateTime = s.First().DateTime,
                    DateTimeString = s.First().DateTime.ToString("yyyy-MM-dd"),
                    Engagement = s.Sum(v => v.Engagement),
                    PasserBy = s.Sum(v => v.PasserBy),
                    TotalQuantity = Convert.ToInt32(ffCompositeService.CalculateProductWeeklyTotalSales(sales, 0)),
                    TotalSales = ffCompositeService.CalculateProductWeeklyTotalSales(sales, 1),
                    SalesConversionPercentage = ffCompositeService.CalculateProductWeeklyTotalSales(sales, 2, s.Sum(v => v.Engagement)),
                };
            }
            // Grouping by serial gives one output row per shelf-label tag.
            var list = tmpEslDataForFilter.GroupBy(e => e.TagSerial)
                            .Select(ProductDwellDataViewModel)
                            .ToList();
            siteFloorDataListModel.ProductDwellDataOutput = list;

            JavaScriptSerializer jsSerializer = new JavaScriptSerializer();
            // The largest possible limit keeps the serializer's default length cap from rejecting
            // a large report.
            jsSerializer.MaxJsonLength = Int32.MaxValue;
            // The JSON is returned as raw content with an explicit JSON content type, so the
            // client gets the serializer's text exactly as produced.
            var jsonResult = new ContentResult
            {
                Content = jsSerializer.Serialize(siteFloorDataListModel),
                ContentType = "application/json",
            };
            return jsonResult;
        }
    }
}
