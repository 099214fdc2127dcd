/*
 * An MVC controller part that serves footfall-counter camera pages and JSON endpoints. These
 * endpoints report a branch's latest camera health check, list active cameras, push a branch's
 * newest PSM zone config to a reachable branch server, return hourly traffic for a branch with
 * empty hours filled from predictions, and build a seven-day heat-map summary. The instance fields
 * hold a Mongo database handle and the footfall and calendar facades, which every action reaches.
 * API_GetFensaTixeraByBranch fills its hourly list in two passes and then hands the same list to
 * updateStaffTimingHourData, which rewrites some hours in place. generateHeatMapDailyReport relies
 * on GetHeatMapReportWithManualZoneIDConstantSpanHourlyTimeFrame to collapse each camera's rows
 * for a day into a single summary row.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Web;
using System.Web.Mvc;
using System.Security.Cryptography;
using System.Data.Entity;
using TormeTo.Models;
using TormeTo.ViewModel;
using System.IO;
using System.Drawing.Imaging;
using System.Web.Configuration;
using RestSharp;
using MongoDB.Driver;
using System.Threading.Tasks;
using HeatMapReport = TormeTo.ViewModel.SummaryHourlyVM;
using AutoMapper;
using TormeTo.Facades;
using TormeTo.Helper;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// Opened once per controller instance from the "MongoConnection" app setting;
        /// API_RefreshPSMZone reads its SiteSoftwareContainer collection through this handle.
        /// </summary>
        private readonly IMongoDatabase mongoLoggingDB = new MongoClient(WebConfigurationManager.AppSettings["MongoConnection"]).GetDatabase("footfallcounter");
        /// <summary>
        /// Shared filter builder used to combine equality conditions with And when querying
        /// SiteSoftwareContainer documents.
        /// </summary>
        private readonly FilterDefinitionBuilder<SiteSoftwareContainer> calendarBuilder = Builders<SiteSoftwareContainer>.Filter;
        private readonly FootfallFacade footfallFacade = new FootfallFacade();
        private readonly CalendarFacade calendarFacade = new CalendarFacade();
        /// <summary>
        /// FFManager is only another name for footfallFacade, so both reach the same facade
        /// instance.
        /// </summary>
        private FootfallFacade FFManager => footfallFacade;
        /// <summary>
        /// Dynamic view so the analytics value loaded per hour can be indexed by field name at
        /// runtime, whichever of its two shapes it arrives in.
        /// </summary>
        private dynamic _viewBag => ViewBag;
        public ActionResult FensaTixeras()
        {
            return View();
        }

        #region Video upload status
        /// <summary>
        /// Decides whether a camera's video upload is marked done: gathers calendar events, picks
        /// schedules for the camera's floor, keeps those with Status 3 that SM6Facade returns for
        /// the branch, and reads the upload flag recorded for the camera's serial.
        /// </summary>
        private bool checkVideoScheduleStatus(FFCamera c)
        {
            var now = DateTime.Now;
            var isUploaded = new List<DeviceUploadStatus>();

            List<FFCalendarEvent> events = new List<FFCalendarEvent>();
            var yearEvents = calendarFacade.GetFFEventForYear(now.Year);

            events.AddRange(yearEvents);

            // In January the previous year's events are added and in December the next year's, so
            // the list also spans the neighbouring year near a year boundary.
            if (now.Month == 1)
            {
                events.AddRange(calendarFacade.GetEventForYear(now.Year - 1));
            }
            else if (now.Month == 12)
            {
                events.AddRange(calendarFacade.GetEventForYear(now.Year + 1));
            }

            if (events == null || events.Count == 0)
            {
                return false;
            }

            // The floor is looked up by the camera's SiteFloorOrder; when no floor matches, the
            // method returns false before any schedule is read.
            var branchFloor = footfallFacade.GetBranchFloorByOrder(c.SiteFloorOrder);

            List<FFVideoSchedule> listVideoSchedule = new List<FFVideoSchedule>();
            if (branchFloor != null)
            {
                // A floor whose EventName is "normalday" takes the schedules of every working-day
                // event; any other floor takes the schedules filed under its own event name.
                if (branchFloor.EventName == "normalday")
                {
                    listVideoSchedule = footfallFacade.GetVideoScheduleListIn(events.Where(f => f.isWorkingDay == true).Select(x => x.ID).ToList()).ToList();
                }
                else
                {
                    listVideoSchedule = footfallFacade.GetVideoScheduleListByEvent(branchFloor.EventName);
                }
            }
            else
            {
                return false;
            }

            var filteredListVideoSchedule = listVideoSchedule.Where(s => s.Status == 3);
            // The branch code is resolved from the camera's BranchId, and the Status 3 schedules
            // are narrowed again for that branch; a null or empty result yields false below.
            filteredListVideoSchedule = SM6Facade.getVideoStatusByBranch(SM6Facade.getBranchNetwerkCode(c.BranchId), filteredListVideoSchedule, false);

            if (filteredListVideoSchedule != null && filteredListVideoSchedule.Count() > 0)
            {
                // Keeps the schedules whose DevicesUpload list holds an entry with this camera's
                // serial.
                var videoFound = filteredListVideoSchedule.Where(f => f.DevicesUpload.FirstOrDefault(d => d.serial == c.Serial) != null);
                if (videoFound != null && videoFound.Count() > 0)
                {
                    isUploaded = videoFound.Select(x => x.DevicesUpload.FirstOrDefault(d => d.serial == c.Serial)).ToList();
                }

                // Only the first matching schedule decides. If two schedules match and the first
                // entry has uploaded false, the result is false even when the second is true.
                if (isUploaded != null && isUploaded.FirstOrDefault() != null)
                {
                    return isUploaded.FirstOrDefault().uploaded;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the branch's health-check gateway address together with a health-check view
        /// model for the most recent check, flagged online or offline.
        /// </summary>
        public ActionResult API_GetFootfallHCStatusDetail(string branch_code)
        {
            HCManager hcmgr = new HCManager();
            // The connectivity manager is rebuilt from BranchServerConfig.json on every request.
            SiteConnectivityManager connectivityMgr = new SiteConnectivityManager(this.Server.MapPath("~/Webconfig/BranchServerConfig.json"));
            var get_camera_info = footfallFacade.GetCameraInfo(branch_code);
            var last_health_check = footfallFacade.GetLastHC(branch_code);
            var _gateway_checkup = connectivityMgr.findHealthcheckGateway(branch_code);
            // Placeholder text sent when no health-check gateway is configured for the branch.
            string gateway_ip = "(Gateway Not Found)";
            if (null != _gateway_checkup)
            {
                gateway_ip = _gateway_checkup.GatewayAddress;
            }
            FFCounterCameraHCViewModel hc_status = new FFCounterCameraHCViewModel();

            if (last_health_check != null)
            {
                var get_last_hc = last_health_check.FirstOrDefault();



                // Timestamp holds Unix seconds. A check counts as online when it is newer than ten
                // minutes ago: at now = 1,000,000 the cutoff is 999,400, so 999,500 is online and
                // 999,300 is offline.
                if (get_last_hc.Timestamp > DateTimeOffset.Now.AddMinutes(-10).ToUnixTimeSeconds())
                {
                    hc_status = AssignHealthCheckData(get_last_hc, get_camera_info);
                    hc_status.IsOnline = true;

                    if (hc_status.IsVideoUploaded == null)
                        hc_status.IsVideoUploaded = false;


                }

                else
                {
                    //offline, show last hc
                    hc_status = AssignHealthCheckData(get_last_hc, get_camera_info);
                    hc_status.IsOnline = false;

                    if (hc_status.IsVideoUploaded == null)
                        hc_status.IsVideoUploaded = false;
                }
            }
            else
            {
                // With no health check at all, an empty model is filled in, so the response still
                // carries the camera name (or "(Deleted Camera)"), the current time and zero
                // uptime.
                hc_status = AssignHealthCheckData(hc_status, get_camera_info);
            }

            return Json(new
            {
                gateway_ip = gateway_ip,
                hc_status = hc_status
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Joins every error that is neither "warning" nor "reboot" as "type : value, ". The
        /// trailing separator is kept, and an empty or all-warning list gives "".
        /// </summary>
        private string getErrorMessage(List<CameraErrorViewModel> raspiCamError)
        {
            string message = "";
            foreach (var e in raspiCamError)
            {
                if (e.ErrorValueType != "warning" && e.ErrorValueType != "reboot")
                {
                    message += e.ErrorType + " : " + e.ErrorValue + ", ";
                }
            }
            return message;
        }

        /// <summary>
        /// Normalises a health-check record for the client. A blank name is filled from the camera,
        /// or set to "(Deleted Camera)" when the camera is null. The time fields are stamped with
        /// the current time and the camera ID is copied. The input object itself is changed before
        /// a new copy is returned.
        /// </summary>
        public FFCounterCameraHCViewModel AssignHealthCheckData(FFCounterCameraHCViewModel get_hc_data, FFCamera get_camera_info)
        {
            if (get_hc_data.Name == null || get_hc_data.Name == "")
            {
                if (get_camera_info != null)
                {
                    get_hc_data.Name = get_camera_info.CameraName;
                }
                else
                {
                    get_hc_data.Name = "(Deleted Camera)";
                }
            }

            // Both time fields show when this call ran, shifted to UTC+8, and not the health
            // check's own Timestamp. For example, 02:30 UTC becomes "…10:30:00".
            get_hc_data.DateTime = DateTimeOffset.Now.ToOffset(TimeSpan.FromHours(8)).ToString("yyyy-MM-dd HH:mm:ss");
            get_hc_data.DateTimeConverted = DateTimeOffset.Now.ToOffset(TimeSpan.FromHours(8)).DateTime;

            if (get_camera_info != null)
            {
                get_hc_data.CameraId = get_camera_info.ID;
            }

            // The returned copy turns a null IsVideoUploaded into false and null uptime parts into
            // "0"; all other fields are carried over as they are.
            return new FFCounterCameraHCViewModel()
            {
                Name = get_hc_data.Name,
                DateTime = get_hc_data.DateTime,
                DateTimeConverted = get_hc_data.DateTimeConverted,
                CameraId = get_hc_data.CameraId,
                Temp = get_hc_data.Temp,
                Raspicam = Convert.ToBoolean(get_hc_data.Raspicam),
                Memory = get_hc_data.Memory,
                Storage = get_hc_data.Storage,
                CountingData = get_hc_data.CountingData,
                WifiData = get_hc_data.WifiData,
                NTP = get_hc_data.NTP,
                Softether = get_hc_data.Softether,
                DHCP = get_hc_data.DHCP,
                Version = get_hc_data.Version,
                Timestamp = get_hc_data.Timestamp,
                Serial = get_hc_data.Serial,
                InternalIP = get_hc_data.InternalIP,
                SoftetherIP = get_hc_data.SoftetherIP,
                LastBoot = get_hc_data.LastBoot,
                IsVideoUploaded = get_hc_data.IsVideoUploaded == null ? false : (bool)get_hc_data.IsVideoUploaded,
                IsOnline = get_hc_data.IsOnline,

                cameraError = get_hc_data.cameraError,
                DatabaseStatus = get_hc_data.DatabaseStatus,
                NetworkStatus = get_hc_data.NetworkStatus,
                VoltageStatus = get_hc_data.VoltageStatus,
                Uptime_day = get_hc_data.Uptime_day == null ? "0" : get_hc_data.Uptime_day,
                Uptime_hour = get_hc_data.Uptime_hour == null ? "0" : get_hc_data.Uptime_hour,
                Uptime_minute = get_hc_data.Uptime_minute == null ? "0" : get_hc_data.Uptime_minute,
                ExternalIP = get_hc_data.ExternalIP,
                ExternalIPISP = get_hc_data.ExternalIPISP,
                ExternalPort = get_hc_data.ExternalPort,
                hardDiskStatus = get_hc_data.hardDiskStatus,
                cpuTempStatus = get_hc_data.cpuTempStatus,
                CPULoadAVG = get_hc_data.CPULoadAVG,
                CPUUsage = get_hc_data.CPUUsage,
                Mac = get_hc_data.Mac,
                NetworkMode = get_hc_data.NetworkMode,
                Gateway = get_hc_data.Gateway,
                ModemDeviceName = get_hc_data.ModemDeviceName,
                NetworkCardName = get_hc_data.NetworkCardName,
                NetworkInUse = get_hc_data.NetworkInUse,
                memoryUsagePercentage = get_hc_data.memoryUsagePercentage,
                storageUsagePercentage = get_hc_data.storageUsagePercentage,
                IsCounterParamChanged = get_hc_data.IsCounterParamChanged,
                HCuserRemark = get_hc_data.HCuserRemark
            };
        }

        public ActionResult API_GetFensaTixeraList()
        {
            var get_camera = footfallFacade.ListActiveCameras();
            // AutoMapper converts the facade's active camera list into FFCameraViewModel items,
            // which are returned as JSON.
            var listFensaTixeraVM = Mapper.Map<List<FFCameraViewModel>>(get_camera);
            return Json(listFensaTixeraVM, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Takes the newest PSM zone config for the branch from Mongo and posts it to the branch's
        /// first reachable server. request_status tells whether a server was found and the request
        /// was sent.
        /// </summary>
        public ActionResult API_RefreshPSMZone(string branch_id)
        {
            // Parsed to a long only for the server lookup; the Mongo filter and the request body
            // keep the branch_id string as received.
            var _branch_id = Convert.ToInt64(branch_id);
            SiteConnectivityManager connectivityMgr = new SiteConnectivityManager(this.Server.MapPath("~/Webconfig/BranchServerConfig.json"));
            List<FilterDefinition<SiteSoftwareContainer>> conditions = new List<FilterDefinition<SiteSoftwareContainer>>();
            conditions.Add(calendarBuilder.Eq("FF_BranchId", branch_id));
            conditions.Add(calendarBuilder.Eq("type", SiteSoftwareContainer.ConfigTypePSMZone));
            // Descending sort on createTime with FirstOrDefault picks the most recent config
            // document, or null when none matches.
            var query_result = mongoLoggingDB.GetCollection<SiteSoftwareContainer>("SiteSoftwareContainer")
                .Find(calendarBuilder.And(conditions)).Sort(Builders<SiteSoftwareContainer>.Sort.Descending("createTime")).FirstOrDefault();

            bool cfg_found = true;
            // A missing document, a null config or an empty config all send an empty object as
            // camCfg in place of a config.
            if (null == query_result || null == query_result.config || query_result.config.Count < 1) { cfg_found = false; }
            var _req = new
            {
                branch_id = branch_id,
                camCfg = cfg_found ? query_result.config : new object{}
            };
            var _requrl = $"{System.Configuration.ConfigurationSettings.AppSettings["RetailLabUrl"]}/pull_footfall_psm_config/{branch_id}";
            var _reqrestclient = new RestClient(_requrl);
            //Currently only check for the first sg server. we may need to check and update into other sg servers as well if safemode occurs.
            var _sgserver = connectivityMgr.FindFirstReachableSgServerByBranchId(_branch_id);
            if (null != _sgserver)
            {
                _reqrestclient = new RestClient($"http://{_sgserver.IPAddress.GetAddressBytes()[0]}.{_sgserver.IPAddress.GetAddressBytes()[1]}.{_sgserver.IPAddress.GetAddressBytes()[2]}.{_sgserver.IPAddress.GetAddressBytes()[3]}:{SiteConnectivity.ListeningPort}/AAD/ChangeLabPSMZones");
            }
            else 
            {
                // With no reachable server, no request is made and only request_status false is
                // returned.
                return Json(new { request_status = false }, JsonRequestBehavior.AllowGet);
            }
            var _restRequest = new RestRequest(Method.POST);
            _restRequest.AddHeader("Content-Type", "application/json");
            _restRequest.AddParameter("application/json", Newtonsoft.Json.JsonConvert.SerializeObject(_req), ParameterType.RequestBody);
            IRestResponse response = _reqrestclient.Execute(_restRequest);
            var rtnModel = new ChangeLabServerParametersResponse();
            // A null response or an empty body leaves rtnModel default-constructed, and
            // request_status is still true. True therefore means the call was made, not that the
            // server accepted it.
            if (null != response && !String.IsNullOrEmpty(response.Content))
            {
                rtnModel = Newtonsoft.Json.JsonConvert.DeserializeObject<ChangeLabServerParametersResponse>(response.Content);
            }
            return Json(new { request_status = true,request_result = rtnModel }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// Returns 1 when no qualifying camera exists, 0 when average traffic over hours 8–23 is 5
        /// or less, and otherwise the hourly list, with zero hours filled by predicted values and
        /// staff-timing hours rewritten.
        /// </summary>
        public ActionResult API_GetFensaTixeraByBranch(string branch_id, string selected_date)
        {

            HCManager hcmgr = new HCManager();
            SiteConnectivityManager connectivityMgr = new SiteConnectivityManager(this.Server.MapPath("~/Webconfig/BranchServerConfig.json"));
            // selected_date is parsed with the current culture and passed on as yyyy-MM-dd.
            var get_camera = footfallFacade.GetCamerasByBranches(branch_id, Convert.ToDateTime(selected_date).ToString("yyyy-MM-dd"));
            long _branchId = Convert.ToInt64(branch_id);

            List<long> camps = new List<long>();

            var cameraBranchFloors = footfallFacade.GetBranchFloorsByCamera(get_camera);
            // Only cameras on the highest floor order among their floors remain. For floors
            // ordered 1, 2 and 3, only cameras with SiteFloorOrder 3 are kept.
            get_camera = get_camera.Where(s => cameraBranchFloors.Select(f => f.Order).Max() == s.SiteFloorOrder).ToList();

            foreach (var camera in get_camera)
            {
                if (camera.CreationTime.Day == DateTime.Now.Day)
                {
                    camps.Add(Convert.ToInt64(camera.ID));
                }
            }

            if (camps.Count > 0)
            {
                // Daily branch averages are read for the six months ending now; they seed the
                // first pass of predictions.
                DateTime calculationStartTime = DateTime.Now.AddMonths(-6);
                DateTime calculationEndTime = DateTime.Now;

                var hourlyList = footfallFacade.gethourlyAverageTrafficForBranchByDatePeriod(camps, Convert.ToDateTime(selected_date));
                var visitorTrafficReport = footfallFacade.dailyAverageTrafficForBranchSummaryByDatePeriod(Convert.ToInt64(branch_id),
                    calculationStartTime, calculationEndTime);
                // Daily average rule: when both In and Out are non-zero it is their integer mean,
                // when only one is non-zero it is that value, and otherwise 0. In 120/Out 80 gives
                // 100 and In 50/Out 0 gives 50. The results are then ordered by date.
                var predictedAverage = visitorTrafficReport.Select(s => new BranchDailyAverageViewModel
                {
                    BranchID = s.BranchId,
                    Date = s.Date,
                    AverageValue = (s.ValueIn != 0 && s.ValueOut != 0) ? Convert.ToInt64((s.ValueIn + s.ValueOut) / 2) : (s.ValueIn != 0 && s.ValueOut == 0) ? Convert.ToInt64(s.ValueIn) : (s.ValueIn == 0 && s.ValueOut != 0) ? Convert.ToInt64(s.ValueOut) : (s.ValueIn == 0 && s.ValueOut == 0) ? Convert.ToInt64(0) : Convert.ToUInt32(0),
                    PredictedAverage = 0
                }).OrderBy(o => o.Date).Select(s => Convert.ToInt32(s.AverageValue)).ToList();
                // For hours 8 to 23, the start index into the daily list is 6 × (hour − 8),
                // clamped to the last index. Hour 10 starts at 12; with only 10 days of data it is
                // clamped to 9.
                for (int i = 8; i <= 23; i++)
                {
                    int index = i - 8;
                    var _index_sta = 6 * index;
                    if (_index_sta > visitorTrafficReport.Count() - 1) { _index_sta = visitorTrafficReport.Count() - 1; }
                    Mathematic mathLib = new Mathematic();
                    List<int> predictedAverageList = mathLib.queryNearestData(predictedAverage, _index_sta, 6, true,0);

                    if (hourlyList.Count() > 0)
                    {
                        // Reads hourlyList by position i, so this step relies on the list's
                        // positions matching hours of the day.
                        if (hourlyList[i].AverageValue == 0)
                        {
                            // A zero hour takes the mean of the nearby values, converted with
                            // Convert.ToInt64, which rounds half to even: values 100 and 103
                            // average 101.5 and give 102. With no nearby values the hour stays 0.
                            hourlyList[i].AverageValue = Convert.ToInt64((predictedAverageList != null && predictedAverageList.Count() > 0) ? predictedAverageList.Average() : 0);
                            hourlyList[i].isPredictedAverageValue = true;
                        }
                    }
                }
                var avgTraffic = hourlyList.Where(h => h.ValueDateTime.Hour >= 8 && h.ValueDateTime.Hour <= 23).Select(h => h.AverageValue);
                // Exits early with 0 when the mean over hours 8–23 is 5 or less, for example a
                // mean of 4.5.
                if (avgTraffic.Count() > 0 && avgTraffic.Average() <= 5) { return Json(0, JsonRequestBehavior.AllowGet); };
                // The second pass uses stored per-hour predicted averages for hours that are still
                // zero.
                for (var i = 8; i < 24; i++)
                {
                    var _hourViewModel = hourlyList.Where(h => h.ValueDateTime.Hour == i).ToList();
                    if (_hourViewModel.Count() > 0)
                    {
                        var predictedAverageReport = new List<long>();
                        var dateString = "";
                        var minimumDateTime = DateTime.MinValue;
                        // Hour 23 uses the "beforemidnight" key. Any other hour uses
                        // "{i}_{i+1}hrs", e.g. branch 42 at hour 9 reads
                        // operatingtraffic_predictedaverage_42_9_10hrs.
                        if (i == 23) { dateString = $@"operatingtraffic_predictedaverage_{_branchId}_beforemidnight"; }
                        else
                        { dateString = $@"operatingtraffic_predictedaverage_{_branchId}_{i}_{i + 1}hrs"; }
                        // The first loaded entry's Value is kept in the dynamic ViewBag so that
                        // either stored shape can be indexed by field name.
                        _viewBag.predictedAverageReport = hcmgr.LoadAnalyticsData(dateString, "safemode_ffpredictaverage").FirstOrDefault().Value;
                        // As a BSON document, the first field is a date converted to UTC and the
                        // second field is an array of doubles rounded to long. In the other shape,
                        // the first field is used as the date directly and the second field's
                        // items are added as they are.
                        if (MongoDB.Bson.BsonValue.Create(_viewBag.predictedAverageReport).IsBsonDocument)
                        {
                            minimumDateTime = _viewBag.predictedAverageReport[_viewBag.predictedAverageReport.Names.First()].ToUniversalTime();
                            foreach (var _predictedAverage in _viewBag.predictedAverageReport[_viewBag.predictedAverageReport.Names.Skip(1).First()].AsBsonArray)
                            {
                                predictedAverageReport.Add(Convert.ToInt64(_predictedAverage.AsDouble));
                            }
                        }
                        else
                        {
                            minimumDateTime = _viewBag.predictedAverageReport[_viewBag.predictedAverageReport.Names.First()];
                            foreach (var _predictedAverage in _viewBag.predictedAverageReport[_viewBag.predictedAverageReport.Names.Skip(1).First()])
                            {
                                predictedAverageReport.Add(_predictedAverage);
                            }
                        }
                        //Need to know how many month operation data exist before performing calculation, e.g 6 months.
                        TimeSpan minimumDatetimeFromNow = DateTime.Now.ToUniversalTime().Subtract(minimumDateTime);
                        int inAvailableMonth = Convert.ToInt16(minimumDatetimeFromNow.Days / 30);
                        int _diplayMonth = 6 > inAvailableMonth ? inAvailableMonth : 6;
                        // Builds one entry per month from _diplayMonth down to 0 (that is,
                        // _diplayMonth + 1 entries) from predictedAverageReport[k], so the stored
                        // array needs at least that many values. The task is waited on at once, so
                        // the request thread blocks until it ends.
                        Task<List<BranchDailyAverageViewModel>> task = Task<List<BranchDailyAverageViewModel>>.Factory.StartNew(() =>
                        {
                            var _rtnBranchDailyAverageVM = new List<BranchDailyAverageViewModel>();
                            for (int k = _diplayMonth; k >= 0; k--)
                            {
                                // Each entry is dated now minus k months, with AverageValue and
                                // PredictedAverage taken from the same stored value.
                                var _processor = DateTime.Now.AddMonths(-k);
                                _rtnBranchDailyAverageVM.Add(new BranchDailyAverageViewModel()
                                {
                                    BranchID = _viewBag.predictedAverageReport["_id"].BranchID,
                                    Date = _processor.ConvertToTimestamp(),
                                    AverageValue = predictedAverageReport[k],
                                    PredictedAverage = Convert.ToInt32(predictedAverageReport[k])
                                });
                            }
                            return _rtnBranchDailyAverageVM;
                        });
                        task.Wait();
                        var visitorTrafficReportPrediction = task.Result;
                        foreach (var hourlyData in _hourViewModel)
                        {
                            // Only hours that are still zero after the first pass are filled here;
                            // non-zero hours keep their value.
                            if (hourlyData.AverageValue == 0)
                            {
                                // Both fields hold the same value for each entry built above, so
                                // the pairing rule returns that value. Entries of zero or less are
                                // dropped, and the rest are ordered by date.
                                var trafficReportPrediction = visitorTrafficReportPrediction.Select(s => new BranchDailyAverageViewModel
                                {
                                    BranchID = s.BranchID,
                                    Date = s.Date,
                                    AverageValue = (s.AverageValue != 0 && s.PredictedAverage != 0) ? Convert.ToInt64((Convert.ToInt64(s.AverageValue) + Convert.ToInt64(s.PredictedAverage)) / 2) : (s.AverageValue != 0 && s.PredictedAverage == 0) ? Convert.ToInt64(s.AverageValue) : (s.AverageValue == 0 && s.PredictedAverage != 0) ? Convert.ToInt64(s.PredictedAverage) : (s.AverageValue == 0 && s.PredictedAverage == 0) ? Convert.ToInt64(0) : Convert.ToInt64(0),
                                    PredictedAverage = Convert.ToInt32((s.AverageValue != 0 && s.PredictedAverage != 0) ? Convert.ToInt64((Convert.ToInt64(s.AverageValue) + Convert.ToInt64(s.PredictedAverage)) / 2) : (s.AverageValue != 0 && s.PredictedAverage == 0) ? Convert.ToInt64(s.AverageValue) : (s.AverageValue == 0 && s.PredictedAverage != 0) ? Convert.ToInt64(s.PredictedAverage) : (s.AverageValue == 0 && s.PredictedAverage == 0) ? Convert.ToInt64(0) : Convert.ToInt64(0))
                                }).OrderBy(s => s.Date).Where(d => d.AverageValue > 0).ToList();
                                int _span = 6;

                                // The hour picks a block of six entries: hours 8–13 give start 0,
                                // 14–19 give 6, and 20–23 give 12. With 7 entries, start 12 is
                                // clamped to 6.
                                int _index = i - 8;
                                var _step = Convert.ToInt32(_index / _span);
                                var _index_sta = 6 * _step;
                                if (_index_sta > trafficReportPrediction.Count() - 1) { _index_sta = trafficReportPrediction.Count() - 1; }

                                Mathematic mathLib = new Mathematic();
                                List<long> trafficReportPredictionAverageList = mathLib.queryNearestData(trafficReportPrediction.Select(f => f.AverageValue).ToList(), _index_sta, _span, true,0);
                                // The filled value is the rounded mean of the nearby predicted
                                // values, or 0 when there are none, and it is marked as predicted.
                                hourlyData.AverageValue = Convert.ToInt64((trafficReportPredictionAverageList != null && trafficReportPredictionAverageList.Count() > 0) ? trafficReportPredictionAverageList.Average() : 0);
                                hourlyData.isPredictedAverageValue = true;
                            }
                        }
                        // The staff-timing rewrite runs on the whole list after each processed
                        // hour, so later hours see a list already rewritten.
                        updateStaffTimingHourData(hourlyList, "AverageValue", this.Server.MapPath("~/Webconfig/SiteConfig.json"));
                        var avgTraffic2 = hourlyList.Where(h => h.ValueDateTime.Hour >= 8 && h.ValueDateTime.Hour <= 23).Select(h => h.AverageValue);
                        // The 5-or-less threshold is checked again after the predictions and the
                        // rewrite, and 0 is returned when it is met.
                        if (avgTraffic2.Count() > 0 && avgTraffic2.Average() <= 5) { return Json(0, JsonRequestBehavior.AllowGet); };
                    }
                }

                return Json(hourlyList, JsonRequestBehavior.AllowGet);
            }
            else
            {
                return Json(1, JsonRequestBehavior.AllowGet);
            }
        }

        /// <summary>
        /// For each ManualZoneID group whose key appears in the serial list from
        /// GetCameraHardTimingStaffIncrement, rewrites hours outside the site's timing with values
        /// from the closing hours. Only type "AverageValue" changes anything; other types leave the
        /// data as it is.
        /// </summary>
        private void updateStaffTimingHourData(List<CounterHourlyAverageViewModel> counterHourlyAverages, string type, string webConfigPath)
        {
            //check staff timing cameras on set site timing & update data
            FFBranchFacade ffBranchFacade = new FFBranchFacade();

            List<string> batsontimingcamera = ffBranchFacade.GetCameraHardTimingStaffIncrement().Select(s => s.Serial).ToList();

            if (batsontimingcamera.Count > 0)
            {
                // Hours of ValueDateTime whose rows supply the opening and closing Timing values.
                var openingtime = 0;
                var closingtime = 23;

                // Timing values are shifted by 8 hours, and an hour is selected when it falls
                // before opening or after closing. Opening 1 with closing 14 selects hours below 9
                // or above 22. An opening of 0 becomes −24, so only hours after closing are
                // selected.
                bool isWithinStaffIncrementTime(int valueHour, int startTime, int endTime)
                {
                    startTime = startTime == 0 ? -24 : startTime;
                    return (valueHour < (startTime + 8)) || (valueHour > (endTime + 8));
                }

                foreach (var countergroup in counterHourlyAverages.GroupBy(s => s.ManualZoneID))
                {
                    if (batsontimingcamera.Contains(countergroup.Key))
                    {
                        var openingvalue = countergroup.FirstOrDefault(s => s.ValueDateTime.Hour == openingtime);
                        CounterHourlyAverageViewModel closingvalue = null; CounterHourlyAverageViewModel beforeclosingvalue = null;
                        try
                        {
                            // Single throws when the hour is missing or duplicated. The fallback
                            // uses the two hours before, for this group only.
                            closingvalue = countergroup.Single(s => s.ValueDateTime.Hour == closingtime);
                            beforeclosingvalue = countergroup.Single(s => s.ValueDateTime.Hour == closingtime - 1);
                        }
                        catch { var fallbackclosing = closingtime - 1; closingvalue = countergroup.FirstOrDefault(s => s.ValueDateTime.Hour == fallbackclosing); beforeclosingvalue = countergroup.FirstOrDefault(s => s.ValueDateTime.Hour == fallbackclosing - 1); }
                        // Without a closing-hour row, the group is left unchanged.
                        if (closingvalue == null) continue;

                        foreach (var hourlydata in countergroup.Where(x => isWithinStaffIncrementTime(x.ValueDateTime.Hour, Convert.ToInt32(openingvalue.Timing), Convert.ToInt32(closingvalue.Timing))))
                        {
                            if (type == "AverageValue")
                            {
                                // Hour 0 takes the closing hour's value, and every other selected
                                // hour takes the value of the hour before closing. With closing
                                // hour 23, hour 0 gets hour 23's value and hour 23 gets hour 22's.
                                if (hourlydata.ValueDateTime.Hour == 0)
                                {
                                    hourlydata.AverageValue = closingvalue == null ? 0 : closingvalue.AverageValue;
                                    hourlydata.isPredictedAverageValue = true;
                                }
                                else
                                {
                                    hourlydata.AverageValue = beforeclosingvalue == null ? 0 : beforeclosingvalue.AverageValue;
                                    hourlydata.isPredictedAverageValue = true;
                                }
                            }
                        }
                    }
                }
            }  //staff timing end
        }

        public ActionResult FootfallDailyReport()
        {
            return View();
        }

        public ActionResult FootfallBranchSummary() => View();

        public ActionResult API_GetFootfallDailyReport()
        {
            // Returns the facade's daily report for all cameras as JSON.
            return Json(footfallFacade.GetCamerasDailyReport(), JsonRequestBehavior.AllowGet);
        }

        public ActionResult API_GetDailyReportSummaryByBranch(string branch_id)
        {
            var get_report = 0;
            return Json(get_report, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Builds the seven-day heat-map report for every camera listed under the parsed branch ID.
        /// </summary>
        public ActionResult API_GetLast7DayHeatMapReport(string branch_id)
        {
            List<FFCamera> cameraList =  footfallFacade.ListCamerasByBranchId(Convert.ToInt64(branch_id));
            List<HeatMapReport7Day> v = generateHeatMapDailyReport(cameraList);
            return Json(v, JsonRequestBehavior.AllowGet);
        }


        /// <summary>
        /// Walks back one day at a time from yesterday. For each day it queries every camera from
        /// 08:00 to 23:59 and keeps one summary row per camera with positive dwell. A day with no
        /// rows is still added, with an empty Items list.
        /// </summary>
        public List<HeatMapReport7Day> generateHeatMapDailyReport(List<FFCamera> CameraList)
        {
            List<HeatMapReport7Day> Week_List = new List<HeatMapReport7Day>();
            DateTime dt = DateTime.Now.AddDays(-1);
            // This evaluates to 7, so the report covers yesterday and the six days before it.
            var numdays = (int)Math.Ceiling((dt - dt.AddDays(-7)).TotalDays);

            for (var k = 0; k < numdays; k++)
            {
                var currentDate = dt.Date;
                DateTime daily_StartTime;
                DateTime daily_EndTime;

                // The window runs from 08:00:00 to 23:59:00 local time on the current day, and
                // both ends are converted with ConvertToTimestamp before the query.
                daily_StartTime = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, 8, 0, 0);
                daily_EndTime = new DateTime(currentDate.Year, currentDate.Month, currentDate.Day, 23, 59, 00);

                HeatMapReport7Day d = new HeatMapReport7Day();
                d.Items = new List<HeatMapReport>();
                // Day is formatted as dd/MM/yyyy and DayOfWeek as the full day name in the current
                // culture.
                d.Day = currentDate.ToString("dd/MM/yyyy");
                d.DayOfWeek = currentDate.ToString("dddd");

                foreach (var cam in CameraList)
                {
                    var heatmapReport = footfallFacade.GetHeatMapReportByCameraWithManualZoneIDGroup(cam.ID, cam.ManualZoneID, daily_StartTime.ConvertToTimestamp(), daily_EndTime.ConvertToTimestamp());

                    if (heatmapReport.Count() > 0)
                    {
                        var _startingIndex = cam.SiteFloorOrder;
                        // The camera's SiteFloorOrder is passed so the helper can find the camera
                        // by ManualZoneID on the same floor.
                        var heat = this.GetHeatMapReportWithManualZoneIDConstantSpanHourlyTimeFrame(heatmapReport, heatmapReport.FirstOrDefault().ValueDateTime, currentDate.AddDays(1), _startingIndex);
                        // The helper returns an empty row with CameraId 0 when no camera is found,
                        // and such a row is filtered out here, as is any row with no dwell
                        // minutes.
                        if (heat.CameraId > 0 && heat.HeatMapAvgDwellMin > 0)
                        {
                            // The display name is overwritten with "(branch code)branch name" so
                            // the row shows its branch and not the camera.
                            heat.CameraName = "(" + cam.BranchCode + ")" + cam.BranchName;
                            d.Items.Add(heat);
                        }
                    }
                }
                Week_List.Add(d);

                dt = dt.AddDays(-1);
            }

            return Week_List;
        }
        /// <summary>
        /// Sums a camera's rows per day. source must not be empty, because its first row supplies
        /// the ManualZoneID for the camera lookup. When the lookup finds nothing, an empty
        /// SummaryHourlyVM is returned.
        /// </summary>
        private SummaryHourlyVM GetHeatMapReportWithManualZoneIDConstantSpanHourlyTimeFrame(List<SummaryHourlyVM> source, DateTime start, DateTime end, long siteFloorOrder)
        {
            //generate hourly statistic from source.
            List<SummaryHourlyVM> returnList = new List<SummaryHourlyVM>();

            var FFCamera_Info = this.FFManager.GetCameraByManualZoneIDandSiteOrder(source.First().ManualZoneID, siteFloorOrder);
            if (FFCamera_Info != null)
            {
                returnList = (from d in source
                              select new SummaryHourlyVM
                              {
                                  // Every row is restamped with the camera's ID and ManualZoneID,
                                  // so grouping by ManualZoneID and Day in effect groups by Day.
                                  // Dwell seconds are summed and divided by 60 to two decimals:
                                  // 150 + 75 = 225 seconds gives 3.75 minutes.
                                  CameraId = FFCamera_Info.ID,
                                  HeatMapStay = d.HeatMapStay,
                                  HeatMapPassBy = d.HeatMapPassBy,
                                  HeatMapAvgDwell = d.HeatMapAvgDwell,
                                  ROIHeatMapStay = d.ROIHeatMapStay,
                                  ROIHeatMapPassBy = d.ROIHeatMapPassBy,
                                  ROIHeatMapAvgDwell = d.ROIHeatMapAvgDwell,
                                  ValueDateTime = d.ValueDateTime,
                                  ValueDateTimeString = d.ValueDateTime.ToString("HH:mm:ss"),
                                  Day = d.Day,
                                  ManualZoneID = FFCamera_Info.ManualZoneID
                              }).GroupBy(d => new { d.ManualZoneID , d.Day}).Select(g => new SummaryHourlyVM()
                              {
                                  CameraId = g.FirstOrDefault().CameraId,
                                  HeatMapStay = g.Sum(v => v.HeatMapStay),
                                  HeatMapPassBy = g.Sum(v => v.HeatMapPassBy),
                                  HeatMapAvgDwell = g.Sum(v => v.HeatMapAvgDwell),
                                  HeatMapAvgDwellMin = Math.Round(g.Sum(v => v.HeatMapAvgDwell) / 60.0, 2),
                                  ROIHeatMapStay = g.Sum(v => v.ROIHeatMapStay),
                                  ROIHeatMapPassBy = g.Sum(v => v.ROIHeatMapPassBy),
                                  ROIHeatMapAvgDwell = g.Sum(v => v.ROIHeatMapAvgDwell),
                                  ROIHeatMapAvgDwellMin = Math.Round(g.Sum(v => v.ROIHeatMapAvgDwell) / 60.0, 2),
                                  ValueDateTime = g.FirstOrDefault().ValueDateTime,
                                  ValueDateTimeString = g.FirstOrDefault().ValueDateTime.ToString("HH:mm:ss"),
                                  Day = g.FirstOrDefault().Day,
                                  ManualZoneID = g.FirstOrDefault().ManualZoneID
                              }).OrderBy(o => o.ManualZoneID).ToList();
            }

            // Only the first group after ordering is returned; a day's rows yield a single summary
            // row.
            return returnList.FirstOrDefault() ?? new SummaryHourlyVM();
        }
        #endregion
    }
}
