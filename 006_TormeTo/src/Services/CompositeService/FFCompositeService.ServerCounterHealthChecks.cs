/*
 * Builds a health report for each camera the current user may see. Cameras are chosen by role and
 * by the companyCode argument. Then, in bulk, it loads each serial's newest error-free health
 * check since today, the camera settings, check logs from the last four hours, company records and
 * branch operating hours, and matches them to each camera by serial, ID, company code or branch.
 * For each camera it shifts the current UTC hour into the camera's time zone, decides whether the
 * branch is outside operating hours, and takes the status from the first test that matches. The
 * results are sorted with higher status codes first.
 */
using MongoDB.Driver.Linq;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using TormeTo.Helper;
using TormeTo.Enums;
using System.Collections;
using System.Data.Entity;
using MongoDB.Driver;


namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService: IFFCompositeService
    {
        /// <summary>
        /// Returns one CameraHealthCheckVM per selected camera. MyHelper.Role and
        /// MyHelper.CompanyCode decide which cameras are selected. For a superadmin, companyCode is
        /// matched against the camera's ResellerCompanyCode. For anyone else it is matched against
        /// CompanyCode, limited to cameras under the caller's own reseller code.
        /// </summary>
        public List<CameraHealthCheckVM> GetServerCounterHealthCheck(string companyCode)
        {
            // GetAllCameras.
            List<FFCamera> cams = new List<FFCamera>();

            List<Company> companyNames = null;
            // Fixed camera IDs returned for the "demo" role. That query does not filter on
            // CameraStatus.
            List<long> demoIds = new List<long>()
                {
                    609,
                    662,
                    663,
                    664
                };
            // DateTime.Today is local midnight. Health checks older than this are not loaded, and
            // a heartbeat older than this sends the camera into the failed branch.
            var timestampToday = Utility.ConvertToTimestamp(DateTime.Today);

            // Cutoff 18 hours before now in UTC. A camera with a health check from today still
            // fails if its heartbeat is older than this.
            var timestampYesterday = Utility.ConvertToTimestamp(DateTime.UtcNow.AddHours(-18));
            // This is a DateTime rather than a numeric timestamp, because it is compared with the
            // check logs' TimeLogged.
            var fourHoursAgoTimestamp = DateTime.UtcNow.AddHours(-4);
            // Set to true when the camera's branch is on a day off or outside its hours. It only
            // changes the result for cameras whose heartbeat falls within the day before today's
            // start.
            bool bypass = false;
            // The role branches are tested in order and the first match wins. A non-superadmin who
            // passes a companyCode takes the third branch, whatever their role.
            if (MyHelper.Role == "superadmin" && companyCode == null)
            {
                // Superadmin with no code gets every active camera that has a branch code, except
                // those whose company code is "New".
                cams = ffCameraService.GetCameras(c => c.CameraStatus == 1 && c.CompanyCode != "New" && c.BranchCode != null).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }
            else if (MyHelper.Role == "superadmin" && companyCode != null)
            {
                cams = ffCameraService.GetCameras(c => c.CameraStatus == 1 && c.ResellerCompanyCode == companyCode).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }
            else if (companyCode != null)
            {
                // A company code is honoured only where the camera's reseller is the caller's own
                // company.
                cams = ffCameraService.GetCameras(c => c.CameraStatus == 1 && c.CompanyCode == companyCode && c.ResellerCompanyCode == MyHelper.CompanyCode).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();

            }
            else if (MyHelper.Role == "reseller")
            {
                // Resellers walk from their companies to those companies' branches and then to
                // each branch's cameras. This path applies no CameraStatus filter.
                List<Company> companyIds = new List<Company>();
                List<FFBranch> branchIds = new List<FFBranch>();
                // Only ID is read from these projected companies, to look up branches.
                companyIds = companyService.GetCompanyByResellerCompanyCode(MyHelper.CompanyCode)
        .Select(s => new Models.Company()
        {
            CompanyName = s.CompanyName,
            ID = s.ID
        }).ToList();
                List<FFBranch> lstBranches = new List<FFBranch>();
                foreach (var c in companyIds)
                {
                    // Runs one branch query per company and gathers the results into a single
                    // list.
                    lstBranches.AddRange(ffBranchService.GetBranches(w => w.CompanyId == c.ID));
                }
                branchIds = lstBranches
                .Select(s => new Models.FFBranch()
                {
                    BranchName = s.BranchName,
                    CompanyId = s.CompanyId,
                    ID = s.ID,
                    BranchCode = s.BranchCode
                }).ToList();

                foreach (var b in branchIds)
                {
                    // Runs one query per branch and copies each camera into a new FFCamera.
                    // AddRange enumerates the projection straight away.
                    var camLists = ffCameraService.GetAllCamerasByBranchId(b.ID)
       .Select(s => new Models.FFCamera()
       {
           BranchId = s.BranchId,
           BranchCode = s.BranchCode,
           BranchName = s.BranchName,
           IP = s.IP,
           Port = s.Port,
           ExternalIP = s.ExternalIP,
           ExternalPort = s.ExternalPort,
           CameraName = s.CameraName,
           Username = s.Username,
           Password = s.Password,
           CameraFirmwareVersion = s.CameraFirmwareVersion,
           CameraStatus = s.CameraStatus,
           HTTPS = s.HTTPS,
           CameraModel = s.CameraModel,
           DSTValue = s.DSTValue,
           DateUpdated = s.DateUpdated,
           CompanyCode = s.CompanyCode,
           CounterCameraType = s.CounterCameraType,
           systemCountJson = s.systemCountJson,
           isCountInAllowUp = s.isCountInAllowUp,
           Serial = s.Serial,
           UpdatedDateTime = s.UpdatedDateTime,
           UserId = s.UserId,
           CompanySerial = s.CompanySerial,
           UserRemarks = s.UserRemarks,
           Comment = s.Comment,
           Server = s.Server,
           ZoneId = s.ZoneId,
           HealthCheckStatus = s.HealthCheckStatus,
           LastHeartBeat = s.LastHeartBeat,
           ResellerCompanyCode = s.ResellerCompanyCode,
           ID = s.ID
       });
                    cams.AddRange(camLists);

                }
                // Cameras arrive grouped by branch, so they are sorted here to match the ordering
                // of the other role branches.
                cams = cams.OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }
            else if (MyHelper.Role == "demo")
            {
                // The demo role sees only the fixed IDs above.
                cams = ffCameraService.GetCameras(c => demoIds.Contains(c.ID)).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }
            else if (MyHelper.Role == "admin")
            {
                cams = ffCameraService.GetCameras(c => c.CameraStatus == 1 && c.CompanyCode == MyHelper.CompanyCode).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }
            else
            {
                // Other roles are limited to their own company. The user's branch access is mapped
                // through AutoMapper, and only cameras whose BranchCode appears in branchCodes are
                // kept.
                var user = userService.GetUser(MyHelper.UserName);
                UserAccessVM userAccess = AutoMapper.Mapper.Map<UserAccessVM>(user.FFBranchAccess);
                cams = ffCameraService.GetCameras(c => c.CameraStatus == 1 && c.CompanyCode == MyHelper.CompanyCode && userAccess.branchCodes.Contains(c.BranchCode)).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();

            }
            // May hold repeated codes. They are used only as a Contains filter for the company
            // lookup.
            var getCompanyCode = cams.Select(h => h.CompanyCode).ToList();   
            companyNames = companyService.GetMany(cs => getCompanyCode.Contains(cs.CompanyCode)).ToList();

            // Get all health checks
            var cids = cams.Select(c => c.Serial).ToList();
            // Keeps health checks that have a Code, a timestamp since timestampToday, ErrorType 0
            // and a selected serial. Grouping by Serial and taking the highest ID keeps one record
            // per camera: a serial with rows 10 and 15 keeps row 15.
            IEnumerable<FFCounterCameraHC> groupHealth = peltaRaHealthChecksService.GetHealthChecks(hc => hc.Code != null && hc.Timestamp >= timestampToday && hc.ErrorType == 0 && cids.Contains(hc.Serial)).GroupBy(g=>new {
                g.Serial
            }).Select(s => s.OrderByDescending(o => o.ID).First());

            // Copied into a materialised list so that the per-camera Find below searches memory.
            List<FFCounterCameraHC> healthChecks = groupHealth.Select(hcheck => new FFCounterCameraHC()
            {
                Code = hcheck.Code,
                Name = hcheck.Name,
                BranchName = hcheck.BranchName,
                CompanyCode = hcheck.CompanyCode,
                Mac = hcheck.Mac,
                Timestamp = hcheck.Timestamp,
                ExternalIP = hcheck.ExternalIP,
                ExternalPort = hcheck.ExternalPort,
                InternalIP = hcheck.InternalIP,
                Gateway = hcheck.Gateway,
                Temp = hcheck.Temp,
                Raspicam = hcheck.Raspicam,
                Memory = hcheck.Memory,
                Storage = hcheck.Storage,
                CountingData = hcheck.CountingData,
                WifiData = hcheck.WifiData,
                NTP = hcheck.NTP,
                Softether = hcheck.Softether,
                LastBoot = hcheck.LastBoot,
                Version = hcheck.Version,
                DHCP = hcheck.DHCP,
                IsVideoUploaded = hcheck.IsVideoUploaded,
                Serial = hcheck.Serial,
                cameraError = hcheck.cameraError
            }).ToList();

            // Camera IDs join to settings. Serials join to check logs and health checks.
            List<long> camIDs = cams.Select(c => c.ID).ToList();
            List<string> serials = cams.Select(c => c.Serial).ToList();

            // Get Camera Settings
            var camerasList = ffCameraSettingService.GetCameraSettings(sett => camIDs.Contains(sett.CameraId)).ToList();

            // Get Check Logs
            var checkLogs = ffCameraCheckLogService.GetCheckLogs(cl => serials.Contains(cl.Serial) && cl.TimeLogged > fourHoursAgoTimestamp);

            // Initialize CameraHealthCheckVM - for ViewModel
            List<CameraHealthCheckVM> checkVMs = new List<CameraHealthCheckVM>();

            // Loads operating hours for all branches whose start or end hour is not midnight.
            // Branches with no row here are never bypassed.
            var hrs = ffBranchOperatingHourService.GetBranchOperatingHour(o => o.StartTime.Hour != 0 || o.EndTime.Hour != 0);
            foreach (FFCamera cam in cams)
            {
                // Declare VM
                CameraHealthCheckVM ch = new CameraHealthCheckVM();
                // tmz holds "tmz", a sign, then the hours. hour starts as the UTC hour and is
                // shifted to the camera's local hour.
                string tmz = "";
                int hour = DateTime.UtcNow.Hour;
                // Get Match Camera
                ch.Camera = cam;

                // Get Match HealthChecks
                ch.HealthCheckFull = healthChecks.Find(hc => hc.Serial == cam.Serial);
                // Get Match Check Logs
                ch.CheckLogs = checkLogs.Where(cl => cl.Serial == cam.Serial).ToList();

                // Initialize Health Check
                ch.HealthCheckStatus = new CameraHealthCheckStatus();

                // Get Match Camera Settings
                ch.CameraSettings = camerasList.Find(sett => sett.CameraId == cam.ID);
                // This can be null when no company record matches. It is replaced with an empty
                // Company further down.
                ch.Companies = companyNames.Find(com => com.CompanyCode == cam.CompanyCode);

                // When a camera has no time zone, hour stays in UTC for the operating-hours test.
                if (ch.CameraSettings.TimeZone != null)
                {
                    // Values already stored in tmz form are used as they are.
                    if (ch.CameraSettings.TimeZone.Contains("tmz"))
                    {
                        tmz = ch.CameraSettings.TimeZone;
                    }
                    else
                    {
                        TimeZoneInfo timezone = Utility.OlsonTimeZoneToTimeZoneInfo(ch.CameraSettings.TimeZone);
                        // Fractional offsets are written as decimal hours, for example +5:30
                        // becomes "tmz+5.5". The parsing below truncates the fraction, so only
                        // whole hours move the clock.
                        // Examples: +10:00 gives "tmz+10" (6 chars), +8:00 gives "tmz+8" (5
                        // chars), and an unknown zone gives "tmz+0".
                        tmz = Utility.ToTmzOffset(timezone);
                    }

                    // The string length selects the parser. Six characters hold a two-digit hour
                    // at index 4, and seven hold a decimal hour such as "5.5". Anything shorter
                    // takes the single-digit path below.
                    if (tmz.Length >= 6)
                    {
                        string hourstr = "";
                        int value = 0;
                        if (tmz.Length == 6)
                        {
                            // Example: "tmz+10" reads "10" and gives 10.
                            hourstr = tmz.Substring(4, 2);
                            value = Int32.Parse(hourstr);
                        }
                        else if (tmz.Length == 7)
                        {
                            hourstr = tmz.Substring(4, 3);
                            value = (int)Convert.ToDouble(hourstr);

                        }


                        // Index 3 always holds the sign, because the "tmz" prefix is three
                        // characters.
                        if (tmz[3].ToString() == "+")
                        {
                            // Wraps into 0–23. Example: UTC 20 with "tmz+10" gives 30, and 30 − 24
                            // = 6.
                            hour = hour + value;

                            if (hour == 24)
                            {
                                hour = 0;
                            }
                            else if (hour > 24)
                            {
                                hour = hour - 24;
                            }
                            else if (hour < 0)
                            {
                                hour = hour + 24;
                            }
                        }
                        else if (tmz[3].ToString() == "-")
                        {
                            // Example: UTC 3 with "tmz-10" gives −7, and −7 + 24 = 17.
                            hour = hour - value;
                            if (hour == 24)
                            {
                                hour = 0;
                            }
                            else if (hour > 24)
                            {
                                hour = hour - 24;
                            }
                            else if (hour < 0)
                            {
                                hour = hour + 24;
                            }

                        }

                    }

                    else
                    {
                        // Five-character form with a single-digit hour at index 4. Example:
                        // "tmz-8" at UTC 2 gives −6, which wraps to 18.
                        if (tmz[3].ToString() == "+")
                        {
                            int value = Int32.Parse(tmz[4].ToString());

                            hour = hour + value;

                            if (hour == 24)
                            {
                                hour = 0;
                            }
                            else if (hour > 24)
                            {
                                hour = hour - 24;
                            }
                            else if (hour < 0)
                            {
                                hour = hour + 24;
                            }
                        }
                        else if (tmz[3].ToString() == "-")
                        {
                            int value = Int32.Parse(tmz[4].ToString());

                            hour = hour - value;
                            if (hour == 24)
                            {
                                hour = 0;
                            }
                            else if (hour > 24)
                            {
                                hour = hour - 24;
                            }
                            else if (hour < 0)
                            {
                                hour = hour + 24;
                            }
                        }

                    }

                }
                // Compares whole local hours, and both ends are inclusive. With hours 9–18, a
                // local hour of 18 is not bypassed but 19 is. A day off always bypasses.
                if (hrs != null && hrs.Count > 0)
                {
                    var ophrs = hrs.Find(o => o.BranchId == cam.BranchId);
                    if (ophrs != null)
                    {
                        if (ophrs.isDayOff)
                        {
                            bypass = true;
                        }
                        else if (ophrs.StartTime.Hour == 0 && ophrs.EndTime.Hour == 0)
                        {
                            bypass = false;
                        }
                        else if (ophrs.StartTime.Hour > hour || ophrs.EndTime.Hour < hour)
                        {
                            bypass = true;
                        }
                    }
                    else
                    {
                        bypass = false;
                    }
                }
                // Ensures ch.Companies is never null in the returned view models.
                if (ch.Companies == null)
                {
                    ch.Companies = new Company();
                }
                // Detect issues

                if (ch.HealthCheckFull == null || cam.LastHeartBeat < timestampToday)
                {
                    // Status codes used below: 3 means no heartbeat ever, 2 means failed, 1 means
                    // warning, and 0 means outside operating hours. Every camera in this branch
                    // keeps the Status text "Failed", even when its code ends up as 1 or 0.
                    ch.HealthCheckStatus.Status = "Failed";
                    // A LastHeartBeat of 0 means no heartbeat has ever been recorded.
                    if (cam.LastHeartBeat == 0) { 
                        ch.HealthCheckStatus.StatusCode = 3;
                        ch.HealthCheckStatus.Message = "Failed: No recent heartbeat received.";
                    }
                    else { 
                    if (!String.IsNullOrEmpty(cam.CameraFirmwareVersion))
                        ch.HealthCheckStatus.Version = cam.CameraFirmwareVersion;
                    ch.HealthCheckStatus.StatusCode = 2;
                    // Checks for more than a full day before local midnight. Example: a heartbeat
                    // 90000 seconds before timestampToday exceeds 86400 and is reported with its
                    // date. A newer heartbeat falls through to the operating-hours test.
                    if ((timestampToday - cam.LastHeartBeat) > (24 * 3600))
                        ch.HealthCheckStatus.Message = "Failed: No heartbeat since " + Utility.ConvertToDateTime(cam.LastHeartBeat).ToString("yyyy-MM-dd") + ".";

                    else {
                            if (bypass)
                            {
                                ch.HealthCheckStatus.Message = "Not in Operating Hour";
                                ch.HealthCheckStatus.StatusCode = 0;
                            }
                            else
                            {
                                // Inside operating hours, a heartbeat from before today is a
                                // warning with the placeholder message "*".
                                ch.HealthCheckStatus.Message = "*";
                                ch.HealthCheckStatus.StatusCode = 1;
                            }
                        }
                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(cam.CameraFirmwareVersion))
                        ch.HealthCheckStatus.Version = cam.CameraFirmwareVersion;

                    // From here on, only the first test that matches sets the status. A camera
                    // with both low memory and no counting data reports only the memory. A camera
                    // that passes every test gets no status text or message here.
                    if (cam.LastHeartBeat < timestampYesterday)
                    {
                        ch.HealthCheckStatus.StatusCode = 2;
                        ch.HealthCheckStatus.Status = "Failed";
                        ch.HealthCheckStatus.Message = "Failed: No heartbeat since " + Utility.ConvertToDateTime(cam.LastHeartBeat).ToString("yyyy-MM-dd") + ".";
                    }
                    else if (!ch.HealthCheckFull.Raspicam)
                    {
                        // Raspicam false means the counting program is not running.
                        ch.HealthCheckStatus.StatusCode = 2;
                        ch.HealthCheckStatus.Status = "Failed";
                        ch.HealthCheckStatus.Message = "Failed: Counting program is not running.";
                    }
                    else if (ch.HealthCheckFull.Memory != 0 && ch.HealthCheckFull.Memory * 0.000128 < 10)
                    {
                        // A Memory of 0 skips this test. Example: 50000 × 0.000128 = 6.4, which is
                        // below 10, so the message reads "6MB".
                        ch.HealthCheckStatus.Status = "Warning";
                        ch.HealthCheckStatus.StatusCode = 1;
                        ch.HealthCheckStatus.Message = "Warning: Low memory available: " + ((int)Math.Round(ch.HealthCheckFull.Memory * 0.000128)) + "MB";
                    }
                    else if (ch.HealthCheckFull.Storage != 0 && ch.HealthCheckFull.Storage / 1000000 < 100)
                    {
                        // A Storage of 0 is skipped. Example: 80000000 / 1000000 = 80, which is
                        // below 100, so the warning reads "80MB".
                        ch.HealthCheckStatus.Status = "Warning";
                        ch.HealthCheckStatus.StatusCode = 1;
                        ch.HealthCheckStatus.Message = "Warning: Low storage available: " + ch.HealthCheckFull.Storage / 1000000 + "MB";
                    }
                    else if (ch.HealthCheckFull.CountingData == false)
                    {
                        ch.HealthCheckStatus.Status = "Warning";
                        ch.HealthCheckStatus.StatusCode = 1;
                        ch.HealthCheckStatus.Message = "Warning: No Counting Data.";
                    }
                    else if (ch.HealthCheckFull.WifiData == false)
                    {
                        ch.HealthCheckStatus.Status = "Warning";
                        ch.HealthCheckStatus.StatusCode = 1;
                        ch.HealthCheckStatus.Message = "Warning: No Wifi Data.";
                    }
                    else if (ch.CheckLogs.Count() > 10)
                    {
                        // Each check log in the last four hours counts as a restart. Eleven or
                        // more raise this warning.
                        ch.HealthCheckStatus.Status = "Warning";
                        ch.HealthCheckStatus.StatusCode = 1;
                        ch.HealthCheckStatus.Message = "Warning: Counter / Counting program restarted " + ch.CheckLogs.Count() + " times in the past 4 hours.";
                    }
                    else if (ch.CameraSettings.Recording && !ch.HealthCheckFull.IsVideoUploaded)
                    {
                        // Checked only when recording is enabled in the camera's settings.
                        ch.HealthCheckStatus.Status = "Warning";
                        ch.HealthCheckStatus.StatusCode = 1;
                        ch.HealthCheckStatus.Message = "Warning: No video uploaded.";
                    }
                }


                // The view model is added whether or not any issue was found.
                checkVMs.Add(ch);
                // Reset so the next camera does not inherit this one's bypass when no
                // operating-hours row sets it.
                bypass = false;

            }

            List<CameraHealthCheckVM> viewReturn;
            // Superadmins and company "1" sort first by the camera's stored HealthCheckStatus,
            // descending. Everyone else starts from the computed status code. Both orderings then
            // sort by reseller, message (descending), branch and camera name.
            if (MyHelper.Role == "superadmin" || MyHelper.CompanyCode == "1")
                viewReturn = checkVMs.OrderByDescending(hc => hc.Camera.HealthCheckStatus).ThenByDescending(hc => hc.HealthCheckStatus.StatusCode).ThenBy(hc => hc.Camera.ResellerCompanyCode).ThenByDescending(hc => hc.HealthCheckStatus.Message).ThenBy(hc => hc.Camera.BranchName).ThenBy(hc => hc.Camera.CameraName).ToList();
            else
                viewReturn = checkVMs.OrderByDescending(hc => hc.HealthCheckStatus.StatusCode).ThenBy(hc => hc.Camera.ResellerCompanyCode).ThenByDescending(hc => hc.HealthCheckStatus.Message).ThenBy(hc => hc.Camera.BranchName).ThenBy(hc => hc.Camera.CameraName).ThenBy(hc=>hc.Camera.ResellerCompanyCode).ToList();
            // The result is an empty list when no cameras were selected.
            return viewReturn;
        }
    }
}
