/*
 * Builds a health status list for the counter cameras the current user may see, with one entry per
 * camera. Camera rows are loaded first. Today's error-free heartbeat records are then grouped per
 * branch code, company code and camera name, and each group is reduced to the fields of its latest
 * record. Camera settings and the past four hours of restart logs are loaded by the cameras' IDs
 * and serials, and cameras with no heartbeat today get an all-time lookup for their last record.
 * Each camera is graded by a chain of checks, and the list is returned with the highest status
 * codes first.
 */
using TormeTo.Helper;
using TormeTo.Models;
using TormeTo.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace TormeTo.Services.CompositeService
{
    public partial class FFCompositeService : IFFCompositeService
    {
        public List<CameraHealthCheckVM> GetCameraHealthChecks()
        {
            // Each of the three role branches below assigns this list, sorted by branch name and
            // then camera name.
            List<FFCamera> cameras = null;
            List<long> demoIds = new List<long>();
            // Fixed camera IDs that the demo role is limited to, whatever their status or company.
            demoIds.Add(303); demoIds.Add(410); demoIds.Add(397); demoIds.Add(398); demoIds.Add(395); demoIds.Add(407);

            var timestampToday = Utility.ConvertToTimestamp(DateTime.Today);
            // Heartbeats older than this count as stale. It is one hour and forty-five minutes
            // before now in UTC: two hours back, then fifteen minutes forward.
            var serverDownTimestamp = Utility.ConvertToTimestamp(DateTime.UtcNow.AddHours(-2).AddMinutes(15));
            // Kept as a DateTime rather than a converted timestamp, because it is compared with
            // the restart logs' TimeLogged value.
            var fourHoursAgoTimestamp = DateTime.UtcNow.AddHours(-4);
            
            // Superadmins and company "1" see every active camera with a branch code, except those
            // in the "New" company. Other users see only active cameras of their own company.
            if (MyHelper.Role == "superadmin" || MyHelper.CompanyCode == "1")
            {
                cameras = ffCameraService.GetCameras(c => c.CameraStatus == 1 && c.CompanyCode != "New" && c.BranchCode != null).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }
            else if (MyHelper.Role == "demo")
            {
                // Demo users get the fixed ID list with no status filter, so inactive demo cameras
                // are listed too.
                cameras = ffCameraService.GetCameras(c => demoIds.Contains(c.ID)).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }
            else
            {
                // Ordinary users: only cameras with CameraStatus 1 whose company code equals the
                // user's.
                cameras = ffCameraService.GetCameras(c => c.CameraStatus == 1 && c.CompanyCode == MyHelper.CompanyCode).OrderBy(c => c.BranchName).ThenBy(c => c.CameraName).ToList();
            }


            /* Get All HealthChecks since today of following cameras */
            var healthCheck = peltaRaHealthChecksService.GetHealthChecks(hc => hc.CompanyCode != "New" && hc.Code != null && hc.Timestamp > timestampToday && hc.ErrorType == 0).GroupBy(g => new { g.Code, g.CompanyCode, g.Name }).Select(hcheck => new FFCounterCameraHC()
            {
                Code = hcheck.FirstOrDefault().Code,
                Name = hcheck.FirstOrDefault().Name,
                BranchName = hcheck.FirstOrDefault().BranchName,
                CompanyCode = hcheck.FirstOrDefault().CompanyCode,
                Mac = hcheck.FirstOrDefault().Mac,
                Timestamp = hcheck.Max(h => h.Timestamp),

                ExternalIP = hcheck.Where(h=>h.Timestamp == hcheck.Max(hcc=>hcc.Timestamp)).Select(ts => new { ExternalIP = ts.ExternalIP }).FirstOrDefault().ExternalIP,
                ExternalPort = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { ExternalPort = ts.ExternalPort }).FirstOrDefault().ExternalPort,
                InternalIP = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { InternalIP = ts.InternalIP }).FirstOrDefault().InternalIP,
                Gateway = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { Gateway = ts.Gateway }).FirstOrDefault().Gateway,
                Temp = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { Temp = ts.Temp }).FirstOrDefault().Temp,

                Raspicam = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { Raspicam = ts.Raspicam }).FirstOrDefault().Raspicam,
                Memory = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { Memory = ts.Memory }).FirstOrDefault().Memory,
                Storage = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { Storage = ts.Storage }).FirstOrDefault().Storage,
                CountingData = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { CountingData = ts.CountingData }).FirstOrDefault().CountingData,
                WifiData = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { WifiData = ts.WifiData }).FirstOrDefault().WifiData,
                NTP = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { NTP = ts.NTP }).FirstOrDefault().NTP,

                Softether = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { Softether = ts.Softether }).FirstOrDefault().Softether,
                LastBoot = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { LastBoot = ts.LastBoot }).FirstOrDefault().LastBoot,
                Version = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { Version = ts.Version }).FirstOrDefault().Version,

                DHCP = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { DHCP = ts.DHCP }).FirstOrDefault().DHCP,


                IsVideoUploaded = hcheck.Where(h => h.Timestamp == hcheck.Max(hcc => hcc.Timestamp)).Select(ts => new { IsVideoUploaded = ts.IsVideoUploaded }).FirstOrDefault().IsVideoUploaded
            }).ToList();

            // IDs and serials feed the Contains filters below, so settings and logs are fetched in
            // one query each instead of one per camera.
            var camIDs = cameras.Select(c => c.ID).ToList();
            var serials = cameras.Select(c => c.Serial).ToList();


            // Each camera takes the first setting whose CameraId matches its ID; later duplicates
            // are ignored.
            List<FFCameraSetting> camSettings = ffCameraSettingService.GetCameraSettings(sett => camIDs.Contains(sett.CameraId)).ToList();

            /*Get all camera Reset 4 hours ago*/
            IEnumerable<FFCameraCheckLog> ccLogs = ffCameraCheckLogService.GetCheckLogs(cl => serials.Contains(cl.Serial) && cl.TimeLogged > fourHoursAgoTimestamp);

            /*if HealthCheck is null then camera never updated, can be missing due to difference of 'InternalIP*/
            var missingHC = cameras.Where(c => !healthCheck.Any(hc => hc.Name == c.CameraName && hc.Code == c.BranchCode && hc.CompanyCode == c.CompanyCode )).Select(mhc => new { mhc.CameraName, mhc.BranchCode, mhc.CompanyCode }).ToList();
            // The three lists are matched independently, so the query below can return rows whose
            // name, branch and company come from different cameras. This is harmless, because the
            // lookup in the loop matches all three fields together.
            List<string> missingHCNames = missingHC.Select(c => c.CameraName).ToList();
            List<string> missingHCBranch = missingHC.Select(c => c.BranchCode).ToList();
            List<string> missingHCCompany = missingHC.Select(c => c.CompanyCode).ToList();
            // This query has no timestamp filter. For each missing camera it finds the latest
            // error-free heartbeat ever recorded and that record's version, which decides between
            // status 3 and status 2 below.
            var missingHCDetails = peltaRaHealthChecksService.GetHealthChecks(c => missingHCNames.Contains(c.Name) && missingHCBranch.Contains(c.Code) && missingHCCompany.Contains(c.CompanyCode) && c.ErrorType == 0).GroupBy(g => new { g.Code, g.CompanyCode, g.Name }).Select(md => new { CameraName = md.FirstOrDefault().Name, BranchCode = md.FirstOrDefault().Code, CompanyCode = md.FirstOrDefault().CompanyCode, Timestamp = md.Max(m => m.Timestamp), Version = md.Where(h => h.Timestamp == md.Max(hcc => hcc.Timestamp)).Select(ts => new { Version = ts.Version }).FirstOrDefault().Version }).ToList();

            // One view model per camera, built in the order the cameras were loaded and re-sorted
            // at the end.
            List<CameraHealthCheckVM> healthChecks = new List<CameraHealthCheckVM>();
            foreach (FFCamera cam in cameras)
            {
                CameraHealthCheckVM hcStatus = new CameraHealthCheckVM();
                hcStatus.Camera = cam;
                // Heartbeats are matched by company code, branch code and camera name, not by
                // camera ID. Find returns null when nothing matched today, and that sends the
                // camera into the failed branch.
                hcStatus.HealthCheckFull = healthCheck.Find(hc => hc.CompanyCode == cam.CompanyCode && hc.Code == cam.BranchCode && hc.Name == cam.CameraName);
                // Counts every restart log for this serial in the four-hour window; more than five
                // gives the restart warning.
                hcStatus.CheckLogs = ccLogs.Where(cl => cl.Serial == cam.Serial).ToList();
                hcStatus.HealthCheckStatus = new CameraHealthCheckStatus();
                hcStatus.CameraSettings = camSettings.Find(sett => sett.CameraId == cam.ID);

                // No heartbeat today: the camera always fails, and the all-time lookup decides
                // which failure code it gets.
                if (hcStatus.HealthCheckFull == null)
                {
                    var missHCdata = missingHCDetails.Find(md => md.BranchCode == cam.BranchCode && md.CameraName == cam.CameraName && md.CompanyCode == cam.CompanyCode);
                    hcStatus.HealthCheckStatus.Status = "Failed";
                    if (missHCdata == null)
                    { //NO HC EVER RECEIVED
                        // Code 3 is the highest code and sorts to the top of the result.
                        hcStatus.HealthCheckStatus.StatusCode = 3;
                        hcStatus.HealthCheckStatus.Message = "Failed: No recent hearbeat received.";
                    }
                    else
                    { //NO HC SINCE TODAY
                        // Version is only copied when it is non-empty; otherwise it keeps whatever
                        // the new status object holds.
                        if (!string.IsNullOrEmpty(missHCdata.Version))
                            hcStatus.HealthCheckStatus.Version = missHCdata.Version;
                        hcStatus.HealthCheckStatus.StatusCode = 2;
                        hcStatus.HealthCheckStatus.Message = "Failed: No hearbeat since " + Utility.ConvertToDateTime(missHCdata.Timestamp).ToString("dd-MM-yyyy") + ".";
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(hcStatus.HealthCheckFull.Version))
                        hcStatus.HealthCheckStatus.Version = hcStatus.HealthCheckFull.Version;
                    // Only the first matching check in this chain sets the status. If none match,
                    // the camera keeps a default CameraHealthCheckStatus.
                    if (hcStatus.HealthCheckFull.Timestamp < serverDownTimestamp)
                    { //NO RECENT HEARTBEAT.
                        hcStatus.HealthCheckStatus.StatusCode = 2;
                        hcStatus.HealthCheckStatus.Status = "Failed";
                        hcStatus.HealthCheckStatus.Message = "Failed: No hearbeat since " + Utility.ConvertToDateTime(hcStatus.HealthCheckFull.Timestamp).ToString("dd-MM-yyyy") + ".";
                    }
                    else if (!hcStatus.HealthCheckFull.Raspicam)
                    { //CounterCam not running
                        hcStatus.HealthCheckStatus.StatusCode = 2;
                        hcStatus.HealthCheckStatus.Status = "Failed";
                        hcStatus.HealthCheckStatus.Message = "Failed: Counting program is not running.";
                    }
                    else if (hcStatus.HealthCheckFull.Memory != 0 && (hcStatus.HealthCheckFull.Memory * 0.000128) < 10)
                    { //Memory Low - 10 MB
                        hcStatus.HealthCheckStatus.Status = "Warning";
                        hcStatus.HealthCheckStatus.StatusCode = 1;
                        hcStatus.HealthCheckStatus.Message = "Warning: Low memory available: " + (int)Math.Round(hcStatus.HealthCheckFull.Memory * 0.000128) + "MB";
                    }
                    else if (hcStatus.HealthCheckFull.Storage != 0 && (hcStatus.HealthCheckFull.Storage / 1000000) < 100)
                    { //Storage Low - 100 MB
                        hcStatus.HealthCheckStatus.Status = "Warning";
                        hcStatus.HealthCheckStatus.StatusCode = 1;
                        hcStatus.HealthCheckStatus.Message = "Warning: Low storage available: " + (hcStatus.HealthCheckFull.Storage / 1000000) + "MB";
                    }
                    else if (hcStatus.CheckLogs.Count() > 5)
                    { //CounterCam or CountingProgram restarted more than 5 times in past 4 hours
                        hcStatus.HealthCheckStatus.Status = "Warning";
                        hcStatus.HealthCheckStatus.StatusCode = 1;
                        hcStatus.HealthCheckStatus.Message = "Warning: Counter / Counting program restarted " + hcStatus.CheckLogs.Count() + " times in the past 4 hours.";
                    }
                    else if (hcStatus.CameraSettings.Recording && !hcStatus.HealthCheckFull.IsVideoUploaded)
                    { //Cannot upload video
                        hcStatus.HealthCheckStatus.Status = "Warning";
                        hcStatus.HealthCheckStatus.StatusCode = 1;
                        hcStatus.HealthCheckStatus.Message = "Warning: Cannot upload video to server.";
                    }
                    else if (hcStatus.HealthCheckFull.Temp != "")
                    {
                        var tempInDouble = Convert.ToDouble(hcStatus.HealthCheckFull.Temp);
                        if (tempInDouble > 70)
                        {
                            hcStatus.HealthCheckStatus.Status = "Warning";
                            hcStatus.HealthCheckStatus.StatusCode = 1;
                            hcStatus.HealthCheckStatus.Message = "Warning: Temperature above 70 degrees";
                        }
                    }
                }
                // Every camera is added, including those with no failure or warning set.
                healthChecks.Add(hcStatus);
            }
            // Highest codes come first (3, then 2, then 1). Ties are ordered by message text, then
            // branch name, then camera name, so cameras with the same fault sit together.
            var sortedHealthChecks = healthChecks.OrderByDescending(hc => hc.HealthCheckStatus.StatusCode).ThenBy(hc => hc.HealthCheckStatus.Message).ThenBy(hc=> hc.Camera.BranchName).ThenBy(hc => hc.Camera.CameraName).ToList();
            return sortedHealthChecks;
        }
    }
}
