/*
 * Serves the occupancy page and its JSON endpoints for the current company's branches. Index puts
 * the branch and area lists into ViewBag for the view. GetOccupancySettings then picks the
 * counting cameras for a branch or one area, sets occupancy start in the settings of
 * firmware-compatible ones, and returns them with operating hours and visitor capacity.
 * UpdateOccupancyDate stamps OccupancyStartedAt, which GetOccupancySettings reads back to work out
 * OccupancyStarted. GetBranchHourly, SetOccupancy and pythonProcessingForOccupancy each answer
 * with a success flag or error details in the JSON body.
 */
using TormeTo.Enums;
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.Services.SpecificService;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web.Mvc;

namespace TormeTo.Controllers
{
    public class OccupancyController : Controller
    {
        /// <summary>
        /// Each service is set once in the constructor and only read afterwards; the actions share
        /// no other state between requests.
        /// </summary>
        private readonly IFFBranchService branchService;
        private readonly IFFBranchFloorService branchFloorService;
        private readonly IFFBranchSummaryHourlyReportService branchHourlyService;
        private readonly IFFCameraService cameraService;
        private readonly IFFCompositeService compositeService;
        private readonly IFFCameraSettingService cameraSettingService;
        private readonly ICounterHealthCheckService counterHealthCheckService;
        private readonly IServerIdentificationService serverIdentification;
        private readonly IMiscellaneousService miscellaneousService;
        private readonly IAreaConfigurationService areaConfigurationService;
        private readonly ICameraLineSettingService cameraLineSettingService;
        private readonly IAreaService areaService;
        private readonly IFFBranchOperatingHourService operatingHourService;
        private readonly IFFBranchSpecialOperatingHourService specialOperatingHourService;
        private readonly IVisitorCapacityService visitorCapacityService;
        private readonly IDataManagerService DataManagerService;

        public OccupancyController(IFFBranchService branchService, IAreaService areaService, IFFBranchSummaryHourlyReportService branchHourlyService, 
                                    IFFCameraService cameraService, IAreaConfigurationService areaConfigurationService, ICameraLineSettingService cameraLineSettingService,
                                    IFFCompositeService compositeService, IServerIdentificationService serverIdentification, IFFBranchFloorService branchFloorService,
                                    IFFCameraSettingService cameraSettingService, ICounterHealthCheckService counterHealthCheckService, IFFBranchOperatingHourService operatingHourService,
                                    IFFBranchSpecialOperatingHourService specialOperatingHourService, IMiscellaneousService miscellaneousService, 
                                    IVisitorCapacityService visitorCapacityService, IDataManagerService DataManagerService)
        {
            this.branchService = branchService;
            this.branchHourlyService = branchHourlyService;
            this.serverIdentification = serverIdentification;
            this.cameraService = cameraService;
            this.compositeService = compositeService;
            this.branchFloorService = branchFloorService;
            this.cameraSettingService = cameraSettingService;
            this.counterHealthCheckService = counterHealthCheckService;
            this.miscellaneousService = miscellaneousService;
            this.areaService = areaService;
            this.areaConfigurationService = areaConfigurationService;
            this.cameraLineSettingService = cameraLineSettingService;
            this.operatingHourService = operatingHourService;
            this.specialOperatingHourService = specialOperatingHourService;
            this.visitorCapacityService = visitorCapacityService;
            this.DataManagerService = DataManagerService;
        }

        // GET: Occupancy
        public ActionResult Index()
        {
            // Only branches of the company in MyHelper.CompanyCode that are not soft-deleted are
            // listed, sorted by name so the view can show them in that order.
            var branches = branchService
                .GetBranches(w => w.Company.CompanyCode == MyHelper.CompanyCode && w.IsDeleted == false)
                .Select(s => new FFBranchViewModel()
                {
                    BranchCode = s.BranchCode,
                    BranchName = s.BranchName,
                    ID = s.ID,
                    CompanyCode = s.Company.CompanyCode,
                    Offset = s.Offset,
                    Timezone = s.Timezone
                })
                .OrderBy(x => x.BranchName)
                .ToList();
            var branchIdList = branches.Select(x => x.ID).ToList();

            // Areas are limited to the branch IDs found above, so an area of a deleted branch or
            // another company is never offered in the view.
            var areaList = areaService.GetMany(x => branchIdList.Contains(x.BranchId))
                .Select(s => new FFArea()
                {
                    Id = s.Id,
                    BranchId = s.BranchId,
                    Name = s.Name
                })
                .OrderBy(x => x.Name);

            ViewBag.branchList = branches;
            ViewBag.areaList = areaList;
            ViewBag.ThisServerGuid = serverIdentification.ThisServer().GUID;

            var retObject = miscellaneousService.GetLiveServerAddressResponse();
            // When the live server lookup fails, an empty LiveServerAddress is passed so the view
            // always gets an object rather than null.
            ViewBag.LiveServerAddressDetails = (retObject.isSuccessful) ? retObject.liveServerAddress : new LiveServerAddress();

            return View();
        }

        /// <summary>
        /// An area of 0 means the whole branch. The returned flags and capacity depend on that
        /// choice, and visitor capacity is looked up at the matching level.
        /// </summary>
        public JsonResult GetOccupancySettings(long branch, long area = 0)
        {
            try
            {
                Dictionary<long, AreaConfigurationSetting> configSettings = null;
                IEnumerable<FFCamera> camList;
                DataRetrievalLevel level;
                long level_id;

                // At branch level, enabled cameras are kept if their serial has a health-check
                // record whose UsageType contains "|door|", or if their type is neither 3DPi nor
                // 3DMax. So a 3DPi camera without a door record is dropped, while any other type
                // stays.
                if (area == 0) {
                    camList = cameraService.GetCameras(w => w.BranchId == branch && w.IsDisabled == false);
                    var camSerials = camList.Select(c => c.Serial);
                    var dcList = counterHealthCheckService.GetCounterHealthChecks(x => camSerials.Contains(x.Serial) && x.UsageType.Contains("|door|"));
                    camList = camList.Where(x => dcList.Select(c => c.Serial).Contains(x.Serial) || (x.CounterCameraType != "3DPi" && x.CounterCameraType != "3DMax"));
                    level = DataRetrievalLevel.Branch;
                    level_id = branch;
                }
                else
                {
                    // At area level, only in-line configurations count. Grouping by camera and
                    // taking the first entry gives one setting per camera, so a camera with two
                    // in-line lines appears once, and ToDictionary cannot hit a duplicate key.
                    var areaConfig = areaConfigurationService.GetMany(x => x.AreaId == area);
                    configSettings = areaConfig.Where(x => x.IsInLine).GroupBy(x => x.CameraLineSetting.CameraId).ToDictionary(x => x.Key, y => y.First());
                    // Here the camera list comes from the chosen area settings, not from a branch
                    // query, so IsDisabled is not checked on this path.
                    camList = configSettings.Select(x => x.Value.CameraLineSetting.Camera);
                    level = DataRetrievalLevel.Area;
                    level_id = area;
                }

                
                var counterList = camList.Select(s => new FFCameraViewModel()
                {
                    ID = s.ID,
                    BranchId = s.BranchId,
                    CameraName = s.CameraName,
                    Serial = s.Serial,
                    CounterEditedX = s.CounterEditedX,
                    CounterEditedY = s.CounterEditedY,
                    FloorX = s.FloorX,
                    FloorY = s.FloorY,
                    SiteFloorOrder = s.SiteFloorOrder,
                    SiteFloorPlanName = s.SiteFloorPlanName,
                    FirmwareCompatible = ActionController.IsFirmwareAtLeast(s.CameraFirmwareVersion, "3.2.2"),
                    OccupancyStarted = ((DateTime.UtcNow - s.OccupancyStartedAt).TotalMinutes > 15 && (DateTime.UtcNow - s.OccupancyStartedAt).TotalHours < 24 ? true : false),
                    InverseInOut = (configSettings != null && configSettings.ContainsKey(s.ID)) ? (configSettings[s.ID].CameraLineSetting.LineNumber == 1 ? false : true) : false,
                    LastHeartBeat = s.LastHeartBeat
                })
                .OrderBy(x => x.CameraName)
                .ToList();

                // Only cameras that pass the firmware check are switched on in their settings;
                // older ones are still returned but left unchanged.
                var counterIdsToStart = counterList.Where(w => w.FirmwareCompatible == true).Select(x => x.ID);

                // All is used here to visit every matching setting and set OccupancyStart; the
                // lambda always returns true, so allSetAlready is true whenever it runs. Saving
                // afterwards persists those flags.
                var allSetAlready = cameraSettingService.GetCameraSettings(w => counterIdsToStart.Contains(w.CameraId)).All(x =>
                {
                    x.OccupancyStart = true;
                    return true;
                });
                cameraSettingService.SaveFFCameraSetting();

                var branchOperationHours = operatingHourService.GetBranchOperatingHourByBranchId(branch);
                var specialOperationHours = specialOperatingHourService.GetSiteSpecialOperatingHour(branch);
                // A missing capacity record is sent as a new VisitorCapacity, so the client always
                // receives an object.
                var visitorCapacity = visitorCapacityService.Get(level, level_id);
                
                // An empty camera list is reported as a failure with a message instead of an empty
                // dataset, though the settings update above has already run.
                if (counterList.Count() > 0)
                {
                    return new 
                    {
                        success = true,
                        dataset = counterList,
                        operationHours = branchOperationHours,
                        specialHours = specialOperationHours,
                        visitorCapacity = (visitorCapacity ?? new VisitorCapacity()),
                    }.ToJsonResult();
                }
                else
                {
                    return new
                    {
                        success = false,
                        errorMessage = "This store has no counter yet. Please allocate at least one (1) entrance counter to use this feature."
                    }.ToJsonResult();
                }
            }
            catch (Exception)
            {

                return new 
                {
                    success = false,
                    errorMessage = "Please contact Fensatix Support with current screen shot. Thanks."
                }.ToJsonResult();
            }
        }

        [HttpGet]
        public JsonResult GetBranchHourly(long branchId, string curTime)
        {
            try
            {
                // curTime is parsed with DateTime.Parse; text it cannot parse throws and is
                // returned through the catch as an error JSON.
                DateTime curDate = DateTime.Parse(curTime);                
                DateTime date = curDate.Date;
                // The window runs from midnight of curTime to two hours before it. For 14:30 that
                // is 00:00 to 12:30; for 01:30 the upper bound falls on the previous day, so no
                // rows match.
                DateTime previousTwoHours = curDate.AddHours(-2);
                // Hours with ValueIn of 0 are skipped, and Occupancy for each hour is ValueIn
                // minus ValueOut, which can be negative when more people leave than enter.
                var allInfo = branchHourlyService.GetMany(w => w.BranchId == branchId && w.ValueDateTime >= date && w.ValueDateTime <= previousTwoHours && w.ValueIn != 0)
                                                    .OrderBy(o => o.ValueDateTime)
                                                    .Select(s => new BranchSummaryHourlyReportViewModel()
                                                    {
                                                        ValueIn = s.ValueIn,
                                                        ValueOut = s.ValueOut,
                                                        Occupancy = s.ValueIn - s.ValueOut,
                                                        ValueDateTime = s.ValueDateTime,
                                                        DateString = s.ValueDateTime.ToShortTimeString()
                                                    }).ToList();

                // This count includes disabled cameras, since no IsDisabled filter is applied
                // here.
                var totalCameraOnSite = cameraService.GetCameras(w => w.BranchId == branchId).Count();

                var newDataset = new { success = true, dataset = allInfo, totalCameraOnSite = totalCameraOnSite };

                return new JsonResult()
                {
                    Data = newDataset,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };

            }
            catch (Exception e)
            {
                // Errors return the exception message and stack trace joined by " | " in the JSON
                // body, with success set to false.
                var errorbj = new { success = false, errorMessage = e.Message + " | " + e.StackTrace };
                return new JsonResult()
                {
                    Data = errorbj,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        [HttpPost]
        public JsonResult SetOccupancy(long cameraId, int threshold)
        {
            try
            {
                var camera = cameraService.GetCamera(w => w.ID == cameraId);
                // The threshold is stored as given, with no range check, and saved at once.
                camera.OccupancyThreshold = threshold;
                cameraService.SaveFFCamera();

                // JobInfo joins the camera's branch and company codes with an underscore, e.g.
                // "B01_C9" for branch B01 of company C9.
                var cameraInfo = new { CameraName = camera.CameraName, BranchName = camera.BranchName, Serial = camera.Serial, OccupancyThreshold = camera.OccupancyThreshold, JobInfo = string.Format("{0}_{1}", camera.BranchCode, camera.CompanyCode) };
                var newObj = new { success = true, dataset = cameraInfo };
                return new JsonResult()
                {
                    Data = newObj,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
            catch (Exception e)
            {
                var errorbj = new { success = false, errorMessage = e.Message + " | " + e.StackTrace };
                return new JsonResult()
                {
                    Data = errorbj,
                    JsonRequestBehavior = JsonRequestBehavior.AllowGet
                };
            }
        }

        [HttpPost]
        public JsonResult UpdateOccupancyDate(List<string> serials)
        {
            var cameraList = cameraService.GetCameras(w => serials.Contains(w.Serial));
            // Every camera whose serial is in the posted list gets the same current UTC time.
            // GetOccupancySettings treats it as started only 15 minutes later and stops after 24
            // hours.
            cameraList.All(a => { a.OccupancyStartedAt = DateTime.UtcNow; return true; });
            cameraService.UpdateCameraList(cameraList);

            // The reply echoes serial, last heartbeat and firmware compatibility for each updated
            // camera, so the client can see which ones matched.
            return cameraList.Select(x => new FFCameraViewModel()
            {
                Serial = x.Serial,
                LastHeartBeat = x.LastHeartBeat,
                FirmwareCompatible = ActionController.IsFirmwareAtLeast(x.CameraFirmwareVersion, "3.2.2")
            })
            .ToJsonResult();
        }

        [HttpPost]
        public JsonResult pythonProcessingForOccupancy(long occVal, long currEpoch, long bid)
        {
            // Status is set only on failure, so a successful reply keeps whatever default
            // ApiResponse gives it and carries the data service's Data.
            MethodResponse response = new MethodResponse();
            ApiResponse apiResponse = new ApiResponse();

            try
            {
                // The occupancy value, epoch time and branch id are passed through unchanged;
                // checking and computing them is left to the data manager service.
                response = this.DataManagerService.pythonProcessingForOccupancy(occVal, currEpoch, bid);

                if (!response.IsSuccess)
                {
                    apiResponse.Status = (int)HttpStatusCode.InternalServerError;
                    apiResponse.Error = response.Error;
                }
                else
                {
                    apiResponse.Data = response.Data;
                }
            }
            catch (Exception ex)
            {
                // An exception is turned into a 500 status in the response body together with the
                // exception details, and the action still returns JSON.
                apiResponse.Status = (int)HttpStatusCode.InternalServerError;
                apiResponse.Error = ex.GetExceptionDetails();
            }
            
            return apiResponse.ToJsonResult();
        }

    }
}
