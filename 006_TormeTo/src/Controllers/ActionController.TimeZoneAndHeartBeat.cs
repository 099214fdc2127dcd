/*
 * Serves the endpoints that camera units call with their encoded serial: a clock and time-zone
 * sync, a raw offset lookup, a branch and opening-hours lookup for a batch of serials, and the
 * heartbeat. Each serial-based action first decodes the serial with Utility.DecodeSerial and looks
 * the camera up through the camera services held by the controller. The heartbeat is the central
 * path: it records a health check, registers an unknown device or refreshes a known one, tags its
 * remarks from the reported status, and answers with the camera's settings and a one-shot reboot
 * flag. Responses are HTTP 200, except heartbeat failures, which return 400.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using TormeTo.Models;
using TormeTo.Helper;
using TormeTo.ViewModel;
using TormeTo.Services.CompositeService;
using AutoMapper;
using TormeTo.Services.SingularService;

namespace TormeTo.Controllers
{
    /// <summary>
    /// RetailCam Api called by Pi to sync data to Server
    /// </summary>
    public partial class ActionController : ApiController
    {

        /// <summary>
        /// Returns the current local date and time for the device as "yyyy-MM-dd HH:mm:ss", wrapped
        /// as { message = sync }. A stored time-zone name is preferred and the stored offset string
        /// is the fallback. An unknown serial still gets 200 with an empty timeSync.
        /// </summary>
        [HttpGet]
        [ActionName("snycDateTimeandTimeZone")]
        public HttpResponseMessage snycDateTimeandTimeZone(string hash)
        {
            string serial = Utility.DecodeSerial(hash);
            timeSync sync = new timeSync();
            var cam = ffCameraService.GetCamera(c => c.Serial == serial);
            if (cam != null)
            {
                var he = cam.CameraSetting;
                String offset = he.Offset;
                try
                {
                    if (he.TimeZone != null)
                    {
                        var tz = Utility.OlsonTimeZoneToTimeZoneInfo(he.TimeZone);
                        sync.timeZone = he.TimeZone;
                        var retVal = TimeZoneInfo.ConvertTime(DateTime.UtcNow, tz);
                        sync.dateTime = retVal.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else
                    {
                        // A missing offset is treated as "tmz+0", i.e. plain UTC.
                        if (offset == null) offset = "tmz+0";
                        // The number after the sign is taken as hours. For "tmz+8", Split('+')
                        // gives ["tmz", "8"], so 8 hours are added to UtcNow. An offset with
                        // neither sign leaves dateTime unset.
                        if (offset.Contains('+'))
                        {
                            offset = offset.Split('+')[1];
                            double pOffset = Double.Parse(offset);
                            sync.dateTime = DateTime.UtcNow.AddHours(pOffset).ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        else if (offset.Contains('-'))
                        {
                            offset = offset.Split('-')[1];
                            // The sign is removed by the split, so it is applied here. "tmz-5.5"
                            // parses to 5.5, which becomes -5.5 hours.
                            double nOffset = Double.Parse(offset) * -1;
                            sync.dateTime = DateTime.UtcNow.AddHours(nOffset).ToString("yyyy-MM-dd HH:mm:ss");
                        }
                    }
                }
                catch (Exception)
                {
                    // Same offset fallback as the else branch, used when the time-zone path
                    // throws. Here offset still holds its stored value, because the try block only
                    // trims it in the branch that skips the zone.
                    if (offset == null) offset = "tmz+0";
                    if (offset.Contains('+'))
                    {
                        offset = offset.Split('+')[1];
                        double pOffset = Double.Parse(offset);
                        sync.dateTime = DateTime.UtcNow.AddHours(pOffset).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    else if (offset.Contains('-'))
                    {
                        offset = offset.Split('-')[1];
                        double nOffset = Double.Parse(offset) * -1;
                        sync.dateTime = DateTime.UtcNow.AddHours(nOffset).ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
            }
            var response = Request.CreateResponse(HttpStatusCode.OK, new { message = sync });
            return response;

        }

        /// <summary>
        /// Returns the camera's stored offset string exactly as saved, with no parsing. An unknown
        /// serial gives an empty string.
        /// </summary>
        [HttpGet]
        [ActionName("getTimeZone")]
        public HttpResponseMessage getTimeZone(string hash)
        {
            string serial = Utility.DecodeSerial(hash);
            string offset = "";
            var cam = ffCameraService.GetCamera(c => c.Serial == serial);
            if (cam != null)
            {
                var he = cam.CameraSetting;
                offset = he.Offset;
            }
            return Request.CreateResponse(HttpStatusCode.OK, offset);
        }

        /// <summary>
        /// Takes cameras from the request body but uses only their Serial values. Returns each
        /// matching camera's serial, branch id, branch code and company code, plus the operating
        /// hours of each distinct non-zero branch. Any exception is swallowed, and the response
        /// goes back filled only as far as it got.
        /// </summary>
        [HttpPost]
        public Object GetCounterBranchDetails(List<FFCamera> counterList)
        {
            CounterBranchDetails response = new CounterBranchDetails();

            try
            {
                List<string> counterSerialList = counterList.Select(s => s.Serial).ToList();
                // Projected to an anonymous shape, so the counter list carries only these four
                // fields. Serials with no matching camera simply do not appear.
                var allCounterList = ffCameraService.GetCameras(w => counterSerialList.Contains(w.Serial)).Select(w => new { Serial = w.Serial, BranchID = w.BranchId, BranchCode = w.BranchCode, CompanyCode = w.CompanyCode }).ToList();
                // A branch id of 0 marks a camera with no branch. Such cameras stay in CounterList
                // but get no operating-hour entry. Distinct keeps one entry per branch when
                // several counters share it.
                var branchIdList = allCounterList.Where(w => w.BranchID != 0).Select(s => s.BranchID).Distinct().ToList();
                List<FFBranchOperatingHourViewModel> dbBranchOperatingHourList = ffBranchOperatingHourService.GetStoreOperatingHours(branchIdList).ToList();
                response.OperatingHourList = new List<BranchOperatingHourDetails>();
                response.CounterList = allCounterList;

                // Groups the fetched hours per branch, sorted by Day. A branch with no stored
                // hours gets an empty list rather than being dropped.
                branchIdList.ForEach(x =>
                {
                    // get each branches operating hours
                    BranchOperatingHourDetails responseItem = new BranchOperatingHourDetails
                    {
                        BranchId = x,
                        OperatingHours = dbBranchOperatingHourList.Where(w => w.BranchId == x).OrderBy(o => o.Day).ToList()
                    };
                    response.OperatingHourList.Add(responseItem);
                });

            }
            catch (Exception)
            {
            }
            return response;
        }

        /// <summary>
        /// Main device heartbeat, with the serial taken from the query string and the status report
        /// from the body. Error reports are logged and answered at once. Otherwise the camera is
        /// created or refreshed, a full health check is stored, and the camera's settings are
        /// returned. Any exception, including a DateTime the parser cannot read, becomes a 400 that
        /// carries the exception.
        /// </summary>
        [HttpPost]
        [ActionName("HeartBeat")]
        public HttpResponseMessage HeartBeat([FromUri] string serial, HeartBeatModel setting)
        {
            try
            {
                var hub = SoftetherHub;
                var user = SoftetherUser;
                var cs = CheckSEHub;

                var decoded = Utility.DecodeSerial(serial);
                var ipAddress = Utility.GetIPAddress(Request);

                bool rebootFlag = false;
                var camera = ffCompositeService.GetCamera(c => c.Serial == decoded);
                bool reqTuning = false;



                // An "Error" report writes a placeholder health check: "-", false or 0 everywhere
                // except the IP, serial, error details, network IP and Wifi. It then returns
                // before any camera record is created or updated.
                if (setting.ErrorCode == "Error")
                {
                    var tempHC = new FFCounterCameraHC
                    {
                        BranchName = camera != null ? camera.BranchName : null,
                        Code = camera != null ? camera.BranchCode : null,
                        CompanyCode = camera != null ? camera.CompanyCode : null,
                        ErrorType = 0,
                        ExternalIP = ipAddress,
                        ExternalPort = "-",
                        Message = "OK",
                        Name = "-",
                        Timestamp = Utility.ConvertToTimestamp(DateTime.UtcNow),
                        DateTime = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"),
                        Gateway = "-",
                        InternalIP = "-",
                        Mac = "-",
                        Raspicam = false,
                        Temp = "-",
                        Storage = 0,
                        Memory = 0,
                        CountingData = false,
                        WifiData = false,
                        NTP = false,
                        Softether = "-",
                        LastBoot = "-",
                        Version = "-",
                        DHCP = false,
                        IsVideoUploaded = false,
                        Serial = camera != null ? camera.Serial : decoded,
                        NetworkStatus = "-",
                        DatabaseStatus = "-",
                        VoltageStatus = "-",
                        SoftetherIP = setting.SoftetherIP,
                        cameraError = "-",
                        isFTP = "-",
                        isFTPUploaded = "-",
                        ErrorCode = setting.ErrorCode,
                        ErrorMessage = setting.ErrorMessage,
                        Wifi = setting.Wifi
                    };
                    peltaRaHealthChecksService.CreateHealthCheck(tempHC);
                    var responseErr = Request.CreateResponse(HttpStatusCode.OK, new { message = "error Uploaded Success" });
                    return responseErr;
                }


                // Only these three firmware versions get the scheme prefix added to the
                // controller's Server value. That value is stored on newly registered cameras
                // below.
                if (setting.Version == "2.1.7" || setting.Version == "2.1.8" || setting.Version == "2.1.9")
                {
                    if (!Server.Contains("http")) Server = "http://" + Server;
                }

                var now = DateTime.UtcNow;
                // One timestamp is taken here and used both as LastHeartBeat and as the
                // health-check Timestamp, so the two always match.
                var timestamp = Utility.ConvertToTimestamp(now);
                // Unknown serial: the device is registered as a new camera with empty setting and
                // backup-setting objects, and company code "New". The name drops every "00000000"
                // run from the serial and adds the local date. For example, "00000000a1b2c3d4"
                // becomes "a1b2c3d4-" followed by the date in yyyyMMdd form.
                if (camera == null)
                {
                    FFCameraSetting cameraSetting = new FFCameraSetting();
                    FFCameraSettingBackUp backupCameraSetting = new FFCameraSettingBackUp();
                    FFCamera backUpCamera = new FFCamera
                    {
                        CameraName = decoded.Replace("00000000", "") + "-" + DateTime.Now.ToString("yyyyMMdd"),
                        CompanyCode = "New",
                        Serial = decoded,
                        DateUpdated = DateTime.Now,
                        CounterCameraType = "Pi",
                        CameraSetting = cameraSetting,
                        CameraSettingBackUp = backupCameraSetting,
                        UpdatedDateTime = DateTime.Now,
                        IP = setting.InternalIP,
                        ExternalIP = ipAddress,
                        CameraFirmwareVersion = setting.Version,
                        CameraStatus = 1,
                        Server = Server,
                        LastHeartBeat = timestamp,
                        CompanySerial = setting.CompanySerial
                    };

                    // Version checks run in order. Any version containing "3.0.7" gets preset
                    // shift values. Any version starting with '3' is then typed "3DPi", so "3.0.7"
                    // gets both.
                    if (setting.Version.Contains("3.0.7"))
                    {
                        backUpCamera.CameraSetting.OffShiftX = "0";
                        backUpCamera.CameraSetting.OffShiftY = "18.2";
                    }
                    if (!string.IsNullOrEmpty(setting.Version) && setting.Version[0] == '3')
                    {
                        backUpCamera.CounterCameraType = "3DPi";
                    }

                    ffCameraService.CreateCamera(backUpCamera);
                    camera = backUpCamera;
                    // Set after CreateCamera. The settings object holding this flag is passed to
                    // UpdateCameraSetting further down.
                    camera.CameraSetting.SoftEther = false;
                }
                else
                {
                    // Known camera: each stored field is overwritten only when the device sent a
                    // non-empty value that differs from it. Empty reports never blank out stored
                    // data.
                    if (!string.IsNullOrEmpty(setting.InternalIP))
                    {
                        if (string.IsNullOrEmpty(camera.IP) || !camera.IP.Equals(setting.InternalIP))
                        {
                            camera.IP = setting.InternalIP;
                        }
                    }

                    if (!string.IsNullOrEmpty(setting.Port))
                    {
                        if (camera.Port != setting.Port)
                        {
                            camera.Port = setting.Port;
                        }
                    }
                    if (!string.IsNullOrEmpty(ipAddress))
                    {
                        if (camera.ExternalIP != ipAddress)
                        {
                            camera.ExternalIP = ipAddress;
                        }
                    }

                    if (!string.IsNullOrEmpty(setting.Version))
                    {
                        // A firmware change also stamps UpdatedDateTime with local time. The other
                        // field changes do not.
                        if (camera.CameraFirmwareVersion != setting.Version)
                        {
                            camera.CameraFirmwareVersion = setting.Version;
                            camera.UpdatedDateTime = DateTime.Now;
                        }
                    }


                    if (!String.IsNullOrEmpty(setting.CompanySerial))
                    {
                        if (camera.CompanySerial != setting.CompanySerial)
                        {
                            // A new company serial is accepted only if it contains "15F", in any
                            // letter case, followed by nine digits. The match is not anchored, so
                            // surrounding text is allowed. A non-matching value is ignored without
                            // an error.
                            var pat = @"(?i)(15F)\d{9}";
                            var regex = new System.Text.RegularExpressions.Regex(pat);
                            var result = regex.Match(setting.CompanySerial);
                            if (result.Success)
                            {
                                camera.CompanySerial = setting.CompanySerial;
                            }

                        }
                    }

                    camera.LastHeartBeat = timestamp;
                    // DHCP equal to 1 means a dynamic address. Every other value, including 0,
                    // marks the camera as static IP.
                    camera.IsStaticIP = setting.DHCP == 1 ? false : true;
                    ffCameraService.UpdateCamera(camera);
                }


                // Status problems add a tag such as "DB*" or "Power*" to UserRemarks. Tags are
                // separated by "<br />" and each is added at most once, because of the Contains
                // check.
                if (setting.DatabaseStatus == "Corrupted")
                {
                    if (camera.UserRemarks == null) camera.UserRemarks = "DB*";
                    else if (!camera.UserRemarks.Contains("DB*")) camera.UserRemarks = camera.UserRemarks + "<br />DB*";
                }
                if (setting.DatabaseStatus == "SafeMode")
                {
                    if (String.IsNullOrEmpty(camera.UserRemarks)) camera.UserRemarks = "SafeMode*";
                    else if (!camera.UserRemarks.Contains("SafeMode*")) camera.UserRemarks = camera.UserRemarks + "<br />SafeMode*";
                }
                // Any voltage status other than empty or "OK" counts as a power problem.
                if (!string.IsNullOrEmpty(setting.VoltageStatus) && setting.VoltageStatus != "OK")
                {
                    if (camera.UserRemarks == null) camera.UserRemarks = "Power*";
                    else if (!camera.UserRemarks.Contains("Power*")) camera.UserRemarks = camera.UserRemarks + "<br />Power*";
                }
                var tempDateTime = new DateTime(2016, 1, 1);
                // A device clock at or before the fixed cutoff date is flagged "DateTimeError*". A
                // DateTime the parser cannot read throws here and ends in the 400 response.
                var settingDateTime = DateTime.Parse(setting.DateTime);
                if (settingDateTime <= tempDateTime)
                {
                    if (camera.UserRemarks == null) camera.UserRemarks = "DateTimeError*";
                    else if (!camera.UserRemarks.Contains("DateTimeError*")) camera.UserRemarks = camera.UserRemarks + "<br />DateTimeError*";
                }

                FFCameraSettingViewModel sViewModel = Mapper.Map<FFCameraSettingViewModel>(camera.CameraSetting);
                rebootFlag = camera.CameraSetting.RebootFlag;
                camera.CameraSetting.RebootFlag = false;

                // Full health-check record built from the report. The boolean fields come from the
                // integer flags: any value above 0 counts as true.
                var counterHealthCheck = new FFCounterCameraHC
                {
                    BranchName = camera.BranchName,
                    Code = camera.BranchCode,
                    CompanyCode = camera.CompanyCode,
                    ErrorType = 0,
                    ExternalIP = Utility.GetIPAddress(Request),
                    ExternalPort = setting.Port,
                    Message = "OK",
                    Name = setting.CameraName,
                    Timestamp = camera.LastHeartBeat,
                    DateTime = setting.DateTime,
                    Gateway = setting.Gateway,
                    InternalIP = setting.InternalIP,
                    Mac = setting.Mac,
                    Raspicam = setting.Raspicam > 0,
                    Temp = setting.Temp,
                    Storage = setting.Storage,
                    Memory = setting.Memory,
                    NTP = setting.NTP > 0,
                    Softether = setting.Softether,
                    LastBoot = setting.LastBoot,
                    Version = setting.Version,
                    DHCP = setting.DHCP > 0,
                    Serial = camera.Serial,
                    NetworkStatus = setting.NetworkStatus,
                    DatabaseStatus = setting.DatabaseStatus,
                    VoltageStatus = setting.VoltageStatus,
                    SoftetherIP = setting.SoftetherIP,
                    cameraError = setting.cameraError,
                    isFTP = setting.isFTP,
                    isFTPUploaded = setting.isFTPUploaded,
                    ErrorCode = setting.ErrorCode,
                    ErrorMessage = setting.ErrorMessage,
                    Wifi = setting.Wifi
                };
                peltaRaHealthChecksService.CreateHealthCheck(counterHealthCheck);
                ffCameraSettingService.UpdateCameraSetting(camera.CameraSetting);

                // Both sides compare minutes, 0 and 14, so the on-demand health-check update runs
                // only in minutes 1 to 13 of each hour. At 10:07 UTC it runs; at 10:00 or 10:14 it
                // does not.
                if (now.Minute > new DateTime(2000, 1, 1, 0, 00, 00).Minute && now.Minute < new DateTime(2000, 1, 1, 0, 14, 00).Minute)
                    counterHealthCheckService.UpdateCounterHealthCheckOnDemand(camera, now, setting);

                // Tuning Assistance
                if (setting.requestTuningAssistance == "1")
                {
                    // A result of 1 from the composite service is the only case that reports a
                    // verification request back to the device.
                    var result = ffCompositeService.UpdateCounterHC(camera.Serial, "", "requestVerification");
                    if (result == 1)
                    {
                        reqTuning = true;
                    }
                }

                // SoftEtherDetails joins the three controller values with commas, in the order
                // hub, user, check.
                var response = Request.CreateResponse(HttpStatusCode.OK, new { message = sViewModel, reboot = rebootFlag, status = "success", SoftEtherDetails = SoftetherHub+","+ SoftetherUser+","+CheckSEHub, requestVerification = reqTuning });
                return response;
            }
            catch (Exception ex)
            {
                var response = Request.CreateErrorResponse(HttpStatusCode.BadRequest, ex);
                return response;
            }
        }
    }
}
