/*
 * Builds the JSON for a one-day floor heatmap of a branch. The selected date is parsed into a
 * half-open day window, the branch's hours for that weekday pick the hours shown, and the branch's
 * cameras are loaded with their floor positions and manual zones. For each camera, the day's raw
 * heat rows are padded into hourly series, and zone-rep cameras also get per-hour summaries summed
 * over all cameras in their manual zone. The results are attached to the floor plans they match,
 * hourly maximum heat values are gathered, and the view model is serialized. optDay is shared by
 * every camera pass, and its EndTime may be rewritten inside the loop.
 */
#region Using
using log4net;
using Newtonsoft.Json;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Web.Mvc;
using AutoMapper;
using PushSharp.Core;
using Quartz;
using Quartz.Impl;
using System.Web;
using System.Web.Script.Serialization;
using System.Data.Entity.Validation;
using Newtonsoft.Json.Linq;
using System.Data.Entity;
using System.Data;
using Ionic.Zip;
using Newtonsoft.Json.Converters;
using System.Configuration;

#endregion

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        #region FF Counter Floor Plan
        /// <summary>
        /// Returns JSON rather than throwing: any failure inside the try is logged and the view
        /// model built so far is still serialized. branchId selects the branch whose cameras,
        /// floors and hours are used.
        /// </summary>
        [HttpGet]
        public ContentResult GetFloorHeatmapDailyData(string selectedDate, string selectedRegionID = "", long branchId = 0)
        {
            // Declared outside the try so the response at the end can be built even after an
            // exception, in which case vm holds only what was filled before the failure.
            SiteFloorDataListViewModel vm = new SiteFloorDataListViewModel();
            JavaScriptSerializer jss = new JavaScriptSerializer();

            try
            {
                // U P D A T E D __ Using Raw Heat Value, __ Update Start & End Date
                List<HeatmapCounterHourly> lstHeatmapCounter = new List<HeatmapCounterHourly>();
                // selectedDate must be a slash-separated day, month and four-digit year in one of
                // the two orders tried below.
                string activeDate = selectedDate;
                DateTime start = new DateTime();
                DateTime end = new DateTime();

                // Attempt to parse as "dd/MM/yyyy"
                try
                {
                    // Day-first is tried first, so input whose first two fields are both 12 or
                    // less is always read as day then month. Input whose second field is above 12
                    // fails here and is read month-first in the catch. If both parses fail, the
                    // exception from the catch reaches the outer handler and an empty result is
                    // returned.
                    start = DateTime.ParseExact(activeDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    end = DateTime.ParseExact(activeDate, "dd/MM/yyyy", CultureInfo.InvariantCulture).AddDays(1);

                }
                catch
                {
                    // If it fails, try parsing as "MM/dd/yyyy"
                    start = DateTime.ParseExact(activeDate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    end = DateTime.ParseExact(activeDate, "MM/dd/yyyy", CultureInfo.InvariantCulture).AddDays(1);
                }


                // The window is half-open: rows are kept when start <= ValueDateTime < end, so
                // midnight of the next day is excluded.
                end = start.AddDays(1);

                List<FFCamera> lstFFCamera = new List<FFCamera>();
                List<FFCameraZoneViewModel> CounterZoneList = new List<FFCameraZoneViewModel>();
                List<long> lstCounterID = new List<long>();
                List<FFBranchOperatingHourViewModel> companyVm = new List<FFBranchOperatingHourViewModel>();
                List<long> branchIDs = new List<long>();
                branchIDs.Add(branchId);
                // Fetches stored operating hours for this single branch, one entry per weekday
                // that has hours; the list may be empty.
                companyVm = ffCompositeService.companyBranchOperatingHourList(branchIDs);
                string ddlSelectedBranch = "";

                // optHour drives the hour labels sent to the client (siteOperatingHourList), while
                // optDay drives the raster, summary and value-clearing windows below.
                FFBranchOperatingHour optHour = new FFBranchOperatingHour();
                // A weekday the branch has no hours stored for spans the whole day, as a branch without any hours does.
                optHour.StartTime = companyVm.Find(w => w.Day == (int)start.DayOfWeek)?.StartTime ?? new DateTime(2001, 1, 1, 0, 0, 0);
                // The fallback end is 23:59, not midnight. A day with no stored hours therefore
                // never takes the midnight-to-midnight paths below; it takes the inclusive-hour
                // paths with hours 0 to 23.
                optHour.EndTime = companyVm.Find(w => w.Day == (int)start.DayOfWeek)?.EndTime ?? new DateTime(2001, 1, 1, 23, 59, 0);
                // Day uses the DayOfWeek numbering, where Sunday is 0, matching how the stored
                // entries are looked up above.
                optHour.Day = (int)start.DayOfWeek;

                // When the weekday is found, optDay is the stored object itself, so later writes
                // to optDay.EndTime change that list entry too.
                FFBranchOperatingHourViewModel optDay = companyVm.Find(w => w.Day == (int)start.DayOfWeek) ?? new FFBranchOperatingHourViewModel { StartTime = optHour.StartTime, EndTime = optHour.EndTime, Day = optHour.Day };

                List<FFCamera> camURLList = new List<FFCamera>();
                List<long> HeatIDList = new List<long>();
                List<FFBranch> listOfBranch = new List<FFBranch>();

                List<FFBranch> tmpListOfBranch = new List<FFBranch>();
                // If no company matches MyHelper.CompanyCode, reading tmpCompany.ID throws and the
                // outer catch logs it.
                var tmpCompany = companyService.GetCompany(MyHelper.CompanyCode);
                // Get Company Setting
                CompanySetting item = companySettingService.GetCompanySetting(w => w.CompanyId == tmpCompany.ID);
                DayOfWeek firstDayOfWeek = DayOfWeek.Sunday;
                // Default sunday as first day of week
                if (item != null)
                {
                    // Only the exact strings Sunday, Saturday and Friday are recognised; any other
                    // value, null included, falls through to Monday.
                    firstDayOfWeek =
                        item.FirstDayOfWeek == "Sunday" ? DayOfWeek.Sunday :
                        item.FirstDayOfWeek == "Saturday" ? DayOfWeek.Saturday :
                        item.FirstDayOfWeek == "Friday" ? DayOfWeek.Friday :
                        DayOfWeek.Monday;
                }
                else
                {
                    // Company setting not set ? revert back to default (Monday)
                    firstDayOfWeek = DayOfWeek.Monday;
                }

                FinancialYearVM financialYearVM = GetFinancialWeekList(start, item);

                // A region selection takes precedence over a branch ID; with a region ID given, no
                // cameras are loaded, so the camera loops below do nothing.
                if (selectedRegionID != "")
                {

                }
                else if (branchId != 0 && branchId != -1)
                {
                    // Branch level Conversion Rate
                    companyVm = ffCompositeService.companyBranchOperatingHourList(branchIDs);
                    // Produces a bracketed display label such as "(name)" from the branch record.
                    ddlSelectedBranch = "(" + ffBranchService.GetBranchByBranchId(branchId).BranchName + ")";
                    // Only this branch leaves lstFFCamera filled; the region and company paths
                    // leave it empty, so every per-camera step below iterates nothing for them.
                    lstFFCamera = ffCameraService.GetCameras(b => b.BranchId == branchId).ToList();
                }
                else
                {
                    // Company level Conversion Rate
                    ddlSelectedBranch = "(" + companyService.GetCompany(MyHelper.CompanyCode).CompanyName + ")";
                    // Collects the IDs of all cameras of the company into lstCounterID, separate
                    // from lstFFCamera.
                    lstCounterID = ffCompositeService.GetAllCameras(MyHelper.CompanyCode).Select(s => s.ID).ToList();
                }

                // Floors are taken for branchId even on the company path, sorted by Order
                // descending, and a leading "./" in each layout path becomes "/" so it can be
                // appended to a base URL later.
                var tmpSitefloorPlan = ffBranchFloorService.GetMany(w => w.BranchId == branchId)
                    .Select(s => new FFBranchFloor
                    {
                        Name = s.Name,
                        SiteFloorPlanName = s.SiteFloorPlanName,
                        BranchId = s.BranchId,
                        Order = s.Order,
                        LayoutURL = s.LayoutURL.Replace("./", "/"),
                        ID = s.ID,
                        Ratio = s.Ratio
                    }).OrderByDescending(o => o.Order).ToList();

                // Find out how many counter got manual zone ID
                var countZoneAssignedCam = lstFFCamera.Where(w => !string.IsNullOrEmpty(w.ManualZoneID)).Select(s => new FFCamera()
                {
                    ID = s.ID,
                    ManualZoneID = s.ManualZoneID
                }).ToList();
                // Several cameras can share a manual zone, so the zone IDs are de-duplicated
                // before the zone definitions are fetched.
                var manualZoneIDList = countZoneAssignedCam.Select(s => s.ManualZoneID).Distinct().ToList();
                // CounterZoneList supplies the zone coordinates and names used for zone-rep
                // cameras below; a zone ID with no definition simply yields no entry.
                CounterZoneList = ffCameraZoneService.GetFFCameraZoneByManualZoneID(manualZoneIDList);

                // Get Counter Heatmap Data
                HeatmapCounterHourly tmpHeatmapCounter = new HeatmapCounterHourly();
                // The lists are created up front because the per-camera loop only appends to them
                // and later code reads them even when no camera exists.
                tmpHeatmapCounter.CounterDetails = new List<FFCameraViewModel>();
                tmpHeatmapCounter.CounterData = new List<HeatmapDataHourly>();
                tmpHeatmapCounter.CounterRasterData = new List<HeatmapDataHourly>();
                tmpHeatmapCounter.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();

                // sort by siteFloorOrder ASC, then zone rep first
                HeatIDList = lstFFCamera
                             .OrderBy(o => o.SiteFloorOrder)
                             .ThenByDescending(s => s.IsZoneRep)
                             .Select(s => s.ID).ToList();

                // Each camera adds its details, all its raw rows and its exact on-the-hour rows to
                // the shared tmpHeatmapCounter lists; the per-camera output objects are built in
                // the later loop from these.
                foreach (var camID in HeatIDList)
                {
                    // The month comes from the current UTC time, not from the selected date, and
                    // is not zero-padded. In March the screenshot checked below is
                    // "<serial>_heatmap_3.jpg" under CounterLiveView.
                    string thisMonthString = System.DateTime.UtcNow.Month.ToString();

                    // ZoneX and ZoneY are filled only for zone reps whose manual zone has a
                    // definition; every other camera gets 0. CounterZoneName starts empty and is
                    // set later for zone reps.
                    var CounterData = lstFFCamera
                        .Where(f => f.ID == camID)
                        .Select(s => new FFCameraViewModel
                        {
                            ID = camID,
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
                            ManualZoneID = s.ManualZoneID,
                            IsZoneRep = s.IsZoneRep,
                            ZoneX = s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).X : 0,
                            ZoneY = s.IsZoneRep && CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID) != null ? CounterZoneList.Find(f => f.ManualZoneID == s.ManualZoneID).Y : 0,
                            CounterZoneName = "",
                            Serial = s.Serial,
                            IsCounterLiveviewFileInServer = System.IO.File.Exists(Utility.Root() + "CounterLiveView\\" + s.Serial + "_heatmap_" + thisMonthString + ".jpg"),
                            ShowCounterLiveviewScreenshot = s.ShowHeatmapLiveViewScreenshot
                        });
                    // CounterData yields one item per camera in lstFFCamera with this ID, normally
                    // exactly one.
                    tmpHeatmapCounter.CounterDetails.AddRange(CounterData);

                    // Reads this camera's rows inside the day window, ordered by timestamp. The
                    // KPI values are rounded to whole seconds, and each minutes value is the
                    // unrounded seconds divided by 60 to two places, so 95 seconds gives 1.58.
                    var RawHeatData = ffCameraHeatValueService.GetMany(h => h.CameraId == camID &&
                                                // U P D A T E D __ Using "ValueDateTime" instead of "HourDateTime"
                                                h.ValueDateTime >= start && h.ValueDateTime < end)
                                                .Select(s => new HeatmapDataHourly
                                                {
                                                    CameraID = s.CameraId,
                                                    date = s.ValueDateTime.ToString("ddd dd/MM"),
                                                    ValueDateTimeDT = s.ValueDateTime,
                                                    ValueDateTime = s.ValueDateTime.ToString("HH:mm:ss"),
                                                    Value = s.Value,
                                                    ResolutionScale = s.ResolutionScale,

                                                    // U P D A T E D __ Round Customer & Staff KPI
                                                    CustomerServiceHeatMapAvgDwell = Math.Round(s.CustomerServiceHeatMapAvgDwell, 0),
                                                    ROICustomerServiceHeatMapAvgDwell = Math.Round(s.ROICustomerServiceHeatMapAvgDwell, 0),
                                                    StaffRespondTime = Math.Round(s.StaffRespondTime, 0),
                                                    StaffServeTime = Math.Round(s.StaffServeTime, 0),
                                                    CustomerServiceHeatMapAvgDwellMin = Math.Round(s.CustomerServiceHeatMapAvgDwell / 60.00, 2),
                                                    ROICustomerServiceHeatMapAvgDwellMin = Math.Round(s.ROICustomerServiceHeatMapAvgDwell / 60.00, 2),
                                                    StaffRespondTimeMin = Math.Round(s.StaffRespondTime / 60.00, 2),
                                                    StaffServeTimeMin = Math.Round(s.StaffServeTime / 60.00, 2),
                                                }).OrderBy(o => o.ValueDateTimeDT).ToList();
                    // CounterRasterData keeps every raw row of every camera, including rows off
                    // the hour such as 10:15, for the raster filtering below.
                    tmpHeatmapCounter.CounterRasterData.AddRange(RawHeatData);

                    // Walks the hours from start to end inclusive, 25 steps, but the end step
                    // never matches because rows at end are already excluded.
                    for (DateTime theDate = start; theDate <= end; theDate = theDate.AddHours(1))
                    {
                        // Only rows stamped exactly on an hour mark are copied; a row at 10:15
                        // reaches the raster data but not CounterData.
                        var tmpCounterRasterData = RawHeatData
                            .Where(w => w.ValueDateTimeDT == theDate)
                            .Select(s => new HeatmapDataHourly
                            {
                                CameraID = s.CameraID,
                                date = s.date,

                                ValueDateTimeDT = s.ValueDateTimeDT,
                                ValueDateTime = s.ValueDateTime,
                                Value = s.Value,
                                ResolutionScale = s.ResolutionScale,

                                CustomerServiceHeatMapAvgDwell = s.CustomerServiceHeatMapAvgDwell,
                                ROICustomerServiceHeatMapAvgDwell = s.ROICustomerServiceHeatMapAvgDwell,
                                StaffRespondTime = s.StaffRespondTime,
                                StaffServeTime = s.StaffServeTime,
                                CustomerServiceHeatMapAvgDwellMin = s.CustomerServiceHeatMapAvgDwellMin,
                                ROICustomerServiceHeatMapAvgDwellMin = s.ROICustomerServiceHeatMapAvgDwellMin,
                                StaffRespondTimeMin = s.StaffRespondTimeMin,
                                StaffServeTimeMin = s.StaffServeTimeMin
                            }).ToList();

                        tmpHeatmapCounter.CounterData.AddRange(tmpCounterRasterData);
                    }
                }

                // Get site summary data
                var sensorCountingList = ffCameraHeatValueService.GetBranchHeatmapHourlyData(HeatIDList, start, end).OrderBy(o => o.CameraId).ThenBy(o => o.ValueDateTime).ToList();
                // The inner join keeps only cameras with a manual zone and stamps each row with
                // that zone. Rows are then summed per zone and hour, so two cameras in zone A at
                // 10:00 with stays of 5 and 7 give one row with 12. Dwell and time KPIs are summed
                // too, not averaged. A group's CameraId is its first row's, which after the
                // ordering above is the lowest camera ID of that zone in that hour.
                var sensorSummary = sensorCountingList.Join(countZoneAssignedCam, d => d.CameraId, s => s.ID, (d, s) => new SummaryHourlyVM
                {
                    CameraId = s.ID,

                    HeatMapStay = d.HeatMapStay,
                    HeatMapPassBy = d.HeatMapPassBy,
                    HeatMapAvgDwell = d.HeatMapAvgDwell,

                    ROIHeatMapStay = d.ROIHeatMapStay,
                    ROIHeatMapPassBy = d.ROIHeatMapPassBy,
                    ROIHeatMapAvgDwell = d.ROIHeatMapAvgDwell,

                    ValueDateTime = d.ValueDateTime,
                    ValueDateTimeString = d.ValueDateTime.ToString("HH:mm:ss"),
                    Day = d.Day,
                    ManualZoneID = s.ManualZoneID,

                    CustomerServiceHeatMapAvgDwell = d.CustomerServiceHeatMapAvgDwell,
                    ROICustomerServiceHeatMapAvgDwell = d.ROICustomerServiceHeatMapAvgDwell,
                    StaffRespondTime = d.StaffRespondTime,
                    StaffServeTime = d.StaffServeTime,
                    CustomerServiceHeatMapAvgDwellMin = Math.Round(d.CustomerServiceHeatMapAvgDwell / 60.00, 2),
                    ROICustomerServiceHeatMapAvgDwellMin = Math.Round(d.ROICustomerServiceHeatMapAvgDwell / 60.00, 2),
                    StaffRespondTimeMin = Math.Round(d.StaffRespondTime / 60.00, 2),
                    StaffServeTimeMin = Math.Round(d.StaffServeTime / 60.00, 2)
                }).GroupBy(g => new { g.ManualZoneID, g.ValueDateTime }).Select(s => new SummaryHourlyVM
                {
                    CameraId = s.FirstOrDefault().CameraId,

                    HeatMapStay = s.Sum(v => v.HeatMapStay),
                    HeatMapPassBy = s.Sum(v => v.HeatMapPassBy),
                    HeatMapAvgDwell = s.Sum(v => v.HeatMapAvgDwell),
                    HeatMapAvgDwellMin = Math.Round(s.Sum(v => v.HeatMapAvgDwell) / 60.00, 2),

                    ROIHeatMapStay = s.Sum(v => v.ROIHeatMapStay),
                    ROIHeatMapPassBy = s.Sum(v => v.ROIHeatMapPassBy),
                    ROIHeatMapAvgDwell = s.Sum(v => v.ROIHeatMapAvgDwell),
                    ROIHeatMapAvgDwellMin = Math.Round(s.Sum(v => v.ROIHeatMapAvgDwell) / 60.00, 2),

                    ValueDateTime = s.FirstOrDefault().ValueDateTime,
                    ValueDateTimeString = s.FirstOrDefault().ValueDateTime.ToString("HH:mm:ss"),
                    Day = s.FirstOrDefault().Day,
                    ManualZoneID = s.FirstOrDefault().ManualZoneID,

                    CustomerServiceHeatMapAvgDwell = s.Sum(v => v.CustomerServiceHeatMapAvgDwell),
                    ROICustomerServiceHeatMapAvgDwell = s.Sum(v => v.ROICustomerServiceHeatMapAvgDwell),
                    StaffRespondTime = s.Sum(v => v.StaffRespondTime),
                    StaffServeTime = s.Sum(v => v.StaffServeTime),
                    CustomerServiceHeatMapAvgDwellMin = s.Sum(v => v.CustomerServiceHeatMapAvgDwellMin),
                    ROICustomerServiceHeatMapAvgDwellMin = s.Sum(v => v.ROICustomerServiceHeatMapAvgDwellMin),
                    StaffRespondTimeMin = s.Sum(v => v.StaffRespondTimeMin),
                    StaffServeTimeMin = s.Sum(v => v.StaffServeTimeMin)
                }).OrderBy(o => o.ManualZoneID).ThenBy(o => o.CameraId).ThenBy(o => o.ValueDateTime).ToList();



                // From here on, output follows camera name order rather than the floor order and
                // zone-rep priority used to build HeatIDList.
                tmpHeatmapCounter.CounterDetails = tmpHeatmapCounter.CounterDetails.OrderBy(o => o.CameraName).ToList();

                // Receives one entry per camera and hour that has an on-the-hour value, as input
                // to the per-branch maximum calculation after the loop.
                List<HourlyMaxHeatmapValue> lstSiteHourlyMaxHeatmapValueList = new List<HourlyMaxHeatmapValue>();
                foreach (FFCameraViewModel counter in tmpHeatmapCounter.CounterDetails)
                {
                    // Each output object wraps exactly one camera, which is why later code reads
                    // its details with FirstOrDefault.
                    HeatmapCounterHourly tmpHeatmapCounter2 = new HeatmapCounterHourly();
                    tmpHeatmapCounter2.CounterDetails = new List<FFCameraViewModel>();
                    tmpHeatmapCounter2.CounterDetails.Add(counter);
                    tmpHeatmapCounter2.CounterRasterData = new List<HeatmapDataHourly>();
                    tmpHeatmapCounter2.CounterData = new List<HeatmapDataHourly>();
                    tmpHeatmapCounter2.CounterHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();
                    tmpHeatmapCounter2.IsZoneRep = counter.IsZoneRep;
                    tmpHeatmapCounter2.DailyTotalHeatmapCounting = 0;
                    // Accumulates the camera's HeatmapCounting over the day's on-the-hour rows and
                    // is stored as the daily total.
                    double total = 0.00;

                    #region Raster Data
                    var tmpcRD = new List<HeatmapDataHourly>();
                    // A stored pair of midnight start and end means the whole day, so every hour
                    // is kept. Otherwise the inclusive hours of start and end are used, so 09:30
                    // to 21:15 keeps hours 9 through 21.
                    if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                    {
                        tmpcRD = tmpHeatmapCounter.CounterRasterData.Where(w => w.ValueDateTimeDT.Hour >= 0 && w.ValueDateTimeDT.Hour <= 23 && w.CameraID == counter.ID).ToList();
                    }
                    else
                    {
                        tmpcRD = tmpHeatmapCounter.CounterRasterData.Where(w => w.ValueDateTimeDT.Hour >= optDay.StartTime.Hour && w.ValueDateTimeDT.Hour <= optDay.EndTime.Hour && w.CameraID == counter.ID).ToList();
                    }

                    // A camera with no raw rows inside the window gets no raster padding at all,
                    // so its CounterRasterData stays empty instead of holding placeholder hours.
                    if (tmpcRD.Count > 0)
                    {
                        List<HeatmapDataHourly> tmp2RD = new List<HeatmapDataHourly>();

                        foreach (var rasterItem in tmpcRD)
                        {
                            // The copy carries only position, value and scale fields; the KPI
                            // values of the raw rows are not passed on to the raster output.
                            tmp2RD.Add(new HeatmapDataHourly
                            {
                                CameraID = counter.ID,
                                date = rasterItem.ValueDateTimeDT.ToString("ddd dd/MM"),
                                ValueDateTimeDT = rasterItem.ValueDateTimeDT,
                                ValueDateTime = rasterItem.ValueDateTimeDT.ToString("HH:mm:ss"),
                                Value = rasterItem.Value,
                                ResolutionScale = rasterItem.ResolutionScale
                            });
                        }

                        // With the midnight pair, EndTime becomes the next midnight, giving
                        // exactly 24 hourly steps. Its time of day is still 00:00:00, so this test
                        // and the later midnight tests stay true on later cameras.
                        if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                        {
                            optDay.EndTime = optDay.StartTime.AddDays(1);
                            for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour < optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                            {
                                // Several raw rows can fall in one hour, such as 10:00 and 10:15,
                                // and all of them are kept for that hour.
                                var tmp3RD = tmp2RD.Where(w => w.ValueDateTimeDT.Hour == tmpCurrentHour.Hour).ToList();
                                if (tmp3RD.Count > 0)
                                {
                                    tmpHeatmapCounter2.CounterRasterData.AddRange(tmp3RD);
                                }
                                else
                                {
                                    // An hour without raw data gets one zero-value point so the
                                    // client still receives a frame for every hour of the window.
                                    HeatmapDataHourly tmp3RDObj = new HeatmapDataHourly();
                                    tmp3RDObj.CameraID = counter.ID;
                                    tmp3RDObj.x = 0;
                                    tmp3RDObj.y = 0;
                                    tmp3RDObj.Value = "[{'y': 0, 'x': 0, 'value': 0}]";
                                    tmp3RDObj.ValueDateTimeDT = tmpCurrentHour;
                                    tmp3RDObj.date = tmpCurrentHour.ToString("ddd dd/MM");
                                    tmp3RDObj.ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss");
                                    tmp3RDObj.ResolutionScale = 4;

                                    tmpHeatmapCounter2.CounterRasterData.Add(tmp3RDObj);
                                }
                            }
                        }
                        else
                        {
                            // The end is inclusive here, so hours 09:00 to 21:00 produce 13 steps,
                            // each filled with its raw rows or a zero placeholder.
                            for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour <= optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                            {
                                var tmp3RD = tmp2RD.Where(w => w.ValueDateTimeDT.Hour == tmpCurrentHour.Hour).ToList();
                                if (tmp3RD.Count > 0)
                                {
                                    tmpHeatmapCounter2.CounterRasterData.AddRange(tmp3RD);
                                }
                                else
                                {
                                    HeatmapDataHourly tmp3RDObj = new HeatmapDataHourly();
                                    tmp3RDObj.CameraID = counter.ID;
                                    tmp3RDObj.x = 0;
                                    tmp3RDObj.y = 0;
                                    tmp3RDObj.Value = "[{'y': 0, 'x': 0, 'value': 0}]";
                                    tmp3RDObj.ValueDateTimeDT = tmpCurrentHour;
                                    tmp3RDObj.date = tmpCurrentHour.ToString("ddd dd/MM");
                                    tmp3RDObj.ValueDateTime = tmpCurrentHour.ToString("HH:mm:ss");
                                    tmp3RDObj.ResolutionScale = 4;

                                    tmpHeatmapCounter2.CounterRasterData.Add(tmp3RDObj);
                                }
                            }

                        }
                    }

                    #endregion

                    // Produces exactly 24 entries per camera, one per hour of the day, using the
                    // exact on-the-hour rows gathered earlier.
                    for (DateTime x = start; x < end; x = x.AddHours(1))
                    {
                        // Matching is by hour of day and camera, and Find returns the first match.
                        var CounterDataAtThisLoop = tmpHeatmapCounter.CounterData.Find(w => w.ValueDateTimeDT.Hour == x.Hour && w.CameraID == counter.ID);
                        // An hour without a value gets an empty Value and scale 4, and adds
                        // nothing to the total or to the hourly maxima.
                        if (CounterDataAtThisLoop == null)
                        {
                            tmpHeatmapCounter2.CounterData.Add(new HeatmapDataHourly
                            {
                                CameraID = counter.ID,
                                date = x.ToString("ddd dd/MM"),
                                ValueDateTimeDT = x,
                                ValueDateTime = x.ToString("HH:mm:ss"),
                                Value = "",
                                ResolutionScale = 4,
                            });
                        }
                        else
                        {
                            // Solution for datapoint when hour is empty because of operating time range
                            if (optDay.StartTime.ToString("HH:mm:ss") != "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") != "00:00:00")
                            {
                                // Only when neither stored time is midnight: hours before the
                                // start hour or after the end hour have their value cleared. With
                                // 09:00 to 21:00, the 08:00 and 22:00 rows go out empty. The
                                // cleared row is the shared one in tmpHeatmapCounter.CounterData.
                                if (x.Hour < optDay.StartTime.Hour || x.Hour > optDay.EndTime.Hour)
                                {
                                    CounterDataAtThisLoop.Value = "";
                                }
                            }

                            // A counting value of -1 is counted as 0; any other value is added as
                            // it stands.
                            total = total + (CounterDataAtThisLoop.HeatmapCounting == -1 ? 0 : CounterDataAtThisLoop.HeatmapCounting);

                            tmpHeatmapCounter2.CounterData.Add(new HeatmapDataHourly()
                            {
                                CameraID = counter.ID,
                                date = x.ToString("ddd dd/MM"),
                                ValueDateTimeDT = x,
                                ValueDateTime = x.ToString("HH:mm:ss"),
                                Value = CounterDataAtThisLoop.Value,
                                ResolutionScale = CounterDataAtThisLoop.ResolutionScale,
                            });

                            // Hourly max heatmap value for banner
                            HourlyMaxHeatmapValue o = new HourlyMaxHeatmapValue();
                            o.ThisHourDateTime = x;
                            o.ThisHourDateTimeString = x.ToString("HH:00:00");
                            // The maximum is derived from the Value text by the heat value
                            // service; an empty value, including one cleared above, gives 0
                            // without calling it.
                            o.MaxValue = !string.IsNullOrEmpty(CounterDataAtThisLoop.Value) ? ffCameraHeatValueService.GetMaxValueFromRawHeatData(CounterDataAtThisLoop.Value) : 0;

                            // Hours outside the operating window are still added here, with the
                            // maximum 0 when their value was cleared.
                            lstSiteHourlyMaxHeatmapValueList.Add(o);
                        }

                    }

                    #region SiteWisePerformance
                    // > Site Wise performance
                    // Create site wise perf only for counter that is zone rep
                    SiteCounterHourlyHeatmapData siteHourlyHeatmapData = new SiteCounterHourlyHeatmapData();
                    // Every camera gets a site performance entry with its ID and name, but only
                    // zone reps get hourly data in it; the others keep an empty Data list.
                    siteHourlyHeatmapData.CameraID = counter.ID;
                    siteHourlyHeatmapData.CameraName = counter.CameraName;
                    siteHourlyHeatmapData.Data = new List<SummaryHourlyVM>();
                    if (tmpHeatmapCounter2.IsZoneRep == true)
                    {
                        // The zone name is set on the single detail of this output object and
                        // stays empty when the zone has no definition.
                        tmpHeatmapCounter2.CounterDetails.FirstOrDefault().CounterZoneName = CounterZoneList.Find(f => f.ManualZoneID == counter.ManualZoneID) != null ?
                                                                                                CounterZoneList.Find(f => f.ManualZoneID == counter.ManualZoneID).ZoneName : "";

                        // Same midnight test as the raster section. After the rewrite there,
                        // EndTime's time of day is still midnight, so this branch again yields 24
                        // hourly steps.
                        if (optDay.StartTime.ToString("HH:mm:ss") == "00:00:00" && optDay.EndTime.ToString("HH:mm:ss") == "00:00:00")
                        {
                            optDay.EndTime = optDay.StartTime.AddDays(1);
                            for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour < optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                            {
                                // Only a summary whose CameraId equals this counter is found, so a
                                // zone rep gets its zone's figures only when it carries the lowest
                                // camera ID of its zone for that hour; otherwise the zero row
                                // below is used.
                                var sensorSummary1 = sensorSummary.Find(w => w.ValueDateTime.Hour == tmpCurrentHour.Hour && w.CameraId == counter.ID);
                                if (sensorSummary1 != null)
                                {
                                    siteHourlyHeatmapData.Data.Add(sensorSummary1);
                                }
                                else
                                {
                                    // A missing hour gets an all-zero summary so the client always
                                    // receives one row per hour of the window.
                                    siteHourlyHeatmapData.Data.Add(new SummaryHourlyVM
                                    {
                                        CameraId = counter.ID,
                                        HeatMapAvgDwell = 0,
                                        HeatMapAvgDwellMin = 0,
                                        HeatMapPassBy = 0,
                                        HeatMapStay = 0,
                                        ROIHeatMapAvgDwell = 0,
                                        ROIHeatMapAvgDwellMin = 0,
                                        ROIHeatMapPassBy = 0,
                                        ROIHeatMapStay = 0,

                                        CustomerServiceHeatMapAvgDwell = 0,
                                        ROICustomerServiceHeatMapAvgDwell = 0,
                                        StaffRespondTime = 0,
                                        StaffServeTime = 0,
                                        CustomerServiceHeatMapAvgDwellMin = 0,
                                        ROICustomerServiceHeatMapAvgDwellMin = 0,
                                        StaffRespondTimeMin = 0,
                                        StaffServeTimeMin = 0,

                                        ValueDateTime = tmpCurrentHour,
                                        ValueDateTimeString = tmpCurrentHour.ToString("HH:mm:ss"),
                                    });
                                }
                            }
                        }
                        else
                        {
                            // Inclusive end as in the raster section: hours 09:00 to 21:00 give 13
                            // summary rows.
                            for (DateTime tmpCurrentHour = optDay.StartTime; tmpCurrentHour <= optDay.EndTime; tmpCurrentHour = tmpCurrentHour.AddHours(1))
                            {
                                var sensorSummary1 = sensorSummary.Find(w => w.ValueDateTime.Hour == tmpCurrentHour.Hour && w.CameraId == counter.ID);
                                if (sensorSummary1 != null)
                                {
                                    siteHourlyHeatmapData.Data.Add(sensorSummary1);
                                }
                                else
                                {
                                    siteHourlyHeatmapData.Data.Add(new SummaryHourlyVM
                                    {
                                        CameraId = counter.ID,
                                        HeatMapAvgDwell = 0,
                                        HeatMapAvgDwellMin = 0,
                                        HeatMapPassBy = 0,
                                        HeatMapStay = 0,
                                        ROIHeatMapAvgDwell = 0,
                                        ROIHeatMapAvgDwellMin = 0,
                                        ROIHeatMapPassBy = 0,
                                        ROIHeatMapStay = 0,

                                        CustomerServiceHeatMapAvgDwell = 0,
                                        ROICustomerServiceHeatMapAvgDwell = 0,
                                        StaffRespondTime = 0,
                                        StaffServeTime = 0,
                                        CustomerServiceHeatMapAvgDwellMin = 0,
                                        ROICustomerServiceHeatMapAvgDwellMin = 0,
                                        StaffRespondTimeMin = 0,
                                        StaffServeTimeMin = 0,

                                        ValueDateTime = tmpCurrentHour,
                                        ValueDateTimeString = tmpCurrentHour.ToString("HH:mm:ss"),
                                    });
                                }
                            }
                        }
                    }
                    #endregion




                    // The cast drops any fractional part of the accumulated total.
                    tmpHeatmapCounter2.DailyTotalHeatmapCounting = (int)total;

                    //To ensure heatmapdata correctly sorted from HH 0 - 23
                    tmpHeatmapCounter2.CounterData = tmpHeatmapCounter2.CounterData.OrderBy(o => o.ValueDateTimeDT).ToList();
                    // Orders raster rows by camera and then by time of day, placing the
                    // placeholders and the real rows of the window in hour order.
                    tmpHeatmapCounter2.CounterRasterData = tmpHeatmapCounter2.CounterRasterData.OrderBy(o => o.CameraID).ThenBy(o => o.ValueDateTimeDT.TimeOfDay).ToList();

                    tmpHeatmapCounter2.CounterHourlyHeatmapData.Add(siteHourlyHeatmapData);


                    // One output object is added per camera, in camera name order.
                    lstHeatmapCounter.Add(tmpHeatmapCounter2);
                }

                #region SiteWisePerformance

                string xserverdomain = xServerCheckSvc.getCurrentDomainWithPort();

                // The heat value service turns the per-camera hourly maxima into the branch's
                // hourly maxima list that is sent to the client.
                lstSiteHourlyMaxHeatmapValueList = ffCameraHeatValueService.GetBranchMaxHourlyHeatValue(lstSiteHourlyMaxHeatmapValueList);
                vm.siteFloorPlan = new List<SiteFloorPlanViewModel>();
                vm.SiteCountersHourlyHeatmapData = new List<SiteCounterHourlyHeatmapData>();

                // Floors follow the descending Order from the query above. A camera is attached to
                // every floor whose order and plan name both match its own, and a camera matching
                // no floor appears in no floor's list.
                foreach (var sensors in tmpSitefloorPlan)
                {
                    SiteFloorPlanViewModel siteFloorPlanViewModel = new SiteFloorPlanViewModel();

                    siteFloorPlanViewModel.SiteFloorPlanCounter = new List<HeatmapCounterHourly>();


                    foreach (var tmpTrafficCount in lstHeatmapCounter)
                    {
                        if (tmpTrafficCount.CounterDetails.FirstOrDefault().SiteFloorOrder == sensors.Order
                        && tmpTrafficCount.CounterDetails.FirstOrDefault().SiteFloorPlanName == sensors.SiteFloorPlanName)
                        {
                            siteFloorPlanViewModel.SiteFloorPlanCounter.Add(tmpTrafficCount);
                            // The site-wide hourly performance list follows floor order, then
                            // camera name order within each floor.
                            vm.SiteCountersHourlyHeatmapData.AddRange(tmpTrafficCount.CounterHourlyHeatmapData);
                        }
                    }

                    // Checks whether the floor image exists as a media asset under the current
                    // domain with port; when it does, its located domain and path replace the
                    // default URL built from the application root.
                    var mediaAsset = xServerCheckSvc.getMediaAsset(xserverdomain, "FloorPlan/" + sensors.LayoutURL, false, true, null);
                    siteFloorPlanViewModel.floorPlanOrder = sensors.Order;
                    siteFloorPlanViewModel.floorPlanName = sensors.SiteFloorPlanName;
                    string floorPlanURL = xServerCheckSvc.formatSelectedDomain(Utility.Root()) + "/FloorPlan/" + sensors.LayoutURL;
                    if (mediaAsset.mediaExist)
                    {
                        floorPlanURL = xServerCheckSvc.formatSelectedDomain(mediaAsset.mediaLocatedDomain) + mediaAsset.mediaPath;
                    }
                    siteFloorPlanViewModel.floorPlanURL = floorPlanURL;

                    vm.siteFloorPlan.Add(siteFloorPlanViewModel);
                }

                // Sent as the time of day only, such as 09:00:00.
                vm.siteOperatingStartTime = optDay.StartTime.TimeOfDay.ToString();
                // A midnight start and end is reported as ending at 23:00:00, the last hourly slot
                // of the day, instead of midnight.
                vm.siteOperatingEndTime = optDay.StartTime.TimeOfDay.ToString() == "00:00:00" && optDay.EndTime.TimeOfDay.ToString() == "00:00:00" ? "23:00:00" : optDay.EndTime.TimeOfDay.ToString();
                List<string> list = new List<string>();

                // Hour labels follow optHour: the midnight pair gives 24 labels from 00:00 to
                // 23:00, and a range such as 09:00 to 21:00 gives 13 labels. The 00:00 to 23:59
                // fallback also gives 24, since 23:00 is still within the end.
                if (optHour.StartTime.ToString("HH:mm:ss") == "00:00:00" && optHour.EndTime.ToString("HH:mm:ss") == "00:00:00")
                {
                    optHour.EndTime = optHour.StartTime.AddDays(1);
                    for (DateTime i = optHour.StartTime; i < optHour.EndTime; i = i.AddHours(1))
                    {
                        list.Add(i.ToString("HH:00"));
                    }
                }
                else
                {
                    for (DateTime i = optHour.StartTime; i <= optHour.EndTime; i = i.AddHours(1))
                    {
                        list.Add(i.ToString("HH:00"));
                    }
                }

                vm.siteOperatingHourList = list;
                // Counts only cameras placed on a named floor plan, which can be fewer than the
                // cameras processed.
                vm.numberOfCounter = tmpHeatmapCounter.CounterDetails.Where(w => !w.SiteFloorPlanName.IsNullOrEmpty()).ToList().Count;
                vm.SiteHourlyMaxHeatmapValueList = lstSiteHourlyMaxHeatmapValueList;
                // The day's maximum is the largest hourly maximum, or 0 when no hour had a value.
                vm.SiteDailyMaxHeatmapValue = lstSiteHourlyMaxHeatmapValueList.Count() > 0 ? lstSiteHourlyMaxHeatmapValueList.Max(o => o.MaxValue) : 0;
                #endregion


                // Lifts the serializer's length limit so large heatmap payloads can be serialized;
                // this is reached only when the try completes.
                jss.MaxJsonLength = int.MaxValue;
            }
            catch (Exception ex)
            {
                // The failure is recorded under the method name, with a UTC timestamp in the form
                // year-month name-day hours:minutes and the processed exception details.
                UpdateControl updateControl = new UpdateControl();
                updateControl.Control = "GetFloorHeatmapDailyData";
                updateControl.Value = DateTime.UtcNow.ToString("yyyy-MMM-dd HH:mm") + " | " + Utility.ProcessExceptionDetails(ex);
                updateControlService.CreateUpdateControl(updateControl);
            }


            // Runs whether or not an exception occurred, so callers always receive JSON and must
            // detect failure from missing or empty fields.
            ContentResult result = new ContentResult { Content = jss.Serialize(vm), ContentType = "application/json" };
            return result;
        }
        #endregion
    }
}
