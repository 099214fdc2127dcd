/*
 * Handles traffic from counter devices, which identify themselves by an encoded serial in the
 * query string: heartbeats, allocation times, bandwidth usage and firmware or patch history. It
 * also runs two back-office jobs, one rendering weekly store reports to PDF and emailing them, the
 * other forwarding billing queries to another project. HeartBeatLite is the central path: it
 * creates or refreshes the camera record, writes a health-check row, adjusts the stored camera
 * setting and returns that setting to the device. The upload actions insert or update one row per
 * item and return the list so the device can mark each item as handled. Every device action turns
 * a thrown exception into a 400 response.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Mail;
using System.Text;
using System.Web.Http;
using TormeTo.Models;
using TormeTo.Services.CompositeService;
using TormeTo.Services.SingularService;
using TormeTo.ViewModel;
using TormeTo.Helper;
using Newtonsoft.Json;
using System.Configuration;
using AutoMapper;

namespace TormeTo.Controllers
{
    public partial class ActionController : ApiController
    {
        /// <summary>
        /// The device posts its status here. A camera already known that reports ErrorCode "Error"
        /// gets only a placeholder health-check row. Any other heartbeat registers or refreshes the
        /// camera, logs a full health-check row and returns the mapped camera setting with a
        /// one-shot reboot flag.
        /// </summary>
        [HttpPost]
        [ActionName("HeartBeatLite")]
        public HttpResponseMessage HeartBeatLite([FromUri]string serial, HeartBeatModel setting)
        {
            // Decoding happens outside the try, so an exception thrown here is not turned into the
            // 400 response below.
            string decoded = Utility.DecodeSerial(serial);

            try
            {
                string ip = Utility.GetIPAddress(Request);

                bool rebootFlag = false;

                // Only the decoded serial identifies the device, and every later lookup and record
                // uses it.
                FFCamera cam = ffCompositeService.GetCamera(c => c.Serial == decoded);
                // An error report from a known camera stops here. The camera record is not touched
                // and no settings are returned. An error report from an unknown serial is not
                // caught here and goes on to register the camera.
                if (cam != null && setting.ErrorCode == "Error")
                {
                    // Branch and company come from the stored camera. The device supplies only the
                    // SoftEther IP, error code and error message; every other field is "-", 0 or
                    // false.
                    FFCounterCameraHC hc = new FFCounterCameraHC();
                    hc.BranchName = cam.BranchName;
                    hc.Code = cam.BranchCode;
                    hc.CompanyCode = cam.CompanyCode;
                    hc.ErrorType = 0;
                    hc.ExternalIP = ip;
                    hc.ExternalPort = "-";
                    hc.Message = "OK";
                    hc.Name = "-";
                    hc.Timestamp = Utility.ConvertToTimestamp(DateTime.UtcNow);
                    hc.DateTime = DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss");
                    hc.Gateway = "-";
                    hc.InternalIP = "-";
                    hc.Mac = "-";
                    hc.Raspicam = false;
                    hc.Temp = "-";
                    hc.ExternalPort = "-";
                    hc.Storage = 0;
                    hc.Memory = 0;
                    hc.CountingData = false;
                    hc.WifiData = false;
                    hc.NTP = false;
                    hc.Softether = "-";
                    hc.LastBoot = "-";
                    hc.Version = "-";
                    hc.PatchVersion = "-";
                    hc.DHCP = false;
                    hc.IsVideoUploaded = false;
                    hc.Serial = cam.Serial;
                    hc.NetworkStatus = "-";
                    hc.DatabaseStatus = "-";
                    hc.VoltageStatus = "-";
                    hc.SoftetherIP = setting.SoftetherIP;
                    hc.cameraError = "-";
                    hc.isFTP = "-";
                    hc.isFTPUploaded = "-";
                    hc.ErrorCode = setting.ErrorCode;
                    hc.ErrorMessage = setting.ErrorMessage;
                    hc.Wifi = false;
                    hc.HeartbeatLog = "-";
                    peltaRaHealthChecksService.CreateHealthCheck(hc);

                    return Request.CreateResponse(HttpStatusCode.OK, new { msg = "error Uploaded Success" });
                }

                // One UTC instant is used for LastHeartBeat, for the health-check timestamp and
                // for the minute window near the end, so all three agree.
                DateTime now = DateTime.UtcNow;
                long currentTimestamp = Utility.ConvertToTimestamp(now);

                // An unknown serial is registered at once as a camera under company code "New",
                // with fresh, empty setting and backup objects.
                if (cam == null)
                {
                    FFCameraSetting newSetting = new FFCameraSetting();
                    FFCameraSettingBackUp newSettingBackUp = new FFCameraSettingBackUp();

                    // The name is the decoded serial with every run of eight zeros removed, then a
                    // hyphen and the server's local date in yyyyMMdd form.
                    FFCamera newCam = new FFCamera
                    {
                        CameraName = decoded.Replace("00000000", "") + "-" + DateTime.Now.ToString("yyyyMMdd"),
                        CompanyCode = "New",
                        Serial = decoded,
                        DateUpdated = DateTime.Now,
                        CounterCameraType = "Pi",
                        CameraSetting = newSetting,
                        CameraSettingBackUp = newSettingBackUp,
                        UpdatedDateTime = DateTime.Now,
                        IP = setting.InternalIP,
                        ExternalIP = ip,
                        CameraFirmwareVersion = setting.Version,
                        PatchVersion = setting.PatchVersion,
                        CameraStatus = 1,
                        Server = Server,
                        LastHeartBeat = currentTimestamp,
                        CompanySerial = setting.CompanySerial
                    };
                    // The type defaults to "Pi". A Version starting with '3' makes it "3DPi", and
                    // counterOSVersion "3DMax" as well makes it "3DMax". For example, Version
                    // "3.0" with "3DMax" gives "3DMax", while Version "2.9" stays "Pi" whatever
                    // the OS value.
                    if (!string.IsNullOrEmpty(setting.Version) && setting.Version[0] == '3') { newCam.CounterCameraType = "3DPi"; }
                    if (!string.IsNullOrEmpty(setting.Version) && setting.Version[0] == '3' && !string.IsNullOrEmpty(setting.counterOSVersion) && setting.counterOSVersion == "3DMax") { newCam.CounterCameraType = "3DMax"; }
                    ffCameraService.CreateCamera(newCam);

                    // From here on the new camera is handled like a found one. Its SoftEther value
                    // is set after CreateCamera, so it reaches storage through UpdateCameraSetting
                    // further down.
                    cam = newCam;

                    cam.CameraSetting.SoftEther = false;
                }
                else
                {
                    // Each reported value replaces the stored one only when it is non-empty and
                    // different, so a blank field in the heartbeat never erases what is already on
                    // record.
                    if (!string.IsNullOrEmpty(setting.InternalIP))
                    {
                        if (string.IsNullOrEmpty(cam.IP) || !cam.IP.Equals(setting.InternalIP))
                        {
                            cam.IP = setting.InternalIP;
                        }
                    }

                    if (!string.IsNullOrEmpty(setting.Port))
                    {
                        if (cam.Port != setting.Port)
                        {
                            cam.Port = setting.Port;
                        }
                    }

                    if (!string.IsNullOrEmpty(ip))
                    {
                        if (cam.ExternalIP != ip)
                        {
                            cam.ExternalIP = ip;
                        }
                    }

                    if (!string.IsNullOrEmpty(setting.Version))
                    {
                        if (cam.CameraFirmwareVersion != setting.Version)
                        {
                            cam.CameraFirmwareVersion = setting.Version;
                            // UpdatedDateTime moves only when the firmware version changes, not on
                            // IP, port or patch changes.
                            cam.UpdatedDateTime = DateTime.Now;
                        }
                    }

                    if (!string.IsNullOrEmpty(setting.PatchVersion))
                    {
                        if (cam.PatchVersion != setting.PatchVersion)
                        {
                            cam.PatchVersion = setting.PatchVersion;
                        }
                    }

                    if (!string.IsNullOrEmpty(setting.CompanySerial))
                    {
                        if (cam.CompanySerial != setting.CompanySerial)
                        {
                            // The pattern is not anchored and ignores case, so any text containing
                            // "15F" or "15f" followed by nine digits is accepted. For example,
                            // "x15f123456789" is taken, while "15F12345" is ignored and the old
                            // value is kept.
                            System.Text.RegularExpressions.Regex regx = new System.Text.RegularExpressions.Regex(@"(?i)(15F)\d{9}");
                            var CompanySerialMatch = regx.Match(setting.CompanySerial);

                            if (CompanySerialMatch.Success)
                            {
                                cam.CompanySerial = setting.CompanySerial;
                            }
                        }
                    }

                    // The manual-timezone flag is always copied from the device, even when the
                    // value is false.
                    if(cam.isManualTimeZone != setting.isManualTimeZone)
                    {
                        cam.isManualTimeZone = setting.isManualTimeZone;
                    }

                    // A changed adjustment flag is stored only together with its time. If the time
                    // string is empty the change waits for a later heartbeat, and a string
                    // DateTime.Parse cannot read throws, which ends in the 400 response.
                    if (cam.CameraSetting.isSettingAdjusted != setting.isSettingAdjusted)
                    {
                        if((setting.SettingAdjustedTime != null) && (setting.SettingAdjustedTime != ""))
                        {
                            cam.CameraSetting.isSettingAdjusted = setting.isSettingAdjusted;
                            cam.CameraSetting.SettingAdjustedTime = DateTime.Parse(setting.SettingAdjustedTime);
                        }
                    }

                    cam.LastHeartBeat = currentTimestamp;
                    // Only DHCP == 1 marks the IP as dynamic. For example, 0 gives IsStaticIP true
                    // and health-check DHCP false, 1 gives false and true, and 2 gives true and
                    // true, because the health-check row below tests DHCP > 0.
                    cam.IsStaticIP = setting.DHCP == 1 ? false : true;
                    // An empty host IP is stored as null rather than as an empty string.
                    cam.DomainHostIP = string.IsNullOrEmpty(setting.DomainHostIP) ? null : setting.DomainHostIP;

                    ffCameraService.UpdateCamera(cam);
                }

                DateTime CheckDate = new DateTime(2016, 1, 1);
                // The device clock must parse. If it does not, the exception is raised after the
                // camera has already been created or updated above.
                DateTime CounterDateTime = DateTime.Parse(setting.DateTime);

                // A device time on or before CheckDate is taken as an unset clock. The
                // "DateTimeError*" marker is added to UserRemarks once, and the Contains test
                // keeps later heartbeats from adding it again.
                if (CounterDateTime <= CheckDate)
                {
                    if (cam.UserRemarks == null)
                    {
                        cam.UserRemarks = "DateTimeError*";
                    }
                    else if (!cam.UserRemarks.Contains("DateTimeError*"))
                    {
                        cam.UserRemarks = cam.UserRemarks + "<br />DateTimeError*";
                    }
                }

                // A camera with a non-zero BranchId whose washroom button start is on gets
                // occupancy switched on. Nothing in this method switches it back off.
                if (cam.BranchId != 0)
                {
                    if (cam.CameraSetting.WashRoomButtonStart)
                    {
                        cam.CameraSetting.OccupancyStart = true;
                    }
                }

                // The mapping runs before RebootFlag is cleared and before the company,
                // notification and server checks below change the setting, so those changes reach
                // the stored setting first.
                FFCameraSettingViewModel result = Mapper.Map<FFCameraSettingViewModel>(cam.CameraSetting);

                // The reboot request is read and cleared in the same pass, and UpdateCameraSetting
                // saves the cleared value. The device therefore sees true once, and later
                // heartbeats return false until the flag is set again.
                rebootFlag = cam.CameraSetting.RebootFlag;
                cam.CameraSetting.RebootFlag = false;


                Company company = companyService.GetCompanyWhere(w => w.CompanyCode == cam.CompanyCode);
                // Company-wide occupancy control turns occupancy on for every camera of that
                // company, but it never turns it off.
                if (company.OccupancyControl) cam.CameraSetting.OccupancyStart = true;

                
                if (cam.BranchId != 0)
                {
                    // Telegram follows whether an active notification trigger lists this serial.
                    // With no trigger, or an inactive one, the flag is cleared.
                    NotificationTriggers notification = NotificationTriggersService.Get(w => w.FFCameras.Select(s => s.Serial).Contains(decoded));
                    if (notification != null && notification.IsActive == true)
                    {
                        cam.CameraSetting.TelegramStart = true;
                    }
                    else
                    {
                        cam.CameraSetting.TelegramStart = false;
                    }
                }
                
                
                if (cam.BranchId != 0)
                {
                    // SCADA remote start is on only when the server identification GUID equals the
                    // fixed value here; on any other server it is off.
                    ServerIdentification server = serverIdentificationService.GetServerIdentification(w => !string.IsNullOrEmpty(w.GUID));
                    if (server.GUID == "C33291CC-3BE3-4245-84B5-6E00DC267B96")
                    {
                        cam.CameraSetting.ScadaRemoteStart = true;
                    }
                    else
                    {
                        cam.CameraSetting.ScadaRemoteStart = false;
                    }
                }

                // Unlike the error branch, this row copies the device's own readings. Message
                // "Lite" marks it as coming from this endpoint, and the integer flags Raspicam,
                // NTP and DHCP become true when greater than zero.
                FFCounterCameraHC cameraHC = new FFCounterCameraHC();
                cameraHC.BranchName = cam.BranchName;
                cameraHC.Code = cam.BranchCode;
                cameraHC.CompanyCode = cam.CompanyCode;
                cameraHC.ExternalIP = Utility.GetIPAddress(Request);
                cameraHC.ExternalPort = setting.Port;
                cameraHC.Message = "Lite";
                cameraHC.Name = setting.CameraName;
                // LastHeartBeat holds currentTimestamp for both new and found cameras, so the row
                // shares the camera's heartbeat instant.
                cameraHC.Timestamp = cam.LastHeartBeat;
                cameraHC.DateTime = setting.DateTime;
                cameraHC.Gateway = setting.Gateway;
                cameraHC.InternalIP = setting.InternalIP;
                cameraHC.Mac = setting.Mac;
                cameraHC.Raspicam = setting.Raspicam > 0;
                cameraHC.Temp = setting.Temp;
                cameraHC.ExternalPort = setting.Port;
                cameraHC.Storage = setting.Storage;
                cameraHC.Memory = setting.Memory;
                cameraHC.NTP = setting.NTP > 0;
                cameraHC.Softether = setting.Softether;
                cameraHC.LastBoot = setting.LastBoot;
                cameraHC.Version = setting.Version;
                cameraHC.PatchVersion = setting.PatchVersion;
                cameraHC.DHCP = setting.DHCP > 0;
                cameraHC.Serial = cam.Serial;
                cameraHC.NetworkStatus = setting.NetworkStatus;
                cameraHC.DatabaseStatus = setting.DatabaseStatus;
                cameraHC.VoltageStatus = setting.VoltageStatus;
                cameraHC.SoftetherIP = setting.SoftetherIP;
                cameraHC.cameraError = setting.cameraError;
                cameraHC.isFTP = setting.isFTP;
                cameraHC.isFTPUploaded = setting.isFTPUploaded;
                cameraHC.ErrorCode = setting.ErrorCode;
                cameraHC.ErrorMessage = setting.ErrorMessage;
                cameraHC.Wifi = setting.Wifi;
                cameraHC.HeartbeatLog = setting.HeartbeatLog;
                cameraHC.DStorage = setting.DStorage;
                cameraHC.counterCurrentDateTimeTimezone = setting.counterCurrentDateTimeTimezone;
                cameraHC.counterCurrentHostsIP = setting.counterCurrentHostsIP;
                peltaRaHealthChecksService.CreateHealthCheck(cameraHC);

                // This save keeps the cleared reboot flag, the new camera's SoftEther value and
                // the occupancy, Telegram and SCADA flags set above.
                ffCameraSettingService.UpdateCameraSetting(cam.CameraSetting);

                // Both DateTime values have minute 0 and minute 14, so the on-demand update runs
                // only when the current UTC minute is 1 to 13. For example, 10:05 runs it, while
                // 10:00 and 10:14 skip it.
                if (now.Minute > new DateTime(2000, 1, 1, 0, 0, 0).Minute && now.Minute < new DateTime(2000, 1, 1, 0, 14, 0).Minute)
                {
                    counterHealthCheckService.UpdateCounterHealthCheckOnDemand(cam, now, setting);
                }
                // Duplicate health-check rows for this one serial are removed on every successful
                // heartbeat.
                counterHealthCheckService.RemoveDuplicatedCounterHealthCheckRow(new List<string> { cam.Serial });

                // The device receives the settings mapped earlier, the reboot flag as it was
                // before clearing, and "success".
                return Request.CreateResponse(HttpStatusCode.OK, new { result, rebootFlag, msg = "success" });
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ex);
            }
        }

        /// <summary>
        /// Records when the device reports being allocated. The latest allocation time is always
        /// overwritten, but the first allocation time is set only once.
        /// </summary>
        [HttpPost]
        [ActionName("UpdateAllocationDateTime")]
        public HttpResponseMessage UpdateAllocationDateTime([FromUri]string serial)
        {
            try
            {
                string decoded = Utility.DecodeSerial(serial);
                FFCamera cam = ffCameraService.GetCamera(c => c.Serial == decoded);
                if (cam != null)
                {
                    // The UTC time is formatted to milliseconds and then read back with
                    // Convert.ToDateTime. Precision below one millisecond is lost, and parsing
                    // follows the server's current culture.
                    cam.AllocationDateTime = Convert.ToDateTime(DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss.fff"));
                    // A year before 2000 counts as never allocated, which covers an unset DateTime
                    // (year 1). After the first write, later calls leave the value alone.
                    if (cam.CounterFirstAllocationDateTime.Year < 2000)
                    {
                        cam.CounterFirstAllocationDateTime = Convert.ToDateTime(DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss.fff"));
                    }
                    ffCameraService.UpdateCamera(cam);
                    return Request.CreateResponse(HttpStatusCode.OK, new { result = "OK" });
                }
                else
                {
                    // An unknown serial gets a 400 with a fixed message, and nothing is created.
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, new Exception("Camera Detail is NULL!"));
                }
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ex);
            }
        }

        /// <summary>
        /// Stores daily interface byte counts sent by the device, one row per serial and date. The
        /// same date sent again replaces the counts instead of adding a row.
        /// </summary>
        [HttpPost]
        [ActionName("UploadBandwidthMonitoring")]
        public HttpResponseMessage UploadBandwidthMonitoring([FromUri]string serial, List<BandwidthMonitoringViewModel> settings)
        {
            try
            {
                string decoded = Utility.DecodeSerial(serial);
                // A missing body gives 400. An empty list falls through and returns success with
                // an empty list.
                if (settings == null)
                {
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "bad request");
                }
                else
                {
                    foreach (var x in settings)
                    {
                        // CreatedDate and UpdatedDate start at a fixed early placeholder. An
                        // insert sets only CreatedDate to now, so a row that has never been
                        // updated keeps the placeholder UpdatedDate.
                        BandwidthMonitoring bm = new BandwidthMonitoring
                        {
                            Date = DateTime.Parse(x.Date),
                            Tx_Eth0 = x.Tx_Eth0,
                            Tx_Wlan0 = x.Tx_Wlan0,
                            Rx_Eth0 = x.Rx_Eth0,
                            Rx_Wlan0 = x.Rx_Wlan0,
                            SerialN = decoded,
                            CreatedDate = new DateTime(1990, 1, 1, 0, 0, 0),
                            UpdatedDate = new DateTime(1990, 1, 1, 0, 0, 0),
                        };

                        // Dates are matched exactly as parsed, so a different time of day in the
                        // string makes a separate row.
                        BandwidthMonitoring getBandwidthMonitoring = BandwidthMonitoringService.GetBandwidthMonitoring(c => c.Date == bm.Date && c.SerialN == decoded);
                        if (getBandwidthMonitoring == null)
                        {
                            bm.CreatedDate = System.DateTime.Now;
                            BandwidthMonitoringService.InsertBandwidthDailyUsage(bm);
                        }
                        else
                        {
                            getBandwidthMonitoring.Tx_Eth0 = x.Tx_Eth0;
                            getBandwidthMonitoring.Tx_Wlan0 = x.Tx_Wlan0;
                            getBandwidthMonitoring.Rx_Eth0 = x.Rx_Eth0;
                            getBandwidthMonitoring.Rx_Wlan0 = x.Rx_Wlan0;
                            getBandwidthMonitoring.UpdatedDate = System.DateTime.Now;
                            BandwidthMonitoringService.UpdateBandwidthDailyUsage(getBandwidthMonitoring);
                        }
                        // Status 1 marks the item as stored. The list sent back lets the device
                        // see which backlog entries went through, and an exception part way leaves
                        // earlier items saved but returns 400.
                        x.Status = 1;
                    }
                    return Request.CreateResponse(HttpStatusCode.OK, new { msg = "success", countingBackLog = settings });
                }
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ex);
            }
        }

        /// <summary>
        /// Logs each firmware or patch version the device reports, one row per serial and version.
        /// It then copies the upgrade times onto the camera, split into patch and firmware.
        /// </summary>
        [HttpPost]
        [ActionName("UploadFirmwarePatchLog")]
        public HttpResponseMessage UploadFirmwarePatchLog([FromUri]string serial, List<CounterFirmwarePatchLogViewModel> FirmwarePatchLogs)
        {
            try
            {
                // The fixed early values are defaults only. They reach the camera only for a kind
                // that appears in the list, because the matching flag guards each write.
                DateTime PatchUpgradedDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
                DateTime PatchUpgradedLocalDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
                DateTime FirmwareUgradedDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
                DateTime FirmwareUpgradedLocalDateTime = new DateTime(1990, 1, 1, 0, 0, 0);
                bool patchup = false;
                bool firmup = false;
                // A null list, an empty list or a missing serial each returns 400 before anything
                // is written.
                if (FirmwarePatchLogs == null || string.IsNullOrEmpty(serial))
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Null Object");

                if (!FirmwarePatchLogs.Any())
                    return Request.CreateErrorResponse(HttpStatusCode.BadRequest, "Null Object");

                string decoded = Utility.DecodeSerial(serial);

                foreach (CounterFirmwarePatchLogViewModel FirmwarePatchLog in FirmwarePatchLogs)
                {
                    CounterFirmwarePatchLog CounterPatchLog = new CounterFirmwarePatchLog
                    {
                        Serial = decoded,
                        UpdatedFirmwareVersionOrPatchVersion = FirmwarePatchLog.PatchVersion,
                        CounterDateTime = FirmwarePatchLog.UTCTime,
                        CounterLocalDateTime = FirmwarePatchLog.LocalTime,
                        UpdatedDateTime = DateTime.Now
                    };

                    // A version already logged for this serial has its two times refreshed, so
                    // uploading the same version again never makes a second row.
                    CounterFirmwarePatchLog checkCounterPatchLog = CounterFirmwarePatchLogService.GetMultipleCounterFirmwarePatchLog(x => x.Serial == decoded && x.UpdatedFirmwareVersionOrPatchVersion == FirmwarePatchLog.PatchVersion);
                    if (checkCounterPatchLog == null)
                        CounterFirmwarePatchLogService.InsertCounterFirmwarePatchLog(CounterPatchLog);
                    else
                    {
                        checkCounterPatchLog.CounterDateTime = FirmwarePatchLog.UTCTime;
                        checkCounterPatchLog.CounterLocalDateTime = FirmwarePatchLog.LocalTime;
                        CounterFirmwarePatchLogService.UpdateCounterFirmwarePatchLog(checkCounterPatchLog);
                    }

                    // The test is case-sensitive: only entries whose version contains lowercase
                    // "patch" count as patches, and anything else counts as firmware. When several
                    // entries share a kind, the last one in list order sets the camera times, not
                    // the latest time.
                    if (FirmwarePatchLog.PatchVersion.Contains("patch"))
                    {
                        PatchUpgradedDateTime = FirmwarePatchLog.UTCTime;
                        PatchUpgradedLocalDateTime = FirmwarePatchLog.LocalTime;
                        patchup = true;
                    }
                    else
                    {
                        FirmwareUgradedDateTime = FirmwarePatchLog.UTCTime;
                        FirmwareUpgradedLocalDateTime = FirmwarePatchLog.LocalTime;
                        firmup = true;
                    }

                    // UploadFlag 0 is returned in countingBackLog so the device can clear its
                    // pending entries.
                    FirmwarePatchLog.UploadFlag = 0;
                }

                FFCamera camera = ffCameraService.GetCamera(x => x.Serial == decoded);
                if (patchup)
                {
                    camera.PatchUpgradedDateTime = PatchUpgradedDateTime;
                    camera.PatchUpgradedLocalDateTime = PatchUpgradedLocalDateTime;

                }

                if (firmup)
                {
                    camera.FirmwareUgradedDateTime = FirmwareUgradedDateTime;
                    camera.FirmwareUpgradedLocalDateTime = FirmwareUpgradedLocalDateTime;
                }

                // The list always has at least one entry and each entry sets one of the two flags,
                // so this save always carries at least one new pair of times.
                ffCameraService.UpdateCamera(camera);

                return Request.CreateResponse(HttpStatusCode.OK, new { msg = "success", countingBackLog = FirmwarePatchLogs });
            }
            catch (Exception ex)
            {
                return Request.CreateErrorResponse(HttpStatusCode.BadRequest, ex);
            }
        }

        /// <summary>
        /// For each email subscription, every branch whose company code matches (except "New") has
        /// its "Store Weekly Report" rendered to PDF by an external phantomjs process. Each PDF
        /// that exists afterwards is mailed to the subscriber.
        /// </summary>
        [HttpGet]
        public HttpResponseMessage GenerateWeeklyReportPDF()
        {
            List<FFBranch> ffBranches = ffCompositeService.GetAllBranches();
            List<FFReport> ffReports = ffEmailReportService.GetFFReports();
            List<FFEmailReport> ffEmailReports = ffEmailReportService.GetFFEmailReports().ToList();

            foreach (var ffEmailReport in ffEmailReports)
            {
                string companyCodeReport = ffEmailReport.CompanyCode;
                foreach (var ffBranch in ffBranches)
                {
                    string companyCodeBranch = ffBranch.Company.CompanyCode;
                    if (companyCodeReport == companyCodeBranch)
                    {
                        if (companyCodeBranch == "New")
                        {
                            continue;
                        }
                        string companyName = companyService.GetCompany(companyCodeBranch).CompanyName;
                        string userName = userService.GetUser((long)ffEmailReport.UserId).UserName;
                        // The access token carries the branch's company, branch, user and company
                        // name with role "admin". It is passed to the render script so the report
                        // page can be opened without a login.
                        string token = Utility.EncryptAccessToken(companyCodeBranch, ffBranch.BranchCode, "", userName, companyName, "admin", 0);
                        string PhantomJSPath = System.Configuration.ConfigurationManager.AppSettings["PhantomjsPath"].ToString();
                        foreach (var ffReport in ffReports)
                        {
                            if (ffReport.ReportName != "Store Weekly Report")
                            {
                                continue;
                            }
                            // The arguments are the script name, the quoted report URL with
                            // status=pdf and branchId, the quoted output path and the token. In
                            // the file name ":" becomes "." and quotes are dropped, so branch
                            // "A:B" writes "Store Weekly Report-A.B.pdf" under FensaTix\Store
                            // Weekly Report\<company code>.
                            string PhantomJSComm = "generate_pdf.js " + "\"" + TormeToURLPDF + ffReport.Link + "&status=pdf" + "&branchId=" + ffBranch.ID + "\"" + " \"" + FensaTix + ffReport.ReportName + "\\" + companyCodeBranch + "\\" + ffReport.ReportName + "-" +
                                  ffBranch.BranchName.Replace(":", ".").Replace("\"", "") + ".pdf\" " + token;

                            Utility.CheckFunctionIsStillUsing("Action-GenerateWeeklyReportPDF", PhantomJSComm, "PhantomJSCheck");

                            ProcessStartInfo Info = new ProcessStartInfo(PhantomJSPath + "phantomjs");

                            Info.Arguments = PhantomJSComm;
                            Info.CreateNoWindow = true;
                            Info.UseShellExecute = false;
                            Info.WorkingDirectory = PhantomJSPath;

                            Process process = Process.Start(Info);
                            // The request thread waits for each render to finish before it mails,
                            // so the reports are built one after another.
                            process.WaitForExit();

                            if (!process.HasExited)
                                process.Kill();
                            try
                            {
                                // The file name is rebuilt with the literal report name. This
                                // matches the path passed to phantomjs because only the report
                                // named "Store Weekly Report" reaches this point.
                                string fn = FensaTix + "Store Weekly Report" + "\\" + companyCodeBranch + "\\" + "Store Weekly Report" + "-" + ffBranch.BranchName.Replace(":", ".").Replace("\"", "") + ".pdf";

                                // A render that wrote no file is skipped without error, and
                                // nothing is sent for that branch.
                                if (File.Exists(fn))
                                {
                                    MailMessage mail = new MailMessage();
                                    mail.From = new MailAddress(MailAddress);
                                    mail.To.Add(ffEmailReport.Email);
                                    SmtpClient client = new SmtpClient();
                                    mail.Attachments.Add(new Attachment(@fn));
                                    // SMTP settings come from controller members. The port must
                                    // fit Convert.ToInt16, or the exception below ends the whole
                                    // run.
                                    client.Port = Convert.ToInt16(MailPort);
                                    client.DeliveryMethod = SmtpDeliveryMethod.Network;
                                    client.UseDefaultCredentials = false;
                                    client.Host = MailServer;
                                    client.Credentials = new NetworkCredential(MailAddress, MailPassword);
                                    mail.Subject = "Fensatix Weekly Report (" + DateTime.Now.ToShortDateString() + ")";
                                    mail.Body = "Attached weekly report";
                                    client.Send(mail);
                                }


                            }
                            catch (Exception)
                            {
                                // Any mail failure ends the run with 500, so later subscriptions
                                // and branches are not processed in this call.
                                return Request.CreateResponse(HttpStatusCode.InternalServerError);
                            }
                        }
                    }
                }
            }

            return Request.CreateResponse(HttpStatusCode.OK);
        }

        /// <summary>
        /// Forwards a billing summary query to another project and passes the reply back unchanged.
        /// Any failure, or an empty reply, yields null instead of an error status.
        /// </summary>
        [HttpPost]
        public BillingSummaryListResponseViewModel GetBillingSummaryList()
        {


            BillingSummaryListResponseViewModel response = null;

            try
            {
                System.IO.Stream req = System.Web.HttpContext.Current.Request.InputStream;
                // The body is read from the raw request stream, which is first rewound to its
                // start so the whole JSON text is read.
                req.Seek(0, System.IO.SeekOrigin.Begin);
                string json = new System.IO.StreamReader(req, System.Text.Encoding.UTF8, true).ReadToEnd();

                GetBillingSummaryFilter filter = JsonConvert.DeserializeObject<GetBillingSummaryFilter>(json);


                using (var client = new WebClient())
                {
                    client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    client.Encoding = Encoding.UTF8;

                    try
                    {                        
                        // Utility.GetProjectURL(1) gives the base address, and isApi=true is sent
                        // with the re-serialized filter. A null filter throws here, is caught, and
                        // leaves the response null.
                        string jsonData = client.UploadString(Utility.GetProjectURL(1) + "/BusinessManagement/GetBillingSummaryList?isApi=true", "POST", filter.Serialize());

                        if (!string.IsNullOrEmpty(jsonData))
                        {
                            response = JsonConvert.DeserializeObject<BillingSummaryListResponseViewModel>(jsonData);
                        }
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }


            }
            catch (Exception ex)
            {

            }

            // The response is null unless the remote call returned non-empty JSON that
            // deserialized.
            return response;
}

/// <summary>
/// Same forwarding path as the summary action, but for billing detail lines: rewind and read the
/// body, relay it with isApi=true, and return the deserialized reply or null.
/// </summary>
[HttpPost]
        public BillingDetailListResponseViewModel GetBillingDetailList()
        {
            BillingDetailListResponseViewModel response = null;

            try
            {
                System.IO.Stream req = System.Web.HttpContext.Current.Request.InputStream;
                req.Seek(0, System.IO.SeekOrigin.Begin);
                string json = new System.IO.StreamReader(req, System.Text.Encoding.UTF8, true).ReadToEnd();

                GetBillingDetailsFilter filter = JsonConvert.DeserializeObject<GetBillingDetailsFilter>(json);


                using (var client = new WebClient())
                {
                    client.Headers.Add(HttpRequestHeader.ContentType, "application/json");
                    client.Encoding = Encoding.UTF8;

                    try
                    {
                        // The detail endpoint on the same base address gets the re-serialized
                        // detail filter, and an exception here leaves the response null.
                        string jsonData = client.UploadString(Utility.GetProjectURL(1) + "/BusinessManagement/GetBillingDetailList?isApi=true", "POST", filter.Serialize());

                        if (!string.IsNullOrEmpty(jsonData))
                        {
                            response = JsonConvert.DeserializeObject<BillingDetailListResponseViewModel>(jsonData);
                        }
                    }
                    catch (Exception ex)
                    {

                    }
                }


            }
            catch (Exception ex)
            {

            }

            // The caller receives null when the body, the remote call or the deserialization
            // fails.
            return response;
        }

    }

   

}
