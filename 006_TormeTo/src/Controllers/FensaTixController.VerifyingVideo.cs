/*
 * Builds the video verification page for one camera by loading its health-check, branch and
 * operating-hour data into ViewBag and returning its scheduled verification videos as the model.
 * Each video's system counts are read from a counting-data text file on a remote domain or the
 * local server, summed and scaled by the camera's scaling factor. Its manual counts are scaled the
 * same way, and in and out accuracies are derived from the pair. Each video is then checked for a
 * playable recording, locally first and then through the current domain, and any failure in the
 * action is logged to a file before a bare view is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Dynamic;
using System.Net.Mail;
using System.Data.Entity;
using TormeTo.Helper;
using TormeTo.Models;
using QRCoder;
using System.IO;
using WinSCP;
using TormeTo.Services.SingularService;
using Newtonsoft.Json;
using TormeTo.ViewModel;
using NReco.VideoInfo;
using System.DirectoryServices;
using System.ServiceProcess;
using AutoMapper.Configuration;
using System.Xml.XPath;
using System.Transactions;
using System.Data.Entity.Infrastructure;
using System.Net.Http;
using System.Net.Http.Headers;

namespace TormeTo.Controllers
{
    public partial class FensaTixController : Controller
    {
        /// <summary>
        /// GET action. When name is null no videos are loaded and the model is an empty list, so
        /// the page shows only camera-level details.
        /// </summary>
        [HttpGet]
        public ActionResult VerifiyingVideo(string name, string companycode = null, long cameraId = 0)
        {
            try
            {
                ViewBag.ReportID = 0;
                ViewBag.Name = name;

                // Makes sure the IndividualRecordingType control row exists, creating it with
                // "false" on first use so later reads always find a value.
                var updateControlIndividualRecordingType = updateControlService.GetUpdateControl(w => w.Control == "IndividualRecordingType");

                if (updateControlIndividualRecordingType == null)
                {
                    updateControlIndividualRecordingType = new UpdateControl();
                    updateControlIndividualRecordingType.Control = "IndividualRecordingType";
                    updateControlIndividualRecordingType.Value = "false";

                    updateControlService.CreateUpdateControl(updateControlIndividualRecordingType);
                }

                // Only the exact string "true" turns the feature on; any other stored value,
                // including "True", leaves it off.
                ViewBag.isIndividualRecordingTypeTurnOn = updateControlIndividualRecordingType.Value == "true" ? true : false;

                // If no camera matches cameraId, reading Serial on the next line throws, and the
                // outer catch logs it and returns a view with no model.
                var fensaTix = ffCameraService.GetCamera(w => w.ID == cameraId);

                // May be null when the counter has never reported a health check; the
                // null-conditional reads below then leave those ViewBag entries null.
                var chc = counterHealthCheckService.GetCounterHealthCheck(w => w.Serial == fensaTix.Serial);

                ViewBag.CounterSerial = fensaTix.Serial;
                ViewBag.CompanyName = chc?.CompanyName;
                ViewBag.CompanySerial = chc?.CompanySerial;
                ViewBag.FirmwareVersion = chc?.CameraFirmwareVersion;
                ViewBag.CeilingHeight = chc?.CeilingHeight;
                ViewBag.ServerName = chc?.Server;

                double timezoneOffset = 0;
                // Taken from the server clock, not the counter's local time, formatted day first.
                ViewBag.todayDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day).ToString("dd/MM/yyyy");

                if (chc != null)
                {
                    ViewBag.siteOperatingStartTime = chc.SiteOperatingHourStartTime;
                    ViewBag.siteOperatingEndTime = chc.SiteOperatingHourEndTime;
                    var counterLocalDateTime = CHCService.GetCounterLocalDateTime(chc);
                    ViewBag.CounterLocalDateTime = counterLocalDateTime.ToString("yyyy/MM/dd HH:mm:ss");

                    if (chc.CounterTimeZoneOffset.IsNotNullOrEmpty())
                    {
                        // Skips the first three characters and parses the rest as hours, e.g.
                        // "ABC+5.5" gives "+5.5" and 5.5. A value that does not parse throws into
                        // the outer catch.
                        timezoneOffset = Double.Parse(chc.CounterTimeZoneOffset.Substring(3));
                        ViewBag.timezoneOffset = timezoneOffset;
                    }
                    else
                    {
                        ViewBag.timezoneOffset = 0;
                    }
                }
                else
                {

                    // Without a health check the page falls back to a full-day window and a
                    // placeholder counter time.
                    ViewBag.siteOperatingStartTime = "00:00";
                    ViewBag.siteOperatingEndTime = "23:55";
                    ViewBag.CounterLocalDateTime = "1900-01-01 00:00:00";
                    ViewBag.timezoneOffset = timezoneOffset;
                }

                // Matches the first branch whose installed-serial text contains this serial as a
                // substring, so a serial embedded in a longer one also matches. A null field is
                // treated as empty.
                var allServerBranch = chc != null ? AllServerBranchService.GetAllServerBranch(w => (w.InstalledCounterSerial ?? "").Contains(chc.Serial)) : null;

                if (allServerBranch != null)
                {
                    // Null or empty upload times fall back to the full-day window 00:00 to 23:55.
                    ViewBag.videoUploadStartTime = (allServerBranch.VideoUploadStartTime != null && allServerBranch.VideoUploadStartTime != "") ? allServerBranch.VideoUploadStartTime : "00:00";
                    ViewBag.videoUploadEndTime = (allServerBranch.VideoUploadEndTime != null && allServerBranch.VideoUploadEndTime != "") ? allServerBranch.VideoUploadEndTime : "23:55";
                }
                else
                {
                    ViewBag.videoUploadStartTime = "00:00";
                    ViewBag.videoUploadEndTime = "23:55";
                }

                var ffBranchOperatingHourVM = new FFBranchOperatingHourViewModel();

                // The branch string is split on '|' into a flat list; a missing branch or empty
                // string yields an empty list and triggers the table fallback below.
                var tmpBranchOperatingHourList = allServerBranch == null || string.IsNullOrEmpty(allServerBranch.OperatingHour) ? new List<string>()
                    : allServerBranch.OperatingHour.Split('|').ToList();
                var tmpOperatingHour = new List<string>();

                var operatingHourList = new List<string>();
                if (tmpBranchOperatingHourList.Count != 0)
                {
                    // Takes only odd positions 1, 3, 5 and so on, e.g. "a|b|c|d" yields ["b","d"].
                    for (int i = 1; i < (tmpBranchOperatingHourList.Count); i += 2)
                    {
                        operatingHourList.Add(tmpBranchOperatingHourList[i]);
                    }
                    ViewBag.tmpBranchOperatingHourList = operatingHourList;
                }
                else
                {
                    // Fallback source: the branch's per-day operating hours ordered by Day, each
                    // rendered as "HH:mm-HH:mm", e.g. 09:00 and 18:00 become "09:00-18:00".
                    var ffOperatingHour = ffBranchOperatingHourService.GetBranchOperatingHourByBranchId(fensaTix.BranchId).OrderBy(o => o.Day).ToList();

                    foreach (var item in ffOperatingHour)
                    {
                        var st = item.StartTime.ToString("HH:mm");
                        var et = item.EndTime.ToString("HH:mm");
                        operatingHourList.Add(st + '-' + et);
                    }
                    ViewBag.tmpBranchOperatingHourList = operatingHourList;
                }

                FFVerificationStudyReport vsReport = ffVerificationStudyReportService.GetVerificationStudyReportByCameraId(cameraId);

                // Without a saved study report the overall accuracies and sample sizes show as
                // zero.
                if (vsReport != null)
                {
                    ViewBag.accIn = vsReport.OverallAccuracyIn;
                    ViewBag.accOut = vsReport.OverallAccuracyOut;
                    ViewBag.sIn = vsReport.OverallSampleSizeIn;
                    ViewBag.sOut = vsReport.OverallSampleSizeOut;
                }
                else
                {
                    ViewBag.accIn = 0D;
                    ViewBag.accOut = 0D;
                    ViewBag.sIn = 0;
                    ViewBag.sOut = 0;
                }

                List<FFVideoSchedule> videos = new List<FFVideoSchedule>();

                // A single probe instance is reused to read the duration of every local video
                // file.
                FFProbe ffProbe = new NReco.VideoInfo.FFProbe();
                var cameraSetting = ffCamerasettingservice.GetCameraSetting(w => w.CameraId == cameraId);
                // Holds the raw text of the counting-data file; it is overwritten for each video
                // that reads one.
                var maCount = "0";
                // Queue-mode counters skip reading counting-data files; the check is
                // case-sensitive on lowercase "queue".
                var isQueueMode = (chc?.UsageType ?? "").Contains("queue");
                var serverCurrentDomain = xServerCheckSvc.getCurrentDomainWithPort();
                List<string> serverDomainList = new List<string>();

                // Domain list failures are logged and not rethrown. The page then receives
                // whatever list was assigned before the failure, possibly empty.
                try
                {

                    serverDomainList = systemSettingService.getServerDomainValue();

                    var fileServer = systemSettingService.GetFileServerResponse();
                    if (fileServer.fileServerAddress.IsEnabled)
                    {
                        // The file server joins the candidate domains only when it is enabled, as
                        // URL plus port.
                        serverDomainList.Add(fileServer.fileServerAddress.URL + ":" + fileServer.fileServerAddress.FileServerPort);
                    }

                    serverDomainList = serverDomainList.Select(x => xServerCheckSvc.formatSelectedDomain(x)).ToList();
                }
                catch (System.Exception ex)
                {
                    Utility.WriteExceptionLog(ex);
                }

                ViewBag.serverDomainList = serverDomainList;
                var serverLocal = Utility.Root();

                if (name != null)
                {
                    // Each schedule entry's counts and status are rewritten in memory for display
                    // only; nothing is saved back here.
                    videos = ffCompositeService.GetVideoSchedule(cameraId).ToList();
                    foreach (var item in videos)
                    {
                        var systemCountOut = 0;
                        var systemCountIn = 0;
                        var fName = item.FileName;
                        // Also acts as a flag for whether manual counts may be scaled: true for a
                        // non-empty, non-zip file name, and reset to false when reading counting
                        // data fails.
                        var systemCountsScaled = !string.IsNullOrEmpty(fName) && !fName.Contains(".zip");
                        if (systemCountsScaled)
                        {
                            var mam = new VideoAssetViewModels();
                            var path = "Fensatix\\" + fName;

                            // Names holding a full URL are looked up on their own domain; plain
                            // names are resolved under the Fensatix folder on the current domain.
                            if (fName.Contains("http"))
                            {
                                mam = xServerCheckSvc.getMediaAssetOnSpecificDomain(fName, true, false, "", false, false);
                            }
                            else
                            {
                                mam = xServerCheckSvc.getMediaAsset(serverCurrentDomain, path, true, false, "", false, false);
                            }

                            // The remote text file is used only when the current domain is valid,
                            // the file exists, and it lives on a domain other than the local root.
                            // Queue mode is excluded; every other case falls to the local read
                            // below.
                            if (xServerCheckSvc.validateCurrentDomain(serverCurrentDomain) && mam.txtExist && mam.txtLocatedDomain != Utility.Root() && !isQueueMode)
                            {

                                try
                                {
                                    maCount = mam.txtContentJson;
                                    var json = JsonConvert.DeserializeObject(maCount, typeof(VideoScheduleTXTViewModel));

                                    if (json != null)
                                    {
                                        var vjson = (VideoScheduleTXTViewModel)json;
                                        // Sums in and out counts across all countingData entries,
                                        // e.g. entries with in counts 40 and 35 give 75.
                                        for (int i = 0; i < vjson.countingData.Count(); i++)
                                        {
                                            systemCountOut += vjson.countingData[i].outCount;
                                            systemCountIn += vjson.countingData[i].inCount;
                                        }

                                        // A factor of 0 means no scaling and keeps the stored
                                        // count, discarding the sum. Otherwise the sum is
                                        // multiplied and floored, e.g. 75 × 1.1 = 82.5 gives 82.
                                        item.SystemCountIn = ((fensaTix.CameraScalingFactor == 0) ? (Convert.ToInt32(item.SystemCountIn)) :
                                            (Convert.ToInt32(Math.Floor((Convert.ToInt32(systemCountIn) * fensaTix.CameraScalingFactor)))));

                                        item.SystemCountOut = ((fensaTix.CameraScalingFactor == 0) ? (Convert.ToInt32(item.SystemCountOut)) :
                                        (Convert.ToInt32(Math.Floor((Convert.ToInt32(systemCountOut) * fensaTix.CameraScalingFactor)))));
                                    }
                                    else
                                    {
                                        // When the text deserializes to null, the stored counts
                                        // are scaled instead of summed ones.
                                        item.SystemCountIn = ((fensaTix.CameraScalingFactor == 0) ? (Convert.ToInt32(item.SystemCountIn)) :
                                            (Convert.ToInt32(Math.Floor((Convert.ToInt32(item.SystemCountIn) * fensaTix.CameraScalingFactor)))));

                                        item.SystemCountOut = ((fensaTix.CameraScalingFactor == 0) ? (Convert.ToInt32(item.SystemCountOut)) :
                                        (Convert.ToInt32(Math.Floor((Convert.ToInt32(item.SystemCountOut) * fensaTix.CameraScalingFactor)))));
                                    }
                                }
                                catch (Exception e)
                                {
                                    // On a read or parse failure the counts stay as they were when
                                    // it happened, and the flag stops the manual counts from being
                                    // scaled against them.
                                    systemCountsScaled = false;
                                }
                            }
                            else
                            {
                                if (!isQueueMode)
                                {
                                    try
                                    {
                                        // Reads the same counting-data file from local storage,
                                        // using the backslash path built above.
                                        maCount = xServerCheckSvc.getTxtFileContainLocal(path, true);
                                        var json = JsonConvert.DeserializeObject(maCount, typeof(VideoScheduleTXTViewModel));

                                        if (json != null)
                                        {
                                            var vjson = (VideoScheduleTXTViewModel)json;
                                            for (int i = 0; i < vjson.countingData.Count(); i++)
                                            {
                                                systemCountIn += vjson.countingData[i].inCount;
                                                systemCountOut += vjson.countingData[i].outCount;
                                            }

                                            item.SystemCountIn = ((fensaTix.CameraScalingFactor == 0) ? (Convert.ToInt32(item.SystemCountIn)) :
                                                (Convert.ToInt32(Math.Floor((Convert.ToInt32(systemCountIn) * fensaTix.CameraScalingFactor)))));

                                            item.SystemCountOut = ((fensaTix.CameraScalingFactor == 0) ? (Convert.ToInt32(item.SystemCountOut)) :
                                            (Convert.ToInt32(Math.Floor((Convert.ToInt32(systemCountOut) * fensaTix.CameraScalingFactor)))));
                                        }
                                        else
                                        {
                                            item.SystemCountIn = ((fensaTix.CameraScalingFactor == 0) ? (Convert.ToInt32(item.SystemCountIn)) :
                                            (Convert.ToInt32(Math.Floor((Convert.ToInt32(item.SystemCountIn) * fensaTix.CameraScalingFactor)))));

                                            item.SystemCountOut = ((fensaTix.CameraScalingFactor == 0) ? (Convert.ToInt32(item.SystemCountOut)) :
                                            (Convert.ToInt32(Math.Floor((Convert.ToInt32(item.SystemCountOut) * fensaTix.CameraScalingFactor)))));
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        systemCountsScaled = false;
                                    }
                                }
                                else
                                {
                                    // Queue mode never reads counting data; it only scales the
                                    // stored system counts.
                                    item.SystemCountIn = ((fensaTix.CameraScalingFactor == 0) ? (Convert.ToInt32(item.SystemCountIn)) :
                                    (Convert.ToInt32(Math.Floor((Convert.ToInt32(item.SystemCountIn) * fensaTix.CameraScalingFactor)))));

                                    item.SystemCountOut = ((fensaTix.CameraScalingFactor == 0) ? (Convert.ToInt32(item.SystemCountOut)) :
                                    (Convert.ToInt32(Math.Floor((Convert.ToInt32(item.SystemCountOut) * fensaTix.CameraScalingFactor)))));
                                }
                            }
                        }

                        var accuracyIn = (item.ManualCountIn / (item.SystemCountIn * 1D)) * (1 * 100D);
                        // Manual counts are scaled only when the system counts were, so both sides
                        // of the accuracy formula share one scale. Zip and empty names keep raw
                        // manual counts.
                        item.ManualCountIn = ((fensaTix.CameraScalingFactor == 0 || !systemCountsScaled) ? (Convert.ToInt32(item.ManualCountIn)) :
                            (Convert.ToInt32(Math.Floor((Convert.ToInt32(item.ManualCountIn) * fensaTix.CameraScalingFactor)))));

                        item.ManualCountOut = ((fensaTix.CameraScalingFactor == 0 || !systemCountsScaled) ? (Convert.ToInt32(item.ManualCountOut)) :
                            (Convert.ToInt32(Math.Floor((Convert.ToInt32(item.ManualCountOut) * fensaTix.CameraScalingFactor)))));


                        // Accuracy is 100 minus the absolute error as a percentage of the manual
                        // count, e.g. manual 100 and system 92 give 92. A zero manual count gives
                        // 0, and a large overcount goes negative, e.g. manual 50 and system 120
                        // give -40.
                        item.AccuracyIn = item.ManualCountIn > 0 ? ((1 * 100M) - Convert.ToDecimal(((Math.Abs(item.ManualCountIn - item.SystemCountIn) / (item.ManualCountIn * 1D)) * (1 * 100D)))) : 0;
                        item.AccuracyOut = item.ManualCountOut > 0 ? ((1 * 100M) - Convert.ToDecimal(((Math.Abs(item.ManualCountOut - item.SystemCountOut) / (item.ManualCountOut * 1D)) * (1 * 100D)))) : 0;

                        string fileName = "";

                        // A null name is replaced by "NULL" so the path checks and EndsWith below
                        // do not throw.
                        if (item.FileName == null)
                        {
                            fileName = "NULL";
                        }
                        else
                        {
                            fileName = item.FileName;
                        }

                        // Progress 1 means playable and 0 means a problem; 2 is set further down
                        // for offline simulation files.
                        if (System.IO.File.Exists(FensaTix + fileName + ".mp4"))
                        {
                            item.Progress = 1;
                            item.OverallComment = "Video working fine";
                            try
                            {
                                var mediaInfo = ffProbe.GetMediaInfo(FensaTix + item.FileName + ".mp4");

                                // Flags recordings shorter than one minute; Days is not checked.
                                // For example, 45 seconds is flagged, while 1:00:30 has 0 minutes
                                // but 1 hour and passes.
                                if (mediaInfo.Duration.Minutes < 1 && mediaInfo.Duration.Hours < 1)
                                {
                                    item.OverallComment = "Video is less than 1 minutes";
                                    item.Progress = 0;
                                }

                            }
                            catch (Exception ex)
                            {
                                // A probe failure on an existing file is reported as a broken
                                // video.
                                item.OverallComment = "Video is broken";
                                item.Progress = 0;
                            }

                        }
                        else
                        {
                            // Without a local file, the entry defaults to not found and is
                            // upgraded to working only if the current domain confirms the media
                            // exists.
                            if (xServerCheckSvc.validateCurrentDomain(serverCurrentDomain))
                            {
                                item.Progress = 0;
                                item.OverallComment = "Video file is not found";
                                try
                                {
                                    var mam = new VideoAssetViewModels();
                                    if (fileName.Contains("http"))
                                    {
                                        mam = xServerCheckSvc.getMediaAssetOnSpecificDomain(fileName, false, true, "", false, false);
                                    }
                                    else
                                    {
                                        // This lookup builds the relative path with a forward
                                        // slash, unlike the backslash used for the counting-data
                                        // path.
                                        var path = "Fensatix/" + fileName;
                                        mam = xServerCheckSvc.getMediaAsset(serverCurrentDomain, path, false, true, "", false, false);
                                    }

                                    if (mam.mediaExist)
                                    {
                                        item.Progress = 1;
                                        item.OverallComment = "Video working fine";
                                    }
                                }
                                catch (Exception ex)
                                {
                                    item.Progress = 0;
                                    item.OverallComment = "Video file is not found";
                                }
                            }
                            else
                            {
                                item.OverallComment = "Video file is not found";
                                item.Progress = 0;
                            }

                        }

                        // Zip names override whatever the mp4 checks above set. They are shown as
                        // offline simulations with Progress 2, downgraded to 0 only when the
                        // current domain is valid and the asset under OfflineSim is missing or the
                        // lookup throws.
                        if (fileName.EndsWith(".zip"))
                        {
                            item.OverallComment = "Offline Sim";
                            item.Progress = 2;
                            if (xServerCheckSvc.validateCurrentDomain(serverCurrentDomain))
                            {
                                try
                                {
                                    string path2 = "Fensatix/OfflineSim/" + fileName;

                                    var mam = xServerCheckSvc.getMediaAsset(serverCurrentDomain, path2, false, true);

                                    if (!mam.mediaExist)
                                    {
                                        item.Progress = 0;
                                    }
                                }
                                catch (Exception ex)
                                {
                                    item.Progress = 0;
                                }
                            }
                        }
                    }

                    // Company and branch come from the first video's camera, or from a direct
                    // camera lookup when there are no videos.
                    if (videos.Count != 0)
                    {
                        ViewBag.Company = videos.First().FFCamera.CompanyCode;
                        ViewBag.Branch = videos.First().FFCamera.BranchName;
                        // Camera settings must exist here; a null setting throws into the outer
                        // catch.
                        ViewBag.DepthMapRecording = cameraSetting.DepthMapRecording;
                        ViewBag.RecordingType = cameraSetting.RecordingType;
                    }
                    else
                    {
                        var cameraDetail = ffCameraService.GetCameraById(cameraId);
                        ViewBag.Company = cameraDetail.CompanyCode;
                        ViewBag.Branch = cameraDetail.BranchName;
                        ViewBag.DepthMapRecording = cameraSetting.DepthMapRecording;
                        ViewBag.RecordingType = cameraSetting.RecordingType;
                    }

                    // Orders by Status descending, then newest scheduled first.
                    videos = videos.OrderByDescending(o => o.Status).ThenByDescending(o => o.ScheduleDateTime).ToList();
                }
                else
                {
                    ViewBag.RecordingType = cameraSetting.RecordingType;
                }

                // Looks for an error depth map archive for this serial under the FensaTix storage
                // root so the page can offer a download link.
                var errorDepthMapFile = "ErrorDepthMap\\" + fensaTix.Serial + ".zip";

                if (System.IO.File.Exists(FensaTix + errorDepthMapFile))
                {
                    ViewBag.isExist = true;
                    // This is a site-relative URL for the browser, not the file-system path
                    // checked above.
                    ViewBag.PATH = "/FensaTix/ErrorDepthMap/" + fensaTix.Serial + ".zip";

                }
                else
                {
                    ViewBag.isExist = false;
                }

                // A stored factor of 0 is displayed as 1.0, matching the no-scaling treatment of 0
                // in the count calculations.
                ViewBag.ScalingFactor = fensaTix.CameraScalingFactor == 0 ? 1.0 : fensaTix.CameraScalingFactor;
                // Camera type defaults to "Pi" when unset.
                ViewBag.CounterCameraType = !string.IsNullOrEmpty(fensaTix.CounterCameraType) ? fensaTix.CounterCameraType : "Pi";
                ViewBag.Serial = fensaTix.Serial;

                return View(videos);
            }
            catch (Exception e)
            {
                // Logs the exception details to a text file under the root's CPLog folder. The
                // view is then returned without a model, with any ViewBag values already set kept.
                Utility.WriteToFile("VerifiyingVideo", Utility.ProcessExceptionDetails(e), "txt", Utility.Root() + "RccpBackup\\Tools\\CPLog\\");
                return View();
            }
        }
    }
}
